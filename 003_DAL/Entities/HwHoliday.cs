/*
 * Represents one absence day entry tied to an employee record (OpusJogviszonyber). It holds the
 * day, day type, status, veto status, and who changed each of them and when; all of these are
 * strings except the user ids. Two child lists hold history entries and print forms. Identity
 * rests on HolidayId alone: Equals and GetHashCode use only that field. NapJellege derives an enum
 * from the day type string through Helper.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwHoliday : EntityBase
    {
        private int m_holiday_id;
        private OpusJogviszonyber m_OpusJogviszonyber;
        private string m_day;
        private string m_day_type;
        private string m_holiday_status;
        private int m_mod_user_id;
        private string m_mod_date;
        private string m_mod_time;
        private string m_holiday_veto_status;
        private int m_holiday_veto_mod_user_id;
        private string m_holiday_veto_mod_date;
        private string m_holiday_veto_mod_time;

        private IList<HwHolidayHistory> m_HW_HOLIDAY_HISTORY;
        private IList<HwHolidayPass> m_HW_HOLIDAY_PASS;

        /// <summary>
        /// Sets the id to 0, makes the string fields empty and creates both child lists. The veto
        /// fields are not set here, so they start as null strings and 0.
        /// </summary>
        public HwHoliday()
        {
            m_holiday_id = 0;
            m_HW_HOLIDAY_HISTORY = new List<HwHolidayHistory>();
            m_HW_HOLIDAY_PASS = new List<HwHolidayPass>();
            m_OpusJogviszonyber = null;
            m_day = string.Empty;
            m_day_type = string.Empty;
            m_holiday_status = string.Empty;
            m_mod_user_id = 0;
            m_mod_date = string.Empty;
            m_mod_time = string.Empty;
        }

        /// <summary>
        /// Chains to the default constructor first so the child lists exist, then stores the given
        /// values; the veto user, date and time keep their defaults.
        /// </summary>
        public HwHoliday(int holiday_id, string day, string day_type, string holiday_status, string holiday_veto_status, int mod_user_id, string mod_date, string mod_time)
            : this()
        {
            m_holiday_id = holiday_id;
            m_day = day;
            m_day_type = day_type;
            m_holiday_status = holiday_status;
            m_mod_user_id = mod_user_id;
            m_mod_date = mod_date;
            m_mod_time = mod_time;
            m_holiday_veto_status = holiday_veto_status;
        }

        /// <summary>
        /// Távollétkérelemhez tartozó távollét bejegyzés azonosító
        /// </summary>
        public virtual int HolidayId
        {
            get { return m_holiday_id; }
            set { m_holiday_id = value; }
        }

        /// <summary>
        /// Távollét bejegyzéshez tartozó távollét előzmény
        /// </summary>
        public virtual IList<HwHolidayHistory> HwHolidayHistoryList
        {
            get { return m_HW_HOLIDAY_HISTORY; }
            set { m_HW_HOLIDAY_HISTORY = value; }
        }

        /// <summary>
        /// Távollétkérelemhez tartozó nyomtatványok
        /// </summary>
        public virtual IList<HwHolidayPass> HwHolidayPassList
        {
            get { return m_HW_HOLIDAY_PASS; }
            set { m_HW_HOLIDAY_PASS = value; }
        }

        /// <summary>
        /// Alkalmazott
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        /// <summary>
        /// Távollétkérelemhez tartozó távollét raszteresített nap
        /// </summary> 
        public virtual string Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        /// <summary>
        /// A nap jellege
        /// </summary> 
        public virtual string DayType
        {
            get { return m_day_type; }
            set { m_day_type = value; }
        }

        /// <summary>
        /// Távollétkérelemhez tartozó távollét raszteresített állapota
        /// </summary> 
        public virtual string HolidayStatus
        {
            get { return m_holiday_status; }
            set { m_holiday_status = value; }
        }

        /// <summary>
        /// Adatmódosító
        /// </summary> 
        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        /// <summary>
        /// Adatmódosítás dátuma
        /// </summary> 
        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }

        /// <summary>
        /// Adatmódosítás ideje
        /// </summary> 
        public virtual string ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        /// <summary>
        /// Vétó állapota
        /// </summary> 
        public virtual string HolidayVetoStatus
        {
            get { return m_holiday_veto_status; }
            set { m_holiday_veto_status = value; }
        }

        /// <summary>
        /// Vétó adatmódosítója
        /// </summary> 
        public virtual int HolidayVetoModUserId
        {
            get { return m_holiday_veto_mod_user_id; }
            set { m_holiday_veto_mod_user_id = value; }
        }

        /// <summary>
        /// Vétó dátuma
        /// </summary> 
        public virtual string HolidayVetoModDate
        {
            get { return m_holiday_veto_mod_date; }
            set { m_holiday_veto_mod_date = value; }
        }

        /// <summary>
        /// Vétó időpontja
        /// </summary> 
        public virtual string HolidayVetoModTime
        {
            get { return m_holiday_veto_mod_time; }
            set { m_holiday_veto_mod_time = value; }
        }

        /// <summary>
        /// Nap jellege enum formban
        /// </summary>
        public virtual VTPortal.Enums.NapJellege NapJellege
        {
            get
            {
                // Converts the day type string on every read; there is no setter, so change
                // DayType to change this value.
                return Helper.StringToNapJellege(m_day_type);
            }
        }


        #region Equals and GetHashCode implementation
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance, even with the same id.
            if ((obj == null) || (obj.GetType() != GetType())) return false;

            HwHoliday tmp = (HwHoliday)obj;

            // Instances with the same HolidayId are equal whatever their other fields hold, so two
            // unsaved instances that both have id 0 also compare equal.
            return (tmp != null)
                && (this.m_holiday_id == tmp.HolidayId);
        }

        public override int GetHashCode()
        {
            // The result is 27 * 57 * id = 1539 * id: id 3 gives 4617 and id 0 gives 0. Large ids
            // wrap around in the default unchecked context.
            int hash = 57;
            hash = 27 * hash * m_holiday_id.GetHashCode();
            return hash;
        }
        #endregion
    }

}
