/*
 * Holds one person-and-date row as display strings and renders it as an HTML table row through
 * MailRow. The strings are fixed at construction, either copied from a User or passed in directly.
 * The date is formatted once through Helper.DateToStringDisplay, so later reads never format it
 * again.
 */
using System;

namespace VTPortal.BLL.Entities.Zalrefen.Closing
{
    public class ClosingDataItem
    {
        #region Privates
        private string m_userEgysegDisplay = string.Empty;
        private string m_userEgysegCode = string.Empty;
        private string m_userNameDisplay = string.Empty;
        private string m_userTorzsszDisplay = string.Empty;
        private string m_dateDisplay = string.Empty;
        #endregion

        #region Constructor
        public ClosingDataItem(User usr, DateTime dt)
        {
            // A null usr throws here, before any field is set.
            this.m_userEgysegCode = usr.EgysegKod;
            this.m_userEgysegDisplay = usr.DisplaySzervezetiEgység;
            this.m_userNameDisplay = usr.DisplayNev;
            this.m_userTorzsszDisplay = usr.DisplayTorzssz;
            this.m_dateDisplay = Helper.DateToStringDisplay(dt);
        }

        /// <summary>
        /// This overload sets no code, so UserEgysegCode keeps its empty-string initial value.
        /// </summary>
        public ClosingDataItem(string egyseg, string nev, string torzssz, DateTime dt)
        {
            this.m_userEgysegDisplay = egyseg;
            this.m_userNameDisplay = nev;
            this.m_userTorzsszDisplay = torzssz;
            this.m_dateDisplay = Helper.DateToStringDisplay(dt);
        }
        #endregion

        #region Public property
        public string MailRow
        {
            get
            {
                // Builds four cells with no header row and inserts the stored values verbatim;
                // UserEgysegCode is not part of the row.
                return "<tr><td>" + this.UserEgysegDisplay + "</td><td>" + this.UserNameDisplay + "</td><td>" + this.UserTorzsszDisplay + "</td><td>" + this.DateDisplay + "</td></tr>";
            }
        }

        public string UserEgysegDisplay
        {
            get { return m_userEgysegDisplay; }
        }

        public string UserEgysegCode
        {
            get { return m_userEgysegCode; }
        }

        public string UserNameDisplay
        {
            get { return m_userNameDisplay; }
        }

        public string UserTorzsszDisplay
        {
            get { return m_userTorzsszDisplay; }
        }

        public string DateDisplay
        {
            get { return m_dateDisplay; }
        }
        #endregion
    }
}
