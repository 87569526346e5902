using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Queries the portal answers straight from the database, without loading BLL entities.
    /// </summary>
    public class DirectDbAccessManager
    {
        /// <summary>
        /// Ids of the users that are locked out: those whose last userCanTry + 1 logging attempts
        /// (VTP_USER_ACTIVITY rows, newest first by id, per user name) were all wrong passwords.
        /// The same rule as UserActivityService.IsLockedUser; userCanTry 0 locks nobody.
        /// </summary>
        public List<int> GetBlockedUsers(int userCanTry)
        {
            // Without this guard a limit of 0 would match every user whose history ends in at
            // least one failure, because the query keeps groups with more than userCanTry rows.
            if (userCanTry <= 0)
                return new List<int>();

            using (ISession session = Configurator.CreateSession())
            {
                // A user's failures that no later attempt of other result follows are the run of
                // failures that ends the user's history: the user is locked if it is longer than userCanTry.
                // The failed rows of one user name all carry that user's id.
                IList<int> userIds = session.CreateQuery(
                        "select max(a.UserId) from VtpUserActivity a" +
                        " where a.AttemptType = :logging and a.Result = :failed" +
                        " and not exists (select b.Id from VtpUserActivity b" +
                        "   where b.UserName = a.UserName and b.AttemptType = :logging" +
                        "   and b.Result <> :failed and b.Id > a.Id)" +
                        " group by a.UserName" +
                        " having count(a.Id) > :userCanTry")
                    .SetParameter("logging", (int)AttemptType.Logging)
                    .SetParameter("failed", (int)UserActivityService.LoggingStatus.Wrongpassword)
                    .SetParameter("userCanTry", (long)userCanTry)
                    .List<int>();

                // Several user names can carry the same user id, so the grouped result may repeat
                // an id; Distinct keeps each id once.
                return userIds.Distinct().ToList();
            }
        }
    }
}
