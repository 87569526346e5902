/*
 * Manages document records through the session borrowed from a PortalManager: it builds new
 * document entities, loads them singly or for a list of users with optional in-memory paging,
 * counts them, saves and deletes them, and purges ones older than a cutoff date. SaveDocuments,
 * DeleteDocuments and both purge methods also write one log row per affected document through the
 * private LogDocuments overloads. The single-document save and delete log before changing the
 * record, while the purges log after deleting.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VTPortal.DAL;
using VTPortal.DAL.Entities;

using VTPortal.Enums;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Management;

using VTPortal.DAL.DAO;

using System.Security.Principal;

namespace VTPortal.BLL.Management
{
    public class DocumentManager : ManagerBase
    {
        /// <summary>
        /// A saját NHibernate session-t lezárja, és a Portal Manager session-jét veszi át.
        /// </summary>
        /// <param name="portalManager">Portal Manager, amire építkezik.</param>
        public DocumentManager(PortalManager portalManager)
        {

            // Closes the session already held in m_session and adopts the portal manager's session
            // and culture, so every entity built here works in the same session as the portal
            // manager.
            m_session.Close();
            m_session =  portalManager.ISession;
            m_culture = portalManager.Culture;

        }

        public override void Initialize()
        {
        }

        /// <summary>
        /// Létrehoz egy Documents entitást.
        /// </summary>
        /// <param name="user">Felhasználó, akihez a dokumentum tartozik.</param>
        /// <returns>Documents entitást ad vissza.</returns>
        virtual public Documents CreateDocuments(User user,  string targyho, string filename, string comment, int fileType, int modUserId)
        {
            // Builds an unsaved record: Downloaded starts at 0 and the modification date and time
            // are stamped as strings via Helper. Nothing here writes to the database; the returned
            // entity still has to be stored.
            HwDocuments dao = PortalDocumentManager.CreateHwDocuments();
            dao.VtpUser = user.GetDalUser();
            dao.Downloaded = 0;
            dao.Comment = comment;
            dao.Filename = filename;
            dao.FileType = fileType;
            dao.Targyho = targyho;
            dao.ModUserId = modUserId;
            dao.ModDate = Helper.DateToString(DateTime.Now);
            dao.ModTime = Helper.TimeToString4(DateTime.Now);

            return new Documents(m_session, user, dao, m_culture);
            
        }

        public IList<Documents> GetDocumentsByUserList(IList<User> userList, SearchFilterParams parameters, int pageSize, int pageNumber)
        {
            IList<Documents> list = new List<Documents>();
            
            foreach (User user in userList)
            {
                // The filter values go through Convert.ToInt32, so a value that cannot be
                // converted throws here. The two trailing zeros are passed to the DAO call, and
                // paging is applied afterwards to the merged list of all users.
                IList<HwDocuments> daoList = PortalDocumentManager.GetDocumentsList(m_session, user.GetDalUser(), Convert.ToInt32(parameters.SelectedEv), Convert.ToInt32(parameters.SelectedTargyhonaptol), Convert.ToInt32(parameters.SelectedTargyhonapig),  (DocumentsDownloadedStatusEnum)parameters.SelectedDocumentsDownloadStatus, 0, 0);
                if (daoList.Count > 0)
                {
                    foreach (HwDocuments dao in daoList)
                    {
                        list.Add(new Documents(m_session, user, dao, m_culture));
                    }
                }
            }
            // Paging is applied only when both values are positive; otherwise the full list is
            // returned. Example: pageSize 10, pageNumber 3 skips 20 items and returns items 21–30.
            if (pageSize > 0 && pageNumber > 0)
            {
                list = list.Skip(pageSize * (pageNumber - 1)).Take(pageSize).ToList();
            }
            return list;
        }

        /// <summary>
        /// Adds up the per-user counts using the same filter conversions as GetDocumentsByUserList,
        /// giving a total across all users to pair with the paged list.
        /// </summary>
        public int GetDocumentsByUserListCount(IList<User> userList, SearchFilterParams parameters)
        {
            int count = 0;
            foreach (User user in userList)
            {
                count = count + PortalDocumentManager.GetDocumentsListCount(m_session, user.GetDalUser(),  Convert.ToInt32(parameters.SelectedEv), Convert.ToInt32(parameters.SelectedTargyhonaptol), Convert.ToInt32(parameters.SelectedTargyhonapig), (DocumentsDownloadedStatusEnum)parameters.SelectedDocumentsDownloadStatus);
            }
            return count;
        }
        
        

        public Documents GetDocumentsById(int id)
        {
                HwDocuments dao = PortalDocumentManager.GetHwDocumentsById(m_session, id);
                // Returns null when no record has this id. Otherwise the owning User is rebuilt
                // from the record's VtpUser.
                if (dao == null)
                {
                    return null;
                }
                else
                {
                    User user = new User(dao.VtpUser, m_session, m_culture);
                    return new Documents(m_session, user, dao, m_culture);
                }
        }

        /// <summary>
        /// Dokumentum mentése az adatbázisban.
        /// </summary>
        /// <param name="obj">Documents entitás</param>
        /// <returns>Sikeresség visszajelzés</returns>
        virtual public bool SaveDocuments(Documents obj, DocumentsModTypeEnum type)
        {
            // The log row is saved before obj.Save runs, so it is written even when Save returns
            // false.
            this.LogDocuments(obj, type);
            return obj.Save(m_loggedUserID);
        }

        /// <summary>
        /// Dokumentum törlése az adatbázisból.
        /// </summary>
        /// <param name="obj">Documents entitás</param>
        /// <returns>void</returns>
        virtual public void DeleteDocuments(Documents obj)
        {
            // As with saving, the deletion is logged before the record is deleted.
            this.LogDocuments(obj, DocumentsModTypeEnum.Törlés);
            obj.Delete(m_loggedUserID, true);
        }

        /// <summary>
        ///  x hónapnál régebben letöltött excel files törlése
        /// </summary>
        /// <param name="months"></param>
        virtual public void DeleteDocumentsOlderThan(int months)
        {
            // The cutoff is today minus the given number of months, formatted by
            // Helper.DateToString. For example, months = 3 gives the date three months back, and
            // months = 0 gives today's date.
            string olderThanDate = Helper.DateToString(DateTime.Now.AddMonths(-1 * months));
            IList<HwDocuments> daoList = PortalDocumentManager.GetDocumentsOlderThan(m_session, olderThanDate);
            PortalDocumentManager.DeleteDocumentsOlderThan(m_loggedUserID, m_session, daoList);
            // Logging runs after the deletion and uses the fields of the records already loaded
            // into daoList.
            this.LogDocuments(daoList, DocumentsModTypeEnum.AutomatikusTörlés);

        }

        /// <summary>
        /// x dátumnál régebben letöltött excel files törlése
        /// </summary>
        /// <param name="date"></param>
        public virtual void DeleteDocumentsOlderThan(string date)
        {
            // The date is passed straight to the DAO call, which the month-based overload feeds
            // with a string produced by Helper.DateToString.
            IList<HwDocuments> daoList = PortalDocumentManager.GetDocumentsOlderThan(m_session, date);
            PortalDocumentManager.DeleteDocumentsOlderThan(m_loggedUserID, m_session, daoList);
            this.LogDocuments(daoList, DocumentsModTypeEnum.AutomatikusTörlés);

        }


        #region Private functions

        private void LogDocuments(IList<HwDocuments> doclist, DocumentsModTypeEnum type)
        {

            // An empty list writes no log rows.
            if (doclist.Count != 0)
            {
                foreach (HwDocuments dao in doclist)
                {
                    HwDocumentsLog hdodao = new HwDocumentsLog();
                    hdodao.LogDate = Helper.DateToString(DateTime.Now);
                    hdodao.LogTime = Helper.TimeToString4(DateTime.Now);
                    // The owner comes from the record's user and ModUserId comes from the record's
                    // last modifier, while the log row itself is saved under m_loggedUserID.
                    hdodao.DocOwnerUserId = dao.VtpUser.UserId;
                    hdodao.ModUserId = dao.ModUserId;
                    // Stores the enum member's name, for example "AutomatikusTörlés" for purges.
                    hdodao.LogEvent = type.ToString();
                    hdodao.Filename = dao.Filename;
                    hdodao.FileType = dao.FileType;

                    DocumentsLog documentsLog = new DocumentsLog(m_session, hdodao, m_culture);
                    documentsLog.Save(m_loggedUserID);
                }
            }
        }

        private void LogDocuments(Documents document, DocumentsModTypeEnum type)
        {

            HwDocumentsLog hdodao = new HwDocumentsLog();
            hdodao.LogDate = Helper.DateToString(DateTime.Now);
            hdodao.LogTime = Helper.TimeToString4(DateTime.Now);
            // Same fields as the list overload, but read from the Documents wrapper instead of the
            // DAO record.
            hdodao.DocOwnerUserId = document.User.UserId;
            hdodao.ModUserId = document.ModUserId;
            hdodao.LogEvent = type.ToString();
            hdodao.Filename = document.Filename;
            hdodao.FileType = document.FileType;

            DocumentsLog documentsLog = new DocumentsLog(m_session, hdodao, m_culture);
            documentsLog.Save(m_loggedUserID);
        }


        #endregion
    }
}
