/*
 * Turns stored rule settings into plan-generation parameters and then fills a list of daily plan
 * entries from them: day type, shift, start and finish strings, base hours, overtime and
 * compensation hours, split across the DE, DU and EJ bands. GeneratePlanParameters and
 * GetSharedEnabled read RuleSettings by control name, and GetNaptarDict and GetHasWorktimeFrameLis
 * build the per-date lookups that GeneratePlanValueListByParameters needs. That method runs the
 * Generate* steps on each entry in a fixed order, because later steps read the ShiftType, times
 * and overtime that earlier ones wrote. StartFinishWorkCorrectPeriod, with GetShifts and
 * CalculateShiftHours, splits a time span into hours per band. SavePlanValueList then stores the
 * entries whose Modified flag the steps set.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Globalization;

using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Entities.Zalrefen;

using VTPortal.BLL;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using NHibernate;
using VTPortal.BLL.Entities.Zalrefen.RuleControl;
using VTPortal.Common.Extensions;
using System.Linq;



namespace VTPortal.BLL.Management
{
    using Parameters = VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters;
    /// <summary>
    /// All members are static and keep no state between calls; each call receives its session,
    /// parameters and lists as arguments, and the Generate* helpers change the PlanValue objects
    /// they are given in place.
    /// </summary>
    public class WpPlanGenerationManager
    {
        /// <summary>
        /// Places a candidate window relative to the day being split: Previous windows start the
        /// day before, Current ones on the base day, Next ones a day later. Its integer value is
        /// the first part of ShiftDetails.Order.
        /// </summary>
        public enum DayDirection
        {
            Previous = 0,
            Current = 1,
            Next = 2,
        }
        /// <summary>
        /// One candidate window built by GetShifts; StartFinishWorkCorrectPeriod looks for the
        /// windows that hold a span's start and end and branches on their Shift and Direction.
        /// </summary>
        public class ShiftDetails
        {
            public DateTime? Start { get; set; }
            public DateTime? End { get; set; }
            public ShiftTypeEnum Shift { get; set; }
            /// <summary>
            /// Break minutes of this window's band, copied from WorktimeParameters; the split
            /// itself reads breaks from worktimeParam rather than from here.
            /// </summary>
            public double WorktimeBreak { get; set; }
            public DayDirection Direction { get; set; }

            /// <summary>
            /// Sort key made of the direction number and the start time, e.g. "1_" followed by the
            /// start for a Current window; reading Start.Value throws when Start is null.
            /// </summary>
            public string Order
            {
                get
                {
                    return string.Format("{0}_{1}", (int) Direction, Start.Value);
                }
            }
        }

        #region Public methods

        /// <summary>
        /// Reads rule settings into a Parameters object. Each setting goes into a hashtable under
        /// its control name, and values are then pulled by fixed keys and converted. Enum.Parse,
        /// Convert.ToInt32 on text and the daily-hours parse throw on values they cannot read, so
        /// the settings must hold valid enum names or numbers; absent checkbox keys read as
        /// unchecked, because Convert.ToString of null yields an empty string.
        /// </summary>
        public static Parameters GeneratePlanParameters(VtpList<RuleSettings> rulesettingsList,
            DateTime? dtPlanningPeriodStart, DateTime? dtPlanningPeriodEnd,
            DateTime? dtEditPeriodStart, DateTime? dtEditPeriodEnd)
        {
            Parameters parameter = new Parameters();
            // Keyed by control name; only the first setting for a name is stored, so a later
            // duplicate never replaces an earlier one.
            Hashtable listfill = new Hashtable();

            // The planning bounds are only stored here; the generation loop limits its work to
            // Begin and End.
            parameter.PlanningBegin = dtPlanningPeriodStart;
            parameter.PlanningEnd = dtPlanningPeriodEnd;
            parameter.Begin = dtEditPeriodStart;
            parameter.End = dtEditPeriodEnd;


            foreach (RuleSettings rulesettings in rulesettingsList)
            {
                if (!listfill.ContainsKey(rulesettings.RuleValue.WpRule.ControlName))
                {
                    listfill.Add(rulesettings.RuleValue.WpRule.ControlName, rulesettings.RuleValue.ValueNumber);
                }
            }
            // The value must be a name or number of the enum; an absent key becomes an empty
            // string, which Enum.Parse rejects with an exception.
            parameter.ShiftOrder = (PlanGenerationShiftOrderEnum)Enum.Parse(typeof(PlanGenerationShiftOrderEnum), Convert.ToString(listfill["listShiftOrder"]));
            parameter.FillOrder = (PlanGenerationFillOrderEnum)Enum.Parse(typeof(PlanGenerationFillOrderEnum), Convert.ToString(listfill["listUploadOrder"]));
            //Napi munkaidő
            {
                // A fresh NumberFormatInfo with the decimal separator set to a comma, so the parse
                // below does not follow the thread culture.
                NumberFormatInfo numberInfo = new NumberFormatInfo();
                numberInfo.NumberDecimalSeparator = ",";
                // The key must exist: a null value makes the Contains call below throw.
                string sdaylyWorkingHour = (string)listfill["txtDailyWorkingHours"];
                // A dot is turned into a comma so "7.5" and "7,5" are both read with the comma
                // separator set above.
                if (sdaylyWorkingHour.Contains("."))
                {
                    sdaylyWorkingHour = sdaylyWorkingHour.Replace(".", ",");
                }
                parameter.DaylyWorkingHour = Convert.ToDouble(sdaylyWorkingHour, numberInfo);
                //DE fix
                parameter.IsFixedBaseHourDE = Convert.ToString(listfill["chkFixedBaseHourInTheMorning"]) == "1";
                parameter.IsSharedWorktime = Convert.ToString(listfill["chkSharedTime"]) == "1";
                parameter.IsCalculateOvertime = Convert.ToString(listfill["chkCalculateOvertime"]) == "1";
                //munkabeosztás preferenciák
                parameter.WorktimeParameterList = new Hashtable();
                WorktimeParameters parameters;
                // Six keys in WorktimeParameterList, three plain and three with a Shared prefix;
                // the Generate* steps later rebuild the same key from an entry's SecondShared flag
                // and its ShiftType name, e.g. "SharedDU".
                string[] shifts = new string[] { "DE", "DU", "EJ", "SharedDE", "SharedDU", "SharedEJ" };
                foreach (var shift in shifts)
                {
                    parameters = new WorktimeParameters();
                    // Setting names are built from the key, e.g. for "SharedEJ" they are
                    // txtSharedEJBegin, txtSharedEJEnd and txtSharedEJDE, txtSharedEJDU,
                    // txtSharedEJEJ; absent times become empty strings and absent breaks become 0
                    // through Convert.ToInt32 of null.
                    parameters.StartWork = Convert.ToString(listfill["txt" + shift + "Begin"]);
                    parameters.EndWork = Convert.ToString(listfill["txt" + shift + "End"]);
                    // Break values are whole minutes; text such as "30.5" makes Convert.ToInt32
                    // throw.
                    parameters.WorktimeBreakDE = Convert.ToInt32(listfill["txt" + shift + "DE"]);
                    parameters.WorktimeBreakDU = Convert.ToInt32(listfill["txt" + shift + "DU"]);
                    parameters.WorktimeBreakEJ = Convert.ToInt32(listfill["txt" + shift + "EJ"]);
                    // Hashtable.Add throws on a repeated key, and the six names in the array are
                    // distinct.
                    parameter.WorktimeParameterList.Add(shift, parameters);
                }

                //Munkarend generálás
                parameter.AutomaticGenerationType = (AutomaticGenerationTypeEnum)Enum.Parse(typeof(AutomaticGenerationTypeEnum), Convert.ToString(listfill["radioListAutomaticGeneration"]));
                // The per-step switches are filled only for unique generation;
                // GeneratePlanValueListByParameters reads them only in its UniqueGeneration case.
                if (parameter.AutomaticGenerationType == AutomaticGenerationTypeEnum.UniqueGeneration)
                {
                    AutomaticUniqueGenerationSettings automatic = new AutomaticUniqueGenerationSettings();
                    automatic.Shift = Convert.ToString(listfill["chkShift"]) == "1";
                    automatic.DayType = Convert.ToString(listfill["chkDayType"]) == "1";
                    automatic.ShiftBeginEnd = Convert.ToString(listfill["chkShiftBeginEnd"]) == "1";
                    automatic.BaseHour = Convert.ToString(listfill["chkBaseHour"]) == "1";
                    automatic.Overtime = Convert.ToString(listfill["chkOverTime"]) == "1";
                    automatic.ProductionReplacement = Convert.ToString(listfill["chkProductionReplacement"]) == "1";
                    parameter.AutomaticUniqueGenerationSettings = automatic;
                }
                //Vonoskapcsolás
                parameter.PeriodicFillingEnum = (PeriodicFillingEnum)Enum.Parse(typeof(PeriodicFillingEnum), Convert.ToString(listfill["radioListPeriodicFilling"]));
                // Length of the repeating pattern; GenerateDayType and GenerateShiftType use an
                // entry's index modulo this value, and 0 makes them fall back to the calendar and
                // the shift order.
                parameter.UniqueIntervalDays = Convert.ToInt32(listfill["txtPlanEditInterval"]);
                parameter.PeriodicFillingList = new List<PeriodicFillingSettings>();
                // Up to 28 pattern slots; a slot is taken only when both its day-type and
                // shift-type keys exist, and the list is compacted, so if slot 3 is absent, slot 4
                // lands at list index 2. Readers index this list with position modulo
                // UniqueIntervalDays, so it must hold at least that many entries.
                for (int i = 1; i <= 28; i++)
                {
                    if (listfill.ContainsKey("listDayType" + i) && listfill.ContainsKey("listShiftType" + i))
                    {
                        PeriodicFillingSettings periodicFilling = new PeriodicFillingSettings();
                        periodicFilling.DayType = (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), Convert.ToString(listfill["listDayType" + i]));
                        periodicFilling.ShiftType = (ShiftTypeEnum)Enum.Parse(typeof(ShiftTypeEnum), Convert.ToString(listfill["listShiftType" + i]));

                        parameter.PeriodicFillingList.Add(periodicFilling);
                    }
                }
                // True only when all five conditions hold: no fixed DE base hour, the checkbox
                // set, calendar generation, no periodic filling, and a shift-order enum name that
                // contains "EJ" (a name such as DE_EJ would qualify). GenerateBaseHour uses the
                // flag to clear EJ work on MU Fridays and to add EJ work on non-MU Sundays.
                parameter.IsSundayNightShift =
                    !parameter.IsFixedBaseHourDE
                    && Convert.ToString(listfill["chkSundayNightShift"]) == "1"
                    && parameter.AutomaticGenerationType == AutomaticGenerationTypeEnum.Calendar
                    && parameter.PeriodicFillingEnum == PeriodicFillingEnum.NONE
                    && parameter.ShiftOrder.ToString().Contains(ShiftTypeEnum.EJ.ToString());
                return parameter;
            }
        }

        /// <summary>
        /// Builds a TemplateRule for one template by scanning the settings once and setting the
        /// field that matches each control name. When a name occurs twice the later setting wins,
        /// since every match overwrites. Numeric fields are reset to 0 before parsing and stay 0
        /// when the text does not convert; time fields need a colon or get a default. Fields whose
        /// control name does not occur keep the value TemplateRule has on construction.
        /// </summary>
        public static TemplateRule GetSharedEnabled(VtpList<RuleSettings> rulesettingsList,int templateId)
        {
            TemplateRule result = new TemplateRule();
            result.TemplateId = templateId;
            foreach (RuleSettings rulesettings in rulesettingsList)
            {
                // Control names are compared exactly, case included.
                if ("listWorkingDayDefinition" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    // The flags compare the trimmed value with fixed codes: this one is true only
                    // for "2", the next is true for anything but "1", and the scope flag only for
                    // "4".
                    result.Is168hoursOfUninterruptedbyList = rulesettings.RuleValue.ValueNumber.Trim()==2.ToString();
                    continue;
                }
                if ("listShiftTypeWorktimePlan" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.IsNotNormalShiftTypeByList = rulesettings.RuleValue.ValueNumber.Trim() != 1.ToString();
                    continue;
                }
                if ("listScopeOfDutyWorktimePlan" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.IsFlexible = rulesettings.RuleValue.ValueNumber.Trim() == 4.ToString();
                    continue;
                }
                if ("chkSplitTimeWork" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.IsShared = rulesettings.RuleValue.ValueNumber.Trim() == "1";
                    continue;
                }
                if ("chkBreaksCount" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.IsWorktimeBreakCounted = rulesettings.RuleValue.ValueNumber.Trim() == "1";
                    continue;
                }
                if ("chkDayTypeEditable" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    // True for any value except "0", so an empty value counts as editable.
                    result.IsDayTypeEditable = rulesettings.RuleValue.ValueNumber.Trim() != "0";
                    continue;
                }

                // From here on a match does not continue, but every block tests a different name,
                // so at most one block runs for each setting.
                if ("txtWorktimeBreak1" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    // Reset before parsing so text that fails Convert.ToInt32, e.g. "abc" or
                    // "12.5", leaves 0 rather than an earlier setting's number; the empty catch
                    // drops the exception.
                    result.WorkTimeAfter6 = 0;
                    try
                    {
                        result.WorkTimeAfter6 = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
      
                if ("txtWorktimeBreak2" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9 = 0;
                    try
                    {
                        result.WorkTimeAfter9 = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }

                // Nine WorkTimeAfter6 fields, one per pair of band names;
                // GetWorktimeBreakByWorkingHoursAndShift picks the triple whose first name equals
                // the shift type and uses the second name as the band the minutes are assigned to.
                if ("txtWorktimeBreak1DEDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DEDE = 0;
                    try
                    {
                        result.WorkTimeAfter6DEDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1DEDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DEDU = 0;
                    try
                    {
                        result.WorkTimeAfter6DEDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1DEEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DEEJ = 0;
                    try
                    {
                        result.WorkTimeAfter6DEEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1DUDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DUDE = 0;
                    try
                    {
                        result.WorkTimeAfter6DUDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1DUDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DUDU = 0;
                    try
                    {
                        result.WorkTimeAfter6DUDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1DUEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6DUEJ = 0;
                    try
                    {
                        result.WorkTimeAfter6DUEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1EJDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6EJDE = 0;
                    try
                    {
                        result.WorkTimeAfter6EJDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1EJDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6EJDU = 0;
                    try
                    {
                        result.WorkTimeAfter6EJDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak1EJEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter6EJEJ = 0;
                    try
                    {
                        result.WorkTimeAfter6EJEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                
                // The same pattern for the WorkTimeAfter9 triples, which
                // GetWorktimeBreakByWorkingHoursAndShift uses for longer shifts.
                if ("txtWorktimeBreak2DEDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DEDE = 0;
                    try
                    {
                        result.WorkTimeAfter9DEDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2DEDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DEDU = 0;
                    try
                    {
                        result.WorkTimeAfter9DEDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2DEEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DEEJ = 0;
                    try
                    {
                        result.WorkTimeAfter9DEEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2DUDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DUDE = 0;
                    try
                    {
                        result.WorkTimeAfter9DUDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2DUDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DUDU = 0;
                    try
                    {
                        result.WorkTimeAfter9DUDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2DUEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9DUEJ = 0;
                    try
                    {
                        result.WorkTimeAfter9DUEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2EJDE" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9EJDE = 0;
                    try
                    {
                        result.WorkTimeAfter9EJDE = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2EJDU" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9EJDU = 0;
                    try
                    {
                        result.WorkTimeAfter9EJDU = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                if ("txtWorktimeBreak2EJEJ" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.WorkTimeAfter9EJEJ = 0;
                    try
                    {
                        result.WorkTimeAfter9EJEJ = Convert.ToInt32(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }
                
                if ("txtBaseHour" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    result.BaseHour = 0;
                    try
                    {
                        result.BaseHour = Convert.ToDouble(rulesettings.RuleValue.ValueNumber.Trim());
                    }
                    catch
                    {
                    }
                }

                // A value without a colon, an empty one included, is replaced by a fixed default
                // time; only the colon is checked, not the rest of the format.
                if ("txtHourDivisionDEBegin" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.HourDivisionStartDE = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.HourDivisionStartDE = "06:00";
                    }
                }

                if ("txtHourDivisionDUBegin" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.HourDivisionStartDU = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.HourDivisionStartDU = "14:00";
                    }
                }
                if ("txtHourDivisionEJBegin" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.HourDivisionStartEJ = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.HourDivisionStartEJ = "22:00";
                    }
                }
                // Master and edge times fall back to a single space instead of a time string.
                if ("txtMasterTimeBegin" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.MasterTimeStart = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.MasterTimeStart = " ";
                    }
                }
                if ("txtMasterTimeEnd" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.MasterTimeEnd = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.MasterTimeEnd = " ";
                    }
                }
                if ("txtEdgeTimeBegin" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.EdgeTimeStart = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.EdgeTimeStart = " ";
                    }
                }
                if ("txtEdgeTimeEnd" == rulesettings.RuleValue.WpRule.ControlName)
                {
                    if (rulesettings.RuleValue.ValueNumber.Trim().Contains(":"))
                    {
                        result.EdgeTimeEnd = rulesettings.RuleValue.ValueNumber.Trim();
                    }
                    else
                    {
                        result.EdgeTimeEnd = " ";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the entries of resultList whose PlanDate lies within parameter.Begin and End;
        /// entries outside are left as they are. Shared duplicates are created first so they pass
        /// through the same steps. For each entry in range it picks the worktime plan rules valid
        /// on that date and then runs the steps chosen by AutomaticGenerationType. naptarDict must
        /// hold every in-range date for the paths that index it directly.
        /// </summary>
        public static void GeneratePlanValueListByParameters(VTPCultureInfo culture, ISession session, Parameters parameter, List<PlanValue> resultList, Plan plan, IDictionary<DateTime, DayTypeEnum> naptarDict, IDictionary<DateTime, bool> frameList,string DEStart,string DUStart,string EJStart, IList<RuleGroup> worktimePlanRuleGroupList)
        {
            // Both bounds are read with .Value, so a null Begin or End throws before any entry is
            // touched.
            DateTime dateOfPlanValue = parameter.Begin.Value;
            DateTime endOfPeriod = parameter.End.Value;
            // Must run before the foreach: the duplicates are appended to resultList, and adding
            // to a list while enumerating it would throw.
            if (parameter.IsSharedWorktime)
            {
                GenerateShared(culture, session, resultList, naptarDict, plan, parameter, frameList);
            }

            // Rule properties cached across iterations, so consecutive dates in one period reuse a
            // single FillWorktimPlanRule result. If no group covers a date, w keeps the value from
            // the previous date, and it stays null if no earlier date matched.
            WorktimePlanRuleProperties w = null;
            foreach (PlanValue planValue in resultList)
            {
                // PlanDate is compared with the nullable bounds; entries outside them get no step
                // at all.
                if (planValue.PlanDate >= parameter.Begin && planValue.PlanDate <= parameter.End)
                {
                    #region Munkarend

                    // The first group whose temporary validity covers the date decides: the cache
                    // is filled when empty, kept while its PRBegin..PREnd range still holds the
                    // date, and refilled from that group otherwise.
                    foreach (var r in worktimePlanRuleGroupList)
                    {
                        if (r.ValidFromTemp <= planValue.PlanDate && r.ValidToTemp >= planValue.PlanDate)
                        {
                            if (w == null)
                            {
                                w = WpRuleControlManager.FillWorktimPlanRule(r.RuleSettingsList, r.ValidFromTemp, r.ValidToTemp);
                                break;
                            }

                            if (w.PRBegin <= planValue.PlanDate && w.PREnd >= planValue.PlanDate)
                                break;

                            w = WpRuleControlManager.FillWorktimPlanRule(r.RuleSettingsList, r.ValidFromTemp, r.ValidToTemp);
                            break;
                        }
                    }

                    #endregion

                    // Step order matters: the shift type must be set before GenerateWorkShift and
                    // the hour steps look up WorktimeParameterList by shift name, and
                    // GenerateBaseHour subtracts the Overtime fields that GenerateOvertimeHour has
                    // just written.
                    switch (parameter.AutomaticGenerationType)
                    {
                        // NONE resets each entry from the calendar and writes no hours.
                        case AutomaticGenerationTypeEnum.NONE:
                            GeneratePlanValueListNONE(naptarDict, planValue);
                            break;
                        case AutomaticGenerationTypeEnum.Calendar:
                            GenerateDayType(parameter, naptarDict, planValue, resultList);
                            GenerateShiftType(parameter, naptarDict, planValue, resultList);

                            GenerateWorkShift(parameter, planValue);

                            GenerateOvertimeHour(parameter, planValue, DEStart, DUStart, EJStart,w);
                            // resultList.IndexOf gives the entry's position in the whole list,
                            // including entries outside Begin..End and the appended shared
                            // duplicates, and that position drives the weekly shift rotation.
                            GenerateBaseHour(parameter, planValue, resultList.IndexOf(planValue),DEStart,DUStart,EJStart, w);
                           
                            break;
                        // Each flag enables one step; a disabled step leaves the entry's current
                        // value, e.g. a kept ShiftType still decides which WorktimeParameters the
                        // later steps read.
                        case AutomaticGenerationTypeEnum.UniqueGeneration:
                            if (parameter.AutomaticUniqueGenerationSettings.DayType)
                            {
                                GenerateDayType(parameter, naptarDict, planValue, resultList);
                            }
                            if (parameter.AutomaticUniqueGenerationSettings.Shift)
                            {
                                GenerateShiftType(parameter, naptarDict, planValue, resultList);
                            }
                           
                            if (parameter.AutomaticUniqueGenerationSettings.ShiftBeginEnd)
                            {
                                GenerateWorkShift(parameter, planValue);
                            }
                            
                            if (parameter.AutomaticUniqueGenerationSettings.Overtime)
                            {
                                GenerateOvertimeHour(parameter, planValue,DEStart,DUStart,EJStart,w);
                            }
                            
                            if (parameter.AutomaticUniqueGenerationSettings.BaseHour)
                            {
                                GenerateBaseHour(parameter, planValue, resultList.IndexOf(planValue),DEStart,DUStart,EJStart,w);
                            }
                            // Compensation runs last and uses the break minutes already on the
                            // entry, stored by GenerateOvertimeHour or GenerateBaseHour, or the
                            // entry's earlier values when neither ran.
                            if (parameter.AutomaticUniqueGenerationSettings.ProductionReplacement)
                            {
                                GenerateCompensateHour(parameter, planValue, DEStart, DUStart, EJStart, w);
                            }
                            break;
                    }

                    dateOfPlanValue = dateOfPlanValue.AddDays(1);
                }
            }

            // GenerateShared appended its duplicates at the tail, so the list is re-ordered with
            // PlanValueComparer before returning.
            resultList.Sort(new PlanValueComparer());
        }

        /// <summary>
        /// Splits each in-range entry with WorkType 1 on an MU day into two entries of WorkType 6:
        /// the original is changed in place and a new PlanValue for the same date is added with
        /// SecondShared set, which later steps turn into the "Shared" prefix of the
        /// WorktimeParameterList key. Both are marked Modified so SavePlanValueList stores them.
        /// </summary>
        private static void GenerateShared(VTPCultureInfo culture, ISession session, List<PlanValue> resultList, IDictionary<DateTime, DayTypeEnum> naptarDict, Plan plan, Parameters parameter, IDictionary<DateTime, bool> frameList)
        {
            List<PlanValue> shareResultList = new List<PlanValue>();
            // Only entries present when the method starts are examined, so the new duplicates are
            // never split again.
            foreach (PlanValue pv in resultList)
            {
                if (pv.PlanDate >= parameter.Begin && pv.PlanDate <= parameter.End &&
                    pv.WorkType == 1 && pv.DayType == DayTypeEnum.MU.ToString())
                {
                    // naptarDict must contain the date or the indexer throws KeyNotFoundException;
                    // frameList only needs keys for dates inside a frame, since absence is passed
                    // on as false.
                    PlanValue newPv = new PlanValue(culture, plan, pv.PlanDate, naptarDict[pv.PlanDate], frameList.ContainsKey(pv.PlanDate));
                    newPv.WorkType = 6;
                    newPv.SecondShared = true;
                    newPv.Modified = true;
                    shareResultList.Add(newPv);
                    // The original keeps its SecondShared value, so it reads the plain key while
                    // the new entry reads the Shared one.
                    pv.WorkType = 6;
                    pv.Modified = true;
                }
            }
            // Added after the loop, because adding to resultList while enumerating it would throw
            // InvalidOperationException.
            resultList.AddRange(shareResultList);
        }


        /// <summary>
        /// Computes overtime for MU working entries when overtime calculation is on. The base part
        /// of the day ends DaylyWorkingHour after the configured start, plus the break minutes when
        /// breaks are not counted; the time between that point and the configured end is split into
        /// bands by StartFinishWorkCorrectPeriod. For example start 06:00, end 16:00, 8 daily hours
        /// and counted breaks give a base end of 14:00 and two overtime hours, divided over the
        /// bands that 14:00–16:00 falls in.
        /// </summary>
        private static void GenerateOvertimeHour(Parameters parameter, PlanValue planValue, string DEStart, string DUStart, string EJStart, WorktimePlanRuleProperties wp)
        {
            if (parameter.IsCalculateOvertime && planValue.DayType == DayTypeEnum.MU.ToString())
            {
                if (planValue.WorkType == 1 || planValue.WorkType == 6)
                {
                    double DE = 0;
                    double DU = 0;
                    double EJ = 0;
                    string shared = "";
                    // Shared entries read their own parameter set, e.g. "SharedDE" instead of
                    // "DE".
                    if (planValue.SecondShared)
                    {
                        shared = "Shared";
                    }

                    // The key is the optional Shared prefix plus the shift type name; a ShiftType
                    // whose name has no key yields null from the Hashtable and the next line
                    // throws.
                    WorktimeParameters worktimeparam = (WorktimeParameters)parameter.WorktimeParameterList[shared + ((ShiftTypeEnum)planValue.ShiftType).ToString()];
                    // Break minutes are copied onto the entry before the blank-start check, so
                    // they are kept even when the method returns early.
                    planValue.BreakDayShift = worktimeparam.WorktimeBreakDE;
                    planValue.BreakSwingShift = worktimeparam.WorktimeBreakDU;
                    planValue.BreakNightShift = worktimeparam.WorktimeBreakEJ;

                    DateTime? worktimeEnd = Helper.StringToTimeNull(worktimeparam.EndWork);
                    // A blank configured start ends the step with no overtime and without setting
                    // Modified.
                    if (worktimeparam.StartWork.Trim() == "")
                    {
                        return;
                    }

                    // StartWork is not blank here; if the helper still returns null, .Value
                    // throws.
                    DateTime worktimeStart = (Helper.StringToTimeNull(worktimeparam.StartWork)).Value;
                    if (worktimeEnd.HasValue)
                    {
                        // An end earlier than the start is taken as the next day, so 22:00–06:00
                        // is an eight-hour span rather than a negative one.
                        if (worktimeEnd < worktimeStart)
                        {
                            worktimeEnd = worktimeEnd.Value.AddDays(1D);
                        }
                    }

                    // The initial DateTime.Now is always replaced in one of the two branches
                    // below.
                    DateTime basehourEnd = DateTime.Now;
                    if (wp.PRBreaksCount)
                    {
                        // Breaks counted as worktime: the base part is exactly DaylyWorkingHour
                        // long.
                        basehourEnd = worktimeStart.AddHours(parameter.DaylyWorkingHour);
                    }
                    else
                    {
                        // Breaks not counted: the base part is extended by the entry's break
                        // minutes converted to hours.
                        basehourEnd = worktimeStart.AddHours(parameter.DaylyWorkingHour + ((planValue.BreakDayShift + planValue.BreakSwingShift + planValue.BreakNightShift) / 60));
                    }
                    // A null end compares as false, so no overtime is written, though the entry is
                    // still marked Modified.
                    if (worktimeEnd > basehourEnd)
                    {
                        // Band ends are passed as the next band's start (DE ends at DUStart, DU at
                        // EJStart, EJ at DEStart), so the three bands meet without gaps.
                        StartFinishWorkCorrectPeriod(basehourEnd, worktimeEnd, (ShiftTypeEnum)planValue.ShiftType, ref DE,ref DU,ref EJ, worktimeparam,false, DEStart, DUStart, EJStart, DUStart, EJStart, DEStart);
                        // With a fixed DE base hour all overtime is booked as DE whatever bands it
                        // fell into; otherwise each band keeps its own share.
                        if (parameter.IsFixedBaseHourDE)
                        {
                            planValue.OvertimeDayShift = DE + DU + EJ;
                        }
                        else
                        {
                            planValue.OvertimeDayShift = DE;
                            planValue.OvertimeSwingShift = DU;
                            planValue.OvertimeNightShift = EJ;
                        }
                    }
                    planValue.Modified = true;
                }
            }
        }

        /// <summary>
        /// The same span calculation as GenerateOvertimeHour, written into the Compensate fields.
        /// It differs in three ways: it does not depend on IsCalculateOvertime, it takes the break
        /// minutes already on the entry instead of copying them from the parameters, and it does
        /// not move an end that is earlier than the start onto the next day.
        /// </summary>
        private static void GenerateCompensateHour(Parameters parameter, PlanValue planValue, string DEStart, string DUStart, string EJStart, WorktimePlanRuleProperties wp)
        {
            if (planValue.DayType == DayTypeEnum.MU.ToString())
            {
                if (planValue.WorkType == 1 || planValue.WorkType == 6)
                {
                    double DE = 0;
                    double DU = 0;
                    double EJ = 0;
                    string shared = "";
                    if (planValue.SecondShared)
                    {
                        shared = "Shared";
                    }


                    WorktimeParameters worktimeparam = (WorktimeParameters)parameter.WorktimeParameterList[shared + ((ShiftTypeEnum)planValue.ShiftType).ToString()];
                    DateTime? worktimeEnd = Helper.StringToTimeNull(worktimeparam.EndWork);
                    if (worktimeparam.StartWork.Trim() == "")
                    {
                        return;
                    }

                    DateTime worktimeStart = (Helper.StringToTimeNull(worktimeparam.StartWork)).Value;

                    DateTime basehourEnd = DateTime.Now;
                    if (wp.PRBreaksCount)
                    {
                        basehourEnd = worktimeStart.AddHours(parameter.DaylyWorkingHour);
                    }
                    else
                    {
                        basehourEnd = worktimeStart.AddHours(parameter.DaylyWorkingHour + ((planValue.BreakDayShift + planValue.BreakSwingShift + planValue.BreakNightShift) / 60));
                    }
                    if (worktimeEnd > basehourEnd)
                    {
                        StartFinishWorkCorrectPeriod(basehourEnd, worktimeEnd, (ShiftTypeEnum)planValue.ShiftType, ref DE, ref DU, ref EJ, worktimeparam, false, DEStart, DUStart, EJStart, DUStart, EJStart, DEStart);
                        planValue.CompensateDayShift = DE;
                        planValue.CompensateSwingShift = DU;
                        planValue.CompensateNightShift = EJ;
                    }
                    planValue.Modified = true;
                }
            }
        }

        /// <summary>
        /// Writes the base hours of a working entry. It also applies the Sunday night-shift rule:
        /// on an MU Friday EJ entry the work is cleared and the absence type becomes "MN24", while
        /// a non-MU Sunday whose rotation slot is EJ becomes an EJ working entry with the
        /// configured start and finish. Base hours are the configured span minus the overtime
        /// already on the entry, so GenerateOvertimeHour must run first for that subtraction to see
        /// current values.
        /// </summary>
        private static void GenerateBaseHour(Parameters parameter, PlanValue planValue, int indexOfPlanValue, string DEStart, string DUStart, string EJStart, WorktimePlanRuleProperties wp)
        {
            string[] shiftOrder = parameter.ShiftOrder.ToString().Split('_');
            // Rotation slot from the position: (index + 1) / 7, e.g. index 6 gives 7 / 7 = 1, so
            // with three names in the order the second name is picked.
            int shiftNumber = (indexOfPlanValue + 1) / 7;

            // Rotation name for this entry, used only by the Sunday rule below; the entry's
            // ShiftType changes only when that rule applies.
            int planValueShiftTypeOverride = (int)(ShiftTypeEnum)Enum.Parse(typeof(ShiftTypeEnum), shiftOrder[shiftNumber % shiftOrder.Length]);

            // True only on a non-MU Sunday with IsSundayNightShift set whose rotation slot names
            // EJ; such a day is treated below as a working EJ day, provided its WorkType is 1 or
            // 6.
            bool overrideNightSundayShift = ((planValue.DayType != DayTypeEnum.MU.ToString() && planValue.PlanDate.DayOfWeek == DayOfWeek.Sunday && parameter.IsSundayNightShift) && planValueShiftTypeOverride == (int)ShiftTypeEnum.EJ);

            // Uses the entry's own ShiftType, not the rotation slot, and applies only to MU
            // Fridays.
            bool ommitNightShift = (planValue.DayType == DayTypeEnum.MU.ToString() && planValue.ShiftType == (int)ShiftTypeEnum.EJ && planValue.PlanDate.DayOfWeek == DayOfWeek.Friday && parameter.IsSundayNightShift);

            // Clears every hour, break and time field and returns before the normal calculation,
            // so no base hours are written for this entry.
            if (ommitNightShift)
            {
                planValue.DayShift = 0;
                planValue.SwingShift = 0;
                planValue.NightShift = 0;
                planValue.AbsenceType = "MN24";
                planValue.BreakDayShift = 0;
                planValue.BreakSwingShift = 0;
                planValue.BreakNightShift = 0;
                planValue.StartWork = " ";
                planValue.FinishWork = " ";
                planValue.Modified = true;
                return;

            }
            // Only MU days or overridden Sundays, and only entries with WorkType 1 or 6, get
            // hours.
            if (planValue.DayType == DayTypeEnum.MU.ToString() || overrideNightSundayShift)
            {
                if (planValue.WorkType == 1 || planValue.WorkType == 6)
                {
                    double dayShift = 0;
                    double swingShift = 0;
                    double nightShift = 0;
                    string shared = "";
                    if (planValue.SecondShared)
                    {
                        shared = "Shared";
                    }

                    // ShiftType is switched before the lookup so that the EJ parameters are read.
                    if (overrideNightSundayShift)
                    {
                        planValue.ShiftType = (int)ShiftTypeEnum.EJ;
                    }

                    WorktimeParameters worktimeparam = (WorktimeParameters)parameter.WorktimeParameterList[shared + ((ShiftTypeEnum)planValue.ShiftType).ToString()];
                    DateTime? worktimeStart = Helper.StringToTimeNull(worktimeparam.StartWork);
                    DateTime? worktimeEnd = Helper.StringToTimeNull(worktimeparam.EndWork);
                    // A working entry gets a blank absence type.
                    planValue.AbsenceType = " ";

                    // Start and finish are set here only for overridden Sundays; other entries get
                    // them from GenerateWorkShift.
                    if (overrideNightSundayShift)
                    {
                        planValue.StartWork = worktimeparam.StartWork;
                        planValue.FinishWork = worktimeparam.EndWork;
                    }

                    // Fixed DE base hour: the whole span, less the DE break when breaks are not
                    // counted, goes into DayShift, and all three overtime figures are subtracted
                    // from it. E.g. an 06:00–14:30 span with a 30-minute DE break and no overtime
                    // gives 8.5 − 0.5 = 8.0. Both configured times must parse, since .Value is
                    // read on them.
                    if (parameter.IsFixedBaseHourDE)
                    {
                        if (wp.PRBreaksCount)
                        {
                            planValue.DayShift = Math.Round(Helper.GetDiffHours(worktimeStart.Value, worktimeEnd.Value), 2) - planValue.OvertimeDayShift - planValue.OvertimeSwingShift - planValue.OvertimeNightShift;
                        }
                        else
                        {
                            planValue.DayShift = Math.Round(Helper.GetDiffHours(worktimeStart.Value, worktimeEnd.Value) - (worktimeparam.WorktimeBreakDE/60.0), 2) - planValue.OvertimeDayShift - planValue.OvertimeSwingShift - planValue.OvertimeNightShift;
                        }
                    }
                    else
                    {
                        // Breaks are deducted inside the split only when the rules do not count
                        // them as worktime, hence the negated PRBreaksCount; each band then loses
                        // the overtime already booked to it.
                        StartFinishWorkCorrectPeriod(worktimeStart, worktimeEnd, (ShiftTypeEnum)planValue.ShiftType, ref dayShift, ref swingShift, ref nightShift,worktimeparam,!wp.PRBreaksCount, DEStart,DUStart,EJStart, DUStart,EJStart,DEStart);
                        planValue.DayShift = dayShift - planValue.OvertimeDayShift;
                        planValue.SwingShift = swingShift - planValue.OvertimeSwingShift;
                        planValue.NightShift = nightShift - planValue.OvertimeNightShift;
                    }
                    // Break minutes are written after the hours and replace any values an earlier
                    // step stored.
                    planValue.BreakDayShift = worktimeparam.WorktimeBreakDE;
                    planValue.BreakSwingShift = worktimeparam.WorktimeBreakDU;
                    planValue.BreakNightShift = worktimeparam.WorktimeBreakEJ;
                    planValue.Modified = true;
                }
            }
        }


        /// <summary>
        /// Shorthand that treats the span as a DE shift and closes each band at the next band's
        /// start: DE at DUStart, DU at EJStart, EJ at DEStart.
        /// </summary>
        public static void StartFinishWorkCorrectPeriod(DateTime? start, DateTime? end, ref double DE, ref double DU, ref double EJ, WorktimeParameters worktimeParam, bool useWorktimeBreak, string DEStart, string DUStart, string EJStart)
        {
            StartFinishWorkCorrectPeriod(start, end, ShiftTypeEnum.DE, ref DE, ref DU, ref EJ, worktimeParam, useWorktimeBreak, DEStart, DUStart, EJStart, DUStart, EJStart, DEStart);
        }
        /// <summary>
        /// Splits the span start..end into hours per band and adds them to DE, DU and EJ. GetShifts
        /// lays out windows for the day before, the base day and the next day; the window holding
        /// start and the one holding end select a branch below, which cuts the span at band
        /// boundaries and passes each piece to CalculateShiftHours. If no window holds start, the
        /// totals are left unchanged. The sum is finally reconciled against the whole span and
        /// signs are dropped.
        /// </summary>
        public static void StartFinishWorkCorrectPeriod(DateTime? start, DateTime? end, ShiftTypeEnum shift, ref double DE, ref double DU, ref double EJ, WorktimeParameters worktimeParam, bool useWorktimeBreak, string DEStart, string DUStart, string EJStart, string DEEnd, string DUEnd, string EJEnd)
        {
            // Colons are removed and the text padded to six digits, so "14:00" becomes "140000"
            // before Helper.StringToTimeNull reads it.
            string deStart = DEStart.Replace(":", "").PadRight(6, '0');
            string deStop = DEEnd.Replace(":", "").PadRight(6, '0');
            string duStart = DUStart.Replace(":", "").PadRight(6, '0');
            string duStop = DUEnd.Replace(":", "").PadRight(6, '0');
            string ejStart = EJStart.Replace(":", "").PadRight(6, '0');
            string ejStop = EJEnd.Replace(":", "").PadRight(6, '0');


            // Either bound null: nothing is computed.
            if (!start.HasValue || !end.HasValue)
                return;

            // Copies of the bounds as passed, taken before end is moved a day forward below; the
            // final reconciliation measures the span from these.
            DateTime orig_start = new DateTime(start.Value.Ticks);
            DateTime orig_end = new DateTime(end.Value.Ticks);
            // Break minutes summed by CalculateShiftHours over every piece; subtracted from the
            // final span only when useWorktimeBreak is set.
            int outWorktimeBreak = 0;

            // Cut points for the branches below; the .Value calls on the shifted variants throw if
            // a band string cannot be read as a time.
            DateTime? DE_start = Helper.StringToTimeNull(deStart);
            DateTime? DE_stop = Helper.StringToTimeNull(deStop);
            DateTime? DE_start_next_day = Helper.StringToTimeNull(deStart).Value.AddDays(1D);
            DateTime? DE_stop_next_day = Helper.StringToTimeNull(deStop).Value.AddDays(1D);

            DateTime? DU_start = Helper.StringToTimeNull(duStart);
            DateTime? DU_stop = Helper.StringToTimeNull(duStop);
            DateTime? DU_start_next_day = Helper.StringToTimeNull(duStart).Value.AddDays(1D);
            DateTime? DU_stop_next_day = Helper.StringToTimeNull(duStop).Value.AddDays(1D);

            DateTime? EJ_start = Helper.StringToTimeNull(ejStart);
            DateTime? EJ_stop = Helper.StringToTimeNull(ejStop);
            DateTime? EJ_start_previous_day = Helper.StringToTimeNull(ejStart).Value.AddDays(-1D);
            DateTime? EJ_stop_previous_day = Helper.StringToTimeNull(ejStop);
            DateTime? EJ_start_next_day = Helper.StringToTimeNull(ejStart).Value.AddDays(1D);
            DateTime? EJ_stop_next_day = Helper.StringToTimeNull(ejStop).Value.AddDays(1D);
            DateTime? EJ_start_after_next_day = Helper.StringToTimeNull(ejStart).Value.AddDays(1D);
            DateTime? EJ_stop_after_next_day = Helper.StringToTimeNull(ejStop).Value.AddDays(2D);


            //Napátlépés vasárnap-hétfő nappal.
            if (start >= end)
            {
                // An end not after the start crosses midnight and is moved to the next day, e.g.
                // 22:00–06:00 runs to 06:00 the following day; an equal start and end becomes a
                // full 24 hours.
                end = end.Value.AddDays(1D);
            }
            // Seven windows ordered by start: DE and DU for the base and next day, and EJ for the
            // night before, the base night and the next night.
            List<ShiftDetails> mychifts = GetShifts(worktimeParam, DEStart, DUStart, EJStart, DEEnd, DUEnd, EJEnd);


            // Among the windows holding the start the last, i.e. the latest-starting, one is used,
            // which relies on the list being ordered by Start.
            var startShifts = mychifts.Where(w => start.Value._IsBetween(w.Start, w.End)).ToList();
            ShiftDetails firstShift = null;
            if (!startShifts._IsNullOrEmpty())
            {
                firstShift = startShifts.LastOrDefault();
            }

            ShiftDetails secondShift = null;
            // For the end the earliest-starting window is taken, unless the start window also
            // holds the end, in which case the span is treated as lying in one window.
            var endShifts = mychifts.Where(w => end.Value._IsBetween(w.Start, w.End)).ToList();
            if (!endShifts._IsNullOrEmpty())
            {
                secondShift = endShifts.FirstOrDefault();

                if (endShifts.Contains(firstShift))
                {
                    secondShift = firstShift;
                }
            }

            // No window holds the end: the span is booked as if it stayed in the start window.
            if (secondShift == null)
            {
                secondShift = firstShift;
            }

            // No window holds the start: the totals are left untouched.
            if (firstShift == null || secondShift == null)
            {
                return;
            }

            // The branches cover spans that start in a Current window, plus EJ starting the night
            // before; any other combination books nothing here, and with totals starting at 0 the
            // reconciliation below then puts the whole span into DE.
            switch (firstShift.Shift)
            {

                case ShiftTypeEnum.DE:


                    if (firstShift.Direction == DayDirection.Current)
                    {
                        if (secondShift.Shift == ShiftTypeEnum.DE && secondShift.Direction == DayDirection.Current)
                        {
                            // Start and end in the same base-day DE window: the whole span is DE,
                            // less the DE break when useWorktimeBreak is set.
                            CalculateShiftHours(start, end, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DU && secondShift.Direction == DayDirection.Current)
                        {
                            // With band starts 06:00, 14:00 and 22:00 and each band ending at the
                            // next start, a DE shift from 10:00 to 18:00 starts in the base DE
                            // window and ends in the base DU window, so 10:00–14:00 goes to DE and
                            // 14:00–18:00 to DU, four hours each. For other shift types the cut is
                            // at EJ_start instead.
                            if (shift == ShiftTypeEnum.DE)
                            {
                                CalculateShiftHours(start, DU_start, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                                CalculateShiftHours(DU_start, end, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                            }
                            else
                            {
                                CalculateShiftHours(start, EJ_start, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                                CalculateShiftHours(EJ_start, end, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                            }
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.EJ && secondShift.Direction == DayDirection.Current)
                        {
                            // A span from the DE window into the base EJ window is cut twice, at
                            // EJ_start and EJ_stop, giving up to three pieces.
                            CalculateShiftHours(start, EJ_start, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                            CalculateShiftHours(EJ_start, EJ_stop, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                            CalculateShiftHours(EJ_stop, end, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                        }
                    }

                    break;
                case ShiftTypeEnum.DU:
                    if (firstShift.Direction == DayDirection.Current)
                    {
                        if (secondShift.Shift == ShiftTypeEnum.DU && secondShift.Direction == DayDirection.Current)
                        {
                            // Whole span inside the base DU window: all DU.
                            CalculateShiftHours(start, end, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.EJ && secondShift.Direction == DayDirection.Current)
                        {
                            // For a DU shift the cut between DU and EJ is at EJ_start; for other
                            // shifts it is at EJ_stop.
                            if (shift == ShiftTypeEnum.DU)
                            {
                                CalculateShiftHours(start, EJ_start, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                                CalculateShiftHours(EJ_start, end, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            }
                            else
                            {
                                CalculateShiftHours(start, EJ_stop, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                                CalculateShiftHours(EJ_stop, end, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            }
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DE && secondShift.Direction == DayDirection.Next)
                        {
                            // DU into the next day's DE: three pieces, with the EJ piece running
                            // up to DE_start_next_day.
                            CalculateShiftHours(start, EJ_stop, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                            CalculateShiftHours(EJ_stop, DE_start_next_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            CalculateShiftHours(DE_start_next_day, end, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                        }
                    }
                    break;

                case ShiftTypeEnum.EJ:
                    if (firstShift.Direction == DayDirection.Current)
                    {
                        if (secondShift.Shift == ShiftTypeEnum.EJ && secondShift.Direction == DayDirection.Current)
                        {
                            // Whole span inside the base night's EJ window: all EJ.
                            CalculateShiftHours(start, end, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DE && secondShift.Direction == DayDirection.Next)
                        {
                            // An EJ shift switches to DE at the next day's DE start, other shifts
                            // only at the next day's DE stop.
                            if (shift == ShiftTypeEnum.EJ)
                            {
                                CalculateShiftHours(start, DE_start_next_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                                CalculateShiftHours(DE_start_next_day, end, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                            }
                            else
                            {
                                CalculateShiftHours(start, DE_stop_next_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                                CalculateShiftHours(DE_stop_next_day, end, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                            }
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DU && secondShift.Direction == DayDirection.Next)
                        {
                            // EJ into the next day's DU: the night piece runs to the next DE
                            // start, the DE piece to the next DU start, and the rest is DU.
                            CalculateShiftHours(start, DE_start_next_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            CalculateShiftHours(DE_start_next_day, DU_start_next_day, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                            CalculateShiftHours(DU_start_next_day, end, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                        }
                    }
                    else if (firstShift.Direction == DayDirection.Previous && firstShift.Shift == ShiftTypeEnum.EJ)
                    {
                        // Start inside the previous night's EJ window, which ends on the base day
                        // at EJ_stop_previous_day; pieces after that point go to DE and then DU.
                        if (secondShift.Shift == ShiftTypeEnum.EJ && secondShift.Direction == DayDirection.Current)
                        {
                            CalculateShiftHours(start, end, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DE && secondShift.Direction == DayDirection.Current)
                        {
                            CalculateShiftHours(start, EJ_stop_previous_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            CalculateShiftHours(EJ_stop_previous_day, end, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                        }
                        else if (secondShift.Shift == ShiftTypeEnum.DU && secondShift.Direction == DayDirection.Current)
                        {
                            CalculateShiftHours(start, EJ_stop_previous_day, useWorktimeBreak, worktimeParam.WorktimeBreakEJ, ref outWorktimeBreak, ref EJ);
                            CalculateShiftHours(EJ_stop_previous_day, DE_start, useWorktimeBreak, worktimeParam.WorktimeBreakDE, ref outWorktimeBreak, ref DE);
                            CalculateShiftHours(DE_start, end, useWorktimeBreak, worktimeParam.WorktimeBreakDU, ref outWorktimeBreak, ref DU);
                        }
                    }

                    break;

            }

            // Break minutes to hours, e.g. 30 + 15 minutes give 0.75.
            double fulltime = (outWorktimeBreak / 60.0);
            if (!useWorktimeBreak)
            {
                // Without break deduction the pieces are full length, so the reference must not
                // subtract breaks either.
                fulltime = 0;
            }
            // Reference total: the original span less breaks, rounded to two decimals.
            double basehour = Math.Round(Helper.GetDiffHours(orig_start, orig_end) - fulltime,2);

            // Rounding in the pieces can make the sum differ from the reference; the difference
            // goes to the latest band that has hours. E.g. DE 4.0 and DU 3.99 against 8.0 set DU
            // to 8.0 − 4.0 = 4.0. When only DE has hours, or none do, DE takes the whole
            // reference.
            if (Math.Round(DE + DU + EJ,2) != basehour)
            {
                if (EJ != 0)
                {
                    EJ = Math.Round(basehour - DE - DU, 2);
                }
                else if (DU != 0)
                {
                    DU = Math.Round(basehour - DE, 2);
                }
                else
                {
                    DE = basehour;
                }
            }

            // Signs are dropped last, so a negative piece or difference is reported as a positive
            // number of hours.
            DE = Math.Abs(DE);
            DU = Math.Abs(DU);
            EJ = Math.Abs(EJ);


        }

        /// <summary>
        /// Builds the candidate windows from the band start and end strings. DE and DU each get a
        /// base-day and a next-day window; EJ gets one starting the night before and ending at
        /// EJEnd on the base day, one starting on the base day and ending at EJEnd the next day,
        /// and one a day later still. The list is ordered by Start, which the start and end picks
        /// in StartFinishWorkCorrectPeriod depend on.
        /// </summary>
        private static List<ShiftDetails> GetShifts(WorktimeParameters worktimeParam, string DEStart, string DUStart, string EJStart, string DEEnd, string DUEnd, string EJEnd)
        {
            string deStart = DEStart.Replace(":", "").PadRight(6, '0');
            string duStart = DUStart.Replace(":", "").PadRight(6, '0');
            string ejStart = EJStart.Replace(":", "").PadRight(6, '0');

            string deStop = DEEnd.Replace(":", "").PadRight(6, '0');
            string duStop = DUEnd.Replace(":", "").PadRight(6, '0');
            string ejStop = EJEnd.Replace(":", "").PadRight(6, '0');

            List<ShiftDetails> myChifts = new List<ShiftDetails>();

            DateTime? DE_start = Helper.StringToTimeNull(deStart);
            DateTime? DE_stop = Helper.StringToTimeNull(deStop);
            DateTime? DE_start_next_day = Helper.StringToTimeNull(deStart).Value.AddDays(1D);
            DateTime? DE_stop_next_day = Helper.StringToTimeNull(deStop).Value.AddDays(1D);
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.DE, Start = DE_start, End = DE_stop, WorktimeBreak = worktimeParam.WorktimeBreakDE, Direction = DayDirection.Current });
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.DE, Start = DE_start_next_day, End = DE_stop_next_day, WorktimeBreak = worktimeParam.WorktimeBreakDE, Direction = DayDirection.Next });

            DateTime? DU_start = Helper.StringToTimeNull(duStart);
            DateTime? DU_stop = Helper.StringToTimeNull(duStop);
            DateTime? DU_start_next_day = Helper.StringToTimeNull(duStart).Value.AddDays(1D);
            DateTime? DU_stop_next_day = Helper.StringToTimeNull(duStop).Value.AddDays(1D);
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.DU, Start = DU_start, End = DU_stop, WorktimeBreak = worktimeParam.WorktimeBreakDU, Direction = DayDirection.Current });
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.DU, Start = DU_start_next_day, End = DU_stop_next_day, WorktimeBreak = worktimeParam.WorktimeBreakDU, Direction = DayDirection.Next });

            DateTime? EJ_start = Helper.StringToTimeNull(ejStart);
            DateTime? EJ_stop = Helper.StringToTimeNull(ejStop);
            DateTime? EJ_start_previous_day = Helper.StringToTimeNull(ejStart).Value.AddDays(-1D);
            DateTime? EJ_stop_previous_day = Helper.StringToTimeNull(ejStop);
            DateTime? EJ_start_next_day = Helper.StringToTimeNull(ejStart).Value.AddDays(1D);
            DateTime? EJ_stop_next_day = Helper.StringToTimeNull(ejStop).Value.AddDays(1D);
            DateTime? EJ_start_after_next_day = Helper.StringToTimeNull(ejStart).Value.AddDays(1D);
            DateTime? EJ_stop_after_next_day = Helper.StringToTimeNull(ejStop).Value.AddDays(2D);

            // The EJ windows are the only ones that span midnight: each ends on the day after it
            // starts.
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.EJ, Start = EJ_start_previous_day, End = EJ_stop_previous_day, WorktimeBreak = worktimeParam.WorktimeBreakEJ, Direction = DayDirection.Previous });
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.EJ, Start = EJ_start, End = EJ_stop_next_day, WorktimeBreak = worktimeParam.WorktimeBreakEJ, Direction = DayDirection.Current });
            myChifts.Add(new ShiftDetails { Shift = ShiftTypeEnum.EJ, Start = EJ_start_next_day, End = EJ_stop_after_next_day, WorktimeBreak = worktimeParam.WorktimeBreakEJ, Direction = DayDirection.Next });
            myChifts = myChifts.OrderBy(o => o.Start).ToList();
            return myChifts;
        }


        /// <summary>
        /// Nullable entry point; both bounds must have values, since .Value throws otherwise.
        /// </summary>
        private static void CalculateShiftHours(DateTime? df, DateTime? dt, bool useWorktimeBreak, int wtb, ref int outWorktimeBreak, ref double outShiftHour)
        {
            CalculateShiftHours(df.Value, dt.Value, useWorktimeBreak, wtb, ref outWorktimeBreak, ref outShiftHour);
        }
        /// <summary>
        /// Adds the hours from df to dt to outShiftHour and the break minutes wtb to
        /// outWorktimeBreak. When useWorktimeBreak is set the piece is shortened at its end by wtb
        /// minutes, e.g. 10:00–14:00 with a 30-minute break adds 3.5 hours. The break total grows
        /// either way; the caller decides whether to use it.
        /// </summary>
        private static void CalculateShiftHours(DateTime df, DateTime dt, bool useWorktimeBreak, int wtb, ref int outWorktimeBreak, ref double outShiftHour)
        {
            if (useWorktimeBreak)
            {
                // The break is cut from the end of the piece, so a piece shorter than its break
                // yields a negative number of hours.
                dt = dt.AddMinutes(wtb * -1);
            }

            double diff = Helper.GetDiffHours(df, dt);
            outShiftHour += diff;
            outWorktimeBreak += wtb;
        }

        /// <summary>
        /// Copies the configured start and finish strings onto MU working entries, read from the
        /// same WorktimeParameterList key that the hour steps use.
        /// </summary>
        private static void GenerateWorkShift(Parameters parameter, PlanValue planValue)
        {
            if (planValue.DayType == DayTypeEnum.MU.ToString())
            {
                if (planValue.WorkType == 1 || planValue.WorkType == 6)
                {
                    string shared = "";
                    if (planValue.SecondShared)
                    {
                        shared = "Shared";
                    }
                    planValue.StartWork = ((WorktimeParameters)parameter.WorktimeParameterList[shared + ((ShiftTypeEnum)planValue.ShiftType).ToString()]).StartWork;
                    planValue.FinishWork = ((WorktimeParameters)parameter.WorktimeParameterList[shared + ((ShiftTypeEnum)planValue.ShiftType).ToString()]).EndWork;
                }
            }
        }

        /// <summary>
        /// Sets the entry's day type from the calendar, or from the periodic pattern when periodic
        /// filling is on and the interval is not zero. The pattern slot is the entry's list index
        /// modulo UniqueIntervalDays, e.g. index 20 with a 14-day interval reads slot 6.
        /// </summary>
        private static void GenerateDayType(Parameters parameter, IDictionary<DateTime, DayTypeEnum> naptarDict, PlanValue planValue, IList<PlanValue> resultList)
        {
            string wasDayType = planValue.DayType;
            if (parameter.PeriodicFillingEnum == PeriodicFillingEnum.NONE || parameter.UniqueIntervalDays == 0)
            {
                // Calendar mode: the date must be in naptarDict, or the indexer throws.
                planValue.DayType = naptarDict[planValue.PlanDate].ToString();
            }
            else
            {

                // PeriodicFillingList must hold at least UniqueIntervalDays slots, or the index
                // throws ArgumentOutOfRangeException.
                planValue.DayType = parameter.PeriodicFillingList[resultList.IndexOf(planValue) % parameter.UniqueIntervalDays].DayType.ToString();
            }
            // Modified is set only when the text actually changes.
            if (wasDayType != planValue.DayType)
            {
                planValue.Modified = true;
            }

        }

        /// <summary>
        /// Chooses break minutes per band for a shift from the template rule of berAzon, based on
        /// total hours. Up to 6 hours there is no break; above 6 and up to 9 the After6 triple of
        /// the shift type applies. Above 9 the After6 minutes are deducted first: 9.5 hours with 30
        /// After6 minutes leaves 9.0, not over 9, so After6 still applies, while 10 hours leaves
        /// 9.5 and selects After9. A shift type other than DE, DU or EJ leaves all breaks at 0.
        /// </summary>
        public static WorktimeParameters GetWorktimeBreakByWorkingHoursAndShift(ShiftTypeEnum shifttype,double dayHours, double swingHours,double nightHours, int berAzon,IDictionary<int, TemplateRule> templateRuleByBerazon)
        {
            WorktimeParameters result = new WorktimeParameters();
            // templateRuleByBerazon must hold the key, or the indexer throws KeyNotFoundException.
            TemplateRule templateRule = templateRuleByBerazon[berAzon];
            // Total hours over all bands decide the break tier.
            double worktimeHours = dayHours + swingHours + nightHours;
            if (worktimeHours <= 6.0)
            {
                result.WorktimeBreakDE = 0;
                result.WorktimeBreakDU = 0;
                result.WorktimeBreakEJ = 0;
            }
            else if (worktimeHours > 6.0 && worktimeHours <= 9.0)
            {
                switch (shifttype)
                {
                    case ShiftTypeEnum.DE:
                        result.WorktimeBreakDE = templateRule.WorkTimeAfter6DEDE;
                        result.WorktimeBreakDU = templateRule.WorkTimeAfter6DEDU;
                        result.WorktimeBreakEJ = templateRule.WorkTimeAfter6DEEJ;
                        break;
                    case ShiftTypeEnum.DU:
                        result.WorktimeBreakDE = templateRule.WorkTimeAfter6DUDE;
                        result.WorktimeBreakDU = templateRule.WorkTimeAfter6DUDU;
                        result.WorktimeBreakEJ = templateRule.WorkTimeAfter6DUEJ;
                        break;
                    case ShiftTypeEnum.EJ:
                        result.WorktimeBreakDE = templateRule.WorkTimeAfter6EJDE;
                        result.WorktimeBreakDU = templateRule.WorkTimeAfter6EJDU;
                        result.WorktimeBreakEJ = templateRule.WorkTimeAfter6EJEJ;
                        break;
                }
            }
            else
            {
               
                double wt = 0;
                switch (shifttype)
                {
                    case ShiftTypeEnum.DE:
                        wt = templateRule.WorkTimeAfter6DEDE + templateRule.WorkTimeAfter6DEDU + templateRule.WorkTimeAfter6DEEJ;
                        break;
                    case ShiftTypeEnum.DU:
                        wt = templateRule.WorkTimeAfter6DUDE + templateRule.WorkTimeAfter6DUDU + templateRule.WorkTimeAfter6DUEJ;
                        break;
                    case ShiftTypeEnum.EJ:
                        wt = templateRule.WorkTimeAfter6EJDE + templateRule.WorkTimeAfter6EJDU + templateRule.WorkTimeAfter6EJEJ;
                        break;
                }
                // wt is in minutes, so it is divided by 60 before the comparison with hours.
                if (worktimeHours - (wt / 60) > 9.0)
                {
                    switch (shifttype)
                    {
                        case ShiftTypeEnum.DE:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter9DEDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter9DEDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter9DEEJ;
                            break;
                        case ShiftTypeEnum.DU:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter9DUDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter9DUDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter9DUEJ;
                            break;
                        case ShiftTypeEnum.EJ:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter9EJDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter9EJDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter9EJEJ;
                            break;
                    }    
                }
                else
                {
                    switch (shifttype)
                    {
                        case ShiftTypeEnum.DE:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter6DEDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter6DEDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter6DEEJ;
                            break;
                        case ShiftTypeEnum.DU:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter6DUDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter6DUDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter6DUEJ;
                            break;
                        case ShiftTypeEnum.EJ:
                            result.WorktimeBreakDE = templateRule.WorkTimeAfter6EJDE;
                            result.WorktimeBreakDU = templateRule.WorkTimeAfter6EJDU;
                            result.WorktimeBreakEJ = templateRule.WorkTimeAfter6EJEJ;
                            break;
                    }
                }
          
            }

            // Breaks are then moved out of bands with too few hours: when a band's break, in
            // hours, exceeds that band's hours, it goes to another band whose hours exceed the
            // break. EJ is checked first, then DU, then DE, so minutes moved into DU by the first
            // check can move again in the second. E.g. an 8-hour DE-only shift with 20 DU minutes:
            // 20/60 exceeds 0 DU hours and 8 DE hours exceed it, so DE gets them. If no band
            // qualifies, the break stays.
            if (result.WorktimeBreakEJ / 60.0 > nightHours)
            {
                if (swingHours > result.WorktimeBreakEJ / 60.0)
                {
                    result.WorktimeBreakDU += result.WorktimeBreakEJ;
                    result.WorktimeBreakEJ = 0;
                
                } else if (dayHours > result.WorktimeBreakEJ / 60.0)
                {
                    result.WorktimeBreakDE += result.WorktimeBreakEJ;
                    result.WorktimeBreakEJ = 0;
                }
            }
            if (result.WorktimeBreakDU / 60.0 > swingHours)
            {
                if (dayHours > result.WorktimeBreakDU / 60.0)
                {
                    result.WorktimeBreakDE += result.WorktimeBreakDU;
                    result.WorktimeBreakDU = 0;
                }
                else if (nightHours > result.WorktimeBreakDU / 60.0)
                {
                    result.WorktimeBreakEJ += result.WorktimeBreakDU;
                    result.WorktimeBreakDU = 0;
                }
            }
            if (result.WorktimeBreakDE / 60.0 > dayHours)
            {
                if (nightHours > result.WorktimeBreakDE / 60.0)
                {
                    result.WorktimeBreakEJ += result.WorktimeBreakDE;
                    result.WorktimeBreakDE = 0;
                }
                else if (swingHours > result.WorktimeBreakDE / 60.0)
                {
                    result.WorktimeBreakDU += result.WorktimeBreakDE;
                    result.WorktimeBreakDE = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the entry's shift type. With a fixed DE base hour it is always DE and the method
        /// returns at once. Otherwise, without a periodic pattern, the shift-order enum name is
        /// split on '_' and the list index picks one name per block of seven: with three names,
        /// indexes 0–6 get the first, 7–13 the second, 14–20 the third, and 21 starts over. With a
        /// pattern, the slot is the index modulo UniqueIntervalDays.
        /// </summary>
        private static void GenerateShiftType(Parameters parameter, IDictionary<DateTime, DayTypeEnum> naptarDict, PlanValue planValue, IList<PlanValue> resultList)
        {
            if (parameter.IsFixedBaseHourDE)
            {
                planValue.ShiftType = (int)ShiftTypeEnum.DE;
                return;
            }
            int wasShiftType = planValue.ShiftType;
            if (parameter.PeriodicFillingEnum == PeriodicFillingEnum.NONE || parameter.UniqueIntervalDays == 0)
            {
                string[] shiftOrder = parameter.ShiftOrder.ToString().Split('_');
                int shiftNumber = resultList.IndexOf(planValue) / 7;

                planValue.ShiftType = (int)(ShiftTypeEnum)Enum.Parse(typeof(ShiftTypeEnum), shiftOrder[shiftNumber % shiftOrder.Length]);
            }
            else
            {
                // PeriodicFillingList must hold at least UniqueIntervalDays slots, as in
                // GenerateDayType.
                planValue.ShiftType = (int)parameter.PeriodicFillingList[resultList.IndexOf(planValue) % parameter.UniqueIntervalDays].ShiftType;
            }
            // Modified is set only when the value actually changes.
            if (wasShiftType != planValue.ShiftType)
            {
                planValue.Modified = true;
            }
        }

        /// <summary>
        /// Resets the entry to its calendar day type with no shift, blank absence and times and
        /// status "0"; it is marked Modified even when nothing changed, so SavePlanValueList writes
        /// it.
        /// </summary>
        private static void GeneratePlanValueListNONE(IDictionary<DateTime, DayTypeEnum> naptarDict, PlanValue planValue)
        {
            planValue.DayType = naptarDict[planValue.PlanDate].ToString();
            planValue.ShiftType = 0;
            planValue.AbsenceType = " ";
            planValue.StartWork = " ";
            planValue.FinishWork = " ";
            planValue.Status = "0";
            planValue.Modified = true;
        }

        /// <summary>
        /// Loads the holiday calendar for the range and maps each parsed date to its day type.
        /// Dictionary.Add throws if two calendar rows parse to the same date. The keys come from
        /// Helper.StringToDate and are looked up with PlanValue.PlanDate, so both must give
        /// matching DateTime values.
        /// </summary>
        public static IDictionary<DateTime, DayTypeEnum> GetNaptarDict(ISession session, DateTime? begin, DateTime? end)
        {

            string start = Helper.DateNUllToString(begin);
            string finish = Helper.DateNUllToString(end);
            // The range bounds are passed as strings formatted by Helper.DateNUllToString.
            IList<OpusNaptar> naptar = PortalHolidayManager.GetNaptarList(session, start, finish);
            IDictionary<DateTime, DayTypeEnum> naptarDict = new Dictionary<DateTime, DayTypeEnum>();
            foreach (OpusNaptar nap in naptar)
            {
                DateTime datum = Helper.StringToDate(nap.Datum);
                naptarDict.Add(datum, nap.DayType);
            }
            return naptarDict;
        }

        /// <summary>
        /// For every schedule rule group of the plan, marks true each day where the group's
        /// validity overlaps begin..end. Groups wholly outside the range are skipped. A group that
        /// starts before begin gives begin up to the earlier of end and ValidTo; one starting at or
        /// after begin gives ValidFrom up to end or to ValidTo. E.g. range day 10–40 and group day
        /// 1–20 give days 10–20. Days covered by no group get no key, which callers read as false.
        /// </summary>
        public static IDictionary<DateTime, bool> GetHasWorktimeFrameLis(ISession session, VTPCultureInfo culture, DateTime? begin, DateTime? end,int planId)
        {

            IDictionary<DateTime, bool> frameList = new Dictionary<DateTime, bool>();

            //Munkarend megszerzése kezdet
            IList<RuleGroup> ruleGroups = WpRuleManager.GetRuleGroupListByTypeAndPlanId(session, culture, RuleGroupTypeEnum.Schedule, planId);

            foreach (var rulegroup in ruleGroups)
            {
                //Végigmegyünk dátum alapján a munkarendeken.
                //Tehát, hogy az adott munkarendnek hatálya valamilyen ideje a terv elejéhez viszonyítva lehet.
                if (begin > rulegroup.ValidTo || end < rulegroup.ValidFrom)
                {
                    continue;
                }

                // The group began before the range: the overlap starts at begin and ends at
                // whichever comes first, end or ValidTo.
                if (begin > rulegroup.ValidFrom)
                {
                    if (begin <= rulegroup.ValidTo)
                    {
                        if (end < rulegroup.ValidTo)
                        {
                            FillWorktimeFrameList((DateTime)begin, (DateTime)end, ref frameList);
                            continue;
                        }
                        if (end >= rulegroup.ValidTo)
                        {
                            FillWorktimeFrameList((DateTime)begin, (DateTime)rulegroup.ValidTo, ref frameList);
                            continue;
                        }
                    }
                }
                // The group begins inside the range and reaches to or past its end: the overlap is
                // ValidFrom..end.
                if (end > rulegroup.ValidFrom)
                {
                    if (end <= rulegroup.ValidTo)
                    {
                        if (begin <= rulegroup.ValidFrom)
                        {
                            FillWorktimeFrameList((DateTime)rulegroup.ValidFrom, (DateTime)end, ref frameList);
                            continue;
                        }
                    }
                }
                // The group lies wholly inside the range: all its days are marked.
                if (begin <= rulegroup.ValidFrom)
                {
                    if (end >= rulegroup.ValidTo)
                    {
                        FillWorktimeFrameList((DateTime)rulegroup.ValidFrom, (DateTime)rulegroup.ValidTo, ref frameList);
                    }
                }
            }
            //Munkarend megszerzése vég

            return frameList;
        }


        /// <summary>
        /// Adds each day from begin to end inclusive, stepping one day and keeping begin's time of
        /// day; days already present are skipped, so overlapping groups do not make Add throw.
        /// </summary>
        private static void FillWorktimeFrameList(DateTime begin, DateTime end, ref IDictionary<DateTime, bool> frameList)
        {
            while (begin <= end)
            {
                if (!frameList.ContainsKey(begin))
                {
                    frameList.Add(begin, true);
                }
                begin = begin.AddDays(1);
            }
        }

        /// <summary>
        /// Steps back a day at a time until Monday; a Monday is returned unchanged, and the time of
        /// day is kept.
        /// </summary>
        public static DateTime GetPrevMonday(DateTime dt)
        {
            while (dt.DayOfWeek != DayOfWeek.Monday)
            {
                dt = dt.AddDays(-1);
            }
            return dt;
        }

        /// <summary>
        /// Steps back to the nearest Sunday, returning the date itself when it is a Sunday.
        /// </summary>
        public static DateTime GetPrevSunday(DateTime dt)
        {
            while (dt.DayOfWeek != DayOfWeek.Sunday)
            {
                dt = dt.AddDays(-1);
            }
            return dt;
        }
        
        /// <summary>
        /// Steps forward to the nearest Sunday, returning the date itself when it is a Sunday.
        /// </summary>
        public static DateTime GetNextSunday(DateTime dt)
        {
            while (dt.DayOfWeek != DayOfWeek.Sunday)
            {
                dt = dt.AddDays(1);
            }
            return dt;
        }


        /// <summary>
        /// Saves every entry marked Modified in one NHibernate transaction, so all saves commit
        /// together, and clears the flag after each save; any exception rolls the transaction back
        /// and is rethrown to the caller.
        /// </summary>
        public static void SavePlanValueList(ISession session, IList<PlanValue> planValueList, int modUserId)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                foreach (var planValue in planValueList)
                {
                    //nem publikált, át lett írva; csak mentésre kerül...
                    if (planValue.Modified)
                    {    
                        planValue.Save(session, modUserId);
                        planValue.Modified = false;
                    }
                }
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// The same save for entries grouped by date, in one transaction across all dates.
        /// </summary>
        public static void SavePlanValueList(ISession session, IDictionary<DateTime, IList<PlanValue>> planValueListByDate, int modUserId)
        {
            ITransaction transaction = session.BeginTransaction();
            try
            {
                foreach (var planValueByDate in planValueListByDate)
                {
                    foreach (var planValue in planValueByDate.Value)
                    {
                        //nem publikált, át lett írva; csak mentésre kerül...
                        if (planValue.Modified)
                        {
                            // A negative Id is set to 0 before Save is called.
                            if (planValue.Id < 0)
                            {
                                planValue.Id = 0;
                            }
                            planValue.Save(session, modUserId);
                            planValue.Modified = false;
                        }
                    }
                }
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
        }

        #endregion Public methods
    }
}
