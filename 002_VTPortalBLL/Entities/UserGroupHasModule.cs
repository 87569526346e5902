/*
 * Links a user group to a module with a permission value by wrapping the DAL VtpUserGroupHasModule
 * record. The constructor rejects null inputs and builds Module and UserGroup wrappers from the
 * record's references when those are set. The Module and UserGroup setters write the DAL reference
 * first and then the wrapper field, so the two stay in step. The UserGroup setter also registers
 * this link in the group's ModuleList. Permission is read and written on the DAL record itself.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using VTPortal.Enums;
using VTPortal.DAL;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserGroupHasModule
    {
        #region Member  
        private VTPCultureInfo m_culture;
        private ISession m_session;
        private VtpUserGroupHasModule m_hasModule;
        private Module m_module;
        private UserGroup m_userGroup;
        private bool m_usable = false;        
        #endregion Member

        #region CTOR
        public UserGroupHasModule()
        {}

        public UserGroupHasModule(ISession session, VtpUserGroupHasModule hasModule, VTPCultureInfo culture)
        {
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }

            if (hasModule == null)
            {
                throw new BLLException("VtpUserGroupHasModule 'hasModule' is null in CTOR parameter!");
            }

            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            m_session = session;
            m_hasModule = hasModule;            
            m_culture = culture;
            // The module wrapper below is therefore always created with usable set to false.
            m_usable = false;
           
            //Modul
            VtpModule dalModule = hasModule.VtpModule;
            if (dalModule != null)
            {
                m_module = new Module(m_session, dalModule, m_culture, m_usable);
            }

            //FelhasznalóCsoport
            VtpUserGroup userGroup = hasModule.VtpUserGroup;
            if (userGroup != null)
            {
                m_userGroup = new UserGroup(m_session, userGroup, culture);
            }            
        }
        #endregion CTOR


        #region Properties
        public Module Module
        {
            get { return m_module; }
            set
            {
                // Null clears the DAL reference too, so the record and the wrapper field never
                // disagree.
                if (value == null)
                {
                    m_hasModule.VtpModule = null;
                }
                else
                    m_hasModule.VtpModule = value.GetDalModule();  

                m_module = value;
            }
        }

        public UserGroup UserGroup
        {
            get { return m_userGroup; }
            set
            {
                if (value == null)
                {
                    m_hasModule.VtpUserGroup = null;                            
                }
                else
                {
                    m_hasModule.VtpUserGroup = value.GetDalUserGroup();
                    // The Contains check keeps repeated assignment of the same group from adding
                    // this link to its list twice.
                    if (!value.ModuleList.Contains(this))
                    {
                        value.ModuleList.Add(this);
                    }
                }
               
                m_userGroup = value;
            }
        }

        public int Permission
        {
            get { return m_hasModule.Permission; }
            set { m_hasModule.Permission = value; }
        }

        /// <summary>
        /// Reads through the DAL module rather than m_module, so it needs a module to be set; after
        /// Module is set to null this access throws.
        /// </summary>
        public int ModuleId
        {
            get
            {
                return m_hasModule.VtpModule.ModuleId;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the live DAL record that every setter writes into.
        /// </summary>
        public VtpUserGroupHasModule GetDalUserGroupHasModule()
        {
            return m_hasModule;
        }
        #endregion Methods
    }
}
