/*
 * Wraps a WpRuleGroup and keeps its child RuleSettings in a VtpList that is built lazily from the
 * group's WpRuleSettingsList. The group registers itself as that list's IAddRemoveListener, and
 * its explicit Add and Remove copy the change into the DAL list. Text reads and writes the HU
 * entry of the group's text list and creates one if none exists. Dates are stored as strings and
 * converted through Helper. The ValidFromTemp and ValidToTemp pair holds separate DateTime values
 * next to the stored ones. Save and Delete go through WpRuleManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using VTPortal.DAL.Entities;
using NHibernate;

using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class RuleGroup : IAddRemoveListener<RuleSettings>
    {
        #region Privates
        private WpRuleGroup m_ruleGroup ;
        private string m_text =" ";

        #endregion

        #region Cultute effected variables
        VTPCultureInfo m_culture;
        #endregion

        #region CONSTRUCTORS

        public RuleGroup(VTPCultureInfo culture,WpRuleGroup ruleGroup)
        {
            this.m_ruleGroup = ruleGroup;

            m_culture = culture;

        }

       

        /// <summary>
        /// Leaves m_culture null. RuleSettingsList then passes that null culture to every
        /// RuleSettings it creates.
        /// </summary>
        public RuleGroup()
        {
           m_ruleGroup = new WpRuleGroup();
           
        }

        #endregion

        #region Entity Specific Methods


        public  WpRuleGroup GetDalObject()
        {
            return m_ruleGroup;
        }

        #endregion


        #region Management methods

        public void Save(ISession session, WpPlan plan )
        {
            WpRuleManager.SaveRuleGroup(session, this.m_ruleGroup,plan);
        }


        public bool Delete(ISession session)
        {
            

            try
            {
                // The flag is set before the manager call, so it stays set on the object even when
                // the call throws and false is returned.
                m_ruleGroup.Deleted = 1;
                WpRuleManager.DeleteRuleGroup(session, this.m_ruleGroup);
            }
            catch
            {
                return false;
            }
            return true;
            
        }
        #endregion


        public RuleSettings GetRuleSettingsByRule(int ruleId)
        {
            // Linear scan that returns the first settings whose rule value points at ruleId, or
            // null if none does. A settings whose RuleValue or WpRule is null throws here instead
            // of being skipped.
            foreach(RuleSettings rs in this.RuleSettingsList)
            {
              
                if(rs.RuleValue.WpRule.Id== ruleId)
                {
                    return rs;

                }
            }
         
            return null;
        }


        #region Get,set


        public string Text
        {
            get
            {
                if( m_ruleGroup!= null && this.m_ruleGroup.WpRulesGroupTextList!= null)
                {
                    foreach (WpRulesGroupText groupText in this.m_ruleGroup.WpRulesGroupTextList)
                    {

                        // Only the HU entry is considered. Entries in other languages are ignored,
                        // and when there is no HU entry the result is an empty string.
                        if (groupText.LanguageId == (int)Enums.Language.HU)
                        {
                            return groupText.Text;
                        }
                    }
                }
                
                return string.Empty;

            }
            set
            {
                if (m_ruleGroup != null && this.m_ruleGroup.WpRulesGroupTextList != null)
                {
                    foreach (WpRulesGroupText groupText in this.m_ruleGroup.WpRulesGroupTextList)
                    {

                        if (groupText.LanguageId == (int)Enums.Language.HU)
                        {
                            groupText.Text = value;
                            return;
                        }
                    }
                }

                // Reached when there is no HU entry yet, and a new entry tied to this group is
                // appended. If WpRulesGroupTextList is null, this Add throws
                // NullReferenceException.
                WpRulesGroupText t = new WpRulesGroupText(m_ruleGroup, (int)Enums.Language.HU, value, 0);
                m_ruleGroup.WpRulesGroupTextList.Add(t);
            }
        }

        public int RuleGroupID
        {
            get { return m_ruleGroup.Id; }
        }

		#region Valid from

		public DateTime ValidFrom
		{
			get { return Helper.StringToDate(m_ruleGroup.ValidFrom); }
			// Stored in Helper.DateToString's string form. The getter parses it back.
			set { m_ruleGroup.ValidFrom = Helper.DateToString(value); }
		}

		#endregion

		#region Valid to

		public DateTime? ValidTo
		{
			get { return Helper.StringToDate(m_ruleGroup.ValidTo); }
			// The nullable helper allows an open-ended group with a null end date.
			set { m_ruleGroup.ValidTo = Helper.DateNUllToString(value); }
		}

		#endregion

        public string ValidFromDisplay
        {
            get { return Helper.DateToStringDisplay(this.ValidFrom); }
        }
        public string ValidToDisplay
        {
            get { return Helper.DateToStringDisplay(this.ValidTo); }
        }

        public int Status
        {
            get
            {
                return m_ruleGroup.Status;

            }
            set
            {
                this.m_ruleGroup.Status = value;
            }
        }

		DateTime m_validfrom_temp = DateTime.Today;

        public DateTime ValidFromTemp
        {
            get 
			{
				// The temp value starts as today's date. While it still equals today and the
				// stored date differs, the stored date is returned; otherwise the temp value is.
				// Example: a stored start in the past with the temp untouched returns the stored
				// start. After the temp is set to any other day, that day is returned. Setting it
				// back to today makes the getter fall back to the stored date again.
				if (Helper.StringToDate(m_ruleGroup.ValidFrom) != m_validfrom_temp && m_validfrom_temp == DateTime.Today)
					return Helper.StringToDate(m_ruleGroup.ValidFrom);
				else
					return m_validfrom_temp;
			}
            set { m_validfrom_temp= value; }
        }


		DateTime m_validto_temp = DateTime.Today;

        public DateTime ValidToTemp
        {
            get 
			{
				// Same rule as ValidFromTemp, applied to the stored ValidTo.
				if (Helper.StringToDate(m_ruleGroup.ValidTo) != m_validto_temp && m_validto_temp == DateTime.Today)
					return Helper.StringToDate(m_ruleGroup.ValidTo);
				else
					return m_validto_temp;
			}
            set { m_validto_temp = value; }
        }


        VtpList<RuleSettings> m_RuleSettingsList;
        public VtpList<RuleSettings> RuleSettingsList
        {
            get
            {
                // The list is built once per instance. Later changes made directly on the DAL
                // WpRuleSettingsList do not show up in it.
                if (this.m_RuleSettingsList == null)
                {
                    this.m_RuleSettingsList = new VtpList<RuleSettings>(this);

                    if (m_ruleGroup != null)
                    {
                        IList<WpRuleSettings> childrenContainer = m_ruleGroup.WpRuleSettingsList;

                        if (childrenContainer != null )
                        {
                            // Suspend and Resume bracket the fill. If the listener fired during
                            // it, each WpRuleSettings would be added a second time to the very
                            // list being iterated.
                            this.m_RuleSettingsList.Suspend();
                            foreach (WpRuleSettings settings in childrenContainer)
                            {
                                this.m_RuleSettingsList.Add(new RuleSettings(this.m_culture, settings));
                            }
                            this.m_RuleSettingsList.Resume();
                        }
                    }
                }
                return m_RuleSettingsList;
            }
        }

        public int Type 
        {
            get
            {
                return m_ruleGroup.Type;

            }
            set
            {
                this.m_ruleGroup.Type = value;
            }
        }


        public virtual string StatusDisplay
        {
            get
            {
                // Any nonzero Status counts as live and 0 as draft. The text comes from the
                // resource set for the held culture.
                if(m_ruleGroup.Status!= 0)
                {
                    return Resources.VTPortal.ResourceManager.GetString("COMPANY_RULES_LIVE_DATA", (CultureInfo)m_culture);
                }
                else
                {
                    return Resources.VTPortal.ResourceManager.GetString("COMPANY_RULES_DRAFT_DATA", (CultureInfo)m_culture);
                }

            }
           

        }


       
        #endregion




        #region Public methods

        public override int GetHashCode()
        {
            // Delegates to the data object, so two wrappers over the same WpRuleGroup hash alike.
            // Equals is not overridden.
            return m_ruleGroup.GetHashCode();
        }
        #endregion

       

        #region Explicit IAddRemoveListener<RuleSettings> Members

        void IAddRemoveListener<RuleSettings>.Add(RuleSettings obj)
        {
            // Called through the interface when a RuleSettings is added to RuleSettingsList, so
            // the DAL list gains the same child.
            this.m_ruleGroup.WpRuleSettingsList.Add(obj.GetDalObject());
        }

        void IAddRemoveListener<RuleSettings>.Remove(RuleSettings obj)
        {
            WpRuleSettings removeObject = obj.GetDalObject();
             
            // IList.Remove matches by Equals, so removal depends on how WpRuleSettings defines
            // equality.
            this.m_ruleGroup.WpRuleSettingsList.Remove(removeObject);
         }

        #endregion
    }
}
