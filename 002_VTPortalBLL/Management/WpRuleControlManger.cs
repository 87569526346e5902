/*
 * Validates an employee's work-time plan over an edit period against labour rule sets and returns
 * the violated rule codes. CheckLegalRules collects plan values from templates and saved entries
 * and merges them per day with FillWrapperPlanValue. It then walks the days, picking the active
 * company, frame, accounting-period and plan properties that the Fill methods build from rule
 * settings. Daily, weekly, frame and period checks feed a rules-law controller chosen by date, and
 * they read running totals kept in static fields that each call resets, so the entry method is
 * synchronized. Forbidden codes and company codes that are not allowed are removed before
 * returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using VTPortal.BLL.Entities.Zalrefen.RuleControl;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.Enums;
using VTPortal.BLL.Management;
using VTPortal.BLL.Entities;
using VTPortal.BLL;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.DAL.DAO;
using ZalreFen.RulesLawController;
using ZalreFen.RulesLawController.Interface;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// All members are static, and per-call working data lives in static fields. CheckLegalRules is
    /// the only method that writes those fields, and its Synchronized attribute locks on the class
    /// type for the whole call, so two checks cannot interleave their totals.
    /// </summary>
    public class WpRuleControlManager
    {

        #region WpRuleControlManager properties

        /// <summary>
        /// Rule group types passed to the WpRuleManager lookups to fetch company, frame, plan and
        /// accounting-period groups.
        /// </summary>
        private const RuleGroupTypeEnum CONST_RULE_GROUP_COMPANY = RuleGroupTypeEnum.COMPANY;
        private const RuleGroupTypeEnum CONST_RULE_GROUP_FRAME = RuleGroupTypeEnum.WORKTIME_FRAME;
        private const RuleGroupTypeEnum CONST_RULE_GROUP_PLAN = RuleGroupTypeEnum.WORKTIME_PLAN;
        private const RuleGroupTypeEnum CONST_RULE_GROUP_PARAM = RuleGroupTypeEnum.PLAN_VALUE_PARAMS;
        private const RuleGroupTypeEnum CONST_RULE_GROUP_ACCPERIOD = RuleGroupTypeEnum.ACCOUNTING_PERIOD;

        /// <summary>
        /// Rule properties active for the day being processed in CheckLegalRules. They are kept
        /// across days so a group's settings are parsed once for its range rather than once per
        /// day, and the Check methods receive them as arguments.
        /// </summary>
        private static CompanyRuleProperties cr_properties;
        private static WorktimeFrameRuleProperties wf_properties;
        private static WorktimePlanRuleProperties wp_properties;
        private static AccountingPeriodRuleProperties wa_properties;

        /// <summary>
        /// Weekly accumulators used when neither a frame nor an accounting period applies.
        /// CheckLegalRules adds each day into them, CheckWeeklyLegalRules reads them directly, and
        /// they are then zeroed on every "vas" day; real_standby_hours and real_overtime_hours
        /// instead run over the whole call and feed CheckPeriodLegalRules.
        /// </summary>
        private static double real_weekly_hours = 0.0;
        private static double real_weekly_base_hours = 0.0;
        private static double real_standby_hours = 0.0;
        private static double real_overtime_hours = 0.0;
        private static double legal_weekly_hours = 0.0;
        private static double workday_rate = 0.0;
        private static double legal_standby_hours = 0.0;
        private static int real_weekly_rest_days = 0;
        private static int legal_weekly_rest_days = 0;
        private static int standby_onrestday = 0;

        /// <summary>
        /// Frame accumulators used while a frame or accounting period applies. Daily totals are
        /// summed here until the frame's last day or the last loaded day, when CheckFrameLegalRules
        /// reads them.
        /// </summary>
        private static double real_frame_hours = 0.0;
        private static double real_frame_base_hours = 0.0;
        private static double real_frame_weekly_base_hours = 0.0;
        private static double real_frame_standby_hours = 0.0;
        private static int real_frame_rest_days = 0;
        private static int legal_frame_rest_days = 0;
        private static double legal_frame_hours = 0.0;
        private static double legal_frame_standby_hours = 0.0;
        /// <summary>
        /// Rest-day counters per block: real counts come from DayType, legal counts from the
        /// calendar's LegalDayType. They are indexed by the two-week or monthly block number that
        /// CheckLegalRules advances, and they are allocated with fixed lengths at the start of each
        /// call, so the block index must stay below that length.
        /// </summary>
        private static int[] real_rest_day_transfer_2week;
        private static int[] legal_rest_day_transfer_2week;
        private static int[] real_rest_day_transfer_1month;
        private static int[] real_rest_day_transfer_2month;
        private static int[] legal_rest_day_transfer_1month;
        private static int[] legal_rest_day_transfer_2month;
        /// <summary>
        /// Per-frame lists allocated with one slot per frame day: the MU Sundays, the rest gaps
        /// before work, and the month ends without a rest-type Sunday. CheckFrameLegalRules walks
        /// them and skips unfilled slots.
        /// </summary>
        private static System.Array work_onsunday_rest_time;
        private static System.Array rest_time_hours;
        private static System.Array one_sunday_rest48;
        /// <summary>
        /// Two-column string tables of date ranges in DateToString form, with column 0 the start
        /// and column 1 the end. They are filled during the day loop and reported by
        /// CheckPeriodLegalRules, which stops at the first row whose start is null.
        /// </summary>
        private static System.Array too_muchMU = null;
        private static System.Array standby_on_rest_day = null;

        /// <summary>
        /// is_monthly_frame chooses between calendar-month and day-count block boundaries, and
        /// count_MU is the current run of consecutive MU or TL days. The two rule lists hold the
        /// caller's filters, read by the KodoloJ lookups after all checks.
        /// </summary>
        private static bool is_monthly_frame;
        private static int count_MU = 0;
        private static IList<string> allowed_cmp_rules;
        private static IList<string> forbidden_legal_rules;


        #endregion

        #region WpRuleControlManager methods

        /// <summary>
        /// Entry point that checks the plan values of one plan over the edit period and returns a
        /// map from keys such as "code-date" to rule codes. Both period dates must have values,
        /// since .Value is read without a check. usr must be non-null whenever the plan has
        /// PlanFromPlan entries in the window, because usr.BerAzon is read in that branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IDictionary<string, string> CheckLegalRules(ISession session, VTPCultureInfo culture, DateTime? dtEditPeriodStart, DateTime? dtEditPeriodEnd, IList<PlanValue> wp_value, int plan_id, IList<string> allowedCompanyRuleLIst, IList<string> forbiddenLegalRuleLIst, VTPortal.BLL.Entities.User usr)
        {
            // Every static accumulator and cached property is reset first; otherwise totals and
            // rule properties from the previous call would carry into this one.
            cr_properties = null;
            wf_properties = null;
            wp_properties = null;
            wa_properties = null;

            real_weekly_hours = 0.0;
            real_weekly_base_hours = 0.0;
            real_weekly_rest_days = 0;
            legal_weekly_hours = 0.0;
            legal_weekly_rest_days = 0;
            workday_rate = 0.0;
            legal_standby_hours = 0.0;
            real_standby_hours = 0.0;
            real_overtime_hours = 0.0;
            standby_onrestday = 0;

            real_frame_hours = 0.0;
            real_frame_base_hours = 0.0;
            real_frame_weekly_base_hours = 0.0;
            real_frame_standby_hours = 0.0;
            real_frame_rest_days = 0;
            legal_frame_hours = 0.0;
            legal_frame_standby_hours = 0.0;
            legal_frame_rest_days = 0;
            // The block counters are reallocated on every call with fixed sizes: 27 two-week slots
            // and 12 monthly slots, each starting at zero.
            real_rest_day_transfer_2week = new int[27];
            legal_rest_day_transfer_2week = new int[27];
            real_rest_day_transfer_1month = new int[12];
            legal_rest_day_transfer_1month = new int[12];
            real_rest_day_transfer_2month = new int[12];
            legal_rest_day_transfer_2month = new int[12];
            // The per-frame arrays start null, so the day loop allocates them on the first frame
            // day it sees.
            work_onsunday_rest_time = null;
            rest_time_hours = null;
            one_sunday_rest48 = null;
            too_muchMU = null;
            standby_on_rest_day = null;

            // is_monthly_frame defaults to monthly until a frame or accounting period sets it from
            // its own settings.
            is_monthly_frame = true;
            count_MU = 0;

            // Local flags for an MU Saturday followed by an MU Sunday; MU_in_sunday is passed to
            // the daily checks.
            bool MU_in_sunday = false;
            bool is_sat_MU = false;

            // start and end are compact date strings from Helper.DateToString, used for the
            // database lookups. true_start and true_end are the DateTime window actually checked,
            // which templates, rule groups and employment dates narrow or widen below.
            string start = Helper.DateToString(dtEditPeriodStart.Value);
            string end = Helper.DateToString(dtEditPeriodEnd.Value);

            DateTime true_start = dtEditPeriodStart.Value;
            DateTime true_end = dtEditPeriodEnd.Value;

            // day_incrementator and workdayCount track the current week, week_incrementator and
            // twoWeekIndex track the two-week blocks, and restDayPeriodIndex tracks the monthly
            // blocks. The other Index variables are next-free-row cursors into the per-frame and
            // per-call tables.
            int day_incrementator = 0;
            int week_incrementator = 0;
            int twoWeekIndex = 0;
            int workdayCount = 0;
            int restDayPeriodIndex = 0;
            int sundayWorkIndex = 0;
            int restTimeIndex = 0;
            int sundayRest48Index = 0;
            int tooMuchMuIndex = 0;
            int standbyOnRestDayIndex = 0;

            // Dates in 1900 serve as "not yet set" markers. nightBegin's year is tested against
            // 1900 to detect the first standby rest day, and actual_day starts there so the first
            // plan day counts as a new day.
            DateTime nightBegin = Helper.StringToDate("19000101");
            DateTime actual_period_end = Helper.StringToDateTime("19000101000000");
            DateTime calculatedNight = Helper.StringToDateTime("19000101000000");
            DateTime actual_work_start = Helper.StringToDateTime("19000101000000");
            // elozo holds the hours between the last work end and the next work start after rest
            // days, and elozo_dayType holds the previous day's DayType. is_standby_on_rest records
            // whether the current calendar month has had a rest-type Sunday.
            double elozo = 0.0;
            string elozo_dayType = "";
            bool is_standby_on_rest = false;
            DateTime actual_day = Helper.StringToDate("19000101");

            // Result map. Each key joins the returned code with a date or date range, so one code
            // can be reported for several days, and each value is the bare code used by the
            // filters at the end.
            IDictionary<string, string> error_strings = new Dictionary<string, string>();

            IList<RuleGroup> fr_rulegroups = new List<RuleGroup>();
            IList<RuleGroup> pa_rulegroups = new List<RuleGroup>();
            IList<PlanValue> first_plan_value = new List<PlanValue>();
            IList<RuleGroup> pl_rulegroups = new List<RuleGroup>();
            // Stored in statics because IsForbiddenLegalRulesFromKodoloJ and
            // IsAllowedCompanyRulesFromKodoloJ read them. Both lists must be non-null when
            // consulted, since the lookups enumerate them without a check.
            allowed_cmp_rules=allowedCompanyRuleLIst;
            forbidden_legal_rules=forbiddenLegalRuleLIst;
            try
            {
                //itt rendelkeznek-e a naptari tetelek sablonnal
                IList<PlanFromPlan> plan_from_plan_list = WpRuleManager.GetPlanFromPlanListInerval(culture, session, plan_id,
                    Helper.DateToString(dtEditPeriodStart.Value), Helper.DateToString(dtEditPeriodEnd.Value));
                // There are two ways to find rule groups. If the plan has PlanFromPlan template
                // assignments in the window, the frame, accounting and plan groups come from the
                // employee's BerAzon assignments; otherwise they are the groups attached directly
                // to plan_id.
                if (plan_from_plan_list.Count != 0)
                {
                    //plan_from_plan_list-en minden elem-re nezni kell
                    foreach (PlanFromPlan plan_from_plan in plan_from_plan_list)
                    {
                        // Each assignment's validity is clipped to the edit period, and a blank
                        // ValidTo means open-ended, so the edit period's end is kept. For example,
                        // an assignment valid from before the edit start and ending mid-period
                        // yields a window from the edit start to that ValidTo.
                        true_start = Helper.StringToDate(plan_from_plan.ValidFrom);
                        if (true_start < dtEditPeriodStart.Value)
                        {
                            true_start = dtEditPeriodStart.Value;
                        }
                        true_end = dtEditPeriodEnd.Value;
                        if (plan_from_plan.ValidTo.Trim() != "" && Helper.StringToDate(plan_from_plan.ValidTo) < true_end)
                        {
                            true_end = Helper.StringToDate(plan_from_plan.ValidTo);
                        }
                        //A Worktime frame tipusnal ber_azon parameterre is kell keresni
                        foreach (RuleGroup rulegroup in LoadWorktimeFrameGroupByBerAzon(session, culture, true_start, true_end, ref wp_value, ref first_plan_value, ref plan_id, usr.BerAzon))
                        {
                            // Groups accumulate across all assignments. The loader also appends
                            // plan values into first_plan_value through its ref parameter, so
                            // after the loop first_plan_value covers the union of the matched
                            // periods.
                            fr_rulegroups.Add(rulegroup);
                        }

                        //Az Accauntin period tipusnal ber_azon parameterre is kell keresni
                        foreach (RuleGroup rulegroup in LoadAccountingPeriodGroupByBerAzon(session, culture, true_start, true_end, ref wp_value, ref first_plan_value, ref plan_id, usr.BerAzon))
                        {
                            // Works like the frame loader but for accounting periods, appending to
                            // the same first_plan_value. Outside the edit period it skips saved or
                            // template values whose date is already present.
                            pa_rulegroups.Add(rulegroup);
                        }

                        //A Worktime Plan tipusnal a ber_azon parameterre is kell keresni
                        pl_rulegroups = LoadWorktimePlanGroupByBerAzon(session, culture, usr.BerAzon);

                        // When the employee has neither a frame nor an accounting period, values
                        // are gathered from the templates directly. true_start moves to the day
                        // after the last value already collected, so earlier days are not added
                        // twice.
                        if (fr_rulegroups.Count == 0 && pa_rulegroups.Count == 0)
                        {
                            if (first_plan_value.Count > 0)
                            {
                                // Takes the last appended entry as the latest date already
                                // covered.
                                true_start = first_plan_value[first_plan_value.Count - 1].PlanDate.AddDays(1);
                            }

                            // Template values arrive grouped by date, while next_pvalue_list holds
                            // the plan's saved entries for the same window; a saved entry
                            // overrides the template for its date.
                            IDictionary<DateTime, IList<PlanValue>> first_pvalue_list = WpRuleManager.GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan_id, true_start, true_end);
                            IList<PlanValue> next_pvalue_list = WpRuleManager.GetPlanValueListById(session, culture, plan_id, Helper.DateToString(true_start), Helper.DateToString(true_end));
                            //elso sablonjait kell feldolgozni
                            foreach (IList<PlanValue> pplist in first_pvalue_list.Values)
                            {
                                // x counts the entries within one date's group, and only the first
                                // entry (x == 1) is processed. One template entry therefore
                                // decides each date, and the matching edited or saved entries for
                                // that date are then copied in full.
                                int x = 0;
                                foreach (PlanValue pvalue in pplist)
                                {
                                    x++;
                                    if (x < 2)
                                    {
                                        // Inside the edit period the caller's wp_value, the values
                                        // being edited, wins over both saved and template data,
                                        // and every wp_value entry with that date is copied.
                                        if (pvalue.PlanDate <= dtEditPeriodEnd.Value && pvalue.PlanDate >= dtEditPeriodStart.Value)
                                        {
                                            foreach (PlanValue actual_pv in wp_value)
                                            {
                                                if (actual_pv.PlanDate == pvalue.PlanDate)
                                                {
                                                    first_plan_value.Add(actual_pv);
                                                }
                                            }
                                            continue;
                                        }
                                        // Outside the edit period every saved entry with the same
                                        // date is taken. The scan stops at the first later date,
                                        // which assumes next_pvalue_list is ordered by ascending
                                        // PlanDate. The template value itself is used only when no
                                        // saved entry exists for its date.
                                        bool is_nedded = false;
                                        foreach (PlanValue pv in next_pvalue_list)
                                        {
                                            //ha a datum elojonnal itt mar abbahagyom, ha egyenloek akkor beszurom
                                            if (pv.PlanDate > pvalue.PlanDate) break;
                                            if (pv.PlanDate == pvalue.PlanDate)
                                            {
                                                first_plan_value.Add(pv);
                                                is_nedded = true;
                                            }
                                        }
                                        if (is_nedded == false)
                                        {
                                            first_plan_value.Add(pvalue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    //besorolom hogy milyen tipusuak
                    fr_rulegroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, CONST_RULE_GROUP_FRAME, plan_id);
                    // Plan-bound frame groups: every group overlapping the edit period can widen
                    // the window. A group is accepted if either end of the period lies inside the
                    // group or either end of the group lies inside the period, which covers
                    // partial overlap and containment either way.
                    if (fr_rulegroups.Count != 0)
                    {
                        foreach (RuleGroup rulegroup in fr_rulegroups)
                        {
                            if ((dtEditPeriodStart.Value >= rulegroup.ValidFrom && dtEditPeriodStart.Value <= rulegroup.ValidTo) ||
                                (dtEditPeriodEnd.Value >= rulegroup.ValidFrom && dtEditPeriodEnd.Value <= rulegroup.ValidTo) ||
                                ((rulegroup.ValidFrom >= dtEditPeriodStart.Value && rulegroup.ValidFrom <= dtEditPeriodEnd.Value)
                                || (rulegroup.ValidTo >= dtEditPeriodStart.Value && rulegroup.ValidTo <= dtEditPeriodEnd.Value)))
                            {
                                // start moves back to the group's start when the group begins on
                                // or before it, and end becomes the last overlapping group's end.
                                // For an edit period of days 10–20 and a group covering days 1–31
                                // of the same month, the window becomes 1–31, so the whole frame
                                // is validated.
                                if (Helper.StringToDate(start) >= rulegroup.ValidFrom)
                                {
                                    start = Helper.DateToString(rulegroup.ValidFrom);
                                    true_start = rulegroup.ValidFrom;
                                }
                                end = Helper.DateToString(rulegroup.ValidTo.Value);
                                true_end = rulegroup.ValidTo.Value;
                            }
                        }
                        // This branch loads only saved entries; the caller's wp_value is used
                        // later, and only if nothing was found.
                        first_plan_value = WpRuleManager.GetPlanValueListById(session, culture, plan_id, start, end);
                    }
                    // Accounting periods widen start and end the same way. When both kinds exist,
                    // this second load replaces first_plan_value, using the window as widened by
                    // both loops.
                    pa_rulegroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, CONST_RULE_GROUP_ACCPERIOD, plan_id);
                    if (pa_rulegroups.Count != 0)
                    {
                        foreach (RuleGroup rulegroup in pa_rulegroups)
                        {
                            if ((dtEditPeriodStart.Value >= rulegroup.ValidFrom && dtEditPeriodStart.Value <= rulegroup.ValidTo) ||
                                (dtEditPeriodEnd.Value >= rulegroup.ValidFrom && dtEditPeriodEnd.Value <= rulegroup.ValidTo) ||
                                ((rulegroup.ValidFrom >= dtEditPeriodStart.Value && rulegroup.ValidFrom <= dtEditPeriodEnd.Value)
                                || (rulegroup.ValidTo >= dtEditPeriodStart.Value && rulegroup.ValidTo <= dtEditPeriodEnd.Value)))
                            {
                                if (Helper.StringToDate(start) >= rulegroup.ValidFrom)
                                {
                                    start = Helper.DateToString(rulegroup.ValidFrom);
                                    true_start = rulegroup.ValidFrom;
                                }
                                end = Helper.DateToString(rulegroup.ValidTo.Value);
                                true_end = rulegroup.ValidTo.Value;
                            }
                        }
                        first_plan_value = WpRuleManager.GetPlanValueListById(session, culture, plan_id, start, end);
                    }
                    // These are the plan's own plan groups; the day loop matches them by
                    // ValidFromTemp and ValidToTemp.
                    pl_rulegroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, CONST_RULE_GROUP_PLAN, plan_id);
                }

                // The window is narrowed to the employment. A later DisplayBelepesDatuma raises
                // true_start and start, and a non-blank Kilepes earlier than true_end lowers the
                // end; the dots of the display dates are removed before parsing.
                if (usr != null)
                {
                    DateTime joined = Helper.StringToDate(usr.DisplayBelepesDatuma.Replace(".", ""));

                    if (joined > true_start)
                    {
                        true_start = joined;
                        start = Helper.DateToString(joined);
                    }
                    if (usr.Kilepes.Trim() != "")
                    {
                        DateTime leftJob = Helper.StringToDate(usr.Kilepes.Replace(".", ""));

                        if (leftJob < true_end)
                        {
                            true_end = leftJob;
                            end = Helper.DateToString(leftJob);
                        }
                    }
                }

                // Once values exist, start and end are reset to the first and last collected
                // entries, so the holiday calendar below covers exactly the loaded days, even
                // where these lie outside the employment-narrowed window.
                if (first_plan_value.Count > 0)
                {
                    start = Helper.DateToString(first_plan_value[0].PlanDate);
                    end = Helper.DateToString(first_plan_value[first_plan_value.Count - 1].PlanDate);
                }


                // All company groups are loaded whatever the plan. holiday_list supplies each
                // day's LegalDayType in FillWrapperPlanValue.
                IList<RuleGroup> c_rulegroups = WpRuleManager.GetRuleGroupListByType(session, culture, CONST_RULE_GROUP_COMPANY);
                IList<DAL.Entities.OpusNaptar> holiday_list = PortalHolidayManager.GetNaptarList(session, start, end);
                // Falls back to the caller's edited values when no saved or template entries were
                // found, so the check still runs on the edited values alone.
                if (first_plan_value == null || first_plan_value.Count == 0)
                {
                    first_plan_value = wp_value;
                }

                // A copy is sorted so first_plan_value keeps its own order. FillWrapperPlanValue
                // merges consecutive entries with the same date, so same-day entries must be
                // adjacent and in start order.
                List<PlanValue> ordered_first_plan_value = new List<PlanValue>();

                foreach (PlanValue pv in first_plan_value)
                {
                    ordered_first_plan_value.Add(pv);
                }

                ordered_first_plan_value.Sort
                (
                    delegate(PlanValue p1, PlanValue p2)
                    {
                        // Orders by date, then by StartWork compared as strings; with zero-padded
                        // times, "08:00" sorts before "14:00".
                        int i = p1.PlanDate.CompareTo(p2.PlanDate);
                        if (i == 0)
                        {
                            return p1.StartWork.CompareTo(p2.StartWork);
                        }
                        return i;
                    }
                );

                // is_frame is passed as false. The result holds one WrapperPlanValue per run of
                // equal dates, with that run's hours summed.
                IList<WrapperPlanValue> wrapper_plan = FillWrapperPlanValue(ordered_first_plan_value, culture, holiday_list, false);

                // lastDate is the final loaded day, or today when there are no values. The frame
                // branch treats it like a frame end, so a frame cut off by the window is still
                // checked.
                DateTime lastDate = DateTime.Today;

                if (wrapper_plan.Count > 0)
                {
                    lastDate = wrapper_plan[wrapper_plan.Count - 1].PlanDate;
                }

                foreach (WrapperPlanValue plan in wrapper_plan)
                {
                    var actual_day_value = plan.PlanDate;
                    // is_sat_MU is set by an MU Saturday, kept through the following Sunday, and
                    // cleared by any other weekday. MU_in_sunday is true only for an MU Sunday
                    // directly after an MU Saturday: MU Saturday then MU Sunday gives true, while
                    // SZ Saturday then MU Sunday gives false.
                    if (plan.DayTypeDisplay.ToString() == "MU" && plan.PlanDate.DayOfWeek == DayOfWeek.Saturday)
                    {
                        is_sat_MU = true;
                    }
                    else if (plan.PlanDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        is_sat_MU = false;
                    }

                    if (plan.DayTypeDisplay.ToString() == "MU" && plan.PlanDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        if (is_sat_MU == true)
                        {
                            MU_in_sunday = true;
                        }
                        else
                        {
                            MU_in_sunday = false;
                        }
                    }
                    else
                    {
                        MU_in_sunday = false;
                    }

                    // Company properties come from the first group whose validity covers the day.
                    // On the first match they are built and kept. After that, a matching group
                    // replaces them only while the cached range still covers the day and starts on
                    // a different date than that group.
                    foreach (RuleGroup c_rulegroup in c_rulegroups)
                    {
                        if (c_rulegroup.ValidFrom <= actual_day_value && c_rulegroup.ValidTo >= actual_day_value)
                        {
                            if (cr_properties == null)
                            {
                                cr_properties = FillCompanyRule(c_rulegroup.RuleSettingsList, c_rulegroup.ValidFrom, c_rulegroup.ValidTo);
                                break;
                            }

                            if (cr_properties.CRBegin <= actual_day_value && cr_properties.CREnd >= actual_day_value && cr_properties.CRBegin != c_rulegroup.ValidFrom)
                            {
                                cr_properties = FillCompanyRule(c_rulegroup.RuleSettingsList, c_rulegroup.ValidFrom, c_rulegroup.ValidTo);
                            }
                            break;
                        }
                    }

                    // Frame properties follow the same pattern, but each non-matching group met
                    // before a match clears wf_properties, so a day outside every frame ends with
                    // null. With frames for days 1–10 and 11–20, day 15 clears the cache at the
                    // first frame and rebuilds it from the second.
                    foreach (RuleGroup fr_rulegroup in fr_rulegroups)
                    {
                        if (fr_rulegroup.ValidFrom <= actual_day_value && fr_rulegroup.ValidTo >= actual_day_value)
                        {
                            if (wf_properties == null)
                            {
                                wf_properties = FillWorktimeFrameRule(fr_rulegroup.RuleSettingsList, fr_rulegroup.ValidFrom, fr_rulegroup.ValidTo);
                                break;
                            }

                            if (wf_properties.WFBegin <= actual_day_value && wf_properties.WFEnd >= actual_day_value && wf_properties.WFBegin != fr_rulegroup.ValidFrom)
                            {
                                wf_properties = FillWorktimeFrameRule(fr_rulegroup.RuleSettingsList, fr_rulegroup.ValidFrom, fr_rulegroup.ValidTo);
                            }
                            break;
                        }

                        wf_properties = null;
                    }

                    // Accounting-period properties use the same clear-on-miss search. When both
                    // frame and accounting properties are set, the frame values take precedence in
                    // the branch below.
                    foreach (RuleGroup pa_rulegroup in pa_rulegroups)
                    {
                        if (pa_rulegroup.ValidFrom <= actual_day_value && pa_rulegroup.ValidTo >= actual_day_value)
                        {
                            if (wa_properties == null)
                            {
                                wa_properties = FillAccountingPeriodRule(pa_rulegroup.RuleSettingsList, pa_rulegroup.ValidFrom, pa_rulegroup.ValidTo);
                                break;
                            }

                            if (wa_properties.APBegin <= actual_day_value && wa_properties.APEnd >= actual_day_value && wa_properties.APBegin != pa_rulegroup.ValidFrom)
                            {
                                wa_properties = FillAccountingPeriodRule(pa_rulegroup.RuleSettingsList, pa_rulegroup.ValidFrom, pa_rulegroup.ValidTo);
                            }
                            break;
                        }

                        wa_properties = null;
                    }

                    // Plan properties are matched on the temporary range set by the loaders. A
                    // cached set that covers the day is kept; otherwise the first covering group
                    // replaces it. A day covered by no group keeps the previous properties.
                    foreach (RuleGroup pl_rulegroup in pl_rulegroups)
                    {
                        if (pl_rulegroup.ValidFromTemp <= actual_day_value && pl_rulegroup.ValidToTemp >= actual_day_value)
                        {
                            if (wp_properties == null)
                            {
                                wp_properties = FillWorktimPlanRule(pl_rulegroup.RuleSettingsList, pl_rulegroup.ValidFromTemp, pl_rulegroup.ValidToTemp);
                                break;
                            }

                            if (wp_properties.PRBegin <= actual_day_value && wp_properties.PREnd >= actual_day_value) break;

                            wp_properties = FillWorktimPlanRule(pl_rulegroup.RuleSettingsList, pl_rulegroup.ValidFromTemp, pl_rulegroup.ValidToTemp);
                            break;
                        }
                    }

                    // Without plan properties no check can run, so the call returns at once. The
                    // result holds an error for that day plus whatever was already collected, and
                    // it skips the period checks and the final filtering.
                    if (wp_properties == null)
                    {
                        error_strings.Add(plan.DateDisplay + " - A dolgozóhoz nincs sablon vagy szabálykészlet rendelve!","0001");
                        return error_strings;
                    }

                    // The daily checks run for every day, in frame mode or not. cr_properties must
                    // be set, because the checks read its fields, so a company group has to cover
                    // every processed day.
                    foreach (KeyValuePair<string, string> ck in CheckDailyLegalRules(cr_properties, wf_properties, wp_properties, plan, MU_in_sunday))
                    {
                        error_strings.Add(ck.Key, ck.Value);
                    }

                    // Weekly mode applies when neither a frame nor an accounting period covers the
                    // day.
                    if (wf_properties == null && wa_properties == null)
                    {
                        // Counts distinct dates and legal MU days for the workday rate; the
                        // comparison with actual_day keeps a repeated date from being counted
                        // twice.
                        if (plan.PlanDate != actual_day)
                        {
                            day_incrementator++;
                        }

                        if (plan.LegalDayType == "MU" && plan.PlanDate != actual_day)
                        {
                            workdayCount++;
                        }
                        // Real weekly hours include base, overtime and compensation hours.
                        // real_weekly_base_hours keeps base hours only, for the contractual
                        // comparison.
                        real_weekly_hours += plan.BaseHoursSum + plan.OvertimeSum + plan.CompensateSum;
                        real_weekly_base_hours += plan.BaseHoursSum;
                        // Legal weekly hours grow only on calendar MU days. Under DAILY contracts
                        // they grow by the daily hours; otherwise by a fifth of the weekly hours,
                        // so 40 weekly hours give 8 per legal MU day.
                        if (wp_properties.PRContractualWorkingHours == ContractualWorkingHoursEnum.DAILY)
                        {
                            if (plan.LegalDayType == "MU")
                            {
                                legal_weekly_hours += wp_properties.PRDailyWorkingHours;
                            }
                        }
                        else
                        {
                            if (plan.LegalDayType == "MU")
                            {
                                legal_weekly_hours += wp_properties.PRWeeklyWorkingHours / 5;
                            }
                        }
                        // SZ, PI, SF and PF all count as rest days, counted once from the planned
                        // DayType and once from the calendar's LegalDayType.
                        if (plan.DayType == "SZ" || plan.DayType == "PI" || plan.DayType == "SF" || plan.DayType == "PF")
                            real_weekly_rest_days++;
                        if (plan.LegalDayType == "SZ" || plan.LegalDayType == "PI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
                            legal_weekly_rest_days++;

                        // The "vas" display day closes a week. A week with fewer than seven
                        // counted days gets a rate of legal MU days over five: a window starting
                        // on a Friday with one legal MU day before that Sunday gives 0.2, and full
                        // weeks get 1.0. The counters are then zeroed, and days after the last
                        // "vas" day are never weekly-checked.
                        if (plan.DayOfWeekDisplay.ToString() == "vas")
                        {
                            if (day_incrementator < 7)
                            {
                                workday_rate = workdayCount / 5.0;
                            }
                            else
                            {
                                workday_rate = 1.0;
                            }
                            foreach (KeyValuePair<string, string> ck in CheckWeeklyLegalRules(cr_properties, wf_properties, wp_properties, plan, workday_rate))
                            {
                                error_strings.Add(ck.Key, ck.Value);
                            }
                            real_weekly_hours = 0.0;
                            real_weekly_base_hours = 0.0;
                            legal_weekly_hours = 0.0;
                            real_weekly_rest_days = 0;
                            legal_weekly_rest_days = 0;
                            workdayCount = 0;
                            day_incrementator = 0;
                        }
                    }
                    else
                    {
                        // Frame mode sums the hours per frame. Standby hours are added here too,
                        // but they are reset only at the start of each call. Legal frame hours
                        // always use the daily hours per calendar MU day, whatever the contract
                        // type.
                        real_frame_hours += plan.BaseHoursSum + plan.OvertimeSum + plan.CompensateSum;
                        real_frame_base_hours += plan.BaseHoursSum;
                        real_frame_standby_hours += plan.StandByHours;

                        if (plan.LegalDayType == "MU")
                        {
                            legal_frame_hours += wp_properties.PRDailyWorkingHours;
                        }

                        if (plan.DayType == "SZ" || plan.DayType == "PI" || plan.DayType == "SF" || plan.DayType == "PF")
                            real_frame_rest_days++;
                        if (plan.LegalDayType == "SZ" || plan.LegalDayType == "PI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
                            legal_frame_rest_days++;

                        // The frame settings are copied into locals from the frame properties when
                        // present, otherwise from the accounting period, so the block logic below
                        // works for both.
                        double WFEnd = 0.0;

                        string WFRestDayMerge, WFVacationType, WFRestingTimeType;

                        double WFPeriodInDays;
                        double WFPeriodInWeeks;
                        double WFPeriodInMonths;

                        DateTime ruleFrameBegin;
                        DateTime ruleFrameEnd;

                        bool monthlyFrame;

                        if (wf_properties != null)
                        {
                            // WFEnd holds the frame length in weeks, not an end date. A frame
                            // whose begin and end are 27 days apart gives 27 / 7 ≈ 3.86, which
                            // later divides the frame's base hours.
                            WFEnd = (wf_properties.WFEnd.Value - wf_properties.WFBegin.Value).TotalDays / 7;
                            WFRestDayMerge = wf_properties.WFRestDayMerge.ToString();
                            WFVacationType = wf_properties.WFVacationType.ToString();
                            WFRestingTimeType = wf_properties.WFRestingTimeType.ToString();
                            WFPeriodInDays = wf_properties.WFPeriodInDays;
                            WFPeriodInWeeks = wf_properties.WFPeriodInWeeks;
                            WFPeriodInMonths = wf_properties.WFPeriodInMonths;
                            ruleFrameBegin = wf_properties.WFBegin.Value;
                            ruleFrameEnd = wf_properties.WFEnd.Value;
                            monthlyFrame = wf_properties.WFIsMonthlyFrame;
                        }
                        else
                        {                            
                            WFEnd = (wa_properties.APEnd.Value - wa_properties.APBegin.Value).TotalDays / 7;
                            WFRestDayMerge = wa_properties.APRestDayMerge.ToString();
                            WFVacationType = wa_properties.APVacationType.ToString();
                            WFRestingTimeType = wa_properties.APRestingTimeType.ToString();
                            WFPeriodInDays = wa_properties.APPeriodInDays;
                            WFPeriodInWeeks = wa_properties.APPeriodInWeeks;
                            WFPeriodInMonths = wa_properties.APPeriodInMonths;
                            ruleFrameBegin = wa_properties.APBegin.Value;
                            ruleFrameEnd = wa_properties.APEnd.Value;
                            // An accounting period counts as monthly when its length is given in
                            // months. A period in weeks leaves APPeriodInMonths unassigned by
                            // FillAccountingPeriodRule and so is not monthly.
                            if (wa_properties.APPeriodInMonths > 0)
                                monthlyFrame = true;
                            else
                                monthlyFrame = false;
                        }

                        // Stored in the static so the monthly block logic below, and later days,
                        // see the current frame's kind.
                        is_monthly_frame = monthlyFrame;

                        //ket heten atvisz , tizennegy nap, munkanap es 25 munkavgezetti
                        /********************************************************************/
                        if (WFRestDayMerge == "TWO_WEEKS" && WFVacationType == "REST_DAY")
                        {
                            // Two-week blocks: Mondays are counted, and the block index advances
                            // on the Sunday after the second counted Monday. A window starting on
                            // a Wednesday therefore puts that partial week plus the next two full
                            // weeks, 19 days, into block 0.
                            if (plan.PlanDate.DayOfWeek == DayOfWeek.Monday)
                            {
                                week_incrementator++;
                            }

                            if (plan.DayType == "SZ" || plan.DayType == "PI" || plan.DayType == "SF" || plan.DayType == "PF")
                                real_rest_day_transfer_2week[twoWeekIndex]++;
                            if (plan.LegalDayType == "SZ" || plan.LegalDayType == "PI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
                                legal_rest_day_transfer_2week[twoWeekIndex]++;

                            if (plan.PlanDate.DayOfWeek == DayOfWeek.Sunday && week_incrementator == 2)
                            {
                                week_incrementator = 0;
                                twoWeekIndex++;
                            }
                        }
                        /********************************************************************/
                        if (WFRestDayMerge == "ONE_MONTH_BY_CONTRACT" && WFVacationType == "REST_DAY")
                        {
                            // One-month blocks: on the frame's first day, actual_period_end marks
                            // the block start. For monthly frames, a change of calendar month
                            // opens the next block. Otherwise a block closes on the day before the
                            // start's day of month, or after more than 30 days, so a start on the
                            // 15th switches on the 14th of the next month. The switching day's
                            // rest days are already counted in the block it closes.
                            if (plan.PlanDate == ruleFrameBegin)
                            {
                                actual_period_end = ruleFrameBegin;
                            }

                            if (plan.DayType == "SZ" || plan.DayType == "PI" || plan.DayType == "SF" || plan.DayType == "PF")
                                real_rest_day_transfer_1month[restDayPeriodIndex]+=1;
                            if (plan.LegalDayType == "SZ" || plan.LegalDayType == "PI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
                                legal_rest_day_transfer_1month[restDayPeriodIndex]+=1;

                            if ((is_monthly_frame == true && actual_period_end.Month != plan.PlanDate.Month) || (is_monthly_frame == false && (actual_period_end.Day - 1 == plan.PlanDate.Day || (plan.PlanDate - actual_period_end).TotalDays > 30)))
                            {
                                actual_period_end = plan.PlanDate;
                                restDayPeriodIndex++;
                            }

                        }
                        /********************************************************************/

                        if (WFRestDayMerge == "TWO_MONTH_SEASONAL" && WFVacationType == "REST_DAY")
                        {
                            // Two-month seasonal blocks: monthly frames switch at each month
                            // change. Other frames need both the day before the start's day of
                            // month and more than 31 days, and any block longer than 60 days also
                            // closes. With a start on the 10th, the first 9th after about 30 days
                            // fails the test and the switch falls on the 9th about two months in.
                            if (plan.PlanDate == ruleFrameBegin)
                            {
                                actual_period_end = ruleFrameBegin;
                            }

                            if (plan.DayType == "SZ" || plan.DayType == "PI" || plan.DayType == "SF" || plan.DayType == "PF")
                                real_rest_day_transfer_2month[restDayPeriodIndex]+=1;
                            if (plan.LegalDayType == "SZ" || plan.LegalDayType == "PI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
                                legal_rest_day_transfer_2month[restDayPeriodIndex]+=1;

                            if ((is_monthly_frame == true && actual_period_end.Month != plan.PlanDate.Month) || (is_monthly_frame == false && actual_period_end.Day-1 == plan.PlanDate.Day && (plan.PlanDate-actual_period_end).TotalDays > 31))
                            {
                                actual_period_end = plan.PlanDate;
                                restDayPeriodIndex++;
                            }else if ((plan.PlanDate - actual_period_end).TotalDays > 60)
                            {
                                actual_period_end = plan.PlanDate;
                                restDayPeriodIndex++;
                            }
                        }

                        /********************************************************************/
                        if (WFRestingTimeType == "MONTHLY48_WEEK" && WFVacationType == "REST_TIME")
                        {
                            // For MONTHLY48_WEEK rest time, each MU Sunday in the frame is
                            // recorded. The list is reallocated with one slot per frame day at the
                            // frame's first day, and unset slots keep default(DateTime), which
                            // CheckFrameLegalRules skips through its 00010101 test.
                            if (plan.PlanDate == ruleFrameBegin || work_onsunday_rest_time == null)
                            {
                                work_onsunday_rest_time = System.Array.CreateInstance(typeof(DateTime), Convert.ToInt32(WFPeriodInDays));
                                sundayWorkIndex = 0;
                            }
                            if (plan.DayType == "MU" && plan.PlanDate.DayOfWeek == DayOfWeek.Sunday)
                            {
                                work_onsunday_rest_time.SetValue(plan.PlanDate, sundayWorkIndex);
                                sundayWorkIndex++;
                            }
                        }
                        /********************************************************************/
                        if ((WFRestingTimeType == "MONTHLY48_WEEK" || WFRestingTimeType == "MONTHLY48_MONTH" || WFRestingTimeType == "MONTHLY40") && WFVacationType == "REST_TIME")
                        {
                            // For all three rest-time types, each gap between rest days and the
                            // next work is recorded as a string pair, with the hours in column 0
                            // and the date in column 1. On allocation, calculatedNight starts at
                            // the previous day plus this day's FinishWork, as if the day before
                            // had ended at that time.
                            if (plan.PlanDate == ruleFrameBegin || rest_time_hours == null)
                            {
                                rest_time_hours = System.Array.CreateInstance(typeof(string), Convert.ToInt32(WFPeriodInDays),2);
                                restTimeIndex = 0;
                                string yesterday = Helper.DateToString(plan.PlanDate.AddDays(-1));
                                calculatedNight = Helper.StringToDateTime(yesterday + plan.FinishWork.Replace(":", "")+"00");
                            }

                            // A gap is recorded for an MU day that follows a rest-type day. If the
                            // last work ended at 22:00 on a Friday and Monday starts at 06:00
                            // after two rest days, elozo is 56 hours.
                            if (plan.DayType == "MU")
                            {
                                if (elozo_dayType == "PI" || elozo_dayType == "SZ" || elozo_dayType == "PF" || elozo_dayType == "SF")
                                {
                                    actual_work_start = Helper.StringToDateTime(plan.DateDisplay.Replace(".","") + plan.StartWork.Replace(":", "") + "00");
                                    elozo = (actual_work_start - calculatedNight).TotalHours;
                                    rest_time_hours.SetValue(elozo.ToString(),restTimeIndex,0);
                                    rest_time_hours.SetValue(Helper.DateToString(plan.PlanDate),restTimeIndex,1);
                                    restTimeIndex++;
                                }
                            }

                            // This update must follow the gap calculation above, which needs the
                            // previous work end. Shifts whose start is later than their finish end
                            // on the next calendar day, so a 19:33–02:00 shift sets the end to
                            // 02:00 on the following day.
                            if (plan.DayType == "MU")
                            {
                                //Ha a kezdes utan jon a befejezes, de mindketto egy napra esik -> pl.: 19:33 -2:00
                                if (Helper.StringToTime(plan.StartWork) > Helper.StringToTime(plan.FinishWork))
                                {
                                    string tommorow = Helper.DateToString(plan.PlanDate.AddDays(1));
                                    calculatedNight = Helper.StringToDateTime(tommorow + plan.FinishWork.Replace(":", "")+"00");
                                }
                                else
                                {
                                    calculatedNight = Helper.StringToDateTime(plan.DateDisplay.Replace(".", "") + plan.FinishWork.Replace(":", "") + "00");
                                }
                            }
                            // The day type is stored after both uses, so the next day compares
                            // against this one.
                            elozo_dayType = plan.DayType;
                        }

                        // one_sunday_rest48 is rebuilt at each frame start. is_standby_on_rest is
                        // cleared at each month start and set by any rest-type Sunday. On a
                        // month's last day, unless the frame began later in that same month, a
                        // month with a rest-type Sunday stores the sentinel date, and a month
                        // without one stores its last date, which CheckFrameLegalRules then
                        // reports.
                        if (plan.PlanDate == ruleFrameBegin || one_sunday_rest48 == null)
                        {
                            is_standby_on_rest = false;
                            one_sunday_rest48 = System.Array.CreateInstance(typeof(DateTime), Convert.ToInt32(WFPeriodInDays));
                            sundayRest48Index = 0;
                        }
                        if (plan.PlanDate.Day == 1)
                        {
                            is_standby_on_rest = false;
                        }
                        if ((plan.DayType == "PI" || plan.DayType == "SZ" || plan.DayType == "SF" || plan.DayType == "PF")
                            && plan.PlanDate.DayOfWeek == DayOfWeek.Sunday)
                        {
                            is_standby_on_rest = true;
                        }
                        if (plan.PlanDate.AddDays(1).Day == 1)
                        {
                            if (ruleFrameBegin.Month != plan.PlanDate.Month || ruleFrameBegin.Day <= 1)
                            {
                                if (is_standby_on_rest == true)
                                {
                                    one_sunday_rest48.SetValue(Helper.StringToDate("00010101"),sundayRest48Index);
                                }
                                else
                                {
                                    one_sunday_rest48.SetValue(plan.PlanDate, sundayRest48Index);
                                }
                                is_standby_on_rest = false;
                                sundayRest48Index++;
                            }
                        }

                        // On the frame's last day, or the last loaded day, the frame totals are
                        // checked. The legal standby figure is 42 hours per frame week or 168 per
                        // frame month, so a three-month frame gives 504.
                        if (plan.PlanDate == ruleFrameEnd || plan.PlanDate == lastDate)
                        {
                            //kiszamolom a keretido ora idotartamat ami alapjan a tobbi szabalyt megjelolom
                            if (!is_monthly_frame)
                            {
                                legal_frame_standby_hours = WFPeriodInWeeks * 42;
                            }
                            else
                            {
                                legal_frame_standby_hours = WFPeriodInMonths * 168;
                            }

                            // Average weekly base hours over the frame: 160 base hours across a
                            // four-week frame gives 40. A frame whose begin and end coincide makes
                            // WFEnd zero, and the double division then yields Infinity or NaN
                            // instead of throwing.
                            real_frame_weekly_base_hours = real_frame_base_hours / WFEnd;

                            foreach (KeyValuePair<string, string> ck in CheckFrameLegalRules(cr_properties, wf_properties, wa_properties, wp_properties, plan))
                            {
                                error_strings.Add(ck.Key, ck.Value);
                            }
                            // Only these totals restart for the next frame.
                            // real_frame_standby_hours, the block counters and the per-frame lists
                            // are reset at their own points or at the next call.
                            real_frame_hours = 0.0;
                            legal_frame_hours = 0.0;
                            real_frame_base_hours = 0.0;
                            real_frame_rest_days = 0;
                            legal_frame_rest_days = 0;
                        }
                    }

                    //Mivel itt figyelem hanyszor volt egymas utan munka a torvenynek megfeleloen, 
                    //es csakis ezen pont vegen derul ki hogy mennyi volt a konkret eset
                    if (too_muchMU == null)
                    {
                        // Created once per call with 52 rows of start/end pairs; recording more
                        // than 52 runs would exceed the table and throw IndexOutOfRangeException.
                        too_muchMU = System.Array.CreateInstance(typeof(string), 52, 2);
                    }
                    // Counts consecutive MU or TL days without an absence. When the run ends on
                    // another kind of day, a run longer than six is stored from PlanDate minus the
                    // count up to that day: seven MU days followed by SZ on day 8 give a count of
                    // 7 and the range day 1 to day 8. A run still open at true_end is stored only
                    // if it already exceeds six.
                    if (plan.PlanDate != actual_day)
                    {
                        if ((plan.DayType == "MU" || plan.DayType == "TL") && plan.PlanDate <= true_end && string.IsNullOrWhiteSpace(plan.AbsenceTypeDisplay))
                        {
                            count_MU++;

                            if (plan.PlanDate == true_end)
                            {
                                if (count_MU > 6)
                                {
                                    too_muchMU.SetValue(Helper.DateToString(plan.PlanDate.AddDays(-count_MU)), tooMuchMuIndex, 0);
                                    too_muchMU.SetValue(Helper.DateToString(plan.PlanDate), tooMuchMuIndex, 1);
                                    tooMuchMuIndex++;
                                    count_MU = 0;
                                }
                            }
                        }
                        else
                        {
                            if (count_MU > 6)
                            {
                                too_muchMU.SetValue(Helper.DateToString(plan.PlanDate.AddDays(-count_MU)), tooMuchMuIndex, 0);
                                too_muchMU.SetValue(Helper.DateToString(plan.PlanDate), tooMuchMuIndex, 1);
                                tooMuchMuIndex++;
                            }
                            count_MU = 0;
                        }
                    }

                    // Standby on rest-type days is counted per calendar month. The first such day
                    // sets nightBegin and allocates the table. When a later one falls in a
                    // different month from the previous one, a month with more than four is stored
                    // as the range from that previous day to this one, and the count restarts at
                    // zero without counting this day. Five such days in one month followed by one
                    // in the next record one range.
                    if (plan.DayType == "PI" || plan.DayType == "SZ" || plan.DayType == "PF" || plan.DayType == "SF")
                    {
                        if (plan.IsOnStandBy == true)
                        {
                            if (nightBegin.Year == 1900)
                            {
                                nightBegin = plan.PlanDate;
                                standby_on_rest_day = System.Array.CreateInstance(typeof(string), 52, 2);
                            }
                            if (nightBegin.Month != plan.PlanDate.Month)
                            {
                                if (standby_onrestday > 4)
                                {
                                    standby_on_rest_day.SetValue(Helper.DateToString(nightBegin), standbyOnRestDayIndex, 0);
                                    standby_on_rest_day.SetValue(Helper.DateToString(plan.PlanDate), standbyOnRestDayIndex, 1);
                                    standbyOnRestDayIndex++;
                                }
                                standby_onrestday = 0;
                            }
                            else
                            {
                                standby_onrestday++;
                            }
                            nightBegin = plan.PlanDate;
                        }
                    }

                    // Whole-call totals, read by CheckPeriodLegalRules after the loop.
                    real_overtime_hours += plan.OvertimeSum;
                    real_standby_hours += plan.StandByHours;
                    //utolso ciklusomban beallitom az aktualis datumot es elmentem az oszlopot
                    actual_day = plan.PlanDate;
                }

                // The period checks run once, with the properties of the last processed day.
                foreach (KeyValuePair<string, string> pk in CheckPeriodLegalRules(cr_properties, wf_properties, wp_properties))
                {
                    error_strings.Add(pk.Key, pk.Value);
                }

                // Keys are collected first and removed afterwards, because removing from a
                // Dictionary while enumerating it throws InvalidOperationException.
                IList<string> delete_rules = new List<string>();
                foreach (KeyValuePair<string, string> ek in error_strings)
                {
                    // The test uses the value, which is the bare code: a forbidden code is
                    // dropped, and so is a company code that is not in the allowed list.
                    if (IsForbiddenLegalRulesFromKodoloJ(ek.Value)||!IsAllowedCompanyRulesFromKodoloJ(ek.Value))
                    {
                        delete_rules.Add(ek.Key);
                    }
                }

                foreach (string s1 in delete_rules)
                {
                    error_strings.Remove(s1);
                }

                if (error_strings == null)
                {
                    error_strings.Add("NO_ERROR", "0");
                }

                return error_strings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// company szabalykeszletet tolti be a fejlecadatok ellenorzesehez 
        /// </summary>
        /// <returns></returns>
        private static CompanyRuleProperties FillCompanyRule(VtpList<RuleSettings> rulegroupList, DateTime? rule_start, DateTime? rule_end)
        {
            // Builds a lookup from each setting's ControlName to its ValueNumber, keeping the
            // first value when names repeat, then reads fixed control names from it. A missing
            // name yields null from the Hashtable: calling ToString() on it throws
            // NullReferenceException, while Convert.ToInt16 turns it into 0.
            CompanyRuleProperties cr_value = new CompanyRuleProperties();
            Hashtable t = new Hashtable();
            foreach (RuleSettings item in rulegroupList)
            {
                if (!t.Contains(item.RuleValue.WpRule.ControlName))
                {
                    t.Add(item.RuleValue.WpRule.ControlName, item.RuleValue.ValueNumber);
                }
            }

            cr_value.CRBegin = rule_start;
            cr_value.CREnd = rule_end;
            // Checkbox settings use "0" for false and any other value for true.
            cr_value.CRCollectiveAgreementExpires = (t["chkCollectiveAgreementExpires"].ToString() == "0") ? false : true;
            // A blank date setting becomes the 00010101 sentinel date.
            cr_value.CRCollectiveAgreementExpiresDate = (t["dtCollectiveAgreementExpiresDate"].ToString().Trim() == "") ? Helper.StringToDate("00010101") : Helper.StringToDate(t["dtCollectiveAgreementExpiresDate"].ToString());
            // Enum settings are read with Enum.Parse, which accepts a member name or numeric
            // string and throws ArgumentException on an empty or unknown value; a missing setting
            // becomes an empty string through Convert.ToString.
            cr_value.CRCollectiveAgreementExpiresMethod = (CollectiveAgreementExpiresMethodEnum)(Enum.Parse(typeof(CollectiveAgreementExpiresMethodEnum), System.Convert.ToString(t["listCollectiveAgreementExpiresMethod"])));
            cr_value.CRCollectiveAgreementIs = (t["chkCollectiveAgreementIs"].ToString() == "0") ? false : true;
            // The Int16 conversions throw OverflowException for values outside the Int16 range and
            // FormatException for non-numeric text.
            cr_value.CRDayBeforeGrantingTheSubject = Convert.ToInt16(t["txtDayBeforeGrantingTheSubject"]);
            cr_value.CRkHolidayInOperation = (t["chkHolidayInOperation"].ToString() == "0") ? false : true;
            cr_value.CROrderedAnnualNumberOfHours = Convert.ToInt16(t["txtOrderedAnnualNumberOfHours"]);
            cr_value.CRRedirecHosting = Convert.ToInt16(t["txtRedirecHosting"]);
            cr_value.CRRedirecHostingMaxDay = Convert.ToInt16(t["txtRedirecHostingMaxDay"]);
            cr_value.CRRelevantPeriodPriorTo = Convert.ToInt16(t["txtRelevantPeriodPriorTo"]);
            cr_value.CRSundayIsWorking = (t["chkSundayIsWorking"].ToString() == "0") ? false : true;

            return cr_value;
        }

        /// <summary>
        /// worktime frame szabalykeszletet tolti be
        /// </summary>
        /// <returns></returns>
        private static WorktimeFrameRuleProperties FillWorktimeFrameRule(VtpList<RuleSettings> rulegroupList, DateTime? rule_start, DateTime? rule_end)
        {
            // Frame settings use the same first-value-wins lookup as FillCompanyRule. Begin and
            // end come from the rule group, and the CheckLegalRules loop compares them with each
            // day.
            WorktimeFrameRuleProperties wframe_value = new WorktimeFrameRuleProperties();
            Hashtable t = new Hashtable();
            foreach (RuleSettings item in rulegroupList)
            {

                if (!t.Contains(item.RuleValue.WpRule.ControlName))
                {
                    t.Add(item.RuleValue.WpRule.ControlName, item.RuleValue.ValueNumber);
                }
            }

            wframe_value.WFBegin = rule_start;
            wframe_value.WFEnd = rule_end;
            wframe_value.WFDowntimeAccount = (t["chkDowntimeAccount"].ToString() == "0") ? false : true;
            wframe_value.WFDurationOfAbsence = (DurationOfAbsenceEnum)(Enum.Parse(typeof(DurationOfAbsenceEnum), System.Convert.ToString(t["listDurationOfAbsence"])));
            wframe_value.WFFrameNotInterrupted = (t["chkFrameNotInterrupted"].ToString() == "0") ? false : true;
            wframe_value.WFRestDayMerge = (RestDayMergeEnum)(Enum.Parse(typeof(RestDayMergeEnum), System.Convert.ToString(t["listRestDayMerge"])));
            wframe_value.WFRestingTimeType = (RestingTimeTypeEnum)(Enum.Parse(typeof(RestingTimeTypeEnum), System.Convert.ToString(t["listRestingTimeType"])));
            wframe_value.WFScopeOfDuty = (ScopeOfDutyEnum)(Enum.Parse(typeof(ScopeOfDutyEnum), System.Convert.ToString(t["listScopeOfDuty"])));
            wframe_value.WFShiftType = (ShiftDefinitionEnum)(Enum.Parse(typeof(ShiftDefinitionEnum), System.Convert.ToString(t["listShiftType"])));
            wframe_value.WFVacationType = (VacationTypeEnum)(Enum.Parse(typeof(VacationTypeEnum), System.Convert.ToString(t["listVacationType"])));
            wframe_value.WFIncludeWorktimeBreak = (t["chkIncludeWorktimeBreak"].ToString() == "0") ? false : true;

            wframe_value.WFAbsenceFromAssignement = (t["chkAbsenceFromAssignement"].ToString() == "0") ? false : true;
            return wframe_value;
        }

        /// <summary>
        /// elszamolasi idoszak szabalykeszletet tolti be
        /// </summary>
        /// <returns></returns>
        public static AccountingPeriodRuleProperties FillAccountingPeriodRule(VtpList<RuleSettings> rulegroupList, DateTime? rule_start, DateTime? rule_end)
        {
            // Unlike the other Fill methods, this one adds every setting directly, so a repeated
            // ControlName makes Hashtable.Add throw ArgumentException.
            AccountingPeriodRuleProperties waccounting_value = new AccountingPeriodRuleProperties();
            Hashtable t = new Hashtable();
            foreach (RuleSettings item in rulegroupList)
            {
                t.Add(item.RuleValue.WpRule.ControlName, item.RuleValue.ValueNumber);
            }

            waccounting_value.APBegin = rule_start;
            waccounting_value.APEnd = rule_end;
            waccounting_value.APDowntimeAccount = (t["chkAccountingDowntimeAccount"].ToString() == "0") ? false : true;
            waccounting_value.APDurationOfAbsence = (DurationOfAbsenceEnum)(Enum.Parse(typeof(DurationOfAbsenceEnum), System.Convert.ToString(t["listAccountingDurationOfAbsence"])));
            waccounting_value.APRestDayMerge = (RestDayMergeEnum)(Enum.Parse(typeof(RestDayMergeEnum), System.Convert.ToString(t["listAccountingRestDayMerge"])));
            waccounting_value.APRestingTimeType = (RestingTimeTypeEnum)(Enum.Parse(typeof(RestingTimeTypeEnum), System.Convert.ToString(t["listAccountingRestingTimeType"])));
            waccounting_value.APScopeOfDuty = (ScopeOfDutyEnum)(Enum.Parse(typeof(ScopeOfDutyEnum), System.Convert.ToString(t["listAccountingScopeOfDuty"])));
            waccounting_value.APShiftType = (ShiftDefinitionEnum)(Enum.Parse(typeof(ShiftDefinitionEnum), System.Convert.ToString(t["listAccountingShiftType"])));
            waccounting_value.APVacationType = (VacationTypeEnum)(Enum.Parse(typeof(VacationTypeEnum), System.Convert.ToString(t["listAccountingVacationType"])));
            // Period type "1" puts the length into APPeriodInWeeks, and any other type puts it
            // into APPeriodInMonths, so only one of the two is assigned. CheckLegalRules treats
            // the period as monthly when the months value is positive. For example, type "1" with
            // txtAccountingPeriod "4" gives four weeks and a non-monthly period.
            waccounting_value.APTypeOfPeriod = (t["listAccountingPeriodType"].ToString() == "0" ? "0" : "1");
            if (waccounting_value.APTypeOfPeriod == "1")
            {
                // Convert.ToInt32 on the string throws FormatException if the setting is not an
                // integer.
                waccounting_value.APPeriodInWeeks = Convert.ToInt32(t["txtAccountingPeriod"].ToString());
            }
            else
            {
                waccounting_value.APPeriodInMonths = Convert.ToInt32(t["txtAccountingPeriod"].ToString());
            }
            waccounting_value.APAbsenceFromAssignement = (t["chkAccountingAbsenceFromAssignement"].ToString() == "0") ? false : true;
            return waccounting_value;
        }

        /// <summary>
        /// worktime plan szabalykeszletet tolti be
        /// </summary>
        /// <returns></returns>
        public static WorktimePlanRuleProperties FillWorktimPlanRule(VtpList<RuleSettings> rulegroupList, DateTime? rule_start, DateTime? rule_end)
        {
            // Plan settings use the same first-value-wins lookup. The resulting begin and end are
            // the temporary validity range used to match days in CheckLegalRules.
            WorktimePlanRuleProperties wplan_value = new WorktimePlanRuleProperties();
            Hashtable t = new Hashtable();
            foreach (RuleSettings item in rulegroupList)
            {
                if (!t.Contains(item.RuleValue.WpRule.ControlName))
                {
                    t.Add(item.RuleValue.WpRule.ControlName, item.RuleValue.ValueNumber);
                }
            }

            wplan_value.PRBegin = rule_start;
            wplan_value.PREnd = rule_end;
            wplan_value.PRBreaksCount = (t["chkBreaksCount"].ToString() == "0") ? false : true;
            wplan_value.PRContractualWorkingHours = (ContractualWorkingHoursEnum)(Enum.Parse(typeof(ContractualWorkingHoursEnum), System.Convert.ToString(t["listContractualWorkingHours"])));
            // The numeric hour settings become doubles. DAILY contracts use PRDailyWorkingHours
            // for the weekly legal hours, and other contracts use PRWeeklyWorkingHours divided by
            // five.
            wplan_value.PRDailyWorkingHours = Convert.ToDouble(t["txtDailyWorkingHours"]);
            wplan_value.PRExtra300HoursOfWork = (t["chkExtra300HoursOfWork"].ToString() == "0") ? false : true;
            wplan_value.PRExtraWork = (t["chkExtraWork"].ToString() == "0") ? false : true;
            wplan_value.PRFemaleChildAnAge = (t["chkFemaleChildAnAge"].ToString() == "0") ? false : true;
            wplan_value.PRHarmfulFactors = (t["chkHarmfulFactors"].ToString() == "0") ? false : true;
            wplan_value.PRPartTimeHoursOfWorkLess4Hours = (t["chkPartTimeHoursOfWorkLess4Hours"].ToString() == "0") ? false : true;
            wplan_value.PRPregnantWoman = (t["chkPregnantWoman"].ToString() == "0") ? false : true;
            wplan_value.PRRestDayPerMonthConsolidation = (t["chkRestDayPerMonthConsolidation"].ToString() == "0") ? false : true;
            wplan_value.PRScopeOfDuty = (ScopeOfDutyEnum)(Enum.Parse(typeof(ScopeOfDutyEnum), System.Convert.ToString(t["listScopeOfDutyWorktimePlan"])));
            wplan_value.PRSeasonalRestDayPer2Month = (t["chkSeasonalRestDayPer2Month"].ToString() == "0") ? false : true;
            wplan_value.PRShiftType = (ShiftDefinitionEnum)(Enum.Parse(typeof(ShiftDefinitionEnum), System.Convert.ToString(t["listShiftTypeWorktimePlan"])));
            wplan_value.PRSingleParent = (t["chkSingleParent"].ToString() == "0") ? false : true;
            wplan_value.PRSplitTimeWork = (t["chkSplitTimeWork"].ToString() == "0") ? false : true;
            wplan_value.PRUnequalWork = (t["chkUnequalWork"].ToString() == "0") ? false : true;
            wplan_value.PRUniqueManWithAChildAge = (t["chkUniqueManWithAChildAge"].ToString() == "0") ? false : true;
            wplan_value.PRWeeklyRestDayConsolidation = (t["chkWeeklyRestDayConsolidation"].ToString() == "0") ? false : true;
            wplan_value.PRWeeklyWorkingHours = Convert.ToDouble(t["txtWeeklyWorkingHours"]);
            wplan_value.PRWorkingDayDefinition = (WorkingDayDefinitionEnum)(Enum.Parse(typeof(WorkingDayDefinitionEnum), System.Convert.ToString(t["listWorkingDayDefinition"])));
            wplan_value.PRWorktimeType = (WorktimeTypeEnum)(Enum.Parse(typeof(WorktimeTypeEnum), System.Convert.ToString(t["listWorktimeType"])));
            wplan_value.PRYoung = (t["chkYoung"].ToString() == "0") ? false : true;
            return wplan_value;
        }

        /// <summary>
        /// a naptari teteleket napokra osszesitve tolti be az ellenorzeshez
        /// </summary>
        /// <returns></returns>
        private static IList<WrapperPlanValue> FillWrapperPlanValue(IList<PlanValue> planValueList, VTPCultureInfo culture, IList<OpusNaptar> naptar, bool is_frame)
        {
            // Merges sorted plan values into one WrapperPlanValue per date. The first value of a
            // date opens a wrapper, and later values of the same date add their hours and may
            // extend FinishWork. The input must be ordered by date, since a date seen again after
            // another date opens a second wrapper. RestHours is the time from the previous value's
            // work end to the start of the day's first value.
            IList<WrapperPlanValue> wrapper_plan_list = new List<WrapperPlanValue>();
            // wplan persists across iterations so that same-date values merge into the wrapper
            // created for the first one.
            WrapperPlanValue wplan = new WrapperPlanValue();
            // pvalue_date holds the previous value's date, and its sentinel start makes the first
            // value open a wrapper. last_date is the end of the previous value's work, and
            // helper_date is the copy used for RestHours.
            DateTime pvalue_date = Helper.StringToDateTime("00010101");
            DateTime last_date = Helper.StringToDateTime("00010101");
            DateTime helper_date = Helper.StringToDateTime("00010101");
            string new_pvalue_start;
            string new_pvalue_end;
            DateTime planValue_date;
            List<OpusNaptar> local_naptar = new List<OpusNaptar>();

            // A List copy of the calendar allows FindAll with a predicate.
            foreach (OpusNaptar opusnaptar in naptar) local_naptar.Add(opusnaptar);

            foreach (PlanValue pvalue in planValueList)
            {
                // Colons are stripped from the times, and a blank time becomes "0000".
                new_pvalue_start = pvalue.StartWork.Replace(":", "").Trim() == "" ? "0000" : pvalue.StartWork.Replace(":", "").Trim();
                new_pvalue_end = pvalue.FinishWork.Replace(":", "").Trim() == "" ? "0000" : pvalue.FinishWork.Replace(":", "").Trim();
                // A value with both times "0000" is treated as starting at midnight of the next
                // day. A rest day after work that ended at 22:00 the day before therefore gets
                // RestHours of 26.
                planValue_date = Helper.StringToDateTime(pvalue.DateDisplay.Replace(".", "") + new_pvalue_start + "00");
                if (new_pvalue_start == "0000" && new_pvalue_end == "0000")
                    planValue_date = planValue_date.AddDays(1);

                // For the first value (IndexOf 0), last_date is set one day before its start, so
                // the first day's RestHours is 24.
                if (planValueList.IndexOf(pvalue) == 0)
                {
                    helper_date = last_date = planValue_date.AddDays(-1);
                }
                // The work type is parsed again from its string form so its name can be compared
                // below.
                PlanWorkTypeEnum actual_work = (PlanWorkTypeEnum)(Enum.Parse(typeof(PlanWorkTypeEnum), pvalue.WorkType.ToString()));

                // A new date opens a wrapper. helper_date takes the previous value's work end
                // before last_date is overwritten at the end of this iteration.
                if (pvalue.PlanDate != pvalue_date)
                {
                    helper_date = last_date;
                    wplan = new WrapperPlanValue();
                    wplan.Culture = culture;
                    wplan.PlanDate = pvalue.PlanDate;
                    wplan.DayType = pvalue.DayType;
                    wplan.ShiftType = pvalue.ShiftType;
                    wplan.WorkType = pvalue.WorkType;
                    wplan.StartWork = new_pvalue_start;
                    wplan.FinishWork = new_pvalue_end;
                    wplan.AbsenceTypeDisplay = pvalue.AbsenceTypeDisplay;
                    wplan.BaseHoursSum = Convert.ToDouble(pvalue.BaseHoursDisplay);
                    wplan.OvertimeSum = Convert.ToDouble(pvalue.OvertimeDisplay);
                    wplan.CompensateSum = Convert.ToDouble(pvalue.CompensateDisplay);
                    wplan.WorktimeBreakSum = Convert.ToDouble(pvalue.WorktimeBreakDisplay);
                    wplan.IsWorktimeFrame = true;
                    wplan.IsOnDuty = (actual_work.ToString() == "DUTY") ? true : false;
                    wplan.IsOnStandBy = (actual_work.ToString() == "STANDBY") ? true : false;
                    // RestHours runs from the previous work end to this start: a previous shift
                    // ending at 22:00 and this one starting at 06:00 gives 8.
                    wplan.RestHours = (planValue_date - helper_date).TotalHours;

                    // Standby that crosses midnight wraps around: 22:00 to 06:00 gives 24 − 16 = 8
                    // hours; otherwise the result is finish minus start.
                    if (actual_work.ToString() == "STANDBY")
                    {
                        if (Helper.StringToTime(new_pvalue_start) > Helper.StringToTime(new_pvalue_end))
                        {
                            wplan.StandByHours = 24 - (Helper.StringToTime(new_pvalue_start) - Helper.StringToTime(new_pvalue_end)).TotalHours;
                        }
                        else
                        {
                            wplan.StandByHours = (Helper.StringToTime(new_pvalue_end) - Helper.StringToTime(new_pvalue_start)).TotalHours;
                        }
                    }

                    // The legal day type comes from the holiday calendar entry with the same date
                    // string. With several entries the last one wins, and with none LegalDayType
                    // keeps the wrapper's default.
                    foreach (OpusNaptar day in local_naptar.FindAll(n => n.Datum == Helper.DateToString(pvalue.PlanDate)))
                    {
                        wplan.LegalDayType = day.DayType.ToString();
                    }
                    wrapper_plan_list.Add(wplan);
                }
                else
                {
                    // A further value on the same date adds its hours to the wrapper.
                    wplan.BaseHoursSum += Convert.ToDouble(pvalue.BaseHoursDisplay);
                    wplan.OvertimeSum += Convert.ToDouble(pvalue.OvertimeDisplay);
                    wplan.CompensateSum += Convert.ToDouble(pvalue.CompensateDisplay);
                    wplan.WorktimeBreakSum += Convert.ToDouble(pvalue.WorktimeBreakDisplay);

                    if (actual_work.ToString() == "SHARED")
                    {
                        // For SHARED values the break is this start minus the wrapper's current
                        // FinishWork, so 08:00–12:00 followed by a start at 16:00 gives 4 hours.
                        // It is computed before FinishWork is extended.
                        wplan.SharedRestHours = (Helper.StringToTime(pvalue.StartWork) - Helper.StringToTime(wplan.FinishWork)).TotalHours;
                    }

                    if (actual_work.ToString() == "WORK_TIME" || actual_work.ToString() == "WORKING_OFF" || actual_work.ToString() == "DUTY" || actual_work.ToString() == "SHARED")
                    {
                        // Working types extend the wrapper's end to this value's finish; standby
                        // does not.
                        wplan.FinishWork = pvalue.FinishWork;
                    }
                    if (actual_work.ToString() == "DUTY")
                    {
                        wplan.IsOnDuty = true;
                    }
                    // Same-day standby is added with the same midnight wrap.
                    if (actual_work.ToString() == "STANDBY")
                    {
                        wplan.IsOnStandBy = true;
                        if (Helper.StringToTime(pvalue.StartWork) > Helper.StringToTime(pvalue.FinishWork))
                        {
                            wplan.StandByHours += 24 - (Helper.StringToTime(new_pvalue_start) - Helper.StringToTime(new_pvalue_end)).TotalHours;
                        }
                        else
                        {
                            wplan.StandByHours += (Helper.StringToTime(new_pvalue_end) - Helper.StringToTime(new_pvalue_start)).TotalHours;
                        }
                    }
                }

                // Remembers this date to decide whether the next value opens a new wrapper.
                pvalue_date = pvalue.PlanDate;

                //a legutolso workframe intervallum számítása miatt nem jo a lastdate,
                //hanem a pvalue(planValueList) akt datumjabol kell felepiteni
                if (actual_work.ToString() == "WORK_TIME" || actual_work.ToString() == "WORKING_OFF" || actual_work.ToString() == "DUTY" || actual_work.ToString() == "SHARED")
                {
                    // Working values set last_date to their finish, on the next calendar day when
                    // the shift crosses midnight. Other types set it to midnight at the start of
                    // their date, so rest before the following work is measured from there.
                    if (Helper.StringToTime(pvalue.StartWork) > Helper.StringToTime(pvalue.FinishWork))
                    {
                        last_date = Helper.StringToDateTime(pvalue.DateDisplay.Replace(".", "") + new_pvalue_end + "00");
                        last_date = last_date.AddDays(1);
                    }
                    else
                    {
                        last_date = Helper.StringToDateTime(pvalue.DateDisplay.Replace(".", "") + new_pvalue_end + "00");
                    }
                }
                else
                {
                    last_date = Helper.StringToDateTime(pvalue.DateDisplay.Replace(".", "") + "000000");
                }

            }

            return wrapper_plan_list;
        }

        /// <summary>
        /// Runs the per-day rules. The controller implementation is chosen by comparing the day
        /// with a fixed cut-over date, and ALTERNATIVE scope skips all checks. Each check returns a
        /// code or an empty string, and each non-empty code is stored under "code-date" with the
        /// code as its value. crp and wpp must be non-null, while wrp may be null and only sets the
        /// frame flag.
        /// </summary>
        private static IDictionary<string, string> CheckDailyLegalRules(CompanyRuleProperties crp, WorktimeFrameRuleProperties wrp, WorktimePlanRuleProperties wpp, WrapperPlanValue plan, bool is_sunday_MU)
        {
            IDictionary<string, string> formattedValues = new Dictionary<string, string>();
            IRulesLawController _legalRulesControlleer;
            if (plan.PlanDate >= Helper.StringToDate("20120701"))
            {
                _legalRulesControlleer = new RulesLawController2012();
            }
            else
            {
                _legalRulesControlleer = new RulesLawController();
            }
            string plan_date = Helper.DateToStringDisplay(plan.PlanDate);


            // A null AbsenceTypeDisplay also differs from "", so it counts as an absence here.
            bool var_AbsenceTypeDisplay = (plan.AbsenceTypeDisplay != "") ? true : false;
            double var_BaseHoursSum = plan.BaseHoursSum;
            double var_BaseHoursSum1 = plan.OvertimeSum;
            double var_BaseHoursSum2 = plan.CompensateSum;
            // var_BaseHoursSum3 is base plus overtime hours, without compensation.
            double var_BaseHoursSum3 = var_BaseHoursSum + var_BaseHoursSum1;
            double var_RestHours = plan.RestHours;
            double var_WFWeeklyWorkingHours = wpp.PRWeeklyWorkingHours;
            double var_WFDailyWorkingHours = wpp.PRDailyWorkingHours;
            double var_WorktimeBreakSum = plan.WorktimeBreakSum;
            double var_SharedRestHours = plan.SharedRestHours;
            DayTypeEnum var_DayType = plan.DayTypeDisplay;
            DayTypeEnum var_LegalDayType = plan.LegalDayTypeDisplay;
            ShiftTypeEnum var_ShiftType = plan.ShiftDisplay;
            PlanWorkTypeEnum var_WorkType = plan.TypeDisplay;

            ScopeOfDutyEnum var_ScopeOfDuty = wpp.PRScopeOfDuty;
            ShiftDefinitionEnum var_ShiftDefinition = wpp.PRShiftType;
            WorktimeTypeEnum var_PRWorktimeType = wpp.PRWorktimeType;
            ContractualWorkingHoursEnum var_PRContractualWorkingHour = wpp.PRContractualWorkingHours;
            // These two inputs are false on every call.
            bool var_ChangeOverTime = false;
            bool var_ChangeDayToFreeDays = false;
            bool var_PRHarmfulFactors = wpp.PRHarmfulFactors;
            bool var_CRYoungerPeopleAlways = wpp.PRYoung;
            bool var_PRPartTimeHoursOfWorkLess4Hours = wpp.PRPartTimeHoursOfWorkLess4Hours;
            bool var_CRSundayIsWorking = crp.CRSundayIsWorking;
            bool var_CRHolidayInOperation = crp.CRkHolidayInOperation;
            bool var_isWorktimeFrame = (wrp != null ? true : false);
            bool var_isHoliday = false;
            bool var_BaseHoursSum1bigger_than_zero = (var_BaseHoursSum1 > 0 ? true : false);
            bool var_PRPregnantWoman = wpp.PRPregnantWoman;
            bool var_PRFemaleChildAnAge = wpp.PRFemaleChildAnAge;
            bool var_PRUniqueManWithAChildAge = wpp.PRUniqueManWithAChildAge;

            bool var_PRExtraWork = wpp.PRExtraWork;
            bool var_PRSingleParent = wpp.PRSingleParent;
            bool var_isOnDuty = plan.IsOnDuty;
            bool isOnStandBy = plan.IsOnStandBy;
            bool var_CRCollectiveAgreementIs = crp.CRCollectiveAgreementIs;

            bool var_CRContractualWorkingHours = var_PRContractualWorkingHour == ContractualWorkingHoursEnum.DAILY ? true : false;
            bool var_BreakCount = wpp.PRBreaksCount;
            bool var_IsSunday = plan.PlanDate.DayOfWeek == DayOfWeek.Sunday ? true : false;
            bool var_IsMU = plan.DayTypeDisplay.ToString() == "MU" ? true : false;
            bool var_PRPregnantToYear3 = wpp.PRPregnantToYear3;
            bool var_PRSingleToYear3 = wpp.PRSingleToYear3;
            bool var_PRSingleParentFrom3To4 = wpp.PRSingleParentFrom3To4;

            // FI, SF and PF calendar days count as holidays; PI and SZ do not.
            if (plan.LegalDayType == "FI" || plan.LegalDayType == "SF" || plan.LegalDayType == "PF")
            {
                var_isHoliday = true;
            }

            if (var_ScopeOfDuty == ScopeOfDutyEnum.ALTERNATIVE)
            {
                return formattedValues;
            }
            // Each line below assigns the check's result and adds it only when non-empty, so a day
            // with no violations adds nothing.
            string cssClass;

            if ((cssClass = _legalRulesControlleer.Date1(var_PRPartTimeHoursOfWorkLess4Hours, var_ChangeOverTime, var_DayType, var_AbsenceTypeDisplay, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date2(var_ScopeOfDuty, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date3(var_CRYoungerPeopleAlways, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date4(var_PRHarmfulFactors, var_ShiftType, var_ChangeDayToFreeDays, 8)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date5(var_PRHarmfulFactors, wpp.PRYoung, wpp.PRScopeOfDuty, var_ChangeDayToFreeDays, var_BaseHoursSum3)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date6(var_PRPartTimeHoursOfWorkLess4Hours, var_ChangeOverTime, var_DayType, var_AbsenceTypeDisplay, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date7(var_ScopeOfDuty, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date8(var_CRYoungerPeopleAlways, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date9(var_PRHarmfulFactors, var_ShiftType, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date10(var_PRHarmfulFactors, var_CRYoungerPeopleAlways, var_ScopeOfDuty, var_ChangeDayToFreeDays, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date11(var_ScopeOfDuty, var_ShiftDefinition, var_PRWorktimeType, var_WFWeeklyWorkingHours, var_CRSundayIsWorking, var_IsSunday, var_DayType, var_isWorktimeFrame)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date12(var_ScopeOfDuty, var_ShiftDefinition, var_PRWorktimeType, var_WFWeeklyWorkingHours, var_CRSundayIsWorking, is_sunday_MU, var_isWorktimeFrame)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date13(var_ScopeOfDuty, var_ShiftDefinition, var_CRHolidayInOperation, var_isHoliday, var_DayType)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date14(var_BaseHoursSum1bigger_than_zero, var_PRHarmfulFactors, var_PRPregnantWoman, var_PRFemaleChildAnAge, var_PRUniqueManWithAChildAge)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date14(var_BaseHoursSum1bigger_than_zero, var_PRHarmfulFactors, var_PRPregnantToYear3, var_PRSingleToYear3)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date15(var_BaseHoursSum1bigger_than_zero, var_PRExtraWork, var_PRSingleParent)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date16(var_BaseHoursSum1bigger_than_zero, var_ScopeOfDuty, var_CRHolidayInOperation, var_isHoliday)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date17(var_isOnDuty, var_PRHarmfulFactors, var_PRPregnantWoman, var_PRFemaleChildAnAge, var_PRUniqueManWithAChildAge)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date17(var_isOnDuty, var_PRHarmfulFactors, var_PRPregnantToYear3, var_PRSingleToYear3)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date19(var_ScopeOfDuty, var_ShiftDefinition, var_CRCollectiveAgreementIs, var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date19(var_ScopeOfDuty, var_ShiftDefinition, var_PRWorktimeType, var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date20(var_ScopeOfDuty, var_ShiftDefinition, var_CRCollectiveAgreementIs, var_CRYoungerPeopleAlways, var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date20(var_ScopeOfDuty, var_ShiftDefinition, var_PRWorktimeType, var_CRYoungerPeopleAlways, var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date21(var_CRYoungerPeopleAlways, var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date22(var_CRContractualWorkingHours, var_WFDailyWorkingHours, var_BaseHoursSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date23(var_ScopeOfDuty, var_ShiftDefinition, var_CRHolidayInOperation, var_LegalDayType, var_DayType)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date24(var_BreakCount, var_WorktimeBreakSum)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date25(var_ScopeOfDuty, is_sunday_MU)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date26(var_WorkType, var_SharedRestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Date27(var_isOnDuty, true, var_PRSingleParentFrom3To4)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Company_Date19(var_RestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.Company_Date26(var_WorkType, var_SharedRestHours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);

            return formattedValues;
        }

        /// <summary>
        /// Runs the weekly rules at the end of each week in non-frame mode, reading the static
        /// weekly totals, so it must be called before CheckLegalRules zeros them. The controller is
        /// chosen by the plan properties' begin date; a null PRBegin compares as false and selects
        /// RulesLawController.
        /// </summary>
        private static IDictionary<string, string> CheckWeeklyLegalRules(CompanyRuleProperties crp, WorktimeFrameRuleProperties wrp, WorktimePlanRuleProperties wpp, WrapperPlanValue plan, double day_rate)
        {
            string plan_date = Helper.DateToStringDisplay(plan.PlanDate);
            double var_WFWeeklyWorkingHours = wpp.PRWeeklyWorkingHours;
            double var_WFDailyWorkingHours = wpp.PRDailyWorkingHours;
            ScopeOfDutyEnum var_ScopeOfDuty = wpp.PRScopeOfDuty;
            ShiftDefinitionEnum var_ShiftDefinition = wpp.PRShiftType;
            WorktimeTypeEnum var_PRWorktimeType = wpp.PRWorktimeType;
            ContractualWorkingHoursEnum var_PRContractualWorkingHour = wpp.PRContractualWorkingHours;
            bool var_PRHarmfulFactors = wpp.PRHarmfulFactors;
            bool var_CRYoungerPeopleAlways = wpp.PRYoung;
            bool var_PRPartTimeHoursOfWorkLess4Hours = wpp.PRPartTimeHoursOfWorkLess4Hours;
            bool var_CRSundayIsWorking = crp.CRSundayIsWorking;
            bool var_CRHolidayInOperation = crp.CRkHolidayInOperation;
            bool var_PRPregnantWoman = wpp.PRPregnantWoman;
            bool var_PRFemaleChildAnAge = wpp.PRFemaleChildAnAge;
            bool var_PRUniqueManWithAChildAge = wpp.PRUniqueManWithAChildAge;
            bool var_PRExtraWork = wpp.PRExtraWork;
            bool var_PRSingleParent = wpp.PRSingleParent;
            bool var_CRCollectiveAgreementIs = crp.CRCollectiveAgreementIs;
            bool var_CRContractualWorkingHours = var_PRContractualWorkingHour == ContractualWorkingHoursEnum.DAILY ? true : false;
            bool var_BreakCount = wpp.PRBreaksCount;
            IDictionary<string, string> formattedValues = new Dictionary<string, string>();

            IRulesLawController _legalRulesControlleer;
            if (wpp.PRBegin >= Helper.StringToDate("20120701"))
            {
                _legalRulesControlleer = new RulesLawController2012();
            }
            else
            {
                _legalRulesControlleer = new RulesLawController();
            }

            if (var_ScopeOfDuty == ScopeOfDutyEnum.ALTERNATIVE) return formattedValues;

            string cssClass;
            // Results are keyed by the closing day, and day_rate is passed through for partial
            // weeks. PeriodNoFrame5 receives true for non-DAILY contracts.
            if ((cssClass = _legalRulesControlleer.PeriodNoFrame1(var_ScopeOfDuty, false, real_weekly_hours, day_rate)) != "") formattedValues.Add(cssClass + "-" + plan_date,cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodNoFrame2(var_ScopeOfDuty, false, real_weekly_hours, day_rate)) != "") formattedValues.Add(cssClass + "-" + plan_date,cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodNoFrame4(false, real_weekly_rest_days, legal_weekly_rest_days)) != "") formattedValues.Add(cssClass + "-" + plan_date,cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodNoFrame5((var_CRContractualWorkingHours == false), legal_weekly_hours, real_weekly_base_hours, false, day_rate)) != "") formattedValues.Add(cssClass + "-" + plan_date,cssClass);
            return formattedValues;
        }

        /// <summary>
        /// Runs the frame rules at a frame's end, reading the static frame totals and block arrays.
        /// Settings come from the frame when wrp is non-null, otherwise from the accounting period,
        /// so at least one must be set; CheckLegalRules calls this only in frame mode, where that
        /// holds.
        /// </summary>
        private static IDictionary<string, string> CheckFrameLegalRules(CompanyRuleProperties crp, WorktimeFrameRuleProperties wrp, AccountingPeriodRuleProperties wap, WorktimePlanRuleProperties wpp, WrapperPlanValue plan)
        {
            string plan_date = Helper.DateToStringDisplay(plan.PlanDate);
            double var_WFWeeklyWorkingHours = wpp.PRWeeklyWorkingHours;
            double var_WFDailyWorkingHours = wpp.PRDailyWorkingHours;
            double var_wfstandbyhours=0.0;
            // wfstandby is the period length in weeks and divides the summed rest hours below. For
            // a month-based accounting period it is the weeks field, which
            // FillAccountingPeriodRule leaves unassigned.
            double wfstandby = (wrp == null)?wap.APPeriodInWeeks:wrp.WFPeriodInWeeks;
            ScopeOfDutyEnum var_ScopeOfDuty = wpp.PRScopeOfDuty;
            ShiftDefinitionEnum var_ShiftDefinition = wpp.PRShiftType;
            WorktimeTypeEnum var_PRWorktimeType = wpp.PRWorktimeType;
            ContractualWorkingHoursEnum var_PRContractualWorkingHour = wpp.PRContractualWorkingHours;
            RestDayMergeEnum var_WFRestDayMerge = wrp == null?wap.APRestDayMerge:wrp.WFRestDayMerge;
            RestingTimeTypeEnum var_WFRestingTimeType = wrp == null?wap.APRestingTimeType:wrp.WFRestingTimeType;
            VacationTypeEnum var_WFVacationType = wrp == null?wap.APVacationType:wrp.WFVacationType;
            bool var_PRHarmfulFactors = wpp.PRHarmfulFactors;
            bool var_CRYoungerPeopleAlways = wpp.PRYoung;
            bool var_PRPartTimeHoursOfWorkLess4Hours = wpp.PRPartTimeHoursOfWorkLess4Hours;
            bool var_CRSundayIsWorking = crp.CRSundayIsWorking;
            bool var_CRHolidayInOperation = crp.CRkHolidayInOperation;
            bool var_PRPregnantWoman = wpp.PRPregnantWoman;
            bool var_PRFemaleChildAnAge = wpp.PRFemaleChildAnAge;
            bool var_PRUniqueManWithAChildAge = wpp.PRUniqueManWithAChildAge;
            bool var_PRExtraWork = wpp.PRExtraWork;
            bool var_PRSingleParent = wpp.PRSingleParent;
            bool var_CRCollectiveAgreementIs = crp.CRCollectiveAgreementIs;
            bool var_CRContractualWorkingHours = var_PRContractualWorkingHour == ContractualWorkingHoursEnum.DAILY ? true : false;
            bool var_BreakCount = wpp.PRBreaksCount;
            bool alapszabaly = wpp.PRRestDayPerMonthConsolidation;
            bool Felevent3es = wpp.PRSeasonalRestDayPer2Month;
            string rulecontrollerIDStart;
            string rulecontrollerIDEnd;
            // The frame's begin and end as date strings. They name the frame-wide results, and the
            // begin date selects the controller.
            if (wrp != null)
            {
                rulecontrollerIDStart = Helper.DateToString(wrp.WFBegin.Value);
            }
            else
            {
                rulecontrollerIDStart = Helper.DateToString(wap.APBegin.Value);
            }
            if (wrp != null)
            {
                rulecontrollerIDEnd = Helper.DateToString(wrp.WFEnd.Value);
            }
            else
            {
                rulecontrollerIDEnd = Helper.DateToString(wap.APEnd.Value);
            }
            IDictionary<string, string> formattedValues = new Dictionary<string, string>();
            IRulesLawController _legalRulesControlleer;
            if (Helper.StringToDate(rulecontrollerIDStart) >= Helper.StringToDate("20120701"))
            {
                _legalRulesControlleer = new RulesLawController2012();
            }
            else
            {
                _legalRulesControlleer = new RulesLawController();
            }
            if (var_ScopeOfDuty == ScopeOfDutyEnum.ALTERNATIVE) return formattedValues;

            string cssClass;
            if ((cssClass = _legalRulesControlleer.PeriodFrame1(var_ScopeOfDuty, true, real_frame_weekly_base_hours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodFrame2(var_ScopeOfDuty, true, real_frame_weekly_base_hours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodFrame3(true, real_frame_standby_hours, legal_frame_standby_hours)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            // The indexer assignment keeps a single entry per code for the two-week blocks, even
            // when several blocks return that code, since all blocks share the same key.
            if (real_rest_day_transfer_2week != null)
            {
                for (int i = 0; i < real_rest_day_transfer_2week.Length - 1; i++)
                {
                    if (var_WFRestDayMerge.ToString() == "TWO_WEEKS")
                    {
                    if ((cssClass = _legalRulesControlleer.PeriodFrame4(var_WFRestDayMerge, true, real_rest_day_transfer_2week[i], legal_rest_day_transfer_2week[i])) != "") formattedValues[cssClass + "-" + plan_date] = cssClass;
                    }
                }
            }
            if (real_rest_day_transfer_1month != null)
            {
                for (int i = 0; i < real_rest_day_transfer_1month.Length - 1; i++)
                {
                    if (var_WFRestDayMerge.ToString() == "ONE_MONTH_BY_CONTRACT")
                    {
                        if ((cssClass = _legalRulesControlleer.PeriodFrame5(var_WFRestDayMerge, true, alapszabaly, real_rest_day_transfer_1month[i], legal_rest_day_transfer_1month[i])) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
                    }
                }
            }
            if (real_rest_day_transfer_2month != null)
            {
                for (int i = 0; i < real_rest_day_transfer_2month.Length - 1; i++)
                {
                    if (var_WFRestDayMerge.ToString() == "TWO_MONTH_SEASONAL")
                    {
                        if ((cssClass = _legalRulesControlleer.PeriodFrame6(var_ScopeOfDuty, var_WFRestDayMerge, true, Felevent3es, real_rest_day_transfer_2month[i], legal_rest_day_transfer_2month[i])) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
                    }
                }
            }
            if ((cssClass = _legalRulesControlleer.PeriodFrame7(var_ScopeOfDuty, var_ShiftDefinition, var_WFRestDayMerge, true, true, real_frame_rest_days, legal_frame_rest_days)) != "") formattedValues.Add(cssClass + "-" + plan_date, cssClass);
            // One result per recorded MU Sunday, keyed by that Sunday rather than by the frame
            // end.
            if (work_onsunday_rest_time != null)
            {
                foreach (DateTime sunday in work_onsunday_rest_time)
                {
                    string sunday_restday = Helper.DateToString(sunday);
                    if (sunday_restday != "00010101")
                    {
                        if ((cssClass = _legalRulesControlleer.PeriodFrame8(var_PRWorktimeType, true, var_WFWeeklyWorkingHours, var_WFVacationType, var_WFRestingTimeType)) != "") formattedValues.Add(cssClass + "-" + sunday_restday, cssClass);
                    }
                }
            }
            if (rest_time_hours != null)
            {
                for (int i = 0; i < rest_time_hours.GetLength(0) - 1; i++)
                {
                    if (rest_time_hours.GetValue(i, 1) != "00010101" && rest_time_hours.GetValue(i, 0) != null)
                    {
                        double iv_for_crosscheck = Convert.ToDouble(rest_time_hours.GetValue(i, 0));
                        if ((cssClass = _legalRulesControlleer.PeriodFrame9(true, var_WFVacationType, var_WFRestingTimeType, iv_for_crosscheck)) != "") formattedValues.Add(cssClass + "-" + rest_time_hours.GetValue(i, 1), cssClass);
                    }
                }
            }
            // Each month end without a rest-type Sunday yields a PeriodFrame10 result here, then
            // PeriodFrame11 and Period6 results in the loops below.
            if (one_sunday_rest48 != null)
            {
                foreach (DateTime sunday in one_sunday_rest48)
                {
                    string sunday_restday = Helper.DateToString(sunday);
                    if (sunday_restday != "00010101")
                    {
                        if ((cssClass = _legalRulesControlleer.PeriodFrame10(var_ScopeOfDuty, var_ShiftDefinition, var_PRWorktimeType, true, var_WFWeeklyWorkingHours, var_WFVacationType, var_WFRestingTimeType, false)) != "") formattedValues.Add(cssClass + "-" + sunday_restday, cssClass);
                    }
                }
            }
            if (one_sunday_rest48 != null)
            {
                foreach (DateTime sunday in one_sunday_rest48)
                {
                    string sunday_restday = Helper.DateToString(sunday);
                    if (sunday_restday != "00010101")
                    {
                        if ((cssClass = _legalRulesControlleer.PeriodFrame11(var_PRWorktimeType, true, var_WFWeeklyWorkingHours, var_WFVacationType, var_WFRestingTimeType, false)) != "") formattedValues.Add(cssClass + "-" + sunday_restday, cssClass);
                    }
                }
            }
            // The second pass over the gaps also sums them. The sum divided by the period weeks is
            // passed to PeriodFrame13, so three gaps of 48 hours over four weeks give 36.
            if (rest_time_hours != null)
            {
                for (int i = 0; i < rest_time_hours.GetLength(0) - 1; i++)
                {
                    if (rest_time_hours.GetValue(i, 1) != "00010101" && rest_time_hours.GetValue(i, 0) != null)
                    {
                        double iv_for_crosscheck = Convert.ToDouble(rest_time_hours.GetValue(i, 0));
                        var_wfstandbyhours += iv_for_crosscheck;
                        if ((cssClass = _legalRulesControlleer.PeriodFrame12(true, var_WFVacationType, var_WFRestingTimeType, iv_for_crosscheck)) != "") formattedValues.Add(cssClass + "-" + rest_time_hours.GetValue(i, 1), cssClass);
                    }
                }
            }
            // Frame-wide results are keyed by the code plus the frame's begin and end strings.
            if ((cssClass = _legalRulesControlleer.PeriodFrame13(true, var_WFVacationType, var_WFRestingTimeType, var_wfstandbyhours/wfstandby)) != "")  formattedValues.Add(cssClass + "-" + rulecontrollerIDStart + "-" + rulecontrollerIDEnd, cssClass);
            if ((cssClass = _legalRulesControlleer.PeriodFrame14(true, var_WFVacationType, legal_frame_rest_days, real_frame_rest_days)) != "") formattedValues.Add(cssClass + "-" + rulecontrollerIDStart + "-" + rulecontrollerIDEnd, cssClass);
            if (one_sunday_rest48 != null)
            {
                foreach (DateTime sunday in one_sunday_rest48)
                {
                    string sunday_restday = Helper.DateToString(sunday);
                    if (sunday_restday != "00010101")
                    {
                        if ((cssClass = _legalRulesControlleer.Period6(false)) != "") formattedValues.Add(cssClass + "-" + sunday_restday, cssClass);
                    }
                }
            }
            return formattedValues;
        }

        /// <summary>
        /// Runs the whole-window rules once after the day loop: stored runs of more than six MU or
        /// TL days, months with more than four standby rest days, total overtime against the
        /// ordered annual hours, and total standby hours. The first two key their results by the
        /// stored ranges, while the totals use the bare code as key.
        /// </summary>
        private static IDictionary<string, string> CheckPeriodLegalRules(CompanyRuleProperties crp, WorktimeFrameRuleProperties wrp, WorktimePlanRuleProperties wpp)
        {
            double var_WFWeeklyWorkingHours = wpp.PRWeeklyWorkingHours;
            double var_WFDailyWorkingHours = wpp.PRDailyWorkingHours;
            ScopeOfDutyEnum var_ScopeOfDuty = wpp.PRScopeOfDuty;
            ShiftDefinitionEnum var_ShiftDefinition = wpp.PRShiftType;
            WorktimeTypeEnum var_PRWorktimeType = wpp.PRWorktimeType;
            ContractualWorkingHoursEnum var_PRContractualWorkingHour = wpp.PRContractualWorkingHours;
            bool var_PRHarmfulFactors = wpp.PRHarmfulFactors;
            bool var_CRYoungerPeopleAlways = wpp.PRYoung;
            bool var_PRPartTimeHoursOfWorkLess4Hours = wpp.PRPartTimeHoursOfWorkLess4Hours;
            bool var_CRSundayIsWorking = crp.CRSundayIsWorking;
            bool var_CRHolidayInOperation = crp.CRkHolidayInOperation;
            bool var_PRPregnantWoman = wpp.PRPregnantWoman;
            bool var_PRFemaleChildAnAge = wpp.PRFemaleChildAnAge;
            bool var_PRUniqueManWithAChildAge = wpp.PRUniqueManWithAChildAge;
            bool var_PRExtraWork = wpp.PRExtraWork;
            bool var_PRSingleParent = wpp.PRSingleParent;
            bool var_CRCollectiveAgreementIs = crp.CRCollectiveAgreementIs;
            bool var_CRContractualWorkingHours = var_PRContractualWorkingHour == ContractualWorkingHoursEnum.DAILY ? true : false;
            bool var_BreakCount = wpp.PRBreaksCount;
            bool alapszabaly = wpp.PRRestDayPerMonthConsolidation;
            bool Felevent3es = wpp.PRSeasonalRestDayPer2Month;
            double var_NyiloraKeretosszeg = crp.CROrderedAnnualNumberOfHours;
            IDictionary<string, string> formattedValues = new Dictionary<string, string>();
            IRulesLawController _legalRulesControlleer;
            if (wpp.PRBegin >= Helper.StringToDate("20120701"))
            {
                _legalRulesControlleer = new RulesLawController2012();
            }
            else
            {
                _legalRulesControlleer = new RulesLawController();
            }
            if (var_ScopeOfDuty == ScopeOfDutyEnum.ALTERNATIVE) return formattedValues;

            string cssClass;
            if (too_muchMU != null)
            {
                // Stops at the first row without a start, which is the first unfilled row.
                for (int i = 0; i < too_muchMU.GetLength(0) - 1; i++)
                {
                    if (too_muchMU.GetValue(i, 1) == "00010101" || too_muchMU.GetValue(i, 0) == null) break;
                    if ((cssClass = _legalRulesControlleer.Period1(var_ScopeOfDuty, var_ShiftDefinition, false, true)) != "") formattedValues.Add(cssClass + "-" + too_muchMU.GetValue(i, 0) + "-" + too_muchMU.GetValue(i, 1), cssClass);
                    if ((cssClass = _legalRulesControlleer.Company_Period1(var_ScopeOfDuty, var_ShiftDefinition, false, true)) != "") formattedValues.Add(cssClass + "-" + too_muchMU.GetValue(i, 0) + "-" + too_muchMU.GetValue(i, 1), cssClass);
                }
            }
            if (standby_on_rest_day != null)
            {
                for (int i = 0; i < standby_on_rest_day.GetLength(0) - 1; i++)
                {
                    if (standby_on_rest_day.GetValue(i, 1) == "19000101" || standby_on_rest_day.GetValue(i, 0) == null) break;
                    if ((cssClass = _legalRulesControlleer.Period2(true, true)) != "") formattedValues.Add(cssClass + "-" + standby_on_rest_day.GetValue(i, 0) + "-" + standby_on_rest_day.GetValue(i, 1), cssClass);
                }
            }
            // CROrderedAnnualNumberOfHours is compared with overtime summed over the loaded
            // window.
            if ((cssClass = _legalRulesControlleer.Period3(var_NyiloraKeretosszeg, real_overtime_hours)) != "") formattedValues.Add(cssClass, cssClass);
            if ((cssClass = _legalRulesControlleer.Period4(false, real_standby_hours)) != "") formattedValues.Add(cssClass, cssClass);

            return formattedValues;
        }

        #endregion

        #region Tomb Methods

        /// <summary>
        /// Matches a code exactly, including case, against the forbidden list and returns true on
        /// the first hit.
        /// </summary>
        private static bool IsForbiddenLegalRulesFromKodoloJ(string rule)
        {
            foreach (string forbid in forbidden_legal_rules)
            {
                if (rule == forbid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Codes without the CMP substring always pass. A code containing it passes only if it is
        /// listed exactly, so "CMP12" is dropped unless the allowed list contains "CMP12".
        /// </summary>
        private static bool IsAllowedCompanyRulesFromKodoloJ(string rule)
        {
            if (!rule.Contains("CMP")){
                return true;
            }
            foreach (string allow in allowed_cmp_rules)
            {
                if (rule == allow)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// visszaadja, hogy a mai napon ervenyes company szabalykeszlet szerint
        /// hany nappal elore kell a beosztast kozolni
        /// </summary>
        public static int GetDaysAssignmentOpeningEnabled(ISession session, VTPCultureInfo culture)
        {
            // Returns CRRelevantPeriodPriorTo from the first company group valid now, comparing
            // the group's range with the current date and time. With no such group it returns 7.
            DateTime valid_from = DateTime.Now;
            IList<RuleGroup> c_rulegroups = WpRuleManager.GetRuleGroupListByType(session, culture, CONST_RULE_GROUP_COMPANY);

            foreach (RuleGroup rulegroup in c_rulegroups)
            {
                if (rulegroup.ValidFrom <= valid_from && rulegroup.ValidTo >= valid_from)
                {
                    CompanyRuleProperties cr_value;
                    cr_value = FillCompanyRule(rulegroup.RuleSettingsList, rulegroup.ValidFrom, rulegroup.ValidTo);
                    return cr_value.CRRelevantPeriodPriorTo;
                }

            }

            return 7;
        }

        /// <summary>
        /// frame tipusu szabalykeszletet tolti be plan_from_plan alapjan
        /// </summary>
        /// <returns></returns>
        private static IList<RuleGroup> LoadWorktimeFrameGroupByPlan(ISession session, VTPCultureInfo culture, DateTime? dtEditPeriodStart, DateTime? dtEditPeriodEnd, PlanFromPlan plan_from_plan, ref IList<PlanValue> wp_value, ref IList<PlanValue> plan_value, ref int plan_id)
        {
            // Loads the frame groups of one template assignment. A group must overlap both the
            // edit period and the assignment's validity, where a blank ValidTo means a far-future
            // end. The plan values of the overlap are appended to plan_value through the ref
            // parameter: edit-period days from wp_value, others from saved entries or the
            // template.
            DateTime planend = Helper.StringToDate("21001231");
            DateTime planstart = DateTime.Today;
            IList<RuleGroup> rulegroups = new List<RuleGroup>();
            {
                // Rule groups are looked up by the template's id, while values are read for
                // plan_id.
                int plan_template_id = plan_from_plan.WpPlanTemplate.Id;
                {
                    IList<RuleGroup> fr_rulegroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, CONST_RULE_GROUP_FRAME, plan_template_id);
                    {
                        foreach (RuleGroup rulegroup in fr_rulegroups)
                        {
                            if (plan_from_plan.ValidTo.Trim() == "")
                            {
                                planend = Helper.StringToDate("21001231");
                            }
                            else
                            {
                                planend = Helper.StringToDate(plan_from_plan.ValidTo);
                            }
                            planstart = Helper.StringToDate(plan_from_plan.ValidFrom);
                            if ((dtEditPeriodStart.Value >= rulegroup.ValidFrom && dtEditPeriodStart.Value <= rulegroup.ValidTo) ||
                                (dtEditPeriodEnd.Value >= rulegroup.ValidFrom && dtEditPeriodEnd.Value <= rulegroup.ValidTo) ||
                                ((rulegroup.ValidFrom >= dtEditPeriodStart.Value && rulegroup.ValidFrom <= dtEditPeriodEnd.Value)
                                || (rulegroup.ValidTo >= dtEditPeriodStart.Value && rulegroup.ValidTo <= dtEditPeriodEnd.Value)))
                            {
                                if ((planstart >= rulegroup.ValidFrom && planstart <= rulegroup.ValidTo) ||
                                (planend >= rulegroup.ValidFrom && planend <= rulegroup.ValidTo) ||
                                ((rulegroup.ValidFrom >= planstart && rulegroup.ValidFrom <= planend)
                                || (rulegroup.ValidTo >= planstart && rulegroup.ValidTo <= planend)))
                                {
                                    rulegroups.Add(rulegroup);
                                    string startrulegroup = Helper.DateToString(rulegroup.ValidFrom);
                                    string endrulegroup = Helper.DateToString(rulegroup.ValidTo.Value);

                                    DateTime mingdaynext = rulegroup.ValidFrom;
                                    DateTime maxdaynext = (DateTime)rulegroup.ValidTo;

                                    // The value window is the group's range clipped to the
                                    // assignment: a group covering days 1–31 and an assignment
                                    // starting on day 10 give days 10–31.
                                    if (planend >= mingdaynext && planend <= maxdaynext)
                                    {
                                        maxdaynext = planend;
                                        endrulegroup = Helper.DateToString(planend);
                                    }
                                    if (planstart >= mingdaynext && planstart <= maxdaynext)
                                    {
                                        mingdaynext = planstart;
                                        startrulegroup = Helper.DateToString(planstart);
                                    }

                                    IDictionary<DateTime, IList<PlanValue>> pvalue_list = WpRuleManager.GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan_id, mingdaynext, maxdaynext);
                                    IList<PlanValue> next_pvalue_list = WpRuleManager.GetPlanValueListById(session, culture, plan_id, startrulegroup, endrulegroup);

                                    {
                                        foreach (KeyValuePair<DateTime, IList<PlanValue>> pv in pvalue_list)
                                        {
                                            // Unlike the BerAzon loaders, this processes every
                                            // template entry of a date, not only the first.
                                            foreach (PlanValue pvalue in pv.Value)
                                            {
                                                if (pvalue.PlanDate <= dtEditPeriodEnd.Value && pvalue.PlanDate >= dtEditPeriodStart.Value)
                                                {
                                                    foreach (PlanValue actual_pv in wp_value)
                                                    {
                                                        if (actual_pv.PlanDate == pvalue.PlanDate)
                                                        {
                                                            plan_value.Add(actual_pv);
                                                        }
                                                    }
                                                    continue;
                                                }
                                                bool is_nedded = false;
                                                foreach (PlanValue pv2 in next_pvalue_list)
                                                {
                                                    //ha a datum elojonnal itt mar abbahagyom, ha egyenloek akkor beszurom
                                                    if (pv2.PlanDate > pvalue.PlanDate) break;
                                                    if (pv2.PlanDate == pvalue.PlanDate)
                                                    {
                                                        plan_value.Add(pv2);
                                                        is_nedded = true;
                                                    }
                                                }
                                                if (is_nedded == false)
                                                {
                                                    plan_value.Add(pvalue);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return rulegroups;
        }

        /// <summary>
        /// a workplan tipusu szabalykeszletet tolti be plan_from_plan-bol
        /// </summary>
        /// <returns></returns>
        private static IList<RuleGroup> LoadWorktimePlanGroup(ISession session, VTPCultureInfo culture, PlanFromPlan plan_from_plan)
        {
            // Returns the plan groups of one template that overlap the span from today to a
            // far-future end; the assignment's own dates are not used. Each added group's
            // temporary range is narrowed to that span, which changes the RuleGroup objects
            // themselves.
            DateTime planend = Helper.StringToDate("21001231");
            DateTime planstart = DateTime.Today;
            IList<RuleGroup> rulegroups = new List<RuleGroup>();
            {
                IList<RuleGroup> pl_rulegroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, CONST_RULE_GROUP_PLAN, plan_from_plan.WpPlanTemplate.Id);
                {
                    foreach (RuleGroup rulegroup in pl_rulegroups)
                    {
                        if ((planend >= rulegroup.ValidFrom && planend <= rulegroup.ValidTo) ||
                            (planstart >= rulegroup.ValidFrom && planstart <= rulegroup.ValidTo) ||
                            ((rulegroup.ValidTo >= planstart && rulegroup.ValidTo <= planend)) ||
                            ((rulegroup.ValidFrom >= planstart && rulegroup.ValidFrom <= planend)))
                        {
                            rulegroups.Add(rulegroup);
                        }

                        // Finds the just-added group, and any earlier entry with the same
                        // RuleGroupID, and narrows their temporary ranges wherever today or the
                        // far end falls inside them.
                        foreach (RuleGroup added_rulegroup in rulegroups)
                        {
                            if (added_rulegroup.RuleGroupID == rulegroup.RuleGroupID)
                            {
                                if (planend >= rulegroup.ValidFromTemp && planend <= rulegroup.ValidToTemp)
                                {
                                    added_rulegroup.ValidToTemp = planend;
                                }
                                if (planstart >= rulegroup.ValidFromTemp && planstart <= rulegroup.ValidToTemp)
                                {
                                    added_rulegroup.ValidFromTemp = planstart;
                                }
                            }
                        }

                    }

                }
            }
            return rulegroups;
        }

        /// <summary>
        /// frame tipusu szabalykeszletet tolti be berazonra
        /// a szabalycsoporthoz tartozo sablonok osszeesnek-e a kert intervallummal,
        /// igy beszedem a szabalycsoportot, es eltarolom az intervallumod, kulonben nem veszem_bele
        /// </summary>
        /// <returns></returns>
        private static IList<RuleGroup> LoadWorktimeFrameGroupByBerAzon(ISession session, VTPCultureInfo culture, DateTime? dtEditPeriodStart, DateTime? dtEditPeriodEnd, ref IList<PlanValue> wp_value, ref IList<PlanValue> plan_value, ref int plan_id, int ber_azon)
        {
            // Finds the employee's frame periods that overlap the window, adds their rule groups,
            // and widens global_plan_start and global_plan_end to cover them. A period's end is
            // its ValidTo capped by the group's ValidTo, or the group's ValidTo when blank, in
            // which case a null group ValidTo makes the cast throw InvalidOperationException. The
            // plan values of the widened range are then appended to plan_value.
            IList<RuleGroup> rulegroup_list = new List<RuleGroup>();
            DateTime frame_plan_start_date = dtEditPeriodStart.Value;
            DateTime frame_plan_end_date = dtEditPeriodEnd.Value;
            DateTime plan_start_date = dtEditPeriodStart.Value;
            DateTime plan_end_date = dtEditPeriodEnd.Value;
            DateTime global_plan_start = plan_start_date;
            DateTime global_plan_end = plan_end_date;
            //berazonos periodokat beolvasom
            foreach (FramePeriod fperiod in WpRuleManager.GetWorkframePeriodListByBerazon(culture, session, ber_azon))
            {
                plan_start_date = Helper.StringToDate(fperiod.ValidFrom);
                plan_end_date = DateTime.Today;
                if (fperiod.ValidTo.Trim() == "")
                {
                    plan_end_date = (DateTime)fperiod.WpPlanRuleGroup.ValidTo;
                }
                else
                {
                    plan_end_date = Helper.StringToDate(fperiod.ValidTo);
                    if (fperiod.WpPlanRuleGroup.ValidTo < plan_end_date)
                    {
                        plan_end_date = fperiod.WpPlanRuleGroup.ValidTo.Value;
                    }
                }

                // The same four-way overlap test as in CheckLegalRules, comparing the requested
                // window with the period.
                if ((frame_plan_start_date >= plan_start_date && frame_plan_start_date <= plan_end_date) ||
                    (frame_plan_end_date >= plan_start_date && frame_plan_end_date <= plan_end_date) ||
                    ((plan_start_date >= frame_plan_start_date && plan_start_date <= frame_plan_end_date)
                    || (plan_end_date >= frame_plan_start_date && plan_end_date <= frame_plan_end_date)))
                {
                    rulegroup_list.Add(fperiod.WpPlanRuleGroup);
                    //ezzel allapitom meg a teljes lekerdezendo intervallumot
                    if (plan_start_date < global_plan_start)
                    {
                        global_plan_start = plan_start_date;
                    }
                    if (plan_end_date > global_plan_end)
                    {
                        global_plan_end = plan_end_date;
                    }
                    //ha a periodus tulnyulik a kert intervallumon, a tobbit mar nem kell feldolgozni
                    if (frame_plan_end_date < plan_end_date)
                    {
                        // A period reaching beyond the requested end caps the range at that end
                        // and ends the loop, so later periods are not examined.
                        plan_end_date = global_plan_end = frame_plan_end_date;
                        break;
                    }
                }
            }

            if (rulegroup_list.Count > 0)
            {
                if (plan_value.Count > 0)
                {
                    plan_start_date = plan_value[plan_value.Count - 1].PlanDate.AddDays(1);
                }

                // Loads template values grouped by date and saved entries across the widened
                // range; for each date only the first template entry decides.
                IDictionary<DateTime, IList<PlanValue>> pvalue_list = WpRuleManager.GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan_id, global_plan_start, global_plan_end);
                IList<PlanValue> next_pvalue_list = WpRuleManager.GetPlanValueListById(session, culture, plan_id, Helper.DateToString(global_plan_start), Helper.DateToString(global_plan_end));

                foreach (KeyValuePair<DateTime, IList<PlanValue>> pv in pvalue_list)
                {
                    int i = 0;
                    foreach (PlanValue pvalue in pv.Value)
                    {
                        i++;
                        if (i < 2)
                        {
                            if (pvalue.PlanDate <= dtEditPeriodEnd.Value && pvalue.PlanDate >= dtEditPeriodStart.Value)
                            {
                                foreach (PlanValue actual_pv in wp_value)
                                {
                                    if (actual_pv.PlanDate == pvalue.PlanDate)
                                    {
                                        plan_value.Add(actual_pv);
                                    }
                                }
                                continue;
                            }
                            bool is_nedded = false;
                            foreach (PlanValue pv2 in next_pvalue_list)
                            {
                                //ha a datum elojonnal itt mar abbahagyom, ha egyenloek akkor beszurom
                                if (pv2.PlanDate > pvalue.PlanDate) break;
                                if (pv2.PlanDate == pvalue.PlanDate)
                                {
                                    // A saved entry is skipped if plan_value already has one with
                                    // the same date and StartWork, so repeated loader calls do not
                                    // duplicate it. A template entry is skipped if any entry for
                                    // its date exists.
                                    if (plan_value.Where(t => t.PlanDate == pv2.PlanDate).Where(t => t.StartWork == pv2.StartWork).Count() <= 0)
                                    {
                                        plan_value.Add(pv2);
                                    }
                                    is_nedded = true;
                                }
                            }
                            if (is_nedded == false)
                            {
                                if (plan_value.Where(t => t.PlanDate == pvalue.PlanDate).Count() <= 0)
                                {
                                    plan_value.Add(pvalue);
                                }
                            }
                        }
                    }
                }

            }

            return rulegroup_list;
        }

        /// <summary>
        /// accounting period tipusu szabalykeszletet tolti be berazonra
        /// a szabalycsoporthoz tartozo sablonok osszeesnek-e a kert intervallummal,
        /// igy beszedem a szabalycsoportot, es eltarolom az intervallumod, kulonben nem veszem_bele
        /// </summary>
        /// <returns></returns>
        private static IList<RuleGroup> LoadAccountingPeriodGroupByBerAzon(ISession session, VTPCultureInfo culture, DateTime? dtEditPeriodStart, DateTime? dtEditPeriodEnd, ref IList<PlanValue> wp_value, ref IList<PlanValue> plan_value, ref int plan_id, int ber_azon)
        {
            // Same algorithm as LoadWorktimeFrameGroupByBerAzon, applied to the employee's
            // accounting periods and appending into the same plan_value.
            IList<RuleGroup> rulegroup_list = new List<RuleGroup>();
            DateTime frame_plan_start_date = dtEditPeriodStart.Value;
            DateTime frame_plan_end_date = dtEditPeriodEnd.Value;
            DateTime plan_start_date = dtEditPeriodStart.Value;
            DateTime plan_end_date = dtEditPeriodEnd.Value;
            DateTime global_plan_start = plan_start_date;
            DateTime global_plan_end = plan_end_date;
            //berazonos periodokat beolvasom
            foreach (FramePeriod fperiod in WpRuleManager.GetAccountingPeriodListByBerazon(culture, session, ber_azon))
            {
                plan_start_date = Helper.StringToDate(fperiod.ValidFrom);
                plan_end_date = DateTime.Today;
                if (fperiod.ValidTo.Trim() == "")
                {
                    plan_end_date = (DateTime)fperiod.WpPlanRuleGroup.ValidTo;
                }
                else
                {
                    plan_end_date = Helper.StringToDate(fperiod.ValidTo);
                    if (fperiod.WpPlanRuleGroup.ValidTo < plan_end_date)
                    {
                        plan_end_date = fperiod.WpPlanRuleGroup.ValidTo.Value;
                    }
                }

                if ((frame_plan_start_date >= plan_start_date && frame_plan_start_date <= plan_end_date) ||
                    (frame_plan_end_date >= plan_start_date && frame_plan_end_date <= plan_end_date) ||
                    ((plan_start_date >= frame_plan_start_date && plan_start_date <= frame_plan_end_date)
                    || (plan_end_date >= frame_plan_start_date && plan_end_date <= frame_plan_end_date)))
                {
                    rulegroup_list.Add(fperiod.WpPlanRuleGroup);
                    //ezzel allapitom meg a teljes lekerdezendo intervallumot
                    if (plan_start_date < global_plan_start)
                    {
                        global_plan_start = plan_start_date;
                    }
                    if (plan_end_date > global_plan_end)
                    {
                        global_plan_end = plan_end_date;
                    }
                    //ha a periodus tulnyulik a kert intervallumon, a tobbit mar nem kell feldolgozni
                    if (frame_plan_end_date < plan_end_date)
                    {
                        plan_end_date = global_plan_end = frame_plan_end_date;
                        break;
                    }
                }
            }

            if (rulegroup_list.Count > 0)
            {
                if (plan_value.Count > 0)
                {
                    plan_start_date = plan_value[plan_value.Count - 1].PlanDate.AddDays(1);
                }

                IDictionary<DateTime, IList<PlanValue>> pvalue_list = WpRuleManager.GetTemplatePlanValueListByPlanFromPlanList(session, culture, plan_id, global_plan_start, global_plan_end);
                IList<PlanValue> next_pvalue_list = WpRuleManager.GetPlanValueListById(session, culture, plan_id, Helper.DateToString(global_plan_start), Helper.DateToString(global_plan_end));

                foreach (KeyValuePair<DateTime, IList<PlanValue>> pv in pvalue_list)
                {
                    int i = 0;
                    foreach (PlanValue pvalue in pv.Value)
                    {
                        i++;
                        if (i < 2)
                        {
                            if (pvalue.PlanDate <= dtEditPeriodEnd.Value && pvalue.PlanDate >= dtEditPeriodStart.Value)
                            {
                                foreach (PlanValue actual_pv in wp_value)
                                {
                                    if (actual_pv.PlanDate == pvalue.PlanDate)
                                    {
                                        plan_value.Add(actual_pv);
                                    }
                                }
                                continue;
                            }
                            bool is_nedded = false;
                            foreach (PlanValue pv2 in next_pvalue_list)
                            {
                                //ha a datum elojonnal itt mar abbahagyom, ha egyenloek akkor beszurom
                                if (pv2.PlanDate > pvalue.PlanDate) break;
                                if (pv2.PlanDate == pvalue.PlanDate)
                                {
                                    // Here a saved entry is skipped if any entry for its date is
                                    // present, so outside the edit period at most one saved entry
                                    // per date is added, whereas the frame loader also compares
                                    // StartWork.
                                    if (plan_value.Where(t => t.PlanDate == pv2.PlanDate).Count() <= 0)
                                    {
                                        plan_value.Add(pv2);
                                    }
                                    is_nedded = true;
                                }
                            }
                            if (is_nedded == false)
                            {
                                if (plan_value.Where(t => t.PlanDate == pvalue.PlanDate).Count() <= 0)
                                {
                                    plan_value.Add(pvalue);
                                }
                            }
                        }
                    }
                }

            }

            return rulegroup_list;
        }

        /// <summary>
        /// worktime plan tipusu szabalykeszletet tolti be berazonra
        /// a szabalycsoporthoz tartozo sablonok osszeesnek-e a kert intervallummal,
        /// igy beszedem a szabalycsoportot, es eltarolom az intervallumod, kulonben nem veszem_bele
        /// </summary>
        /// <returns></returns>
        private static IList<RuleGroup> LoadWorktimePlanGroupByBerAzon(ISession session, VTPCultureInfo culture, int ber_azon)
        {
            // For each template assignment of the employee, collects the plan groups of its
            // template that overlap the assignment's range, with a blank ValidTo meaning a
            // far-future end. Each group's temporary range is narrowed where an assignment end
            // falls inside it. A group shared by several assignments is added once per assignment.
            DateTime planend = Helper.StringToDate("21001231");
            DateTime planstart = DateTime.Today;
            IList<RuleGroup> rulegroup_list = new List<RuleGroup>();
            //berazonos periodokat beolvasom
            foreach (PlanFromPlan pf_plan in WpRuleManager.GetPlanFromPlanListByBerazon(culture, session, ber_azon))
            {
                planstart = Helper.StringToDate(pf_plan.ValidFrom);
                if (pf_plan.ValidTo.Trim() != "")
                {
                    planend = Helper.StringToDate(pf_plan.ValidTo);
                }
                else
                {
                    planend = Helper.StringToDate("21001231");
                }
                foreach (RuleGroup pl_rulegroup in WpRuleManager.GetRuleGroupListByTypeAndPlanId(session,culture,CONST_RULE_GROUP_PLAN,pf_plan.WpPlanTemplate.Id))
                {

                    if ((planend >= pl_rulegroup.ValidFrom && planend <= pl_rulegroup.ValidTo) ||
                            (planstart >= pl_rulegroup.ValidFrom && planstart <= pl_rulegroup.ValidTo) ||
                            ((pl_rulegroup.ValidTo >= planstart && pl_rulegroup.ValidTo <= planend)) ||
                            ((pl_rulegroup.ValidFrom >= planstart && pl_rulegroup.ValidFrom <= planend)))
                    {
                        // A group temporarily valid for days 1–31 and an assignment ending on day
                        // 20 get a temporary end of day 20, so CheckLegalRules applies the group
                        // only up to that day.
                        if (planend >= pl_rulegroup.ValidFromTemp && planend <= pl_rulegroup.ValidToTemp)
                        {
                            pl_rulegroup.ValidToTemp = planend;
                        }
                        if (planstart >= pl_rulegroup.ValidFromTemp && planstart <= pl_rulegroup.ValidToTemp)
                        {
                            pl_rulegroup.ValidFromTemp = planstart;
                        }
                        rulegroup_list.Add(pl_rulegroup);
                    }

                }
            }
            return rulegroup_list;
        }
        #endregion




    }
}
