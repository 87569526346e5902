/*
 * Builds attendance detail rows for one day and works out the mandatory work-time break and shift
 * boundaries from that day's main rows. Most methods read the shared
 * m_currenAttendanceExtendedMainRowList and append new rows to
 * m_currenAttendanceExtendedDetailsRowList; each new detail row gets an Id one greater than the
 * last row's Id, or 1 when that list is empty or null, in which case the list is created first.
 * SetWorktimeBreak chooses one of three break calculations (the two GetWorktimeBreakByWorkingHours
 * variants, or gaps between main rows subtracted from a required break) and places the resulting
 * minutes in one DE, DU or EJ field. GetAbsenceMainRowIfNeeded resolves an absence code from
 * movements, plan values and earlier days, and the shift-detection methods snap a time to a
 * configured DE, DU or EJ boundary when it falls inside the tolerance window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.BLL.Management;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using VTPortal.DAL.DAO;
using VTPortal.Common.Extensions;
using VTPortal.BLL.Entities.Parameters;
using VTPortal.Enums;
using ZalreFen.RulesLawController;
using ZalreFen.RulesLawController.Interface;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Adds at most one detail row per call. Every main row feeds the sums, and shiftShift
        /// collects the hours after midnight of rows whose finish lands on a later weekday than
        /// their start. Example: a row from 22:00 to 06:00 has its finish rolled one day forward,
        /// the weekdays differ, and midnight to 06:00 adds 6 to shiftShift.
        /// </summary>
        private void HandleFIPFSF_168ALLOWANCE24(string allowance)
        {
            AttendanceExtendedDetailsRow attendanceExtendedDetailsRow;
            // The body runs only when the main list has rows, and the break at its end stops the
            // loop after one pass, so a single detail row is built from all rows.
            foreach (AttendanceExtendedMainRow attendanceExtendedMainRow in m_currenAttendanceExtendedMainRowList)
            {
                attendanceExtendedDetailsRow = null;
                attendanceExtendedDetailsRow = new AttendanceExtendedDetailsRow();
                if (m_currenAttendanceExtendedDetailsRowList != null)
                {
                    if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                    {
                        // The new Id follows the last row in list order, not the largest Id in the
                        // list, so it relies on rows being appended in ascending Id order.
                        int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                        attendanceExtendedDetailsRow.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                    }
                    else
                    {
                        attendanceExtendedDetailsRow.Id = 1;
                    }
                }
                else
                {
                    // The list is created here so that the later Add has a target.
                    m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                    attendanceExtendedDetailsRow.Id = 1;
                }
                attendanceExtendedDetailsRow.IsNew = true;
                attendanceExtendedDetailsRow.Type = 6;
                attendanceExtendedDetailsRow.AbsenceType = allowance;

                // These are running totals over every main row; worktimeBreak is in minutes, while
                // the shift totals and shiftShift are in hours.
                double dayShift = 0;
                double swingShift = 0;
                double nightShift = 0;
                double worktimeBreak = 0;
                double shiftShift = 0;

                foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
                {
                    dayShift += row.DayShift;
                    swingShift += row.SwingShift;
                    nightShift += row.NightShift;

                    // The test uses the running totals, not this row's own hours, so once an
                    // earlier row has hours, later rows with zero hours are still checked for a
                    // midnight crossing.
                    if ((dayShift + swingShift + nightShift) > 0)
                    {
                        // The display date and the trimmed HH:mm times are joined into one "date
                        // time:00" string; if either parse gives null, the crossing check below is
                        // skipped for this row.
                        DateTime? startDate =  Helper.StringToDateTimeDisplay(row.DateDisplay + " " + row.StartWorkDisplay.Trim() + ":00");
                        DateTime? finishDate = Helper.StringToDateTimeDisplay(row.DateDisplay + " " + row.FinishWorkDisplay.Trim() + ":00");
                        if (finishDate != null && startDate != null && finishDate < startDate)
                        {
                            // A finish earlier than the start means the work runs past midnight,
                            // so the finish moves to the next calendar day.
                            finishDate = finishDate.Value.AddDays(1);
                        }
                        // After the roll-forward, a different weekday shows that the finish is on
                        // a later date. The hours from that date's midnight up to the finish are
                        // added, rounded to two decimals.
                        if (finishDate != null && startDate != null && startDate.Value.DayOfWeek != finishDate.Value.DayOfWeek)
                        {
                            double shiftHours = Math.Round(Helper.GetDiffHours(new DateTime(finishDate.Value.Year, finishDate.Value.Month, finishDate.Value.Day), finishDate), 2);
                            shiftShift += shiftHours;
                        }
                    }
                    // Break minutes are summed for every row, including rows that fail the hours
                    // test above.
                    worktimeBreak += (row.BreakDayShift + row.BreakSwingShift + row.BreakNightShift);

                }


                // Only the first main row's DayType picks the branch. In this branch the
                // AbsenceType becomes the first entry of m_FIPFSF_168POTLEK24List, so the
                // allowance argument is kept only in the other branch.
                if (IsSFFIPF(m_currenAttendanceExtendedMainRowList[0].DayType))
                {
                    attendanceExtendedDetailsRow.Type = 6;
                    attendanceExtendedDetailsRow.AbsenceType = m_FIPFSF_168POTLEK24List[0];
                    // Converts the break minutes to hours. Example: 8 worked hours, 30 break
                    // minutes and shiftShift 6 give 8 + 0.5 >= 6, so Value1 = 8 - 6 + 0.5 = 2.5.
                    double workBreakHours = worktimeBreak / 60.0F;
                    // When shiftShift is 0, or the hours plus break are below it, Value1 is the
                    // plain worked total.
                    if ((dayShift + swingShift + nightShift + workBreakHours) >= shiftShift && shiftShift != 0)
                    {
                        attendanceExtendedDetailsRow.Value1 = (dayShift + swingShift + nightShift) - shiftShift + workBreakHours;
                    }
                    else
                    {
                        attendanceExtendedDetailsRow.Value1 = (dayShift + swingShift + nightShift);
                    }

                    attendanceExtendedDetailsRow.Value2 = 0;
                    attendanceExtendedDetailsRow.Value3 = 0;
                }
                else
                {
                    // Outside the SFFIPF case, only the hours after midnight are recorded, and
                    // only when some row crossed midnight.
                    if (shiftShift != 0)
                    {
                        attendanceExtendedDetailsRow.Value1 = shiftShift;
                    }
                }
                attendanceExtendedDetailsRow.CostCenter = this.CostCenter;
                attendanceExtendedDetailsRow.Unit = this.EgysegKod;
                attendanceExtendedDetailsRow.Utk = this.UtkKod;
                attendanceExtendedDetailsRow.Plant = this.UzemKod;

                // The row is added only when Value1 is positive. Leaving it out creates no Id gap,
                // because the next Id is taken from whatever row is last.
                if (attendanceExtendedDetailsRow.Value1 > 0)
                {
                    m_currenAttendanceExtendedDetailsRowList.Add(attendanceExtendedDetailsRow);
                }
                break;
            }
        }

        /// <summary>
        /// Adds one type-7 detail row holding the value from GetDifferernce, under the code passed
        /// in. It applies only when there is no DownTimeParameter entitlement and exactly one main
        /// row. Any non-zero value is written, including a negative one.
        /// </summary>
        private void HandleDifferenceDetailsRow(string elteres)
        {
            if (DownTimeParameter == null || string.IsNullOrWhiteSpace(DownTimeParameter.Entitlement))
            {                
                AttendanceExtendedDetailsRow attendanceExtendedDetailsRow;
                AttendanceExtendedMainRow attendanceExtendedMainRow;

                double differenceTime = 0;

                if (m_currenAttendanceExtendedMainRowList != null)
                {
                    // With zero rows or more than one row, differenceTime stays 0 and nothing is
                    // added.
                    if (m_currenAttendanceExtendedMainRowList.Count == 1)
                    {
                        attendanceExtendedMainRow = m_currenAttendanceExtendedMainRowList[0];
                        differenceTime = this.GetDifferernce(attendanceExtendedMainRow);
                    }
                }

                if (differenceTime != 0)
                {
                    attendanceExtendedDetailsRow = null;
                    attendanceExtendedDetailsRow = new AttendanceExtendedDetailsRow();
                    if (m_currenAttendanceExtendedDetailsRowList != null)
                    {
                        if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                        {
                            int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                            attendanceExtendedDetailsRow.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                        }
                        else
                        {
                            attendanceExtendedDetailsRow.Id = 1;
                        }
                    }
                    else
                    {
                        m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                        attendanceExtendedDetailsRow.Id = 1;
                    }
                    attendanceExtendedDetailsRow.IsNew = true;
                    // The row is added before its fields are set; the list holds the same object,
                    // so the assignments below still show up in the list.
                    m_currenAttendanceExtendedDetailsRowList.Add(attendanceExtendedDetailsRow);
                    attendanceExtendedDetailsRow.Type = 7;
                    attendanceExtendedDetailsRow.AbsenceType = elteres;
                    attendanceExtendedDetailsRow.Value1 = differenceTime;
                    attendanceExtendedDetailsRow.Value2 = 0;
                    attendanceExtendedDetailsRow.Value3 = 0;
                    attendanceExtendedDetailsRow.CostCenter = this.CostCenter;
                    attendanceExtendedDetailsRow.Unit = this.EgysegKod;
                    attendanceExtendedDetailsRow.Utk = this.UtkKod;
                    attendanceExtendedDetailsRow.Plant = this.UzemKod;
                }
            }
        }

        /// <summary>
        /// Always adds one type-1 detail row holding the day, swing and night hour totals in
        /// Value1..Value3, even when they are all zero, and returns their sum. Rows flagged
        /// IsDelete are counted here, unlike in HandleOvertimeDetailsRow.
        /// </summary>
        private double HandleBaseHourDetailsRow()
        {
            double dayShift = 0;
            double swingShift = 0;
            double nightShift = 0;

            foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
            {
                dayShift += row.DayShift;
                swingShift += row.SwingShift;
                nightShift += row.NightShift;
            }

            AttendanceExtendedDetailsRow attendanceExtendedDetailsRow = new AttendanceExtendedDetailsRow();
            if (m_currenAttendanceExtendedDetailsRowList != null)
            {
                if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                {
                    int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                    attendanceExtendedDetailsRow.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                }
                else
                {
                    attendanceExtendedDetailsRow.Id = 1;
                }
            }
            else
            {
                m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                attendanceExtendedDetailsRow.Id = 1;
            }
            attendanceExtendedDetailsRow.IsNew = true;
            // The detail row is added before its values are filled; see the same ordering in
            // HandleDifferenceDetailsRow.
            m_currenAttendanceExtendedDetailsRowList.Add(attendanceExtendedDetailsRow);
            attendanceExtendedDetailsRow.Type = 1;
            attendanceExtendedDetailsRow.Value1 = dayShift;
            attendanceExtendedDetailsRow.Value2 = swingShift;
            attendanceExtendedDetailsRow.Value3 = nightShift;
            attendanceExtendedDetailsRow.CostCenter = this.CostCenter;
            attendanceExtendedDetailsRow.Unit = this.EgysegKod;
            attendanceExtendedDetailsRow.Utk = this.UtkKod;
            attendanceExtendedDetailsRow.Plant = this.UzemKod;

            return dayShift + swingShift + nightShift;
        }

        /// <summary>
        /// Sums the time span of each main row, in hours. A row that follows an IsKiMagan row is
        /// measured from that row's finish instead of its own start, so the gap after an IsKiMagan
        /// row counts as work. Example: 08:00-10:00 flagged IsKiMagan, then 10:30-12:00, gives 2 +
        /// 2 = 4 hours instead of 3.5.
        /// </summary>
        private double HandleBaseHourForPaidBreak()
        {
            double time = 0;
            DateTime? start = null;
            // The flag carries over only to the next row that has both times parsed. Rows with
            // unparsable times are skipped and do not clear it.
            bool paidBreakWasHappen = false;
            foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
            {
                DateTime? startWork = Helper.StringToTimeNull(row.StartWork);
                DateTime? finishWork = Helper.StringToTimeNull(row.FinishWork);
                if (startWork != null && finishWork != null)
                {
                    // A start later than the finish means the row runs past midnight. Example:
                    // 22:00 to 06:00 becomes 8 hours instead of a negative span.
                    if (startWork.Value.CompareTo(finishWork) > 0)
                    {
                        finishWork = finishWork.Value.AddDays(1);
                    }

                    if (paidBreakWasHappen)
                    {
                        startWork = start;
                    }
                    // Each row's span is rounded to two decimals before it is added, and the total
                    // is rounded again on return.
                    time += Math.Round(Helper.GetDiffHours(startWork, finishWork), 2);
                    start = finishWork;
                    paidBreakWasHappen = false;

                    // Set after the reset above, so the flag affects only the row that follows.
                    if (row.IsKiMagan)
                    {
                        paidBreakWasHappen = true;
                    }
                }
            }

            return Math.Round(time, 2);
        }

        /// <summary>
        /// Sums each main row's own start-to-finish span in hours, rolling overnight rows forward a
        /// day. Gaps between rows are ignored and IsDelete rows are included. SetWorktimeBreak uses
        /// this as the worked time when breaks are derived from main rows.
        /// </summary>
        private double HandleBaseHourByMainRowStartEnd()
        {
            double time = 0;

            foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
            {
                DateTime? startWork = Helper.StringToTimeNull(row.StartWork);
                DateTime? finishWork = Helper.StringToTimeNull(row.FinishWork);
                if (startWork != null && finishWork != null)
                {
                    if (startWork.Value.CompareTo(finishWork) > 0)
                    {
                        finishWork = finishWork.Value.AddDays(1);
                    }

                    time += Math.Round(Helper.GetDiffHours(startWork, finishWork), 2);
                }
            }
            return Math.Round(time, 2);
        }

        /// <summary>
        /// Totals the overtime day, swing and night hours of rows not flagged IsDelete, and adds a
        /// type-4 detail row tagged with overtimeType only when the total is positive.
        /// </summary>
        private void HandleOvertimeDetailsRow(string overtimeType)
        {
            double dayShift = 0;
            double swingShift = 0;
            double nightShift = 0;

            foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
            {
                if (!row.IsDelete)
                {
                    dayShift += row.OvertimeDayShift;
                    swingShift += row.OvertimeSwingShift;
                    nightShift += row.OvertimeNightShift;
                }
            }

            if ((dayShift + swingShift + nightShift) > 0)
            {
                AttendanceExtendedDetailsRow attendanceExtendedDetailsRow = null;
                attendanceExtendedDetailsRow = new AttendanceExtendedDetailsRow();
                if (m_currenAttendanceExtendedDetailsRowList != null)
                {
                    if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                    {
                        int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                        attendanceExtendedDetailsRow.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                    }
                    else
                    {
                        attendanceExtendedDetailsRow.Id = 1;
                    }
                }
                else
                {
                    m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                    attendanceExtendedDetailsRow.Id = 1;
                }
                attendanceExtendedDetailsRow.IsNew = true;
                m_currenAttendanceExtendedDetailsRowList.Add(attendanceExtendedDetailsRow);
                attendanceExtendedDetailsRow.Type = 4;
                attendanceExtendedDetailsRow.Value1 = dayShift;
                attendanceExtendedDetailsRow.Value2 = swingShift;
                attendanceExtendedDetailsRow.Value3 = nightShift;
                attendanceExtendedDetailsRow.AbsenceType = overtimeType;
                attendanceExtendedDetailsRow.CostCenter = this.CostCenter;
                attendanceExtendedDetailsRow.Unit = this.EgysegKod;
                attendanceExtendedDetailsRow.Utk = this.UtkKod;
                attendanceExtendedDetailsRow.Plant = this.UzemKod;
            }
        }

        /// <summary>
        /// Returns the sum of DayShift, SwingShift and NightShift over the given rows, in hours.
        /// </summary>
        private double GetSumWorkingHours(IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList)
        {

            double dayShift = 0;
            double swingShift = 0;
            double nightShift = 0;
            double sumWorkShift = 0;
            double worktimeBreak = 0;

            foreach (AttendanceExtendedMainRow row in attendanceExtendedMainRowList)
            {
                dayShift += row.DayShift;
                swingShift += row.SwingShift;
                nightShift += row.NightShift;
                worktimeBreak += row.WorktimeBreakByMovement;
            }
            sumWorkShift = dayShift + nightShift + swingShift;
            return sumWorkShift;
        }

        /// <summary>
        /// Returns the required break in minutes for the m_isSumMkSzun path. The worked time is the
        /// given hours, or the summed start-to-finish spans of the rows when hours is 0. The result
        /// is then adjusted for IsKiCsusztatas, a larger movement-recorded break, and rows that
        /// already carry break minutes.
        /// </summary>
        private int GetWorktimeBreakByWorkingHoursQuararen(double hours, AttendanceExtendedMainRow mainRow, IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList)
        {
            double dayBreakTime = 0;
            double swingBreakTime = 0;
            double nightBreakTime = 0;
            double sumBreakTime = 0;
            double summaryWorkTime = 0;
            double defaultBreaktime = 0;

            // Spans and break minutes are gathered from every row in the list; sumBreakTime is
            // compared below with the mainRow's own breaks.
            foreach (AttendanceExtendedMainRow row in attendanceExtendedMainRowList)
            {
                DateTime? startWork = Helper.StringToTimeNull(row.StartWork.Trim());
                DateTime? finishWork = Helper.StringToTimeNull(row.FinishWork.Trim());
                if (finishWork != null &&
                    startWork != null &&
                    finishWork < startWork)
                {
                    finishWork = finishWork.Value.AddDays(1);
                }
                if (startWork != null && finishWork != null)
                {
                    summaryWorkTime += Helper.GetDiffHours(startWork.Value, finishWork.Value);
                }
                dayBreakTime += row.BreakDayShift;
                swingBreakTime += row.BreakSwingShift;
                nightBreakTime += row.BreakNightShift;
            }
            sumBreakTime = dayBreakTime + nightBreakTime + swingBreakTime;
            // defaultBreaktime holds only the passed mainRow's break minutes, not the whole
            // list's.
            defaultBreaktime = mainRow.BreakDayShift + mainRow.BreakSwingShift + mainRow.BreakNightShift;
            double worktimeBreak = 0;
            // Without m_templateRule the tiered break stays 0, and only the movement and
            // existing-break adjustments below can change it.
            if (m_templateRule != null)
            {
                // These defaults are overwritten at once by the template values; 45 survives only
                // if reading WorkTimeAfter9 throws.
                int worktimeBreakAfter6 = 20;
                int worktimeBreakAfter9 = 45;

                // From here summaryWorkTime is in minutes. The hours argument wins whenever it is
                // non-zero.
                summaryWorkTime = hours != 0 ? hours * 60 : summaryWorkTime * 60;
                worktimeBreakAfter6 = m_templateRule.WorkTimeAfter6;
                try
                {
                    worktimeBreakAfter9 = m_templateRule.WorkTimeAfter9;
                }
                catch { }

                // Tiers in minutes: up to 360 gives no break; 361-540 gives the excess over 360
                // capped at WorkTimeAfter6. Above 540, if the time minus WorkTimeAfter6 is still
                // over 540, the break is the excess over 540 capped at WorkTimeAfter9, otherwise
                // the excess over 360 capped at WorkTimeAfter6. Example with 20/45: 570 minutes
                // gives min(30, 45) = 30; 552 minutes gives 552 - 20 = 532, so min(192, 20) = 20.
                if (summaryWorkTime <= 360)
                {
                    worktimeBreak = 0;
                }
                else if (summaryWorkTime > 360 && summaryWorkTime <= 540)
                {
                    worktimeBreak = ((summaryWorkTime - 360) < worktimeBreakAfter6) ? (summaryWorkTime - 360) : worktimeBreakAfter6;
                }
                else if ((summaryWorkTime - worktimeBreakAfter6) > 540)
                {
                    worktimeBreak = ((summaryWorkTime - 540) < worktimeBreakAfter9) ? (summaryWorkTime - 540) : worktimeBreakAfter9;
                }
                else
                {
                    worktimeBreak = ((summaryWorkTime - 360) < worktimeBreakAfter6) ? (summaryWorkTime - 360) : worktimeBreakAfter6;
                }
            }
            // For IsKiCsusztatas rows, the break is dropped below the template's BaseHour and
            // capped at the minutes above it. Example: BaseHour 8 and hours 8.25 give 15 minutes,
            // less than 20, so the break becomes 15. Hours exactly equal to BaseHour meet neither
            // test and leave the break unchanged.
            if (mainRow.IsKiCsusztatas)
            {
                double baseHour = m_templateRule.BaseHour;
                if (hours < baseHour)
                {
                    worktimeBreak = 0;
                }
                if (hours > baseHour && (hours - baseHour) * 60 < worktimeBreak)
                {
                    worktimeBreak = Convert.ToInt32((hours - baseHour) * 60);
                }
            }
            // A break recorded from movements takes precedence whenever it is longer than the
            // computed one.
            if (mainRow.WorktimeBreakByMovement > worktimeBreak)
            {
                worktimeBreak = Convert.ToInt32(mainRow.WorktimeBreakByMovement);
            }
            // If the rows already carry break minutes but the passed mainRow has none, the extra
            // break is cleared so that it is not counted twice.
            if (worktimeBreak != 0 && sumBreakTime > 0 && defaultBreaktime == 0)
            {
                worktimeBreak = 0;
            }
            // The cast truncates any fractional minutes.
            return (int)worktimeBreak;
        }

        /// <summary>
        /// Returns the required break in minutes for a worked time in hours: 0 up to 6 hours,
        /// WorkTimeAfter6 above 6 and up to 9, and WorkTimeAfter9 once the hours less
        /// WorkTimeAfter6 exceed 9. Unlike the Quararen variant, the full tier amount applies, not
        /// the excess. The IsKiCsusztatas and movement adjustments below work the same way as
        /// there.
        /// </summary>
        private int GetWorktimeBreakByWorkingHours(double hours, int berAzon, double worktimeBreakMovement, bool isKiCsusztatas)
        {
            int worktimeBreak = 0;
            if (m_templateRule != null)
            {
                int worktimeBreakAfter6 = 20;
                int worktimeBreakAfter9 = 45;
                // The template values replace the 20 and 45 defaults; 45 is kept only if reading
                // WorkTimeAfter9 throws.
                worktimeBreakAfter6 = m_templateRule.WorkTimeAfter6;
                try {
                    worktimeBreakAfter9 = m_templateRule.WorkTimeAfter9;
                }
                catch { }
                //Elvégzett napi munkaidő (múszakrész lezárásakor minden múszakrészre) >6-9 => +20 perc
                //Elvégzett napi munkaidő (múszakrész lezárásakor minden múszakrészre) meghaladja a 9 órát 45 perc
                if (hours <= 6)
                {
                    worktimeBreak = 0;
                }
                else if (hours > 6 && hours <= 9)
                {
                    worktimeBreak = worktimeBreakAfter6;
                }
                else if ((hours - (worktimeBreakAfter6 / 60.0)) > 9)
                {
                    // The WorkTimeAfter6 minutes are taken off before comparing with 9 hours.
                    // Example with 20: 9.2 hours gives 8.87, so 20 minutes; 9.5 hours gives 9.17,
                    // so WorkTimeAfter9.
                    worktimeBreak = worktimeBreakAfter9;
                }
                else
                {
                    worktimeBreak = worktimeBreakAfter6;
                }
            }
            // Same rule as in the Quararen variant: no break below BaseHour, and the break is
            // capped at the minutes worked above it.
            if (isKiCsusztatas)
            {
                if (hours < m_templateRule.BaseHour)
                {
                    worktimeBreak = 0;
                }
                if (hours > m_templateRule.BaseHour && (hours - m_templateRule.BaseHour) * 60 < worktimeBreak)
                {
                    worktimeBreak = Convert.ToInt32((hours - m_templateRule.BaseHour) * 60);
                }
            }
            // A longer break recorded from movements replaces the computed one, rounded to the
            // nearest minute by Convert.ToInt32.
            if (worktimeBreakMovement > worktimeBreak)
            {
                worktimeBreak = Convert.ToInt32(worktimeBreakMovement);
            }
            return worktimeBreak;
        }

        /// <summary>
        /// A szünetek percben számítva AZ ÖSSZES munkarész közötti szünetek összesítve.
        /// </summary>
        private int GetWorktimeBreakMinutesByMainRow()
        {
            // Adds up the gaps from each row's finish to the next row's start, in hours, and
            // returns them as truncated minutes. Each gap is rounded to two decimals first, so a
            // 20-minute gap becomes 0.33 hours, and 0.33 * 60 = 19.8 truncates to 19.
            double worktimeBreak = 0;
            // The loop stops one short of the end because each step pairs a row with its
            // successor; with fewer than two rows it returns 0.
            for (int i = 0; i < m_currenAttendanceExtendedMainRowList.Count - 1; i++)
            {
                AttendanceExtendedMainRow row = m_currenAttendanceExtendedMainRowList[i];
                AttendanceExtendedMainRow next = m_currenAttendanceExtendedMainRowList[i + 1];
                // Only the earlier row's IsDelete is checked; the following row's start is used
                // even if that row is flagged.
                if (!row.IsDelete)
                {
                    DateTime? finishWork = Helper.StringToTimeNull(row.FinishWork);
                    DateTime? startWork = Helper.StringToTimeNull(next.StartWork);
                    if (finishWork != null && startWork != null)
                    {
                        // A finish after the next start means the gap crosses midnight, so the
                        // next start moves one day forward.
                        if (finishWork > startWork)
                        {
                            startWork = startWork.Value.AddDays(1);
                        }

                        worktimeBreak += Math.Round(Helper.GetDiffHours(finishWork, startWork), 2);
                    }
                }
            }
            return (int)(worktimeBreak * 60);
        }

        /// <summary>
        /// A hossz szüneteket töltjük fel a szünetekhez.
        /// </summary>
        /// <param name="worktimeBreak">műszakrész szünetidõ; egyetlen munkarész szünetideje</param>
        /// <param name="worktimeBreakMovement">műszakrész szünetidõ; von is egyetlen munkarész szünetideje</param>
        private WorktimeParameters SetWorktimeBreak(AttendanceExtendedMainRow mainRow, int worktimeBreak, DateTime? start, DateTime? finish, double worktimeBreakMovement, bool isWorktimeBreakByMainRows)
        {
            // Works out one break length in minutes and places it in exactly one of the
            // WorktimeBreakDE, DU or EJ fields, leaving the other two at 0; if no part qualifies,
            // all three stay 0. start and finish must be non-null because .Value is read
            // unconditionally.
            WorktimeParameters worktimeParameters = new WorktimeParameters();

            // The break is placed by looking only at the first six hours after the start, whatever
            // the finish time is.
            DateTime partShiftDate = start.Value.AddHours(6);
            double workTimeHours = Helper.GetDiffHours(start.Value, finish.Value);
            // With isWorktimeBreakByMainRows, the worked time is the sum of every main row's span
            // instead of this start-finish pair.
            if (isWorktimeBreakByMainRows)
            {
                workTimeHours = this.HandleBaseHourByMainRowStartEnd();
            }

            double sumWorkShift = 0;
            int defaultBreaktime;

            // Every branch below replaces the incoming worktimeBreak argument.
            if (isWorktimeBreakByMainRows)
            {
                // több beírás esetén a fogyosztott szünetek összegezése és plusz szünetidõ számolása
                worktimeBreak = this.GetWorktimeBreakByWorkingHours(workTimeHours, mainRow.User.BerAzon, mainRow.WorktimeBreakByMovement, mainRow.IsKiCsusztatas);
                // Gaps already left between main rows count toward the required break, so only the
                // shortfall is added. Example: a required 20 minutes with 15 minutes of gaps gives
                // 5; with 30 minutes of gaps it gives 0.
                defaultBreaktime = this.GetWorktimeBreakMinutesByMainRow();
                if (worktimeBreak <= defaultBreaktime)
                {
                    worktimeBreak = 0;
                }
                else
                {
                    worktimeBreak = worktimeBreak - defaultBreaktime;
                }
            }
            else if (m_isSumMkSzun)
            {
                // The m_isSumMkSzun path uses the summed day, swing and night hours, and applies
                // the Quararen tiers over all current main rows.
                sumWorkShift = this.GetSumWorkingHours(m_currenAttendanceExtendedMainRowList);
                worktimeBreak = this.GetWorktimeBreakByWorkingHoursQuararen(sumWorkShift, mainRow, m_currenAttendanceExtendedMainRowList);
            }
            else
            {
                // Single-interval path: the required break comes from this start-finish span and
                // the movement break passed in.
                worktimeBreak = this.GetWorktimeBreakByWorkingHours(workTimeHours, mainRow.User.BerAzon, worktimeBreakMovement, mainRow.IsKiCsusztatas);
            }

            // All three fields start at 0 so that at most one of them ends up holding the break.
            worktimeParameters.WorktimeBreakDE = 0;
            worktimeParameters.WorktimeBreakDU = 0;
            worktimeParameters.WorktimeBreakEJ = 0;

            double dayShift = 0;
            double swingShift = 0;
            double nightShift = 0;

            // The call receives the window from start to partShiftDate and the template's DE, DU
            // and EJ division starts. The three totals it returns through ref decide below which
            // field receives the break.
            WpPlanGenerationManager.StartFinishWorkCorrectPeriod(start, partShiftDate, ref dayShift, ref swingShift, ref nightShift, worktimeParameters, true, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);

            // Priority is EJ, then DU, then DE. A part qualifies only if its hours in the window
            // are strictly longer than the break converted to hours.
            if (nightShift > 0 && nightShift > (worktimeBreak / 60.0))
            {
                worktimeParameters.WorktimeBreakEJ = worktimeBreak;
            }
            else if (swingShift > 0 && swingShift > (worktimeBreak / 60.0))
            {
                worktimeParameters.WorktimeBreakDU = worktimeBreak;
            }
            else if (dayShift > 0 && dayShift > (worktimeBreak / 60.0))
            {
                worktimeParameters.WorktimeBreakDE = worktimeBreak;
            }

            return worktimeParameters;
        }

        /// <summary>
        /// Returns a new absence main row, or null when no absence code can be found. Code sources
        /// in order: this day's entry in m_absenceEntryMovementList, overridden by qualifying
        /// movements on the previous day; then plan values; then, for days before today, GetAbsence
        /// checked against movementCompleteList, falling back to
        /// m_incompleteEntryMovementEntitlement. id is advanced for the caller when a row is made.
        /// </summary>
        private AttendanceExtendedMainRow GetAbsenceMainRowIfNeeded(ref int id, IDictionary<string, bool> movementCompleteList)
        {
            AttendanceExtendedMainRow attendanceExtendedMainRow = null;
            DateTime recordDate = Helper.StringToDate(m_hwAttendance.Day);
            // Despite its name, this is today's date at midnight; the strict comparison below lets
            // only days before today reach the fallback lookup.
            DateTime yesterday = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string yesterdayString = Helper.DateToString(recordDate.AddDays(-1));
            // Movements are loaded for the day before the record date, not for the record date
            // itself.
            IList<HwEntryMovementDetails> movementList = PortalDataManager.GetEntryMovementDetailsByDay(m_session, yesterdayString, this.BerAzon);
            IDictionary<string, MovementDirection> directionTypeCodeList = PortalManager.GetMovementDirectionTypes(m_session, m_culture);
            string absenceType = "";

            if (m_absenceEntryMovementList.ContainsKey(m_hwAttendance.Day))
            {
                absenceType = m_absenceEntryMovementList[m_hwAttendance.Day];
            }

            foreach (HwEntryMovementDetails movementDetail in movementList)
            {
                // The indexer needs every movement's DirectionType to be present in the direction
                // map.
                MovementDirection movementDirection = directionTypeCodeList[movementDetail.DirectionType];
                if (movementDirection.MovementEvent == MovementDirection.KI_KIKULDETES ||
                    movementDirection.MovementEvent == MovementDirection.KI_KIKULDETES_GE ||
                    movementDirection.MovementEvent == MovementDirection.KI_SZABADSAG ||
                    movementDirection.MovementEvent == MovementDirection.KI_HIVATALOS ||
                    movementDirection.MovementEvent == MovementDirection.KI_MAGAN
                    )
                {
                    IDictionary<string, string> eventAbsenceCodeList = PortalManager.GetMovementDirectionAbsenceCodes(m_session, m_culture);
                    if (eventAbsenceCodeList.ContainsKey(movementDirection.MovementEventCode))
                    {
                        // Each qualifying movement with a mapped code overwrites the previous one,
                        // so the last one in list order wins, including over the entry from
                        // m_absenceEntryMovementList.
                        absenceType = eventAbsenceCodeList[movementDirection.MovementEventCode];
                    }
                }
            }
            
            if (absenceType == "")
            {
                if (m_planValueList != null)
                {
                    foreach (PlanValue planValue in m_planValueList)
                    {
                        // Blank codes and "-1" count as no absence; the first plan value with a
                        // real code is used.
                        if (planValue.AbsenceType != null && planValue.AbsenceType.Trim() != "" && planValue.AbsenceType.Trim() != "-1")
                        {
                            absenceType = planValue.AbsenceType;
                            break;
                        }
                    }
                }
                if (absenceType == "")
                {
                    if (recordDate.CompareTo(yesterday) < 0)
                    {
                        // GetAbsence's result is kept only if movementCompleteList has the same
                        // key with the value true.
                        absenceType = GetAbsence();
                        if (absenceType != "")
                        {
                            bool found = false;
                            foreach (KeyValuePair<string, bool> keyValue in movementCompleteList)
                            {
                                if (absenceType == keyValue.Key && keyValue.Value)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                absenceType = "";
                            }
                        }
                        if (absenceType == "")
                        {
                            // If this entitlement is itself empty, absenceType stays empty and no
                            // row is created.
                            absenceType = m_incompleteEntryMovementEntitlement;
                        }
                    }
                }
            }
            if (absenceType != "")
            {
                attendanceExtendedMainRow = new AttendanceExtendedMainRow(new User(m_hwAttendance.OpusJogviszonyber.OpusTorzs.VtpUser, m_session, m_culture));
                // The post-increment stores the current value and leaves the caller's counter one
                // higher for the next row.
                attendanceExtendedMainRow.Id = id++;
                attendanceExtendedMainRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
                attendanceExtendedMainRow.AbsenceType = absenceType;

                double time = 0;
                if (m_planValueList != null)
                {
                    foreach (PlanValue planValue in m_planValueList)
                    {
                        // Each plan value's hours are rounded before summing; a total of 0, or no
                        // plan list, falls back to NapiMunkaido.
                        time += Math.Round(planValue.DayShift + planValue.SwingShift + planValue.NightShift, 2);
                    }
                }
                if (time > 0)
                {
                    attendanceExtendedMainRow.AbsenceHour = time;
                }
                else
                {
                    attendanceExtendedMainRow.AbsenceHour = NapiMunkaido;
                }

                attendanceExtendedMainRow.DayType = m_hwAttendance.DayType;
                // Unlike CreateAttendanceExtendedMainRow, this row takes the attendance record's
                // WorktimeBreak as its BreakDayShift.
                attendanceExtendedMainRow.BreakDayShift = m_hwAttendance.WorktimeBreak;
                attendanceExtendedMainRow.WorkType = PlanWorkTypeEnum.HONAPON_BELULI_MUNKA;
            }
            return attendanceExtendedMainRow;
        }

        /// <summary>
        /// Walks backwards from the day before the record date down to the last day of the previous
        /// month, inclusive, and returns the first absence found. Example: a record on the 3rd
        /// checks the 2nd, then the 1st, then the previous month's last day, and returns "" if none
        /// has one.
        /// </summary>
        private string GetAbsence()
        {
            DateTime recordDate = Helper.StringToDate(m_hwAttendance.Day);
            // The first day of the record's month minus one day gives the last day of the previous
            // month, the lower bound of the search.
            DateTime from = new DateTime(recordDate.Year, recordDate.Month, 1).AddDays(-1);
            recordDate = recordDate.AddDays(-1);

            while (from.CompareTo(recordDate) <= 0)
            {
                string recordDateString = Helper.DateToString(recordDate);

                // For each day, an entry in m_absenceEntryMovementList is checked before the
                // attendance record's flagged AbsenceType.
                if (m_absenceEntryMovementList.ContainsKey(recordDateString))
                {
                    return m_absenceEntryMovementList[recordDateString];
                }
                else if (m_hwAttendanceList.ContainsKey(recordDate) && m_hwAttendanceList[recordDate].AbsenceTypeFlag > 0)
                {
                    return m_hwAttendanceList[recordDate].AbsenceType;
                }
                recordDate = recordDate.AddDays(-1);
            }

            return "";
        }

        /// <summary>
        /// Snaps chkDate to the configured DE, DU or EJ start time, checked in that order, when
        /// chkDate lies between the start minus BeginBeforeMinute and the start plus
        /// BeginAfterMinute. Example: a 06:00 start with 10 minutes before and 5 after matches
        /// 05:52 but not 06:07. Without m_shiftDetection, or when nothing matches, chkDate's own
        /// time is returned.
        /// </summary>
        private string GetShiftDetectionStart(DateTime chkDate)
        {
            if (m_shiftDetection != null)
            {
                // The candidate start times are placed on chkDate's own calendar day, so a window
                // that would reach across midnight into another date is not matched.
                string s = chkDate.Year.ToString() + "." + chkDate.Month.ToString().PadLeft(2, '0') + "." + chkDate.Day.ToString().PadLeft(2, '0') + " ";
                DateTime startBefore = new DateTime();
                DateTime startAfter = new DateTime();
                // A shift with a blank StartWork is skipped; the first match in DE, DU, EJ order
                // wins.
                WorktimeParameters worktimeParameterDE = (WorktimeParameters)m_param.WorktimeParameterList["DE"];
                if (worktimeParameterDE.StartWork.Trim() != "")
                {
                    string work = s + worktimeParameterDE.StartWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    startBefore = dt.AddMinutes(m_shiftDetection.BeginBeforeMinute * -1);
                    startAfter = dt.AddMinutes(m_shiftDetection.BeginAfterMinute);
                    if (chkDate <= startAfter && chkDate >= startBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }

                WorktimeParameters worktimeParameterDU = (WorktimeParameters)m_param.WorktimeParameterList["DU"];
                if (worktimeParameterDU.StartWork.Trim() != "")
                {
                    string work = s + worktimeParameterDU.StartWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    startBefore = dt.AddMinutes(m_shiftDetection.BeginBeforeMinute * -1);
                    startAfter = dt.AddMinutes(m_shiftDetection.BeginAfterMinute);
                    if (chkDate <= startAfter && chkDate >= startBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }

                WorktimeParameters worktimeParameterEJ = (WorktimeParameters)m_param.WorktimeParameterList["EJ"];
                if (worktimeParameterEJ.StartWork.Trim() != "")
                {
                    string work = s + worktimeParameterEJ.StartWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    startBefore = dt.AddMinutes(m_shiftDetection.BeginBeforeMinute * -1);
                    startAfter = dt.AddMinutes(m_shiftDetection.BeginAfterMinute);
                    if (chkDate <= startAfter && chkDate >= startBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }
            }
            // Returned when no window matched or shift detection is off, formatted the same way as
            // the snapped times.
            return Helper.TimeToString4(chkDate);
        }

        /// <summary>
        /// Mirror of GetShiftDetectionStart for finish times: checks each shift's EndWork in DE,
        /// DU, EJ order against the window from FinishBeforeMinute before to FinishAfterMinute
        /// after, and returns the first match or chkDate's own time.
        /// </summary>
        private string GetShiftDetectionEnd(DateTime chkDate)
        {
            if (m_shiftDetection != null)
            {
                string s = chkDate.Year.ToString() + "." + chkDate.Month.ToString().PadLeft(2, '0') + "." + chkDate.Day.ToString().PadLeft(2, '0') + " ";
                DateTime finishBefore = new DateTime();
                DateTime finishAfter = new DateTime();
                WorktimeParameters worktimeParameterDE = (WorktimeParameters)m_param.WorktimeParameterList["DE"];
                if (worktimeParameterDE.EndWork.Trim() != "")
                {
                    string work = s + worktimeParameterDE.EndWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    // The window is built on chkDate's date, so an end time belonging to the
                    // previous or next day is not matched.
                    finishBefore = dt.AddMinutes(m_shiftDetection.FinishBeforeMinute * -1);
                    finishAfter = dt.AddMinutes(m_shiftDetection.FinishAfterMinute);
                    if (chkDate <= finishAfter && chkDate >= finishBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }

                WorktimeParameters worktimeParameterDU = (WorktimeParameters)m_param.WorktimeParameterList["DU"];
                if (worktimeParameterDU.EndWork.Trim() != "")
                {
                    string work = s + worktimeParameterDU.EndWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    finishBefore = dt.AddMinutes(m_shiftDetection.FinishBeforeMinute * -1);
                    finishAfter = dt.AddMinutes(m_shiftDetection.FinishAfterMinute);
                    if (chkDate <= finishAfter && chkDate >= finishBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }

                WorktimeParameters worktimeParameterEJ = (WorktimeParameters)m_param.WorktimeParameterList["EJ"];
                if (worktimeParameterEJ.EndWork.Trim() != "")
                {
                    string work = s + worktimeParameterEJ.EndWork.Trim() + ":00";
                    DateTime dt = Helper.StringToDateTimeDisplay(work);
                    finishBefore = dt.AddMinutes(m_shiftDetection.FinishBeforeMinute * -1);
                    finishAfter = dt.AddMinutes(m_shiftDetection.FinishAfterMinute);
                    if (chkDate <= finishAfter && chkDate >= finishBefore)
                    {
                        return Helper.TimeToString4(dt);
                    }
                }
            }
            return Helper.TimeToString4(chkDate);
        }

        /// <summary>
        /// Creates an empty main row for the attendance day with blank start and finish times and a
        /// zero break. No Id is assigned here, unlike in GetAbsenceMainRowIfNeeded.
        /// </summary>
        private AttendanceExtendedMainRow CreateAttendanceExtendedMainRow(bool overWrite, string dayType = null)
        {
            // An explicit dayType is used as given; otherwise the first plan value's DayType
            // overrides the attendance record's.
            if (dayType == null)
            {
                dayType = m_hwAttendance.DayType;
                if (m_planValueList != null && m_planValueList.Count > 0)
                {
                    dayType = m_planValueList[0].DayType;
                }
            }
            AttendanceExtendedMainRow attendanceExtendedMainRow = new AttendanceExtendedMainRow(this.User);
            attendanceExtendedMainRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
            // With overWrite set, the absence fields are not copied from the attendance record and
            // keep the values the constructor gives them.
            if (!overWrite)
            {
                attendanceExtendedMainRow.AbsenceType = m_hwAttendance.AbsenceType;
                attendanceExtendedMainRow.AbsenceHour = m_hwAttendance.AbsenceHours;
            }
            attendanceExtendedMainRow.DayType = dayType;
            attendanceExtendedMainRow.BreakDayShift = 0;
            attendanceExtendedMainRow.WorkType = PlanWorkTypeEnum.HONAPON_BELULI_MUNKA;
            attendanceExtendedMainRow.StartWork = "";
            attendanceExtendedMainRow.FinishWork = "";
            return attendanceExtendedMainRow;
        }
    }
}
