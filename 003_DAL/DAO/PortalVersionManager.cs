using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Trace;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Static data-access helpers for VtpVersion. Every method works on the session it is given,
    /// and the caller opens and disposes that session.
    /// </summary>
    public abstract class PortalVersionManager
    {
        /// <summary>
        /// Only GetLastVersion writes this, and it resets it to false on every call. It is static,
        /// so it reflects the most recent call from any caller.
        /// </summary>
        private static bool connectionError;

        /// <summary>
        /// Gets a value indicating whether [connection error].
        /// </summary>
        /// <value><c>true</c> if [connection error]; otherwise, <c>false</c>.</value>
        public static bool ConnectionError
        {
            get
            {
                return PortalVersionManager.connectionError;
            }
        }

        /// <summary>Creates the version.</summary>
        /// <param name="session"></param>
        /// <param name="version">The version.</param>
        /// <param name="description">The description.</param>
        /// <returns>VtpVersion.</returns>
        public static VtpVersion CreateVersion(ISession session, string version, string description)
        {
            // The session is not used here. The returned object is transient until it is passed to
            // SaveVersion.
            VtpVersion vtpVersion = new VtpVersion();
            vtpVersion.Version = version;

            //Check for empty description to avoid not null constraint
            //Oracle treats empty varchar2 as null
            if (string.IsNullOrEmpty(description))
            {
                // Stored as a single space, so versions created without a description read back as
                // " ".
                vtpVersion.Description = " ";
            }
            else
            {
                vtpVersion.Description = description;
            }
            return vtpVersion;
        }

        /// <summary>Gets the version by id.</summary>
        /// <param name="session"></param>
        /// <param name="versionId">The version id.</param>
        /// <returns>VtpVersion.</returns>
        public static IList GetVersionById(ISession session, int versionId)
        {
            // Returns a list of zero or one item, not the entity. It is empty when the ID is
            // unknown.
            ICriteria crit = session
                .CreateCriteria(typeof(VtpVersion))
                .Add(Restrictions.Eq("VersionID", versionId));
            return crit.List();
        }

        /// <summary>Gets the version by version.</summary>
        /// <param name="session"></param>
        /// <param name="version">The version.</param>
        /// <returns>VtpVersion.</returns>
        public static IList GetVersionByVersion(ISession session, string version)
        {
            ICriteria crit = session
                .CreateCriteria(typeof(VtpVersion))
                .Add(Restrictions.Eq("Version", version));
            return crit.List();
        }

        /// <summary>Gets the last version.</summary>
        /// <param name="session"></param>
        /// <returns>VtpVersion.</returns>
        public static VtpVersion GetLastVersion(ISession session)
        {
            try
            {
                connectionError = false;

                // Sorted by VersionID descending, so "last" means the highest ID, not the most
                // recently changed row.
                ICriteria crit = session
                    .CreateCriteria(typeof(VtpVersion))
                    .AddOrder(new Order("VersionID", false));
                IList<VtpVersion> result = crit.List<VtpVersion>();

                // An empty table returns null just as a failure does. ConnectionError is the only
                // way to tell the two apart.
                if (result == null || result.Count == 0)
                {
                    return null;
                }

                return result[0];
            }
            catch (Exception e)
            {
                // Only this exact message sets the flag. Any other exception also returns null but
                // leaves the flag false.
                if (e.Message == "cannot open connection")
                {
                    connectionError = true;
                }
                return null;
            }
        }

        /// <summary>Gets the version list.</summary>
        /// <param name="session"></param>
        /// <returns>IList.</returns>
        public static IList GetVersionList(ISession session)
        {
            // No order is applied, so rows come back in whatever order the database returns.
            ICriteria crit = session.CreateCriteria(typeof(VtpVersion));
            return crit.List();
        }

        /// <summary>Saves the version.</summary>
        /// <param name="userId"></param>
        /// <param name="session"></param>
        /// <param name="version">The version.</param>
        public static void SaveVersion(string userId, ISession session, VtpVersion version)
        {
            ITransaction tr = session.BeginTransaction();
            try
            {
                // DumpData runs before the write, so it is called even when the save then fails
                // and is rolled back.
                EntityTrace.DumpData(userId, "SaveOrUpdate", version);

                session.SaveOrUpdate(version);
                tr.Commit();
            }
            catch
            {
                // Roll back first, then rethrow with "throw;" so the caller gets the original
                // exception and stack trace.
                tr.Rollback();
                throw;
            }
        }

        /// <summary>Deletes the version.</summary>
        /// <param name="userId"></param>
        /// <param name="session"></param>
        /// <param name="version">The version.</param>
        public static void DeleteVersion(string userId, ISession session, VtpVersion version)
        {
            ITransaction tr = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "Delete", version);

                session.Delete(version);
                tr.Commit();
            }
            catch
            {
                tr.Rollback();
                throw;
            }
        }
    }
}
