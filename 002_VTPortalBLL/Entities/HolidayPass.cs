/*
 * Presents a holiday pass (a DAL HwHolidayPass with its list of holiday days) to the business
 * layer. The constructor checks its inputs and then scans the day list once to fix the first and
 * last day. Those two values are cached in fields and are not refreshed if the list changes later.
 * The id, issue and revoke properties pass straight through to the DAL record. The employee number
 * and name are read from the first listed holiday's employment link. IssuerName looks the issuing
 * user up through the session on every read.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using VTPortal.Enums;
using VTPortal.DAL;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class HolidayPass
    {
        #region Members
        private HwHolidayPass m_hwHolidayPass;
        private ISession m_session;
        //Útlevél elején szabadnap
        private String m_begin = string.Empty;              
        //Útlevél végén szabadnap
        private String m_end = string.Empty;   
        #endregion Members

        #region CTOR
        public HolidayPass()
        {
        }

        /// <summary>
        /// Both arguments are required; a null one throws BLLException before anything is stored.
        /// ComputeProperties runs last because it reads m_hwHolidayPass.
        /// </summary>
        public HolidayPass(ISession session, HwHolidayPass hwHolidayPass)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (hwHolidayPass == null)
            {
                throw new BLLException("HwHolidayPass 'hwHolidayPass' is null in CTOR parameter!");
            }

            m_session = session;
            m_hwHolidayPass = hwHolidayPass;

            ComputeProperties();
        } 
        #endregion CTOR

        #region Methods
        /// <summary>
        /// A m_hwHolidayPass property alapján állítja be az alábbi property-ket : m_begin, m_end
        /// </summary>
        private void ComputeProperties()
        {
            // Seeds both bounds with the first day, so the list must hold at least one holiday or
            // the index throws. The loop then revisits that first entry without effect.
            m_begin = m_hwHolidayPass.HwHolidayList[0].Day;
            m_end = m_hwHolidayPass.HwHolidayList[0].Day;

            string d;
            foreach (HwHoliday holiday in m_hwHolidayPass.HwHolidayList)
            {
                d = holiday.Day;
                // CompareTo compares the Day strings as text, so Begin and End are the earliest
                // and latest dates only when the text order of Day strings matches their date
                // order.
                if (d.CompareTo(m_begin) < 0)
                {
                    //d < exist begin
                    m_begin = d;
                }

                if (d.CompareTo(m_end) > 0)
                {
                    //d > exist end
                    m_end = d;
                }
            }
        } 
        #endregion Methods
        #region Properties
        
        public virtual int PassId
        {
            get { return m_hwHolidayPass.PassId; }
            set { m_hwHolidayPass.PassId = value; }
        }

        public virtual int BerAzon
        {
            get { return m_hwHolidayPass.BerAzon; }
            set { m_hwHolidayPass.BerAzon = value; }
        }

        public virtual int IssueUserId
        {
            get { return m_hwHolidayPass.IssueUserId; }
            set { m_hwHolidayPass.IssueUserId = value; }
        }
        public virtual string IssueDate
        {
            get { return m_hwHolidayPass.IssueDate; }
            set { m_hwHolidayPass.IssueDate = value; }
        }

        public virtual string IssueTime
        {
            get { return m_hwHolidayPass.IssueTime; }
            set { m_hwHolidayPass.IssueTime = value; }
        }

        public virtual int RevokeUserId
        {
            get { return m_hwHolidayPass.RevokeUserId; }
            set { m_hwHolidayPass.RevokeUserId = value; }
        }
        public virtual string RevokeDate
        {
            get { return m_hwHolidayPass.RevokeDate; }
            set { m_hwHolidayPass.RevokeDate = value; }
        }

        public virtual string RevokeTime
        {
            get { return m_hwHolidayPass.RevokeTime; }
            set { m_hwHolidayPass.RevokeTime = value; }
        }

        /// <summary>
        /// Útlevél első napja
        /// </summary>
        public virtual String Begin
        {
            // Returns the value fixed in the constructor; with the parameterless constructor it
            // stays an empty string.
            get
            {
                return m_begin;
            }
        }

        /// <summary>
        /// Útlevél utolsó napja
        /// </summary>
        public virtual String End
        {
            get
            {
                return m_end;
            }
        }

        /// <summary>
        /// Útlevélben szereplő napok száma
        /// </summary>
        public virtual int Days
        {
            get
            {
                // Counts list entries, so a day that is listed twice is counted twice.
                return m_hwHolidayPass.HwHolidayList.Count;
            }
        }

        public virtual string Torzsszam
        {
            // Only the first holiday's employee is read; the other entries are not consulted.
            get { return m_hwHolidayPass.HwHolidayList[0].OpusJogviszonyber.OpusTorzs.Torzssz; }
        }
        public virtual string Name
        {
            get { return m_hwHolidayPass.HwHolidayList[0].OpusJogviszonyber.OpusTorzs.Nev; }
        }
        public virtual string IssuerName
        {
            get 
            {
                // Runs a user lookup on each read, and the result is not kept, so repeated reads
                // repeat the lookup.
                var issuerUser = PortalUserManager.GetUserById(m_session, m_hwHolidayPass.IssueUserId);

                // Fallback order: the linked employee record's name, then a non-empty profile
                // name, then the login username.
                if (issuerUser.OpusTorzs != null)
                    return issuerUser.OpusTorzs.Nev;
                else if (issuerUser.VtpProfile != null && string.IsNullOrEmpty(issuerUser.VtpProfile.Name) == false)
                    return issuerUser.VtpProfile.Name;

                return issuerUser.Username;
            }
        }
        #endregion Properties
    }
}
