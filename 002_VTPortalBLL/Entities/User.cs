/*
 * Wraps one VtpUser row from the data layer together with an NHibernate session and a culture, and
 * makes it the business-level user of the portal. Account fields pass straight through to the row.
 * Related data (user group, profile, personnel record, leader and assistant links, right lists,
 * documents) is wrapped into other business objects on first read and cached in fields that are
 * not refreshed later. Employment values come from the OpusJogviszonyberList entry picked by
 * BerazonIndex. Saving, deleting and group-history changes go through the manager classes on the
 * shared session, and the holiday checks append configured messages to lists the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.Enums;
using VTPortal.BLL.Rights;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using System.Collections;
using VTPortal.Common.Extensions;
using VTPortal.BLL.Parameters;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// User summary description.
    /// </summary>
    [Serializable]
    public class User :
        IAddRemoveListener<UserJogUtk>, IAddRemoveListener<UserJogMunkaszam>, IAddRemoveListener<UserJogEgyseg>, IAddRemoveListener<UserJogUzem>,
        IAddRemoveListener<Holiday>, IAddRemoveListener<Documents>
    {
        /// <summary>
        /// Cache for the personnel-record row that EmailAddress looks up by the record's AzonK. It
        /// is filled by the first lookup that returns a row. While the lookup returns null it stays
        /// null, so each read of EmailAddress repeats the query.
        /// </summary>
        private OpusTorzsber m_torzsber = null;
        /// <summary>
        /// Plain value held for DisplayMunkaszam and starting as an empty string; nothing in this
        /// class derives it or reads it outside that property.
        /// </summary>
        private string m_displayMunkaszam = "";

        #region Constructors

        /// <summary>
        /// Main constructor; every other constructor that carries data chains to it. The session
        /// and culture stored here are handed to every wrapper this object builds later, so all of
        /// them read through one NHibernate session. The user group is built eagerly here, so
        /// GetUsergroup only reaches its history lookup after m_userGroup has been cleared.
        /// </summary>
        public User(VtpUser user, ISession session, VTPCultureInfo culture, bool isReadOnly, AuthorityTypeEnum authority)
        {
            m_session = session;
            m_culture = culture;
            m_user = user;
            m_userGroup = new UserGroup(m_session, m_user.VtpUserGroup, m_culture);
            #region Rights

            this.m_readOnly = isReadOnly;
            this.m_authority = authority;
            // Rights are computed once from the DAL user and the authority given here. Assigning
            // Authority later does not rebuild them.
            m_userRights = new UserRights(user, authority);
            #endregion
        }

        /// <summary>
        /// Leaves m_user and m_session null, so every member that reads the wrapped user throws.
        /// Only plain fields such as ReadOnly, BerazonIndex and Authority work on an object built
        /// this way.
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// Convenience form that opens the user writable, with ADMINISTRATION authority.
        /// </summary>
        public User(VtpUser user, ISession session, VTPCultureInfo culture)
            : this(user, session, culture, false, AuthorityTypeEnum.ADMINISTRATION)
        {
        }

        /// <summary>
        /// Same as the three-argument form, but it also fixes which employment row, by position,
        /// the display and code properties read, and it stores the value exposed by SearchNumber.
        /// For example, berazonIndex 1 makes DisplayKoltseghely read the second entry of
        /// OpusJogviszonyberList and makes BerAzon return the second active id.
        /// </summary>
        public User(VtpUser user, int berazonIndex, int searchNumber, ISession session, VTPCultureInfo culture)
            : this(user, session, culture, false, AuthorityTypeEnum.ADMINISTRATION)
        {
            this.m_berazonIndex = berazonIndex;
            this.m_searchNumber = searchNumber;
        }
        #endregion

        #region Properties

        public VTPCultureInfo Culture
        {
            get { return m_culture; }
            set
            {
                // A null assignment is ignored, so this setter can never clear the culture passed
                // to wrappers built later.
                if (value != null)
                    m_culture = value;
            }
        }
        public int UserId
        {
            get { return m_user.UserId; }
        }

        public string Username
        {
            get { return m_user.Username; }
            set { m_user.Username = value; ; }
        }

        public string Password
        {
            get { return m_user.Password; }
            set
            {
                m_user.Password = value;
                // Every password assignment stamps the modification date with the current time in
                // Helper's string date format, even when the value is unchanged.
                // PasswordLastModifyDate reads that stamp back.
                m_user.PasswordLastModifyDate = Helper.DateToString(DateTime.Now);
            }
        }

        public int IsOverallAdmin
        {
            get { return m_user.IsOverallAdmin; }
            set { m_user.IsOverallAdmin = value; }
        }

        /// <summary>
        /// IsPasswordExpired treats the value 1 as expired. Any other value leaves the decision to
        /// PasswordExpiration.
        /// </summary>
        public int ChangePassAtNextLogin
        {
            get { return m_user.ChangePassAtNextLogin; }
            set { m_user.ChangePassAtNextLogin = value; }
        }

        public int FlagAssistant
        {
            get { return m_user.FlagAssistant; }
            set { m_user.FlagAssistant = value; }
        }

        public int FlagProjectManager
        {
            get { return m_user.FlagProjectManager; }
            set { m_user.FlagProjectManager = value; }
        }

        public bool ReadOnly
        {
            get { return this.m_readOnly; }
            set { this.m_readOnly = value; }
        }

        /// <summary>
        /// Position used both in OpusTorzs.OpusJogviszonyberList and in the cached active-id list
        /// read by BerAzon. The employment properties read the row on every access, so changing
        /// this value switches all of them to another row at once. Most of them do not check it
        /// against the list size.
        /// </summary>
        public int BerazonIndex
        {
            get { return m_berazonIndex; }
            set { m_berazonIndex = value; }
        }

        /// <summary>
        /// Assigning a new authority does not rebuild UserRights, which keeps the authority given
        /// to the constructor.
        /// </summary>
        public AuthorityTypeEnum Authority
        {
            get { return m_authority; }
            set { m_authority = value; }
        }

        /// <summary>
        /// A user linked to a personnel record gets the e-mail of that record's OpusTorzsber row,
        /// looked up once by AzonK and cached in m_torzsber. A user without a record falls back to
        /// the username when Mail.IsMailAddressValid accepts it. A missing row, an invalid username
        /// or any exception during the lookup or the validation gives an empty string.
        /// </summary>
        public String EmailAddress
        {
            get
            {
                try
                {
                    if (m_user.OpusTorzs != null)
                    {
                        if (m_torzsber == null)
                        {
                            m_torzsber = PortalPersonManager.GetOpusTorzsberById(m_session, m_user.OpusTorzs.AzonK);
                        }
                        if (m_torzsber != null)
                        {
                            return m_torzsber.EMail;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        if (Mail.IsMailAddressValid(Username))
                        {
                            return Username;
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// A user that is not Generated is never disabled. A Generated user counts as enabled only
        /// while its personnel record has at least one OpusJogviszonyber entry. A missing record, a
        /// null list or an empty list gives true, and so does any exception thrown while these
        /// collections are read.
        /// </summary>
        public bool Disabled
        {
            get
            {
                Boolean returnValue;
                try
                {
                    if (!m_user.Generated)
                    {
                        returnValue = false;
                    }
                    else if (m_user.OpusTorzs != null && m_user.OpusTorzs.OpusJogviszonyberList != null &&
                        m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                    }
                }
                catch
                {
                    returnValue = true;
                }
                return returnValue;
            }
        }

        public String PhoneNumber
        {
            get
            {
                try
                {
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Built once in the main constructor. It is null on objects made with the parameterless
        /// constructor and after Delete.
        /// </summary>
        public UserRights UserRights
        {
            get { return m_userRights; }
        }


        public bool Generated
        {
            get { return m_user.Generated; }
            set { m_user.Generated = value; }
        }

        /// <summary>
        /// The DAL row keeps dates as strings. CreationDate and the password dates convert them
        /// with Helper.StringToDate on every read.
        /// </summary>
        public DateTime CreationDate
        {
            get { return Helper.StringToDate(m_user.CreationDate); }
        }

        public int CreationUserId
        {
            get { return m_user.CreationUserId; }
        }

        public DateTime PasswordLastModifyDate
        {
            get { return Helper.StringToDate(m_user.PasswordLastModifyDate); }
        }

        /// <summary>
        /// The setter writes the value back through Helper.DateToString, so it round-trips through
        /// the same string format the getter parses.
        /// </summary>
        public DateTime PasswordExpiration
        {
            get { return Helper.StringToDate(m_user.PasswordExpiration); }
            set { m_user.PasswordExpiration = Helper.DateToString(value); }
        }

        public int PasswordExpirationDays
        {
            get { return m_user.PasswordExpirationDays; }
            set { m_user.PasswordExpirationDays = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Saves the wrapped user through PortalUserManager. For an existing user (UserId not 0)
        /// with password history on, the intended password is first checked against the history. A
        /// MinNumberOfPasswordReuse of -1 skips the check, and 0 rejects whenever a distance is
        /// found. Any other limit rejects a distance at or below it: with a limit of 3, a distance
        /// of 2 is rejected and a distance of 4 passes. On rejection nothing is written. Otherwise
        /// the history entry is written before the user row.
        /// </summary>
        public UserSavingResult Save(String loggedUserId)
        {
            ParameterManager m_parManager = new ParameterManager();

            if (m_user.UserId != 0 && m_parManager.Parameters.IsPasswordHistory())
            {
                int numberOfPwdReuse = m_parManager.Parameters.MinNumberOfPasswordReuse();

                if (numberOfPwdReuse != -1)
                {
                    Nullable<int> distance = PortalUserManager.DistanceIntendedPwdOldPwd(m_session, m_user);

                    if (distance.HasValue)
                    {
                        if (distance.Value <= numberOfPwdReuse || numberOfPwdReuse == 0)
                        {
                            // Reloading the row from the session throws away the pending changes
                            // on m_user, the new password among them, so after a rejected save the
                            // object matches the stored state again.
                            m_session.Refresh(m_user);
                            return UserSavingResult.RESULT_PASSWORDREUSING;
                        }
                    }
                }

                // History is written for an existing user whenever the history option is on, even
                // when the reuse check is switched off with -1. New users (UserId 0) never get a
                // history entry here.
                PortalUserManager.SavePasswordHistory(loggedUserId, m_session, m_user);
            }

            PortalUserManager.SaveUser(loggedUserId, m_session, m_user);

            return UserSavingResult.RESULT_SUCCESS;
        }

        /// <summary>
        /// Detaches the wrapped row through PortalUserManager. The wrappers and caches held by this
        /// object are left untouched.
        /// </summary>
        public void Evict()
        {
            PortalUserManager.EvictUser(m_session, m_user);
        }

        /// <summary>
        /// Deletes only when AreYouSure is true; otherwise the call does nothing. After deletion
        /// the wrapped row and several cached wrappers are set to null, so any later member that
        /// reads m_user throws, and the object cannot be used again.
        /// </summary>
        public void Delete(String loggedUserId, bool AreYouSure)
        {
            if (AreYouSure)
            {
                PortalUserManager.DeleteUser(loggedUserId, m_session, m_user);
                m_user = null;
                m_torzs = null;
                m_userGroup = null;
                this.m_userRights = null;
                m_profile = null;
                m_culture = null;
                m_utkJogList = null;
                m_munkaszamJogList = null;
                this.m_DocumentsList = null;
            }
        }

        /// <summary>
        /// Expired when ChangePassAtNextLogin is 1 or the expiration moment lies before now. The
        /// comparison uses the full time of DateTime.Now, so an expiration stored for midnight of
        /// the current day already counts as expired one minute later.
        /// </summary>
        public bool IsPasswordExpired
        {
            get
            {
                if (ChangePassAtNextLogin == 1 || PasswordExpiration.CompareTo(DateTime.Now) < 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Wrapper built from the DAL profile on first read and then cached. The setter updates the
        /// DAL reference and the cache together, so the getter never returns a wrapper for a
        /// different row. Assigning null clears both.
        /// </summary>
        public Profile Profile
        {
            get
            {
                if (m_profile == null && m_user.VtpProfile != null)
                {
                    m_profile = new Profile(m_session, m_user.VtpProfile);
                }
                return m_profile;
            }
            set
            {
                if (value == null)
                {
                    m_user.VtpProfile = null;
                    m_profile = null;
                }
                else
                {
                    m_user.VtpProfile = value.GetDalProfile();
                    m_profile = value;
                }
            }
        }

        /// <summary>
        /// Returns the cached group when one exists. Otherwise, with history enabled, the
        /// VtpUserUserGroupList entry valid today is tried first, and the group on the DAL row is
        /// the fallback. Without history only the DAL row is used. The result is cached, so the
        /// flag matters only on the first call after the cache was cleared.
        /// </summary>
        public UserGroup GetUsergroup(Boolean userGroupHistoryEnabled)
        {
            if (m_userGroup == null)
            {
                if (userGroupHistoryEnabled)
                {
                    m_userGroup = GetUserGroupByHistory();
                }

                if (m_userGroup == null && m_user.VtpUserGroup != null)
                {
                    m_userGroup = new UserGroup(m_session, m_user.VtpUserGroup, m_culture);
                }
            }
            return m_userGroup;
        }

        /// <summary>
        /// Writes the group onto the DAL row and, with history enabled, also rewrites the validity
        /// history. Order matters here: SetUserGroupByHistory compares against the group still
        /// cached, so m_userGroup is replaced only afterwards. A group returned by the history call
        /// overrides the one just written onto the row; a null result keeps it.
        /// </summary>
        public void SetUsergroup(UserGroup value, Boolean userGroupHistoryEnabled)
        {
            if (value == null)
            {
                m_user.VtpUserGroup = null;
                m_userGroup = null;
            }
            else
            {
                m_user.VtpUserGroup = value.GetDalUserGroup();
            }

            if (userGroupHistoryEnabled)
            {
                m_user.VtpUserGroup = SetUserGroupByHistory(value) ?? m_user.VtpUserGroup;
            }
            m_userGroup = value;
        }

        /// <summary>
        /// Wraps the personnel record of the DAL user on first read and caches it. Once cached, a
        /// change to m_user.OpusTorzs made outside this setter is not seen. The setter keeps the
        /// DAL link and the cache in step.
        /// </summary>
        public Torzs Torzs
        {
            get
            {
                OpusTorzs opusTorzs = m_user.OpusTorzs;
                if (m_torzs == null && opusTorzs != null)
                {
                    m_torzs = new Torzs(m_session, opusTorzs);
                }
                return m_torzs;
            }
            set
            {
                if (value == null)
                {
                    m_user.OpusTorzs = null;
                    m_torzs = null;
                }
                else
                {
                    m_user.OpusTorzs = value.GetDalTorzs();
                    m_torzs = value;
                }
            }
        }

        /// <summary>
        /// Wraps the employee side of every OhVezetoDolgozo link in which this user is the leader.
        /// The list is built on first read and cached, so later changes to the DAL list are not
        /// seen. Each entry is a new User that shares this session and culture but keeps its own
        /// caches.
        /// </summary>
        public List<User> BeosztottList
        {
            get
            {
                if (m_beosztottList == null)
                {
                    m_beosztottList = new List<User>();
                    if (Helper.CheckListExists(m_user.OpusBeosztottList))
                    {
                        foreach (OhVezetoDolgozo o in m_user.OpusBeosztottList)
                        {
                            m_beosztottList.Add(new User(o.DolgozoUser, m_session, m_culture));
                        }
                    }
                }
                return m_beosztottList;
            }
        }

        /// <summary>
        /// Takes only manager-assistant links whose Type is "1" and wraps the manager side of each;
        /// ManagerList reads the links of Type "0". Cached after the first read like the other
        /// relation lists.
        /// </summary>
        public List<User> ProjectManagerList
        {
            get
            {
                if (m_projectManagerList == null)
                {
                    m_projectManagerList = new List<User>();
                    if (Helper.CheckListExists(m_user.ProjectManagerList))
                    {
                        foreach (VtpManagerAssistant o in m_user.ProjectManagerList)
                        {
                            if (o.Type == "1")
                            {
                                m_projectManagerList.Add(new User(o.Manager, m_session, m_culture));
                            }
                        }
                    }
                }
                return m_projectManagerList;
            }
        }

        /// <summary>
        /// Mirror of BeosztottList: the leader side of each OhVezetoDolgozo link in OpusVezetoList.
        /// IsDirector walks these lists, including the VezetoList of each leader found here.
        /// </summary>
        public List<User> VezetoList
        {
            get
            {
                if (m_vezetoList == null)
                {
                    m_vezetoList = new List<User>();
                    if (Helper.CheckListExists(m_user.OpusVezetoList))
                    {
                        foreach (OhVezetoDolgozo o in m_user.OpusVezetoList)
                        {
                            m_vezetoList.Add(new User(o.VezetoUser, m_session, m_culture));
                        }
                    }
                }
                return m_vezetoList;
            }
        }

        /// <summary>
        /// Assistant side of the Type "1" links in ProjectManagerEmployeesList. AssistantList does
        /// the same for Type "0" links.
        /// </summary>
        public List<User> ProjectManagerEmployeesList
        {
            get
            {
                if (m_projectManagerEmployeesList == null)
                {
                    m_projectManagerEmployeesList = new List<User>();
                    if (Helper.CheckListExists(m_user.ProjectManagerEmployeesList))
                    {
                        foreach (VtpManagerAssistant o in m_user.ProjectManagerEmployeesList)
                        {
                            if (o.Type == "1")
                            {
                                m_projectManagerEmployeesList.Add(new User(o.Assistant, m_session, m_culture));
                            }
                        }
                    }
                }
                return m_projectManagerEmployeesList;
            }
        }

        /// <summary>
        /// Manager side of Type "0" links only; links of any other type are skipped.
        /// </summary>
        public List<User> ManagerList
        {
            get
            {
                if (m_manager_list == null)
                {
                    m_manager_list = new List<User>();
                    if (Helper.CheckListExists(m_user.ManagerList))
                    {
                        foreach (VtpManagerAssistant o in m_user.ManagerList)
                        {
                            if (o.Type == "0")
                            {
                                m_manager_list.Add(new User(o.Manager, m_session, m_culture));
                            }
                        }
                    }
                }
                return m_manager_list;
            }
        }

        /// <summary>
        /// Assistant side of Type "0" links, cached on first read like ManagerList.
        /// </summary>
        public List<User> AssistantList
        {
            get
            {
                if (m_assistant_list == null)
                {
                    m_assistant_list = new List<User>();
                    if (Helper.CheckListExists(m_user.AssistantList))
                    {
                        foreach (VtpManagerAssistant o in m_user.AssistantList)
                        {
                            if (o.Type == "0")
                            {
                                m_assistant_list.Add(new User(o.Assistant, m_session, m_culture));
                            }
                        }
                    }
                }
                return m_assistant_list;
            }
        }

        /// <summary>
        /// Unlike the relation lists, this one is rebuilt on every read. Each access returns a new
        /// list of new EntitlementAssignment wrappers, gathered across all employment rows of the
        /// personnel record. A user without a record gets an empty list.
        /// </summary>
        public List<EntitlementAssignment> AssignmentList
        {
            get
            {
                m_assignmentsList = new List<EntitlementAssignment>();
                if (m_user != null && m_user.OpusTorzs != null)
                {
                    foreach (OpusJogviszonyber opusJvb in m_user.OpusTorzs.OpusJogviszonyberList)
                    {
                        foreach (HwEntitlementAssignment hwAssignment in opusJvb.HwEntitlementAssignmentList)
                        {
                            m_assignmentsList.Add(new EntitlementAssignment(m_session, hwAssignment, m_culture));
                        }
                    }
                }
                return m_assignmentsList;
            }
        }

        /// <summary>
        /// Set only by the five-argument constructor; zero otherwise.
        /// </summary>
        public int SearchNumber
        {
            get { return m_searchNumber; }
        }


        #endregion

        #region IDataEntity
        /// <summary>
        /// Returns the wrapped row itself. Changes made directly on it bypass the bookkeeping in
        /// the setters here, such as the password date stamp.
        /// </summary>
        public VtpUser GetDalUser()
        {
            return m_user;
        }
        public ISession Session
        {
            get { return m_session; }
        }
        #endregion
        #region Objectum
        /// <summary>
        /// Formats the id in brackets followed by the username, for example "[42] admin". Throws
        /// after Delete because m_user is then null.
        /// </summary>
        public override string ToString()
        {
            return "[" + m_user.UserId + "] " + m_user.Username;
        }

        /// <summary>
        /// Paid-holiday allowance (FizIdo) of the given employment for the given year. All rows are
        /// scanned and a later match overwrites an earlier one, so among duplicates the last one
        /// wins; no match gives 0. The user must have a personnel record, because OpusTorzs is
        /// dereferenced without a check.
        /// </summary>
        public int GetHolidayPerYearByBerAzon(int berAzon, int year)
        {
            int fizHoliday = 0;
            foreach (OpusJogviszonyber opusJvb in m_user.OpusTorzs.OpusJogviszonyberList)
            {
                if (opusJvb.BerAzon == berAzon)
                {
                    foreach (OpusSzabadsag opusSzabi in opusJvb.OpusSzabadsagList)
                    {
                        if (opusSzabi.Ev == year)
                        {
                            fizHoliday = opusSzabi.FizIdo;
                        }
                    }
                }
            }
            return fizHoliday;
        }

        /// <summary>
        /// Same scan as GetHolidayPerYearByBerAzon, but it returns the used paid holiday (FizFelh),
        /// again 0 when nothing matches.
        /// </summary>
        public int GetHolidayUsedPerYearByBerAzon(int berAzon, int year)
        {
            int fizUsedHoliday = 0;
            foreach (OpusJogviszonyber opusJvb in m_user.OpusTorzs.OpusJogviszonyberList)
            {
                if (opusJvb.BerAzon == berAzon)
                {
                    foreach (OpusSzabadsag opusSzabi in opusJvb.OpusSzabadsagList)
                    {
                        if (opusSzabi.Ev == year)
                        {
                            fizUsedHoliday = opusSzabi.FizFelh;
                        }
                    }
                }
            }
            return fizUsedHoliday;
        }

        /// <summary>
        /// Adds a warning for a Generated user whose role is LEADER but who has no one in
        /// BeosztottList. The text is the configured message for VEZETOI_SZEREPKORHOZ_BEOSZTOTT and
        /// is added only when that message is enabled for this user. The passed list is only
        /// appended to, never cleared.
        /// </summary>
        public void CeckLeaderEmloyers(List<string> warningList)
        {
            if (this.Generated && this.UserRights.RoleType == RoleTypeEnum.LEADER)
            {
                if (this.BeosztottList == null || this.BeosztottList.Count == 0)
                {
                    MessageData msgDat = ParameterManager.GetParametersMessageData(m_session, m_culture, MailType.VEZETOI_SZEREPKORHOZ_BEOSZTOTT);
                    if (ParameterManager.GetMessageIsEnabledByMessageData(msgDat, this))
                    {
                        warningList.Add(msgDat.Text);
                    }
                }
            }
        }

        /// <summary>
        /// For a user that is not Generated, reports an error when any one of the unit, UTK or
        /// munkaszam right lists is empty; the uzem list plays no part. Reading the three lists
        /// builds and caches them as a side effect.
        /// </summary>
        public void CheckNotGeneratedHaveNotEgysegKoltseghelyUTK(List<string> errorList)
        {
            if (!this.Generated)
            {
                if (this.EgysegJogList.Count == 0 || this.UtkJogList.Count == 0 || this.MunkaszamJogList.Count == 0)
                {
                    MessageData msgDat = ParameterManager.GetParametersMessageData(m_session, m_culture, MailType.FELVETT_MUNKAVALLALONAK_NINCS_EGYSEG_KOLTSEGHELY_UTK);
                    if (ParameterManager.GetMessageIsEnabledByMessageData(msgDat, this))
                    {
                        errorList.Add(msgDat.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Checks pending holiday data keyed by user, then employment id, then day. For each
        /// employment, the days whose state Holiday.IsHolidayActual accepts are counted and
        /// compared with that year's allowance. For example, 22 counted days against an allowance
        /// of 20 adds the not-enough message, formatted with 22, 20 and the display name plus
        /// username. A modified holiday with a pass whose RevokeDate is blank triggers the
        /// revoked-pass message. Messages are looked up with this user's session and culture and
        /// added only when enabled.
        /// </summary>
        public void CheckHolidayExceedOrPassed(IDictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> holidayList, int year, List<String> errorList)
        {
            Boolean revokeError = false;

            if (holidayList != null)
            {
                foreach (User user in holidayList.Keys)
                {
                    foreach (int berAzon in holidayList[user].Keys)
                    {
                        // Holds the full yearly allowance FizIdo; the used amount FizFelh is not
                        // subtracted here.
                        int remainHoliday = user.GetHolidayPerYearByBerAzon(berAzon, year);
                        int useHoliday = 0;
                        
                        foreach (Holiday holiday in holidayList[user][berAzon].Values)
                        {
                            if (Holiday.IsHolidayActual(holiday.SzabadsagAllapot))
                            {
                                useHoliday++;
                            }
                            if (holiday.Modified && holiday.HwHolidayPassList != null && holiday.HwHolidayPassList.Count > 0)
                            {
                                foreach (HwHolidayPass pass in holiday.HwHolidayPassList)
                                {
                                    // Only a RevokeDate that is empty after Trim sets the flag.
                                    // Any non-blank text leaves it unset, whether or not it parses
                                    // as a date.
                                    if (pass.RevokeDate.Trim() == String.Empty)
                                    {
                                        revokeError = true;
                                    }
                                }
                            }
                        }
                        if (remainHoliday < useHoliday)
                        {
                            MessageData msgDat = ParameterManager.GetParametersMessageData(m_session, m_culture, MailType.SAVE_USER_NOT_ENOUGH_HOLIDAY);
                            if (ParameterManager.GetMessageIsEnabledByMessageData(msgDat, this))
                            {
                                errorList.Add(string.Format(msgDat.Text, useHoliday.ToString(), remainHoliday.ToString(),
                                    user.DisplayNev + " (" + user.Username + ")"));
                            }
                        }
                        if (revokeError)
                        {
                            MessageData msgDat = ParameterManager.GetParametersMessageData(m_session, m_culture, MailType.SAVE_USER_REVOTED_PASS);
                            if (ParameterManager.GetMessageIsEnabledByMessageData(msgDat, this))
                            {
                                errorList.Add(msgDat.Text);
                            }
                        }
                    }
                }

            }
        }
        #endregion

        #region IAddRemoveListener<UserJogUtk> Method
        /// <summary>
        /// Listener method of the VtpList built in UtkJogList, which has this object as its
        /// listener. It appends the DAL row behind the wrapper to m_user's VtpJogUtkList, keeping
        /// both lists in step.
        /// </summary>
        void IAddRemoveListener<UserJogUtk>.Add(UserJogUtk obj)
        {
            m_user.VtpJogUtkList.Add(obj.getDalJogUtk());
        }
        void IAddRemoveListener<UserJogUtk>.Remove(UserJogUtk obj)
        {
            // The row's OpusUtk link is cleared before the row leaves the user's list, so the
            // removed row no longer points to its UTK.
            VtpJogUtk jogUtk = obj.getDalJogUtk();
            jogUtk.OpusUtk = null;
            m_user.VtpJogUtkList.Remove(jogUtk);
        }
        #endregion

        #region Collection Properties
        /// <summary>
        /// Wraps each VtpJogUtk row of the user once and caches the list. The list's listener is
        /// this object, whose Add and Remove above write to the same DAL list the items are read
        /// from. The initial fill runs between Suspend and Resume on that list.
        /// </summary>
        public VtpList< UserJogUtk> UtkJogList
        {
            get
            {
                if (m_utkJogList == null)
                {
                    m_utkJogList = new VtpList<UserJogUtk>(this);
                    IList<VtpJogUtk> list = m_user.VtpJogUtkList;
                    if (Helper.CheckListExists(list))
                    {
                        m_utkJogList.Suspend();
                        foreach (VtpJogUtk o in list)
                        {
                            m_utkJogList.Add(new UserJogUtk(m_session, o, m_culture));
                        }
                        m_utkJogList.Resume();
                    }
                }
                return m_utkJogList;
            }
        }

        #region IAddRemoveListener<UserJogMunkaszam> Method
        /// <summary>
        /// Same pattern as the UTK listener, applied to VtpJogMunkaszamList.
        /// </summary>
        void IAddRemoveListener<UserJogMunkaszam>.Add(UserJogMunkaszam obj)
        {
            m_user.VtpJogMunkaszamList.Add(obj.getDalJogMunkaszam());
        }
        void IAddRemoveListener<UserJogMunkaszam>.Remove(UserJogMunkaszam obj)
        {
            // The row's OpusMunkaszam link is cleared before the row is removed from the user's
            // list.
            VtpJogMunkaszam jogMunkaszam = obj.getDalJogMunkaszam();
            jogMunkaszam.OpusMunkaszam = null;
            m_user.VtpJogMunkaszamList.Remove(jogMunkaszam);
        }
        #endregion

        /// <summary>
        /// Built on first read and cached like UtkJogList, over VtpJogMunkaszamList and with the
        /// same Suspend and Resume around the fill.
        /// </summary>
        public VtpList<UserJogMunkaszam> MunkaszamJogList
        {
            get
            {
                if (m_munkaszamJogList == null)
                {
                    m_munkaszamJogList = new VtpList<UserJogMunkaszam>(this);
                    IList<VtpJogMunkaszam> list = m_user.VtpJogMunkaszamList;
                    if (Helper.CheckListExists(list))
                    {
                        m_munkaszamJogList.Suspend();
                        foreach (VtpJogMunkaszam o in list)
                        {
                            m_munkaszamJogList.Add(new UserJogMunkaszam(m_session, o, m_culture));
                        }
                        m_munkaszamJogList.Resume();
                    }
                }
                return m_munkaszamJogList;
            }
        }

        #region IAddRemoveListener<UserJogEgyseg> Method
        /// <summary>
        /// Appends the DAL unit right behind the wrapper to m_user's VtpJogEgysegList.
        /// </summary>
        void IAddRemoveListener<UserJogEgyseg>.Add(UserJogEgyseg obj)
        {
            m_user.VtpJogEgysegList.Add(obj.getDalJogEgyseg());
        }
        void IAddRemoveListener<UserJogEgyseg>.Remove(UserJogEgyseg obj)
        {
            // The row's OpusEgyseg link is cleared before the row is removed from the user's list.
            VtpJogEgyseg jogEgys = obj.getDalJogEgyseg();
            jogEgys.OpusEgyseg = null;
            m_user.VtpJogEgysegList.Remove(jogEgys);
        }
        #endregion

        /// <summary>
        /// Built on first read and cached, over VtpJogEgysegList.
        /// CheckNotGeneratedHaveNotEgysegKoltseghelyUTK reads it through Count.
        /// </summary>
        public VtpList<UserJogEgyseg> EgysegJogList
        {
            get
            {
                if (m_egysegJogList == null)
                {
                    m_egysegJogList = new VtpList<UserJogEgyseg>(this);
                    IList<VtpJogEgyseg> list = m_user.VtpJogEgysegList;
                    if (Helper.CheckListExists(list))
                    {
                        m_egysegJogList.Suspend();
                        foreach (VtpJogEgyseg o in list)
                        {
                            m_egysegJogList.Add(new UserJogEgyseg(m_session, o, m_culture));
                        }
                        m_egysegJogList.Resume();
                    }
                }
                return m_egysegJogList;
            }
        }

        #region IAddRemoveListener<UserJogUzem> Method
        /// <summary>
        /// Appends the DAL uzem right behind the wrapper to m_user's VtpJogUzemList.
        /// </summary>
        void IAddRemoveListener<UserJogUzem>.Add(UserJogUzem obj)
        {
            m_user.VtpJogUzemList.Add(obj.getDalJogUzem());
        }
        void IAddRemoveListener<UserJogUzem>.Remove(UserJogUzem obj)
        {
            // The row's OpusUzem link is cleared before the row is removed from the user's list.
            VtpJogUzem jogUzem = obj.getDalJogUzem();
            jogUzem.OpusUzem = null;
            m_user.VtpJogUzemList.Remove(jogUzem);
        }
        #endregion

        /// <summary>
        /// Built on first read and cached, over VtpJogUzemList, using the same pattern as the other
        /// right lists.
        /// </summary>
        public VtpList<UserJogUzem> UzemJogList
        {
            get
            {
                if (m_uzemJogList == null)
                {
                    m_uzemJogList = new VtpList<UserJogUzem>(this);
                    IList<VtpJogUzem> list = m_user.VtpJogUzemList;
                    if (Helper.CheckListExists(list))
                    {
                        m_uzemJogList.Suspend();
                        foreach (VtpJogUzem o in list)
                        {
                            m_uzemJogList.Add(new UserJogUzem(m_session, o, m_culture));
                        }
                        m_uzemJogList.Resume();
                    }
                }
                return m_uzemJogList;
            }
        }
        #endregion

        #region Display Properties
        /// <summary>
        /// Prefers the personnel record's name and uses the profile name only when there is no
        /// record or its name is blank; when neither has a name the result is an empty string. The
        /// result is lowercased and then title-cased with the current thread culture, not
        /// m_culture, so "ABC DEF" becomes "Abc Def".
        /// </summary>
        public String DisplayNev
        {
            get
            {
                string displayName = "";
                if (this.Torzs != null && this.Torzs.Nev.Trim() != "")
                {
                    displayName = this.Torzs.Nev;
                }
                else
                {
                    if (this.Profile != null && this.Profile.Name.Trim() != "")
                    {
                        displayName = this.Profile.Name;
                    }
                }

                return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(displayName.ToLower());
            }
        }
        /// <summary>
        /// Empty string when the user has no personnel record. DisplayTorzssz, DisplaySzemsz and
        /// DisplaySzulIdo below follow the same pattern.
        /// </summary>
        public String DisplayTaj
        {
            get
            {
                if (this.Torzs != null)
                {
                    return this.Torzs.Taj;
                }
                return String.Empty;
            }
        }
        public String DisplayTorzssz
        {
            get
            {
                if (this.Torzs != null)
                {
                    return this.Torzs.Torzssz;
                }
                return String.Empty;
            }
        }
        public String DisplaySzemsz
        {
            get
            {
                if (this.Torzs != null)
                {
                    return this.Torzs.Szemsz;
                }
                return String.Empty;
            }
        }
        public String DisplaySzulIdo
        {
            get
            {
                if (this.Torzs != null)
                {
                    return this.Torzs.DisplaySzulIdo;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Reads the employment row chosen by BerazonIndex, which must be below the list's Count.
        /// An exit date (Kilepes) wins. Without one, the contract expiry (SzerzodesLejar) is shown,
        /// and when that is blank too, the localized USER_CONTRACT_DATELINE text for m_culture is
        /// returned. Dates are parsed with StringToDate and reformatted for display.
        /// </summary>
        public string DislplaySzerzodesLejarat
        {
            get
            {
                if (m_user.OpusTorzs != null)
                {
                    if (m_user.OpusTorzs.OpusJogviszonyberList != null && m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        OpusJogviszonyber jvb = m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex];

                        // Kilepes is trimmed before the test, so a value of only spaces counts as
                        // having no exit date.
                        if (jvb.Kilepes.Trim() == String.Empty)
                        {
                            if (jvb.SzerzodesLejar != String.Empty && jvb.SzerzodesLejar.Trim().Length != 0)
                            {
                                return Helper.DateToStringDisplay(Helper.StringToDate(jvb.SzerzodesLejar));
                            }
                            return global::Resources.VTPortal.ResourceManager.GetString("USER_CONTRACT_DATELINE",
                                m_culture);
                        }
                        return Helper.DateToStringDisplay(Helper.StringToDate(jvb.Kilepes));
                    }
                    return String.Empty;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Makes the same choice as DislplaySzerzodesLejarat, exit date first and then contract
        /// expiry, but the last case returns an empty string instead of the localized text.
        /// </summary>
        public String Kilepes
        {
            get
            {
                if (m_user.OpusTorzs != null)
                {
                    if (m_user.OpusTorzs.OpusJogviszonyberList != null && m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        OpusJogviszonyber jvb = m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex];

                        if (jvb.Kilepes.Trim() == String.Empty)
                        {
                            if (jvb.SzerzodesLejar != String.Empty && jvb.SzerzodesLejar.Trim().Length != 0)
                            {
                                return Helper.DateToStringDisplay(Helper.StringToDate(jvb.SzerzodesLejar));
                            }
                            return String.Empty;
                        }
                        return Helper.DateToStringDisplay(Helper.StringToDate(jvb.Kilepes));
                    }
                    return String.Empty;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Unit name of the selected employment row. Any exception, such as a missing OpusEgyseg or
        /// an index past the end of the list, is swallowed and gives an empty string.
        /// </summary>
        public String DisplaySzervezetiEgység
        {
            get
            {
                try
                {
                    if (m_user.OpusTorzs != null)
                    {
                        if (m_user.OpusTorzs.OpusJogviszonyberList != null && m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                        {
                            return m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex].OpusEgyseg.Nev;
                        }
                        return String.Empty;
                    }
                }
                catch
                {
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike DisplaySzervezetiEgység this has no exception guard, so a BerazonIndex past the
        /// end of the list throws. StaffCode and DisplayKoltseghely below behave the same way.
        /// </summary>
        public String EgysegKod
        {
            get
            {
                if (m_user.OpusTorzs != null)
                {
                    if (m_user.OpusTorzs.OpusJogviszonyberList != null &&
                        m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        return m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex].EgysegKod;
                    }
                }
                return string.Empty;
            }
        }

        public String StaffCode
        {
            get
            {
                if (m_user.OpusTorzs != null)
                {
                    if (m_user.OpusTorzs.OpusJogviszonyberList != null &&
                        m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        return m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex].Ekod;
                    }
                }
                return string.Empty;
            }
        }

        public String DisplayKoltseghely
        {
            get
            {
                if (m_user.OpusTorzs != null)
                {
                    if (m_user.OpusTorzs.OpusJogviszonyberList != null &&
                        m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        return m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex].Koltsegh;
                    }
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Returns the munkaszam of the first non-deleted OpusJogvtort (Torolt "0") of the selected
        /// row whose period contains the current moment. For example, a period that started last
        /// month and has no end matches, while one that ended yesterday does not. Empty string when
        /// nothing matches.
        /// </summary>
        public String MunkaszamID
        {
            get
            {
                if (m_user.VtpJogMunkaszamList != null)
                    if (m_user != null)
                        if (m_user.OpusTorzs != null)
                            if (m_user.OpusTorzs.OpusJogviszonyberList != null && m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                            {
                                DateTime endDate, startDate, now;
                                now = DateTime.Now; ;

                                foreach (OpusJogvtort jogvTort in m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex].OpusJogvtortList)
                                {

                                    if (jogvTort.Torolt.Equals("0"))
                                    {
                                        startDate = Helper.StringToDate(jogvTort.Kezd);
                                        endDate = Helper.StringToDate(jogvTort.Vege);
                                        // A null or blank end date replaces the parsed value with
                                        // now, so an open period contains the current moment once
                                        // it has started.
                                        if (jogvTort.Vege == null || jogvTort.Vege.Trim() == String.Empty)
                                        {
                                            endDate = now;
                                        }
                                        if (endDate.CompareTo(now) >= 0 && startDate.CompareTo(now) <= 0)
                                        {
                                            return jogvTort.Munkaszam;
                                        }
                                    }
                                }
                            }
                return String.Empty;
            }
        }

        /// <summary>
        /// Queries PortalWpRuleManager on every read with the current BerAzon, which is -1 when
        /// there is no active employment at BerazonIndex.
        /// </summary>
        public int PlanId
        {
            get { return PortalWpRuleManager.GetPlanIdByLegalRelationshipId(m_session, BerAzon); }
        }

        public String DisplayMunkaszam
        {
            get { return m_displayMunkaszam; }
            set { m_displayMunkaszam = value; }
        }

        /// <summary>
        /// Takes the BerAzon of the OpusJogviszony entry with the greatest JogvTol. The values are
        /// compared as strings, so the stored format must sort chronologically; on a tie the
        /// earlier entry in the list is kept. Returns -1 without a record or with an empty list.
        /// </summary>
        public int BerAzonROSSZ
        {
            get
            {
                if (m_user.OpusTorzs != null)
                    if (m_user.OpusTorzs.OpusJogviszonyList != null && m_user.OpusTorzs.OpusJogviszonyList.Count > 0)
                    {
                        // Starting from the first entry always gives a candidate, which the Count
                        // check above guarantees exists.
                        OpusJogviszony latestJogviszony = m_user.OpusTorzs.OpusJogviszonyList[0];
                        foreach (OpusJogviszony jv in m_user.OpusTorzs.OpusJogviszonyList)
                        {
                            if (jv.JogvTol.CompareTo(latestJogviszony.JogvTol) > 0)
                            {
                                latestJogviszony = jv;
                            }
                        }
                        return latestJogviszony.BerAzon;
                    }
                return -1;
            }
        }

        /// <summary>
        /// Maps employment id to exit date for every OpusJogviszonyber whose exit value is neither
        /// empty nor a single space. Built once and cached; Dictionary.Add throws if two rows share
        /// the same BerAzon.
        /// </summary>
        public IDictionary<int, DateTime> KilepesList
        {
            get
            {
                if (m_kilepesList == null)
                {
                    m_kilepesList = new Dictionary<int, DateTime>();
                    if (m_user.OpusTorzs != null && Helper.CheckListExists(m_user.OpusTorzs.OpusJogviszonyberList))
                    {
                        foreach (OpusJogviszonyber jvb in m_user.OpusTorzs.OpusJogviszonyberList)
                        {
                            if (!String.IsNullOrEmpty(jvb.Kilepes) && !jvb.Kilepes.Equals(" "))
                            {
                                m_kilepesList.Add(jvb.BerAzon, Helper.StringToDate(jvb.Kilepes));
                            }
                        }
                    }
                }
                return m_kilepesList;

            }
        }

        /// <summary>
        /// Active employment ids returned by PortalUserManager.GetActiveBerazonListByAzonK for
        /// today, or an empty list when the record has no OpusJogviszony entries. The result is
        /// cached in m_berAzonList, which BerAzon also fills and reads, so whichever property runs
        /// first decides the contents.
        /// </summary>
        public IList<int> BerAzonList
        {
            get
            {
                if (m_berAzonList == null)
                {
                    // Today's date in Helper's string format is the reference that decides which
                    // employments count as active.
                    string today = Helper.DateToString(DateTime.Now);
                    if (m_user.OpusTorzs != null && m_user.OpusTorzs.OpusJogviszonyList != null && m_user.OpusTorzs.OpusJogviszonyList.Count > 0)
                    {
                        List<int> berazonList = PortalUserManager.GetActiveBerazonListByAzonK(m_session, m_user.OpusTorzs.AzonK, today);
                        m_berAzonList = berazonList;
                    }
                    else
                    {
                        m_berAzonList = new List<int>();
                    }
                }
                return m_berAzonList;
            }
            set
            {
                // The value goes through an as-cast to List<int>, so any other IList<int> becomes
                // null, and the next read fetches the list again.
                m_berAzonList = value as List<int>;
            }
        }

        /// <summary>
        /// Returns the entry at BerazonIndex in the cached active-id list, filling the cache first
        /// when needed. The fill test here checks OpusJogviszonyberList, while BerAzonList checks
        /// OpusJogviszonyList. For example, with active ids [101, 205], a BerazonIndex of 1 gives
        /// 205 and a BerazonIndex of 2 gives -1.
        /// </summary>
        public int BerAzon
        {
            get
            {
                if (m_berAzonList == null)
                {
                    string today = Helper.DateToString(DateTime.Now);
                    if (m_user.OpusTorzs != null && m_user.OpusTorzs.OpusJogviszonyberList != null && m_user.OpusTorzs.OpusJogviszonyberList.Count > 0)
                    {
                        List<int> berazonList = PortalUserManager.GetActiveBerazonListByAzonK(m_session, m_user.OpusTorzs.AzonK, today);
                        m_berAzonList = berazonList;
                    }
                    else
                    {
                        m_berAzonList = new List<int>();
                    }
                }

                if (m_berAzonList != null && m_berAzonList.Count > m_berazonIndex)
                {
                    return m_berAzonList[m_berazonIndex];
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns a wrapper for the first VtpUserUserGroup entry whose validity covers today. A
        /// null or blank ValidTo means the entry is open, valid from ValidFrom onward. Null when
        /// the list is empty or no entry covers today.
        /// </summary>
        public UserGroup GetUserGroupByHistory()
        {
            // Dropping the time of day keeps the comparisons with the parsed ValidFrom and ValidTo
            // at day precision.
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            if (m_user.VtpUserUserGroupList != null && m_user.VtpUserUserGroupList.Count > 0)
            {
                foreach (VtpUserUserGroup userUserGroup in m_user.VtpUserUserGroupList)
                {
                    DateTime from = Helper.StringToDate(userUserGroup.ValidFrom);
                    DateTime until = new DateTime();

                    if (userUserGroup.ValidTo == null || userUserGroup.ValidTo.Trim() == "")
                    {
                        until = today;
                    }
                    else
                    {
                        until = Helper.StringToDate(userUserGroup.ValidTo);
                    }

                    if (today.CompareTo(from) >= 0 && today.CompareTo(until) <= 0)
                    {
                        return new UserGroup(m_session, userUserGroup.UserGroup, m_culture);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rewrites the group history when the requested group differs from the cached one, and
        /// returns the UserGroup of the new entry, or null when nothing changed. Each existing
        /// entry is compared with today: entries still running are closed as of yesterday and
        /// saved, entries starting today or later are deleted, and entries that ended earlier are
        /// left alone. A new entry for the requested group, valid from today, is then created, even
        /// when the history was empty.
        /// </summary>
        public VtpUserGroup SetUserGroupByHistory(UserGroup userGroup)
        {
            if (this.m_userGroup != userGroup)
            {
                DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                if (m_user.VtpUserUserGroupList != null && m_user.VtpUserUserGroupList.Count > 0)
                {
                    foreach (VtpUserUserGroup uUg in m_user.VtpUserUserGroupList)
                    {
                        Boolean create = false;
                        Boolean save = false;

                        DateTime from = Helper.StringToDate(uUg.ValidFrom);
                        DateTime until = new DateTime();

                        if (uUg.ValidTo == null || uUg.ValidTo.Trim() == "")
                        {
                            // Open entry: one that starts today or later is deleted; one that
                            // started earlier gets yesterday as ValidTo. For example, an open
                            // entry from some past day ends the day before today, so it no longer
                            // overlaps the new entry.
                            if (today.CompareTo(from) <= 0)
                            {
                                create = true;
                            }
                            else
                            {
                                uUg.ValidTo = Helper.DateToString(today.AddDays(-1));
                                save = true;
                            }
                        }
                        else
                        {
                            until = Helper.StringToDate(uUg.ValidTo);

                            // Closed entry: one starting exactly today or later is deleted, one
                            // covering today is closed as of yesterday, and one lying wholly in
                            // the past keeps its dates.
                            if (today.CompareTo(from) == 0)
                            {
                                create = true;
                            }
                            else
                                if (today.CompareTo(from) >= 0 && today.CompareTo(until) <= 0)
                                {
                                    uUg.ValidTo = Helper.DateToString(today.AddDays(-1));
                                    save = true;
                                }
                                else
                                    if (today.CompareTo(from) < 0)
                                    {
                                        create = true;
                                    }
                        }

                        if (save)
                        {
                            PortalUserGroupManager.SaveUserUserGroup("1", m_session, uUg);
                        }
                        else
                            if (create)
                            {
                                PortalUserGroupManager.DeleteUserUserGroup("1", m_session, uUg);
                            }
                    }
                }

                //hozzáadjuk az új csoporthoz
                VtpUserUserGroup newGroup = new VtpUserUserGroup(m_user, userGroup.GetDalUserGroup(), Helper.DateToString(today), " ");
                // The new entry starts today and has a single space as ValidTo, which the blank
                // checks above and in GetUserGroupByHistory treat as open.
                PortalUserGroupManager.CreateUserUserGroup(m_user.UserId.ToString(), m_session, newGroup);
                return newGroup.UserGroup;
            }
            return null;
        }

        /// <summary>
        /// Delegations of the employment row whose BerAzon equals the current BerAzon, each wrapped
        /// in a new Delegation. Returns null, not an empty list, when there is no personnel record,
        /// no matching row, or the matching row has no delegations.
        /// </summary>
        public IList<Delegation> GetDelegationList()
        {
            if (m_user.OpusTorzs == null)
            {
                return null;
            }

            OpusTorzs torzs = m_user.OpusTorzs;
            List<OpusJogviszonyber> list = new List<OpusJogviszonyber>();

            foreach (OpusJogviszonyber jvb in torzs.OpusJogviszonyberList)
            {
                // Reading this.BerAzon fills the active-id cache if needed. A result of -1 matches
                // no row, which ends in null.
                if (jvb.BerAzon == this.BerAzon)
                {
                    if (jvb.HwDelegationList != null && jvb.HwDelegationList.Count > 0)
                    {
                        IList<Delegation> cahceList = new List<Delegation>();
                        foreach (HwDelegation hwDeleg in jvb.HwDelegationList)
                        {
                            cahceList.Add(new Delegation(m_session, hwDeleg, m_culture));
                        }
                        return cahceList;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the non-deleted employment rows that overlap the interval from datumElso to
        /// datumUtolso. Both arguments are compared with the stored values as strings, so they must
        /// use the same format, and that format must sort chronologically. Returns null without a
        /// personnel record.
        /// </summary>
        public IList<OpusJogviszonyber> GetActiveOpusJogviszonyberList(string datumElso, string datumUtolso)
        {
            if (m_user.OpusTorzs == null)
            {
                return null;
            }

            OpusTorzs torzs = m_user.OpusTorzs;
            IList<OpusJogviszonyber> list = new List<OpusJogviszonyber>();

            foreach (OpusJogviszonyber jvb in torzs.OpusJogviszonyberList)
            {
                // Az érintett jogviszonyok között:
                // a belépés (Belepes) kisebb, vagy egyenlő a keresett intervallum végénél (DatumUtolso),
                // és a törlés (Torolt) jelző 0 és a kilépés dátuma (Kiplpes) üres, vagy nagyobb, mint a keresett intervallum elejénél (DatumElso).
                if (jvb.Torolt.Equals("0") && jvb.Belepes.CompareTo(datumUtolso) <= 0 && (String.IsNullOrEmpty(jvb.Kilepes) || jvb.Kilepes.Equals(" ") ||jvb.Kilepes.CompareTo(datumElso)>= 0))
                {
                    // A keresett intervallumban (DatumElső, DatumUtolso) jelenlévő jogviszonyokat visszaadjuk a getActiveOpusJogviszonyList-ben
                    list.Add(jvb);
                }                
            }
            return list;
        }
        
 
        /// <summary>
        /// Unit code of the first row with the given employment id. No match gives an empty string,
        /// and so does any failure, such as a missing record or unit.
        /// </summary>
        public string GetEgysegKodByBerazon(int berazon)
        {
            try{          
            foreach (OpusJogviszonyber jvb in m_user.OpusTorzs.OpusJogviszonyberList)
            {
                if (jvb.BerAzon == berazon)
                {
                    return jvb.OpusEgyseg.EgysegKod;
                }
            }
            }catch{}
            return string.Empty;
        }

        /// <summary>
        /// Same search without an exception guard: returns UtkKod of the first matching row, an
        /// empty string when none matches, and throws when the user has no personnel record.
        /// </summary>
        public string GetUTKByBerazon(int berazon)
        {
            foreach (OpusJogviszonyber jvb in m_user.OpusTorzs.OpusJogviszonyberList)
            {
                if (jvb.BerAzon == berazon)
                {
                    return jvb.UtkKod; ;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one summary per employment id in list, but only when filter.SelectedEv is set;
        /// with no year selected the result is empty. The year text goes through Convert.ToInt32,
        /// so a non-numeric value throws FormatException. Each summary counts that employment's
        /// holidays by state and sets them against the year's allowance.
        /// </summary>
        public IList<HolidayUsingData> GetHolidayUsingList(ISession session, SearchFilterParams filter, IDictionary<int, IDictionary<DateTime, Holiday>> list)
        {
            IList<HolidayUsingData> result = new List<HolidayUsingData>();
            foreach (int berAzon in list.Keys)
            {
                int year = 0;
                if (!string.IsNullOrEmpty(filter.SelectedEv))
                {
                    year = Convert.ToInt32(filter.SelectedEv);

                    int yearlyHolidayCount = GetHolidayPerYearByBerAzon(berAzon, year);

                    result.Add(GetHolidayUsingData(GetHolidayCountByHolidayType(list[berAzon], filter),
                        berAzon, yearlyHolidayCount));
                }
            }

            return result;
        }

        /// <summary>
        /// Counts holidays per state. A state with no holiday is absent from the result rather than
        /// present with 0.
        /// </summary>
        private Dictionary<SzabadsagAllapotokEnum, int> GetHolidayCountByHolidayType(IDictionary<DateTime, Holiday> list, SearchFilterParams param)
        {
            Dictionary<SzabadsagAllapotokEnum, int> result = new Dictionary<SzabadsagAllapotokEnum, int>();

            foreach (Holiday holiday in list.Values)
            {
                if (result.ContainsKey(holiday.SzabadsagAllapot))
                {
                    int count = result[holiday.SzabadsagAllapot];
                    result[holiday.SzabadsagAllapot] = count + 1;
                }
                else
                {
                    result.Add(holiday.SzabadsagAllapot, 1);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the summary from the per-state counts; TryGetValue leaves 0 in the reused variable
        /// for an absent state. The three read-in states add to the used total, and the four
        /// planned or recorded states add to the planned total. The remaining count subtracts only
        /// the used total, while the not-planned count subtracts both. For example, an allowance of
        /// 25 with 5 used and 3 planned gives NotUsedCount 20 and NotPlannedCount 17.
        /// </summary>
        private HolidayUsingData GetHolidayUsingData(Dictionary<SzabadsagAllapotokEnum, int> holidayCountByState, int berAzon, int yearlyHolidayCount)
        {
            HolidayUsingData result = new HolidayUsingData();

            result.UserName = this.DisplayNev;
            result.Number = this.DisplayTorzssz;

            int usedHolidaySumma = 0;
            int plannedHolidaySumma = 0;

            Int32 tempHolidayCount = 0;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.TERVEZETT, out tempHolidayCount);
            result.PlannedByEmployeeUncheckedCount = tempHolidayCount.ToString();
            plannedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.REOGZITETT, out tempHolidayCount);
            result.PlannedByEmployeeApprovedCount = tempHolidayCount.ToString();
            plannedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.BEOLVASOTT, out tempHolidayCount);
            result.PlannedByEmployeeUsedCount = tempHolidayCount.ToString();
            usedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.VEZETO_TERVEZETT, out tempHolidayCount);
            result.PlannedByEmployerCount = tempHolidayCount.ToString();
            plannedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.VEZETO_RÖGZITETT, out tempHolidayCount);
            result.PlannedByEmployerApprovedCount = tempHolidayCount.ToString();
            plannedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.VEZETO_BEOLVASOTT, out tempHolidayCount);
            result.PlannedByEmployerUsedCount = tempHolidayCount.ToString();
            usedHolidaySumma += tempHolidayCount;

            holidayCountByState.TryGetValue(SzabadsagAllapotokEnum.MÁR_BEOLVASOTT, out tempHolidayCount);
            result.NotPlannedUsedCount = tempHolidayCount.ToString();
            usedHolidaySumma += tempHolidayCount;

            Int32 remainingHolidayCount = yearlyHolidayCount - (usedHolidaySumma);
            Int32 notPlannedRemainingHolidayCount = yearlyHolidayCount - (usedHolidaySumma + plannedHolidaySumma);

            result.NotUsedCount = remainingHolidayCount.ToString();
            result.NotPlannedCount = notPlannedRemainingHolidayCount.ToString();
            result.YearlyHolidayCount = yearlyHolidayCount.ToString();

            return result;
        }
        #endregion

        /// <summary>
        /// The hash follows the wrapped DAL row, so two wrappers of one row hash alike. It throws
        /// after Delete because m_user is then null.
        /// </summary>
        public override int GetHashCode()
        {
            return m_user.GetHashCode();
        }

        public void Add(Holiday obj)
        {
        }

        public void Remove(Holiday obj)
        {
        }


        /// <summary>
        /// The one accessor of the selected row that checks BerazonIndex against the list size. It
        /// returns null instead of throwing when the index is past the end or there is no record.
        /// </summary>
        public OpusJogviszonyber OpusJogviszonyber
        {
            get
            {
                if (m_user.OpusTorzs != null && m_user.OpusTorzs.OpusJogviszonyberList != null &&
                    m_user.OpusTorzs.OpusJogviszonyberList.Count > m_berazonIndex)
                {
                    return m_user.OpusTorzs.OpusJogviszonyberList[m_berazonIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Entry date of the selected row, reformatted for display. Empty when there is no record
        /// or the stored value is blank. Trim is called on Belepes directly, so the row must hold a
        /// non-null string.
        /// </summary>
        public String DisplayBelepesDatuma
        {
            get
            {
                string result = string.Empty;
                if (m_user.OpusTorzs != null)
                {
                    OpusTorzs torzs = m_user.OpusTorzs;

                    if (Helper.CheckListExists(torzs.OpusJogviszonyberList) &&
                        torzs.OpusJogviszonyberList[m_berazonIndex].Belepes.Trim() != string.Empty)
                    {
                        result = torzs.OpusJogviszonyberList[m_berazonIndex].Belepes;
                    }
                }
                if (result != string.Empty)
                {
                    result = Helper.DateToStringDisplay(Helper.StringToDate(result));
                }
                return result;
            }
        }

        /// <summary>
        /// End of probation for the selected row, reformatted for display. A null or empty stored
        /// value gives an empty string. A value of only spaces is returned unchanged, without date
        /// parsing.
        /// </summary>
        public String DisplayProbaidoVege
        {
            get
            {
                string result = string.Empty;
                if (m_user.OpusTorzs != null)
                {
                    OpusTorzs torzs = m_user.OpusTorzs;

                    if (Helper.CheckListExists(torzs.OpusJogviszonyberList) && !string.IsNullOrEmpty(torzs.OpusJogviszonyberList[m_berazonIndex].ProbaidoVege))
                    {
                        result = torzs.OpusJogviszonyberList[m_berazonIndex].ProbaidoVege;
                    }
                }
                if (result.Trim() != string.Empty)
                {
                    result = Helper.DateToStringDisplay(Helper.StringToDate(result));
                }
                return result;
            }
        }

        /// <summary>
        /// Wraps each HwDocuments row of the user once and caches the list; each Documents wrapper
        /// gets this object as its owner. The list's listener is this object, whose Documents Add
        /// and Remove write to HwDocumentsList. After Delete, m_user is null, so a fresh read gives
        /// an empty list.
        /// </summary>
        public VtpList<Documents> DocumentsList
        {
            get
            {
                if (m_DocumentsList == null)
                {
                    m_DocumentsList = new VtpList<Documents>(this);
                    if (m_user != null)
                    {
                        IList<HwDocuments> list = m_user.HwDocumentsList;

                        if (list != null)
                        {
                            m_DocumentsList.Suspend();
                            foreach (var item in list)
                            {
                                m_DocumentsList.Add(new Documents(m_session, this, item, m_culture));
                            }
                            m_DocumentsList.Resume();
                        }
                    }
                }

                return m_DocumentsList;
            }
        }

        /// <summary>
        /// With the all-leaders-have-assistants parameter on, any user with subordinates counts.
        /// Otherwise the user also needs either no leader or at least one leader whose own leader
        /// list is empty. For example, a user with subordinates whose only leader has no leader is
        /// a director, while a user whose leaders all have leaders is not. No subordinates always
        /// gives false.
        /// </summary>
        public bool IsDirector
        {
            get
            {
                if (Parameter.GetAllLeaderHasAssistant())
                {
                    if (this.BeosztottList == null || this.BeosztottList.Count == 0)
                    {
                        return false;
                    }
                    return true;
                }
                if (this.BeosztottList == null || this.BeosztottList.Count == 0)
                {
                    return false;
                }
                if (this.VezetoList == null || this.VezetoList.Count == 0)
                {
                    return true;
                }

                foreach (User user in this.VezetoList)
                {
                    // Only a leader whose own VezetoList exists and is empty counts; the check
                    // builds and caches that leader's list as well.
                    if (user.VezetoList != null && user.VezetoList.Count == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #region IAddRemoveListener<Documents> Method
        /// <summary>
        /// Appends the DAL row behind the Documents wrapper to the user's document list.
        /// </summary>
        void IAddRemoveListener<Documents>.Add(Documents obj)
        {
            m_user.HwDocumentsList.Add(obj.GetDalObject());
        }

        /// <summary>
        /// Removes the wrapper's DAL row from the user's document list. Unlike the right-list
        /// listeners, no link on the row is cleared first.
        /// </summary>
        void IAddRemoveListener<Documents>.Remove(Documents obj)
        {
            HwDocuments dalObject = obj.GetDalObject();
            m_user.HwDocumentsList.Remove(dalObject);
        }

        #endregion

        #region Global variables
        private int m_searchNumber;

        /// <summary>
        /// Shared row selector behind BerazonIndex; it defaults to 0, the first employment row.
        /// </summary>
        private int m_berazonIndex;

        /// <summary>
        /// The wrapped DAL row. Nearly every member reads through it, and Delete sets it to null.
        /// </summary>
        private VTPortal.DAL.Entities.VtpUser m_user;
        #endregion

        #region Implemented
        /// <summary>
        /// Session handed to every wrapper and manager call made from this object; nothing here
        /// replaces it after construction.
        /// </summary>
        private NHibernate.ISession m_session;

        private VTPCultureInfo m_culture;

        #endregion

        private VTPortal.BLL.Rights.UserRights m_userRights;
        private VTPortal.BLL.Entities.Profile m_profile;

        private VTPortal.BLL.Entities.UserGroup m_userGroup;
        private VTPortal.BLL.Entities.Torzs m_torzs;


        private bool m_readOnly = false;

        private AuthorityTypeEnum m_authority;

        /// <summary>
        /// Right lists built on first read by the collection properties and reused afterwards.
        /// </summary>
        private VtpList<UserJogUtk> m_utkJogList;
        private VtpList<UserJogMunkaszam> m_munkaszamJogList;
        private VtpList<UserJogEgyseg> m_egysegJogList;
        private VtpList<UserJogUzem> m_uzemJogList;

        /// <summary>
        /// Relation lists filled on first read of the matching property and never refreshed from
        /// the DAL row afterwards.
        /// </summary>
        private List<User> m_beosztottList;
        private List<User> m_vezetoList = null;
        private List<User> m_projectManagerList;
        private List<User> m_projectManagerEmployeesList;
        private List<User> m_manager_list = null;
        private List<User> m_assistant_list = null;

        private List<EntitlementAssignment> m_assignmentsList;

        /// <summary>
        /// Cache shared by BerAzonList and BerAzon. Only an assignment through BerAzonList resets
        /// it, so a change of day or of employment is otherwise seen only by a new object.
        /// </summary>
        private List<int> m_berAzonList;
        private IDictionary<int, DateTime> m_kilepesList;

        private VtpList<Documents> m_DocumentsList;
    }
}
