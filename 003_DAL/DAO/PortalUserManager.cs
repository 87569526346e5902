/*
 * Static NHibernate data-access helpers for portal users (VtpUser) and their linked Opus records,
 * profiles, password history, activity rows and manager-assistant links. Most methods query
 * through the caller's ISession, and a few open their own sessions via Configurator. SearchUser
 * builds one criteria through SearchUserCriteria. That method first works out which user ids the
 * searcher may see, then chains ApplyCriteria_* methods that share aliases; most of them create an
 * alias only when GetCriteriaByAlias finds it missing. Some filters run the partly built criteria
 * and per-employment SQL, and a search toggles the session filters FromFilter and ToFilter. Most
 * writers wrap one change in a transaction with a trace call, rolling back and rethrowing on
 * failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VTPortal.DAL.Entities;
using NHibernate;
using System.Security.Cryptography;
using NHibernate.Criterion;
using VTPortal.Enums;
using VTPortal.DAL.DALHelper;
using System.Xml.XPath;
using VTPortal.Common.DataTypes;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// The class is abstract and holds only static members and constants, so it is used through its
    /// type name and never instantiated.
    /// </summary>
    public abstract class PortalUserManager
    {
        /// <summary>
        /// Despite the COLUMN_ prefix, these are mapped property or alias names passed to
        /// NHibernate criteria. For example, COLUMN_OPUS_TORZS_TORZSID is used as the OpusTorzs key
        /// property, and COLUMN_OPUS_HWATTENDANCELIST is the alias of the joined attendance
        /// collection.
        /// </summary>
        private const string COLUMN_OPUS_UTK_ID = "UtkKod";
        private const string COLUMN_OPUS_EGYSEG_ID = "EgysegKod";
        private const string COLUMN_OPUS_JOGVTORT_AKOD5 = "AKOD5";
        private const string COLUMN_OPUS_MUNKASZAM_ID = "MunkaszamName";
        private const string COLUMN_OPUS_MUNKASZAM = "Munkaszam";
        private const string COLUMN_OPUS_UZEM_ID = "UzemKod";
        private const string COLUMN_OPUS_TORZS_TORZSID = "AzonK";
        private const string COLUMN_OPUS_HWATTENDANCELIST = "HwAttendanceList";
        
        /// <summary>
        /// OpusTorzs property names. The ApplyCriteria_Torzs_* methods use them directly on
        /// OpusTorzs criteria, and GetUserListByProfileAndTorzs uses them with an 'OpusTorzs.'
        /// prefix through the user alias.
        /// </summary>
        private const string COLUMN_TORZS_NEV = "Nev";
        private const string COLUMN_TORZS_SZULIDO = "SzulIdo";
        private const string COLUMN_TORZS_TAJ = "Taj";
        private const string COLUMN_TORZS_TORZSSZAM = "Torzssz";

        private const string COLUMN_OPUS_JOGVISZONYBER_BELEPES = "Belepes";
        private const string COLUMN_OPUS_JOGVISZONYBER_KILIPES = "Kilepes";

        private const string COLUMN_OPUS_JOGVTORT_VEGE = "Vege";

        /// <summary>
        /// Builds an unsaved portal user with no OpusTorzs, marked Generated, with creation user id
        /// 0 and creation time now. Nothing is written to the database, so the caller must persist
        /// the result, for example through SaveUser.
        /// </summary>
        public static VtpUser CreateUser(string username, VtpUserGroup userGroup, string password, int passwordExpirationDays, int isOverallAdmin, int changePassAtNextLogin, int flagAssistant, int flagProjectManager)
        {
            string CreationTime = Helper.DateToString(DateTime.Now);
            string PasswordLastModifyDate = Helper.DateToString(DateTime.Now);
            // A positive day count sets the expiry that many days from now, so 90 gives the text
            // form of the date 90 days after today. Zero or a negative count stores the text form
            // of DateTime.MaxValue instead.
            string PasswordExpiration;
            if (passwordExpirationDays > 0)
                PasswordExpiration = Helper.DateToString(DateTime.Now.AddDays(passwordExpirationDays));
            else
                PasswordExpiration = Helper.DateToString(DateTime.MaxValue);

            VtpUser user = PortalUserManager.CreateUser(
                username,  //Username
                password, //Password
                null, //Torzs Nincs hozzarendelve
                true, //Generated
                CreationTime, //CreationDate
                0,//CreationUserId
                userGroup,//UserGroup
                PasswordLastModifyDate, //PasswordLastModifyDate
                PasswordExpiration, //PasswordExpiration
                passwordExpirationDays, //PasswordExpirationDays
                isOverallAdmin, //Overall Administrator
                changePassAtNextLogin, //Change Pass At Next Login
                flagAssistant, //Asszisztens
                flagProjectManager
                );

            return user;
        }

        /// <summary>
        /// Copies the arguments onto a new, unsaved VtpUser and returns it without touching any
        /// session.
        /// </summary>
        public static VtpUser CreateUser(string username, string password, OpusTorzs torzs, bool generated, string creationDate, int creationUserId, VtpUserGroup userGroup, string passwordLastModifyDate, string passwordExpiration, int passwordExpirationDays, int isOverallAdmin, int changePassAtNextLogin, int flagAssistant, int flagProjectManager)
        {
            VtpUser user = new VtpUser();
            user.Username = username;
            user.Password = password;
            user.Generated = generated;
            user.CreationDate = creationDate;
            user.CreationUserId = creationUserId;
            user.VtpUserGroup = userGroup;
            user.PasswordLastModifyDate = passwordLastModifyDate;
            user.PasswordExpiration = passwordExpiration;
            user.PasswordExpirationDays = passwordExpirationDays;
            user.IsOverallAdmin = isOverallAdmin;
            user.ChangePassAtNextLogin = changePassAtNextLogin;
            user.FlagAssistant = flagAssistant;
            user.FlagProjectManager = flagProjectManager;

            return user;
        }

        /// <summary>
        /// Delete user
        /// </summary>
        public static void DeleteUser(string loggedUserId, ISession session, VtpUser user)
        {
            // Soft delete; behaves the same as passing DestroyRecord false.
            DeleteUser(loggedUserId, session, user, false);
        }

        /// <summary>
        /// With DestroyRecord false, the user is soft-deleted: Deleted is set to the integer value
        /// of UserDeleted.Passive and the row is updated rather than removed. With true, the row
        /// itself is deleted. In both cases the entity is traced, and the change is committed in a
        /// transaction opened on the given session. Any exception rolls the transaction back and is
        /// rethrown to the caller.
        /// </summary>
        public static void DeleteUser(string loggedUserId, ISession session, VtpUser user, bool DestroyRecord)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                if (DestroyRecord)
                {
                    Trace.EntityTrace.DumpData(loggedUserId, "Delete", user);

                    session.Delete(user);
                }
                else
                {
                    user.Deleted = Convert.ToInt32(UserDeleted.Passive);
                    Trace.EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", user);
                    session.SaveOrUpdate(user);
                }
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        #region GET USER STUFFS

        /// <summary>
        /// Get User by its PK
        /// </summary>
        public static VtpUser GetUserById(ISession session, int userId)
        {
            // Looks the user up by primary key without a Deleted condition, so passive users are
            // returned too. Returns null when no row has the id.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));
            crit.SetMaxResults(1);
            crit.Add(Expression.Eq("UserId", userId));
            IList ILlist = crit.List();
            if (ILlist != null && ILlist.Count > 0)
                return (VtpUser)ILlist[0];
            else
                return null;
        }

        /// <summary>
        /// Get current user for authentication
        /// </summary>
        public static VtpUser GetUser(ISession session, string username, string hashedPassword)
        {
            // Authentication lookup. The username matches case-insensitively, the password must
            // equal the already hashed value exactly, and only users with Deleted 0 qualify. The
            // result is capped at one row before UniqueResult, so a repeated username cannot make
            // it throw. Null means no match.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                .Add(Expression.Eq("Deleted", 0))
                                .Add(Expression.Eq("Username", username).IgnoreCase())
                                .Add(Expression.Eq("Password", hashedPassword));
            crit.SetMaxResults(1);
            return crit.UniqueResult() as VtpUser;
        }

        /// <summary>
        /// Get user by its username
        /// </summary>
        public static VtpUser GetUser(ISession session, string username)
        {
            // Returns the user with Deleted 0 whose name matches case-insensitively, or null.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));
            crit.SetMaxResults(1);
            crit.Add(Expression.Eq("Username", username).IgnoreCase())
             .Add(Expression.Eq("Deleted", 0));
            IList ILlist = crit.List();
            if (ILlist != null && ILlist.Count > 0)
                return (VtpUser)ILlist[0];
            else
                return null;
        }

        /// <summary>
        /// Felhasználók üteme közötti kommunikáció könyvelés adatainak lekérdezése.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="scheduler_id">Ütem Azonosító</param>
        public static IList<VtpSchedulerUserBinding> GetSchedulerUserBinding(ISession session, string scheduler_id)
        {
            // A binding is current when ValidFrom is on or before today and ValidTo is on or after
            // today, null, or a single space. All comparisons use the text produced by
            // Helper.DateToString.
            string Today = Helper.DateToString(DateTime.Now);

            Disjunction disj = new Disjunction();
            disj.Add(Expression.Ge("ValidTo", Today));
            disj.Add(Expression.IsNull("ValidTo"));
            disj.Add(Expression.Eq("ValidTo", " "));

            ICriteria crit = session.CreateCriteria(typeof(VtpSchedulerUserBinding))
                .Add(Expression.Eq("SchedulerId", scheduler_id))
                .Add(Expression.Le("ValidFrom", Today))
                .Add(disj);

            return crit.List<VtpSchedulerUserBinding>();
        }

        /// <summary>
        /// Felhasználók üteme közötti kommunikáció üzenet lekérése.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="scheduler_id">Ütem azonosító</param>
        public static VtpSchedulerMessage GetSchedulerMessage(ISession session, string scheduler_id)
        {
            // No ordering is set, so when several messages share the scheduler id, the first row
            // the database returns is used.
            ICriteria crit = session.CreateCriteria(typeof(VtpSchedulerMessage))
                .Add(Expression.Eq("SchedulerId", scheduler_id));

            IList ILlist = crit.List();
            if (ILlist != null && ILlist.Count > 0)
                return (VtpSchedulerMessage)ILlist[0];
            else
                return null;
        }

        /// <summary>
        /// Get user by its username
        /// </summary>
        public static VtpUser GetUser(ISession session, string username, bool active)
        {
            // With active false, the Deleted condition is left out, so a passive user with that
            // name can be returned.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));
            crit.SetMaxResults(1);
            crit.Add(Expression.Eq("Username", username).IgnoreCase());

            if (active)
            {
                crit.Add(Expression.Eq("Deleted", 0));
            }
            IList ILlist = crit.List();
            if (ILlist != null && ILlist.Count > 0)
                return (VtpUser)ILlist[0];
            else
                return null;
        }

        /// <summary>
        /// Get User by Serial number
        /// </summary>
        public static VtpUser GetUserByTorzsszam(ISession session, string torzsszam)
        {
            // HQL lookup through the user's OpusTorzs; a null torzsszam is bound as an empty
            // string. A user is returned only when exactly one row matches, so both zero and
            // several matches give null. Deleted is not checked.
            string strHql = "from VtpUser u where u.OpusTorzs.Torzssz = :torzsszam";
            IQuery query = session.CreateQuery(strHql);
            query.SetString("torzsszam", torzsszam ?? string.Empty);
            IList ILlist = query.List();

            if (ILlist != null && ILlist.Count == 1)
                return (VtpUser)ILlist[0];
            else
                return null;
        }

        /// <summary>
        /// Returns users with Deleted 0 whose OpusTorzs Torzssz value is in the list. The alias is
        /// an inner join, so users without an OpusTorzs never appear.
        /// </summary>
        public static IList<VtpUser> GetUserListByTorzsszamList(ISession session, List<string> torzsSzamList)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                    .Add(Expression.Eq("Deleted", 0));
            if (crit.GetCriteriaByAlias("OpusTorzs") == null)
            {
                crit.CreateAlias("OpusTorzs", "OpusTorzs");
            }

            crit.Add(Expression.In("OpusTorzs.Torzssz", torzsSzamList));

            return crit.List<VtpUser>();
        }

        /// <summary>
        /// azonk goes through int.Parse, so a non-numeric or null value throws before any query
        /// runs. As in GetUserByTorzsszam, a user is returned only for exactly one active match.
        /// </summary>
        public static VtpUser GetUserByAzonk(ISession session, string azonk)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.Eq("Deleted", 0));

            if (crit.GetCriteriaByAlias("OpusTorzs") == null)
            {
                crit.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            crit.Add(Expression.Eq("OpusTorzs.AzonK", int.Parse(azonk)));

            IList ILlist = crit.List();
            if (ILlist != null && ILlist.Count == 1)
                return (VtpUser)ILlist[0];
            else
                return null;
        }
        #endregion


        /// <summary>
        /// Traces the user, then inserts or updates it in a transaction on the caller's session. On
        /// failure the transaction is rolled back and the exception rethrown.
        /// </summary>
        public static void SaveUser(string loggedUserId, ISession session, VtpUser user)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                Trace.EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", user);
                session.SaveOrUpdate(user);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Uses its own short-lived session and transaction, so the activity row is committed
        /// independently of any session or transaction the caller holds.
        /// </summary>
        public static void SaveUserActivity(VtpUserActivity userActivity)
        {
            using (ISession session = Configurator.CreateSession())
            {
                ITransaction transaction = session.BeginTransaction();
                try
                {
                    session.Save(userActivity);
                    transaction.Commit();
                }
                catch(Exception)
                {
                    transaction.Rollback();
                    throw;
                }
            }            
        }

        /// <summary>
        /// Returns at most lastLogins activity rows of type AttemptType.Logging for the user,
        /// newest first by descending Id. The method opens and disposes its own session, and
        /// crit.List runs the query before the session is disposed.
        /// </summary>
        public static IList GetUserActivityByUsername(string userName, int lastLogins)
        {
            using (ISession session = Configurator.CreateSession())
            {
                session.BeginTransaction();

                ICriteria crit = session.CreateCriteria(typeof(VtpUserActivity));

                crit = crit.Add(Expression.Eq("UserName", userName));
                crit = crit.Add(Expression.Eq("AttemptType", (int)AttemptType.Logging));

                crit = crit.AddOrder(new Order("Id", false));
                crit = crit.SetMaxResults(lastLogins);

                return crit.List();
            }
        }


        /// <summary>
        /// The stored password is read through a separate session because the caller's session
        /// would return the same in-memory instance, which already carries the new password. For
        /// that reason this must run before the change is committed. When the passwords differ, a
        /// history row is saved in the caller's session with the old password, its old modification
        /// date, the current time and the logged user's numeric id. No transaction is begun or
        /// committed here.
        /// </summary>
        public static void SavePasswordHistory(string loggedUserId, ISession session, VtpUser user)
        {
            int UserId;
            // A loggedUserId that is not a number records 0 as the id of the user who made the
            // change.
            if (!Int32.TryParse(loggedUserId, out UserId))
                UserId = 0;

            VtpUser user_old;

            using (ISession newSession = Configurator.CreateSession())
            {
                user_old = newSession.Get<VtpUser>(user.UserId);
            }
                

            if (user_old.Password != user.Password)
            {
                VtpPasswordHistory pwd = new VtpPasswordHistory(user_old, user_old.PasswordLastModifyDate,
                Helper.DateTimeToString(DateTime.Now), user_old.Password, UserId);

                session.Save(pwd);
            }
        }

        /// <summary>
        /// Detach object from session
        /// </summary>
        public static void EvictUser(ISession session, VtpUser user)
        {
            // Detaches the user so later changes to it are not flushed by this session. Any
            // exception from Evict is swallowed, so the call never throws.
            try
            {
                session.Evict(user);
            }
            catch
            {
            }
        }

        public static IList GetUserList(ISession session)
        {
            // Active users only; the same as passing includePassive false.
            return GetUserList(session, false);
        }
        
        /// <summary>
        /// Get all users in order by username
        /// </summary>
        public static IList GetUserList(ISession session, bool includePassive)
        {
            // Results are sorted ascending by Username. includePassive true drops the Deleted
            // filter, so passive users are listed as well.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));

            if (!includePassive)
            {
                crit = crit.Add(Expression.Eq("Deleted", 0));
            }
            crit = crit.AddOrder(new Order("Username", true));

            return crit.List();
        }

        public static IList GetUserListPassive(ISession session)
        {
            // Passive users are those with Deleted 1 or higher.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                    .Add(Expression.Ge("Deleted", 1));
            return crit.List();
        }

        /// <summary>
        /// Felhasználók lekérdezése lapozással. Az aktuális munkakör lekérdezése nélkül.
        /// </summary>
        public static IList GetUserList(ISession session, int pageSize, int PageNumber)
        {
            // PageNumber is zero-based: pageSize 20 and PageNumber 2 skip the first 40 active
            // users and return at most the next 20. No order is set, so what a page contains
            // depends on the database's row order.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                    .Add(Expression.Eq("Deleted", 0));

            crit.SetMaxResults(pageSize);
            crit.SetFirstResult(pageSize * (PageNumber));

            return crit.List();
        }

        /// <summary>
        /// Profil lekérdezése név alapján
        /// </summary>
        public static IList GetUserListByProfile(ISession session, string searchText)
        {
            // Matches the text anywhere in the profile's LastName or FirstName among active users.
            // CreateCriteria joins VtpProfile as an inner join, so users without a profile never
            // match.
            string likeText = "%" + searchText + "%";
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                        .Add(Expression.Eq("Deleted", 0))
                                        .CreateCriteria("VtpProfile")
                                        .Add(Expression.Or(
                                        Expression.Like("LastName", likeText),
                                        Expression.Like("FirstName", likeText)));
            return crit.List();
        }

        public static IList GetUserListByIdCollection(ISession session, System.Collections.ICollection userIdCollection)
        {
            // Returns users whose UserId is in the collection, passive ones included.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.In("UserId", userIdCollection));

            return crit.List();
        }

        public static IList<VtpUser> GetUserListByIdList(ISession session, IList userIdCollection)
        {
            // Typed variant of the id lookup above; Deleted is not checked here either.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.In("UserId", userIdCollection));

            return crit.List<VtpUser>();
        }
        
        /// <summary>
        /// Adds the ids of vtpUser's subordinates to userIdListRW. Direct authority adds only the
        /// immediate OpusBeosztottList entries. All and Hierarchical walk each subtree through
        /// GetBeosztott down to max_level, and any other authority value adds nothing. Unless role
        /// is All, vtpUser's own id is added once too, but only when there is at least one
        /// subordinate, because that step sits inside the loop.
        /// </summary>
        private static void GetUsersIdsForCriteria(ISession session, ref IList userIdListRW, VtpUser vtpUser, RoleTypeEnum role, AuthorityTypeEnum authority, int max_level)
        {
            int level;

            foreach (OhVezetoDolgozo beosztott in vtpUser.OpusBeosztottList)
            {
                if (authority == AuthorityTypeEnum.Direct) //Csak közvetlen alárendelt --------------------------------------------------------
                {
                    // Direct ids are appended without a membership check, so one id can appear
                    // more than once. The recursive branch de-duplicates inside GetBeosztott.
                    int UserId = beosztott.DolgUserId;
                    userIdListRW.Add(UserId);
                    if (role != RoleTypeEnum.All)  
                    {
                        if (!userIdListRW.Contains(vtpUser.UserId))
                            userIdListRW.Add(vtpUser.UserId);
                    }
                }
                else
                {
                    // level starts at 0 here. GetBeosztott increments it before testing, so each
                    // direct subordinate counts as level 1.
                    level = 0;
                    if (authority == AuthorityTypeEnum.All || authority == AuthorityTypeEnum.Hierarchical)
                    {
                        int UserId = beosztott.DolgUserId;
                        GetBeosztott(session, beosztott, ref userIdListRW, level, max_level);
                        if (role != RoleTypeEnum.All)
                        {
                            if (!userIdListRW.Contains(vtpUser.UserId))
                                userIdListRW.Add(vtpUser.UserId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the user search on crit in stages. The stages are: the Deleted and Generated
        /// filters, then the ids the searching user may see (from VtpJogEgyseg units, delegations,
        /// subordinates and assistant or project-manager links), then the selected filters, person
        /// fields, and finally the attendance and document filters. egysegKodList is always
        /// replaced, and delegationBerAzonList is set only when a unit is found. Several stages run
        /// queries or change the session's filters, so building the criteria already touches the
        /// database.
        /// </summary>
        private static ICriteria SearchUserCriteria(ISession session, ICriteria crit, VtpUser vtpUser, RoleTypeEnum role, SearchFilterParams parameters, AuthorityTypeEnum authority, DateTime begin, DateTime end, bool approvalAndFillFilterEnabled, string munkakor_akod, int munkakor_csoport, int kompetencia_csoport, ref List<string> egysegKodList, ref List<int> delegationBerAzonList)
        {
            //username szerint rendezünk
            crit = crit.AddOrder(new Order("Username", true));

            ApplyCriteria_User_Passive(crit, parameters.UserDeleted);
            ApplyCriteria_User_Generated(crit, parameters.UserGenerated);
            //-----------------------------------------Egyszeru felhasznalokhoz----------------
            bool executeOPUSSearch = false;

            // The Opus role starts with the VtpUserOtosBontasList restriction switched on;
            // choosing any of the seven filters further down switches it off.
            if (role == RoleTypeEnum.Opus)
            {
                executeOPUSSearch = true;
            }
            //----------------------------------------- KERESESI FELTETELEK

            IList userIdListOPUS = new List<int>();

            // Replaced unconditionally, so the caller's list is discarded and the method always
            // returns with the units found by this search.
            egysegKodList = new List<string>();
            //---date of begin of year
            String begin_ay_begin = Helper.DateToString(new DateTime(DateTime.Now.Year, 1, 1));
            //---date of end of year
            string end_ay_end = Helper.DateToString(new DateTime(DateTime.Now.Year, 12, 31));

            // A unit counts when its period touches the current calendar year. That means an open
            // JogVege (blank after Trim) with JogKezd on or before the year's end, or a JogVege
            // inside the year, or a JogVege after the year with JogKezd on or before the year's
            // end. For example, a blank JogVege with JogKezd in an earlier year passes the first
            // branch, while a JogVege in the previous year fails every branch. The tests are
            // string comparisons of Helper.DateToString text.
            foreach (VtpJogEgyseg egys in vtpUser.VtpJogEgysegList)
            {

                //-----JogEgyseg Ervenyesseg figyelese alapján:

                // 1. Van-e aktív JogEgyseg
                if ((egys.JogVege.Trim() == "" && ((egys.JogKezd.CompareTo(begin_ay_begin) <= 0)
                    || (egys.JogKezd.CompareTo(begin_ay_begin) >= 0 && egys.JogKezd.CompareTo(end_ay_end) <= 0)))
                    || ((egys.JogVege.CompareTo(begin_ay_begin) >= 0 && egys.JogVege.CompareTo(end_ay_end) <= 0)
                    || (egys.JogVege.CompareTo(end_ay_end) >= 0 && egys.JogKezd.CompareTo(end_ay_end) <= 0)))
                {
                    egysegKodList.Add(egys.OpusEgyseg.EgysegKod);
                }
            }

            // Users of these units and of delegations to them are collected only when at least one
            // unit passed. Otherwise delegationBerAzonList keeps the caller's value.
            if (egysegKodList.Count > 0) //JogEgysegben szereplő felhasználók keresése
            {
                GetUserIdListByEgyseg(session, ref userIdListOPUS, egysegKodList, parameters);

                delegationBerAzonList = GetUserIdListByDelegation(session, ref userIdListOPUS, egysegKodList, parameters);
            }
            //----------------------------------------- END OF KERESESI FELTETELEK

            //------------------------------------Felhasználók id lista-------------
            if (role == RoleTypeEnum.Management || role == RoleTypeEnum.All)
            {
                //----Beosztottjainak listaja-----
                IList userIdList = new List<int>();

                // Management and All roles see their subordinates. ReturnLevel limits the depth of
                // a Hierarchical or All walk; 0 leaves only the fixed cap inside GetBeosztott.
                GetUsersIdsForCriteria(session, ref userIdList, vtpUser, role, authority, parameters.ReturnLevel);

                // Assistants and project managers also inherit the subordinates of each manager in
                // their ManagerList, under the same role, authority and level rules.
                if (vtpUser.FlagAssistant == 1 || vtpUser.FlagProjectManager == 1)
                {
                    if (vtpUser.ManagerList != null && vtpUser.ManagerList.Count > 0)
                    {
                        //A felhasználó asszisztens, és asszisztenskét lát valakiket - ezeket is hozzáveszi a beosztottak listájához 
                        foreach (VtpManagerAssistant manAss in vtpUser.ManagerList)
                        {
                            GetUsersIdsForCriteria(session, ref userIdList, manAss.Manager, role, authority, parameters.ReturnLevel);
                        }
                    }
                }

                // Project managers add the AssistantId of each ProjectManagerEmployeesList entry,
                // but only in the two SubordinatesAndEmployees search modes. These entries are
                // direct links and are not expanded further.
                if ( (parameters.SearchMode == SearchModeEnum.SubordinatesAndEmployees) || 
                     (parameters.SearchMode == SearchModeEnum.SubordinatesAndEmployees_Ajax) ) 
                {
                    if (vtpUser.FlagProjectManager == 1)
                    {
                        if (vtpUser.ProjectManagerEmployeesList != null && vtpUser.ProjectManagerEmployeesList.Count > 0)
                        {
                            //Csak közvetlen alárendelt
                            foreach (VtpManagerAssistant manAss in vtpUser.ProjectManagerEmployeesList)
                            {
                                if (!userIdList.Contains(manAss.AssistantId))
                                    userIdList.Add(manAss.AssistantId);
                            }
                        }
                    }
                }

                // Outside the All role, the searching user's own id joins the list when they have
                // managers or any VtpJogEgyseg entries.
                if ( (role != RoleTypeEnum.All) && ( (vtpUser.ManagerList.Count != 0) || // a bejelentkezett felhasználó is megjelenjen!
                     (vtpUser.VtpJogEgysegList != null && vtpUser.VtpJogEgysegList.Count != 0) )
                   ) 
                {
                    if (!userIdList.Contains(vtpUser.UserId))
                        userIdList.Add(vtpUser.UserId);
                }

                //----Beosztottjainak listaja-----
                foreach (int user in userIdListOPUS)
                {
                    // Merges in the unit and delegation users found earlier, skipping ids already
                    // present.
                    if (!userIdList.Contains(user))
                        userIdList.Add(user);
                }

                // A Management user who is Generated sees themselves even when no earlier rule
                // added their id.
                if (role == RoleTypeEnum.Management && !userIdList.Contains(vtpUser.UserId) && vtpUser.Generated)
                {
                    userIdList.Add(vtpUser.UserId);
                }

                if (role != RoleTypeEnum.Administrator)
                {
                    // When the list ends up empty, no id restriction is added, so only the filters
                    // applied later limit the result for these roles.
                    if (userIdList.Count > 0)
                        crit.Add(Expression.In("UserId", userIdList));
                }
            }

            // Simple users see the users of their active units, or only themselves when there are
            // none.
            if (role == RoleTypeEnum.Simple)
            {
                if (userIdListOPUS.Count > 0)
                    crit.Add(Expression.In("UserId", userIdListOPUS));
                else
                    crit.Add(Expression.Eq("UserId", vtpUser.UserId));
            }
            //---------------------------------Felhasználók id listaja vége------------

            if (!string.IsNullOrEmpty(parameters.SelectedUTK))
            {
                // Each selected filter from here on narrows the result and turns off the Opus
                // fallback restriction.
                crit = ApplyCriteria_User_Utk(crit, parameters.SelectedUTK);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedSzervezetiEgyseg))
            {
                crit = ApplyCriteria_User_Egyseg(crit, parameters);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedMunkakor))
            {
                crit = ApplyCriteria_User_Munkakor(crit, parameters.SelectedMunkakor);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedKompetencia))
            {
                crit = ApplyCriteria_User_Kompetencia(crit, parameters.SelectedKompetencia, kompetencia_csoport, parameters.SelectedKompetenciaDatum);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedMunkaszam))
            {
                crit = ApplyCriteria_User_MunkaszamOpus(crit, parameters.SelectedMunkaszam);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedUzem))
            {
                crit = ApplyCriteria_User_Uzem(crit, parameters.SelectedUzem);
                executeOPUSSearch = false;
            }

            if (!string.IsNullOrEmpty(parameters.SelectedUserGroup))
            {
                crit = ApplyCriteria_User_Group(crit, parameters.SelectedUserGroup);
                executeOPUSSearch = false;
            }

            // Reached only for the Opus role when none of the seven filters above was chosen;
            // results are then limited to the users in VtpUserOtosBontasList.
            if (executeOPUSSearch)
            {
                IList tmpIds = new List<int>();
                foreach (VtpUser item in vtpUser.VtpUserOtosBontasList)
                {
                    tmpIds.Add(item.UserId);
                }
                crit.Add(Expression.In("UserId", tmpIds));
            }

            // Person fields add substring matches through the OpusTorzs join, and the name filter
            // also checks the profile. The entry-date field requires an exact match instead.
            if (!string.IsNullOrEmpty(parameters.PersonNev))
            {
                crit = ApplyCriteria_User_TorzsNev(crit, parameters.PersonNev);
            }
            if (!string.IsNullOrEmpty(parameters.PersonSzulIdo))
            {
                crit = ApplyCriteria_User_TorzsSzulIdo(crit, parameters.PersonSzulIdo);
            }
            if (!string.IsNullOrEmpty(parameters.PersonTaj))
            {
                crit = ApplyCriteria_User_TorzsTaj(crit, parameters.PersonTaj);
            }
            if (!string.IsNullOrEmpty(parameters.PersonTorzsszam))
            {
                crit = ApplyCriteria_User_TorzsTorzsszam(crit, parameters.PersonTorzsszam);
            }
            if (!string.IsNullOrEmpty(parameters.PersonBelepesDatuma))
            {
                crit = ApplyCriteria_User_TorzsBelepesiIdo(crit, parameters.PersonBelepesDatuma);
            }

            string newDay;
            // The session filters are enabled only when an approval, signed or fill check is
            // requested. FromFilter gets the day before begin, so a begin on the 10th gives the
            // 9th, and ToFilter gets end. end is then moved back one day before it reaches the
            // attendance criteria, while begin is passed unchanged. Otherwise both filters are
            // disabled, because an enabled filter stays on an NHibernate session and would carry
            // over to a later search on the same session.
            if (approvalAndFillFilterEnabled && (parameters.SelectedApproval == "0" || parameters.SelectedSigned == "0" || parameters.SelectedFill == "0"))
            {
                newDay = Helper.DateToString(begin.AddDays(-1));

                session.EnableFilter("FromFilter").SetParameter("Begin", newDay);
                session.EnableFilter("ToFilter").SetParameter("End", Helper.DateToString(end));

                end = end.AddDays(-1);
            }
            else
            {
                session.DisableFilter("FromFilter");
                session.DisableFilter("ToFilter");
            }


            // Approval and Fill execute the criteria built so far to get candidate users. They run
            // before the attendance join below is added, so their interim queries see the criteria
            // without it. Signed only adds restrictions that refer to the HwAttendanceList alias
            // the join creates.
            if (approvalAndFillFilterEnabled && (parameters.SelectedApproval == "0"))
            {
                crit = ApplyCriteria_Attendance_Approval(session, crit, parameters, begin, end);
            }

            if (approvalAndFillFilterEnabled && (parameters.SelectedSigned == "0"))
            {
                crit = ApplyCriteria_Attendance_Signed(crit, parameters, begin, end);
            }

            if (approvalAndFillFilterEnabled && (parameters.SelectedFill == "0"))
            {
                crit = ApplyCriteria_Attendance_Fill(session, crit, parameters.SelectedFill, parameters, begin, end);
            }


            if (approvalAndFillFilterEnabled && (parameters.SelectedApproval == "0" || parameters.SelectedSigned == "0" || parameters.SelectedFill == "0"))
            {
                // Left outer join from each employment to its attendance rows under the alias
                // HwAttendanceList. Because the join is outer, users without attendance rows stay
                // in the result, so the IsNull branches of Signed and AttendanceCorrections can
                // match them. The returned sub-criteria replaces crit from here on, and
                // ApplyCriteria_AttendanceCorrections finds this alias and does not create it
                // again.
                crit = crit.CreateCriteria("OpusJogviszonyberList.HwAttendanceList", COLUMN_OPUS_HWATTENDANCELIST, NHibernate.SqlCommand.JoinType.LeftOuterJoin);
            }


            // -1 means no attendance-correction filter is requested.
            if (parameters.SelectedAttendanceCorrection != -1)
            {
                crit = ApplyCriteria_AttendanceCorrections(crit, parameters, session);
            }

            // Undefined means no document filter is requested.
            if (parameters.SelectedDocumentsDownloadStatus != VTPortal.Enums.DocumentsDownloadStatus.Undefined)
            {
                crit = ApplyCriteria_Documents(crit, parameters);
            }

            return crit;
        }
        
        /// <summary>
        /// Appends the ids of users whose employment rows, joined through
        /// OpusTorzs.OpusJogviszonyberList, belong to any of the given units. For the Active state
        /// a row must also be current: Belepes on or before today and Kilepes on or after today, or
        /// Kilepes a single space or empty. The collection join returns one root row per matching
        /// employment, so a user can be appended more than once.
        /// </summary>
        private static void GetUserIdListByEgyseg(ISession session, ref IList userIdList, List<string> egysegKodList, SearchFilterParams param)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));

            if (crit.GetCriteriaByAlias("OpusTorzs") == null)
            {
                crit.CreateAlias("OpusTorzs", "OpusTorzs");
            }

            if (crit.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                crit.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            if (crit.GetCriteriaByAlias("OpusEgyseg") == null)
            {
                crit.CreateAlias("OpusJogviszonyberList.OpusEgyseg", "OpusEgyseg");
            }
            string Today = Helper.DateToString(DateTime.Now);


            if (param.SelectedMunkaviszonyAllapot == MunkaviszonyAllapotEnum.Active)
            {
                crit.Add(Expression.And(
                            Expression.In("OpusEgyseg.EgysegKod", egysegKodList)
                           , Expression.Or(
                                Expression.And(
                                Expression.Le("OpusJogviszonyberList.Belepes", Today),
                                Expression.Ge("OpusJogviszonyberList.Kilepes", Today)
                                )
                                ,
                              Expression.Or(
                              Expression.Like("OpusJogviszonyberList.Kilepes", " "),
                              Expression.Like("OpusJogviszonyberList.Kilepes", "")
                              )
                              )
                            )
                          );
            }
            else
            {
                crit.Add(Expression.In("OpusEgyseg.EgysegKod", egysegKodList));
            }

            IList<VtpUser> list = crit.List<VtpUser>();
            if (list != null && list.Count > 0)
            {
                foreach (VtpUser user in list)
                {
                    // a bejelentkezett felhasználó is megjelenjen!
                    userIdList.Add(user.UserId);
                }
            }
        }

        /// <summary>
        /// Passing "-1" returns every employment row; any other value filters on the unit key
        /// property.
        /// </summary>
        public static IList<OpusJogviszonyber> GetOpusJogviszonyberListByEgysegList(ISession session, string egysegKod)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusJogviszonyber));
            if (egysegKod != "-1")
            {
                crit.Add(Expression.Eq(COLUMN_OPUS_EGYSEG_ID, egysegKod));
            }

            return crit.List<OpusJogviszonyber>();
        }

        /// <summary>
        /// Felhasználók Id listájának elkérése a delegálás beállítása alapján. Csoportos jelentéshez használjuk.
        /// </summary>
        private static List<int> GetUserIdListByDelegation(ISession session, ref IList userIdList, List<string> egysegKodList, SearchFilterParams parameters)
        {
            // Finds delegations for the given units that are in force during a date window, and
            // adds the users holding the delegated employments to userIdList. It returns the
            // delegated BerAzon values. The window is the current month by default and the whole
            // current year for DelegationType.ThisYear. NoDelegation returns null before any
            // query, leaving userIdList untouched and setting the caller's delegationBerAzonList
            // to null.
            DateTime dateFrom = DateTime.Now;
            DateTime dateTo;
            dateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            String Datefrom = Helper.DateToString(dateFrom);
            // dateTo is the first day of the next month, so dt_buf is the last day of this month.
            // For a 30-day month the window runs from the 1st to the 30th, and AddMonths also
            // handles the year change after December.
            dateTo = (dateFrom.AddMonths(1));

            DateTime dt_buf = dateTo.AddDays(-1);

            String Dateto = Helper.DateToString(dt_buf);

            // SelectedDelegation holds the enum's integer value as text, so it is compared with
            // that number converted to a string.
            if (parameters.SelectedDelegation == System.Convert.ToString((int)DelegationType.ThisYear))
            {
                Datefrom = Helper.DateToString(new DateTime(DateTime.Now.Year, 1, 1));
                Dateto = Helper.DateToString(new DateTime(DateTime.Now.Year, 12, 31));
            }
            else if (parameters.SelectedDelegation == System.Convert.ToString((int)DelegationType.NoDelegation))
            {
                return null;
            }

            IList<HwDelegation> delegationList = PortalRightsManager.GetDelegationListByEgysegList(session, egysegKodList);
            List<int> currentDelegationList = new List<int>();

            // Uses the same in-force test as for the VtpJogEgyseg units in SearchUserCriteria,
            // applied to ValidFrom and ValidTo against this window.
            foreach (HwDelegation delegation in delegationList)
            {
                // 1. Van-e aktív HwDelegation
                if ((delegation.ValidTo.Trim() == "" && ((delegation.ValidFrom.CompareTo(Datefrom) <= 0)
                    || (delegation.ValidFrom.CompareTo(Datefrom) >= 0 && delegation.ValidFrom.CompareTo(Dateto) <= 0)))
                    || ((delegation.ValidTo.CompareTo(Datefrom) >= 0 && delegation.ValidTo.CompareTo(Dateto) <= 0)
                    || (delegation.ValidTo.CompareTo(Dateto) >= 0 && delegation.ValidFrom.CompareTo(Dateto) <= 0)))
                {
                    currentDelegationList.Add(delegation.LegalRelationshipId);
                }

            }

            ICriteria crit = session.CreateCriteria(typeof(VtpUser));

            if (crit.GetCriteriaByAlias("OpusTorzs") == null)
            {
                crit.CreateAlias("OpusTorzs", "OpusTorzs");
            }

            if (crit.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                crit.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            // Users are matched through the BerAzon of their employment rows; as with units, one
            // user can be appended several times.
            crit.Add(Expression.In("OpusJogviszonyberList.BerAzon", currentDelegationList));

            IList<VtpUser> list = crit.List<VtpUser>();
            if (list != null && list.Count > 0)
            {
                foreach (VtpUser user in list)
                {
                    userIdList.Add(user.UserId);
                }
            }

            return currentDelegationList;
        }

        /// <summary>
        /// Depth-first walk of the subordinate tree, where level is this node's depth. The walk
        /// stops past depth 7 in every case, which also bounds it if the links form a cycle, and
        /// past max_level when that is non-zero. For example, max_level 2 adds direct subordinates
        /// and their subordinates, then returns at level 3 without adding. Each visited node costs
        /// one GetUserById query to reach its own OpusBeosztottList. An id is added once even when
        /// reached by several paths, but a node reached again is expanded again.
        /// </summary>
        private static void GetBeosztott(ISession session, OhVezetoDolgozo beosztott, ref IList userIdListRW, int level, int max_level)
        {
            int userId = beosztott.DolgUserId;
            level++;
            //Ne engedjünk mélyebb szintet, mint 7.
            if (level > 7) return;

            //Ha max_level != 0 akkor a megadott max szintig kell lekérdezni a fastruktúrát.
            if ((max_level != 0) && (level > max_level)) return;

            VtpUser user = GetUserById(session, userId);
            

            if (!userIdListRW.Contains(userId)) //One user can be any higher node many times - this is prevent of this
                userIdListRW.Add(userId);

            if (user.OpusBeosztottList != null && user.OpusBeosztottList.Count > 0)
            {
                foreach (OhVezetoDolgozo subBeosztottUser in user.OpusBeosztottList)
                {
                    GetBeosztott(session, subBeosztottUser, ref userIdListRW, level, max_level);
                }
            }
        }


        public static IList<VtpUser> SearchUser(ISession session, VtpUser vtpUser, RoleTypeEnum role, SearchFilterParams parameters, AuthorityTypeEnum authority, DateTime begin, DateTime end, bool approvalAndFillFilterEnabled, string munkakor_akod, int munkakor_csoport, int kompetencia_csoport, ref List<string> egysegKodList, ref List<int> delegationBerAzonList)
        {
            // The same as the paged overload called with pageSize and pageNumber 0.
            return SearchUser(session, vtpUser, role, parameters, 0, 0, authority, begin, end, approvalAndFillFilterEnabled, munkakor_akod, munkakor_csoport, kompetencia_csoport, ref egysegKodList, ref delegationBerAzonList);
        }

        /// <summary>
        /// Search User Criteria
        /// </summary>
        public static IList<VtpUser> SearchUser(ISession session, VtpUser vtpUser, RoleTypeEnum role, SearchFilterParams parameters, int pageSize, int pageNumber, AuthorityTypeEnum authority, DateTime begin, DateTime end, bool approvalAndFillFilterEnabled, string munkakor_akod, int munkakor_csoport, int kompetencia_csoport, ref List<string> egysegKodList, ref List<int> delegationBerAzonList)
        {
            // Creates a fresh VtpUser criteria, lets SearchUserCriteria build it, and lists the
            // result. Building may run interim queries and change the session's filters.
            // Collection joins can repeat a user unless one of the applied filters set the
            // distinct-root transformer.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser));
            crit = SearchUserCriteria(session, crit, vtpUser, role, parameters, authority, begin, end, approvalAndFillFilterEnabled, munkakor_akod, munkakor_csoport, kompetencia_csoport, ref egysegKodList, ref delegationBerAzonList);
            crit = ApplyCriteria_ANY_Paging(crit, pageSize, pageNumber, parameters);

            return crit.List<VtpUser>();
        }

        #region SEARCH CRITERIA
        /// <summary>
        /// Adds a subquery restriction: the outer criteria keeps rows whose id property is among
        /// the AzonK values projected from VtpUser rows. Those rows must satisfy the Or condition
        /// and have an OpusTorzs, because the CreateCriteria join is inner.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_Without_User(ICriteria criteria)
        {
            Disjunction disjOpusTorzsAndDeleted = new Disjunction();
            disjOpusTorzsAndDeleted.Add(Expression.IsNotNull("OpusTorzs.id"));
            disjOpusTorzsAndDeleted.Add(Expression.Not(Expression.Eq("Deleted", 0)));

            DetachedCriteria subQuery = DetachedCriteria.For(typeof(VtpUser))
                .Add(Expression.Or(
                    Expression.IsNull("OpusTorzs.id")
                    , disjOpusTorzsAndDeleted
                    ))
                .CreateCriteria("OpusTorzs", "MainOpusTorzs")
                .SetProjection(Projections.Property("MainOpusTorzs."+COLUMN_OPUS_TORZS_TORZSID));

            criteria.Add(Subqueries.PropertyIn("id", subQuery));
            return criteria;
        }

        /// <summary>
        /// Case-insensitive substring match on Nev, for criteria rooted at OpusTorzs.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_Nev(ICriteria criteria, string searchString)
        {
            string likeText = string.Format("%{0}%", searchString);
            criteria.Add(Expression.InsensitiveLike(COLUMN_TORZS_NEV, likeText));
            return criteria;
        }

        /// <summary>
        /// Case-insensitive substring match against the OpusTorzs name or the profile's Name,
        /// LastName or FirstName. Both joins are left outer, so a user lacking a profile or an
        /// OpusTorzs can still match through the other one. For example, 'abc' matches a LastName
        /// containing 'ABC'. The VtpProfile alias 'p' is created without a guard.
        /// </summary>
        public static ICriteria ApplyCriteria_User_TorzsNev(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs", NHibernate.SqlCommand.JoinType.LeftOuterJoin);
            }
            criteria.CreateCriteria("VtpProfile", "p", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                .Add(new Disjunction()
                .Add(Expression.InsensitiveLike("OpusTorzs.Nev", like))
                .Add(Expression.InsensitiveLike("p.Name", like))
                .Add(Expression.InsensitiveLike("p.LastName", like))
                .Add(Expression.InsensitiveLike("p.FirstName", like))
                );
            return criteria;
        }

        /// <summary>
        /// Substring match on OpusTorzs.SzulIdo, so a partial value of the stored text also
        /// matches.
        /// </summary>
        public static ICriteria ApplyCriteria_User_TorzsSzulIdo(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            criteria.Add(Expression.Like("OpusTorzs.SzulIdo", like));
            return criteria;
        }

        /// <summary>
        /// Same substring match on SzulIdo, but directly on an OpusTorzs criteria without a join.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_SzulIdo(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            criteria.Add(Expression.Like(COLUMN_TORZS_SZULIDO, like));
            return criteria;
        }

        /// <summary>
        /// Substring match on Taj through the user-to-OpusTorzs join.
        /// </summary>
        public static ICriteria ApplyCriteria_User_TorzsTaj(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }

            criteria.Add(Expression.Like("OpusTorzs.Taj", like));
            return criteria;
        }

        /// <summary>
        /// Same Taj match directly on an OpusTorzs criteria.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_Taj(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            criteria.Add(Expression.Like(COLUMN_TORZS_TAJ, like));
            return criteria;
        }

        /// <summary>
        /// The text may occur in either Torzssz or Szemsz.
        /// </summary>
        public static ICriteria ApplyCriteria_User_TorzsTorzsszam(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            criteria.Add(Expression.Or(
                    Expression.Like("OpusTorzs.Torzssz", like),
                    Expression.Like("OpusTorzs.Szemsz", like)
                ));

            return criteria;
        }

        /// <summary>
        /// Substring match on the OpusTorzs Torzssz property without a join; Szemsz is not searched
        /// here.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_Torzsszam(ICriteria criteria, string searchString)
        {
            string like = string.Format("%{0}%", searchString);
            criteria.Add(Expression.Like(COLUMN_TORZS_TORZSSZAM, like));
            return criteria;
        }

        public static ICriteria ApplyCriteria_Torzs_Egyseg(ICriteria criteria, string searchString)
        {
            // string.Format("{0}") leaves the text unchanged and adds no wildcards, so Like acts
            // as an exact match unless the caller's text contains % or _. The same holds in the
            // other filters that use this pattern.
            string like = string.Format("{0}", searchString);

            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (criteria.GetCriteriaByAlias("OpusEgyseg") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.OpusEgyseg", "OpusEgyseg");
            }

            criteria.Add(Expression.Like("OpusEgyseg.EgysegKod", like));

            return criteria;
        }

        /// <summary>
        /// The property compared on OpusJogvtortList is chosen at run time by upper-casing
        /// munkakorId, so 'akod5' gives OpusJogvtortList.AKOD5. searchString must be integer text,
        /// or Convert.ToInt32 throws. Only open-ended rows, with Vege a space or empty, count. The
        /// distinct-root transformer removes the repeated roots produced by the two collection
        /// joins.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_Munkakor(ICriteria criteria, string searchString, string munkakorId)
        {
            string like = string.Format("{0}", searchString);

            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (criteria.GetCriteriaByAlias("OpusJogvtortList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.OpusJogvtortList", "OpusJogvtortList");
            }

            criteria.Add(Expression.Eq("OpusJogvtortList." + (munkakorId.ToUpper()), Convert.ToInt32(like)))
            .Add(Expression.Or(Expression.Eq("OpusJogvtortList.Vege", " "), Expression.Eq("OpusJogvtortList.Vege", "")));

            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());

            return criteria;
        }

        /// <summary>
        /// Exact equality on Belepes, so the value must be in the same text form as the stored one.
        /// </summary>
        public static ICriteria ApplyCriteria_User_TorzsBelepesiIdo(ICriteria criteria, string searchString)
        {
            string eq = string.Format("{0}", searchString);

            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            criteria.Add(Expression.Eq("OpusJogviszonyberList.Belepes", eq));

            return criteria;
        }

        /// <summary>
        /// CreateAlias is not guarded here, so these aliases must not already exist on the
        /// criteria. The inner joins drop users with no VtpJogUzemList rows.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Uzem(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);

            criteria.CreateAlias("VtpJogUzemList", "VtpJogUzemList")
                .CreateAlias("VtpJogUzemList.OpusUzem", "OpusUzem")
                .Add(Expression.Like("OpusUzem.UzemKod", like));

            return criteria;
        }

        /// <summary>
        /// Unguarded aliases as in the Uzem filter; users without VtpJogUtkList rows drop out.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Utk(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);

            criteria.CreateAlias("VtpJogUtkList", "VtpJogUtkList")
                .CreateAlias("VtpJogUtkList.OpusUtk", "OpusUtk")
                .Add(Expression.Like("OpusUtk.UtkKod", like));

            return criteria;
        }

        /// <summary>
        /// Reuses any OpusTorzs, employment and unit aliases made by earlier filters, and matches
        /// the unit key. Kilepes is not checked, so past employments in the unit match too.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Egyseg(ICriteria criteria, SearchFilterParams param)
        {
            string like = string.Format("{0}", param.SelectedSzervezetiEgyseg);

            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (criteria.GetCriteriaByAlias("OpusEgyseg") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.OpusEgyseg", "OpusEgyseg");
            }

            criteria.Add(Expression.Like("OpusEgyseg.EgysegKod", like));

            return criteria;
        }

        /// <summary>
        /// AKOD5 must equal searchString parsed as an integer, and only rows with an open Vege (a
        /// space or empty) count.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Munkakor(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);
            
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (criteria.GetCriteriaByAlias("OpusJogvtortList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.OpusJogvtortList", "OpusJogvtortList");
            }
            criteria.Add(Expression.Eq("OpusJogvtortList.AKOD5", Convert.ToInt32(like)))
            .Add(Expression.Or(Expression.Eq("OpusJogvtortList.Vege", " "), Expression.Eq("OpusJogvtortList.Vege", "")));

            return criteria;
        }

        /// <summary>
        /// An OpusJogvAdatokList row qualifies when several conditions hold. AdatKod must equal
        /// searchString as an integer and AdatCsoport must equal kompetenciaCsoport. Torolt must be
        /// '0' and Kezd on or before datum. Vege must be on or after datum, null, a space or empty.
        /// Together these make the row valid on datum.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Kompetencia(ICriteria criteria, string searchString, int kompetenciaCsoport, string datum)
        {
            Disjunction disjKompetencia = new Disjunction();
            disjKompetencia.Add(Expression.Ge("OpusJogvAdatokList.Vege", datum));
            disjKompetencia.Add(Expression.IsNull("OpusJogvAdatokList.Vege"));
            disjKompetencia.Add(Expression.Eq("OpusJogvAdatokList.Vege", " "));
            disjKompetencia.Add(Expression.Eq("OpusJogvAdatokList.Vege", ""));

            string like = string.Format("{0}", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (criteria.GetCriteriaByAlias("OpusJogvAdatokList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.OpusJogvAdatokList", "OpusJogvAdatokList");
            }
            criteria.Add(Expression.Eq("OpusJogvAdatokList.AdatKod", Convert.ToInt32(like)))
            .Add(Expression.Eq("OpusJogvAdatokList.AdatCsoport", kompetenciaCsoport))
            .Add(Expression.Eq("OpusJogvAdatokList.Torolt", "0"))
            .Add(Expression.Le("OpusJogvAdatokList.Kezd", datum))
            .Add(disjKompetencia);

            return criteria;
        }

        /// <summary>
        /// Active keeps employment rows whose Kilepes is a space or empty, and Disabled keeps rows
        /// with any other Kilepes. Other enum values leave the criteria unchanged. Unlike the Torzs
        /// variant, a future Kilepes does not count as Active here.
        /// </summary>
        public static ICriteria ApplyCriteria_User_MunkaviszonyAllapot(ICriteria criteria, MunkaviszonyAllapotEnum mvallapot)
        {           
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            if (mvallapot == MunkaviszonyAllapotEnum.Active)
            {
                criteria.Add(Expression.Or(
                                Expression.Eq("OpusJogviszonyberList.Kilepes", " "),
                                Expression.Eq("OpusJogviszonyberList.Kilepes","")
                                )
                            );
                return criteria;

            }
            else if (mvallapot == MunkaviszonyAllapotEnum.Disabled)
            {
                criteria.Add( Expression.And(
                                Expression.Not(
                                Expression.Eq("OpusJogviszonyberList.Kilepes", " ")
                                ),
                                Expression.Not(
                                    Expression.Eq("OpusJogviszonyberList.Kilepes", "")
                                    )
                                )
                            );
                return criteria;
            }

            return criteria;
        }

        /// <summary>
        /// Active here also accepts a Kilepes on or after today, so an employment with a future
        /// exit still counts. The alias path starts at OpusJogviszonyberList directly, so this
        /// method works on criteria rooted at OpusTorzs.
        /// </summary>
        public static ICriteria ApplyCriteria_Torzs_MunkaviszonyAllapot(ICriteria criteria, MunkaviszonyAllapotEnum mvallapot)
        {
            Disjunction disjUZLAP_KILEPES = new Disjunction();
            disjUZLAP_KILEPES.Add(Expression.Or(
                                Expression.Eq("OpusJogviszonyberList.Kilepes", " "),
                                Expression.Eq("OpusJogviszonyberList.Kilepes", "")
                                )
                            );

            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList", "OpusJogviszonyberList");
            }
            if (mvallapot == MunkaviszonyAllapotEnum.Active)
            {
                criteria.Add( Expression.Or(
                                Expression.Ge("OpusJogviszonyberList.Kilepes", Helper.DateToString(DateTime.Now)),
                                disjUZLAP_KILEPES
                                )
                            );
                return criteria;

            }
            else if (mvallapot == MunkaviszonyAllapotEnum.Disabled)
            {
                criteria.Add( Expression.And(
                                Expression.Not(
                                Expression.Eq("OpusJogviszonyberList.Kilepes", " ")
                                ),
                                Expression.Not(
                                    Expression.Eq("OpusJogviszonyberList.Kilepes", "")
                                    )
                                )
                            );
                return criteria;
            }

            return criteria;
        }

        /// <summary>
        /// Matches MunkaszamName through VtpJogMunkaszamList, with unguarded aliases and inner
        /// joins.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Munkaszam(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);
            criteria.CreateAlias("VtpJogMunkaszamList", "VtpJogMunkaszamList")
                .CreateAlias("VtpJogMunkaszamList.OpusMunkaszam", "OpusMunkaszam")
                .Add(Expression.Like("OpusMunkaszam.MunkaszamName", like));

            return criteria;

        }

        /// <summary>
        /// Matches the Munkaszam field of the user's employment rows instead of going through the
        /// VtpJogMunkaszam link.
        /// </summary>
        public static ICriteria ApplyCriteria_User_MunkaszamOpus(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            criteria.Add(Expression.Like("OpusJogviszonyberList.Munkaszam", like));

            return criteria;

        }

        /// <summary>
        /// searchString is converted to int, so it must hold the group id as digits.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Group(ICriteria criteria, string searchString)
        {
            string like = string.Format("{0}", searchString);
            if (criteria.GetCriteriaByAlias("VtpUserGroup") == null)
            {
                criteria.CreateAlias("VtpUserGroup", "VtpUserGroup");
            }

            criteria.Add(Expression.Eq("VtpUserGroup.UserGroupId", Convert.ToInt32(like)));

            return criteria;
        }

        /// <summary>
        /// Narrows the search to users whose employment either misses attendance rows in the period
        /// or has an attendance row with Status '0'. Users in groups with the Simple role are
        /// excluded first. The criteria built so far is then executed to get candidates.
        /// GetCheckingIntervalByEmployment clips each of their employments to the period, and the
        /// flagged BerAzon values finally restrict the criteria.
        /// </summary>
        public static ICriteria ApplyCriteria_Attendance_Approval(ISession session, ICriteria criteria, SearchFilterParams param, DateTime datumtol, DateTime datumig)
        {
            if (criteria.GetCriteriaByAlias("VtpUserGroup") == null)
            {
                criteria.CreateAlias("VtpUserGroup", "VtpUserGroup");
            }
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            string begin = Helper.DateToString(datumtol);
            string end = Helper.DateToString(datumig);

            criteria.Add(Expression.Not(Expression.Eq("VtpUserGroup.Role", (int)RoleTypeEnum.Simple)));
            
            Dictionary<int, Interval> userIntervalDictionary = new Dictionary<int, Interval>();

            // criteria.List runs the search as built so far, including the Simple-role exclusion
            // just added, so the candidates reflect all earlier restrictions.
            userIntervalDictionary = GetCheckingIntervalByEmployment(criteria.List<VtpUser>(), begin, end);


            List<int> usersWithoutFill = new List<int>();


            // Counts the NAPTAR rows with DATUM in the interval that have no attendance row for
            // the employment. The BerAzon condition sits in the join, so unmatched days keep a
            // null BER_AZON. For example, five days with attendance on four gives 1, which flags
            // the employment.
            string queryWithoutFill =
                    @"select COUNT(1)
		            from NAPTAR n 
		            left outer join HW_ATTENDANCE  a on n.DATUM = a.ATTENDANCE_DAY and BER_AZON = :berAzon
	               where DATUM between :dateFrom and :dateTo
		             and BER_AZON is null";


            foreach (KeyValuePair<int, Interval> singleCheckingInterval in userIntervalDictionary)
            {
                var queryResult = session.CreateSQLQuery(queryWithoutFill)
                    .SetParameter("berAzon", singleCheckingInterval.Key)
                    .SetParameter("dateFrom", singleCheckingInterval.Value.StrDateFrom)
                    .SetParameter("dateTo", singleCheckingInterval.Value.StrDateTo);

                int rowCount = Convert.ToInt32(queryResult.UniqueResult());

                if (rowCount > 0)
                {
                    usersWithoutFill.Add(singleCheckingInterval.Key);
                }
                else
                {
                    // A stateless session is used for the per-employment check, so the attendance
                    // rows loaded here do not enter the caller's session cache. One is opened and
                    // disposed for each employment.
                    using (var statelessSession = Configurator.CreateStatelessSession())
                    {
                        ICriteria attendanceCriteria = statelessSession.CreateCriteria<HwAttendance>();

                        attendanceCriteria.Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", singleCheckingInterval.Key));

                        attendanceCriteria.Add(Restrictions.Between("Day", singleCheckingInterval.Value.StrDateFrom, singleCheckingInterval.Value.StrDateTo));
                        // Status is compared with the string '0'.
                        attendanceCriteria.Add(Restrictions.Eq("Status", "0"));

                        if (attendanceCriteria.List<HwAttendance>().Any())
                        {
                            usersWithoutFill.Add(singleCheckingInterval.Key);
                        }
                    }
                }
            }

            session.Flush();
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyberList.BerAzon", usersWithoutFill , false);

            return criteria;
        }

        /// <summary>
        /// Keeps two kinds of users. The first has no joined attendance row but was employed at
        /// some point in the period: Belepes on or before its end, and Kilepes on or after its
        /// start or blank. The second has an attendance row in the period whose FlagSigned is not
        /// 1, subject to further conditions on the employment row. The method relies on the
        /// HwAttendanceList left join that SearchUserCriteria adds afterwards, and on the distinct
        /// transformer to drop repeated users.
        /// </summary>
        public static ICriteria ApplyCriteria_Attendance_Signed(ICriteria criteria, SearchFilterParams param, DateTime datumtol, DateTime datumig)
        {
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            criteria.Add(
                                    
                                Expression.Or(
                                    Expression.And(
                                        Expression.IsNull("HwAttendanceList.Day"),
                                        Expression.Or(
                                            Expression.And(
                                                Expression.Le("OpusJogviszonyberList.Belepes", Helper.DateToString(datumig)),
                                                Expression.Ge("OpusJogviszonyberList.Kilepes", Helper.DateToString(datumtol))
                                            ),
                                            Expression.And(
                                                Expression.Le("OpusJogviszonyberList.Belepes", Helper.DateToString(datumig)),
                                                Expression.Or(
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", " "),
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", "")
                                                )
                                            )
                                        )

                                    ),
                                    Expression.And(
                                        Expression.Not(
                                            Expression.Eq("HwAttendanceList.FlagSigned", 1)
                                        ),
                                        Expression.And(
                                            Expression.Between("HwAttendanceList.Day", Helper.DateToString(datumtol), Helper.DateToString(datumig)),
                                            Expression.Or(
                                                Expression.Between("HwAttendanceList.Day", "OpusJogviszonyberList.Belepes", "OpusJogviszonyberList.Kilepes"),
                                                Expression.And(
                                                    Expression.LeProperty("OpusJogviszonyberList.Belepes", "HwAttendanceList.Day"),
                                                    Expression.Or(
                                                        Expression.Like("OpusJogviszonyberList.Kilepes", " "),
                                                        Expression.Like("OpusJogviszonyberList.Kilepes", "")
                                                    )
                                                )
                                            )
                                        )
                                    )
                                   )
                            );

            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());
            return criteria;
        }

        /// <summary>
        /// Follows the same steps as ApplyCriteria_Attendance_Approval, differing only in the
        /// second test. An employment with no missing calendar days is still flagged when one of
        /// its attendance rows has DayType 'MU', WorkingHours 0, and AbsenceType '-1' or a single
        /// space.
        /// </summary>
        public static ICriteria ApplyCriteria_Attendance_Fill(ISession session, ICriteria criteria, string searchString, SearchFilterParams param, DateTime datumtol, DateTime datumig)
        {
            if (criteria.GetCriteriaByAlias("VtpUserGroup") == null)
            {
                criteria.CreateAlias("VtpUserGroup", "VtpUserGroup");
            }
            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            string begin = Helper.DateToString(datumtol);
            string end = Helper.DateToString(datumig);

            criteria.Add(Expression.Not(Expression.Eq("VtpUserGroup.Role", (int)RoleTypeEnum.Simple)));


            Dictionary<int, Interval> userIntervalDictionary = new Dictionary<int, Interval>();

            userIntervalDictionary = GetCheckingIntervalByEmployment(criteria.List<VtpUser>(), begin, end);


            List<int> usersWithoutFill = new List<int>();


            string queryWithoutFill =
                    @"select COUNT(1)
		            from NAPTAR n 
		            left outer join HW_ATTENDANCE  a on n.DATUM = a.ATTENDANCE_DAY and BER_AZON = :berAzon
	               where DATUM between :dateFrom and :dateTo
		             and BER_AZON is null";


            foreach (KeyValuePair<int, Interval> singleCheckingInterval in userIntervalDictionary)
            {
                var queryResult = session.CreateSQLQuery(queryWithoutFill)
                    .SetParameter("berAzon", singleCheckingInterval.Key)
                    .SetParameter("dateFrom", singleCheckingInterval.Value.StrDateFrom)
                    .SetParameter("dateTo", singleCheckingInterval.Value.StrDateTo);

                int rowCount = Convert.ToInt32(queryResult.UniqueResult());

                if (rowCount > 0)
                {
                    usersWithoutFill.Add(singleCheckingInterval.Key);
                }
                else
                {
                    using (var statelessSession = Configurator.CreateStatelessSession())
                    {
                        ICriteria attendanceCriteria = statelessSession.CreateCriteria<HwAttendance>();

                        attendanceCriteria.Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", singleCheckingInterval.Key));

                        attendanceCriteria.Add(Restrictions.Between("Day", singleCheckingInterval.Value.StrDateFrom, singleCheckingInterval.Value.StrDateTo));

                        // This test runs in memory after every attendance row in the interval has
                        // been loaded.
                        List<HwAttendance> incorrectlyFinishedAttendanceList = attendanceCriteria.List<HwAttendance>()
                            .Where(a => a.DayType == "MU" && a.WorkingHours == 0 &&
                                (a.AbsenceType == "-1" || a.AbsenceType == " ")
                            )
                            .ToList();

                        if (incorrectlyFinishedAttendanceList.Any())
                        {
                            usersWithoutFill.Add(singleCheckingInterval.Key);
                        }
                    }
                }
            }

            session.Flush();
            CriteriaHelper.GenerateKeyInListCriteria(criteria, "OpusJogviszonyberList.BerAzon", usersWithoutFill, false);



            return criteria;
        }

        /// <summary>
        /// Maps each BerAzon whose employment row passes Helper.IsDatesOverlapps against the period
        /// to the part of the employment inside the period. The start is the later of Belepes and
        /// the period start, and the end is the earlier of Kilepes and the period end. For example,
        /// an open employment starting after the period start yields its Belepes through the period
        /// end. When one BerAzon appears twice, the first occurrence wins.
        /// </summary>
        private static Dictionary<int, Interval> GetCheckingIntervalByEmployment(IList<VtpUser> userList, string strDateFrom, string strDatetTo)
        {
            Dictionary<int, Interval> returnDictionary = new Dictionary<int, Interval>();

            for (int i = 0; i < userList.Count; i++)
            {
                OpusTorzs singleTorzs = userList[i].OpusTorzs;

                if ((singleTorzs != null) && (singleTorzs.OpusJogviszonyberList != null) && (singleTorzs.OpusJogviszonyberList.Count > 0))
                {
                    for (int j = 0; j < singleTorzs.OpusJogviszonyberList.Count; j++)
                    {
                        int berAzon = singleTorzs.OpusJogviszonyberList[j].BerAzon;
                        string strOpusEmploymentFrom = singleTorzs.OpusJogviszonyberList[j].Belepes;
                        string strOpusEmployementTo = singleTorzs.OpusJogviszonyberList[j].Kilepes;

                        if (
                                Helper.IsDatesOverlapps(
                                    singleTorzs.OpusJogviszonyberList[j].Belepes,
                                    singleTorzs.OpusJogviszonyberList[j].Kilepes,
                                    strDateFrom, strDatetTo) &&
                                !returnDictionary.ContainsKey(singleTorzs.OpusJogviszonyberList[j].BerAzon))
                        {
                            // A blank Kilepes means no end date, so the period end is used as the
                            // interval end.
                            if (String.IsNullOrWhiteSpace(strOpusEmployementTo))
                            {
                                strOpusEmployementTo = strDatetTo;
                            }

                            // Max and Min pick between the two date strings by string comparison.
                            returnDictionary.Add(
                                    /*BerAzon*/ 
                                        berAzon,
                                    new Interval(
                                        /*StrDateFrom*/
                                            new List<string> { strOpusEmploymentFrom, strDateFrom }.Max()
                                        ,
                                        /*StrDateTo*/
                                            new List<string> { strOpusEmployementTo, strDatetTo }.Min()
                                    )
                                );
                        }
                    }
                }
            }
            return returnDictionary;
        }


        private static ICriteria ApplyCriteria_AttendanceCorrections(ICriteria criteria, SearchFilterParams parameters, ISession session)
        {
            // The year comes from SelectedEv with '0101' appended. When SelectedEv is empty, it
            // comes from PortalDataManager.GetTargyho with '01' appended. Helper.StringToDate
            // parses the result and only its Year is kept, and begin and end then span that whole
            // year.
            int year = Helper.StringToDate(!string.IsNullOrEmpty(parameters.SelectedEv) ? (parameters.SelectedEv + "0101") : (PortalDataManager.GetTargyho(session) + "01")).Year;

            string begin = Helper.DateToString(new DateTime(year, 1, 1));
            string end = Helper.DateToString(new DateTime(year, 12, 31));

            if (criteria.GetCriteriaByAlias("OpusTorzs") == null)
            {
                criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            }
            if (criteria.GetCriteriaByAlias("OpusJogviszonyberList") == null)
            {
                criteria.CreateAlias("OpusTorzs.OpusJogviszonyberList", "OpusJogviszonyberList");
            }

            // Guarded because SearchUserCriteria may already have created this alias as a left
            // join.
            if (criteria.GetCriteriaByAlias(COLUMN_OPUS_HWATTENDANCELIST) == null)
            {
                criteria.CreateAlias("OpusJogviszonyberList.HwAttendanceList", COLUMN_OPUS_HWATTENDANCELIST, NHibernate.SqlCommand.JoinType.LeftOuterJoin);
            }


            // Keeps users who have no attendance row and were employed at some point in the year.
            // It also keeps users with an attendance row in the year whose Correction equals
            // SelectedAttendanceCorrection, subject to conditions on the employment row.
            criteria.Add(
                                    Expression.Or(
                                    //HwAttendance nincs kitöltve
                                    Expression.And(
                                        Expression.IsNull("HwAttendanceList.Day"),
                                        //Belépés dátuma <= adott év utolsó napja
                                        Expression.Or(
                                            // Belépés dátuma <= adott év utolsó napja, és Kilpés dátuma >= adott év első napja
                                            Expression.And(
                                                Expression.Le("OpusJogviszonyberList.Belepes", Helper.DateToString(new DateTime( year,12, 31))),
                                                Expression.Ge("OpusJogviszonyberList.Kilepes", Helper.DateToString(new DateTime(year, 1, 1)))
                                            ),
                                            //Belpés dátuma <= adott év utolsó napja, és Kilepés dátuma nincs kitöltve
                                            Expression.And(
                                                Expression.Le("OpusJogviszonyberList.Belepes", Helper.DateToString(new DateTime(year, 12, 31))),
                                                Expression.Or(
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", " "),
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", "")
                                                )
                                            )
                                        )

                                    )
                                    ,
                                    //HwAttenadance ki van töltve
                                    Expression.Conjunction()
                                        .Add(
                                            Expression.Between("HwAttendanceList.Day", begin, end) 
                                        ) 
                                        .Add(
                                        Expression.Or(
                                            //A rekord napja a Jogviszony nyilvántartás belépés és kilépés dátuma közé esik
                                            Expression.Between("HwAttendanceList.Day", "OpusJogviszonyberList.Belepes", "OpusJogviszonyberList.Kilepes"),
                                            Expression.And(
                                                //JogviszonyNyavántartás belépés dátum <= Rekord napja
                                                Expression.LeProperty("OpusJogviszonyberList.Belepes", "HwAttendanceList.Day"),
                                                //Belépés ki van töltve, és nem szerepel benne Kilépés dátum
                                                Expression.Or(
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", " "),
                                                    Expression.Like("OpusJogviszonyberList.Kilepes", "")
                                                )
                                            ) 
                                        )
                                        )
                                        .Add(
                                            Expression.Eq("HwAttendanceList.Correction", parameters.SelectedAttendanceCorrection)
                                        )
                                    )
                            );

            // The distinct-root transformer removes users repeated by the employment and
            // attendance joins.
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer());
            return criteria;

        }

        /// <summary>
        /// Builds the Targyho bounds by appending each month, left-padded to two digits, to
        /// SelectedEv, so months '1' and '12' give SelectedEv plus '01' and SelectedEv plus '12'.
        /// Between then compares them as strings. The inner join keeps only users with documents in
        /// that range whose Downloaded value equals the integer of the chosen status.
        /// </summary>
        public static ICriteria ApplyCriteria_Documents(ICriteria criteria, SearchFilterParams param)
        {
            string from = param.SelectedEv + param.SelectedTargyhonaptol.PadLeft(2, '0');
            string to = param.SelectedEv + param.SelectedTargyhonapig.PadLeft(2, '0');

            criteria
                .CreateAlias("HwDocumentsList", "HwDocumentsList")
                .Add(
                    Expression.Between("HwDocumentsList.Targyho", from, to)
                    )
                
                ;
            criteria = criteria.Add(
                Restrictions.Eq("HwDocumentsList.Downloaded", Convert.ToInt32(param.SelectedDocumentsDownloadStatus))
                );

            return criteria;
        }

        /// <summary>
        /// Active means Deleted 0 and Passive means Deleted above 0; any other state adds no
        /// restriction.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Passive(ICriteria criteria, UserDeleted state)
        {
            switch (state)
            {
                case UserDeleted.Active:
                    criteria.Add(Expression.Eq("Deleted", 0));
                    break;

                case UserDeleted.Passive:
                    criteria.Add(Expression.Gt("Deleted", 0));
                    break;
            }
            return criteria;
        }

        /// <summary>
        /// ManualGenerated means no OpusTorzs link and AutomaticGenerated means one exists; other
        /// values add nothing.
        /// </summary>
        public static ICriteria ApplyCriteria_User_Generated(ICriteria criteria, UserGenerated generated)
        {
            switch (generated)
            {
                case UserGenerated.ManualGenerated:
                    criteria.Add(Expression.IsNull("OpusTorzs"));
                    break;

                case UserGenerated.AutomaticGenerated:
                    criteria.Add(Expression.IsNotNull("OpusTorzs"));
                    break;
            }
            return criteria;
        }

        public static ICriteria ApplyCriteria_ANY_Paging(ICriteria criteria, int pageSize, int pageNumber, SearchFilterParams parameter)
        {
            return criteria;
        }
        #endregion

        #region SEARCH PROJECTIONS

        /// <summary>
        /// Counts by listing every matching entity and removing duplicates in memory rather than
        /// with a SQL count. It stays right when collection joins repeat rows, but it loads the
        /// full result and leaves the transformer set on the criteria.
        /// </summary>
        public static int ApplyProjection_ANY_RowCount(ICriteria criteria)
        {
            return criteria
                .SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer())
                .List().Count;
        }
        #endregion

        #region GET USER STUFFS
        /// <summary>
        /// Get list of User in one query, where Generated match the parameter's value
        /// </summary>
        public static int GetUserListByGeneratedCount(ISession session, UserGenerated generated)
        {
            // Counts active users with a SQL row-count projection; the Generated switch works as
            // in ApplyCriteria_User_Generated.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                    .Add(Expression.Eq("Deleted", 0));

            switch (generated)
            {
                case UserGenerated.ManualGenerated:
                    crit.Add(Expression.IsNull("OpusTorzs"));
                    break;

                case UserGenerated.AutomaticGenerated:
                    crit.Add(Expression.IsNotNull("OpusTorzs"));
                    break;
            }
            crit.SetProjection(Projections.RowCount());

            return crit.UniqueResult<int>();
        }

        public static IList GetUserListByGenerated(ISession session, UserGenerated generated, int pageSize, int pageNumber)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                    .Add(Expression.Eq("Deleted", 0));

            switch (generated)
            {
                case UserGenerated.ManualGenerated:
                    crit.Add(Expression.IsNull("OpusTorzs"));
                    break;

                case UserGenerated.AutomaticGenerated:
                    crit.Add(Expression.IsNotNull("OpusTorzs"));
                    break;
            }
            // Paging applies only with a non-negative page number and a positive page size, so the
            // overload that passes 0 and 0 returns every match.
            if (pageNumber >= 0 && pageSize > 0)
            {
                crit.SetMaxResults(pageSize);
                crit.SetFirstResult(pageSize * (pageNumber));
            }

            return crit.List();
        }

        public static IList GetUserListByGenerated(ISession session, UserGenerated generated)
        {
            return GetUserListByGenerated(session, generated, 0, 0);
        }

        public static IList GetUserDolgozoList(ISession session, VtpUser vezeto)
        {
            // Returns the link rows whose VezUserId is the given manager's id, not the users
            // themselves.
            ICriteria crit = session.CreateCriteria(typeof(OhVezetoDolgozo))
                .Add(Expression.Eq("VezUserId", vezeto.UserId));
            return crit.List();
        }

        public static IList GetVezetoList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OhVezetoDolgozo));
            return crit.List();
        }

        public static IList<OhVezetoDolgozo> GetOHVezetoDolgozoList(ISession session, String date1)
        {
            // Links whose ErvKezd is on or after date1, oldest first.
            ICriteria crit = session.CreateCriteria(typeof(OhVezetoDolgozo))
                .AddOrder(new Order("ErvKezd", true))
                .Add(Expression.Ge("ErvKezd", date1));

            return crit.List<OhVezetoDolgozo>();
        }

        public static IList GetUserAssistantList(ISession session, int skipUserId)
        {
            // Users with FlagAssistant 1 except skipUserId; Deleted is not checked, so passive
            // assistants are included.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.Eq("FlagAssistant", 1))
                .Add(Expression.Not(Expression.Eq("UserId", skipUserId)));
            return crit.List();
        }

        public static IList GetUserIdListByUserGroupIdList(ISession session, IList userGroupIdList)
        {
            // Returns user entities, not bare ids, whose group id is in the list.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .CreateAlias("VtpUserGroup", "VtpUserGroup")
                .Add(Expression.In("VtpUserGroup.UserGroupId", userGroupIdList));
            return crit.List();
        }


        public static int GetUserUserGroupCount(ISession session, int userGroupId)
        {
            // Counts active members of a group by loading them and taking the list size.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .CreateAlias("VtpUserGroup", "VtpUserGroup")
                .Add(Expression.Eq("VtpUserGroup.UserGroupId", userGroupId))
                .Add(Expression.Eq("Deleted", 0));

            return crit.List().Count;
        }

        public static IList GetUserListByTorzs(ISession session, string searchText)
        {
            // The same parameter is bound to both conditions, so the text may occur in either
            // Username or Torzssz. Deleted is not checked.
            string strHql = 
                "from VtpUser u where u.Username like :searchText or u.OpusTorzs.Torzssz like :searchText";
                
            IQuery query = session.CreateQuery(strHql);
            query.SetString("searchText", "%" + searchText + "%");
            return query.List();
        }

        /// <summary>
        /// Felhaszbálok keresése profil és törzsadatok alapján
        /// </summary>
        public static IList GetUserListByProfileAndTorzs(ISession session, string searchText)
        {
            // Left outer joins let users without a profile or OpusTorzs still match on Username.
            // The text may occur anywhere in any of the seven listed fields, and only users with
            // Deleted 0 are searched.
            string likeText = "%" + searchText + "%";
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                                        .Add(Expression.Eq("Deleted", 0))
                                        .CreateAlias("VtpProfile", "VtpProfile", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                                        .CreateAlias("OpusTorzs", "OpusTorzs", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                                        .Add(new Disjunction()
                                        .Add(Expression.Like("Username", likeText))
                                        .Add(Expression.Like("VtpProfile.LastName", likeText))
                                        .Add(Expression.Like("VtpProfile.FirstName", likeText))
                                        .Add(Expression.Like("OpusTorzs.Adoszam", likeText))
                                        .Add(Expression.Like("OpusTorzs.Torzsszam", likeText))
                                        .Add(Expression.Like("OpusTorzs." + COLUMN_TORZS_TAJ, likeText))
                                        .Add(Expression.Like("OpusTorzs." + COLUMN_TORZS_NEV, likeText)));

            return crit.List();
        }

        

        public static IList GetEmployeeUserList(ISession session, VtpUser user)
        {
            // Returns every user with Deleted 0.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.Eq("Deleted", 0));
            return crit.List();
        }


        public static List<int> GetActiveBerazonListByAzonK(ISession session, int azonK, string datum)
        {
            // Collects the BerAzon of each employment row with Torolt '0' that belongs to the
            // OpusTorzs whose key equals azonK.
            ICriteria crit = session.CreateCriteria(typeof(OpusJogviszonyber))
                                .Add(Expression.Eq("Torolt", "0"))
                                .CreateCriteria("OpusTorzs")
                                .Add(Expression.Eq(COLUMN_OPUS_TORZS_TORZSID, azonK));

            IList<OpusJogviszonyber> JogVisz = crit.List<OpusJogviszonyber>();
            List<int> BerAzonList = new List<int>();
            foreach (OpusJogviszonyber JogVisz_ in JogVisz)
            {
                BerAzonList.Add(JogVisz_.BerAzon);
            }
            return BerAzonList;
        }
        public static OpusJogviszonyber GetJogviszonyByBerAzon(ISession session, int berAzon)
        {
            // UniqueResult throws when more than one row with Torolt '0' shares the BerAzon, and
            // returns null when none does.
            ICriteria crit = session.CreateCriteria(typeof(OpusJogviszonyber))
                            .Add(Expression.Eq("Torolt", "0"))
                            .Add(Expression.Eq("BerAzon", berAzon));
            return crit.UniqueResult<OpusJogviszonyber>();
        }


        public static IList<VtpUser> GetUserListWithEmployees(ISession session)
        {
            // CreateCriteria on OpusTorzs is an inner join, so only active users linked to an
            // OpusTorzs are returned.
            ICriteria crit = session.CreateCriteria(typeof(VtpUser))
                .Add(Expression.Eq("Deleted", 0))
                .CreateCriteria("OpusTorzs");

            return crit.List<VtpUser>();
        }

        public static int GetTorzsListCount(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));
            crit.SetProjection(Projections.RowCount());
            return crit.UniqueResult<int>();
        }

        public static OpusTorzs GetTorzsById(ISession session, int torzsId)
        {
            // SetMaxResults(1) keeps UniqueResult from failing when the key is repeated.
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));
            crit.SetMaxResults(1);
            crit.Add(Expression.Eq(COLUMN_OPUS_TORZS_TORZSID, torzsId));

            return crit.UniqueResult<OpusTorzs>();
        }

        public static OpusTorzs GetTorzsByTorzsszam(ISession session, string torzsszam)
        {
            // Exact match on Torzssz, capped at one row so UniqueResult does not throw on
            // duplicates.
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));
            crit.SetMaxResults(1);
            crit.Add(Expression.Eq(COLUMN_TORZS_TORZSSZAM, torzsszam));

            return crit.UniqueResult<OpusTorzs>();
        }

        public static IList GetTorzsList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));

            return crit.List();
        }

        #region GetUserTorzsByConditions

        /// <summary>
        /// Combines the non-empty conditions with And. With all four empty, the conjunction is
        /// empty and every OpusTorzs row matches. nev, taj and torzsszam match anywhere, but
        /// szulIdo goes to Like as given, so it needs its own wildcards to match partially. Paging
        /// follows the same rule as GetUserListByGenerated.
        /// </summary>
        private static ICriteria GetTorzsListByConditionsCriteria(ISession session, string nev, string taj, string torzsszam,
           string szulIdo, int pageSize, int pageNumber)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));

            Conjunction conj = Expression.Conjunction();
            if (!string.IsNullOrEmpty(nev))
            {
                conj.Add(Expression.Like(COLUMN_TORZS_NEV, nev, MatchMode.Anywhere));
            }
            if (!string.IsNullOrEmpty(taj))
            {
                conj.Add(Expression.Like(COLUMN_TORZS_TAJ, taj, MatchMode.Anywhere));
            }
            if (!string.IsNullOrEmpty(torzsszam))
            {
                conj.Add(Expression.Like(COLUMN_TORZS_TORZSSZAM, torzsszam, MatchMode.Anywhere));
            }
            if (!string.IsNullOrEmpty(szulIdo))
            {
                conj.Add(Expression.Like(COLUMN_TORZS_SZULIDO, szulIdo));
            }

            if (pageNumber >= 0 && pageSize > 0)
            {
                crit.SetMaxResults(pageSize);
                crit.SetFirstResult(pageSize * (pageNumber));
            }
            crit.Add(conj);

            return crit;
        }

        public static int GetTorzsListByConditionsCount(ISession session, string nev, string taj, string torzsszam,
                                                        string szulIdo)
        {
            // Builds the unpaged criteria and turns it into a SQL row count.
            ICriteria crit = GetTorzsListByConditionsCriteria(session, nev, taj, torzsszam, szulIdo, 0, 0);
            return CriteriaTransformer.TransformToRowCount(crit).UniqueResult<int>();
        }

        /// <summary>
        /// Get list of Torzs by search conditions without paging
        /// </summary>
        public static IList GetTorzsListByConditions(ISession session, string nev, string taj, string torzsszam, string szulIdo)
        {
            return GetTorzsListByConditions(session, nev, taj, torzsszam, szulIdo, 0, 0);
        }

        /// <summary>
        /// Get list of Torzs by search conditions with paging
        /// </summary>
        public static IList GetTorzsListByConditions(ISession session, string nev, string taj, string torzsszam,
            string szulIdo, int pageSize, int pageNumber)
        {
            // pageNumber is zero-based, and passing 0 and 0 turns paging off.
            return GetTorzsListByConditionsCriteria(session, nev, taj, torzsszam, szulIdo, pageSize, pageNumber).List();
        }
        #endregion

        public static int SearchTorzsCount(ISession session, SearchFilterParams parameters, string munkakor_id)
        {
            // Counted in memory through ApplyProjection_ANY_RowCount, because the Egyseg and
            // Munkakor filters join collections and can repeat rows.
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));
            crit = SearchTorzsCriteria(crit, parameters, munkakor_id);
            return ApplyProjection_ANY_RowCount(crit);
        }

        public static IList SearchTorzs(ISession session, SearchFilterParams parameters, string munkakor_id)
        {
            return SearchTorzs(session, parameters, 0, 0, munkakor_id);
        }

        public static IList SearchTorzs(ISession session, SearchFilterParams parameters, int pageSize, int pageNumber, string munkakor_id)
        {
            ICriteria crit = session.CreateCriteria(typeof(OpusTorzs));
            crit = ApplyCriteria_ANY_Paging(crit, pageSize, pageNumber, parameters);
            crit = SearchTorzsCriteria(crit, parameters, munkakor_id);
            // Results are ordered by Nev ascending.
            crit = crit.AddOrder(new Order(COLUMN_TORZS_NEV, true));
            return crit.List();
        }

        /// <summary>
        /// Applies only the filled-in filters. The Egyseg and Munkakor filters join
        /// OpusJogviszonyberList, so they expect a criteria rooted at OpusTorzs.
        /// </summary>
        private static ICriteria SearchTorzsCriteria(ICriteria crit, SearchFilterParams parameters,string munkakor_id)
        {
            if (!string.IsNullOrEmpty(parameters.PersonNev))
            {
                crit = ApplyCriteria_Torzs_Nev(crit, parameters.PersonNev);
            }
            if (!string.IsNullOrEmpty(parameters.PersonSzulIdo))
            {
                crit = ApplyCriteria_Torzs_SzulIdo(crit, parameters.PersonSzulIdo);
            }
            if (!string.IsNullOrEmpty(parameters.PersonTaj))
            {
                crit = ApplyCriteria_Torzs_Taj(crit, parameters.PersonTaj);
            }
            if (!string.IsNullOrEmpty(parameters.PersonTorzsszam))
            {
                crit = ApplyCriteria_Torzs_Torzsszam(crit, parameters.PersonTorzsszam);
            }
            if (!string.IsNullOrEmpty(parameters.SelectedSzervezetiEgyseg))
            {
                crit = ApplyCriteria_Torzs_Egyseg(crit, parameters.SelectedSzervezetiEgyseg);
            }
            if (!string.IsNullOrEmpty(parameters.SelectedMunkakor))
            {
                crit = ApplyCriteria_Torzs_Munkakor(crit, parameters.SelectedMunkakor, munkakor_id);
            }

            return crit;
        }

        #endregion

        #region Profile STUFFS
        /// <summary>
        /// Creates an unsaved profile with empty names and links it to the user in both directions.
        /// SaveProfile persists it.
        /// </summary>
        public static VtpProfile CreateProfile(VtpUser user)
        {
            VtpProfile profile = new VtpProfile();
            profile.FirstName = string.Empty;
            profile.LastName = string.Empty;
            profile.VtpUser = user;
            user.VtpProfile = profile;
            return profile;
        }

        public static void SaveProfile(string loggedUserId, ISession session, VtpProfile profile)
        {
            // Traces the profile and saves or updates it in one transaction; failures roll back
            // and rethrow.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                Trace.EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", profile);

                session.SaveOrUpdate(profile);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        public static void DeleteProfile(string userId, ISession session, VtpProfile profile)
        {
            // Traces the profile and deletes it in one transaction; failures roll back and
            // rethrow.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                Trace.EntityTrace.DumpData(userId, "Delete", profile);

                session.Delete(profile);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
        #endregion

        #region ManagerAssistant STUFFS

        public static VtpManagerAssistant CreateVtpManagerAssistant()
        {
            return new VtpManagerAssistant();
        }

        public static void DeleteVtpManagerAssistant(string loggedUserId, ISession session, VtpManagerAssistant obj)
        {
            // Traces and deletes the manager-assistant link in a transaction on the caller's
            // session, rolling back and rethrowing on failure.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                Trace.EntityTrace.DumpData(loggedUserId, "Delete", obj);

                session.Delete(obj);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        public static void SaveVtpManagerAssistant(string loggedUserId, ISession session, VtpManagerAssistant obj)
        {
            // Traces and saves or updates the manager-assistant link in one transaction, with the
            // same rollback-and-rethrow rule.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                Trace.EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", obj);

                session.SaveOrUpdate(obj);

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Measures how many password changes ago the user's current Password value was last used.
        /// It finds the newest history row holding that password and counts the later rows holding
        /// a different one. For example, history ids 5 (A), 7 (B) and 9 (C) with Password A give 2.
        /// It returns null for an unsaved user (UserId 0), or when no history row holds the
        /// password.
        /// </summary>
        public static int? DistanceIntendedPwdOldPwd(ISession session, VtpUser user)
        {
            int? res;
            res = null;
            if (user.UserId == 0)
                return (res);

            int LastPwdUsId = session.CreateCriteria(typeof(VtpPasswordHistory))
                .Add(Expression.Eq("User", user))
                .Add(Expression.Eq("Password", user.Password))
                .SetProjection(Projections.Max("PasswordHistoryId"))
                .UniqueResult<int>();
            if (LastPwdUsId == 0)
                return (res);

            AbstractCriterion otherPasswordCriterion = Expression.Not(Expression.Eq("Password", user.Password));
            SimpleExpression laterHistoryCriterion = Expression.Gt("PasswordHistoryId", LastPwdUsId);

            res = session.CreateCriteria(typeof(VtpPasswordHistory))
                .Add(Expression.Eq("User", user))
                .Add(otherPasswordCriterion)
                .Add(laterHistoryCriterion)
                .SetProjection(Projections.Count("PasswordHistoryId"))
                .UniqueResult<int>();
            return (res);
        }
        #endregion

        #region Jogviszony

        public static OpusJogvtort GetJogvTort(ISession session, int berazon, string date)
        {
            // Returns the OpusJogvtort row of the employment with Torolt '0', further restricted
            // by CriteriaHelper.GenerateOverlappingCriteria on Kezd and Vege with date as both
            // bounds. UniqueResult throws if more than one row remains.
            ICriteria criteria = session.CreateCriteria<OpusJogvtort>()
                .Add(Expression.Eq("BerAzon", berazon))
                .Add(Expression.Eq("Torolt", "0"));
            CriteriaHelper.GenerateOverlappingCriteria(criteria, typeof(OpusJogvtort), session, "Kezd", COLUMN_OPUS_JOGVTORT_VEGE, date, date);

            return criteria.UniqueResult<OpusJogvtort>();
        }
        #endregion
    }
}
