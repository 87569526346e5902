/*
 * Turns one day's entry-movement records into attendance main rows and then evaluates those rows
 * for breaks, overtime split and allowances. The three CreateNewMainRow methods read
 * m_hwEntryMovement and m_entryMovementDetailsList and add rows to a caller-owned list, taking ids
 * from a ref counter; certain movement events turn a row in place into an absence row through
 * CreateKikuldteseMainRow. When the day has no usable in/out pair, an MU day can instead get a
 * single absence row. Calculate later reads m_currenAttendanceExtendedMainRowList, checks the
 * 168-hour uninterrupted conditions and runs either CalculateMU or CalculateNotMU. Shared instance
 * state such as m_templateRule, m_hwAttendance, m_session and _allowancePeriods links these steps,
 * so the rows and the template rule have to be in place before calculation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities.Zalrefen.Movement;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.BLL.Management;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using NHibernate;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Exposes _allowancePeriods, the list that CalculateNotMU hands by reference to
        /// CalculateDownTime, so a value set here is what that step receives and reading it
        /// afterwards gives what the step left in the field.
        /// </summary>
        public List<AllowancePeriod> AllowancePeriods
        {
            get
            {
                return _allowancePeriods;
            }

            set
            {
                _allowancePeriods = value;
            }
        }

        /// <summary>
        /// Chooses between MU and non-MU processing for the current rows. Both 168-hour flags are
        /// reassigned for each row that has a start time, so the result comes from the last such
        /// row: with two started rows where only the first qualifies, is168hoursOfUninterrupted
        /// ends up false.
        /// </summary>
        private void Calculate(string dayType, string diffCalculatedEnt)
        {
            var is168hoursOfUninterrupted = false;
            var is168hoursOfUninterruptedNMUAfterMU = false;
            var currentDayType = dayType;
            foreach (var attExtMainRow in m_currenAttendanceExtendedMainRowList)
            {
                if (attExtMainRow.StartWork != null && attExtMainRow.StartWork.Trim() != "")
                {
                    is168hoursOfUninterrupted = GetIs168hoursOfUninterrupted(attExtMainRow.PlanDate, attExtMainRow.DayType, attExtMainRow.User.BerAzon, attExtMainRow.StartWork);
                    // The NMU-after-MU check runs only when that overtime list has entries;
                    // otherwise the flag stays false.
                    if (m_overtimeMegszListNMUafterMU != null && m_overtimeMegszListNMUafterMU.Count > 0)
                    {
                        is168hoursOfUninterruptedNMUAfterMU = GetIs168hoursOfUninterruptedNMUAftMU(attExtMainRow.PlanDate, attExtMainRow.DayType, attExtMainRow.User.BerAzon, attExtMainRow.StartWork);
                    }
                }

                // In assignment mode, the DayType of the last row is used as currentDayType for
                // the MU test below, and the dayType argument is still tested alongside it.
                if (m_isAssignment)
                    currentDayType = attExtMainRow.DayType;
            }

            // Any of the three conditions selects the MU path unless the NMU-after-MU flag is set.
            // In that case control falls through to CalculateNotMU, which receives the flag and
            // uses the first entry of m_overtimeMegszListNMUafterMU.
            if (dayType == NapJellege.MU.ToString() || is168hoursOfUninterrupted || currentDayType == NapJellege.MU.ToString())
            {
                if (!is168hoursOfUninterruptedNMUAfterMU)
                {
                    var worktimeBreakCounted = false;
                    // Without a template rule, breaks are passed to CalculateMU as not counted.
                    if (m_templateRule != null)
                    {
                        worktimeBreakCounted = m_templateRule.IsWorktimeBreakCounted;
                    }

                    CalculateMU(dayType, diffCalculatedEnt, worktimeBreakCounted, is168hoursOfUninterrupted);
                    // Returning here keeps CalculateNotMU from running on the same rows as well.
                    return;
                }
            }

            CalculateNotMU(is168hoursOfUninterrupted, is168hoursOfUninterruptedNMUAfterMU);
        }

        /// <summary>
        /// Collapses all movement details into one row that runs from the earliest CheckDate to the
        /// latest, and adds it even when the list already holds rows. Example: details at 07:55,
        /// 12:00 and 16:10 give a single row whose start comes from 07:55 and whose finish comes
        /// from 16:10, each passed through the shift-detection converters. Both MoveIn and MoveOut
        /// must be non-blank; the details list must not be empty, because First throws
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        private void CreateNewMainRowByEntryMovementDetailsOnlyStartAndEnd(ref IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList, bool overWrite, ref int id, string dayType)
        {
            if (m_hwEntryMovement != null && m_entryMovementDetailsList != null && m_hwEntryMovement.MoveIn.Trim() != "" && m_hwEntryMovement.MoveOut.Trim() != "")
            {
                var detailsFirst = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).First();
                var detailsLast = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).Last();
                var mainRow = CreateAttendanceExtendedMainRow(overWrite);
                mainRow.Id = id;
                id++;
                // CheckDate is nullable and is read with .Value, so the first and last details
                // must carry a date.
                mainRow.StartWork = GetShiftDetectionStart(detailsFirst.CheckDate.Value);
                mainRow.FinishWork = GetShiftDetectionEnd(detailsLast.CheckDate.Value);
                attendanceExtendedMainRowList.Add(mainRow);
            }
            else
            {
                // With no complete in/out pair, only an MU day gets a row: the absence row from
                // GetAbsenceMainRowIfNeeded, which is added only when it is not null. id is passed
                // by ref so that method can use the counter.
                if (dayType == NapJellege.MU.ToString())
                {
                    var absenceCodeEntryMovementIfExistsDictionary = PortalManager.GetMovementAbsenceCodeWithComplete(m_session, m_culture);
                    var absenceMainRow = GetAbsenceMainRowIfNeeded(ref id, absenceCodeEntryMovementIfExistsDictionary);
                    if (absenceMainRow != null)
                        attendanceExtendedMainRowList.Add(absenceMainRow);
                }
            }
        }

        /// <summary>
        /// Walks the details in list order and pairs them into rows. An Enter fills the first row
        /// whose StartWork is blank, and an exit fills the first row whose FinishWork is blank;
        /// when every row already holds that value, a new row is appended. Example: Enter 08:00,
        /// Exit 12:00, Enter 12:30, Exit 16:00. Row 1 gets 08:00–12:00. At 12:30 row 1 already has
        /// a start, so row 2 is created with that start. At 16:00 row 1 already has a finish and
        /// row 2 does not, so row 2 takes 16:00.
        /// </summary>
        private void CreateNewMainRowByEntryMovementDetails(ref IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList, bool overWrite, ref int id, string dayType)
        {
            if (m_hwEntryMovement != null && m_entryMovementDetailsList != null && m_hwEntryMovement.MoveIn.Trim() != "" && m_hwEntryMovement.MoveOut.Trim() != "")
            {
                var movementDirectionTypeDictionary = PortalManager.GetMovementDirectionTypes(m_session, m_culture);
                // prevDateTime starts at DateTime's default (year 1), so the first detail is never
                // within two minutes of it and is never dropped by the debounce check below.
                var prevDateTime = new DateTime();
                var movementTime = "";
                foreach (var details in m_entryMovementDetailsList)
                {
                    // Builds an HHmm string, for example 07:05 becomes "0705"; it is compared as
                    // text with a row's FinishWork in the KI_MKSZUNET branch.
                    movementTime = details.CheckDate.Value.Hour.ToString().PadLeft(2, '0') + details.CheckDate.Value.Minute.ToString().PadLeft(2, '0');
                    // Ha csak Ki/Be-Leptetest szenvedtem, akkor kihagyom, hogy belepteteskor ne hozzon letre uj sort
                    var index = m_entryMovementDetailsList.IndexOf(details) + 1;
                    // Look-ahead: the current detail is skipped when the next one has the same
                    // direction and its event is KI_HIVATALOS or KI_MAGAN, so only the later
                    // record of such a pair is used. Example: an exit at 10:00 followed by a
                    // KI_MAGAN exit at 10:01 drops the 10:00 record.
                    if (index < m_entryMovementDetailsList.Count)
                    {
                        var nextEntryMovementDetail = m_entryMovementDetailsList[index];
                        if (nextEntryMovementDetail.DirectionEnum == details.DirectionEnum && (movementDirectionTypeDictionary[nextEntryMovementDetail.DirectionType].MovementEvent == MovementDirection.KI_HIVATALOS || movementDirectionTypeDictionary[nextEntryMovementDetail.DirectionType].MovementEvent == MovementDirection.KI_MAGAN))
                        {
                            continue;
                        }
                    }

                    // Debounce: a detail less than two minutes after the last processed detail is
                    // dropped unless its own event is KI_HIVATALOS or KI_MAGAN. Example: Enter
                    // 08:00 then Enter 08:01 keeps only 08:00.
                    if ((details.CheckDate.Value - prevDateTime).TotalMinutes < 2 && (movementDirectionTypeDictionary[details.DirectionType].MovementEvent != MovementDirection.KI_HIVATALOS && 
                        movementDirectionTypeDictionary[details.DirectionType].MovementEvent != MovementDirection.KI_MAGAN)) continue;

                    // A null or empty list is replaced by a new list seeded with one row built by
                    // the dayType overload; because the list is passed by ref, the caller sees the
                    // new list.
                    if (attendanceExtendedMainRowList == null || attendanceExtendedMainRowList.Count == 0)
                    {
                        attendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
                        var mainRow = CreateAttendanceExtendedMainRow(overWrite, dayType);
                        mainRow.Id = id;
                        id++;
                        attendanceExtendedMainRowList.Add(mainRow);
                    }

                    // start and finish end up true only when the row loop finishes without a
                    // break, meaning no existing row could take this time, so a new row is needed.
                    var start = false;
                    var finish = false;
                    foreach (var mainRow in attendanceExtendedMainRowList)
                    {
                        if (details.DirectionEnum == EntryMovementDirectionEnum.Enter)
                        {
                            // The BE_MUNKAIDO_MEGAD flag is set on every row visited before the
                            // break, not only on the row that receives the start time.
                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.BE_MUNKAIDO_MEGAD)
                                mainRow.IsBemunkaidoMegad = true;

                            if (mainRow.StartWork.Trim() == "")
                            {
                                mainRow.StartWork = GetShiftDetectionStart(details.CheckDate.Value);
                                start = false;
                                break;
                            }
                            else
                                start = true;
                        }
                        else
                        {
                            // For KI_MKSZUNET, the row keeps IsFinishMovementWorktimeBreak true
                            // only if its finish is blank or equal to this movement's HHmm.
                            // Example: FinishWork "1200" against movement "1215" sets it false.
                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_MKSZUNET)
                            {
                                if (movementTime.Trim() != "" && mainRow.FinishWork.Trim() != "" && movementTime != mainRow.FinishWork)
                                    mainRow.IsFinishMovementWorktimeBreak = false;
                                else
                                    mainRow.IsFinishMovementWorktimeBreak = true;
                            }

                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType))
                            {
                                // These exit flags apply only to a row that has a start and no
                                // finish, which is the row this exit is about to close.
                                if (movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_MUNKAIDO_MEGAD && mainRow.StartWork.Trim() != "" && mainRow.FinishWork.Trim() == "")
                                    mainRow.IsKimunkaidoMegad = true;
                                if (movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_HIVATALOS && mainRow.StartWork.Trim() != "" && mainRow.FinishWork.Trim() == "")
                                {
                                    mainRow.IsKimunkaidoMegad = true;
                                    mainRow.IsKiHivatalos = true;
                                    mainRow.AbsenceHoursTypebyMovement = movementDirectionTypeDictionary[details.DirectionType].MovementHourAbsence;
                                }
                                if (movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_MAGAN && mainRow.StartWork.Trim() != "" && mainRow.FinishWork.Trim() == "")
                                {
                                    mainRow.IsKiMagan = true;
                                    mainRow.AbsenceHoursTypebyMovement = movementDirectionTypeDictionary[details.DirectionType].MovementHourAbsence;
                                }
                            }

                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_CSUSZO)
                                mainRow.IsKiCsusztatas = true;

                            // For KI_KIKULDETES or KI_SZABADSAG events that have an absence code,
                            // the day's MoveIn–MoveOut span is split into three period values
                            // using the template rule's division starts. If BaseHour exceeds their
                            // sum, for example a BaseHour of 8 against parts that sum to 4, the
                            // row becomes an absence row. m_templateRule is read directly here.
                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && (movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_KIKULDETES || movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_SZABADSAG))
                            {
                                var dict = PortalManager.GetMovementDirectionAbsenceCodes(m_session, m_culture);
                                if (dict.ContainsKey(movementDirectionTypeDictionary[details.DirectionType].MovementEventCode))
                                {
                                    double first = 0;
                                    double second = 0;
                                    double third = 0;
                                    var wParam = new WorktimeParameters();
                                    WpPlanGenerationManager.StartFinishWorkCorrectPeriod(Helper.StringToTimeNull(m_hwEntryMovement.MoveIn), Helper.StringToTimeNull(m_hwEntryMovement.MoveOut), 
                                        ref first, ref second, ref third, wParam, true, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);
                                    var worktimeBreaks = first + second + third;
                                    if (m_templateRule.BaseHour > worktimeBreaks)
                                    {
                                        var movementAbsenceCode = dict[movementDirectionTypeDictionary[details.DirectionType].MovementEventCode];
                                        CreateKikuldteseMainRow(mainRow, movementAbsenceCode);
                                    }
                                }
                            }

                            // After an absence conversion, FinishWork is " ", which trims to
                            // blank, so this step then writes the exit time into that row.
                            if (mainRow.FinishWork.Trim() == "")
                            {
                                mainRow.FinishWork = GetShiftDetectionEnd(details.CheckDate.Value);
                                finish = false;
                                break;
                            }
                            else
                                finish = true;
                        }
                    }

                    // The appended row carries only the single time that no existing row could
                    // take.
                    if (start || finish)
                    {
                        var mainRow = CreateAttendanceExtendedMainRow(overWrite);
                        mainRow.Id = id;
                        id++;
                        if (start)
                            mainRow.StartWork = GetShiftDetectionStart(details.CheckDate.Value);
                        if (finish)
                            mainRow.FinishWork = GetShiftDetectionEnd(details.CheckDate.Value);
                        attendanceExtendedMainRowList.Add(mainRow);
                    }

                    // Only details that reach this point update prevDateTime, so skipped details
                    // do not restart the two-minute window.
                    prevDateTime = details.CheckDate.Value;
                }
                // When more than one row results, the attendance record is marked Shared "1" and
                // every row is set to WorkType Aktualis.
                if (attendanceExtendedMainRowList != null && attendanceExtendedMainRowList.Count > 1)
                {
                    m_hwAttendance.Shared = "1";
                    foreach (var item in attendanceExtendedMainRowList)
                    {
                        item.WorkType = PlanWorkTypeEnum.Aktualis;
                    }
                }
            }
            else
            {
                if (dayType == NapJellege.MU.ToString())
                {
                    var absenceCodeEntryMovementIfExistsDictionary = PortalManager.GetMovementAbsenceCodeWithComplete(m_session, m_culture);
                    var absenceMainRow = GetAbsenceMainRowIfNeeded(ref id, absenceCodeEntryMovementIfExistsDictionary);
                    if (absenceMainRow != null)
                        attendanceExtendedMainRowList.Add(absenceMainRow);
                }
            }
        }

        /// <summary>
        /// Variant that seeds a single first-to-last row only when the list is empty, then scans
        /// the details for special events. BE_PI_SZABI_ALATT converts a row to an absence and
        /// leaves the method at once. KI_SZAKSZERVEZET marks rows and can split a row.
        /// KI_KIKULDETES_GE checks the row's span against BaseHour. In this method start never
        /// becomes true, so new rows come only from the KI_SZAKSZERVEZET split.
        /// </summary>
        private void CreateNewMainRowByEntryMovementDetailsOnlyStartAndEndExtra(ref IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList, bool overWrite, ref int id, string dayType)
        {
            if (m_hwEntryMovement != null && m_entryMovementDetailsList != null && m_hwEntryMovement.MoveIn.Trim() != "" && m_hwEntryMovement.MoveOut.Trim() != "")
            {
                var detailsFirst = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).First();
                var detailsLast = m_entryMovementDetailsList.OrderBy(m => m.CheckDate).Last();
                var movementDirectionTypeDictionary = PortalManager.GetMovementDirectionTypes(m_session, m_culture);
                // Rows already in the list are used as they are; the first-to-last row is added
                // only to an empty list.
                if (attendanceExtendedMainRowList == null || attendanceExtendedMainRowList.Count == 0)
                {
                    attendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
                    var mainRow = CreateAttendanceExtendedMainRow(overWrite);
                    mainRow.Id = id;
                    id++;
                    mainRow.StartWork = GetShiftDetectionStart(detailsFirst.CheckDate.Value);
                    mainRow.FinishWork = GetShiftDetectionEnd(detailsLast.CheckDate.Value);
                    attendanceExtendedMainRowList.Add(mainRow);
                }
                foreach (var details in m_entryMovementDetailsList)
                {
                    // Ha csak Ki/Be-Leptetest szenvedtem, akkor kihagyom, hogy belepteteskor ne hozzon letre uj sort
                    var index = m_entryMovementDetailsList.IndexOf(details) + 1;
                    // Same look-ahead as the other builder, but the next detail is checked for
                    // KI_KIKULDETES_GE, BE_PI_SZABI_ALATT or KI_SZAKSZERVEZET.
                    if (index < m_entryMovementDetailsList.Count)
                    {
                        var nextEntryMovementDetail = m_entryMovementDetailsList[index];
                        if (nextEntryMovementDetail.DirectionEnum == details.DirectionEnum && (movementDirectionTypeDictionary[nextEntryMovementDetail.DirectionType].MovementEvent == MovementDirection.KI_KIKULDETES_GE || movementDirectionTypeDictionary[nextEntryMovementDetail.DirectionType].MovementEvent == MovementDirection.BE_PI_SZABI_ALATT || movementDirectionTypeDictionary[nextEntryMovementDetail.DirectionType].MovementEvent == MovementDirection.KI_SZAKSZERVEZET))
                        {
                            continue;
                        }
                    }

                    var start = false;
                    var finish = false;
                    foreach (var mainRow in attendanceExtendedMainRowList)
                    {
                        if (details.DirectionEnum == EntryMovementDirectionEnum.Enter)
                        {
                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.BE_PI_SZABI_ALATT)
                            {
                                // On an MU day the absence type is
                                // m_incompleteEntryMovementEntitlement, otherwise " ". Either
                                // return exits the whole method, so later details and the Shared
                                // marking are skipped.
                                if (dayType == NapJellege.MU.ToString())
                                {
                                    CreateKikuldteseMainRow(mainRow, m_incompleteEntryMovementEntitlement);
                                    return;
                                }
                                else
                                {
                                    CreateKikuldteseMainRow(mainRow, " ");
                                    return;
                                }
                            }

                            // The seeded row already has a start, so only a row with a blank start
                            // can take this time.
                            if (mainRow.StartWork.Trim() == "")
                            {
                                mainRow.StartWork = GetShiftDetectionStart(details.CheckDate.Value);
                                start = false;
                                break;
                            }
                        }
                        else
                        {
                            // Every row visited for a KI_SZAKSZERVEZET exit gets the flag and the
                            // movement's absence-hours type.
                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_SZAKSZERVEZET)
                            {
                                mainRow.IsKiSzakszervezet = true;
                                mainRow.AbsenceHoursTypebyMovement = movementDirectionTypeDictionary[details.DirectionType].MovementHourAbsence;
                            }

                            if (movementDirectionTypeDictionary.ContainsKey(details.DirectionType) && movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_KIKULDETES_GE)
                            {
                                var dict = PortalManager.GetMovementDirectionAbsenceCodes(m_session, m_culture);
                                if (dict.ContainsKey(movementDirectionTypeDictionary[details.DirectionType].MovementEventCode))
                                {
                                    double first = 0;
                                    double second = 0;
                                    double third = 0;
                                    var wParam = new WorktimeParameters();
                                    // Unlike the other builder, the split here uses the row's own
                                    // StartWork and FinishWork rather than the day's MoveIn and
                                    // MoveOut. Both outcomes break, so this detail reaches no
                                    // further rows and skips the split check below; if the event
                                    // code has no absence code, control falls through.
                                    WpPlanGenerationManager.StartFinishWorkCorrectPeriod(Helper.StringToTimeNull(mainRow.StartWork), Helper.StringToTimeNull(mainRow.FinishWork), 
                                        ref first, ref second, ref third, wParam, true, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);
                                    var worktimeBreaks = first + second + third;
                                    if (m_templateRule.BaseHour > worktimeBreaks)
                                    {
                                        var movementAbsenceCode = dict[movementDirectionTypeDictionary[details.DirectionType].MovementEventCode];
                                        CreateKikuldteseMainRow(mainRow, movementAbsenceCode);
                                        break;
                                    }
                                    else
                                    {
                                        mainRow.IsKimunkaidoMegad = true;
                                        break;
                                    }
                                }
                            }

                            // A KI_SZAKSZERVEZET exit that is not the last detail (compared by
                            // DetailsId) ends the row at this exit, and the step below appends a
                            // row finishing at the last detail. Example: row 08:00–16:00 with a
                            // union exit at 10:00 becomes 08:00–10:00, and a new row gets
                            // FinishWork 16:00 with no start set here.
                            if (movementDirectionTypeDictionary[details.DirectionType].MovementEvent == MovementDirection.KI_SZAKSZERVEZET && detailsLast.DetailsId != details.DetailsId)
                            {
                                mainRow.FinishWork = GetShiftDetectionEnd(details.CheckDate.Value);
                                finish = true;
                                break;
                            }
                        }
                    }

                    if (start || finish)
                    {
                        var mainRow = CreateAttendanceExtendedMainRow(overWrite);
                        mainRow.Id = id;
                        id++;
                        if (start)
                            mainRow.StartWork = GetShiftDetectionStart(details.CheckDate.Value);
                        if (finish)
                            mainRow.FinishWork = GetShiftDetectionEnd(detailsLast.CheckDate.Value);
                        attendanceExtendedMainRowList.Add(mainRow);
                    }
                }
                // Same multi-row marking as in CreateNewMainRowByEntryMovementDetails: Shared "1"
                // and WorkType Aktualis on every row.
                if (attendanceExtendedMainRowList != null && attendanceExtendedMainRowList.Count > 1)
                {
                    m_hwAttendance.Shared = "1";
                    foreach (var item in attendanceExtendedMainRowList)
                    {
                        item.WorkType = PlanWorkTypeEnum.Aktualis;
                    }
                }
            }
            else
            {
                if (dayType == NapJellege.MU.ToString())
                {
                    var absenceCodeEntryMovementIfExistsDictionary = PortalManager.GetMovementAbsenceCodeWithComplete(m_session, m_culture);
                    var absenceMainRow = GetAbsenceMainRowIfNeeded(ref id, absenceCodeEntryMovementIfExistsDictionary);
                    if (absenceMainRow != null)
                        attendanceExtendedMainRowList.Add(absenceMainRow);
                }
            }
        }

        /// <summary>
        /// Rewrites the given row in place as a planned absence. Times become a single space, which
        /// Trim treats as blank so later steps can refill them. Shift and break values are zeroed,
        /// and the date and DayType come from m_hwAttendance. AbsenceHour is NapiMunkaido and
        /// WorkType is Tervezett.
        /// </summary>
        private void CreateKikuldteseMainRow(AttendanceExtendedMainRow mainRow, string absenceType)
        {

            mainRow.StartWork = " ";
            mainRow.FinishWork = " ";
            mainRow.DayShift = 0;
            mainRow.SwingShift = 0;
            mainRow.NightShift = 0;
            mainRow.BreakDayShift = 0;
            mainRow.BreakSwingShift = 0;
            mainRow.BreakNightShift = 0;
            mainRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
            mainRow.AbsenceType = absenceType;
            mainRow.AbsenceHour = NapiMunkaido;
            mainRow.DayType = m_hwAttendance.DayType;
            mainRow.BreakDayShift = 0;
            mainRow.WorkType = PlanWorkTypeEnum.Tervezett;
        }

        /// <summary>
        /// Non-MU evaluation. For each row with both times, it computes breaks, then splits the
        /// worked span into DE/DU/EJ values that are stored as overtime. After the row loop it adds
        /// overtime, extra, shift or 168-hour allowance rows depending on day types.
        /// </summary>
        private void CalculateNotMU(bool is168hoursOfUninterrupted, bool is168hoursOfUninterruptedNMUAfterMU)
        {
            if (m_currenAttendanceExtendedMainRowList != null && m_currenAttendanceExtendedMainRowList.Count > 0)
            {
                // Down time is first calculated for the first row with no start or finish times,
                // before the per-row calls that pass real times.
                CalculateDownTime(m_currenAttendanceExtendedMainRowList.FirstOrDefault(), default(DateTime?), default(DateTime?), ref _allowancePeriods);
            }

            // Rows that lack a start or a finish are skipped entirely and get no break or overtime
            // values.
            foreach (var attExtMainRow in m_currenAttendanceExtendedMainRowList)
            {
                if (attExtMainRow.StartWork != null && attExtMainRow.FinishWork != null
                    && attExtMainRow.StartWork.Trim() != "" && attExtMainRow.FinishWork.Trim() != "")
                {
                    var startWorkDateTime = Helper.StringToTimeNull(attExtMainRow.StartWork.Trim());
                    var finishWorkDateTime = Helper.StringToTimeNull(attExtMainRow.FinishWork.Trim());
                    var param = new WorktimeParameters();

                    var baseHour = 0;

                    CalculateDownTime(attExtMainRow, startWorkDateTime, finishWorkDateTime, ref _allowancePeriods);

                    // The WorktimeParameters returned here are passed into
                    // StartFinishWorkCorrectPeriod below, so the breaks computed here feed into
                    // the period split.
                    param = SetWorktimeBreak(attExtMainRow, baseHour, startWorkDateTime, finishWorkDateTime,
                        attExtMainRow.WorktimeBreakByMovement, false);
                    attExtMainRow.BreakDayShift = param.WorktimeBreakDE;
                    attExtMainRow.BreakSwingShift = param.WorktimeBreakDU;
                    attExtMainRow.BreakNightShift = param.WorktimeBreakEJ;

                    double startDE = 0;
                    double startDU = 0;
                    double startEJ = 0;
                    // StringToTimeNull can yield no value; the split runs only when both times
                    // parse.
                    if (startWorkDateTime.HasValue && finishWorkDateTime.HasValue)
                    {
                        WpPlanGenerationManager.StartFinishWorkCorrectPeriod(startWorkDateTime, finishWorkDateTime,
                            ref startDE, ref startDU, ref startEJ, param, true, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);
                        attExtMainRow.OvertimeDayShift = startDE;
                        attExtMainRow.OvertimeSwingShift = startDU;
                        attExtMainRow.OvertimeNightShift = startEJ;
                        // With IsFixedBaseHourDE, the whole split is moved to the day shift,
                        // rounded to two decimals: 1.5, 2.25 and 0 give OvertimeDayShift 3.75 and
                        // zero for the other two.
                        if (m_param.IsFixedBaseHourDE)
                        {
                            attExtMainRow.OvertimeDayShift = Math.Round(startDE + startDU + startEJ, 2);
                            attExtMainRow.OvertimeSwingShift = 0;
                            attExtMainRow.OvertimeNightShift = 0;
                        }
                    }
                }
            }

            // True only when rows exist, the first row starts at or after HourDivisionStartEJ, the
            // FIPFSF_168POTLEK24 list has entries, and one of the two neighbouring days is in the
            // IsSFFIPF set while the other is Set. Example: a FIPF row starting at 22:00, with the
            // EJ division also at 22:00 and the next day Set, gives true.
            var isInFIPFPeriod168 = m_currenAttendanceExtendedMainRowList.Count > 0 &&
                Helper.StringToTime(m_currenAttendanceExtendedMainRowList[0].StartWork).CompareTo(Helper.StringToTime(m_templateRule.HourDivisionStartEJ)) >= 0 && m_FIPFSF_168POTLEK24List != null && m_FIPFSF_168POTLEK24List.Count > 0 
                && ((IsSFFIPF(m_currenAttendanceExtendedMainRowList[0].DayType.ToString()) && m_nextDayType == DayTypeEnum.Set.ToString()) || (m_currenAttendanceExtendedMainRowList[0].DayType == DayTypeEnum.Set.ToString() 
                && IsSFFIPF(m_nextDayType)));
            // Outside that period an overtime row is added for the first matching day type, or for
            // the first NMU-after-MU entry, and the extra allowance is handled.
            if (!isInFIPFPeriod168)
            {
                if (!is168hoursOfUninterruptedNMUAfterMU)
                {
                    if (m_overtimeByDayTypeList != null && m_currenAttendanceExtendedMainRowList.Count > 0)
                    {
                        foreach (var days in m_overtimeByDayTypeList)
                        {
                            // Only the first entry whose DayType matches the first row is used.
                            if (days.DayType == m_currenAttendanceExtendedMainRowList[0].DayType)
                            {
                                HandleOvertimeDetailsRow(days.EntitlementType);
                                break;
                            }
                        }
                    }
                }
                else
                    HandleOvertimeDetailsRow(m_overtimeMegszListNMUafterMU[0]);

                HandleExtraAllowance();
            }

            // Shift allowance runs outside the period, or inside it when the day after PlanDate is
            // a Sunday. A Saturday row therefore gets both the shift allowance and the 168-hour
            // allowance. With no rows, the flag is false and the index is never reached.
            if (!isInFIPFPeriod168 || m_currenAttendanceExtendedMainRowList[0].PlanDate.AddDays(1).DayOfWeek == DayOfWeek.Sunday)
            {
                HandleShiftAllowanceDetectionDetailsRow();
            }

            if (isInFIPFPeriod168)
            {
                // Only the first entry of the 168-hour allowance list is used.
                HandleFIPFSF_168ALLOWANCE24(m_FIPFSF_168POTLEK24List[0]);
            }
        }

        /// <summary>
        /// FIPF, SF, SZU2, SZSZ műszakbeosztások megállapítása
        /// </summary>
        /// <param name="dayType"></param>
        /// <returns></returns>
        private bool IsSFFIPF(string dayType)
        {
            // Compares the string with the names of three DayTypeEnum members: FIPF, SZU and SZSZ.
            // Any other value, including null, gives false.
            return dayType == DayTypeEnum.FIPF.ToString() || dayType == DayTypeEnum.SZU.ToString() || dayType == DayTypeEnum.SZSZ.ToString();
        }
    }
}
