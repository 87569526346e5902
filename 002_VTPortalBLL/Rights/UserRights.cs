/*
 * Derives a user's rights from the VtpUser record once, in the constructor. It records the
 * overall-admin flag, builds search rights with SearchRights, and picks a role type based on the
 * authority type; the read-only properties then expose these results.
 */
#region Network namespaces

using System;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

#endregion

namespace VTPortal.BLL.Rights
{
    [Serializable]
    public class UserRights
    {
        private bool m_isAdministrator;
        private SearchRights m_searchRights;
        private RoleTypeEnum m_roleType;

        public UserRights(VtpUser userData, AuthorityTypeEnum authority)
        {
            ComputeRights(userData, authority);
        }

        /// <summary>
        /// Runs only from the constructor, so the rights reflect the user data as it was at
        /// construction.
        /// </summary>
        private void ComputeRights(VtpUser userData, AuthorityTypeEnum authority)
        {
            // A user counts as administrator only when IsOverallAdmin equals 1.
            bool isAdmin = userData.IsOverallAdmin == 1;

            // Keresési jogok megállapítása
            SearchRights searchRights = new SearchRights(userData);

            m_isAdministrator = isAdmin;
            m_searchRights = searchRights;

            SetRoleType(userData, authority);
        }

        /// <summary>
        /// Checks run in order and the first match wins, so an admin is never downgraded. For Both
        /// or Attendance, a non-generated user is Self; a user with an OpusTorzs and subordinates,
        /// or with any non-empty rights, manager or project-employee list, is Closer; anyone else
        /// is User. Other authority values leave m_roleType at its default.
        /// </summary>
        private void SetRoleType(VtpUser userData, AuthorityTypeEnum authority)
        {
            if (authority == AuthorityTypeEnum.Both || authority == AuthorityTypeEnum.Attendance)
            {
                if (userData.IsOverallAdmin == 1)
                {
                    m_roleType = RoleTypeEnum.Admin;
                }
                else if (!userData.Generated)
                {
                    // Öngenerált
                    m_roleType = RoleTypeEnum.Self;
                }
                else if (userData.OpusTorzs != null && userData.OpusBeosztottList.Count > 0)
                {
                    // Beosztottja van
                    m_roleType = RoleTypeEnum.Closer;
                }
                else if (
                    (userData.VtpJogEgysegList != null && userData.VtpJogEgysegList.Count > 0) ||
                    (userData.VtpJogMunkaszamList != null && userData.VtpJogMunkaszamList.Count > 0) ||
                    (userData.VtpJogUtkList != null && userData.VtpJogUtkList.Count > 0) ||
                    (userData.VtpJogUzemList != null && userData.VtpJogUzemList.Count > 0) ||
                    (userData.ManagerList != null && userData.ManagerList.Count > 0) ||
                    (userData.ProjectManagerEmployeesList != null && userData.ProjectManagerEmployeesList.Count > 0))
                {
                    m_roleType = RoleTypeEnum.Closer;
                }
                else
                {
                    m_roleType = RoleTypeEnum.User;
                }
            }
            else if (authority == AuthorityTypeEnum.InvoiceShelter || authority == AuthorityTypeEnum.Invoice)
            {
                // For invoice authorities, a non-generated user becomes Self only when there is no
                // OpusTorzs and there are subordinates; otherwise the role keeps its default. A
                // generated user is Closer with an OpusTorzs and subordinates, or with a non-empty
                // manager, project-employee or VtpJogEgyseg list, and User otherwise.
                if (userData.IsOverallAdmin == 1)
                {
                    m_roleType = RoleTypeEnum.Admin;
                }
                else if (!userData.Generated)
                {
                    // Öngenerált, beosztottja van, de nincs törzse
                    if (userData.OpusTorzs == null && userData.OpusBeosztottList.Count > 0)
                        m_roleType = RoleTypeEnum.Self;
                }
                else if ((userData.OpusTorzs != null && userData.OpusBeosztottList.Count > 0) ||
                         (userData.ManagerList != null && userData.ManagerList.Count > 0) ||
                         (userData.ProjectManagerEmployeesList != null && userData.ProjectManagerEmployeesList.Count > 0) ||
                         (userData.VtpJogEgysegList != null && userData.VtpJogEgysegList.Count > 0)) // 2013.07.15.    MÓD (MÓD.UZEM)
                {
                    // Beosztottja van
                    m_roleType = RoleTypeEnum.Closer;
                }
                else
                {
                    m_roleType = RoleTypeEnum.User;
                }
            }
        }

        public bool IsAdministrator
        {
            get { return m_isAdministrator; }
        }

        public SearchRights SearchRights
        {
            get { return m_searchRights; }
        }

        /// <summary>
        /// Set once by SetRoleType and never changed afterward.
        /// </summary>
        public RoleTypeEnum RoleType
        {
            get { return m_roleType; }
        }
    }
}
