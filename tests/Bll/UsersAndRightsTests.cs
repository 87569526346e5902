/*
 * Tests the user, rights and parameter side of the portal: system parameters and their getters,
 * employee creation with a generated user, and user groups with module rights and list columns. It
 * also covers search rights, login lockout, password history, forbidden passwords and delegations.
 * The static helpers write rows through the given session. Several helpers reuse an existing row
 * found by key or name, and most commit their own transaction. SetParameterRow commits a value and
 * then drops the ParameterManager caches, so a getter read afterwards sees the new value. Some
 * tests switch a parameter back at the end. Dispose clears HttpContext.Current, which only the
 * lockout test sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using NHibernate;
using VTPortal.BLL;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Management;
using VTPortal.BLL.Parameters;
using VTPortal.BLL.Rights;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.Parameters;
using Xunit;

namespace VTPortal.Tests.Bll
{
    // Log in and rights, users and passwords, user groups, employee master data, system parameters.
    public class UsersAndRightsTests : IDisposable
    {
        public UsersAndRightsTests()
        {
            // xUnit builds a new instance for each test, so the database is started before every
            // test.
            Database.Start();
        }

        public void Dispose()
        {
            // Dispose runs after each test, so a later test doesn't run with the lockout test's
            // request as HttpContext.Current.
            HttpContext.Current = null;
        }

        private static VtpUser NewUser(ISession session, string userName, VtpUserGroup group)
        {
            // Every helper user starts with the encrypted "Jelszo1". The password history test
            // relies on that, since it expects exactly this value in the history after the change.
            // Callers may pass a null group.
            VtpUser user = PortalUserManager.CreateUser(userName, group, Helper.EncryptPassword("Jelszo1"), 90, 0, 0, 0, 0);
            PortalUserManager.SaveUser("0", session, user);
            return user;
        }

        private static VtpUserGroup NewGroup(ISession session, string description, string searchTitle, string searchColumns)
        {
            VtpUserGroup group = PortalUserGroupManager.CreateUserGroup(description);
            // The search column row is added only when a search title is given. The rights test
            // later reads it back through the user's group.
            if (searchTitle != null)
            {
                group.VtpUserGroupSearchColumns.Add(new VtpUserGroupSearchColumn { VtpUserGroup = group, SearchTitle = searchTitle, SearchColumns = searchColumns });
            }
            PortalUserGroupManager.SaveUserGroup("0", session, group);
            return group;
        }

        /// <summary>A new VTP_PARAMETER row; ids from 21000 on, each its own place (ORDER_NUMBER) in its group.</summary>
        private static VtpParameter NewParameter(ISession session, string name, string controlType, ParameterGroupEnum group)
        {
            // SingleOrDefault<int> gives 0 on an empty table. The id is the larger of max+1 and
            // 21000: a max of 150 gives 21000, and a max of 21003 gives 21004.
            int maxId = session.QueryOver<VtpParameter>().Select(NHibernate.Criterion.Projections.Max<VtpParameter>(x => x.ParameterId)).SingleOrDefault<int>();
            int id = Math.Max(maxId + 1, 21000);
            // Using the id as OrderNumber gives each created parameter a place of its own in its
            // group.
            VtpParameter parameter = new VtpParameter(id, name, controlType) { ParameterGroup = (int)group, OrderNumber = id };
            session.Save(parameter);
            return parameter;
        }

        /// <summary>Sets a system parameter (VTP_PARAMETER*, by name) as the parameter pages leave it, and drops the parameter caches.</summary>
        private static void SetParameterRow(ISession session, string name, string value)
        {
            // This opens its own transaction, so the session must not have one open already.
            using (ITransaction tx = session.BeginTransaction())
            {
                VtpParameter parameter = PortalDataManager.GetParameterByName(session, name);
                // A missing parameter is created as an EditControl in the general group.
                if (parameter == null)
                {
                    parameter = NewParameter(session, name, "EditControl", ParameterGroupEnum.PG_ALTALANOS);
                }
                // The existing value row is reused, or a new one is made; SaveOrUpdate covers both
                // cases.
                VtpParameterValues values = PortalDataManager.GetParameterValue(session, parameter.ParameterId) ?? new VtpParameterValues { VtpParameter = parameter };
                values.Value = value;
                session.SaveOrUpdate(values);
                // The settings row that links parameter and value is added only when the parameter
                // has none, so repeated calls don't duplicate it.
                if (!PortalDataManager.GetParameterSettingsList(session).Any(s => s.VtpParameter.ParameterId == parameter.ParameterId))
                {
                    session.Save(new VtpParameterSettings { VtpParameter = parameter, VtpParameterValues = values, ModDate = Helper.DateToString(DateTime.Now), ModTime = "000000" });
                }
                tx.Commit();
            }
            // The caches are reset after the commit, so the next pm.Parameters read loads the new
            // value, as the first test checks.
            ParameterManager.I.ResetAllParameters();
        }

        /// <summary>An employee (TORZS) with one employment (JOGVISZONYBER) in the unit.</summary>
        private static OpusJogviszonyber NewEmployment(ISession session, string torzsszam, OpusEgyseg egyseg)
        {
            // The TAJ comes from the number: "U0002" gives "2" + "0002" + "0000" = "200020000".
            OpusTorzs torzs = new OpusTorzs { Torzssz = torzsszam, Nev = "Teszt " + torzsszam, Taj = "2" + torzsszam.Substring(1) + "0000", SzulIdo = "19800101" };
            // A single-space Kilepes leaves the employment open.
            OpusJogviszonyber jogviszony = new OpusJogviszonyber { OpusTorzs = torzs, EgysegKod = egyseg.EgysegKod, Belepes = "20200101", Kilepes = " ", Torolt = "0" };
            using (ITransaction tx = session.BeginTransaction())
            {
                session.Save(torzs);
                session.Save(jogviszony);
                tx.Commit();
            }
            // Added in memory after the commit, so the returned employee carries its employment
            // without a reload.
            torzs.OpusJogviszonyberList.Add(jogviszony);
            return jogviszony;
        }

        private static OpusEgyseg NewEgyseg(ISession session, string kod)
        {
            // The unit is looked up by code first and created only when missing.
            OpusEgyseg egyseg = session.Get<OpusEgyseg>(kod);
            if (egyseg == null)
            {
                egyseg = new OpusEgyseg { EgysegKod = kod, Nev = "Egység " + kod, Torolt = "0" };
                using (ITransaction tx = session.BeginTransaction())
                {
                    session.Save(egyseg);
                    tx.Commit();
                }
            }
            return egyseg;
        }

        /// <summary>The Hungarian language row (VTP_LANGUAGE, culture "hu"), made once.</summary>
        private static VtpLanguage HungarianLanguage(ISession session)
        {
            // The "hu" row is reused if present, so the group texts have at least this language.
            VtpLanguage language = PortalDataManager.GetLanguages(session).Cast<VtpLanguage>().FirstOrDefault(l => l.CultureName == "hu");
            if (language == null)
            {
                language = new VtpLanguage { LanguageName = "Magyar", CultureName = "hu" };
                using (ITransaction tx = session.BeginTransaction())
                {
                    session.Save(language);
                    tx.Commit();
                }
            }
            return language;
        }

        [Fact]
        public void SystemParametersAreListedChangedExportedAndReadByTheirGetters()
        {
            // The parameter page lists a group, saves a changed value; the getters read it; a message text by mail type; the export.
            PortalManager pm = new PortalManager();
            ISession session = pm.ISession;
            VtpLanguage hu = HungarianLanguage(session);
            // Stored as strings: "3" is read back as the int 3, and "1" as true by the
            // lock-auditing getter.
            SetParameterRow(session, ParameterEnum.USER_CAN_TRY.ToString(), "3");
            SetParameterRow(session, ParameterEnum.USER_IS_LOCKED.ToString(), "1");
            var manager = new ParameterManager(pm);
            Assert.Equal(3, pm.Parameters.UserCanTry());
            Assert.True(pm.Parameters.IsAuditingLoginAttemptWithLock());

            IDictionary<int, string> languages = manager.GetParametersLanguageList();
            // The group comes from the stored row, so this works whether the parameter already
            // existed or SetParameterRow created it in the general group.
            ParameterGroupEnum group = (ParameterGroupEnum)PortalDataManager.GetParameterByName(session, ParameterEnum.USER_CAN_TRY.ToString()).ParameterGroup;
            FilterItem canTry = manager.GetParametersByGroup(group, languages).Values.Single(f => f.Nev == ParameterEnum.USER_CAN_TRY.ToString());
            Assert.Equal(FilterTypeEnum.EditControl, canTry.Type);
            // ActualValue holds an object[] of ListItem; the single item carries the stored "3".
            Assert.Equal("3", ((ListItem)((object[])canTry.ActualValue).Single()).Value);
            canTry.ActualValue = new object[] { new ListItem("5", "5") };
            // The item is passed under key 0 in the group's dictionary. After the cache reset the
            // getter reads 5.
            manager.SetParameter((int)group, new Dictionary<int, FilterItem> { { 0, canTry } }, 7);
            manager.ResetAllParameters();
            Assert.Equal(5, pm.Parameters.UserCanTry());

            // The editable message of a mail type (the "Editor" parameter's value = the mail type number).
            string mailType = ((int)MailType.VEZETOI_SZEREPKORHOZ_BEOSZTOTT).ToString();
            using (ITransaction tx = session.BeginTransaction())
            {
                // The first Editor-type parameter is reused, or U_EDITOR is created in the
                // messages group. Its value row for this mail type is added only when missing.
                VtpParameter editor = PortalDataManager.GetFirstVTPParameterByType(session, "Editor") ?? NewParameter(session, "U_EDITOR", "Editor", ParameterGroupEnum.PG_UZENETEK);
                if (!PortalDataManager.GetParameterValueList(session, editor.ParameterId).Any(v => v.Value == mailType))
                {
                    session.Save(new VtpParameterValues { VtpParameter = editor, Value = mailType, ValueType = "W" });
                }
                tx.Commit();
            }
            int editorId = PortalDataManager.GetFirstVTPParameterByType(session, "Editor").ParameterId;
            // The message text is stored for that mail type and the Hungarian language.
            // GetParametersMessageData then reads it back by mail type, together with the leaders
            // recipient type.
            ParameterManager.SetEditorMessageText("7", editorId, mailType, "U: a vezetőnek nincs beosztottja", "L", hu.LanguageId, session);
            MessageData message = manager.GetParametersMessageData(MailType.VEZETOI_SZEREPKORHOZ_BEOSZTOTT);
            Assert.Equal("U: a vezetőnek nincs beosztottja", message.Text);
            Assert.Equal(MessageRecepientTypeEnum.ForLeaders, message.RecepientType);

            // The export creates the file, and writes into an existing one.
            string file = Path.Combine(Path.GetTempPath(), "U-parameters.bin");
            // Deleting first makes the first export create the file; the empty file written next
            // makes the second export write into an existing one.
            File.Delete(file);
            Assert.True(ParameterManager.ExportParameters(session, file));
            File.WriteAllBytes(file, new byte[0]);
            Assert.True(ParameterManager.ExportParameters(session, file));
            using (FileStream stream = File.OpenRead(file))
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Assert.Equal(new Version(1, 0, 0, 0), formatter.Deserialize(stream));
                var settings = (IList<VtpParameterSettings>)formatter.Deserialize(stream);
                Assert.Contains(settings, x => x.VtpParameter.ParameterId == canTry.Parameter_id && x.VtpParameterValues.Value == "5");
            }
        }

        [Fact]
        public void EmployeeIsCreatedWithUserEmploymentsAndDeleted()
        {
            // A new employee gets its e-mail row and, as set up, a portal user whose password is its birth date;
            // then an employment with two periods, a change and the delete.
            PortalManager pm = new PortalManager();
            ISession session = pm.ISession;
            // This group has no search columns; its id becomes the group given to generated users.
            VtpUserGroup group = NewGroup(session, "U csoport dolgozók", null, null);
            SetParameterRow(session, ParameterEnum.CREATE_TORZS_WITH_USER_GENERATION.ToString(), "1");
            SetParameterRow(session, ParameterEnum.CREATE_TORZS_WITH_USER_GENERATION_USERGROUPID.ToString(), group.UserGroupId.ToString());

            // The TAJ doesn't exist before NewTorzs and does exist after it.
            Assert.False(PortalPersonManager.GetOpusTorzsExistByTAJ(session, "U40000004"));
            OpusTorzs torzs = new OpusTorzs { Torzssz = "U0004", Nev = "U Kiss Ubul", Taj = "U40000004", SzulIdo = "19850312" };
            PortalPersonManager.NewTorzs(session, torzs, "u.kiss@example.hu");
            // The same TAJ number again: the check the employee page makes before NewTorzs.
            Assert.True(PortalPersonManager.GetOpusTorzsExistByTAJ(session, "U40000004"));

            OpusJogviszonyber jogviszony = new OpusJogviszonyber { Belepes = "20240101", EgysegKod = "U01", Kilepes = " " };
            // The employment opens with a January–June period in U01; NewJogvtort then adds an
            // open period from July in U02.
            PortalPersonManager.NewJogviszonyber(session, jogviszony, torzs, new OpusJogvtort { Kezd = "20240101", Vege = "20240630", EgysegKod = "U01" });
            PortalPersonManager.NewJogvtort(session, jogviszony, torzs, new OpusJogvtort { Kezd = "20240701", Vege = " ", EgysegKod = "U02" });
            torzs.Nev = "U Kiss Ubul Péter";
            // The name and e-mail change after creation. The generated user keeps the name given
            // at creation.
            PortalPersonManager.SaveTorzs(session, torzs, "u.kiss.peter@example.hu");
            JogviszonyBer employment = new JogviszonyBer(session, jogviszony, null, null, null);
            // MunkaszamID is saved to the employment's Munkaszam column, as the read below shows.
            employment.MunkaszamID = "UM1";
            Assert.True(employment.Save(session));

            using (ISession read = Configurator.CreateSession())
            {
                VtpUser user = PortalUserManager.GetUserByTorzsszam(read, "U0004");
                // The username is the name at creation. The password is the encrypted birth date
                // "19850312", and the user must change it at next login.
                Assert.Equal("U Kiss Ubul", user.Username);
                Assert.Equal(Helper.EncryptPassword("19850312"), user.Password);
                Assert.Equal(1, user.ChangePassAtNextLogin);
                Assert.Equal(group.UserGroupId, user.VtpUserGroup.UserGroupId);
                Assert.Equal("U Kiss Ubul Péter", PortalPersonManager.GetOpusTorzsById(read, torzs.AzonK).Nev);
                Assert.Equal("u.kiss.peter@example.hu", PortalPersonManager.GetOpusTorzsberById(read, torzs.AzonK).EMail);
                Assert.True(PortalPersonManager.GetOpusJogviszonyberExistByAzonk(read, torzs.AzonK));
                // Feor2 reads "1" without the test setting it.
                Assert.Equal("1", PortalUserManager.GetJogviszonyByBerAzon(read, jogviszony.BerAzon).Feor2);
                OpusJogviszonyber employmentRead = PortalUserManager.GetJogviszonyByBerAzon(read, jogviszony.BerAzon);
                Assert.Equal(("U01", "UM1"), (employmentRead.EgysegKod, employmentRead.Munkaszam));
                Assert.Equal(new[] { "U01", "U02" }, PortalPersonManager.GetOpusJogvtortListByBerazon(read, jogviszony.BerAzon)
                    .Cast<OpusJogvtort>().Select(t => t.EgysegKod));
            }

            // The generated user is fetched before DeleteTorzs, so it can still be deleted
            // afterwards.
            VtpUser generated = PortalUserManager.GetUserByTorzsszam(session, "U0004");
            PortalPersonManager.DeleteTorzs(session, torzs);
            // DeleteTorzs leaves the generated user; the user page deletes it, as the portal would.
            PortalUserManager.DeleteUser("0", session, generated, true);
            using (ISession read = Configurator.CreateSession())
            {
                // Both the employee row and its e-mail row are gone.
                Assert.Null(PortalPersonManager.GetOpusTorzsById(read, torzs.AzonK));
                Assert.Null(PortalPersonManager.GetOpusTorzsberById(read, torzs.AzonK));
            }
            // User generation is switched off again.
            SetParameterRow(session, ParameterEnum.CREATE_TORZS_WITH_USER_GENERATION.ToString(), "0");
        }

        [Fact]
        public void UserGroupIsSavedWithModuleRightsAndListColumnsAndDeleted()
        {
            // A user group with its texts, a module right and the columns of a list; saved, read back, deleted.
            PortalManager pm = new PortalManager();
            // The group gets one text per language, named description + "_" + language name, so at
            // least the Hungarian row must exist.
            HungarianLanguage(pm.ISession);
            // Module 21001 is reused or created, so reruns don't collide on the id.
            VtpModule vtpModule = pm.ISession.Get<VtpModule>(21001);
            if (vtpModule == null)
            {
                vtpModule = new VtpModule(21001) { Description = "U modul", ClassName = "U.Modul" };
                using (ITransaction tx = pm.ISession.BeginTransaction())
                {
                    pm.ISession.Save(vtpModule);
                    tx.Commit();
                }
            }
            var manager = new UserGroupManager(pm);
            // Columns are stored as a comma-joined list of enum names; GetColumnsForList splits
            // them back in the same order.
            string columns = UserGroupListColumnEnum.Day + "," + UserGroupListColumnEnum.Shift;

            UserGroup group = manager.CreateUserGroup("U csoport");
            manager.CreateUserGroupHasModule(group, new Module(pm.ISession, vtpModule, pm.Culture, true), 2);
            manager.CreateUserGroupListColumn(group, ListTitleEnum.Attendance.ToString(), columns);
            Assert.True(group.Save("0"));
            // A null description becomes an empty string.
            Assert.Equal("", manager.CreateUserGroup(null).Description);

            using (ISession session = Configurator.CreateSession())
            {
                // A fresh session reads the stored group, not the object saved above.
                UserGroup read = new UserGroup(session, PortalUserGroupManager.GetUserGroupById(session, group.UserGroupId), pm.Culture);
                Assert.Equal("U csoport", read.Description);
                Assert.Equal(group.Languages.Select(l => "U csoport_" + l.LanguageName), read.UserGroupTexts.Select(t => t.Text));
                UserGroupHasModule right = Assert.Single(read.ModuleList);
                Assert.Equal(21001, right.ModuleId);
                Assert.Equal(2, right.Permission);
                Assert.Equal(columns.Split(','), read.GetColumnsForList(ListTitleEnum.Attendance));
            }

            // With false the group stays stored; with true it is deleted together with its module
            // rights.
            group.Delete("0", false);
            Assert.NotNull(PortalUserGroupManager.GetUserGroupById(pm.ISession, group.UserGroupId));
            int groupId = group.UserGroupId;
            group.Delete("0", true);
            using (ISession session = Configurator.CreateSession())
            {
                Assert.Null(PortalUserGroupManager.GetUserGroupById(session, groupId));
                Assert.Empty(session.QueryOver<VtpUserGroupHasModule>().Where(m => m.VtpUserGroup.UserGroupId == groupId).List());
            }
        }

        [Fact]
        public void UserGroupGivesEachListItsColumnIndexAndStartupSearchColumns()
        {
            // The same column at other places in two lists; the startup search columns without stored settings.
            PortalManager pm = new PortalManager();
            var manager = new UserGroupManager(pm);
            UserGroup group = manager.CreateUserGroup("U csoport oszlopok");
            manager.CreateUserGroupListColumn(group, ListTitleEnum.Attendance.ToString(), UserGroupListColumnEnum.Day + "," + UserGroupListColumnEnum.Shift);
            manager.CreateUserGroupListColumn(group, ListTitleEnum.Correction.ToString(), UserGroupListColumnEnum.Shift + "," + UserGroupListColumnEnum.Day);
            // Each list keeps its own order: Shift is at index 1 in Attendance (Day,Shift) and at
            // index 0 in Correction (Shift,Day).
            Assert.Equal(1, group.GetColumnIndexInList(ListTitleEnum.Attendance, UserGroupListColumnEnum.Shift));
            Assert.Equal(0, group.GetColumnIndexInList(ListTitleEnum.Correction, UserGroupListColumnEnum.Shift));
            // With no stored settings for this search type, the Name column counts as visible.
            Assert.True(group.GetColumnVisibleInSearch(SearchTypeEnum.WorkTimeFrameBalanceStartupSearch, UserGroupSearchColumnEnum.Name));
        }

        [Fact]
        public void UserGetsRoleAndSearchRightsFromItsGroup()
        {
            // The rights of a user: role from the user, search fields from its group's search columns.
            PortalManager pm = new PortalManager();
            VtpUserGroup group = NewGroup(pm.ISession, "U csoport kereső", SearchTypeEnum.UserListStartupSearch.ToString(),
                UserGroupSearchColumnEnum.Nev + "," + UserGroupSearchColumnEnum.SzervezetiEgyseg);
            VtpUser vtpUser = NewUser(pm.ISession, "u.kovacs", group);

            User user = new User(PortalUserManager.GetUserById(pm.ISession, vtpUser.UserId), pm.ISession, pm.Culture, false, AuthorityTypeEnum.Both);
            // A plain user without admin rights gets the User role.
            Assert.Equal(RoleTypeEnum.User, user.UserRights.RoleType);
            Assert.False(user.UserRights.IsAdministrator);

            ICollection<string> columns = user.GetUsergroup(false).GetColumnsForSearch(SearchTypeEnum.UserListStartupSearch);
            // The group's startup search columns decide the fields: Nev and SzervezetiEgyseg are
            // listed and enabled, Taj isn't listed and is disabled.
            SearchRights rights = user.UserRights.SearchRights.GetSearchRightsBySearchMode(pm.ISession, pm.Culture, SearchModeEnum.UserList, columns, new Dictionary<string, string>());
            Assert.True(rights.IsNevEnabled);
            Assert.True(rights.IsSzervezetiEgysegEnabled);
            Assert.False(rights.IsTajEnabled);
        }

        [Fact]
        public void WrongPasswordsLockTheUserUntilUnlocked()
        {
            // Logins are recorded; too many wrong passwords lock the user until an administrator unlocks him.
            PortalManager pm = new PortalManager();
            VtpUser vtpUser = NewUser(pm.ISession, "u.nagy", null);
            VtpUser admin = NewUser(pm.ISession, "u.admin", null);
            // The admin set as the logged user is the one recorded on the unlock below.
            pm.LoggedUser = pm.GetUserById(admin.UserId);
            var service = new UserActivityService();
            // The host's part: the request the login is made in (only here: without a hosted application,
            // Mono's HttpRuntime.Cache cannot read its web configuration while a request is current).
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));

            // A successful login is recorded first; the user isn't locked.
            service.UserLogged(pm.GetUserById(vtpUser.UserId));
            Assert.False(service.IsLockedUser(true, 2, "u.nagy"));
            for (int i = 0; i < 3; i++)
            {
                service.UserFailedLogging("u.nagy", vtpUser);
            }
            // After three failed logins, IsLockedUser with the same arguments turns true, and the
            // user appears in the locked list.
            Assert.True(service.IsLockedUser(true, 2, "u.nagy"));
            Assert.Contains(service.GetLockedUserList(2, pm), u => u.UserId == vtpUser.UserId);

            service.UnLockUser("u.nagy", pm);
            Assert.False(service.IsLockedUser(true, 2, "u.nagy"));
            Assert.DoesNotContain(service.GetLockedUserList(2, pm), u => u.UserId == vtpUser.UserId);
            // The latest activity row comes from the unlock: its result is Logged, and its
            // modifier is the admin.
            VtpUserActivity last = PortalUserManager.GetUserActivityByUsername("u.nagy", 1).Cast<VtpUserActivity>().Single();
            Assert.Equal((int)UserActivityService.LoggingStatus.Logged, last.Result);
            Assert.Equal("u.admin", last.ModUserName);
        }
        [Fact]
        public void UserPasswordHistoryRefusesReuseAndUserIsMovedAndDeleted()
        {
            // A changed password goes to the history; the old one is refused again; group change; delete.
            PortalManager pm = new PortalManager();
            SetParameterRow(pm.ISession, ParameterEnum.PASSWORD_HISTORY.ToString(), "1");
            // History is switched on with a reuse minimum of 2, so the starting "Jelszo1" can't
            // come back after one change.
            SetParameterRow(pm.ISession, ParameterEnum.MIN_NUMBER_OF_PASSWORD_REUSE.ToString(), "2");
            VtpUserGroup group = NewGroup(pm.ISession, "U csoport új", null, null);
            User user = new User(NewUser(pm.ISession, "u.szabo", null), pm.ISession, pm.Culture);

            user.Password = Helper.EncryptPassword("Jelszo2");
            user.SetUsergroup(new UserGroup(pm.ISession, group, pm.Culture), false);
            Assert.Equal(group.UserGroupId, user.GetUsergroup(false).UserGroupId);
            // A user without an employee record has no assignments.
            Assert.Empty(user.AssignmentList);
            // The change to "Jelszo2" and the group move save together.
            Assert.Equal(UserSavingResult.RESULT_SUCCESS, user.Save("0"));

            user.Password = Helper.EncryptPassword("Jelszo1");
            // Going back to "Jelszo1" is refused, and the user's password returns to "Jelszo2" in
            // memory.
            Assert.Equal(UserSavingResult.RESULT_PASSWORDREUSING, user.Save("0"));
            Assert.Equal(Helper.EncryptPassword("Jelszo2"), user.Password);

            using (ISession session = Configurator.CreateSession())
            {
                VtpUser read = PortalUserManager.GetUser(session, "u.szabo");
                Assert.Equal(Helper.EncryptPassword("Jelszo2"), read.Password);
                Assert.Equal(group.UserGroupId, read.VtpUserGroup.UserGroupId);
                // The history holds exactly the one replaced password.
                Assert.Equal(new[] { Helper.EncryptPassword("Jelszo1") }, read.VtpPasswordHistorys.Select(h => h.Password));
            }

            user.Delete("0", true);
            using (ISession session = Configurator.CreateSession())
            {
                Assert.Null(PortalUserManager.GetUser(session, "u.szabo"));
            }
            // Password history is switched off again.
            SetParameterRow(pm.ISession, ParameterEnum.PASSWORD_HISTORY.ToString(), "0");
        }

        [Fact]
        public void ForbiddenPasswordsAndDelegationsAreSavedAndDeleted()
        {
            // The forbidden password list (KODOLO_J_WEBIV) and a manager's delegation to a unit.
            PortalManager pm = new PortalManager();
            PasswordForbidden forbidden = new PasswordForbidden(pm.Culture, new OpusKodoloJ());
            forbidden.Password = "U-jelszo123";
            // The forbidden password is inserted through its own wrapper and then appears in the
            // culture's list.
            forbidden.Insert(pm.ISession);
            Assert.Contains(ParameterManager.GetForbiddenPasswordList(pm.ISession, pm.Culture), f => f.Password == "U-jelszo123");

            OpusJogviszonyber jogviszony = NewEmployment(pm.ISession, "U0002", NewEgyseg(pm.ISession, "U01"));
            VtpUser vtpUser = NewUser(pm.ISession, "u.toth", null);
            vtpUser.OpusTorzs = jogviszony.OpusTorzs;
            // The user is linked to the employee and saved again, so the user's delegation list
            // goes through that employment.
            PortalUserManager.SaveUser("0", pm.ISession, vtpUser);
            Delegation delegation = new Delegation
            {
                LegalRelationshipId = jogviszony.BerAzon,
                Egyseg = new Egyseg(pm.ISession, NewEgyseg(pm.ISession, "U02"), pm.Culture),
                ValidFrom = new DateTime(2024, 3, 1),
            };
            // The 7 given here is stored as ModUserId on the delegation, as the read below shows.
            delegation.Save(pm.ISession, 7);

            using (ISession session = Configurator.CreateSession())
            {
                User user = new User(PortalUserManager.GetUserById(session, vtpUser.UserId), session, pm.Culture);
                Delegation read = Assert.Single(user.GetDelegationList());
                Assert.Equal("U02", read.Egyseg.EgysegKod);
                Assert.Equal(new DateTime(2024, 3, 1), read.ValidFrom);
                Assert.Equal(7, read.ModUserId);
            }

            delegation.Delete(pm.ISession);
            forbidden.Delete(pm.ISession);
            using (ISession session = Configurator.CreateSession())
            {
                // With no delegation left, GetDelegationList returns null rather than an empty
                // list.
                Assert.Null(new User(PortalUserManager.GetUserById(session, vtpUser.UserId), session, pm.Culture).GetDelegationList());
                Assert.DoesNotContain(ParameterManager.GetForbiddenPasswordList(session, pm.Culture), f => f.Password == "U-jelszo123");
            }
        }
    }
}
