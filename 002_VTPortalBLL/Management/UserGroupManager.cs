/*
 * Builds user groups and their linked records as business wrappers around DAL objects, all tied to
 * the portal manager's session and culture. Lookups go through PortalUserGroupManager, and the
 * results are wrapped as UserGroup objects in a list, in a Hashtable keyed by id, or in an
 * id-to-text dictionary for selection lists. Create methods get a new DAL object from
 * PortalUserGroupManager or PortalModuleManager, wrap it with the shared session and culture, and
 * set its links; the short overloads pass permission 0 or an empty column string.
 */
#region Network namespaces

using System.Collections;
using System.Collections.Generic;
using NHibernate;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Localization;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using Language = VTPortal.BLL.Localization.Language;

#endregion

namespace VTPortal.BLL.Management
{
    public class UserGroupManager : ManagerBase
    {
        #region Constructor inherited from the ManagerBase class.

        /// <summary>
        /// Closes the session the manager already holds and adopts the portal manager's session and
        /// culture, so every wrapper created here uses that one session.
        /// </summary>
        public UserGroupManager(PortalManager portalManager)
        {
            PortalManager pm = portalManager;

            this.m_session.Close();
            this.m_session = pm.ISession;
            this.m_culture = pm.Culture;
        }

        #endregion

        #region Overriden methods of the ManagerBase class.

        /// <summary>
        /// To implement the abstract method of the ManagerBase class.
        /// </summary>
        public override void Initialize() { }

        #endregion

        public IDictionary<string, string> GetUserGroupDict()
        {
            return GetUserGroupDict(this.m_session, this.m_culture);
        }

        /// <summary>
        /// Static so that callers without a manager can build the list. A null group list gives an
        /// empty dictionary without the "-" entry. Otherwise the "" key mapped to "-" comes first,
        /// followed by each group id as a string mapped to its Text. Dictionary.Add throws if an id
        /// repeats.
        /// </summary>
        public static IDictionary<string, string> GetUserGroupDict(ISession _session, VTPCultureInfo _culture)
        {
            IList VtpUserGroupList = PortalUserGroupManager.GetUserGroupList(_session);
            IDictionary<string, string> dict = new Dictionary<string, string>();

            if (VtpUserGroupList != null)
            {
                dict.Add("", "-");

                foreach (VtpUserGroup VtpUserGroup in VtpUserGroupList)
                {
                    UserGroup UserGroup = new UserGroup(_session, VtpUserGroup, _culture);
                    dict.Add(new KeyValuePair<string, string>(UserGroup.UserGroupId.ToString(), UserGroup.Text));
                }
            }

            return dict;
        }

        /// <summary>
        /// Returns an empty list, never null, when no groups are found.
        /// </summary>
        public virtual List<UserGroup> GetUserGroupList()
        {
            IList VtpUserGroupList = PortalUserGroupManager.GetUserGroupList(this.m_session);
            List<UserGroup> UserGroupList = new List<UserGroup>();

            if (VtpUserGroupList != null && VtpUserGroupList.Count > 0)
            {
                foreach (VtpUserGroup VtpUserGroup in VtpUserGroupList)
                {
                    UserGroupList.Add(new UserGroup(this.m_session, VtpUserGroup, this.m_culture));
                }
            }

            return UserGroupList;
        }

        /// <summary>
        /// Keys are group ids as strings, and Hashtable.Add throws on a repeated id; an empty table
        /// is returned when nothing is found.
        /// </summary>
        public virtual Hashtable GetUserGroupListHash()
        {
            IList VtpUserGroupList = PortalUserGroupManager.GetUserGroupList(this.m_session);
            Hashtable UserGroupList = new Hashtable();

            if (VtpUserGroupList != null && VtpUserGroupList.Count > 0)
            {
                foreach (VtpUserGroup VtpUserGroup in VtpUserGroupList)
                {
                    UserGroupList.Add(VtpUserGroup.UserGroupId.ToString(), new UserGroup(this.m_session, VtpUserGroup, this.m_culture));
                }
            }

            return UserGroupList;
        }

        /// <summary>
        /// Creates the text object for the given language and group and then sets its Text;
        /// attaching it to the group is left to the caller, as CreateUserGroup does.
        /// </summary>
        public virtual UserGroupText CreateUserGroupText(Language language, UserGroup userGroup, string text)
        {
            VtpUserGroupText VtpUserGroupText = PortalUserGroupManager.CreateUserGroupText(language.GetDalLanguage(), userGroup.GetDalUserGroup());
            VtpUserGroupText.Text = text;

            return new UserGroupText(VtpUserGroupText);
        }

        public virtual UserGroup CreateUserGroup(string description)
        {
            VtpUserGroup VtpUserGroup = PortalUserGroupManager.CreateUserGroup(description);
            UserGroup UserGroup = new UserGroup(this.m_session, VtpUserGroup, this.m_culture);

            // Adds one placeholder text for each language in UserGroup.Languages, built as
            // description, underscore and language name: the description "Admins" with a language
            // named "hu" gives "Admins_hu".
            foreach (Language Language in UserGroup.Languages)
                UserGroup.AddUserGroupText(CreateUserGroupText(Language, UserGroup, description + "_" + Language.LanguageName));

            return UserGroup;
        }

        /// <summary>
        /// Links a group to a module with permission 0.
        /// </summary>
        public virtual UserGroupHasModule CreateUserGroupHasModule(UserGroup userGroup, Module module)
        {
            return this.CreateUserGroupHasModule(userGroup, module, 0);
        }

        /// <summary>
        /// The link object is created empty and then given its module, group and permission through
        /// its properties.
        /// </summary>
        public virtual UserGroupHasModule CreateUserGroupHasModule(UserGroup userGroup, Module module, int permission)
        {
            VtpUserGroupHasModule VtpUserGroupHasModule = PortalModuleManager.CreateUserGroupHasModule();

            UserGroupHasModule UserGroupHasModule = new UserGroupHasModule(this.m_session, VtpUserGroupHasModule, this.m_culture);
            UserGroupHasModule.Module = module;
            UserGroupHasModule.UserGroup = userGroup;
            UserGroupHasModule.Permission = permission;

            return UserGroupHasModule;
        }

        /// <summary>
        /// Creates the list-column setting with an empty column string.
        /// </summary>
        public virtual UserGroupListColumn CreateUserGroupListColumn(UserGroup userGroup, string listTitle)
        {
            return CreateUserGroupListColumn(userGroup, listTitle, "");
        }
            
        public virtual UserGroupListColumn CreateUserGroupListColumn(UserGroup userGroup, string listTitle, string listColumns)
        {
            VtpUserGroupListColumn VtpUserGroupListColumn = PortalModuleManager.CreateUserGroupListColumn();

            UserGroupListColumn UserGroupListColumn = new UserGroupListColumn(this.m_session, VtpUserGroupListColumn, this.m_culture);
            UserGroupListColumn.UserGroup = userGroup;
            UserGroupListColumn.ListTitle = listTitle;
            UserGroupListColumn.ListColumns = listColumns;

            return UserGroupListColumn;
        }

        /// <summary>
        /// Search-column counterpart of CreateUserGroupListColumn; it also starts with an empty
        /// column string.
        /// </summary>
        public virtual UserGroupSearchColumn CreateUserGroupSearchColumn(UserGroup userGroup, string searchTitle)
        {
            return CreateUserGroupSearchColumn(userGroup, searchTitle, "");
        }

        public virtual UserGroupSearchColumn CreateUserGroupSearchColumn(UserGroup userGroup, string searchTitle, string searchColumns)
        {
            VtpUserGroupSearchColumn VtpUserGroupSearchColumn = PortalModuleManager.CreateUserGroupSearchColumn();

            UserGroupSearchColumn UserGroupSearchColumn = new UserGroupSearchColumn(this.m_session, VtpUserGroupSearchColumn, this.m_culture);
            UserGroupSearchColumn.UserGroup = userGroup;
            UserGroupSearchColumn.SearchTitle = searchTitle;
            UserGroupSearchColumn.SearchColumns = searchColumns;

            return UserGroupSearchColumn;
        }
    }
}
