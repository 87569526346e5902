#region Network namespaces

using System;
using System.Collections;
using NHibernate;
using VTPortal.Enums;
using VTPortal.DAL.Entities;

#endregion

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Az <see cref="Attendance" /> Óraszám adatait tartalmazó osztály.
    /// </summary>
    [Serializable]
    public class AttendanceHour
    {
        #region Private members

        private VTPCultureInfo m_culture; // Culture információk
        private ISession m_session;
        private HwAttendanceHour m_HwAttendanceHour; // az Óraszámok tábla
        private Attendance m_Attendance; // a Jelenlét tábla
        private int m_attendanceHourRandomId;

        #endregion

        #region Constructor of the AttendanceHour class

        /// <summary>
        /// Kötelező default konstruktor
        /// </summary>
        public
            AttendanceHour()
        {
        }

        /// <summary>
        /// Creates an AttendanceHour instance with the passed session and DB AttendanceHour object and Culture informations.
        /// </summary>
        /// <param name="session">The ISession object.</param>
        /// <param name="attendance">The Attendance instance.</param>
        /// <param name="hwAttendanceHour">The DB-object AttendanceHour instance.</param>
        /// <param name="culture">The Culture informations.</param>
        public
            AttendanceHour(ISession session, Attendance attendance, HwAttendanceHour hwAttendanceHour, VTPCultureInfo culture)
        {
            // Arguments are stored without null checks; a null hwAttendanceHour only fails once a
            // property reads or writes through it.
            m_culture = culture;
            m_session = session;
            m_HwAttendanceHour = hwAttendanceHour;
            m_Attendance = attendance;
            // Upper bound of Random.Next is exclusive, so the value lies in 1000..999999. It is
            // drawn once per instance and never changes, and nothing makes it unique: two
            // instances can get the same number.
            m_attendanceHourRandomId = (new Random()).Next(1000, 1000000);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Jelenlét
        /// </summary>
        public Attendance Attendance
        {
            get { return m_Attendance; }
            set
            {
                // Keeps the DAL link and the business object in step, so the stored relation and
                // m_Attendance always point to the same attendance.
                if (value == null)
                {
                    m_HwAttendanceHour.HwAttendance = null; // 2007.08.04   MÓD
                }
                else
                {
                    m_HwAttendanceHour.HwAttendance = value.GetDalAttendance(); // 2007.08.04   MÓD

                    // AttendanceHour does not override Equals, so Contains compares references.
                    // The check keeps repeated assignments of the same Attendance from adding this
                    // object twice.
                    if (!value.AttendanceHourList.Contains(this))
                        value.AttendanceHourList.Add(this);
                }

                m_Attendance = value;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int AttendanceHourId
        {
            get { return m_HwAttendanceHour.AttendanceHourId; }
            set { m_HwAttendanceHour.AttendanceHourId = value; }
        }

        /// <summary>
        /// Random objectum addig amig nem volt mentve
        /// </summary>
        public int AttendanceHourRandomId
        {
            get { return m_attendanceHourRandomId; }
        }

        /// <summary>
        /// Munkaszámok
        /// </summary>
        public double AttendanceHours
        {
            get { return m_HwAttendanceHour.AttendanceHours; }
            set { m_HwAttendanceHour.AttendanceHours = value; }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment
        {
            get { return m_HwAttendanceHour.Comment; }
            set { m_HwAttendanceHour.Comment = value; }
        }

        /// <summary>
        /// Óraszám típus
        /// </summary>
        public string AttendanceHoursType
        {
            get { return m_HwAttendanceHour.AttendanceHoursType; }
            set { m_HwAttendanceHour.AttendanceHoursType = value; }
        }

        /// <summary>
        /// Óraszám típus flag, amit az adatbázisba kell elmenteni majd az egyes értékeket eltérő bitekre.
        /// </summary>
        public AttendanceHourTypeFlag AttendanceHourTypeFlag
        {
            // Flags are stored as one int, so a combination of values is saved as the bitwise OR
            // of their bits.
            get { return (AttendanceHourTypeFlag)m_HwAttendanceHour.AttendanceHourTypeFlag; }
            set { m_HwAttendanceHour.AttendanceHourTypeFlag = Convert.ToInt32(value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A HwAttendanceHour adatbázis osztály peldánya.
        /// </summary>
        /// <returns></returns>
        public HwAttendanceHour GetDalVersion()
        {
            // Every property setter writes into this object; this class keeps no separate copy of
            // the values.
            return m_HwAttendanceHour;
        }

        public ISession Session
        {
            get { return m_session; }
        }

        /// <summary>
        /// Overrides the toString method.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // No format provider is passed, so the hours use the current thread culture, not
            // m_culture. For example, Id 12 with 7.5 hours gives "[12] 7.5", or "[12] 7,5" under a
            // comma-decimal culture.
            return String.Format("[{0}] {1}",
                m_HwAttendanceHour.AttendanceHourId, m_HwAttendanceHour.AttendanceHours);
        }

        #endregion
    }
}
