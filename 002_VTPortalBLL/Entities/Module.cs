/*
 * Wraps a database module entity as a localizable business object. Most properties read or write
 * straight through to the wrapped entity. Text, submodule and parent wrappers are built from the
 * entity's related rows when first asked for. The culture and session given at construction pass
 * on to every Module built for a submodule or parent, so a whole menu tree shares them.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using NHibernate;

using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Localization;
using VTPortal.BLL.Management;
using VTPortal.Enums;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Module : Localizable
    {
        /// <summary>
        /// Every property reads this entity, so the parameterless constructor leaves these
        /// properties unusable.
        /// </summary>
        private VtpModule m_module;
        private List<ModuleText> m_moduleTexts;
        private List<Module> m_subModules;
        private Module m_parent;
        /// <summary>
        /// Only handed on to the wrappers built for submodules and parent; the Usable property
        /// reads the entity's own flag instead.
        /// </summary>
        private bool m_usable;

        public Module()
            : base(null, null)
        {
        }

        public Module(ISession session, VtpModule module, VTPCultureInfo culture, bool usable)
            : base(session, culture)
        {
            // Session and culture are passed to the base constructor and also assigned to the
            // inherited fields here.
            m_module = module;
            m_session = session;
            m_culture = culture;
            m_usable = usable;
        }

        public string Description
        {
            get { return m_module.Description; }
            set { m_module.Description = value; }
        }

        public int ModuleId
        {
            get { return m_module.ModuleId; }
        }

        public string ClassName
        {
            get { return m_module.ClassName; }
        }

        public string Parameter
        {
            get { return m_module.Parameter; }
        }
        
        public List<ModuleText> ModuleTexts
        {
            get
            {
                // The result is cached once built. If the entity has no text rows, this returns
                // null, and the entity is checked again on the next call.
                if (m_moduleTexts == null)
                {
                    IList<VtpModuleText> curList = m_module.VtpModuleTexts;
                    if (curList != null && curList.Count > 0)
                    {
                        m_moduleTexts = new List<ModuleText>();
                        foreach (VtpModuleText item in curList)
                        {
                            m_moduleTexts.Add(new ModuleText(item));
                        }
                    }
                }
                return m_moduleTexts;
            }
        }

        public List<Module> SubModules
        {
            get 
            {
                // Unlike ModuleTexts, this is rebuilt on every read. A list assigned through the
                // setter is replaced whenever the entity has children.
                IList<VtpModule> curList = m_module.SubModules;
                if (curList != null && curList.Count > 0)
                {
                    m_subModules = new List<Module>();
                    foreach (VtpModule item in curList)
                    {
                        m_subModules.Add(new Module(m_session, item, m_culture, this.m_usable));
                    }
                }
                // When the entity has no children, this returns whatever was stored before, which
                // may be null or a list set earlier.
                return m_subModules; 
            }
            set { m_subModules = value; }
        }

        public Module Parent
        {
            get 
            {
                // A module without a parent yields null, and the entity is queried again on each
                // call.
                if (m_parent == null)
                {
                    VtpModule parent = m_module.Parent;
                    if (parent != null)
                    {
                        m_parent = new Module(m_session, parent, m_culture, m_usable);
                    }
                }
                return m_parent;
            }
        }

        public int OrderList
        {
            get { return m_module.OrderList; }
            set { m_module.OrderList = value; }
        }

        public int ParentModuleID
        {
            get { return m_module.ParentModuleID; }
            set { m_module.ParentModuleID = value; }
        }

        public override string Text
        {
            get
            {
                try
                {
                    // The first text is the fallback. For texts [hu, en] and culture "en", the
                    // loop returns the en text. For culture "de", it returns the hu text.
                    string defaultText = this.ModuleTexts[0].Text;
                    foreach (ModuleText moduleText in this.ModuleTexts)
                    {
                        // Both sides are trimmed before an exact, case-sensitive comparison.
                        if (moduleText.CultureName.Trim().Equals(m_culture.TwoLetterISOLanguageName.Trim()))
                        {
                            return moduleText.Text;
                        }
                    }
                    return defaultText;
                }
                catch
                {
                    // Any failure here returns null, such as no text rows (ModuleTexts is null) or
                    // a null culture.
                    return null;
                }
            }
        }

        /// <summary>
        /// Melyik modulok látszanak a menüben
        /// </summary>
        public bool Usable
        {
            get { return m_module.Usable; }
            set { m_module.Usable = value; }
        }

        public virtual int Rights
        {
            get { return m_module.Rights; }
        }
        
        /// <summary>
        /// Visszaadja az adatbázis által szolgáltatott Module akrt
        /// (amin keresztűl a modulok adatai elérhetők)
        /// </summary>
        /// <returns>VtpModule</returns>
        public VtpModule GetDalModule()
        {
            return m_module;
        }

        /// <summary>
        /// A menühöz kell: az összes almodul usable flag-jét true-ra állítja, hogy láthatók legyenek.
        /// </summary>
        public void SetAllSubModuleVisible()
        {
            // Only direct children are changed, and the change goes into the entity objects
            // themselves. Submodule wrappers built afterwards therefore report Usable as true.
            IList<VtpModule> curList = m_module.SubModules;
            if (curList != null && curList.Count > 0)
            {
                for (int i = 0; i <= curList.Count - 1; ++i)
                {
                    curList[i].Usable = true;
                }
            }
        }
    }
}
