/*
 * Wraps an HwPaySlipLog row holding a payroll id, a file path, a download user id, and a log date
 * and time kept as strings. The properties read and write the row directly. Save hands the row and
 * the stored session to PortalLogManager.SavePaySlipLog. The class has no access modifier, so it
 * is internal and usable only inside its assembly.
 */
using System;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using NHibernate;


namespace VTPortal.BLL.Entities
{
    [Serializable]
    class PaySlipLog
    {

        #region Privates

        private VTPCultureInfo m_culture;

        /// <summary>
        /// A peremeterként megkapott <c>ISession</c> objektumot eltarolja a code Behind modon felhasznalhato modon
        /// </summary>
        private ISession m_session;

        private HwPaySlipLog m_hwPaySlipLog;

        private User m_User;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the row null, so each property and Save fail with NullReferenceException or pass
        /// null on.
        /// </summary>
        public PaySlipLog()
        {
        }

        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        /// <param name="session">Az aktuális session objektum referenciája, amelyet a perzisztencia rétegben létrehoztak</param>
        public PaySlipLog(ISession session, HwPaySlipLog hwPaySlipLog, VTPCultureInfo culture)
        {
           
            // No arguments are checked. A null hwPaySlipLog only fails when a property is first
            // used.
            m_culture = culture;
            m_session = session;
            m_hwPaySlipLog = hwPaySlipLog;
        }
        #endregion Constructors
       

        #region Properties

        public int LogId
        {
            get { return this.m_hwPaySlipLog.LogId; }
            set { this.m_hwPaySlipLog.LogId = value; }
        }
        
        /// <summary>
        /// Date and time are plain strings on the row. No parsing or formatting happens here.
        /// </summary>
        public string LogDate
        {
            get { return this.m_hwPaySlipLog.LogDate; }
            set { this.m_hwPaySlipLog.LogDate = value; }
        }

        
        public string LogTime
        {
            get { return this.m_hwPaySlipLog.LogTime; }
            set { this.m_hwPaySlipLog.LogTime = value; }
        }
        
        public string PayrollId
        {
            get { return this.m_hwPaySlipLog.PayrollId; }
            set { this.m_hwPaySlipLog.PayrollId = value; }
        }

        public string FilePath
        {
            get { return this.m_hwPaySlipLog.FilePath; }
            set { this.m_hwPaySlipLog.FilePath = value; }
        }

        public int DownloadUserId
        {
            get { return this.m_hwPaySlipLog.DownloadUserId; }
            set { this.m_hwPaySlipLog.DownloadUserId = value; }
        }

        public ISession Session
        {
            get { return this.m_session; }
        }
        #endregion Properties

    

        #region Management methods

        /// <summary>
        /// Elmenti az üzleti reteg objektumot az adatbazisba
        /// </summary>
        /// <returns></returns>
        public bool Save(String loggedUserId)
        {
            // Returns true unconditionally. Nothing here catches an exception from
            // PortalLogManager, so it propagates to the caller.
            PortalLogManager.SavePaySlipLog(loggedUserId, m_session, m_hwPaySlipLog);
            return true;
        }
        #endregion

   
    }
}
