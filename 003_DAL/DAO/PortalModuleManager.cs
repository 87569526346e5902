using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections;
using VTPortal.DAL.Trace;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    //public abstract class to handle module and moduleTree data
    //read only data -> read only session must be in use!
    public abstract class PortalModuleManager
    {
        #region Constants
        /// <summary>
        /// These strings are mapped property names on VtpModule, not database columns. Renaming
        /// those properties requires changing the strings too.
        /// </summary>
        private const string COLUMN_VTP_MODULE_MODULE_ID = "ModuleId";
        private const string COLUMN_VTP_MODULE_PARENT_MODULE_ID = "ParentModuleID";
        private const string COLUMN_VTP_MODULE_PARENT_ORDER_LIST = "OrderList";
        #endregion

        #region Public methodss
        /// <summary>
        /// returns the modul by id
        /// </summary>
        /// <param name="session">session to use with db</param>
        /// <param name="moduleId">id of the module</param>
        /// <returns></returns>
        public static VtpModule GetModuleById(ISession session, int moduleId)
        {
            ICriteria criteria = session.CreateCriteria(typeof(VtpModule))
                                        .Add(Restrictions.Eq(COLUMN_VTP_MODULE_MODULE_ID, moduleId));
            // Only the first matching module is read. An empty result gives null.
            criteria.SetMaxResults(1);
            IList result = criteria.List();
            if (result == null)
            {
                return null;
            }
            else if (result.Count > 0)
            {
                return (VtpModule)result[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the list of all module
        /// </summary>
        /// <param name="session">session to use with db</param>
        public static IList GetAllModuleList(ISession session)
        {
            // -1 switches off the parent filter in GetModuleList, so every module is returned.
            return GetModuleList(session, -1);
        }
        /// <summary>
        /// Returns the list of root module (module parentID=0)
        /// </summary>
        /// <param name="session">session to use with db</param>
        public static IList GetMainModuleList(ISession session)
        {
            return GetModuleList(session, 0);
        }
        /// <summary>
        /// Returns the list of child module of a module
        /// </summary>
        /// <param name="session">session to use with db</param>
        /// <param name="parentID">id of the root module</param>
        public static IList GetModuleList(ISession session, int parentID)
        {
            // Results are always ordered by OrderList ascending. Any negative parentID returns
            // every module, 0 returns the root modules, and any other value returns that module's
            // direct children.
            ICriteria criteria = session.CreateCriteria(typeof(VtpModule))
                                        .AddOrder(new Order(COLUMN_VTP_MODULE_PARENT_ORDER_LIST, true));
            if (parentID > -1)
            {
                criteria.Add(Restrictions.Eq(COLUMN_VTP_MODULE_PARENT_MODULE_ID, parentID));
            }
            return criteria.List();
        }

        /// <summary>
        /// Creates a new VtpUserGroupHasModule instance
        /// </summary>
        public static VtpUserGroupHasModule CreateUserGroupHasModule()
        {
            return new VtpUserGroupHasModule();
        }

        /// <summary>
        /// Deletes a VtpUserGroupHasModule instance
        /// </summary>
        /// <param name="session">session to use with db</param>
        /// <param name="ughm">The usergrouphasmodule instance that needs to be deleted</param>
        /// <param name="userId">The id of user whos deleting the usergrouphasmodule instance</param>
        public static void DeleteUserGroupHasModule(String userId, ISession session, VtpUserGroupHasModule ughm)
        {
            // The link is removed from both parents' collections before Delete, so neither loaded
            // collection still holds the deleted instance. A cascading collection could otherwise
            // save it again at flush. The whole change runs in its own transaction, which is
            // rolled back on any error before the exception is rethrown.
            ITransaction transaction = session.BeginTransaction();
            try
            {
                ughm.VtpModule.VtpUserGroupHasModules.Remove(ughm);
                ughm.VtpUserGroup.VtpUserGroupHasModules.Remove(ughm);
                EntityTrace.DumpData(userId, "Delete", ughm);
                session.Delete(ughm);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Creates a new VtpUserGroupListColumn instance
        /// </summary>
        public static VtpUserGroupListColumn CreateUserGroupListColumn()
        {
            return new VtpUserGroupListColumn();
        }

        /// <summary>
        /// Deletes a VtpUserGroupListColumn instance
        /// </summary>
        /// <param name="session">session to use with db</param>
        /// <param name="ugl">The usergrouplistcolumn instance that needs to be deleted</param>
        /// <param name="userId">The id of user whos deleting the usergrouplistcolumn instance</param>
        public static void DeleteUserGroupListColumn(String userId, ISession session, VtpUserGroupListColumn ugl)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                // Same order as DeleteUserGroupHasModule: take the entity out of the owning
                // group's collection first, then delete it, all in one transaction.
                ugl.VtpUserGroup.VtpUserGroupListColumns.Remove(ugl);
                EntityTrace.DumpData(userId, "Delete", ugl);
                session.Delete(ugl);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
        /// <summary>
        /// Creates a new VtpUserGroupSearchColumn instance
        /// </summary>
        public static VtpUserGroupSearchColumn CreateUserGroupSearchColumn()
        {
            return new VtpUserGroupSearchColumn();
        }

        /// <summary>
        /// Deletes a VtpUserGroupSearchColumn instance
        /// </summary>
        /// <param name="session">session to use with db</param>
        /// <param name="ugs">The usergroupsearchcolumn instance that needs to be deleted</param>
        /// <param name="userId">The id of user whos deleting the usergroupsearchcolumn instance</param>
        public static void DeleteUserGroupSearchColumn(String userId, ISession session, VtpUserGroupSearchColumn ugs)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                // The entity is removed from the group's VtpUserGroupSearchColumns before Delete,
                // so the loaded collection no longer references it.
                ugs.VtpUserGroup.VtpUserGroupSearchColumns.Remove(ugs);
                EntityTrace.DumpData(userId, "Delete", ugs);
                session.Delete(ugs);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }
        #endregion
    }
}
