/*
 * Describes one module record that can sit in a tree. It keeps its own ModuleId, both a Parent
 * reference and a ParentModuleID number, and a SubModules list, plus description, class name,
 * parameter, order, usable flag and rights values. Nothing here links these together, so callers
 * must set the parent reference, the parent id and the parent's SubModules themselves. Equality
 * and hashing use ModuleId alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpModule : EntityBase
    {
        private int m_module_id;
        private System.Collections.Generic.IList<VtpModuleText> m_VTP_MODULE_TEXT;
        private System.Collections.Generic.IList<VtpUserGroupHasModule> m_VTP_USER_GROUP_HAS_MODULE;
        private System.Collections.Generic.IList<VtpModule> m_subModules;
        /// <summary>
        /// Null after both constructors; the class never derives it from m_parentModuleID, nor the
        /// reverse.
        /// </summary>
        private VtpModule m_parent;
        private string m_description;
        private string m_classname;
        private string m_parameter;
        private int m_orderlist;
        private int m_parentModuleID;
        /// <summary>
        /// These start as false and 0 in both constructors, and this class attaches no meaning to
        /// their values.
        /// </summary>
        private bool m_usable;
        private int m_rights;

        /// <summary>
        /// Every list is created empty and m_parent is left null, so a fresh module has no parent
        /// reference and no children.
        /// </summary>
        public VtpModule()
        {
            m_module_id = 0;
            m_VTP_MODULE_TEXT = new System.Collections.Generic.List<VtpModuleText>();
            m_VTP_USER_GROUP_HAS_MODULE = new System.Collections.Generic.List<VtpUserGroupHasModule>();
            m_description = string.Empty;
            m_classname = string.Empty;
            m_parameter = string.Empty;
            m_orderlist = 0;
            m_subModules = new System.Collections.Generic.List<VtpModule>();
            m_parentModuleID = 0;
            m_usable = false;
            m_rights = 0;
        }

        /// <summary>
        /// Runs the parameterless constructor first and then sets module_id; the other assignments
        /// repeat the same defaults.
        /// </summary>
        public VtpModule(int module_id)
            : this()
        {
            m_module_id = module_id;
            m_description = string.Empty;
            m_classname = string.Empty;
            m_parameter = string.Empty;
            m_orderlist = 0;
            m_parentModuleID = 0;
            m_usable = false;
            m_rights = 0;
        }
        
        public virtual int ModuleId
        {
            get { return m_module_id; }
            set { m_module_id = value; }
        }

        public virtual System.Collections.Generic.IList<VtpModuleText> VtpModuleTexts
        {
            get { return m_VTP_MODULE_TEXT; }
            set { m_VTP_MODULE_TEXT = value; }
        }

        public virtual System.Collections.Generic.IList<VtpUserGroupHasModule> VtpUserGroupHasModules
        {
            get { return m_VTP_USER_GROUP_HAS_MODULE; }
            set { m_VTP_USER_GROUP_HAS_MODULE = value; }
        }

        public virtual string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public virtual string ClassName
        {
            get { return m_classname; }
            set { m_classname = value; }
        }

        /// <summary>
        /// The getter returns the live list, so adding a child through it does not set that child's
        /// Parent or ParentModuleID.
        /// </summary>
        public virtual System.Collections.Generic.IList<VtpModule> SubModules
        {
            get { return m_subModules; }
            set { m_subModules = value; }
        }

        public virtual VtpModule Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public virtual int OrderList
        {
            get { return m_orderlist; }
            set { m_orderlist = value; }
        }

        /// <summary>
        /// A plain number stored apart from Parent; setting one does not update the other.
        /// </summary>
        public virtual int ParentModuleID
        {
            get { return m_parentModuleID; }
            set { m_parentModuleID = value; }
        }

        public virtual string Parameter
        {
            get { return m_parameter; }
            set { m_parameter = value; }
        }

        public virtual bool Usable
        {
            get { return m_usable; }
            set { m_usable = value; }
        }

        public virtual int Rights
        {
            get { return m_rights; }
            set { m_rights = value; }
        }

        /// <summary>
        /// Metódus felülírása ahhoz, hogy helyesen működjön a HashTable
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType()))
            {
                return false;
            }

            VtpModule castObj = (VtpModule)obj;
            // Only ModuleId is compared, after an exact type match, so two new modules that both
            // have id 0 are equal.
            return (castObj != null) && castObj.ModuleId == m_module_id;
        }

        /// <summary>
        /// Metódus felülírása ahhoz, hogy helyesen működjön a HashTable
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 1539 times the id (57 times 27), so id 4 gives 6156 and id 0 gives 0,
            // which matches Equals.
            hash = 27 * hash * m_module_id.GetHashCode();
            return hash;
        }
    }
}
