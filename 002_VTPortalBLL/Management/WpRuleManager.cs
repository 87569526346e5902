/*
 * Turns work-plan rows (WpPlan, WpPlanFromPlan, WpPlanValue, WpRuleGroup, WpRule) into
 * culture-aware business entities and writes changes back through a caller-supplied ISession. The
 * rows come from PortalWpRuleManager or from NHibernate criteria. A BerAzon is used as the
 * legal-relationship id and leads to a personal plan through its relationship row. Dated
 * plan-from-plan links tie that plan to template plans, and template values are copied day by day
 * into the personal plan's values. Validity ends are date strings where a blank or a single space
 * means open-ended. Several write methods commit their own transaction, while others only call
 * SaveOrUpdate.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using VTPortal.DAL.DAO;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Zalrefen.Closing;
using System.Linq;
using Rule = VTPortal.BLL.Entities.Zalrefen.Rule;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Holds mostly static helpers that take session and culture as arguments; the one instance
    /// method, ClosingFactPlanValueAnsSendMail, uses the session and culture inherited from
    /// ManagerBase.
    /// </summary>
    public class WpRuleManager : ManagerBase
    {
        /// <summary>
        /// Marker looked for in a rule's DefaultValue. When present, the second ':'-separated part
        /// is matched against the ValueNumber of the rule's stored values, so a default such as
        /// DB_VALUE:3 reuses the stored value whose ValueNumber is 3 instead of creating one.
        /// </summary>
        private static readonly string CONST_DB_VALUE = "DB_VALUE";

        private BLL.Entities.Parameter m_parameter;

        /// <summary>
        /// Fetches the rule groups whose type equals the enum's integer value and wraps each one in
        /// a RuleGroup for the culture, keeping the DAL's order. No rows give an empty list.
        /// </summary>
        public static IList<RuleGroup> GetRuleGroupListByType(NHibernate.ISession session, VTPCultureInfo culture, RuleGroupTypeEnum ruleGroupType)
        {
            IList<RuleGroup> list = new List<RuleGroup>();

            IList<WpRuleGroup> ruleList = PortalWpRuleManager.GetRuleGroupList(session, (int)ruleGroupType);
            foreach (WpRuleGroup ruleGroup in ruleList)
            {
                list.Add(new RuleGroup(culture, ruleGroup));
            }

            return list;
        }

        #region PlanTemplate
        /// <param name="planType">1 - all; 2 - Personnel; 3 - Department</param>
        public static IList<Plan> GetPlanListByType(ISession session, VTPCultureInfo culture, string planType)
        {
            // Each WpPlan the DAL returns for planType is wrapped with the session-taking Plan
            // constructor, unlike GetPlanByID, which wraps with the culture only.
            IList<Plan> list = new List<Plan>();

            IList<WpPlan> planList = PortalWpRuleManager.GetPlanList(session, planType);
            foreach (WpPlan plan in planList)
            {
                list.Add(new Plan(session, culture, plan));
            }

            return list;
        }


        /// <summary>
        /// Queries WpPlan by Id through a criteria and wraps the first row; an id with no row gives
        /// null rather than an exception.
        /// </summary>
        public static Plan GetPlanByID(ISession session, VTPCultureInfo culture, int id)
        {
            IList<Plan> resPlanList = new List<Plan>();

            ICriteria criteria = session.CreateCriteria(typeof(WpPlan));
            criteria = criteria.Add(Restrictions.Eq("Id", id));

            IList<WpPlan> planList = criteria.List<WpPlan>();

            return (planList != null && planList.Count > 0) ? new Plan(culture, planList[0]) : null;
        }

        #endregion

        #region FramePeriod

        /// <summary>
        /// Collects the legal-relationship rows of each plan linked from planId's plan-from-plan
        /// links valid on date, keyed by LegalRelationshipId. When two linked plans carry the same
        /// id, the first one met is kept, and the ContainsKey check stops Dictionary.Add from
        /// throwing on the duplicate. A linked plan whose relationship list is null adds nothing.
        /// </summary>
        public static IDictionary<int, PlanLegalRelationship> GetPlanLegalRelationshipListByTemplateAndDate(ISession session, int planId, string date, VTPCultureInfo culture)
        {
            IList<WpPlanFromPlan> fromPlans = PortalWpRuleManager.GetPlanFromPlanListByDate(session, planId, date);
            IDictionary<int, PlanLegalRelationship> resultDict = new Dictionary<int, PlanLegalRelationship>();
            int legalRelationshipId;
            foreach (WpPlanFromPlan fromPlan in fromPlans)
            {
                if (fromPlan.WpPlan.WpPlanLegalRelationshipList != null)
                {
                    foreach (WpPlanLegalRelationship resPlan in fromPlan.WpPlan.WpPlanLegalRelationshipList)
                    {
                        legalRelationshipId = resPlan.LegalRelationshipId;
                        if (!resultDict.ContainsKey(legalRelationshipId))
                        {
                            resultDict.Add(legalRelationshipId, new PlanLegalRelationship(resPlan, legalRelationshipId, culture));

                        }
                    }
                }
            }
            return resultDict;
        }

        /// <summary>
        /// Wraps the work-frame periods the DAL returns for the legal-relationship id, one
        /// FramePeriod per row in DAL order.
        /// </summary>
        public static IList<FramePeriod> GetWorkframePeriodListByBerazon(VTPCultureInfo culture, ISession session, int legalRelationshipId)
        {
            IList<FramePeriod> list = new List<FramePeriod>();

            IList<WpFramePeriod> framePeriodList = PortalWpRuleManager.GetWorkframePeriodListByBerazon(session, legalRelationshipId);
            foreach (WpFramePeriod framePeriod in framePeriodList)
            {
                list.Add(new FramePeriod(culture, framePeriod));
            }
            return list;
        }

        /// <summary>
        /// Same wrapping as the work-frame variant, but over the accounting periods the DAL returns
        /// for the id.
        /// </summary>
        public static IList<FramePeriod> GetAccountingPeriodListByBerazon(VTPCultureInfo culture, ISession session, int legalRelationshipId)
        {
            IList<FramePeriod> list = new List<FramePeriod>();

            IList<WpFramePeriod> accountigList = PortalWpRuleManager.GetAccountingPeriodListByBerazon(session, legalRelationshipId);
            foreach (WpFramePeriod framePeriod in accountigList)
            {
                list.Add(new FramePeriod(culture, framePeriod));
            }
            return list;
        }

        /// <summary>
        /// Looks up WpFramePeriod by its FramePeriodId property rather than Id; returns the first
        /// row wrapped, or null if there is none.
        /// </summary>
        public static FramePeriod GetFramePeriodByID(ISession session, VTPCultureInfo culture, int id)
        {
            IList<FramePeriod> resPlanList = new List<FramePeriod>();

            ICriteria criteria = session.CreateCriteria(typeof(WpFramePeriod));
            criteria = criteria.Add(Restrictions.Eq("FramePeriodId", id));

            IList<WpFramePeriod> framePeriodList = criteria.List<WpFramePeriod>();

            return (framePeriodList != null && framePeriodList.Count > 0) ? new FramePeriod(culture, framePeriodList[0]) : null;
        }

        /// <summary>
        /// Both conditions must hold: the period belongs to the given rule-group entity and carries
        /// the given LabourRelationId. If several rows match, only the first in query order is
        /// returned; no match gives null.
        /// </summary>
        public static FramePeriod GetFramePeriodByRuleGroupId(ISession session, VTPCultureInfo culture, WpRuleGroup ruleGroup, int labourRelationId)
        {
            IList<FramePeriod> resPlanList = new List<FramePeriod>();

            ICriteria criteria = session.CreateCriteria(typeof(WpFramePeriod));
            criteria.Add(Restrictions.Eq("WpRuleGroup", ruleGroup));
            criteria.Add(Restrictions.Eq("LabourRelationId", labourRelationId));

            IList<WpFramePeriod> framePeriodList = criteria.List<WpFramePeriod>();

            return (framePeriodList != null && framePeriodList.Count > 0) ? new FramePeriod(culture, framePeriodList[0]) : null;
        }

        #endregion

        #region PlanFromPlan

        /// <summary>
        /// Wraps every plan-from-plan link of planId that the DAL selects for the date string, in
        /// DAL order.
        /// </summary>
        public static IList<PlanFromPlan> GetPlanFromPlanList(VTPCultureInfo culture, ISession session, int planId, string date)
        {

            IList<PlanFromPlan> resPlanList = new List<PlanFromPlan>();

            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetPlanFromPlanListByDate(session, planId, date);
            foreach (WpPlanFromPlan planFromPlan in planFromPlanList)
            {
                resPlanList.Add(new PlanFromPlan(culture, planFromPlan));
            }

            return resPlanList;
        }

        /// <summary>
        /// Vezetõk listájához a plánsor szerint vagyunk beosztva.
        /// </summary>
        public static bool IsLeaderByBerAzon(VTPCultureInfo culture, ISession session, int berazon)
        {
            // Walks the BerAzon's links. For each link that started on or before now and whose
            // ValidTo is later than now or blank, it loads the Labour rule groups of that link's
            // template. A later current link replaces the list loaded for an earlier one. The
            // first of those groups valid at this moment (ValidFrom not after now, ValidTo null or
            // after now) then decides the answer through GetIsLeaderBySettings. No links, no
            // current link or no valid group all give false.
            IList<PlanFromPlan> planFromPlanList = GetPlanFromPlanListByBerazon(culture, session, berazon);
            IList<RuleGroup> resRuleGroupList = new List<RuleGroup>();

            if (planFromPlanList != null && planFromPlanList.Count > 0)
            {
                foreach (PlanFromPlan planFromPlan in planFromPlanList)
                {
                    if (Helper.StringToDateTime(planFromPlan.ValidFrom) <= DateTime.Now)
                    {
                        if (Helper.StringToDateTime(planFromPlan.ValidTo) > DateTime.Now || planFromPlan.ValidTo.Trim() == "")
                        {
                            resRuleGroupList = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, RuleGroupTypeEnum.Labour, planFromPlan.WpPlanTemplate.Id);
                        }
                    }
                }
                if (resRuleGroupList != null && resRuleGroupList.Count > 0)
                {
                    foreach (RuleGroup ruleGroup in resRuleGroupList)
                    {
                        if (ruleGroup.ValidFrom.CompareTo(DateTime.Now) <= 0)
                        {
                            if (ruleGroup.ValidTo == null || (ruleGroup.ValidTo != null && ruleGroup.ValidTo.Value.CompareTo(DateTime.Now) > 0))
                            {
                                return GetIsLeaderBySettings(ruleGroup.RuleSettingsList);
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Scans the settings for one whose rule has ControlName listScopeOfDutyWorktimePlan and
        /// whose trimmed ValueNumber is 4 or 6. It returns true on the first hit, and false when
        /// nothing matches or the list is empty.
        /// </summary>
        public static bool GetIsLeaderBySettings(VtpList<RuleSettings> rulesettingsList)
        {
            TemplateRule item = new TemplateRule();
            foreach (RuleSettings setting in rulesettingsList)
            {
                if ("listScopeOfDutyWorktimePlan" == setting.RuleValue.WpRule.ControlName)
                {
                    if (setting.RuleValue.ValueNumber.Trim() == "4"
                      || setting.RuleValue.ValueNumber.Trim() == "6")
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Resolves the plan id attached to the BerAzon, then wraps the links the DAL returns for
        /// that plan id. No date is passed here, unlike the date-taking GetPlanFromPlanList.
        /// </summary>
        public static IList<PlanFromPlan> GetPlanFromPlanListByBerazon(VTPCultureInfo culture, ISession session, int berazon)
        {
            int planId = PortalWpRuleManager.GetPlanIdByLegalRelationshipId(session, berazon);
            IList<PlanFromPlan> resPlanList = new List<PlanFromPlan>();

            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetPlanFromPlanList(session, planId);
            foreach (WpPlanFromPlan planFromPlan in planFromPlanList)
            {
                resPlanList.Add(new PlanFromPlan(culture, planFromPlan));
            }

            return resPlanList;
        }

        /// <summary>
        /// Wraps the links GetFactPlanFromPlanList returns for planId between date1 and date2.
        /// GetTemplatePlanValueListByPlanFromPlanList uses this to find which templates apply in a
        /// range.
        /// </summary>
        public static IList<PlanFromPlan> GetPlanFromPlanListInerval(VTPCultureInfo culture, ISession session, int planId, string date1, string date2)
        {

            IList<PlanFromPlan> resPlanList = new List<PlanFromPlan>();

            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetFactPlanFromPlanList(session, planId, date1, date2);
            foreach (WpPlanFromPlan planFromPlan in planFromPlanList)
            {
                resPlanList.Add(new PlanFromPlan(culture, planFromPlan));
            }

            return resPlanList;
        }

        /// <summary>
        /// Reports whether the DAL finds any link of the plan between the two dates. A blank or
        /// whitespace-only date2 becomes December 31 of the year a hundred years ahead, which acts
        /// as an open end. A null result from the DAL counts as no link.
        /// </summary>
        public static bool IsPlanFromPlanExist(ISession session, int factPlanId, string date1, string date2)
        {
            if (date2.Trim() == "")
            {
                date2 = Helper.DateToString(new DateTime(DateTime.Now.Year + 100, 12, 31));
            }
            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetFactPlanFromPlanList(session, factPlanId, date1, date2);
            if (planFromPlanList == null)
            {
                return false;
            }
            return planFromPlanList.Count > 0;
        }

        /// <summary>
        /// Reconciles a fact plan's links before a template is attached, and returns false at once
        /// when the window holds no link. A link that already points to templatePlanId and has
        /// started is reopened by setting ValidTo to a single space, which makes the result true. A
        /// current link to any other template (started, and ending after now or blank) is closed as
        /// of yesterday. Changes go through SaveOrUpdate without a transaction of this method's
        /// own. A false result makes CreatePlanLegalRelationshipInterface add a new link.
        /// </summary>
        public static bool SetPlanFromPlan(ISession session, int factPlanId, string date1, string date2, int templatePlanId)
        {
            bool result = false;
            // Same open-end substitution as IsPlanFromPlanExist, so a blank end searches up to a
            // hundred years ahead.
            if (date2.Trim() == "")
            {
                date2 = Helper.DateToString(new DateTime(DateTime.Now.Year + 100, 12, 31));
            }
            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetFactPlanFromPlanList(session, factPlanId, date1, date2);
            if (planFromPlanList == null || planFromPlanList.Count == 0)
            {
                return false;
            }


            foreach (WpPlanFromPlan wpplanFromPlan in planFromPlanList)
            {
                //Ha ues és már etlette volt kapcsoólva a plánsort
                if (wpplanFromPlan.WpPlan2.Id == templatePlanId)
                {
                    if (Helper.StringToDateTime(wpplanFromPlan.ValidFrom) <= DateTime.Now)
                    {

                        // A single space is the open-end marker: the checks in this class compare
                        // ValidTo.Trim() with an empty string, so it reads as blank.
                        wpplanFromPlan.ValidTo = " ";
                        result = true;
                        session.SaveOrUpdate(wpplanFromPlan);
                    }
                }
                else
                {
                    //ha csak más van érvényben
                    if (Helper.StringToDateTime(wpplanFromPlan.ValidFrom) <= DateTime.Now)
                    {
                        //Ha nincs feltéve dátuma
                        if (Helper.StringToDateTime(wpplanFromPlan.ValidTo) > DateTime.Now || wpplanFromPlan.ValidTo.Trim() == "")
                        {
                            // Ends the other template's link on the day before today, at midnight,
                            // so it no longer overlaps a link starting today. Run on the 10th,
                            // this sets ValidTo to the 9th.
                            wpplanFromPlan.ValidTo = Helper.DateToString(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(-1));
                            session.SaveOrUpdate(wpplanFromPlan);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same as IsPlanFromPlanExist, except that the DAL query leaves out the link whose id is
        /// planFormPlanID.
        /// </summary>
        public static bool IsPlanFromPlanExistNotPlanFromPlanID(ISession session, int factPlanId, int planFormPlanID, string date1, string date2)
        {
            if (date2.Trim() == "")
            {
                date2 = Helper.DateToString(new DateTime(DateTime.Now.Year + 100, 12, 31));
            }
            IList<WpPlanFromPlan> planFromPlanList = PortalWpRuleManager.GetFactPlanFromPlanListNotPlanFormPlan(session, factPlanId, planFormPlanID, date1, date2);
            if (planFromPlanList == null)
            {
                return false;
            }
            return planFromPlanList.Count > 0;
        }

        #endregion

        /// <summary>
        /// Attaches a template to a BerAzon, with hu-HU as the culture when none is given. With no
        /// legal-relationship row, it creates a personal plan named after the template and the
        /// BerAzon (template Base and BerAzon 42 give Base_42) and valid from January 1 of the
        /// current year. It then creates the relationship and an open-ended link from dateActual.
        /// When the row exists, it adds an open-ended link from today, unless a link from today
        /// onward already exists, in which case it returns null.
        /// </summary>
        public static PlanLegalRelationship CreatePlanLegalRelationshipUI(VTPCultureInfo culture, ISession session, int berAzon, Plan planTemplate, string dateActual, int modUserId)
        {
            if (culture == null) culture = new VTPCultureInfo("hu-HU");

            PlanLegalRelationship result = null;
            //ha nincs még plan_legal_relationship
            WpPlanLegalRelationship planLegalRelationship = PortalWpRuleManager.GetPlanLegalRelationshipByBerAzon(session, berAzon);
            if (planLegalRelationship == null)
            {
                result = new PlanLegalRelationship(culture);
                Plan plan = new Plan(culture);
                plan.Text = planTemplate.Text + "_" + berAzon.ToString();
                plan.Type = "1";
                plan.Mode = "0";
                plan.Status = "1";
                plan.Category = " ";
                plan.ValidFrom = new DateTime(DateTime.Now.Year, 1, 1);
                plan.ValidTo = null;
                // The plan is saved before the relationship and the link that point to it.
                plan.Save(session, modUserId);

                result.Plan = plan;

                result.LegalRelationshipId = berAzon;

                PlanFromPlan pfp = new PlanFromPlan(culture);
                pfp.ValidFrom = dateActual;
                pfp.ValidTo = " ";
                pfp.WpPlanTemplate = planTemplate;
                pfp.WpPlan = plan;

                result.Save(session);
                pfp.Save(session);
            }
            else
            {
                result = new PlanLegalRelationship(planLegalRelationship, berAzon, culture);
                // The single-space end passes the blank check in IsPlanFromPlanExist, so this
                // looks for any link from today to the far-future date and refuses to add another
                // one.
                if (IsPlanFromPlanExist(session, result.Plan.Id, Helper.DateToString(DateTime.Now), " "))
                {
                    return null;
                }

                PlanFromPlan pfp = new PlanFromPlan(culture);
                pfp.ValidFrom = Helper.DateToString(DateTime.Now);
                pfp.ValidTo = " ";
                pfp.WpPlanTemplate = planTemplate;
                pfp.WpPlan = result.Plan;
                pfp.Save(session);
            }
            return result;
        }

        /// <summary>
        /// Same creation path as CreatePlanLegalRelationshipUI, but the link takes the caller's
        /// begin and end strings. For an existing relationship, the link is added without checking
        /// for other links.
        /// </summary>
        public static PlanLegalRelationship CreatePlanFromPlanLegalRelationshipConnectTemplateUI(VTPCultureInfo culture, ISession session, int berAzon, Plan planTemplate, string dateBegin, string dateEnd, int modUserId)
        {
            if (culture == null) culture = new VTPCultureInfo("hu-HU");

            PlanLegalRelationship result = null;
            //ha nincs még plan_legal_relationship
            WpPlanLegalRelationship planLegalRelationship = PortalWpRuleManager.GetPlanLegalRelationshipByBerAzon(session, berAzon);
            if (planLegalRelationship == null)
            {
                result = new PlanLegalRelationship(culture);
                Plan plan = new Plan(culture);
                plan.Text = planTemplate.Text + "_" + berAzon.ToString();
                plan.Type = "1";
                plan.Mode = "0";
                plan.Status = "1";
                plan.Category = " ";
                plan.ValidFrom = new DateTime(DateTime.Now.Year, 1, 1);
                plan.ValidTo = null;
                plan.Save(session, modUserId);

                result.Plan = plan;

                result.LegalRelationshipId = berAzon;

                PlanFromPlan pfp = new PlanFromPlan(culture);
                pfp.ValidFrom = dateBegin;
                pfp.ValidTo = dateEnd;
                pfp.WpPlanTemplate = planTemplate;
                pfp.WpPlan = plan;

                result.Save(session);
                pfp.Save(session);
            }
            else
            {
                result = new PlanLegalRelationship(planLegalRelationship, berAzon, culture);

                PlanFromPlan pfp = new PlanFromPlan(culture);
                pfp.ValidFrom = dateBegin;
                pfp.ValidTo = dateEnd;
                pfp.WpPlanTemplate = planTemplate;
                pfp.WpPlan = result.Plan;
                pfp.Save(session);
            }

            return result;
        }

        /// <summary>
        /// Removes every link row whose WpPlan is planID with an HQL delete in a transaction of its
        /// own, and on failure rolls back and rethrows. The id is an int, so the concatenated query
        /// holds only digits.
        /// </summary>
        static private void DeletePlanFromPlan(ISession session, int planID)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.Delete("from WpPlanFromPlan e where e.WpPlan.Id = " + planID.ToString());

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Attaches a template to a BerAzon for a caller-supplied range. A new relationship gets a
        /// personal plan, as in the UI variant. For an existing one, delete first wipes all of its
        /// links; SetPlanFromPlan then closes other current links and reopens a matching one, and a
        /// new link is created only when nothing was reopened. In both branches a first row starts
        /// on the first day of dateBegin's month. Unlike the UI variants, this method does not
        /// default the culture.
        /// </summary>
        public static PlanLegalRelationship CreatePlanLegalRelationshipInterface(bool isFirstRow, bool delete, VTPCultureInfo culture, ISession session, int berAzon, Plan planTemplate, string dateBegin, string dateEnd, int modUserId)
        {
            PlanLegalRelationship result = null;
            //ha nincs még plan_legal_relationship
            WpPlanLegalRelationship planLegalRelationship = PortalWpRuleManager.GetPlanLegalRelationshipByBerAzon(session, berAzon);
            if (planLegalRelationship == null)
            {
                result = new PlanLegalRelationship(culture);
                Plan plan = new Plan(culture);
                plan.Text = planTemplate.Text + "_" + berAzon.ToString();
                plan.Type = "1";
                plan.Mode = "0";
                plan.Status = "1";
                plan.Category = " ";
                plan.ValidFrom = new DateTime(DateTime.Now.Year, 1, 1); 
                plan.ValidTo = null;
                plan.Save(session, modUserId);

                result.Plan = plan;

                result.LegalRelationshipId = berAzon;

                PlanFromPlan pfp = new PlanFromPlan(culture);
                // csak első sor keletkezik létre analitikával
                // a többi már a dátum szerint keletkezik. a due_from dátum meg kell egyezzen a hozzá tartozó periódus due_from dátumával
                if (isFirstRow)
                {
                    DateTime tmpDate = Helper.StringToDate(dateBegin);
                    // A first row is moved to the month start: a dateBegin on the 17th yields the
                    // 1st of the same month.
                    pfp.ValidFrom = Helper.DateToString(new DateTime(tmpDate.Year, tmpDate.Month, 1));
                }
                else
                {
                    pfp.ValidFrom = dateBegin;
                }
                // utolsó érvényes sor mindig üres aminek dateEnd == Helper.DateToString(DateTime.MaxValue) 
                if (dateEnd == Helper.DateToString(DateTime.MaxValue))
                {
                    // Stored as the single-space marker that the blank checks elsewhere treat as
                    // no end.
                    pfp.ValidTo = " ";
                }
                else
                {
                    pfp.ValidTo = dateEnd;
                }
                pfp.WpPlanTemplate = planTemplate;
                pfp.WpPlan = plan;
                result.Save(session);
                pfp.Save(session);
            }
            else
            {
                result = new PlanLegalRelationship(planLegalRelationship, berAzon, culture);

                if (delete)
                {
                    // With delete set, the existing links are removed and committed in their own
                    // transaction before SetPlanFromPlan runs.
                    DeletePlanFromPlan(session, result.Plan.Id);
                }
                // SetPlanFromPlan returns true when it reopened a link to this same template, in
                // which case no new link is created.
                if (!SetPlanFromPlan(session, result.Plan.Id, dateBegin, dateEnd, planTemplate.Id))
                {
                    PlanFromPlan pfp = new PlanFromPlan(culture);
                    // csak első sor keletkezik létre analitikával
                    // a többi már a dátum szerint keletkezik. a due_from dátum meg kell egyezzen a hozzá tartozó periódus due_from dátumával
                    if (isFirstRow)
                    {
                        DateTime tmpDate = Helper.StringToDate(dateBegin);
                        pfp.ValidFrom = Helper.DateToString(new DateTime(tmpDate.Year, tmpDate.Month, 1));
                    }
                    else
                    {
                        pfp.ValidFrom = dateBegin;
                    }
                    // utolsó érvényes sor mindig üres aminek dateEnd == Helper.DateToString(DateTime.MaxValue) 
                    if (dateEnd == Helper.DateToString(DateTime.MaxValue))
                    {
                        pfp.ValidTo = " ";
                    }
                    else
                    {
                        pfp.ValidTo = dateEnd;
                    }
                    pfp.WpPlanTemplate = planTemplate;
                    pfp.WpPlan = result.Plan;
                    pfp.Save(session);
                }
            }
            return result;
        }

        #region Plan Value

        /// <summary>
        /// Deletes each given value entity in one transaction: either all deletions commit, or on
        /// an exception all roll back and the exception is rethrown. An empty list just commits an
        /// empty transaction.
        /// </summary>
        static private void DeletePlanValueLis(ISession session, IList<WpPlanValue> listPlanValue)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                foreach (WpPlanValue wpPlanValue in listPlanValue)
                {
                    session.Delete(wpPlanValue);
                }
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Wraps the values of plan_id between the two date strings, all with the frame read-only
        /// flag off.
        /// </summary>
        public static List<PlanValue> GetPlanValueListById(ISession session, VTPCultureInfo culture, int plan_id, string begin, string end)
        {
            List<PlanValue> result = new List<PlanValue>();
            IList<WpPlanValue> wpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, plan_id, begin, end);
            foreach (WpPlanValue planvalue in wpPlanValueList)
            {
                PlanValue pv = new PlanValue(culture, false, planvalue);
                result.Add(pv);
            }
            return result;
        }

        /// <summary>
        /// Derives a display window from begin. since_today keeps one day, two_weeks adds 7 days
        /// and since_end_month adds 21; any other step leaves end as passed in. When the full-month
        /// parameter is on and the step is since_end_month, the window becomes the whole month of
        /// begin, so a begin on the 17th of a 30-day month gives the 1st to the 30th. Otherwise
        /// begin moves to a Monday and end to a Sunday through WpPlanGenerationManager.
        /// </summary>
        public static void GetPeriodbyUploadEnum(ref DateTime begin, ref DateTime end, UploadStepEnum uploadEnum)
        {
            // The flag is computed before the switch but is true only for since_end_month, so
            // every other step takes the week widening.
            bool isAssignmentFullMonthView = BLL.Entities.Parameter.IsAssignmentFullMonthView() && uploadEnum == UploadStepEnum.since_end_month;
            switch (uploadEnum)
            {
                case UploadStepEnum.since_today:
                    end = begin;
                    break;
                case UploadStepEnum.two_weeks:
                    end = begin.AddDays(7);
                    break;
                case UploadStepEnum.since_end_month:
                    end = begin.AddDays(21);
                    break;
            }

            if (isAssignmentFullMonthView)
            {
                begin = new DateTime(begin.Year, begin.Month, 1);
                // AddMonths(1).AddDays(-1) from the first of a month gives its last day for any
                // month length, February included.
                end = begin.AddMonths(1).AddDays(-1);
            }
            else
            {
                begin = WpPlanGenerationManager.GetPrevMonday(begin);
                end = WpPlanGenerationManager.GetNextSunday(end);
            }
        }

        /// <summary>
        /// Returns the personal plan linked to the BerAzon through its relationship row, or null
        /// when the BerAzon has none; callers treat null as having no template.
        /// </summary>
        public static Plan GetPlanByBerazon(ISession session, VTPCultureInfo culture, int berazon)
        {
            WpPlanLegalRelationship factPlanLegalRelationship = PortalWpRuleManager.GetPlanLegalRelationshipByBerAzon(session, berazon);
            if (factPlanLegalRelationship != null)
                return new Plan(culture, factPlanLegalRelationship.WpPlan);
            return null;
        }

        /// <summary>
        /// Builds the template values that apply to each day of [begin, end] for a personal plan.
        /// For every link in the range, it reads the template's values only for the overlap of the
        /// link's validity with the range, then groups all of them by PlanDate. For example, a
        /// range from the 1st to the 14th and a link valid from the 10th to the 20th reach the last
        /// branch, and values for the 10th to the 14th are read. A day covered by two links
        /// collects values from both.
        /// </summary>
        public static IDictionary<DateTime, IList<PlanValue>> GetTemplatePlanValueListByPlanFromPlanList(ISession session, VTPCultureInfo culture, int planId, DateTime begin, DateTime end)
        {
            IDictionary<DateTime, IList<PlanValue>> resPlanValueList = new Dictionary<DateTime, IList<PlanValue>>();

            IList<PlanFromPlan> planFromPlanList = GetPlanFromPlanListInerval(culture, session, planId, Helper.DateToString(begin), Helper.DateToString(end));
            IList<PlanValue> tempList = new List<PlanValue>();

            foreach (PlanFromPlan planFromPlan in planFromPlanList)
            {
                DateTime from = Helper.StringToDate(planFromPlan.ValidFrom);
                DateTime to = Helper.StringToDate(planFromPlan.ValidTo);
                // A ValidTo that converts to DateTime.MinValue is treated as open and cut at the
                // range end.
                if (to == DateTime.MinValue)
                {
                    to = end;
                }
                // A link lying wholly before or after the range adds nothing.
                if (!(begin > to || end < from))
                {
                    // The range starts inside the link, so values are read from begin up to the
                    // earlier of end and the link's end.
                    if (begin >= from && begin <= to)
                    {
                        if (end <= to)
                        {
                            FillTemplatePlanValueList(session, culture, planFromPlan.WpPlanTemplate.Id, begin, end, ref tempList);
                        }
                        else if (end >= to)
                        {
                            FillTemplatePlanValueList(session, culture, planFromPlan.WpPlanTemplate.Id, begin, to, ref tempList);
                        }
                    }
                    else
                    {
                        // The link starts inside the range, so values start at the link's first
                        // day and stop at end or at the link's end, whichever comes first.
                        if (end > from && end <= to && begin <= from)
                        {
                            FillTemplatePlanValueList(session, culture, planFromPlan.WpPlanTemplate.Id, from, end, ref tempList);
                        }
                        else if (begin < from && end >= to)
                        {
                            FillTemplatePlanValueList(session, culture, planFromPlan.WpPlanTemplate.Id, from, to, ref tempList);
                        }
                    }
                }
            }

            foreach (PlanValue pv in tempList)
            {
                if (!resPlanValueList.ContainsKey(pv.PlanDate))
                {
                    resPlanValueList.Add(pv.PlanDate, new List<PlanValue>());
                }
                resPlanValueList[pv.PlanDate].Add(pv);
            }
            return resPlanValueList;
        }

        /// <summary>
        /// Appends the template values of planId between begin and end to the shared list, each
        /// wrapped with the frame read-only flag off.
        /// </summary>
        private static void FillTemplatePlanValueList(ISession session, VTPCultureInfo culture, int planId, DateTime begin, DateTime end, ref IList<PlanValue> resPlanValueList)
        {
            IList<WpPlanValue> wpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, planId, Helper.DateToString(begin), Helper.DateToString(end));
            foreach (WpPlanValue wpPlanValue in wpPlanValueList)
            {
                resPlanValueList.Add(new PlanValue(culture, false, wpPlanValue));
            }
        }

        /// <summary>
        /// Overwrites each user's personal-plan values in [begin, end] with copies of the
        /// applicable template values, and returns status lines. An empty user list gives "no
        /// data". A BerAzon without a plan gives the display name plus "no template". Otherwise the
        /// name plus the template plan text is added once a template value is found, so a user with
        /// a plan but no template value in range gets no line. Existing values are deleted in a
        /// committed transaction first; if the copy then fails, only its own transaction rolls back
        /// before rethrowing, and the deletion stays.
        /// </summary>
        public static IList<string> UploadFactPlanValueListByTemplate(ISession session, VTPCultureInfo culture, List<User> userList, DateTime begin, DateTime end, int modUserId)
        {
            IList<string> result = new List<string>();
            var rangeBegin = begin;

            if (userList == null || userList.Count == 0)
            {
                result.Add("no data");
                return result;
            }

            foreach (User usr in userList)
            {
                var text = usr.DisplayNev;
                // The loop below advances begin, so it is reset to the start of the range for each
                // user.
                begin = rangeBegin;

                Plan plan = GetPlanByBerazon(session, culture, usr.BerAzon);
                if (plan == null)
                {
                    text += " - no template";
                    result.Add(text);
                    continue;
                }

                var currentTemplate = GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan.Id, begin, end);

                IList<WpPlanValue> factWpPlanValueList = new List<WpPlanValue>();
                factWpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, plan.Id, Helper.DateToString(begin), Helper.DateToString(end));

                //Load the existing planvalue list by date and berazon
                IDictionary<DateTime, IList<PlanValue>> factPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();

                IList<WpPlanValue> delList = new List<WpPlanValue>();

                // Every stored value in the range is queued for deletion, whatever its status,
                // before the template copies are written.
                foreach (WpPlanValue wpPlanValue in factWpPlanValueList)
                {
                    delList.Add(wpPlanValue);
                }

                if (delList != null && delList.Count > 0)
                {
                    DeletePlanValueLis(session, delList);
                }

                IDictionary<DateTime, IList<PlanValue>> templatePlanValueListByDateClone = new Dictionary<DateTime, IList<PlanValue>>();

                bool gettext = true;
                ITransaction tx = session.BeginTransaction();
                try
                {
                    while (begin <= end)
                    {
                        bool saved = false;
                        IList<PlanValue> currentValue = null;

                        if (currentTemplate.ContainsKey(begin))
                        {
                            saved = true;
                            currentValue = currentTemplate[begin];
                            // The status line is written once per user, with the plan text of the
                            // first value on the earliest day that has template values.
                            if (gettext)
                            {
                                text += " - " + currentTemplate[begin][0].Plan.Text;
                                gettext = false;
                                result.Add(text);
                            }
                        }

                        if (currentValue != null && currentValue.Count > 0)
                        {
                            if (saved)
                            {
                                foreach (PlanValue pv in currentValue)
                                {
                                    WpPlanValue wppvnew = new WpPlanValue();
                                    // Copy receives the personal plan's DAL object, so the new row
                                    // belongs to the personal plan. Each copy is saved with status
                                    // 1.
                                    wppvnew = pv.GetDalObject().Copy(plan.GetDalObject());
                                    PlanValue pvNew = new PlanValue(culture, false, wppvnew);
                                    pvNew.Status = "1";
                                    pvNew.Save(session, modUserId);
                                }
                            }
                        }

                        begin = begin.AddDays(1);
                    }

                    tx.Commit();
                }
                catch
                {
                    tx.Rollback();
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds, for each user, a day-by-day map of personal-plan values for [begin, end],
        /// filling days that have no stored values from templates. Calendar entries and approved
        /// holidays are loaded once for all users. A user is skipped when SetAttendancePeriod
        /// returns false, and mapped to null when there is no personal plan.
        /// templatePlanIDListByDate records the template plan id per BerAzon and date. With
        /// rewriteByTemplate for a writable user, stored values are deleted and days are taken from
        /// the template. Template-derived values are not saved here.
        /// </summary>
        public static IDictionary<User, IDictionary<DateTime, IList<PlanValue>>> GetFactPlanValueList(ISession session, VTPCultureInfo culture, List<User> userList, DateTime begin, DateTime end,
            bool rewriteByTemplate, ref IDictionary<int, IDictionary<DateTime, int>> templatePlanIDListByDate, bool closed, bool emptyPlan, bool createNewSession, string holidayEntitlement)
        {
            //Load existing plans.
            if (createNewSession)
            {
                // Only the local variable changes: reads and deletes below use the new session,
                // and the caller's session is left untouched.
                session = Configurator.CreateSession();
            }

            // Distinct BerAzon values let the holiday query run once for the whole user list.
            List<int> berAzonList = userList.Select(s => s.BerAzon).Distinct().ToList();
            IDictionary<User, IDictionary<DateTime, IList<PlanValue>>> resPlanValueListByDateAndBerAzon = new Dictionary<User, IDictionary<DateTime, IList<PlanValue>>>();

            IDictionary<DateTime, OpusNaptar> naptarList = PortalHolidayManager.GetNaptarListDict(session, Helper.DateToString(begin), Helper.DateToString(end));

            var holidayManager = new HolidayManager(session, culture);
            var approvedHolidaysByBerAzon = holidayManager.GetApprovedHolidayDictByBerAzonList(berAzonList, Helper.DateToString(begin), Helper.DateToString(end));
            //Refresh the begin and end date of the period.
            DateTime fromDate = begin;
            DateTime toDate = end;
            DateTime rangeBegin = begin;
            DateTime rangeEnd = end;

            foreach (User usr in userList)
            {
                // Each user starts again from the full requested range, because the previous
                // user's attendance limits were written into these variables.
                fromDate = rangeBegin;
                toDate = rangeEnd;
                // SetAttendancePeriod writes the user's attendance-limited range into fromDate and
                // toDate. When it returns false, the user gets no entry at all in the result.
                if (new AttendanceManager(new PortalManager()).SetAttendancePeriod(usr.OpusJogviszonyber, fromDate, toDate, ref fromDate, ref toDate) == false)
                {
                    continue;
                }

                IDictionary<DateTime, OpusNaptar> userNaptarList = naptarList;
                IDictionary<DateTime, HwHoliday> userApprovedHolidayList = null;
                approvedHolidaysByBerAzon.TryGetValue(usr.BerAzon, out userApprovedHolidayList);

                begin = fromDate;
                end = toDate;
                IDictionary<DateTime, IList<PlanValue>> resPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();

                Plan plan = GetPlanByBerazon(session, culture, usr.BerAzon);

                if (plan == null)
                {
                    resPlanValueListByDate = null;
                    resPlanValueListByDateAndBerAzon.Add(usr, resPlanValueListByDate);
                    continue;
                }

                IDictionary<DateTime, IList<PlanValue>> templatePlanValueList = GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan.Id, begin, end);

                if (templatePlanIDListByDate == null)
                {
                    templatePlanIDListByDate = new Dictionary<int, IDictionary<DateTime, int>>();
                }

                // Template plan ids are recorded only when the template covers the user's first
                // day. An existing BerAzon and date entry is never replaced.
                if (templatePlanValueList != null && templatePlanValueList.ContainsKey(begin))
                {
                    foreach (KeyValuePair<DateTime, IList<PlanValue>> dateplanvalue in templatePlanValueList)
                    {
                        IList<PlanValue> ListPlanValue = dateplanvalue.Value;
                        if (ListPlanValue != null && ListPlanValue.Count > 0)
                        {
                            //Feltöltjük a template plan-idkat----------
                            if (!templatePlanIDListByDate.ContainsKey(usr.BerAzon))
                            {
                                IDictionary<DateTime, int> dateToPlanIdList = new Dictionary<DateTime, int>();
                                dateToPlanIdList.Add(dateplanvalue.Key, ListPlanValue[0].Plan.Id);

                                templatePlanIDListByDate.Add(usr.BerAzon, dateToPlanIdList);
                            }
                            else
                            {
                                IDictionary<DateTime, int> dateToPlanIdList = templatePlanIDListByDate[usr.BerAzon];
                                if (!dateToPlanIdList.ContainsKey(dateplanvalue.Key))
                                {
                                    dateToPlanIdList.Add(dateplanvalue.Key, ListPlanValue[0].Plan.Id);
                                }
                            }
                        }
                    }
                }

                IList<WpPlanValue> factWpPlanValueList = new List<WpPlanValue>();
                // closed selects GetPlanValueClosedList instead of the usual query, for the same
                // plan and range.
                if (closed)
                {
                    factWpPlanValueList = PortalWpRuleManager.GetPlanValueClosedList(session, plan.Id, Helper.DateToString(begin), Helper.DateToString(end));
                }
                else
                {
                    factWpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, plan.Id, Helper.DateToString(begin), Helper.DateToString(end));
                }
                //Load the existing planvalue list by date and berazon
                resPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();
                IList<WpPlanValue> delList = new List<WpPlanValue>();
                foreach (WpPlanValue wpPlanValue in factWpPlanValueList)
                {
                    if (!resPlanValueListByDate.ContainsKey(Helper.StringToDate(wpPlanValue.PlanDate)))
                    {
                        resPlanValueListByDate.Add(Helper.StringToDate(wpPlanValue.PlanDate), new List<PlanValue>());
                    }
                    resPlanValueListByDate[Helper.StringToDate(wpPlanValue.PlanDate)].Add(new PlanValue(culture, false, wpPlanValue));
                    // For a writable user in rewrite mode, the stored values of every day except
                    // the last are queued for deletion, so the last day's rows stay in the
                    // database.
                    if (rewriteByTemplate && !usr.ReadOnly && Helper.StringToDate(wpPlanValue.PlanDate) != end)
                    {
                        delList.Add(wpPlanValue);
                    }
                }

                if (rewriteByTemplate && !usr.ReadOnly)
                {
                    DeletePlanValueLis(session, delList);
                    // The map is cleared, so in the returned result every day, the last one
                    // included, is filled from the template.
                    resPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();
                }

                while (begin <= end)
                {
                    bool saved = false;
                    IList<PlanValue> currentValue = null;

                    // Stored values take precedence, and template values are used only for a day
                    // that has none. A day with neither gets a null list.
                    if (resPlanValueListByDate.ContainsKey(begin))
                    {
                        currentValue = resPlanValueListByDate[begin];
                    }
                    else if (templatePlanValueList.ContainsKey(begin))
                    {
                        saved = true;
                        currentValue = templatePlanValueList[begin];
                    }

                    if (currentValue != null && currentValue.Count > 0)
                    {
                        if (saved)
                        {
                            resPlanValueListByDate[begin] = new List<PlanValue>();
                            foreach (PlanValue pv in currentValue)
                            {
                                WpPlanValue wppvnew = new WpPlanValue();
                                // The template value is copied onto the personal plan as a new,
                                // unsaved value. With emptyPlan, the copy's start, finish and
                                // shift hours are set to blank or zero, while its other fields
                                // come from the template.
                                wppvnew = pv.GetDalObject().Copy(plan.GetDalObject());
                                PlanValue newPlanValue = new PlanValue(culture, false, wppvnew);
                                if (emptyPlan)
                                {
                                    wppvnew.StartWork = " ";
                                    wppvnew.FinishWork = " ";
                                    wppvnew.DayShift = 0;
                                    wppvnew.SwingShift = 0;
                                    wppvnew.NightShift = 0;
                                    wppvnew.OvertimeDayShift = 0;
                                    wppvnew.OvertimeSwingShift = 0;
                                    wppvnew.OvertimeNightShift = 0;
                                }
                                resPlanValueListByDate[begin].Add(newPlanValue);
                            }
                        }
                        else
                        {
                            resPlanValueListByDate[begin] = currentValue;
                        }
                    }
                    else
                    {
                        resPlanValueListByDate[begin] = null;
                    }

                    begin = begin.AddDays(1);
                }

                // Applies read-only day-type flags, parallel-shift order, holiday handling and the
                // User reference to every value in this user's map.
                FillPlanValueUserNameAndSecondShared(resPlanValueListByDate, usr, userNaptarList, userApprovedHolidayList, holidayEntitlement, templatePlanValueList);
                resPlanValueListByDateAndBerAzon.Add(usr, resPlanValueListByDate);
            }

            return resPlanValueListByDateAndBerAzon;
        }

        /// <summary>
        /// Closes the fact values of the week that lies seven days ahead and returns an HTML table
        /// of the closed entries. begin is today plus 7; since_today makes end the same day, and
        /// the week widening then spans Monday to Sunday around it. Every value in that window
        /// whose status is not 1 is set to 1 and saved in its own transaction. A table row is added
        /// only when the value's relationship resolves and its attendance period overlaps the
        /// window.
        /// </summary>
        public string ClosingFactPlanValueAnsSendMail(int modUserId)
        {
            var resClosingText = @"<table>";
            DateTime begin = DateTime.Today.AddDays(7);

            DateTime end = new DateTime(); ;
            GetPeriodbyUploadEnum(ref begin, ref end, UploadStepEnum.since_today);
            IList<WpPlanValue> factWpPlanValueList = PortalWpRuleManager.GetFactPlanValueList(m_session, Helper.DateToString(begin), Helper.DateToString(end));
            IDictionary<DateTime, IList<PlanValue>> factPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();
            foreach (WpPlanValue wpPlanValue in factWpPlanValueList)
            {
                if (!factPlanValueListByDate.ContainsKey(Helper.StringToDate(wpPlanValue.PlanDate)))
                {
                    factPlanValueListByDate.Add(Helper.StringToDate(wpPlanValue.PlanDate), new List<PlanValue>());
                }
                factPlanValueListByDate[Helper.StringToDate(wpPlanValue.PlanDate)].Add(new PlanValue(m_culture, false, wpPlanValue));
            }

            while (begin <= end)
            {
                IList<PlanValue> currentValue = null;
                if (factPlanValueListByDate.ContainsKey(begin))
                {
                    currentValue = factPlanValueListByDate[begin];
                    foreach (PlanValue pv in currentValue)
                    {
                        if (pv.Status != "1")
                        {
                            pv.Status = "1";
                            pv.SaveWithTransaction(m_session, modUserId);

                            // The first relationship row of the value's plan supplies the BerAzon,
                            // so the plan needs at least one such row.
                            int berAzon = pv.Plan.GetDalObject().WpPlanLegalRelationshipList[0].LegalRelationshipId;
                            PortalManager portalManager = new PortalManager();
                            OpusJogviszonyber ojb = portalManager.GetOpusJogviszonyByBerAzon(berAzon);
                            DateTime fromDate = new DateTime();
                            DateTime toDate = new DateTime();
                            // fromDate and toDate only receive output here. A null relationship or
                            // a false result skips the table row, but the status change above is
                            // already saved.
                            if (ojb != null && new AttendanceManager(portalManager).SetAttendancePeriod(ojb, begin, end, ref fromDate, ref toDate))
                            {

                                string userName = ojb.OpusTorzs.Nev;
                                string userTAJ = ojb.OpusTorzs.Taj;
                                string unitName = ojb.OpusEgyseg.Nev;
                                resClosingText = resClosingText + (new ClosingDataItem(unitName, userName, userTAJ, pv.PlanDate)).MailRow;
                            }
                        }
                    }
                }
                begin = begin.AddDays(1);
            }

            resClosingText += "</table>";
            return resClosingText;
        }

        /// <summary>
        /// Lists the days that still need closing for each user, within the user's attendance part
        /// of the range. A user without a relationship or without overlap is skipped, and with no
        /// personal plan every day gets an item. Otherwise a day with no stored value gets an item,
        /// a day with at least one value whose status is not 1 gets exactly one, and a day whose
        /// values all have status 1 gets none. For example, three days holding no value, a status 0
        /// value, and only status 1 values give two items.
        /// </summary>
        public static IList<ClosingDataItem> GetPlanValueClosingListList(ISession session, VTPCultureInfo culture, List<User> userList, string strBegin, string strEnd)
        {
            IList<ClosingDataItem> dataList = new List<ClosingDataItem>();
            foreach (User usr in userList)
            {
                DateTime begin = Helper.StringToDate(strBegin);
                DateTime end = Helper.StringToDate(strEnd);
                DateTime from = begin;
                // end is passed both as input and as the ref output, so the attendance limit
                // overwrites it, while from receives the new start.
                if (usr.OpusJogviszonyber == null || new AttendanceManager(new PortalManager()).SetAttendancePeriod(usr.OpusJogviszonyber, begin, end, ref from, ref end) == false)
                {
                    continue;
                }

                begin = from;

                Plan plan = GetPlanByBerazon(session, culture, usr.BerAzon);
                if (plan == null)
                {
                    // The time of day is dropped so each step lands on a midnight date.
                    for (DateTime tmpDate = new DateTime(begin.Year, begin.Month, begin.Day); tmpDate <= end; tmpDate = tmpDate.AddDays(1))
                    {
                        dataList.Add(new ClosingDataItem(usr, tmpDate));
                    }
                    continue;
                }

                IList<WpPlanValue> factWpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, plan.Id, Helper.DateToString(begin), Helper.DateToString(end));

                IDictionary<DateTime, IList<PlanValue>> resPlanValueListByDate = new Dictionary<DateTime, IList<PlanValue>>();
                foreach (WpPlanValue wpPlanValue in factWpPlanValueList)
                {
                    if (!resPlanValueListByDate.ContainsKey(Helper.StringToDate(wpPlanValue.PlanDate)))
                    {
                        resPlanValueListByDate.Add(Helper.StringToDate(wpPlanValue.PlanDate), new List<PlanValue>());
                    }
                    resPlanValueListByDate[Helper.StringToDate(wpPlanValue.PlanDate)].Add(new PlanValue(culture, false, wpPlanValue));
                }

                while (begin <= end)
                {
                    if (resPlanValueListByDate.ContainsKey(begin))
                    {
                        IList<PlanValue> currentValue = null;
                        currentValue = resPlanValueListByDate[begin];

                        foreach (PlanValue pv in currentValue)
                        {
                            if (pv.Status != "1")
                            {
                                dataList.Add(new ClosingDataItem(usr, pv.PlanDate));
                                // One unclosed value is enough: break keeps the day from being
                                // listed twice.
                                break;
                            }
                        }
                    }
                    else
                    {
                        dataList.Add(new ClosingDataItem(usr, begin));
                    }
                    begin = begin.AddDays(1);
                }
            }

            return dataList;
        }

        /// <summary>
        /// True when dayType equals the string form of NapJellege.Ün, Mü or Ünü; any other value,
        /// null included, gives false.
        /// </summary>
        private static bool IsPaydHoliday(string dayType)
        {
            if ((dayType == NapJellege.Ün.ToString()) ||
                (dayType == NapJellege.Mü.ToString()) ||
                (dayType == NapJellege.Ünü.ToString()))
                return true;
            return false;
        }

        /// <summary>
        /// Post-processes a day map. For each non-null day list, it marks the day type read-only
        /// when the editing parameter is off and both the value's DayType and the calendar day's
        /// Jelleg are paid-holiday types. It also orders InParallel values, applies approved
        /// holidays and sets User. A null map does nothing, and naptarList is read only for dates
        /// it contains.
        /// </summary>
        public static void FillPlanValueUserNameAndSecondShared(IDictionary<DateTime, IList<PlanValue>> resPlanValueList, User usr, IDictionary<DateTime, OpusNaptar> naptarList, IDictionary<DateTime, HwHoliday> approvedHolidayList, string holidayEntitlement, IDictionary<DateTime, IList<PlanValue>> templatePlanValueList)
        {
            IDictionary<DateTime, PlanValue> tempList = new Dictionary<DateTime, PlanValue>();
            if (resPlanValueList != null && resPlanValueList.Values != null)
            {
                foreach (IList<PlanValue> listPlanValue in resPlanValueList.Values)
                {
                    if (listPlanValue != null)
                    {
                        foreach (PlanValue planValue in listPlanValue)
                        {
                            if (naptarList.ContainsKey(planValue.PlanDate))
                            {
                                if (!BLL.Entities.Parameter.GetAssignmentAndAttendancePaydHolidaysEditable() && IsPaydHoliday(planValue.DayType) && IsPaydHoliday(naptarList[planValue.PlanDate].Jelleg))
                                {
                                    planValue.IsDayTypeReadonly = true;
                                }
                            }

                            // For InParallel values, the first one per date is remembered. A later
                            // one is compared with it by StartWork string, and whichever starts
                            // later gets SecondShared: a stored 14:00 against a new 08:00 marks
                            // the stored one, and equal starts mark the new one. A third value is
                            // compared with the first only.
                            if (planValue.WorkType == (int)WorkTypeEnum.InParallel)
                            {
                                if (tempList.ContainsKey(planValue.PlanDate))
                                {
                                    PlanValue tempPlanValue = tempList[planValue.PlanDate];
                                    if (tempPlanValue.StartWork.CompareTo(planValue.StartWork) > 0)
                                    {
                                        tempPlanValue.SecondShared = true;
                                    }
                                    else
                                    {
                                        planValue.SecondShared = true;
                                    }
                                }
                                else
                                {
                                    tempList.Add(planValue.PlanDate, planValue);
                                }
                            }

                            HandleHolidayOnAssignment(planValue, approvedHolidayList, holidayEntitlement, templatePlanValueList);
                            planValue.User = usr;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a value in line with approved holidays. An approved holiday on the date turns a
        /// value without the entitlement absence into a Delimited day with that absence, status 1,
        /// blank times and all hours zero. With no approved holiday on the date, a value that still
        /// carries the entitlement absence is restored from the template's values for that day with
        /// status 0; with several template values, the last one's fields remain. Both paths set
        /// Modified. An approved holiday on a value that already has the entitlement leaves it
        /// unchanged.
        /// </summary>
        private static void HandleHolidayOnAssignment(PlanValue pv, IDictionary<DateTime, HwHoliday> approvedHolidayList, string holidayEntitlement, IDictionary<DateTime, IList<PlanValue>> templatePlanValueList)
        {
            if (approvedHolidayList != null && approvedHolidayList.ContainsKey(pv.PlanDate)
                && pv.AbsenceType != holidayEntitlement)
            {
                pv.WorkType = (int)WorkTypeEnum.Delimited;
                pv.AbsenceType = holidayEntitlement;
                pv.Status = "1";
                pv.StartWork = " ";
                pv.FinishWork = " ";
                pv.DayShift = 0.0;
                pv.SwingShift = 0.0;
                pv.NightShift = 0.0;
                pv.BreakSwingShift = 0.0;
                pv.BreakNightShift = 0.0;
                pv.OvertimeDayShift = 0.0;
                pv.OvertimeSwingShift = 0.0;
                pv.OvertimeNightShift = 0.0;
                pv.CompensateDayShift = 0.0;
                pv.CompensateSwingShift = 0.0;
                pv.CompensateNightShift = 0.0;
                pv.Modified = true;
            }
            else if (approvedHolidayList == null || !approvedHolidayList.ContainsKey(pv.PlanDate))
            {
                // templatePlanValueList must not be null when this is reached. A day the template
                // lacks keeps its entitlement absence.
                if (pv.AbsenceType == holidayEntitlement && templatePlanValueList.ContainsKey(pv.PlanDate))
                {
                    foreach (var templatePv in templatePlanValueList[pv.PlanDate])
                    {
                        pv.DayType = templatePv.DayType;
                        pv.WorkType = templatePv.WorkType;
                        pv.AbsenceType = templatePv.AbsenceType;
                        pv.Status = "0";
                        pv.StartWork = templatePv.StartWork;
                        pv.FinishWork = templatePv.FinishWork;
                        pv.DayShift = templatePv.DayShift;
                        pv.SwingShift = templatePv.SwingShift;
                        pv.NightShift = templatePv.NightShift;
                        pv.BreakSwingShift = templatePv.BreakSwingShift;
                        pv.BreakNightShift = templatePv.BreakNightShift;
                        pv.OvertimeDayShift = templatePv.OvertimeDayShift;
                        pv.OvertimeSwingShift = templatePv.OvertimeSwingShift;
                        pv.OvertimeNightShift = templatePv.OvertimeNightShift;
                        pv.CompensateDayShift = templatePv.CompensateDayShift;
                        pv.CompensateSwingShift = templatePv.CompensateSwingShift;
                        pv.CompensateNightShift = templatePv.CompensateNightShift;
                        pv.Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Loads stored values for many users in batches and returns a Hashtable from relationship
        /// id to that plan's value list, or null for a null or empty user list.
        /// </summary>
        public static Hashtable GetPlanValueListBySelectedSearchUserList(ISession session, VTPCultureInfo culture, string startDate, string finishDate, List<User> userList)
        {
            if (userList == null || userList.Count == 0)
            {
                return null;
            }

            IList<int[]> berAzonCollection;
            Hashtable result = new Hashtable();

            // maximum IDList-ket szervezünk egyszerre a SQL-be
            berAzonCollection = new List<int[]>();
            // BerAzon values are packed into arrays of 20 per query. 45 users give arrays holding
            // 20, 20 and 5, and the unused slots of the last array keep the int default.
            int maxNum = 20;
            int arrayIndex = 0;
            int[] berAzonArr = new int[maxNum];
            foreach (User user in userList)
            {
                if (arrayIndex < maxNum)
                {
                    berAzonArr[arrayIndex++] = user.BerAzon;
                }
                else
                {
                    berAzonCollection.Add(berAzonArr);
                    berAzonArr = new int[maxNum];
                    arrayIndex = 0;
                    berAzonArr[arrayIndex++] = user.BerAzon;
                }
            }
            // The last, possibly partly filled array is added after the loop so that its users are
            // queried too.
            berAzonCollection.Add(berAzonArr);

            // Load the existing planvalue list by date and berazon
            IList<WpPlanValue> factWPPlanValueList;
            List<PlanValue> tempList;
            int rowPlanId, groupPlanId;
            PlanValue tempPlanValue;
            foreach (int[] ids in berAzonCollection)
            {
                factWPPlanValueList = PortalWpRuleManager.GetPlanValueListForSearchUserList(session, startDate, finishDate, ids);
                if (factWPPlanValueList == null || factWPPlanValueList.Count == 0)
                {
                    continue;
                }

                tempList = new List<PlanValue>();
                rowPlanId = 0;
                // Rows are grouped by consecutive runs of the same WpPlan.Id, so the DAL must
                // return one plan's rows together. Each finished run is stored under the
                // relationship id of its plan.
                groupPlanId = factWPPlanValueList[0].WpPlan.Id;

                foreach (WpPlanValue wpPlanValue in factWPPlanValueList)
                {
                    tempPlanValue = new PlanValue(culture, false, wpPlanValue);
                    rowPlanId = wpPlanValue.WpPlan.Id;
                    if (rowPlanId == groupPlanId)
                    {
                        tempList.Add(tempPlanValue);
                    }
                    else
                    {
                        try
                        {
                            result.Add(PortalWpRuleManager.GetLegalRelationShilIdByPlanId(session, groupPlanId), tempList);
                            tempList = new List<PlanValue>();
                            tempList.Add(tempPlanValue);
                            groupPlanId = rowPlanId;
                        }
                        catch { }
                    }
                }
                // After the loop, the last run is stored under the relationship id of the last
                // row's plan.
                result.Add(PortalWpRuleManager.GetLegalRelationShilIdByPlanId(session, rowPlanId), tempList);
            }

            return result;

        }

        /// <summary>
        /// Returns a plan's values for [begin, end], creating unsaved placeholders for days that
        /// lie between stored values. With generate, the stored values in range are deleted first.
        /// naptarDict must hold every placeholder day, and a date found in frameList makes that day
        /// read-only. The gap logic expects stored rows in date order. For example, a range from
        /// the 1st to the 5th with stored values on the 2nd and 3rd gives a placeholder for the
        /// 1st, the two stored values, then placeholders for the 4th and 5th.
        /// </summary>
        public static List<PlanValue> GetPlanValueList(ISession session, VTPCultureInfo culture, Plan plan, String begin, String end,
            IDictionary<DateTime, DayTypeEnum> naptarDict, IDictionary<DateTime, bool> frameList, bool generate)
        {
            DateTime dateBegin = Helper.StringToDate(begin);
            DateTime dateEnd = Helper.StringToDate(end);
            List<PlanValue> resPlanValueList = new List<PlanValue>();
            IList<WpPlanValue> wpPlanValueList = PortalWpRuleManager.GetPlanValueList(session, plan.Id, begin, end);

            if (generate)
            {
                DeletePlanValueLis(session, wpPlanValueList);
                wpPlanValueList = new List<WpPlanValue>();
            }

            DateTime periodStart = Helper.StringToDate(begin);

            if (wpPlanValueList == null || wpPlanValueList.Count == 0)
            {
                // With no stored value, the whole range is filled. FillEmptyPeriod treats to as
                // exclusive, hence the extra day, and periodStart moves to end so that no later
                // fill repeats it.
                FillEmptyPeriod(session, plan, culture, ref resPlanValueList, Helper.StringToDate(begin), Helper.StringToDate(end).AddDays(1), naptarDict, frameList);
                periodStart = Helper.StringToDate(end);
            }

            IDictionary<DateTime, PlanValue> tempList = new Dictionary<DateTime, PlanValue>();

            foreach (WpPlanValue wpPlanValue in wpPlanValueList)
            {
                DateTime planDate = Helper.StringToDate(wpPlanValue.PlanDate);
                // Fills the gap from the day after the previous stored value up to, but not
                // including, this value's date; a second value on the same date finds an empty
                // gap.
                FillEmptyPeriod(session, plan, culture, ref resPlanValueList, periodStart, planDate, naptarDict, frameList);
                periodStart = planDate.AddDays(1);
                // A date present in frameList makes the stored value read-only, whatever bool it
                // maps to.
                bool isFrameReadonly = frameList.ContainsKey(planDate);
                PlanValue pv = new PlanValue(culture, isFrameReadonly, wpPlanValue);
                // Same parallel ordering as FillPlanValueUserNameAndSecondShared: the later
                // StartWork gets SecondShared.
                if (pv.WorkType == (int)WorkTypeEnum.InParallel)
                {
                    if (tempList.ContainsKey(planDate))
                    {
                        PlanValue tempPlanValue = tempList[planDate];
                        if (tempPlanValue.StartWork.CompareTo(pv.StartWork) > 0)
                        {
                            tempPlanValue.SecondShared = true;
                        }
                        else
                        {
                            pv.SecondShared = true;
                        }
                    }
                    else
                    {
                        tempList.Add(planDate, pv);
                    }
                }
                resPlanValueList.Add(pv);
            }
            //feltööltés a periódus végéig
            if (periodStart < Helper.StringToDate(end))
            {
                FillEmptyPeriod(session, plan, culture, ref resPlanValueList, periodStart, Helper.StringToDate(end).AddDays(1), naptarDict, frameList);
            }
            resPlanValueList.Sort(new PlanValueComparer());
            return resPlanValueList;
        }

        /// <summary>
        /// Adds one placeholder per day in the half-open range [from, to), each built from the
        /// calendar day type in naptarList and flagged Modified. from at or after to adds nothing,
        /// and a day missing from naptarList throws KeyNotFoundException.
        /// </summary>
        private static void FillEmptyPeriod(ISession session, Plan plan, VTPCultureInfo culture, ref List<PlanValue> resultList, DateTime from, DateTime to, IDictionary<DateTime, DayTypeEnum> naptarList, IDictionary<DateTime, bool> frameList)
        {
            while (from < to)
            {
                PlanValue pv = new PlanValue(culture, plan, from, naptarList[from], frameList.ContainsKey(from));
                pv.Modified = true;
                resultList.Add(pv);
                from = from.AddDays(1);
            }
        }

        #endregion

        #region RuleGroup

        /// <summary>
        /// Wraps the rule groups of the given type that are linked to planId, in DAL order.
        /// </summary>
        public static IList<RuleGroup> GetRuleGroupListByTypeAndPlanId(ISession session, VTPCultureInfo culture, RuleGroupTypeEnum ruleGroupType, int planId)
        {
            IList<RuleGroup> list = new List<RuleGroup>();

            IList<WpRuleGroup> ruleGroupList = PortalWpRuleManager.GetRuleGroupListByPlanId(session, (int)ruleGroupType, planId);
            DateTime now = DateTime.Now;
            foreach (WpRuleGroup ruleGroup in ruleGroupList)
            {
                list.Add(new RuleGroup(culture, ruleGroup));
            };

            return list;
        }

        /// <summary>
        /// SetMaxResults(1) limits the query to one row, and an id with no row gives null.
        /// </summary>
        public static RuleGroup GetRuleGroupById(ISession session, VTPCultureInfo culture, int ruleGroupId)
        {
            ICriteria criteria = session.CreateCriteria(typeof(WpRuleGroup));
            criteria.SetMaxResults(1);

            criteria.Add(Restrictions.Eq("Id", ruleGroupId));

            IList ruleGroupList = criteria.List();

            if (ruleGroupList != null && ruleGroupList.Count > 0)
            {
                return new RuleGroup(culture, (WpRuleGroup)ruleGroupList[0]);
            }
            return null;
        }

        #endregion

        #region Rules
        /// <summary>
        /// Empty, because the static members receive session and culture as arguments.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Wraps each WpRule of the given type as a Rule for the culture.
        /// </summary>
        public static IList<Rule> GetRuleListByType(NHibernate.ISession session, VTPCultureInfo culture, int ruleGroupType)
        {
            IList<Rule> list = new List<Rule>();

            IList<WpRule> ruleList = PortalWpRuleManager.GetRuleList(session, ruleGroupType);
            foreach (WpRule rule in ruleList)
            {
                list.Add(new Rule(culture, rule));
            }

            return list;
        }

        #endregion

        #region Save data object
        /// <param name="plan">template id, ha rule group template-hez csatlakozik, egyébként NULL</param>
        public static void SaveRuleGroup(ISession session, WpRuleGroup ruleGroup, WpPlan plan)
        {
            // Saves or updates the group. When a template plan is given and the group has no plan
            // link yet, it also inserts a WpPlanRuleGroup joining them, with 0 as its last
            // argument. No transaction is opened here.
            try
            {
                session.SaveOrUpdate(ruleGroup);

                if (plan != null)
                {
                    if (ruleGroup.WpPlanRuleGroupList == null || ruleGroup.WpPlanRuleGroupList.Count == 0)
                    {
                        WpPlanRuleGroup planrg = new WpPlanRuleGroup(plan, ruleGroup, 0);
                        session.Save(planrg);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs SaveOrUpdate on the group inside a transaction of its own, committing on success
        /// and rolling back and rethrowing on failure. Whatever state the caller set on the entity
        /// is what gets written.
        /// </summary>
        public static void DeleteRuleGroup(ISession session, WpRuleGroup ruleGroup)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.SaveOrUpdate(ruleGroup);

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Runs SaveOrUpdate on a single rule without a transaction of its own; exceptions pass
        /// through unchanged.
        /// </summary>
        public static void SaveRule(ISession session, WpRule rule)
        {
            try
            {
                session.SaveOrUpdate(rule);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stamps the modifying user id on the plan before saving, inside a transaction of its own,
        /// so the stored row records who changed it.
        /// </summary>
        public static void SavePlan(ISession session, WpPlan plane, int modUserId)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                plane.ModUserId = modUserId;
                session.SaveOrUpdate(plane);

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Creates a rule group of the given type for a plan, filled with each rule's default
        /// value, then saves rules, plan and group together. The group starts valid now and
        /// open-ended, with the plan's text and status 0. For each rule, a DB_VALUE default reuses
        /// the matching stored value. Otherwise a new value holding the raw default string is
        /// created and added to the rule's own list, so it is saved with the rule.
        /// </summary>
        public static void CreateRuleGroupByDefaultValues(ISession session, VTPCultureInfo culture, RuleGroupTypeEnum ruleGroupType, Plan plan)
        {
            IList<Rule> ruleList = WpRuleManager.GetRuleListByType(session, culture, (int)ruleGroupType);

            RuleGroup resRuleGroup = new RuleGroup();
            resRuleGroup.Type = (int)ruleGroupType;
            resRuleGroup.ValidFrom = DateTime.Now;
            resRuleGroup.ValidTo = null;
            resRuleGroup.Text = plan.Text;
            resRuleGroup.Status = 0;

            foreach (Rule currRule in ruleList)
            {
                RuleValue resRuleValue = null;
                bool isExist = false;
                if (currRule.DefaultValue.Contains(CONST_DB_VALUE))
                {
                    // Takes the text after the first ':'; a default that holds the marker but no
                    // ':' throws IndexOutOfRangeException. If no stored value matches, the
                    // fallback below stores the whole default, marker included, as the new value.
                    string currDefaultValue = currRule.DefaultValue.Split(':')[1];
                    foreach (RuleValue rule in currRule.RuleValueList)
                    {
                        if (currDefaultValue == rule.ValueNumber)
                        {
                            resRuleValue = rule;
                            isExist = true;
                            break;
                        }
                    }
                }
                if (!isExist)
                {
                    resRuleValue = new RuleValue(currRule);
                    resRuleValue.ValueNumber = currRule.DefaultValue;
                }

                RuleSettings resRuleSetting = new RuleSettings(resRuleGroup);
                resRuleSetting.RuleValue = resRuleValue;
                resRuleGroup.RuleSettingsList.Add(resRuleSetting);
                if (!isExist)
                {
                    currRule.RuleValueList.Add(resRuleValue);
                }
            }
            NewPlan(session, resRuleGroup, ruleList, plan);
        }
        
        /// <summary>
        /// Saves all rules and then the group in a single transaction, so any failure rolls back
        /// both. A null plan passes null to RuleGroup.Save, and no plan is attached.
        /// </summary>
        public static void SaveRuleList(ISession session, RuleGroup ruleGroup, IList<Rule> rulelist, Plan plan)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                foreach (Rule rule in rulelist)
                {
                    rule.Save(session);
                }
                ruleGroup.Save(session, (plan == null) ? null : plan.GetDalObject());

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Saves the rules, then inserts the plan with Save, then saves the group linked to that
        /// plan, all in one transaction so that a failure leaves none of them written. Save
        /// inserts, so the plan is expected to be new.
        /// </summary>
        private static void NewPlan(ISession session, RuleGroup ruleGroup, IList<Rule> rulelist, Plan plan)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                foreach (Rule rule in rulelist)
                {
                    rule.Save(session);
                }
                session.Save(plan.GetDalObject()); 
                ruleGroup.Save(session, plan.GetDalObject());

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }


        #endregion

        #region PlanListColumn Methods

        /// <summary>
        /// Wraps a new DAL column object from PortalWpRuleManager and attaches the plan and the
        /// columns string; the object is returned unsaved.
        /// </summary>
        public static PlanListColumn CreatePlanListColumn(ISession session, VTPCultureInfo culture, Plan plan, string listTitle, string listColumns)
        {
            WpPlanListColumn wpListColumn = PortalWpRuleManager.CreatePlanListColumn();
            return new PlanListColumn(session, wpListColumn, culture) { Plan = plan, ListTitle = " ", ListColumns = listColumns };
        }
        #endregion

        #region PlanListSummaryColumn Methods

        /// <summary>
        /// Same as CreatePlanListColumn, for the summary-column entity.
        /// </summary>
        public static PlanListSummaryColumn CreatePlanListSummaryColumn(ISession session, VTPCultureInfo culture, Plan plan, string listTitle, string listColumns)
        {
            WpPlanListSummaryColumn wpListColumn = PortalWpRuleManager.CreatePlanListSummaryColumn();
            return new PlanListSummaryColumn(session, wpListColumn, culture) { Plan = plan, ListTitle = " ", ListColumns = listColumns };
        }
        #endregion

        #region RuleGroup helper methods

        /// <summary>
        /// Finds rule group which contains date parameter in valid interval
        /// </summary>
        public static RuleGroup GetValidRuleGroupByDate(IList<RuleGroup> ruleGroupList, DateTime date)
        {
            // Returns the first group in list order whose ValidFrom is not after date and whose
            // ValidTo is null or later than date, so the ValidTo day itself is excluded. With
            // group A ending on the 10th and group B starting on the 10th, the 10th picks B. A
            // null or empty list gives null.
            if (ruleGroupList != null && ruleGroupList.Count > 0)
            {
                foreach (RuleGroup rg in ruleGroupList)
                {
                    if (rg.ValidFrom.CompareTo(date) <= 0 && (rg.ValidTo == null || (rg.ValidTo != null && rg.ValidTo.Value.CompareTo(date) > 0)))
                        return rg;
                }
            }
            return null;
        }
        #endregion

    }
}
