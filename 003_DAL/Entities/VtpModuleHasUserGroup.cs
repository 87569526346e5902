using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpUserGroupHasModule : EntityBase
    {
        private VtpUserGroup m_vtp_user_group;
        private VtpModule m_vtp_module;
        private int m_permission;
        private int m_user_group_has_module_id;

        public VtpUserGroupHasModule()
        {
            // The group and module start as fresh empty objects rather than null, so property
            // chains on a default instance do not throw.
            m_vtp_user_group = new VtpUserGroup();
            m_vtp_module = new VtpModule();
            m_permission = 0;
            m_user_group_has_module_id = 0;
        }

        /// <summary>
        /// Passing null here replaces those defaults with null.
        /// </summary>
        public VtpUserGroupHasModule(VtpUserGroup user_group, VtpModule module, int permission, int user_group_has_module_id) : this()
        {
            m_vtp_user_group = user_group;
            m_vtp_module = module;
            m_permission = permission;
            m_user_group_has_module_id = user_group_has_module_id;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the value that vtp user group belongs to.
        /// </summary>
        public virtual VtpUserGroup VtpUserGroup
        {
            get { return m_vtp_user_group; }
            set { m_vtp_user_group = value; }
        }

        /// <summary>
        /// Gets or sets the value that vtp module belongs to.
        /// </summary>
        public virtual VtpModule VtpModule
        {
            get { return m_vtp_module; }
            set { m_vtp_module = value; }
        }

        /// <summary>
        /// Gets or sets wich flag indicates if the vtpUserGroup has the particulat Viewer or 
        /// Manager or Admin modules.
        /// </summary>
        public virtual int Permission
        {
            get { return m_permission; }
            set { m_permission = value; }
        }

        /// <summary>
        /// Gets or sets the primary key
        /// </summary>
        public virtual int UserGroupHasModuleId
        {
            get { return m_user_group_has_module_id; }
            set { m_user_group_has_module_id = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is governing both reflexivity and consistency. That is: x.Equals(x)
        /// returns true, and: x.Equals(y) if and only if y.Equals(x)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (VtpUserGroupHasModule)obj;
            // Only the primary key counts. Group, module and permission are ignored.
            return (castObj != null) && m_user_group_has_module_id == castObj.UserGroupHasModuleId;
        }

        /// <summary>
        /// Hash used by hashtables to check for unique objects.
        /// Overriden because Equal() overriden as well. This method must return
        /// the same hashcode if the Equals returned true;
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR with a fixed seed, so id 0 gives 374474026 and id 1 gives 374474027. Equal ids
            // give equal hashes.
            return hash ^ m_user_group_has_module_id;
        }

        /// <summary>
        /// The seed is static, so it is the same for every instance in a process.
        /// </summary>
        private static readonly int hash = 374474026;
        #endregion
    }
}
