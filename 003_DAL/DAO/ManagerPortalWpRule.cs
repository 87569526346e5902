/*
 * Read-only queries over work-plan data on a caller-supplied NHibernate session: links between
 * plans and legal relationships, plan values in date ranges, rules and rule groups by type,
 * plan-from-plan links with validity periods, and frame periods. Dates arrive and are compared as
 * strings, so range filters depend on the stored format sorting in date order. Open-ended ValidTo
 * values show up as an empty string, a single space or null, and the methods treat these
 * differently. No method writes or opens a transaction; each builds a fresh criteria or HQL query.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    public abstract class PortalWpRuleManager
    {
        /// <summary>
        /// Returns the plan id of the first link for this legal relationship, or 0.
        /// </summary>
        public static int GetPlanIdByLegalRelationshipId(ISession session, int berAzon)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanLegalRelationship))
                .Add(Expression.Eq("LegalRelationshipId", berAzon));

            // Indexing an empty result throws, and the catch turns that, as well as any query
            // failure, into 0.
            try
            {
                IList<WpPlanLegalRelationship> planLegalRelationList = crit.List<WpPlanLegalRelationship>();
                return planLegalRelationList[0].WpPlan.Id;
            }
            catch
            {
                return 0;
            }
            
        }

        /// <summary>
        /// Checks the count instead of catching, so here query errors propagate and only "no link"
        /// gives 0.
        /// </summary>
        public static int GetLegalRelationShilIdByPlanId(ISession session, int planId)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanLegalRelationship))
                .Add(Expression.Eq("WpPlan.Id", planId));
            IList<WpPlanLegalRelationship> planLegalRelationList = crit.List<WpPlanLegalRelationship>();
            if (planLegalRelationList != null && planLegalRelationList.Count > 0)
            {
                return planLegalRelationList[0].LegalRelationshipId;
            }
            else
                return 0;
        }

        /// <summary>
        /// The subquery turns legal relationship ids into plan ids, and ordering by plan and then
        /// date keeps each plan's values contiguous for the caller.
        /// </summary>
        public static IList<WpPlanValue> GetPlanValueListForSearchUserList(ISession session, string startDate, string finishDate, int[] legalRelationshipIds)
        {
            // Over 30 ids returns null rather than an empty list, so 31 ids give null; callers
            // must handle null.
            if (legalRelationshipIds.Length > 30)
                return null;
            return session.CreateQuery("from WpPlanValue pv where pv.PlanDate between :sDate and :fDate and pv.WpPlan.Id in (select plr.WpPlan.Id from WpPlanLegalRelationship plr where plr.LegalRelationshipId in (:ids)) order by pv.WpPlan.Id, pv.PlanDate")
                .SetParameterList("ids", legalRelationshipIds)
                .SetParameter("sDate", startDate)
                .SetParameter("fDate", finishDate)
                .List<WpPlanValue>();
        }

        /// <summary>
        /// All rules of the given type, with no deleted filter.
        /// </summary>
        public static IList<WpRule> GetRuleList(ISession session, int ruleType)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpRule))
                .Add(Expression.Eq("RuleType", ruleType));
            return crit.List<WpRule>();
        }

        /// <summary>
        /// Only Deleted equal to 1 is excluded; 0 or any other value passes.
        /// </summary>
        public static IList<WpRuleGroup> GetRuleGroupList(ISession session, int ruleType)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpRuleGroup))
                .Add(Expression.Eq("Type", ruleType))
                .Add(Expression.Not(Expression.Eq("Deleted", 1)));
            return crit.List<WpRuleGroup>();
        }

        /// <summary>
        /// Matches links on the WpPlan2 side that are valid on date: ValidFrom on or before it, and
        /// ValidTo on or after it or a single space. An empty-string ValidTo is not matched here.
        /// </summary>
        public static IList<WpPlanFromPlan> GetPlanFromPlanListByDate(ISession session, int teplateId, string date)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanFromPlan))
                .Add(Expression.Eq("WpPlan2.Id", teplateId))
                .Add(Expression.Disjunction()
                .Add(Expression.And(Expression.Le("ValidFrom", date), Expression.Ge("ValidTo", date)))
                .Add(Expression.And(Expression.Le("ValidFrom", date), Expression.Eq("ValidTo", " "))));
            return crit.List<WpPlanFromPlan>();
        }

        /// <summary>
        /// Filters on the WpPlan side of the link, the opposite end from GetPlanFromPlanListByDate.
        /// </summary>
        public static IList<WpPlanFromPlan> GetPlanFromPlanList(ISession session, int teplateId)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanFromPlan))
                .Add(Expression.Eq("WpPlan.Id", teplateId));
            return crit.List<WpPlanFromPlan>();
        }

        /// <summary>
        /// Returns links of plan factId whose validity touches the range date1 to date2: periods
        /// covering date1, covering date2, lying inside the range or starting inside it, plus
        /// open-ended rows whose ValidTo is "" or " " and which start by date2. Each bounded case
        /// is listed once excluding "" and once excluding " ". For a range from day 5 to day 10, a
        /// link from day 7 with ValidTo " " is matched because ValidFrom is on or before date2.
        /// </summary>
        public static IList<WpPlanFromPlan> GetFactPlanFromPlanList(ISession session, int factId, string date1, string date2)
        {
            // A blank or whitespace-only date2 becomes Helper.END_OF_THE_TIME, so the range has no
            // upper end; a null date2 throws.
            if (date2.Trim() == "") date2 = Helper.END_OF_THE_TIME;
            ICriteria crit = session.CreateCriteria(typeof(WpPlanFromPlan));
            crit = crit.Add(Expression.And(Expression.Eq("WpPlan.Id", factId),

                Expression.Disjunction()
                .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.And(
                        Expression.Ge("ValidTo", date1),
                        Expression.Not(Expression.Eq("ValidTo", ""))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.And(
                        Expression.Ge("ValidTo", date1),
                        Expression.Not(Expression.Eq("ValidTo", " "))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", ""))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", " "))
            )))
            .Add(Expression.And(
                    Expression.Ge("ValidFrom", date1),
                    Expression.And(
                        Expression.Le("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", ""))
            )))
            .Add(Expression.And(
                    Expression.Ge("ValidFrom", date1),
                    Expression.And(
                        Expression.Le("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", " "))
            )))
            .Add(Expression.And(
                    Expression.Between("ValidFrom", date1, date2),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", ""))
            )))
            .Add(Expression.And(
                    Expression.Between("ValidFrom", date1, date2),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", " "))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date2),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", ""))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date2),
                    Expression.And(
                        Expression.Ge("ValidTo", date2),
                        Expression.Not(Expression.Eq("ValidTo", " "))
            )))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.Eq("ValidTo", "")))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date1),
                    Expression.Eq("ValidTo", " ")))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date2),
                    Expression.Eq("ValidTo", "")))
            .Add(Expression.And(
                    Expression.Le("ValidFrom", date2),
                    Expression.Eq("ValidTo", " "))))
                );
            return crit.List<WpPlanFromPlan>();
        }
        /// <summary>
        /// Same plan, but the link whose Id is planFromPLanId is excluded.
        /// </summary>
        public static IList<WpPlanFromPlan> GetFactPlanFromPlanListNotPlanFormPlan(ISession session, int factId, int planFromPLanId, string date1, string date2)
        {
            // Added below as one more alternative, so a row also qualifies when its ValidTo is on
            // or after date1, null, or a single space, whatever its ValidFrom.
            Disjunction d = new Disjunction();
            d.Add(Expression.Ge("ValidTo", date1)).Add(Expression.IsNull("ValidTo")).Add(Expression.Eq("ValidTo", " "));
            ICriteria crit = session.CreateCriteria(typeof(WpPlanFromPlan));
            crit = crit.Add(Expression.Eq("WpPlan.Id", factId))
                .Add(Expression.Not(Expression.Eq("Id", planFromPLanId)))
                .Add(Expression.Disjunction()
                .Add(Expression.And(Expression.Le("ValidFrom", date1), Expression.Ge("ValidTo", date1)))
                .Add(Expression.And(Expression.Le("ValidFrom", date1), Expression.Ge("ValidTo", date2)))
                .Add(Expression.And(Expression.Ge("ValidFrom", date1), Expression.Le("ValidTo", date2)))
                .Add(Expression.And(Expression.Ge("ValidFrom", date1), Expression.Ge("ValidTo", date2)))
                .Add(d)
                );
            return crit.List<WpPlanFromPlan>();
        }

        /// <summary>
        /// First link for the legal relationship, or null when there is none.
        /// </summary>
        public static WpPlanLegalRelationship GetPlanLegalRelationshipByBerAzon(ISession session, int berAzon)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanLegalRelationship));
            crit = crit.Add(Expression.Eq("LegalRelationshipId", berAzon));
            IList<WpPlanLegalRelationship> planLegalRelationList = crit.List<WpPlanLegalRelationship>();
            if (planLegalRelationList != null && planLegalRelationList.Count != 0)
            {
                return planLegalRelationList[0];
            }
            else
                return null;
        }

        /// <summary>
        /// Type is compared as a string, so pass values such as "1" rather than numbers.
        /// </summary>
        public static IList<WpPlan> GetPlanList(ISession session, string planType)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlan));
            crit = crit.Add(Expression.Eq("Type", planType));
            return crit.List<WpPlan>();
        }

        /// <summary>
        /// Between includes both ends; results are sorted by PlanDate ascending.
        /// </summary>
        public static IList<WpPlanValue> GetPlanValueList(ISession session, int planId, string begin, string end)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanValue));
            crit.
                Add(Expression.Eq("WpPlan.Id", planId)).
                Add(Expression.Between("PlanDate", begin, end));
            crit.AddOrder(new Order("PlanDate", true));
            return crit.List<WpPlanValue>();
        }

        /// <summary>
        /// As GetPlanValueList, but keeps only values whose Status is "1".
        /// </summary>
        public static IList<WpPlanValue> GetPlanValueClosedList(ISession session, int planId, string begin, string end)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpPlanValue));
            crit.
                Add(Expression.Eq("WpPlan.Id", planId)).
                Add(Expression.Eq("Status", "1")).
                Add(Expression.Between("PlanDate", begin, end));
            crit.AddOrder(new Order("PlanDate", true));
            return crit.List<WpPlanValue>();
        }

        /// <summary>
        /// Spans all plans. The WpPlan alias joins the plan so its Type can be filtered, keeping
        /// plans of type "1" whose values have Status "0".
        /// </summary>
        public static IList<WpPlanValue> GetFactPlanValueList(ISession session, string begin, string end)
        {

            ICriteria crit = session.CreateCriteria(typeof(WpPlanValue));
            crit = crit.CreateAlias("WpPlan", "WpPlan")
                .Add(Expression.Eq("WpPlan.Type", "1"))
                .Add(Expression.Eq("Status", "0"))
                .Add(Expression.Between("PlanDate", begin, end));
            crit.AddOrder(new Order("PlanDate", true));
            return crit.List<WpPlanValue>();
        }
        /// <summary>
        /// The alias makes an inner join through the plan link list, so groups not linked to planId
        /// drop out. A group linked to the plan more than once can appear more than once. Results
        /// are ordered by the ValidFrom string.
        /// </summary>
        public static IList<WpRuleGroup> GetRuleGroupListByPlanId(ISession session, int ruleType, int planId)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpRuleGroup))
                .CreateAlias("WpPlanRuleGroupList", "WpPlanRuleGroupList")
                .Add(Expression.Eq("WpPlanRuleGroupList.WpPlan.Id", planId))
                .Add(Expression.Eq("Type", ruleType))
                .Add(Expression.Not(Expression.Eq("Deleted", 1)))
                .AddOrder(Order.Asc("ValidFrom"));
            return crit.List<WpRuleGroup>();
        }

        /// <summary>
        /// Returns an empty column object; it is not tied to the session.
        /// </summary>
        public static WpPlanListColumn CreatePlanListColumn()
        {
            return new WpPlanListColumn();
        }

        public static WpPlanListSummaryColumn CreatePlanListSummaryColumn()
        {
            return new WpPlanListSummaryColumn();
        }

        /// <summary>
        /// Frame periods of type 2 for a labour relation; GetAccountingPeriodListByBerazon below
        /// differs only in using type 5.
        /// </summary>
        public static IList<WpFramePeriod> GetWorkframePeriodListByBerazon(ISession session, int berAzon)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpFramePeriod))
                .Add(Expression.Eq("LabourRelationId", berAzon))
                .Add(Expression.Eq("PlanRuleGroupType", 2));
            return crit.List<WpFramePeriod>();
        }

        public static IList<WpFramePeriod> GetAccountingPeriodListByBerazon(ISession session, int berAzon)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpFramePeriod))
                                    .Add(Expression.Eq("LabourRelationId", berAzon))
                                    .Add(Expression.Eq("PlanRuleGroupType", 5));
            return crit.List<WpFramePeriod>();
        }
    }
}
