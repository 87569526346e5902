using System;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Trace;
using NHibernate.Criterion;
using System.Collections;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Static persistence helpers for user groups and their link entities. Every write runs in its
    /// own transaction, rolls back on any exception and rethrows it.
    /// </summary>
    public abstract class PortalUserGroupManager
    {
        /// <summary>
        /// Létrehozza a megfelelő típusú UserGroup objektumot.
        /// </summary>
        /// <param name="description">A Group leirása.</param>
        /// <returns>A létrehozott Group objektum.</returns>
        public static VtpUserGroup CreateUserGroup(String description)
        {
            VtpUserGroup ugrp = new VtpUserGroup();
            // Null and empty descriptions are both stored as an empty string, so a new group never
            // has a null Description.
            if (String.IsNullOrEmpty(description))
            {
                ugrp.Description = string.Empty;
            }
            else
            {
                ugrp.Description = description;
            }
            return ugrp;
        }

        /// <summary>
        /// Visszaadja a megfelelő azonositoju UserGroup objektumot, ha nincs, null-t ad vissza.
        /// </summary>
        /// <param name="session">Adatelérési session</param>
        /// <param name="userGroupId">UserGroup id</param>
        /// <returns>A UserGroup objektum, vagy null ha nincs a megfelelő</returns>
        public static VtpUserGroup GetUserGroupById(ISession session, int userGroupId)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUserGroup));
            // Returns the first match, or null when none exists.
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq("UserGroupId", userGroupId));
            IList result = crit.List();
            if (result != null && result.Count > 0)
            {
                return (VtpUserGroup)result[0];
            }
            return null;
        }

        /// <summary>
        /// A UserGroup lista visszaadása
        /// </summary>
        /// <param name="session">Adatelérési session</param>
        /// <returns>UserGroup lista</returns>
        public static IList GetUserGroupList(ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpUserGroup));
            return crit.List();
        }

        /// <summary>
        /// Eltárolja vagy update-eli a megfelelő user group objektumot az adatbázisban.
        /// </summary>
        /// <param name="userId">A felhasználó azonositója</param>
        /// <param name="session">Adatbázis session</param>
        /// <param name="userGroup">A user group objektum</param>
        public static void SaveUserGroup(String userId, ISession session, VtpUserGroup userGroup)
        {
            ITransaction trnsct = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "SaveOrUpdate", userGroup);
                session.SaveOrUpdate(userGroup);
                trnsct.Commit();
            }
            catch (Exception)
            {
                trnsct.Rollback();
                throw;
            }
        }
        /// <summary>
        /// Kitörli a megfelelő user group objektumot az adatbázisból.
        /// </summary>
        /// <param name="userId">A felhasználó azonositója.</param>
        /// <param name="session">Adatbázis session</param>
        /// <param name="userGroup">A user group objektum</param>
        public static void DeleteUserGroup(String userId, ISession session, VtpUserGroup userGroup)
        {
            // Only the group itself is passed to Delete. This method does not touch the group's
            // collections or link rows.
            ITransaction trnsct = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "Delete", userGroup);
                session.Delete(userGroup);
                trnsct.Commit();
            }
            catch (Exception)
            {
                trnsct.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Létrehozza a megfelelő típusú UserGroupText objektumot az adatbázisban.
        /// </summary>
        /// <param name="language">A megfelelő nyelv objektum</param>
        /// <param name="userGroup">A Group objektum</param>
        /// <returns>Group text objektum.</returns>
        public static VtpUserGroupText CreateUserGroupText(
            VtpLanguage language, VtpUserGroup userGroup)
        {
            // This only builds the entity and links it to the language and group. Nothing is
            // written here, so the caller must save it.
            return new VtpUserGroupText() { VtpLanguage = language, VtpUserGroup = userGroup };
        }

        /// <summary>
        /// Eltárolja vagy update-eli a megfelelő UserUserGroup táblát az adatbázisban.
        /// </summary>
        /// <param name="userId">UserId</param>
        /// <param name="session">Session</param>
        /// <param name="userUserGroup">UserUserGroup entitás</param>
        public static void SaveUserUserGroup(
            String userId, ISession session, VtpUserUserGroup userUserGroup)
        {
            ITransaction trnsct = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "SaveOrUpdate", userUserGroup);
                session.SaveOrUpdate(userUserGroup);
                trnsct.Commit();
            }
            catch (Exception)
            {
                trnsct.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Deletes one user-to-group link. The user and the group themselves stay.
        /// </summary>
        public static void DeleteUserUserGroup(String userId, ISession session, VtpUserUserGroup userUserGroup)
        {
            ITransaction trnsct = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "Delete", userUserGroup);
                session.Delete(userUserGroup);
                trnsct.Commit();
            }
            catch (Exception)
            {
                trnsct.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Létrehoz a megfelelő USER_USER_GROUP-ot
        /// </summary>
        public static void CreateUserUserGroup(String userId, ISession session, VtpUserUserGroup userUserGroup)
        {
            // Save always issues an insert and is traced as "Insert". For an instance that may
            // already be persisted, SaveUserUserGroup uses SaveOrUpdate instead.
            ITransaction trnsct = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "Insert", userUserGroup);
                session.Save(userUserGroup);
                trnsct.Commit();
            }
            catch (Exception)
            {
                trnsct.Rollback();
                throw;
            }
        }
    }
}
