using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using NHibernate;
using VTPortal.BLL;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Management;
using VTPortal.BLL.Rights;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Xunit;

namespace VTPortal.Tests.Bll
{
    // Jobs 1-4 and 27: log in and rights, users and passwords, user groups, employee master data, system parameters.
    public class UsersAndRightsTests
    {
        public UsersAndRightsTests()
        {
            Database.Start();
            // The host's part: the request the login is made in.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        }

        private static VtpUser NewUser(ISession session, string userName, VtpUserGroup group)
        {
            VtpUser user = PortalUserManager.CreateUser(userName, group, Helper.EncryptPassword("Jelszo1"), 90, 0, 0, 0, 0);
            PortalUserManager.SaveUser("0", session, user);
            return user;
        }

        private static VtpUserGroup NewGroup(ISession session, string description, string searchTitle, string searchColumns)
        {
            VtpUserGroup group = PortalUserGroupManager.CreateUserGroup(description);
            if (searchTitle != null)
            {
                group.VtpUserGroupSearchColumns.Add(new VtpUserGroupSearchColumn { VtpUserGroup = group, SearchTitle = searchTitle, SearchColumns = searchColumns });
            }
            PortalUserGroupManager.SaveUserGroup("0", session, group);
            return group;
        }

        [Fact]
        public void UserGetsRoleAndSearchRightsFromItsGroup()
        {
            // Job 1: the rights of a user: role from the user, search fields from its group's search columns.
            PortalManager pm = new PortalManager();
            VtpUserGroup group = NewGroup(pm.ISession, "U csoport kereső", SearchTypeEnum.UserListStartupSearch.ToString(),
                UserGroupSearchColumnEnum.Nev + "," + UserGroupSearchColumnEnum.SzervezetiEgyseg);
            VtpUser vtpUser = NewUser(pm.ISession, "u.kovacs", group);

            User user = new User(PortalUserManager.GetUserById(pm.ISession, vtpUser.UserId), pm.ISession, pm.Culture, false, AuthorityTypeEnum.Both);
            Assert.Equal(RoleTypeEnum.User, user.UserRights.RoleType);
            Assert.False(user.UserRights.IsAdministrator);

            ICollection<string> columns = user.GetUsergroup(false).GetColumnsForSearch(SearchTypeEnum.UserListStartupSearch);
            SearchRights rights = user.UserRights.SearchRights.GetSearchRightsBySearchMode(pm.ISession, pm.Culture, SearchModeEnum.UserList, columns, new Dictionary<string, string>());
            Assert.True(rights.IsNevEnabled);
            Assert.True(rights.IsSzervezetiEgysegEnabled);
            Assert.False(rights.IsTajEnabled);
        }

        [Fact]
        public void WrongPasswordsLockTheUserUntilUnlocked()
        {
            // Job 1: logins are recorded; too many wrong passwords lock the user until an administrator unlocks him.
            PortalManager pm = new PortalManager();
            VtpUser vtpUser = NewUser(pm.ISession, "u.nagy", null);
            VtpUser admin = NewUser(pm.ISession, "u.admin", null);
            pm.LoggedUser = pm.GetUserById(admin.UserId);
            var service = new UserActivityService();

            service.UserLogged(pm.GetUserById(vtpUser.UserId));
            Assert.False(service.IsLockedUser(true, 2, "u.nagy"));
            for (int i = 0; i < 3; i++)
            {
                service.UserFailedLogging("u.nagy", vtpUser);
            }
            Assert.True(service.IsLockedUser(true, 2, "u.nagy"));
            Assert.Contains(service.GetLockedUserList(2, pm), u => u.UserId == vtpUser.UserId);

            service.UnLockUser("u.nagy", pm);
            Assert.False(service.IsLockedUser(true, 2, "u.nagy"));
            Assert.DoesNotContain(service.GetLockedUserList(2, pm), u => u.UserId == vtpUser.UserId);
            VtpUserActivity last = PortalUserManager.GetUserActivityByUsername("u.nagy", 1).Cast<VtpUserActivity>().Single();
            Assert.Equal((int)UserActivityService.LoggingStatus.Logged, last.Result);
            Assert.Equal("u.admin", last.ModUserName);
        }
    }
}
