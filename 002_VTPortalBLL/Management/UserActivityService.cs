/*
 * Records each login outcome as a user activity entry and works out from those entries whether a
 * user is locked. UserLogged and UserFailedLogging both save a UserActivity with attempt type
 * Logging, a result code, the client IP from the current HTTP request and the current time, so
 * they need HttpContext.Current to be set. UserFailedLoggingAttempts counts the unbroken run of
 * Wrongpassword results in the fetched activity, and IsLockedUser compares that run with the
 * allowed number of tries. UnLockUser records a successful login for the user, with the portal's
 * logged-in user as modifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
	public class UserActivityService
	{
		public enum LoggingStatus { Logged, Wrongpassword, Wrongusername };

        /// <summary>
        /// Keeps at most the first 200 characters, so a 250-character name is stored as its first
        /// 200.
        /// </summary>
        private readonly Func<string,string> _truncUsername = (x => x.Length <= 200 ? x : x.Substring(0,200));

		public void UserLogged(User user, User modUser = null)
		{
			var userActivity = new UserActivity(new VtpUserActivity());
			userActivity.UserId = user.UserId;
            userActivity.UserName = _truncUsername(user.Username);
			userActivity.AttemptType = (int)AttemptType.Logging;
			userActivity.Result = (int)LoggingStatus.Logged;
			userActivity.UserIp = HttpContext.Current.Request.UserHostAddress;
			userActivity.ModDate = Helper.DateTimeToString(DateTime.Now);
			if(modUser != null)
			{
				userActivity.ModUserName = modUser.Username;
			}
			userActivity.Save();
		}

        public void UserFailedLogging(string username,VTPortal.DAL.Entities.VtpUser userInfo)
		{
			var userActivity = new UserActivity(new VtpUserActivity());
            if(userInfo != null)
			{
				userActivity.Result = (int)LoggingStatus.Wrongpassword;
                userActivity.UserId = userInfo.UserId;
			}
			else
			{
				// No account matched the name, so -1 stands in as the user id.
				userActivity.UserId = -1;
				userActivity.Result = (int)LoggingStatus.Wrongusername;
			}
			userActivity.UserName = _truncUsername(username);
			userActivity.AttemptType = (int)AttemptType.Logging;
			userActivity.UserIp = HttpContext.Current.Request.UserHostAddress;
			userActivity.ModDate = Helper.DateTimeToString(DateTime.Now);
            userActivity.Save();
		}

        public int UserFailedLoggingAttempts(string username, int lastLogins)
        {
            var userActivity = PortalUserManager.GetUserActivityByUsername(username,lastLogins);
            var failedLoggingAttempts = 0;
            foreach (VtpUserActivity activity in userActivity)
            {
                if(activity.Result == (int)LoggingStatus.Wrongpassword)
                {
                    failedLoggingAttempts++;
                }else
                {
                    // Any other result ends the count, so only an unbroken run of wrong passwords
                    // from the start of the fetched list counts.
                    return failedLoggingAttempts;
                }
            }
            return failedLoggingAttempts;
        }

		public bool IsLockedUser(bool lockWatch, int userCanTry, string userName)
		{
			if (!lockWatch) return false;
			// Zero allowed tries turns locking off rather than locking everyone.
			if (userCanTry == 0) return false;

			// Fetches one record more than allowed. With userCanTry 3, four records are read, and
			// the user is locked only if all four are wrong passwords.
			var limit = userCanTry + 1;
			var attempts = UserFailedLoggingAttempts(userName, limit);

			return attempts > userCanTry;
		} 

		public List<User> GetLockedUserList(int userCanTry, PortalManager portalManager)
		{
			var users = this.LockedUsers(userCanTry);
			return this.GetLockedUserList(users, portalManager);
		}

		private List<int> LockedUsers(int userCanTry)
		{
			var directDbAccessManager = new DirectDbAccessManager();
			return directDbAccessManager.GetBlockedUsers(userCanTry);
		}

		private List<User> GetLockedUserList(List<int> userIdList, PortalManager portalManager)
		{
			// Calls GetUserById once per id and keeps the order of the ids.
			return userIdList.Select(portalManager.GetUserById).ToList();
		}

		public void UnLockUser(string unLockedUser,PortalManager portalManager)
		{
			var user = PortalUserManager.GetUserActivityByUsername(unLockedUser, 1).Cast<VtpUserActivity>().Select(act =>
			                                                	{
			                                                		return portalManager.GetUserById(act.UserId);
			                                                	}).FirstOrDefault();
			UserLogged(user, portalManager.LoggedUser);
		}
	}
}
