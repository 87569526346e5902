/*
 * Works out, for one day's attendance, how many hours each main row gets in the day (DE), swing
 * (DU) and night (EJ) buckets, splitting them into base time and overtime. It then builds the
 * day's details rows: base hours, master time, lost-time paid breaks, downtime, overtime and shift
 * allowances. CalculateMU walks m_currenAttendanceExtendedMainRowList in order and turns each
 * row's start and finish strings into times through SetArriveLeavingCorrectDay. Through
 * CalculateDownTime it collects allowance periods into the shared _allowancePeriods list.
 * StartFinishWorkCorrectPeriod splits hours across the three buckets. Once every row is done, the
 * details handlers run, and HandleDownTimeOvertime adds up the collected periods by entitlement
 * and merges them as Overtime or Downtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.Collections;
using VTPortal.Enums;
using System.Data;
using VTPortal.BLL.Management;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
/// <summary>
    /// Jelenlét bejegyzés, bejegyzés sor
    /// </summary>
    public partial class AttendanceExtended
    {

        #region Period Calculation Methods
        /// <summary>
        /// Tájékoztató adatok számítása
        /// </summary>
        /// <param name="dayType">A napok típusa NAP_JELLEGE -&gt; "0"-> Munkanap, "1"-> Szabadnap</param>
        private void CalculateMU(string dayType, string diffCalculatedEnt, bool isWorktimeBreakCounted, bool is168hoursOfUninterrupted)
        {
            // Base hours taken from the main rows' start and end times. Later they serve as the
            // multi-line overtime excess over DaylyWorkingHour and as the shortfall against
            // TervezettOra when a closing absence is booked.
            double diffBaseHour = HandleBaseHourByMainRowStartEnd();

            // Adds up the negative hours that SetArriveLeavingCorrectDay returns for every row
            // with both times. On work days this total is later subtracted from the length of the
            // template's master-time window.
            double mastertime = 0;
            // Holds the absence type of the last row that has IsKiHivatalos set and a non-blank
            // AbsenceHoursTypebyMovement. A later matching row overwrites an earlier one.
            string closeAbsence = "";
            // In multi-line movement mode, breaks and overtime are worked out only for the first
            // row. This flag is cleared at the end of every pass, whether or not the row had
            // times.
            bool isFirstAttendaceExtendedMainRow = true;

            // Reset at the start of every calculation, so periods from an earlier call are not
            // carried into this day.
            AllowancePeriods = new List<AllowancePeriod>();
            foreach (AttendanceExtendedMainRow currentAttendanceExtendedMain in m_currenAttendanceExtendedMainRowList)
            {
                DateTime? start = null;
                DateTime? end = null;
                // A row missing either time, or with a blank one, skips all hour and overtime
                // work. It can still supply closeAbsence below.
                if (currentAttendanceExtendedMain.StartWork != null && currentAttendanceExtendedMain.FinishWork != null && currentAttendanceExtendedMain.StartWork.Trim() != "" && currentAttendanceExtendedMain.FinishWork.Trim() != "")
                {
                    // SetArriveLeavingCorrectDay fills start and end; an end earlier than the
                    // start is moved to the next day.
                    mastertime = mastertime + SetArriveLeavingCorrectDay(currentAttendanceExtendedMain.StartWork, currentAttendanceExtendedMain.FinishWork, out start, out end);
                    // When a downtime entitlement is configured, this adds the row's periods to
                    // _allowancePeriods and adds OverTime hours into the row's OvertimeDayShift.
                    // Those overtime fields are overwritten further down in this loop.
                    CalculateDownTime(currentAttendanceExtendedMain, start, end, ref _allowancePeriods);
                    WorktimeParameters wp = new WorktimeParameters();
                    WorktimeParameters nwwp = new WorktimeParameters();
                    int indexOfLine = 0;
                    // With more than one row in multi-line movement mode, only the first row calls
                    // SetWorktimeBreak (with its last flag set to true). Later rows keep the
                    // freshly constructed nwwp. A single row, or the mode switched off, always
                    // calls SetWorktimeBreak with false.
                    if (m_currenAttendanceExtendedMainRowList.Count > 1 && m_isMultiLineEnabledByMovement)
                    {
                        if (isFirstAttendaceExtendedMainRow)
                        {
                            nwwp = SetWorktimeBreak(currentAttendanceExtendedMain, indexOfLine, start, end, currentAttendanceExtendedMain.WorktimeBreakByMovement, true);
                        }
                    }
                    else
                    {
                        nwwp = SetWorktimeBreak(currentAttendanceExtendedMain, indexOfLine, start, end, currentAttendanceExtendedMain.WorktimeBreakByMovement, false);                        
                    }

                    WorktimeParameters tmpWorktimeParameter = new WorktimeParameters();
                    // Break values are in minutes: every use below divides them by 60 to get
                    // hours.
                    currentAttendanceExtendedMain.BreakDayShift = nwwp.WorktimeBreakDE;
                    currentAttendanceExtendedMain.BreakSwingShift = nwwp.WorktimeBreakDU;
                    currentAttendanceExtendedMain.BreakNightShift = nwwp.WorktimeBreakEJ;
                    // When breaks count as worktime, or for the first row in multi-line mode, the
                    // bucket split gets an empty parameter set, so it does not take breaks off.
                    // For the multi-line first row the breaks are subtracted by hand further down.
                    if (isWorktimeBreakCounted || (m_currenAttendanceExtendedMainRowList.Count > 1 && m_isMultiLineEnabledByMovement && isFirstAttendaceExtendedMainRow))
                    {
                       wp = tmpWorktimeParameter;
                    }
                    else
                    {
                        wp = nwwp;
                    }
                    double overtimeDE = 0;
                    double overtimeDU = 0;
                    double overtimeEJ = 0;
                    if (m_currenAttendanceExtendedMainRowList.Count == 1 || !m_isMultiLineEnabledByMovement)
                    {
                       
                        // Single-line case: overtime starts after DaylyWorkingHour plus the breaks
                        // in hours. Example: start 06:00, 8 daily hours and a 60-minute break give
                        // 15:00, so an end of 16:00 yields 1 hour of overtime, split by the
                        // hour-division starts. The start time must have parsed for start.Value to
                        // work.
                        DateTime dummyDate = start.Value.AddHours(m_param.DaylyWorkingHour + (wp.WorktimeBreakDE+wp.WorktimeBreakDU+wp.WorktimeBreakEJ) / 60);
                        overtimeDE = 0;
                        overtimeDU = 0;
                        overtimeEJ = 0;
                        if (m_param.IsCalculateOvertime && end > dummyDate)
                        {
                            WpPlanGenerationManager.StartFinishWorkCorrectPeriod(dummyDate, end, ref overtimeDE, ref overtimeDU, ref overtimeEJ, wp,
                                                                            false,
                                                                            m_templateRule.HourDivisionStartDE, 
                                                                            m_templateRule.HourDivisionStartDU, 
                                                                            m_templateRule.HourDivisionStartEJ
                                );
                        }                                           
                    }
                    else if (m_currenAttendanceExtendedMainRowList.Count > 1 && m_isMultiLineEnabledByMovement)
                    {
                        //Több sor esetén, meg kell nézni, hogy mi a napi munkaidő által megállóidő, amit a 
                        //félbehagyott esetére kell kiszámítanunk
                        if (isFirstAttendaceExtendedMainRow)
                        {
                            // Multi-line case: the overtime window ends at the latest FinishWork,
                            // which is picked by ordering the finish strings. The window starts
                            // excess hours earlier, and its end is pulled back by this row's
                            // breaks.
                            AttendanceExtendedMainRow finishWorkAttendaceExtended = m_currenAttendanceExtendedMainRowList.OrderBy(m => m.FinishWork).Last();
                            // Example: diffBaseHour 9.5 with 8 daily hours gives 1.5. A latest
                            // finish of 16:00 then puts startDate at 14:30, and with no breaks the
                            // window is 14:30–16:00.
                            double excessTimeOverDaylyWorktime = Math.Round(diffBaseHour - m_param.DaylyWorkingHour, 2);
                            if (excessTimeOverDaylyWorktime > 0) //Ha a napi munkaidő plusz rendelkezésre állás meghaladja a napi munkaidőt
                            {
                                DateTime dummyDate = Helper.StringToTimeNull(finishWorkAttendaceExtended.FinishWork).Value;
                                DateTime? startDate = dummyDate.AddHours(-1 * excessTimeOverDaylyWorktime);
                                dummyDate = dummyDate.AddHours(Math.Round(((currentAttendanceExtendedMain.BreakDayShift + currentAttendanceExtendedMain.BreakSwingShift + currentAttendanceExtendedMain.BreakNightShift) / 60) * (-1), 2));
                                overtimeDE = 0;
                                overtimeDU = 0;
                                overtimeEJ = 0;
                                if (m_param.IsCalculateOvertime && dummyDate > startDate)
                                {
                                    WpPlanGenerationManager.StartFinishWorkCorrectPeriod(startDate, dummyDate, ref overtimeDE, ref overtimeDU, ref overtimeEJ, wp,
                                                                              false,
                                                                              m_templateRule.HourDivisionStartDE,
                                                                              m_templateRule.HourDivisionStartDU,
                                                                              m_templateRule.HourDivisionStartEJ
                                      );

                                }                      
                            }
                        }
                    }
                    // Overtime below the configured minimum is cancelled entirely. Example: a
                    // minimum of 0.5 and a total of 0.25 leave all three buckets at 0. A minimum
                    // of 0 turns the check off.
                    if (m_minimumOvertimeHours > 0 && overtimeDE + overtimeDU + overtimeEJ < m_minimumOvertimeHours)
                    {
                        overtimeDE = 0;
                        overtimeDU = 0;
                        overtimeEJ = 0;
                    }
                    currentAttendanceExtendedMain.OvertimeDayShift = overtimeDE;
                    currentAttendanceExtendedMain.OvertimeSwingShift = overtimeDU;
                    currentAttendanceExtendedMain.OvertimeNightShift = overtimeEJ;

                    currentAttendanceExtendedMain.CompensateDayShift = Math.Round(0d + 0 + 0, 2);
                    currentAttendanceExtendedMain.CompensateSwingShift = 0;
                    currentAttendanceExtendedMain.CompensateSwingShift = 0;
                    double dayShift = 0;
                    double swingShift = 0;
                    double nightShift = 0;
                    // In fixed base-hour mode, the whole wall-clock span minus breaks counts as
                    // day hours. Otherwise the span is split across DE/DU/EJ by the hour-division
                    // starts, with the bucket flag set to true.
                    if (m_param.IsFixedBaseHourDE)
                    {
                        dayShift = Math.Round(Helper.GetDiffHours(start.Value, end.Value) - (wp.WorktimeBreakDE+wp.WorktimeBreakDU+wp.WorktimeBreakEJ) / 60, 2);
                    }
                    else
                    {

                        WpPlanGenerationManager.StartFinishWorkCorrectPeriod(start, end, ref dayShift, ref swingShift, ref nightShift, wp, 
                           true,
                            m_templateRule.HourDivisionStartDE,
                            m_templateRule.HourDivisionStartDU,
                            m_templateRule.HourDivisionStartEJ
                            );
                    }

                    // The first multi-line row was split without break deduction, so each bucket's
                    // break is subtracted here, in hours rounded to two decimals.
                    if (m_currenAttendanceExtendedMainRowList.Count > 1 && m_isMultiLineEnabledByMovement && isFirstAttendaceExtendedMainRow)
                    {
                        currentAttendanceExtendedMain.DayShift = dayShift - overtimeDE - Math.Round(currentAttendanceExtendedMain.BreakDayShift / 60, 2);
                        currentAttendanceExtendedMain.SwingShift = swingShift - overtimeDU - Math.Round(currentAttendanceExtendedMain.BreakSwingShift / 60, 2);
                        currentAttendanceExtendedMain.NightShift = nightShift - overtimeEJ - Math.Round(currentAttendanceExtendedMain.BreakNightShift / 60, 2);
                    }
                    else
                    {
                        currentAttendanceExtendedMain.DayShift = dayShift - overtimeDE;
                        currentAttendanceExtendedMain.SwingShift = swingShift - overtimeDU;
                        currentAttendanceExtendedMain.NightShift = nightShift - overtimeEJ;
                    }
                    // Fixed mode folds everything into the day bucket. Swing and night stay zero
                    // here because the fixed branch never fills them, so dayShift minus total
                    // overtime is the base figure. All overtime is reported as day overtime.
                    if (m_param.IsFixedBaseHourDE)
                    {
                        double ot=overtimeDE + overtimeDU + overtimeEJ;

                        currentAttendanceExtendedMain.DayShift = dayShift + swingShift + nightShift - ot ;
                        currentAttendanceExtendedMain.SwingShift = 0;
                        currentAttendanceExtendedMain.NightShift = 0;
                        currentAttendanceExtendedMain.OvertimeDayShift = Math.Round(overtimeDE + overtimeDU + overtimeEJ, 2);
                        currentAttendanceExtendedMain.OvertimeDayShift = ot;
                        currentAttendanceExtendedMain.OvertimeSwingShift = 0;
                        currentAttendanceExtendedMain.OvertimeNightShift = 0;
                    }
                    currentAttendanceExtendedMain.CompensateSwingShift = 0;
                    currentAttendanceExtendedMain.CompensateNightShift = 0;
                }
                // Remembers an absence type for booking any shortfall against planned hours on
                // CasPlan days.
                if (currentAttendanceExtendedMain.IsKiHivatalos && !String.IsNullOrWhiteSpace(currentAttendanceExtendedMain.AbsenceHoursTypebyMovement))
                {
                    closeAbsence = currentAttendanceExtendedMain.AbsenceHoursTypebyMovement;
                }
                isFirstAttendaceExtendedMainRow = false;
            }

            // Turns on the 168-hour FIPF/SF handling when four things hold: the list has at least
            // one row, the first row starts at or after the night-division start, the FIPFSF_168
            // list has entries, and IsSFFIPF accepts either the first row's day type or (for a
            // work day) the next day's type. When it is on, extra allowance and overtime details
            // are skipped and the 168 allowance is booked instead.
            bool isInFIPFPeriod168 = (Helper.StringToTime(m_currenAttendanceExtendedMainRowList[0].StartWork).CompareTo(Helper.StringToTime(m_templateRule.HourDivisionStartEJ)) >= 0
                                      && m_FIPFSF_168POTLEK24List != null && m_FIPFSF_168POTLEK24List.Count > 0 && (IsSFFIPF(m_currenAttendanceExtendedMainRowList[0].DayType.ToString()) ||
                                                                                                 (m_currenAttendanceExtendedMainRowList[0].DayType == DayTypeEnum.MU.ToString() && IsSFFIPF(m_nextDayType))));

			#region ALAPIDŐ
			// MŰSZAKPÓTLÉK 25% ALAPOZOTT- skip_168

			HandleShiftAllowanceLimitMainRowBaseHour();

			#endregion

			#region TÚLÓRA
			//MŰSZAKPÓTLÉK 25% TÚLÓRA
			HandleShiftAllowanceLimitMainRowOvertime();

			#endregion

			#region DETAILS

			// The returned base amount is reused below for the difference against NapiMunkaido.
			double baseHourAmount = HandleBaseHourDetailsRow();
			HandleDifferenceDetailsRow(diffCalculatedEnt);


			// Master time, base difference, closing absence, lost time and union time are only
			// handled on work days.
			if (dayType == NapJellege.MU.ToString())
			{
				#region MASTER_TIME

				// Both master-time bounds must contain a colon to count as times. Master time is
				// then the window length minus the accumulated negative hours; for example
				// 06:00–14:00 is 8 hours, and with 1 negative hour the result is 7. Otherwise 0 is
				// still passed to the handler.
				if (m_templateRule.MasterTimeStart.Contains(':') && m_templateRule.MasterTimeEnd.Contains(':'))
				{
					DateTime? masterTimeStart = Helper.StringToTimeNull(m_templateRule.MasterTimeStart.Trim());
					DateTime? masterTimeEnd = Helper.StringToTimeNull(m_templateRule.MasterTimeEnd.Trim());

					double masterTimeSum = Math.Round(Helper.GetDiffHours(masterTimeStart.Value, masterTimeEnd.Value), 2);
					mastertime = masterTimeSum - mastertime;
				}
				else
				{
					mastertime = 0;
				}
				HandleMasterTimeDetailsRow(m_masterTimeEnt, mastertime);

				// Books the gap between daily working time and base hours; for example 8 − 7.5
				// gives 0.5. It is skipped when the entitlement is blank or base hours are not
				// positive.
				if (!string.IsNullOrEmpty(m_baseDiffEnt) && baseHourAmount > 0) // Alapidő és 8 óra különbsége
				{
					HandleMasterTimeDetailsRow(m_baseDiffEnt, NapiMunkaido - baseHourAmount);
				}

				if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.CasPlan)
				{
					// Only when both planned and base hours are positive and the plan is larger.
					// Example: 8 planned and 6 worked book 2 hours under the remembered absence
					// type.
					if (!string.IsNullOrWhiteSpace(closeAbsence) && TervezettOra > diffBaseHour && TervezettOra > 0 && diffBaseHour > 0)
					{
						HandleMasterTimeDetailsRow(closeAbsence, TervezettOra - diffBaseHour);
					}
                    // Lost-time handling runs only with a positive work-time limit and a non-blank
                    // entitlement. The presence span runs from the earliest StartWork to the
                    // latest FinishWork, both picked by ordering the strings.
                    if (m_lostTime.WorkTimeLimit > 0 && m_lostTime.Entitlement.Trim() != "")
                    {

                        AttendanceExtendedMainRow firstAttendanceExtendedMainRow = m_currenAttendanceExtendedMainRowList.OrderBy(m => m.StartWork).First();
                        AttendanceExtendedMainRow lastAttendanceExtendedMainRow = m_currenAttendanceExtendedMainRowList.OrderBy(m => m.FinishWork).Last();
                        DateTime? arrive = Helper.StringToTimeNull(firstAttendanceExtendedMainRow.StartWork);
                        DateTime? leave = Helper.StringToTimeNull(lastAttendanceExtendedMainRow.FinishWork);
                        double workDiff = 0;
                        double paidpause = 0;
                        if (arrive.HasValue && leave.HasValue)
                        {
                            // A leave time earlier than the arrival is taken to fall on the next
                            // day, so a night span stays positive.
                            if (arrive.Value.CompareTo(leave) > 0)
                                leave = leave.Value.AddDays(1);
                            workDiff = Math.Round(Helper.GetDiffHours(arrive, leave), 2);
                        }
                        // Paid-break base hours are compared with the presence span; both must be
                        // positive and the span must be larger for any paid pause to arise.
                        double realpaidpause = HandleBaseHourForPaidBreak();

                        if (workDiff > realpaidpause && workDiff > 0 && realpaidpause > 0)
                        {

                            // The minutes beyond the paid-break base set paidpause in one of three
                            // ways: at or over the lower limit it is the lower limit minus 20,
                            // under 20 it is 0, and otherwise it is the minutes minus 20. Example:
                            // a 9-hour span against 8.5 gives 30 minutes, so paidpause is 10.
                            double diffInMin = (workDiff - realpaidpause) * 60;
                            if (diffInMin >= m_lostTime.LowerWorktimeBreakLimit)
                                paidpause = m_lostTime.LowerWorktimeBreakLimit - 20;
                            else if (diffInMin < 20)
                                paidpause = 0;
                            else paidpause = diffInMin - 20;


                            // Within the work-time limit, minutes over the lower break limit are
                            // booked as lost time; above it, only minutes over the upper limit
                            // are. Example: 60 minutes against a lower limit of 45 books 0.25
                            // hours.
                            if (realpaidpause <= m_lostTime.WorkTimeLimit)
                            {
                                if (diffInMin > m_lostTime.LowerWorktimeBreakLimit)
                                {

                                    HandleMasterTimeDetailsRow(m_lostTime.Entitlement, Math.Round((diffInMin - m_lostTime.LowerWorktimeBreakLimit) / 60, 2));
                                }
                            }
                            else if (diffInMin > m_lostTime.UpperWorktimeBreakLimit)
                            {
                                HandleMasterTimeDetailsRow(m_lostTime.Entitlement, Math.Round((diffInMin - m_lostTime.UpperWorktimeBreakLimit) / 60, 2));
                            }
                        }
                        // The first row's total overtime decides whether the paid pause is folded
                        // into overtime or into base time.
                        double workingHour = m_currenAttendanceExtendedMainRowList[0].OvertimeDayShift +
                                         m_currenAttendanceExtendedMainRowList[0].OvertimeNightShift +
                                         m_currenAttendanceExtendedMainRowList[0].OvertimeSwingShift;
                        if (paidpause > 0 || workingHour > 0)
                        {
                            // paidpause changes from minutes to hours here. The first details row
                            // with Type 1 is taken as the base-hour row and must exist.
                            paidpause = Math.Round(paidpause / 60, 2);
                            AttendanceExtendedDetailsRow baseHourRow = m_currenAttendanceExtendedDetailsRowList.Where(m => m.Type == 1).ToList()[0];


                            if (workingHour > 0)
                            {
                                // Overtime plus paid pause is rounded down to a half hour, and the
                                // difference from the current overtime is applied. Example: 1.4 +
                                // 0.17 = 1.57 rounds to 1.5, so 0.1 is added to day overtime. By
                                // contrast, 1.2 + 0.17 rounds to 1.0, giving −0.2.
                                double overtime = workingHour + paidpause;
                                double floorOvertime = Math.Floor(overtime);
                                double planedWorkTimeEnd = 0;
                                if ((overtime - floorOvertime) >= 0.5)
                                {
                                    planedWorkTimeEnd = floorOvertime + 0.5;
                                }
                                else
                                {
                                    planedWorkTimeEnd = floorOvertime;
                                }
                                double paidTimes = planedWorkTimeEnd - workingHour;
                                if (paidTimes >= 0)
                                {
                                    m_currenAttendanceExtendedMainRowList[0].OvertimeDayShift += paidTimes;
                                }
                                else
                                {
                                    // A negative difference moves hours from overtime back to base
                                    // time. The first bucket (day, then swing, then night) whose
                                    // overtime can cover it takes the move, and the base-hour
                                    // row's matching value is raised. If no bucket can cover it,
                                    // nothing moves.
                                    if (m_currenAttendanceExtendedMainRowList[0].OvertimeDayShift >= (paidTimes * -1))
                                    {
                                        m_currenAttendanceExtendedMainRowList[0].DayShift = m_currenAttendanceExtendedMainRowList[0].DayShift - paidTimes;
                                        m_currenAttendanceExtendedMainRowList[0].OvertimeDayShift += paidTimes;
                                        baseHourRow.Value1 -= paidTimes;
                                    }
                                    else if (m_currenAttendanceExtendedMainRowList[0].OvertimeSwingShift >= (paidTimes * -1))
                                    {
                                        m_currenAttendanceExtendedMainRowList[0].SwingShift = m_currenAttendanceExtendedMainRowList[0].SwingShift - paidTimes;
                                        m_currenAttendanceExtendedMainRowList[0].OvertimeSwingShift += paidTimes;
                                        baseHourRow.Value2 -= paidTimes;
                                    }
                                    else if (m_currenAttendanceExtendedMainRowList[0].OvertimeNightShift >= (paidTimes * -1))
                                    {
                                        m_currenAttendanceExtendedMainRowList[0].NightShift = m_currenAttendanceExtendedMainRowList[0].NightShift - paidTimes;
                                        m_currenAttendanceExtendedMainRowList[0].OvertimeNightShift += paidTimes;
                                        baseHourRow.Value3 -= paidTimes;
                                    }
                                }
                            }
                            else
                            {
                                // With no overtime, the paid pause becomes base day time. If the
                                // base total then passes the daily hours and overtime is
                                // calculated, the excess rounded down to a half hour moves to
                                // overtime. Example: 8.7 against 8 gives 0.7, so 0.5 moves; 8.4
                                // gives 0.4, so nothing moves.
                                m_currenAttendanceExtendedMainRowList[0].DayShift += paidpause;
                                baseHourRow.Value1 += paidpause;
                                double overtimehour = baseHourRow.Value1 + baseHourRow.Value2 + baseHourRow.Value3;
                                if (overtimehour > m_param.DaylyWorkingHour && m_param.IsCalculateOvertime)
                                {
                                    double workingTime = overtimehour - m_param.DaylyWorkingHour;
                                    double floorWorkingTime = Math.Floor(workingTime);
                                    double recordedOvertimeStartTime = 0;
                                    if ((workingTime - floorWorkingTime) >= 0.5)
                                    {
                                        recordedOvertimeStartTime = floorWorkingTime + 0.5;
                                    }
                                    else
                                    {
                                        recordedOvertimeStartTime = floorWorkingTime;
                                    }

                                    // Only one place absorbs the move: the first row, and within
                                    // it the first bucket (day, swing, night), holding at least
                                    // that many hours. The base-hour row is then reduced
                                    // separately in the same bucket order.
                                    for (int i = 0; i < m_currenAttendanceExtendedMainRowList.Count; i++)
                                    {
                                        if (m_currenAttendanceExtendedMainRowList[i].DayShift >= recordedOvertimeStartTime)
                                        {
                                            m_currenAttendanceExtendedMainRowList[i].DayShift -= recordedOvertimeStartTime;
                                            m_currenAttendanceExtendedMainRowList[i].OvertimeDayShift += recordedOvertimeStartTime;
                                            break;
                                        }
                                        if (m_currenAttendanceExtendedMainRowList[i].SwingShift >= recordedOvertimeStartTime)
                                        {
                                            m_currenAttendanceExtendedMainRowList[i].SwingShift -= recordedOvertimeStartTime;
                                            m_currenAttendanceExtendedMainRowList[i].OvertimeSwingShift += recordedOvertimeStartTime;
                                            break;
                                        }
                                        if (m_currenAttendanceExtendedMainRowList[i].NightShift >= recordedOvertimeStartTime)
                                        {
                                            m_currenAttendanceExtendedMainRowList[i].NightShift -= recordedOvertimeStartTime;
                                            m_currenAttendanceExtendedMainRowList[i].OvertimeNightShift += recordedOvertimeStartTime;
                                            break;
                                        }
                                    }

                                    if (baseHourRow.Value1 >= recordedOvertimeStartTime)
                                    {
                                        baseHourRow.Value1 -= recordedOvertimeStartTime;
                                    }
                                    else if (baseHourRow.Value2 >= recordedOvertimeStartTime)
                                    {
                                        baseHourRow.Value2 -= recordedOvertimeStartTime;
                                    }
                                    else if (baseHourRow.Value3 >= recordedOvertimeStartTime)
                                    {
                                        baseHourRow.Value3 -= recordedOvertimeStartTime;
                                    }
                                }
                            }
                        }
                    }
				}

				// Union-time absence hours are handled only on work days of the SzakszervezetiIdo
				// details type.
				if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.SzakszervezetiIdo)
				{
					HandleSzakszervezetiAbsenceHour();
				}
				#endregion
			}

			// Outside the 168 period, extra allowances come first. Then either the collected
			// downtime periods are aggregated, when a downtime entitlement is configured, or only
			// the first overtime parameter whose key is not "-1" produces an overtime details row.
			if (!isInFIPFPeriod168)
			{
				HandleExtraAllowance();
				if (DownTimeParameter != null && !String.IsNullOrWhiteSpace(DownTimeParameter.Entitlement))
				{
					HandleDownTimeOvertime();
				}
				else if (m_overtimeParameters != null && m_overtimeParameters.Count > 0)
				{
					foreach (var item in m_overtimeParameters)
					{
						if (item.Key != "-1") //Nem 100%
						{
							HandleOvertimeDetailsRow(item.Key);
							break;
						}
					}
				}
			}
			// Shift allowance detection runs outside the 168 period, and also inside it when the
			// day after the first row's plan date is a Sunday.
			if (!isInFIPFPeriod168 || m_currenAttendanceExtendedMainRowList[0].PlanDate.AddDays(1).DayOfWeek == DayOfWeek.Sunday)
			{
				HandleShiftAllowanceDetectionDetailsRow();
			}
			if (isInFIPFPeriod168)
			{
				HandleFIPFSF_168ALLOWANCE24(m_FIPFSF_168POTLEK24List[0]);
			}

			#endregion
        }
        #endregion


     
        #region TÚLÓRA
		/// <summary>
		/// Loaded lazily from PortalMGR on the first get while the field is null. Setting null
		/// forces a reload on the next read.
		/// </summary>
		public IList<AbsenceParameters> OvertimeAllowances
		{
			get
			{
				if (_OvertimeAllowances == null)
				{
					_OvertimeAllowances = PortalMGR.GetOvertimeAllowances();
				}
				return _OvertimeAllowances;
			}
			set
			{
				_OvertimeAllowances = value;
			}
		}

		/// <summary>
		/// The four overtime entitlement codes are read through their backing fields by
		/// CalculateDownTime. The 50A and 100A codes also decide which aggregated periods
		/// HandleDownTimeOvertime merges as Overtime rather than Downtime.
		/// </summary>
		public string Overtime50A
		{
			get { return _overtime50A; }
			set { _overtime50A = value; }
		}

		public string Overtime50P
		{
			get { return _overtime50P; }
			set { _overtime50P = value; }
		}

		public string Overtime100A
		{
			get { return _overtime100A; }
			set { _overtime100A = value; }
		}

		public string Overtime100P
		{
			get { return _overtime100P; }
			set { _overtime100P = value; }
		}

		#endregion
      
        #region Overtime

        /// <summary>
        /// Both strings must be non-null, since they are trimmed before parsing. The start is
        /// adjusted by GetStartsByEdgeTime before the next-day check. Example: 22:00–06:00 moves
        /// the end to 06:00 on the following day.
        /// </summary>
        public double SetArriveLeavingCorrectDay(string arrive, string leave, out DateTime? start, out DateTime? end)
        {
            start = Helper.StringToTimeNull(arrive.Trim());
            start = GetStartsByEdgeTime(start);
            end = Helper.StringToTimeNull(leave.Trim());
            if (end!=null && start!=null && end<start)
            {
                end = end.Value.AddDays(1);
            }
            // Negative hours are measured against the end before GetEndByEdgeTime adjusts it. The
            // return value is that figure, not the length of the span.
            double NegativeHours = GetNegativeHoursByMasterTime(start, end);
            end = GetEndByEdgeTime(end);
            return NegativeHours;
        }


        /// <summary>
        /// Középidős számítás
        /// </summary>
        public void HandleDownTimeOvertime()
        {
            // Does nothing unless a downtime entitlement is configured and periods have been
            // collected.
            if (DownTimeParameter != null && !String.IsNullOrWhiteSpace(DownTimeParameter.Entitlement))
            {
                if (_allowancePeriods != null)
                {
                    IDictionary<string, double> downTimeClusteredOvertime = new Dictionary<string, double>();

                    //Az állást elkülönítjük a túlóráktól, mert ezeket "össze kell gyűjteni" jogosultság szerint
                    foreach (AllowancePeriod downTime in _allowancePeriods)
                    {
                        // Periods are summed per entitlement, so each code is merged once.
                        // Example: two 50A periods of 0.5 and 1.0 hours become a single 1.5-hour
                        // overtime merge.
                        if (!downTimeClusteredOvertime.ContainsKey(downTime.Entitlement))
                        {
                            downTimeClusteredOvertime.Add(new KeyValuePair<string,double>(downTime.Entitlement, 0));
                        }
                        downTimeClusteredOvertime[downTime.Entitlement]+=downTime.Hours;
                    }
                    foreach (KeyValuePair<string, double> keyvalue in downTimeClusteredOvertime)
                    {
                        // Only the 50A and 100A codes merge as Overtime. Every other code,
                        // including the 50P and 100P allowance codes, merges as Downtime.
                        if (keyvalue.Key == Overtime50A || keyvalue.Key == Overtime100A)
                        {
                            MergeAllowance(AttendanceExtendedTypeEnum.Overtime, keyvalue.Key, keyvalue.Value, 0, 0);
                        }
                        else
                        {
                            MergeAllowance(AttendanceExtendedTypeEnum.Downtime, keyvalue.Key, keyvalue.Value, 0, 0);
                        }
                    }
                }            
            }
        }

        /// <summary>
        /// Starts a fresh shared period list before collecting, so earlier periods are discarded.
        /// </summary>
        public void CalculateDownTime(AttendanceExtendedMainRow mainRow, DateTime? start, DateTime? end)
        {
            _allowancePeriods = new List<AllowancePeriod>();
            CalculateDownTime(mainRow, start, end, ref _allowancePeriods);
        }

        /// <summary>
        /// Works out start and end itself, and ignores the negative hours returned.
        /// </summary>
        public void CalculateDownTime(AttendanceExtendedMainRow mainRow, ref List<AllowancePeriod> list)
        {
            DateTime? start=null;
            DateTime? end = null;
            SetArriveLeavingCorrectDay(mainRow.StartWork, mainRow.FinishWork, out start, out end);
            CalculateDownTime(mainRow, start, end, ref list);
        }
        /// <summary>
        /// Középidős számítás
        /// </summary>
        public void CalculateDownTime(AttendanceExtendedMainRow mainRow, DateTime? start, DateTime? end, ref List<AllowancePeriod> list)
        {
            // The row's overtime is zeroed first because PushDownTime adds OverTime period hours
            // into OvertimeDayShift.
            if (DownTimeParameter != null && !String.IsNullOrWhiteSpace(DownTimeParameter.Entitlement))
            {
                string overtimeEntitlementDay = _overtime50A;
                string overtimeEntitlementWeekEnd = _overtime100A;
                string allowanceEntitlementDay = _overtime50P;
                string allowanceEntitlementWeekEnd = _overtime100P;
                string downtimeEntitlement = DownTimeParameter.Entitlement;
                mainRow.OvertimeDayShift = mainRow.OvertimeSwingShift = mainRow.OvertimeNightShift = 0;
                DateTime? arrive;
                DateTime? leave;
                DateTime? arrive2;
                DateTime? leave2;
                // With plan values and both actual times, the actual interval is compared with
                // every plan value in turn. Each plan value adds its own periods to the list.
                if (PlanValueList != null && PlanValueList.Count>0)
                {
                    if (start != null && end != null)
                    {                        
                        foreach (PlanValue planvalue in PlanValueList)
                        {
                            // A planned work day matched by a work-day attendance compares planned
                            // and actual edges. Absence plans, and plans whose times do not parse,
                            // add nothing.
                            if (planvalue.DayType == DayTypeEnum.MU.ToString())
                            {
                                if (m_hwAttendance.DayType == DayTypeEnum.MU.ToString())
                                {
                                    if (!planvalue.IsAbsence)
                                    {
                                        arrive = Helper.StringToTimeNull(planvalue.StartWork);
                                        leave = Helper.StringToTimeNull(planvalue.FinishWork);
                                        if (arrive!=null && leave!=null)
                                        {
                                            if (leave != null && arrive != null && leave < arrive)
                                            {
                                                leave = leave.Value.AddDays(1);
                                            }
                                            // Arriving on time but leaving before the planned end
                                            // makes the rest of the planned shift downtime.
                                            if (arrive==start && leave>end)
                                            {
                                                // Arriving early makes start-to-arrive weekday
                                                // overtime plus its allowance. The finishing edge is
                                                // then handled the same way as in the late-arrival
                                                // branch.
                                                PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, end.Value, leave.Value, ref list);
                                            }
                                            else if (arrive > start)
                                            {
                                                //Túlóra
                                                PushDownTime(mainRow, overtimeEntitlementDay, AllowancePeriodType.OverTime, start.Value, arrive.Value, ref list);
                                                //Pótlék
                                                PushDownTime(mainRow, allowanceEntitlementDay, AllowancePeriodType.Allowance, start.Value, arrive.Value, ref list);
                                                // a szabadnapos műszak túlórája-pótléka is ebből számolódik (amennyiben ez belóg a munkanapos műszakba)
                                                if (leave > end)
                                                {
                                                    //Állás
                                                    PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, end.Value, leave.Value, ref list);
                                                }
                                                else
                                                {
                                                    // Example: plan 06:00–14:00 and actual 05:00–15:00
                                                    // give overtime and allowance for 05–06 and 14–15.
                                                    // Two hours are added to OvertimeDayShift, because
                                                    // only the OverTime entries count.
                                                    PushDownTime(mainRow, overtimeEntitlementDay, AllowancePeriodType.OverTime, leave.Value, end.Value, ref list);
                                                    PushDownTime(mainRow, allowanceEntitlementDay, AllowancePeriodType.Allowance, leave.Value, end.Value, ref list);
                                                }
                                            }
                                            else
                                            {
                                                //Állás
                                                PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, arrive.Value, start.Value, ref list);
                                                // Arriving after the planned start makes the gap
                                                // downtime. On-time arrivals also land here, and
                                                // their zero-length gap is dropped by PushDownTime.
                                                if (leave > end)
                                                {
                                                    //Állás
                                                    PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, end.Value, leave.Value, ref list);
                                                }
                                                else
                                                {
                                                    //Túlóra
                                                    PushDownTime(mainRow, overtimeEntitlementDay, AllowancePeriodType.OverTime, leave.Value, end.Value, ref list);
                                                    //Pótlék
                                                    PushDownTime(mainRow, allowanceEntitlementDay, AllowancePeriodType.Allowance, leave.Value, end.Value, ref list);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Menetrend szerinti munkaidő mindig állás!
                                    PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, start.Value, end.Value, ref list);
                                }
                                    
                            }
                            else //a tervezés szabadnapos
                            {
                                //Munkanapi munkaidőn kívüli részt mindig túlórának kell elszámolni, de bérrészes pótlékkal!
                                PushDownTime(mainRow, overtimeEntitlementWeekEnd, AllowancePeriodType.OverTime, start.Value, end.Value, ref list);
                                // On a planned day off, the whole actual interval is booked as
                                // weekend overtime with its allowance.
                                PushDownTime(mainRow, allowanceEntitlementWeekEnd, AllowancePeriodType.Allowance, start.Value, end.Value, ref list);
                            }
                        }                                                               
                    }
                    else //Nincs ki és belépés rögzítve, akkor csak állás lehet, ami variálja az időkeretet (fix ot > bérrészes)
                    {
                        // Without actual times, every non-absence work-day plan interval with
                        // parseable times is booked as downtime, with overnight plans moved to end
                        // on the next day.
                        foreach (PlanValue planvalue in PlanValueList)
                        {
                            if (!planvalue.IsAbsence && planvalue.DayType == DayTypeEnum.MU.ToString())
                            {
                                arrive2 = Helper.StringToTimeNull(planvalue.StartWork);
                                leave2 = Helper.StringToTimeNull(planvalue.FinishWork);
                                if (arrive2 == null || leave2 == null)
                                {
                                    continue;
                                }
                                if (leave2 < arrive2)
                                {
                                    leave2 = leave2.Value.AddDays(1);
                                }
                                PushDownTime(mainRow, downtimeEntitlement, AllowancePeriodType.DownTime, arrive2.Value, leave2.Value, ref list);                                
                            }
                        }
                    }
                    
                }
                else if (start!=null && end!=null)//Nincs mi alapján számolni!
                {
                    // Without plan values, the whole actual interval counts as weekday overtime
                    // with its allowance.
                    PushDownTime(mainRow, overtimeEntitlementDay, AllowancePeriodType.OverTime, start.Value, end.Value, ref list);
                    PushDownTime(mainRow, allowanceEntitlementDay, AllowancePeriodType.Allowance, start.Value, end.Value, ref list);                        
                }
            }
        }


        /// <summary>
        /// Creates the list if it is null, then drops zero-length periods and blank entitlements.
        /// Only OverTime periods add their hours to the row, and always into OvertimeDayShift,
        /// never into the swing or night buckets.
        /// </summary>
        private void PushDownTime(AttendanceExtendedMainRow mainrow, string entitlement, AllowancePeriodType type, DateTime from, DateTime to, ref List<AllowancePeriod> calculatedDownTimes)
        {
            if (calculatedDownTimes == null)
            {
                calculatedDownTimes = new List<AllowancePeriod>();
            }
            if (from == to)
            {
                return;
            }
            if (String.IsNullOrWhiteSpace(entitlement))
            {
                return;
            }
            AllowancePeriod newPeriod = new AllowancePeriod(entitlement, type, from, to);
            calculatedDownTimes.Add(newPeriod);
            if (type == AllowancePeriodType.OverTime)
            {
                mainrow.OvertimeDayShift +=  newPeriod.Hours;
            }
        }

        #endregion
    }

}
