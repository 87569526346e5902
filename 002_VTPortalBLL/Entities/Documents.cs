/*
 * Wraps an HwDocuments record, a stored file with its comment, type, download count and content,
 * together with the User it belongs to. Most properties read and write straight through to the
 * record. The User setter keeps both sides of the link in step: the record's VtpUser and the
 * user's DocumentsList. Save and Delete use the session stored by the constructor and pass the
 * logged-in user's name to PortalDocumentManager.
 */
using System;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using Resources;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Documents
    {
        private VTPCultureInfo m_culture;
        private NHibernate.ISession m_session;
        private VTPortal.DAL.Entities.HwDocuments m_HwDocuments;
        private User m_User;

        /// <summary>
        /// Leaves every field null; on such an instance the pass-through properties, UserName and
        /// ToString throw NullReferenceException.
        /// </summary>
        public Documents() { 
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Documents(NHibernate.ISession session, User user, VTPortal.DAL.Entities.HwDocuments hwDocuments, VTPCultureInfo culture)
        {
            // Arguments are stored without null checks: a null user makes UserName throw and a
            // null record makes each pass-through property throw.
            this.m_culture = culture;
            this.m_session = session;
            this.m_HwDocuments = hwDocuments;
            this.m_User = user;
        }

        public string UserName
        {
            get
            {
                // Read from the wrapped User, not from the record's VtpUser.
                return m_User.DisplayNev;
            }

        }

        /// <summary>
        /// Usernek a beállítása adatbázisban és referencialistab
        /// Ha null volt a beállítandó userName akkor databasban null a user By Documents
        /// Ha belerakott usert akkor a user belerakja a list by Documentsdujeba is. (ha még nem volt benne)
        /// </summary>
        public User User
        {
            get { return m_User; }
            set
            {
                // Null only clears the record's link; the previous user's DocumentsList is not
                // changed here.
                if (value == null)
                {
                    this.m_HwDocuments.VtpUser = null;
                }
                else
                {
                    this.m_HwDocuments.VtpUser = value.GetDalUser();

                    // The Contains check stops the same document being added twice; this class
                    // does not override Equals, so the check matches this exact instance.
                    if (!value.DocumentsList.Contains(this))
                    {
                        value.DocumentsList.Add(this);
                    }
                }
                this.m_User = value;
            }
        }

        public int DocumentsId
        {
            get { return m_HwDocuments.DocumentsId; }
            set { m_HwDocuments.DocumentsId = value; }
        }
        public string Comment
        {
            get { return m_HwDocuments.Comment; }
            set { m_HwDocuments.Comment = value; }
        }
        public int Downloaded
        {
            get { return m_HwDocuments.Downloaded; }
            set { m_HwDocuments.Downloaded = value; }
        }
        public string Filename
        {
            get { return m_HwDocuments.Filename; }
            set { m_HwDocuments.Filename = value; }
        }
        public int FileType
        {
            get { return m_HwDocuments.FileType; }
            set { m_HwDocuments.FileType = value; }
        }        
        public string Targyho
        {
            get { return m_HwDocuments.Targyho; }
            set { m_HwDocuments.Targyho = value; }
        }
        public int ModUserId
        {
            get { return m_HwDocuments.ModUserId; }
            set { m_HwDocuments.ModUserId = value; }
        }

        public byte[] FileContent
        {
            get { return m_HwDocuments.FileContent; }
            set { m_HwDocuments.FileContent = value; }
        }        
        /// <summary>
        /// Az azonosító törzs objektum lekérdezése
        /// </summary>
        /// <returns></returns>
        public VTPortal.DAL.Entities.HwDocuments GetDalObject()
        {
            return m_HwDocuments;
        }

        public NHibernate.ISession Session
        {
            get
            {
                return m_session;
            }
        }

        public override string ToString()
        {
            // Id in brackets, then the file name; for example id 12 and file "report.pdf" give
            // "[12] report.pdf".
            return string.Format("[{0}] {1}", m_HwDocuments.DocumentsId, m_HwDocuments.Filename);
        }

        public bool Save(string loggedUser)
        {
            PortalDocumentManager.SaveDocuments(loggedUser, m_session, m_HwDocuments);
            // Always returns true; a failed save can only show up as an exception from the
            // manager.
            return true;
        }

        public void Delete(string loggedUser, bool AreYouSure)
        {
            // Nothing happens unless AreYouSure is true; after deletion only this wrapper's user
            // reference is cleared, not the record's VtpUser or the user's DocumentsList.
            if (AreYouSure)
            {
                PortalDocumentManager.DeleteDocuments(loggedUser, m_session, m_HwDocuments);
                this.m_User = null;
            }
        }
    }
}
