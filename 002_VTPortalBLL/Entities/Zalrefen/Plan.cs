/*
 * Wraps a data-layer WpPlan as a business object, reading and writing its scalar values straight
 * through to the wrapped entity. The rule group, plan-from-plan, list column and summary column
 * collections are built lazily as VtpList wrappers on first access. Each wrapper is created with
 * this Plan as its listener, so adds and removes on it are mirrored into the matching WpPlan list
 * by the Add/Remove methods below. Dates are kept on the entity as strings and converted through
 * Helper, and the plan text is the Danish entry of its text list. Save and New hand the work to
 * WpRuleManager and report any exception only as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VTPortal.BLL;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class Plan : IAddRemoveListener<PlanRuleGroup>, IAddRemoveListener<PlanFromPlan>, IAddRemoveListener<PlanListColumn>, IAddRemoveListener<PlanListSummaryColumn>
    {
        #region Local Variables
        /// <summary>
        /// Every scalar property and Id reads and writes this entity directly, so changes land on
        /// this instance and reach storage only when it is saved.
        /// </summary>
        private WpPlan m_plan;
        private VTPCultureInfo m_culture;
        private VtpList<PlanRuleGroup> m_planRuleGroupList;
        private VtpList<PlanFromPlan> m_planFromPlanList;
        private VtpList<PlanListColumn> m_planListColumn;
        private VtpList<PlanListSummaryColumn> m_planListSummaryColumn;
        private ISession m_session;
        #endregion
        #region Constructors
        public Plan(VTPCultureInfo culture, WpPlan plan)
        {
            m_plan = plan;
            m_culture = culture;
        }
        public Plan(VTPCultureInfo culture)
        {
            // Wraps a new WpPlan; the listener Add methods call Add on its collection lists, so
            // those lists must exist before items are added through the wrappers.
            m_plan = new WpPlan();
            m_culture = culture;
        }
        public Plan(ISession session, VTPCultureInfo culture, WpPlan plan)
        {
            m_plan = plan;
            m_culture = culture;
            m_session = session;
        }
        #endregion

        /// <summary>
        /// Tra ve Dal object cua tao BLL
        /// </summary>
        /// <returns></returns>
        public WpPlan GetDalObject()
        {
            return m_plan;
        }

        /// <summary>
        /// Luu plan
        /// </summary>
        /// <param name="session"></param>
        /// <param name="modUserId"></param>
        /// <returns></returns>
        public bool Save(ISession session, int modUserId)
        {
            // Any exception from SavePlan is caught and dropped; callers see only false and cannot
            // tell why the save failed.
            try
            {
                WpRuleManager.SavePlan(session, m_plan, modUserId);
            }
            catch(Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tao moi plan,luu rule group
        /// </summary>
        /// <param name="session"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public bool New(ISession session, VTPCultureInfo culture)
        {
            try
            {
                // Passes this Plan to the manager to create rule groups from default values for
                // the Plan rule group type; failures turn into false, as in Save.
                WpRuleManager.CreateRuleGroupByDefaultValues(session, culture, RuleGroupTypeEnum.Plan, this);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Type của plan
        /// </summary>
        public string Type
        {
            get { return m_plan.Type; }
            set { m_plan.Type = value; }
        }

        public string Mode
        {
            get { return m_plan.Mode; }
            set { m_plan.Mode = value; }
        }

        public string Category
        {
            get { return m_plan.Category; }
            set { m_plan.Category = value; }
        }

        public string Status
        {
            get { return m_plan.Status; }
            set { m_plan.Status = value; }
        }

        public virtual string StatusDisplay
        {
            get
            {
                // Only the status "0" shows as draft; any other value, null included, shows as
                // live.
                if (m_plan.Status == "0")
                    return Resources.VTPortal.ResourceManager.GetString("COMPANY_RULES_DRAFT_DATA", (System.Globalization.CultureInfo)m_culture);
                else
                    return Resources.VTPortal.ResourceManager.GetString("COMPANY_RULES_LIVE_DATA", (System.Globalization.CultureInfo)m_culture);
            }
        }
 
        public VtpList<PlanListColumn> ListColumnList
        {
            get
            {
                // Built on first access and then cached, so later changes made directly to
                // m_plan.WpPlanListColumnList are not reflected in this wrapper.
                if (m_planListColumn == null)
                {
                    m_planListColumn = new VtpList<PlanListColumn>(this);
                    IList<WpPlanListColumn> columns = m_plan.WpPlanListColumnList;
                    // With no entity list the wrapper stays empty but is still returned, never
                    // null.
                    if (columns != null)
                    {
                        // Loading is wrapped in Suspend/Resume; if the listener fired here, each
                        // Add would push the entity back into the very WpPlan list being
                        // enumerated.
                        m_planListColumn.Suspend();
                        foreach (WpPlanListColumn column in columns)
                        {
                            m_planListColumn.Add(new PlanListColumn(column, m_culture));
                        }
                        m_planListColumn.Resume();
                    }
                }

                return m_planListColumn;
            }
        }

        public VtpList<PlanListSummaryColumn> ListColumnSummaryList
        {
            get
            {
                if (m_planListSummaryColumn == null)
                {
                    // Same lazy build and caching as ListColumnList, for summary columns.
                    m_planListSummaryColumn = new VtpList<PlanListSummaryColumn>(this);
                    IList<WpPlanListSummaryColumn> columns = m_plan.WpPlanListSummaryColumnList;
                    if (columns != null)
                    {
                        m_planListSummaryColumn.Suspend();
                        foreach (WpPlanListSummaryColumn column in columns)
                        {
                            m_planListSummaryColumn.Add(new PlanListSummaryColumn(column, m_culture));
                        }
                        m_planListSummaryColumn.Resume();
                    }
                }

                return m_planListSummaryColumn;
            }
        }

        public DateTime ValidFrom
        {
            // The date is stored on the entity as a string and converted through Helper on every
            // get and set.
            get { return Helper.StringToDate(m_plan.ValidFrom); }
            set { m_plan.ValidFrom = Helper.DateToString(value); }
        }
        public DateTime? ValidTo
        {
            get { return Helper.StringToDate(m_plan.ValidTo); }
            // A null date is written through DateNUllToString, since ValidTo, unlike ValidFrom,
            // may be empty.
            set { m_plan.ValidTo = Helper.DateNUllToString(value); }
        }
        public string ValidFromDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(ValidFrom);
            }

        }
        public string ValidToDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(ValidTo);
            }
        }

        public string Text
        {
            get
            {
                // Returns the first text whose language is Danish; other languages are ignored,
                // and a missing entry or list gives an empty string.
                if (m_plan != null && m_plan.WpPlanTextList != null)
                {
                    foreach (WpPlanText text in m_plan.WpPlanTextList)
                    {
                        if (text.LanguageId == (int)LanguageTypeEnum.Danish)
                        {
                            return text.Text;
                        }
                    }
                }
                return string.Empty;
            }
            set
            {
                // Updates the first Danish entry in place when there is one; otherwise it falls
                // through and adds a new entry.
                if (m_plan != null && m_plan.WpPlanTextList != null)
                {
                    foreach (WpPlanText text in m_plan.WpPlanTextList)
                    {
                        if (text.LanguageId == (int)LanguageTypeEnum.Danish)
                        {
                            text.Text = value;
                            return;
                        }
                    }
                }

                // Reached when there is no Danish entry or no list; the list is created if null
                // before the new entry is added.
                WpPlanText planText = new WpPlanText(m_plan, (int)LanguageTypeEnum.Danish, value, 0);
                if (m_plan.WpPlanTextList == null)
                    m_plan.WpPlanTextList = new List<WpPlanText>();
                m_plan.WpPlanTextList.Add(planText);
            }
        }

        public int Id
        {
            get { return m_plan.Id; }
        }

        public VtpList<PlanRuleGroup> PlanRuleGroupList
        {
            get
            {
                if (m_planRuleGroupList == null)
                {
                    // Created even when m_plan is null, so the getter never returns null.
                    m_planRuleGroupList = new VtpList<PlanRuleGroup>(this);

                    if (m_plan != null)
                    {
                        IList<WpPlanRuleGroup> planrulegrouplist = m_plan.WpPlanRuleGroupList;

                        if (planrulegrouplist != null)
                        {
                            m_planRuleGroupList.Suspend();
                            foreach (WpPlanRuleGroup planrulegroup in planrulegrouplist)
                            {
                                m_planRuleGroupList.Add(new PlanRuleGroup(m_culture, planrulegroup));
                            }
                            m_planRuleGroupList.Resume();
                        }
                    }
                }

                return m_planRuleGroupList;
            }
        }

        public VtpList<PlanFromPlan> PlanFromPlanList
        {
            get
            {
                if (m_planFromPlanList == null)
                {
                    m_planFromPlanList = new VtpList<PlanFromPlan>(this);

                    if (m_plan != null)
                    {
                        IList<WpPlanFromPlan> planfromplanlist = m_plan.WpPlanFromPlanList;

                        if (planfromplanlist != null)
                        {
                            m_planFromPlanList.Suspend();
                            foreach (WpPlanFromPlan planfromplan in planfromplanlist)
                            {
                                m_planFromPlanList.Add(new PlanFromPlan(m_culture, planfromplan));
                            }
                            m_planFromPlanList.Resume();
                        }
                    }
                }

                return m_planFromPlanList;
            }
        }

        // Thực hiện các sự kiện khi plangroup Add/Remove
        void IAddRemoveListener<PlanRuleGroup>.Add(PlanRuleGroup obj)
        {
            // Called by the wrapper list when a rule group is added, keeping the entity's list in
            // step so the group is saved with the plan; WpPlanRuleGroupList must not be null.
            m_plan.WpPlanRuleGroupList.Add(obj.GetDalObject());
        }
        void IAddRemoveListener<PlanRuleGroup>.Remove(PlanRuleGroup obj)
        {
            WpPlanRuleGroup objDal = obj.GetDalObject();
            // Remove matches by the list's own equality, so GetDalObject has to yield the object
            // actually held in the entity's list.
            m_plan.WpPlanRuleGroupList.Remove(objDal);
        }

        // Thực hiện các sự kiện khi PlanFromPlan Add/Remove
        void IAddRemoveListener<PlanFromPlan>.Add(PlanFromPlan obj)
        {
            // Same mirroring for plan-from-plan entries; WpPlanFromPlanList must not be null.
            m_plan.WpPlanFromPlanList.Add(obj.GetDalObject());
        }
        void IAddRemoveListener<PlanFromPlan>.Remove(PlanFromPlan obj)
        {
            WpPlanFromPlan objDal = obj.GetDalObject();
            m_plan.WpPlanFromPlanList.Remove(objDal);
        }

        /// <summary>
        /// Public rather than explicit like the handlers above, so these also implement
        /// IAddRemoveListener for list columns and can be called directly.
        /// </summary>
        public void Add(PlanListColumn obj)
        {
            m_plan.WpPlanListColumnList.Add(obj.GetWpPlanListColumn());
        }

        public void Remove(PlanListColumn obj)
        {
            WpPlanListColumn objDal = obj.GetWpPlanListColumn();
            m_plan.WpPlanListColumnList.Remove(obj.GetWpPlanListColumn());
        }

        /// <summary>
        /// Same pattern for summary columns, mirrored into WpPlanListSummaryColumnList.
        /// </summary>
        public void Add(PlanListSummaryColumn obj)
        {
            m_plan.WpPlanListSummaryColumnList.Add(obj.GetWpPlanListSummaryColumn());
        }

        public void Remove(PlanListSummaryColumn obj)
        {
            WpPlanListSummaryColumn objDal = obj.GetWpPlanListSummaryColumn();
            m_plan.WpPlanListSummaryColumnList.Remove(obj.GetWpPlanListSummaryColumn());
        }
    }
}
