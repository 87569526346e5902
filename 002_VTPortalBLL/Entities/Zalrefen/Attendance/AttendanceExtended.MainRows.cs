/*
 * Builds the main rows and some detail rows of the extended attendance report for one day and one
 * employee, then runs the day's calculation over them. SetAssignmentRows is the entry point: it
 * can delete the stored OpusElofeldExt records, it resets both row lists, and it then takes one of
 * three routes. When stored records exist, rows are rebuilt from them. Otherwise rows come from
 * the plan values (SetMainRowList plus Calculate) or from the entry movements
 * (SetMainRowListByEntryMovement). CopyByPlanValue is a second route that builds rows from a given
 * plan and applies the shift allowance limit. All of these methods share the two
 * m_curren...RowList fields and update fields of m_hwAttendance such as Transmitted, Status,
 * Shared, WorktimeBreak and Correction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.DAL;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Adds one detail row of Type 6 for each allowance that has a stored value for this day
        /// and employee. It does this only for the first main row with a Normal day type, and only
        /// when a detail row of Type 1 already exists.
        /// </summary>
        private void SetAllowanceDetectionDetailsRow()
        {
            foreach (var row in m_currenAttendanceExtendedMainRowList)
            {
                // A null details list skips every row, so no allowance rows are made until
                // SetAssignmentRows or another builder has created the list.
                if (m_currenAttendanceExtendedDetailsRowList != null
                    && (row.DayType == NapJellege.Normal.ToString()))
                {
                    // Type 1 detail rows act as the gate here: without at least one, the method
                    // adds nothing.
                    var isShiftAllowanceInstituted = m_currenAttendanceExtendedDetailsRowList.Any(x => x.Type == 1);

                    if (!isShiftAllowanceInstituted)
                    {
                        // Returning instead of continuing makes no difference to the result,
                        // because the loop stops after the first Normal row anyway.
                        return;
                    }

                    // Holds only the allowances whose lookup returned at least one record, keyed
                    // by the allowance key, so that empty lookups never produce a row.
                    var keyValues = new Dictionary<string, IList<DAL.Entities.OpusFolyJar>>();

                    foreach (var allowance in AllowanceFillList)
                    {
                        // The "-1" key is skipped and never sent to the lookup.
                        if (allowance.Key != "-1")
                        {
                            var day = Helper.DateToString(m_datum);
                            var berAzon = m_user.BerAzon;
                            // The lookup uses the report day, formatted by Helper.DateToString,
                            // and the employee's BerAzon, together with the allowance value as the
                            // filter.
                            var list = PortalHolidayManager.GetPotlekToltFolyJar(m_session, day, berAzon, allowance.Value);
                            if (list.Count > 0)
                            {
                                keyValues.Add(allowance.Key, list);
                            }
                        }
                    }


                    // Each collected allowance becomes a new detail row carrying this object's
                    // cost center, unit, Utk and plant codes.
                    foreach (var keyValue in keyValues)
                    {
                        var allowanceRow = new AttendanceExtendedDetailsRow();
                        allowanceRow.Id = 1;
                        // The Id continues the numbering from the current last detail row. For
                        // example, if the last row has Id 4, the next added row gets 5 and the one
                        // after it gets 6. Only an empty list starts again at 1.
                        if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                        {
                            var lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                            allowanceRow.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                        }
                        allowanceRow.CostCenter = this.CostCenter;
                        allowanceRow.Unit = this.EgysegKod;
                        allowanceRow.Utk = this.UtkKod;
                        allowanceRow.Plant = this.UzemKod;
                        allowanceRow.IsNew = true;
                        allowanceRow.Type = 6;
                        allowanceRow.Value2 = 0.0;
                        allowanceRow.Value3 = 0.0;
                        // The allowance key becomes the row's AbsenceType, and the Ertek of the
                        // first returned record becomes Value1. Any further records in the list
                        // are not used.
                        allowanceRow.AbsenceType = keyValue.Key;
                        allowanceRow.Value1 = keyValue.Value[0].Ertek;

                        // Rows whose value is zero or negative are dropped. Because they are never
                        // added, the next row computes the same Id again and no gap appears.
                        if (allowanceRow.Value1 > 0.0)
                        {
                            m_currenAttendanceExtendedDetailsRowList.Add(allowanceRow);
                        }
                    }
                    // This stops after the first Normal row, so allowance rows are added at most
                    // once per call however many main rows exist.
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds both row lists for the day. With overwrite set, it first deletes the stored
        /// OpusElofeldExt records and forgets them, so the day is rebuilt from the plan or the
        /// entry movements instead. With getElofeldExtAgain set, it reloads the records from
        /// m_elofeldExtList by AttendanceId. In the shown code, compEnt is not read.
        /// </summary>
        public void SetAssignmentRows(string entCalc, string entApp, string entRefuse, string compEnt, bool getElofeldExtAgain, bool overwrite)
        {
            try
            {
                if (overwrite)
                {
                    DeleteElofeldExt();
                    m_OpusElofeldExt = null;
                }

                // Both lists are replaced with new empty lists, never cleared in place, so callers
                // that still hold the old lists keep their old contents.
                m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();

                if (m_hwAttendance != null)
                {
                    // The reload happens only when the cache holds this attendance's id. If it
                    // does not, the current m_OpusElofeldExt stays as it is, and it is already
                    // null if overwrite just ran.
                    if (getElofeldExtAgain && m_elofeldExtList.ContainsKey(m_hwAttendance.AttendanceId))
                    {
                        m_OpusElofeldExt = m_elofeldExtList[m_hwAttendance.AttendanceId];
                    }

                    //Ha van OpusElofeldExt, azaz a nap össze van kötve a táblákkal, akkor meg van jelölve a transmitted mezőben
                    if (m_OpusElofeldExt != null && m_OpusElofeldExt.Count > 0 && m_OpusElofeldExt[0].Atveve == "I")
                    {
                        // Only the first stored record's Atveve flag is checked when marking the
                        // whole day as transmitted.
                        m_hwAttendance.Transmitted = 2;
                        m_hwAttendance.Status = "1";
                    }
                }
                #region Listak atalakitasa megjelenithetove

                // This is the path with no stored records: the rows are built fresh.
                if (m_OpusElofeldExt == null || m_OpusElofeldExt.Count == 0)
                {
                    //"Táppénz első 2 nap" mezővel jelölt napok
                    if (m_hwAttendance.Status == "1" && m_hwAttendance.AbsenceType == m_holidayEntitlement)
                    {
                        // The day is shown as a single absence row with Id 1 and is saved at once,
                        // with empty absence parameter dictionaries. It is then treated as a
                        // non-assignment day.
                        var row = CreateAttendanceExtendedMainRow(false, null);
                        row.Id = 1;
                        m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
                        m_currenAttendanceExtendedMainRowList.Add(row);

                        Save(m_sharedEnabled, m_standbyTypeList, m_dutyTypeList, m_absenceTypeList, m_overtimeParameters, m_allowanceParameters, new Dictionary<string, AbsenceParameters>(), new Dictionary<string, AbsenceParameters>(), entCalc, entApp, entRefuse, m_session);
                        m_isAssignment = false;
                    }
                    else
                    {
                        // m_isAssignment set to true makes Calculate take its day type from the
                        // rows rather than from m_hwAttendance.
                        m_isAssignment = true;
                        // PlansAndHwEntryMovement is resolved here into one concrete type and
                        // written back to the field, so later calls see Plan or HwEntryMovement
                        // rather than the combined value.
                        if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.PlansAndHwEntryMovement)
                        {
                            // The plan wins only when an entry movement, its details and at least
                            // one plan value all exist, and the first plan value is a Normal day.
                            // Every other case falls back to the entry movements.
                            if (m_hwEntryMovement != null && m_entryMovementDetailsList != null && m_planValueList != null && m_planValueList.Count > 0 && m_planValueList[0].DayType == DayTypeEnum.Normal.ToString())
                                m_attendanceDetailsType = AttendanceDetailsTypeEnum.Plan;
                            else
                                m_attendanceDetailsType = AttendanceDetailsTypeEnum.HwEntryMovement;
                        }
                        switch (m_attendanceDetailsType)
                        {
                            case AttendanceDetailsTypeEnum.Plan:
                            case AttendanceDetailsTypeEnum.Staffless:
                                // SetMainRowList returns false when it built a single absence row.
                                // The two-argument Calculate is then skipped for that day.
                                if (!SetMainRowList(m_planValueList, entCalc))
                                {
                                    break;
                                }
                                Calculate(m_hwAttendance.DayType, entCalc);
                                break;
                            case AttendanceDetailsTypeEnum.HwEntryMovement:
                            case AttendanceDetailsTypeEnum.HwEntryMovementOnlyStartAndEnd:
                            case AttendanceDetailsTypeEnum.HwEntryMovementOnlyStartAndEndExtra:
                                // The three entry movement variants share one builder, which reads
                                // m_attendanceDetailsType again to choose how the movement rows
                                // are formed. That builder also runs the calculation itself.
                                SetMainRowListByEntryMovement(entCalc, overwrite);
                                break;
                        }
                    }
                }
                else
                {
                    // Correction flags are worked out before the rows are built from the stored
                    // records.
                    if (m_OpusElofeldExt != null)
                    {
                        SetIsNotPreviewCorrectionRecord();
                    }
                    m_isAssignment = false;
                    // Detail rows are built from the stored records only when the main rows could
                    // be built from them.
                    if (SetMainRowListByElofeldExt())
                    {
                        SetDetailsRowListByElofeldExt(entCalc, entApp, entRefuse);
                    }
                }
#endregion
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged, so the caller sees the original stack
                // trace.
                throw;
            }
            // The correction state is worked out again after the rows are built, whenever stored
            // records are present.
            if (m_OpusElofeldExt != null)
            {
                SetIsNotPreviewCorrectionRecord();
            }
        }

        /// <summary>
        /// Marks stored records that are not preview corrections and sets m_hwAttendance.Correction
        /// from the rest. A record counts as such when its KorrTipus is -1, or when its KorrTipus
        /// is 0 or -2 and any record in the list, itself included, names its EfxAzon in
        /// KorrEfxAzon. Flags are only ever set to true here and never cleared.
        /// </summary>
        private void SetIsNotPreviewCorrectionRecord()
        {
            bool hasNotTransmittedCorrection = false;
            bool hasTransmittedCorrection = false;
            foreach (OpusElofeldExt elofeldExt in m_OpusElofeldExt)
            {
                if (elofeldExt.KorrTipus == -1)
                {
                    elofeldExt.IsNotPreviewCorrectionRecord = true;
                }
                // Records of KorrTipus 0 or -2 are flagged only when another record points back at
                // them, which makes this scan quadratic in the number of records.
                if (elofeldExt.KorrTipus == 0 || elofeldExt.KorrTipus == -2)
                {
                    foreach (OpusElofeldExt otherElofeldExt in m_OpusElofeldExt)
                    {
                        if (elofeldExt.EfxAzon == otherElofeldExt.KorrEfxAzon)
                        {
                            elofeldExt.IsNotPreviewCorrectionRecord = true;
                        }
                    }
                }
                // Only correction records ("I") that were not just flagged are counted, split by
                // whether they were taken over (Atveve "I").
                if (elofeldExt.Korrekcio == "I" && !elofeldExt.IsNotPreviewCorrectionRecord)
                {
                    if (elofeldExt.Atveve == "I")
                    {
                        hasTransmittedCorrection = true;
                    }
                    else
                    {
                        hasNotTransmittedCorrection = true;
                    }
                }
            }
            // Correction becomes 2 when both taken-over and pending corrections exist, and 1 when
            // only pending ones exist. It stays unchanged when only taken-over corrections exist
            // or there are none.
            if (hasNotTransmittedCorrection)
            {
                if (hasTransmittedCorrection)
                {
                    m_hwAttendance.Correction = 2;
                    return;
                }
                m_hwAttendance.Correction = 1;
            }
        }

        /// <summary>
        /// Fills the report from the given plan values instead of from the attendance. This method
        /// always returns true, even when SetMainRowList built only an absence row and none of the
        /// follow-up steps ran.
        /// </summary>
        public bool CopyByPlanValue(IList<PlanValue> planValueList, string compEnt)
        {
            // The shift allowance limit is applied to the main rows first. It is then applied to
            // the plan values, which are changed in place in the caller's list. SetDetailsRowList
            // receives those folded values, so the detail rows match the adjusted main rows.
            if (SetMainRowList(planValueList, compEnt))
            {
                HandleShiftAllowanceLimitMainRowBaseHour();
                HandleShiftAllowanceLimitMainRowOvertime();
                HandleShiftAllowanceLimitPlanValue(planValueList);
                HandleShiftAllowanceLimitPlanValueOvertime(planValueList);
                SetDetailsRowList(compEnt, planValueList);
                HandleDifferenceDetailsRow(compEnt);
                HandleShiftAllowanceDetectionDetailsRow();
                HandleExtraAllowance();
            }
            return true;
        }

        /// <summary>
        /// A Riport fő sorainak kitöltése
        /// </summary>
        private bool SetMainRowList (IList<PlanValue> planValueList, string entCalc)
        {
            // Returns false when the day is represented by one absence row, which gets no
            // attendance fee, and true when rows were taken from the plan. A true result can still
            // mean an empty list if no plan value is work time or shared.
            bool isPresent = true;
            m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
            int sharedCount = 0;
            // There are two absence cases: a before-type holiday entitlement with Status "1", or a
            // day transmitted at level 3 or higher that carries a real absence type (not blank and
            // not "-1"). The same test opens SetMainRowListByEntryMovement.
            if ((m_hwAttendance.AbsenceTypeFlag == (Int16)AttendanceTypeFlag.Before && m_hwAttendance.AbsenceType == m_holidayEntitlement && m_hwAttendance.Status == "1") || (m_hwAttendance.Transmitted >= 3 && (m_hwAttendance.AbsenceType.Trim() != "" && m_hwAttendance.AbsenceType.Trim() != "-1")))
            {
                // The row's user is built from the employee record reached through the
                // attendance's employment relationship.
                AttendanceExtendedMainRow newRow = new AttendanceExtendedMainRow(new User(m_hwAttendance.OpusJogviszonyber.OpusTorzs.VtpUser, m_session, m_culture));
                newRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
                newRow.AbsenceType = m_hwAttendance.AbsenceType;
                newRow.AbsenceHour = m_hwAttendance.AbsenceHours;
                newRow.DayType = m_hwAttendance.DayType;
                newRow.BreakDayShift = m_hwAttendance.WorktimeBreak;
                newRow.WorkType = PlanWorkTypeEnum.WORK_TIME;
                m_currenAttendanceExtendedMainRowList.Add(newRow);
                isPresent = false; // nem jár hozzá jelenlétidíj
            }
            else
            {
                AttendanceExtendedMainRow newRow;
                foreach (PlanValue plan in planValueList)
                {
                    // Only work time and shared plan values become rows. Any other work type is
                    // dropped.
                    if (plan.WorkType == (Int16)PlanWorkTypeEnum.WORK_TIME || plan.WorkType == (Int16)PlanWorkTypeEnum.SHARED )
                    {
                        newRow = new AttendanceExtendedMainRow(plan, NapiMunkaido);
                        // Any shared plan value marks the whole attendance as Shared "1". Every
                        // shared row after the first is also flagged SecondShared.
                        if (plan.WorkType == (Int16)PlanWorkTypeEnum.SHARED)
                        {
                            sharedCount++;
                            m_hwAttendance.Shared = "1";
                            if (sharedCount > 1)
                            {
                                newRow.SecondShared = true;
                            }
                        }
                        // WorktimeBreak is overwritten on every row rather than summed, so it ends
                        // as the break of the last row added. For example, breaks of 20+0+0 and
                        // then 0+10+0 leave 10.
                        m_hwAttendance.WorktimeBreak = Convert.ToInt32(newRow.BreakDayShift + newRow.BreakSwingShift + newRow.BreakNightShift);
                        m_currenAttendanceExtendedMainRowList.Add(newRow);
                    }
                }
            }
            return isPresent;
        }

        /// <summary>
        /// Decides whether the day is calculated as MU (CalculateMU) or not MU (CalculateNotMU).
        /// The two 168-hour flags are recomputed for every row with a start time, so the last such
        /// row decides both.
        /// </summary>
        public void Calculate(string diffCalculatedEnt)
        {
            // The day type starts from the attendance. In assignment mode it is replaced by the
            // DayType of the last row.
            string dayType = m_hwAttendance.DayType;
            bool is168hoursOfUninterrupted = false;
            bool is168hoursOfUninterruptedNMUAftMU = false;
            foreach (AttendanceExtendedMainRow row in m_currenAttendanceExtendedMainRowList)
            {
                // Rows with a blank start time, including absence rows whose times were set to a
                // single space, do not affect the 168-hour flags.
                if (row.StartWork != null && row.StartWork.Trim() != "")
                {
                    is168hoursOfUninterrupted = GetIs168hoursOfUninterrupted(row.PlanDate, row.DayType, row.User.BerAzon, row.StartWork);
                    // The NMU-after-MU check runs only when its list is configured and not empty.
                    // Otherwise the flag stays false.
                    if (m_overtimeMegszListNMUafterMU != null && m_overtimeMegszListNMUafterMU.Count > 0)
                    {
                        //Ha nem ünnepnapos vagy nem pihenőnapos és ez van beállítva, hogy nem ünnepnapos és nem is pihenőnapos, akkor csak nemterhelt műszakot és nemterhelt műszakot követően túlórát lehet rögziteni, egyéb esetben meg régen.
                        is168hoursOfUninterruptedNMUAftMU = GetIs168hoursOfUninterruptedNMUAftMU(row.PlanDate, row.DayType, row.User.BerAzon, row.StartWork);
                    }
                }
                if (m_isAssignment)
                {
                    dayType = row.DayType;
                }
            }
            // A non-Normal day is still calculated as MU when the 168-hour flag is set, unless the
            // NMU-after-MU flag is also set.
            if (dayType == NapJellege.Normal.ToString() || is168hoursOfUninterrupted)
            {
                if (!is168hoursOfUninterruptedNMUAftMU)
                {
                    bool isBreakCounted = false;
                    // Without a template rule, the break is treated as not counted.
                    if (m_templateRule != null)
                    {
                        isBreakCounted = m_templateRule.IsWorktimeBreakCounted;
                    }
                    CalculateMU(dayType, diffCalculatedEnt, isBreakCounted, is168hoursOfUninterrupted);
                }
                else
                {
                    CalculateNotMU(is168hoursOfUninterrupted, is168hoursOfUninterruptedNMUAftMU);
                }
            }
            else
            {
                CalculateNotMU(is168hoursOfUninterrupted, is168hoursOfUninterruptedNMUAftMU);
            }
        }

        # region Handle ShiftAllowanceLimit

        /// <summary>
        /// Moves shift hours shorter than the allowance limit into a neighbouring shift. Swing and
        /// night hours go into day hours first, and then any day remainder still below the limit
        /// goes into the larger of night and swing. A limit of 0 turns this off.
        /// </summary>
        private void HandleShiftAllowanceLimitMainRowBaseHour()
        {
            if (ShiftAllowanceLimit == 0)
            {
                return;
            }

            // The limit is divided by 60 and rounded to two decimals before being compared with
            // the shift hour values. For example, 30 becomes 0.5.
            double lowerLimit = Math.Round(ShiftAllowanceLimit / 60.0, 2);

            foreach (var row in m_currenAttendanceExtendedMainRowList)
            {
                // The order matters. For 0.2 day, 0.2 swing and 0.2 night with a 0.5 limit, swing
                // and night fold into day, giving 0.6, so day stays. A lone 0.1 day with swing and
                // night at zero moves to swing, because the night-versus-swing tie goes to swing.
                if (row.SwingShift < lowerLimit)
                {
                    row.DayShift += row.SwingShift;
                    row.SwingShift = 0.0;
                }
                if (row.NightShift < lowerLimit)
                {
                    row.DayShift += row.NightShift;
                    row.NightShift = 0.0;
                }
                if (row.DayShift < lowerLimit)
                {
                    // With day 0.3, swing 0 and night 7.7 and a 0.5 limit, night is larger, so the
                    // 0.3 is added to night, giving 8.0.
                    if (row.NightShift > row.SwingShift)
                    {
                        row.NightShift += row.DayShift;
                    }
                    else
                    {
                        row.SwingShift += row.DayShift;
                    }
                    row.DayShift = 0.0;
                }
            }
        }

        /// <summary>
        /// Same folding as for base hours, applied to the overtime shift fields and only on rows
        /// whose day type is not Normal.
        /// </summary>
        private void HandleShiftAllowanceLimitMainRowOvertime()
        {
            if (ShiftAllowanceLimit == 0)
            {
                return;
            }

            double lowerLimit = Math.Round(ShiftAllowanceLimit / 60.0, 2);

            foreach (var row in m_currenAttendanceExtendedMainRowList)
            {
                if (row.DayType != DayTypeEnum.Normal.ToString())
                {
                    if (row.OvertimeSwingShift < lowerLimit)
                    {
                        row.OvertimeDayShift += row.OvertimeSwingShift;
                        row.OvertimeSwingShift = 0.0;
                    }
                    if (row.OvertimeNightShift < lowerLimit)
                    {
                        row.OvertimeDayShift += row.OvertimeNightShift;
                        row.OvertimeNightShift = 0.0;
                    }
                    if (row.OvertimeDayShift < lowerLimit)
                    {
                        if (row.OvertimeNightShift > row.OvertimeSwingShift)
                        {
                            row.OvertimeNightShift += row.OvertimeDayShift;
                        }
                        else
                        {
                            row.OvertimeSwingShift += row.OvertimeDayShift;
                        }

                        row.OvertimeDayShift = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Same folding as HandleShiftAllowanceLimitMainRowBaseHour, applied directly to the plan
        /// values passed in. The changes stay in the caller's objects.
        /// </summary>
        private void HandleShiftAllowanceLimitPlanValue(IList<PlanValue> planValueList)
        {
            if (ShiftAllowanceLimit == 0)
            {
                return;
            }

            double lowerLimit = Math.Round(ShiftAllowanceLimit / 60.0, 2);

            foreach (var planValue in planValueList)
            {
                if (planValue.SwingShift < lowerLimit)
                {
                    planValue.DayShift += planValue.SwingShift;
                    planValue.SwingShift = 0.0;
                }
                if (planValue.NightShift < lowerLimit)
                {
                    planValue.DayShift += planValue.NightShift;
                    planValue.NightShift = 0.0;
                }
                if (planValue.DayShift < lowerLimit)
                {
                    if (planValue.NightShift > planValue.SwingShift)
                    {
                        planValue.NightShift += planValue.DayShift;
                    }
                    else
                    {
                        planValue.SwingShift += planValue.DayShift;
                    }
                    planValue.DayShift = 0.0;
                }
            }
        }

        /// <summary>
        /// Same overtime folding as HandleShiftAllowanceLimitMainRowOvertime, applied to plan
        /// values whose day type is not Normal.
        /// </summary>
        private void HandleShiftAllowanceLimitPlanValueOvertime(IList<PlanValue> planValueList)
        {
            if (ShiftAllowanceLimit == 0)
            {
                return;
            }

            double lowerLimit = Math.Round(ShiftAllowanceLimit/60.0, 2);

            foreach (var planValue in planValueList)
            {
                if (planValue.DayType != DayTypeEnum.Normal.ToString())
                {
                    if (planValue.OvertimeSwingShift < lowerLimit)
                    {
                        planValue.OvertimeDayShift += planValue.OvertimeSwingShift;
                        planValue.OvertimeSwingShift = 0.0;
                    }
                    if (planValue.OvertimeNightShift < lowerLimit)
                    {
                        planValue.OvertimeDayShift += planValue.OvertimeNightShift;
                        planValue.OvertimeNightShift = 0.0;
                    }
                    if (planValue.OvertimeDayShift < lowerLimit)
                    {
                        if (planValue.OvertimeNightShift > planValue.OvertimeSwingShift)
                        {
                            planValue.OvertimeNightShift += planValue.OvertimeDayShift;
                        }
                        else
                        {
                            planValue.OvertimeSwingShift += planValue.OvertimeDayShift;
                        }

                        planValue.OvertimeDayShift = 0.0;
                    }
                }
            }
        }
        #endregion

        // Ha nem próbáltak az adatokat összekötni és van beléptetési adatuk
        
        private bool SetMainRowListByEntryMovement(string diffCalculatedEnt, bool overWrite)
        {

            // Builds the main rows from the entry movement data, then runs the two-argument
            // Calculate with the chosen day type. It returns false only when the day became a
            // single absence row. The result either replaces the movements with an absence row or
            // merges adjacent movement rows according to their flags.
            int id = 0;
            // The first plan value's day type, when there is one, takes priority over the
            // attendance's own day type.
            string dayType = m_hwAttendance.DayType;
            if (m_planValueList != null && m_planValueList.Count > 0)
            {
                dayType = m_planValueList[0].DayType;
            }
            bool isPresent = true;
            m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
            // Rows are first collected in this local list and then copied to the field list, with
            // some rows merged into others along the way.
            IList<AttendanceExtendedMainRow> attendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();

            DateTime now = DateTime.Now;
            // Today's date is formatted like the stored day strings, so that the day checks below
            // compare the two strings directly.
            string nowDayString = Helper.DateToString(new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day));
            
            

            // Besides the two absence cases of SetMainRowList, a single absence row is also used
            // when the entry movement is marked incomplete, or when it lacks a move-in or a
            // move-out on a day before today.
            if ((m_hwAttendance.AbsenceTypeFlag == (Int16)AttendanceTypeFlag.Before && m_hwAttendance.AbsenceType == m_holidayEntitlement && m_hwAttendance.Status == "1") || (m_hwAttendance.Transmitted >= 3 && (m_hwAttendance.AbsenceType.Trim() != "" && m_hwAttendance.AbsenceType.Trim() != "-1")) || (m_hwEntryMovement != null && (m_hwEntryMovement.Incomplete || ((m_hwEntryMovement.MoveIn.Trim() == "" || m_hwEntryMovement.MoveOut.Trim() == "") && m_hwEntryMovement.Day.CompareTo(nowDayString) < 0))))
            {

                AttendanceExtendedMainRow newRow = new AttendanceExtendedMainRow(new User(m_hwAttendance.OpusJogviszonyber.OpusTorzs.VtpUser, m_session, m_culture));
                newRow.Id = id;
                id++;
                newRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
                // The incomplete-movement entitlement is used when there is no movement and the
                // day is past, or when the movement is incomplete or missing a time on a past day.
                // The non-blank entitlement check applies only to the movement case.
                if ((m_hwEntryMovement == null && m_hwAttendance.Day.CompareTo(nowDayString) < 0) || ((m_hwEntryMovement != null && (m_hwEntryMovement.Incomplete || ((m_hwEntryMovement.MoveIn.Trim() == "" || m_hwEntryMovement.MoveOut.Trim() == "") && m_hwEntryMovement.Day.CompareTo(nowDayString) < 0))) && m_incompleteEntryMovementEntitlement.Trim() != ""))
                {
                    newRow.AbsenceType = m_incompleteEntryMovementEntitlement;
                    double napiMunkaido = 0;
                    // The absence hours are the day's planned hours, with each plan value's three
                    // shifts summed and rounded to two decimals. For example, 4.0 and 3.5+0.5 give
                    // 8.0. With no plan hours the daily work time NapiMunkaido is used.
                    foreach (PlanValue plan in m_planValueList ?? new List<PlanValue>())
                    {
                        napiMunkaido += Math.Round(plan.DayShift + plan.SwingShift + plan.NightShift, 2);
                    }
                    if (napiMunkaido > 0)
                        newRow.AbsenceHour = napiMunkaido;
                    else
                        newRow.AbsenceHour = NapiMunkaido;
                }
                else
                {
                    newRow.AbsenceType = m_hwAttendance.AbsenceType;
                    newRow.AbsenceHour = m_hwAttendance.AbsenceHours;
                }

                newRow.DayType = dayType;
                newRow.BreakDayShift = m_hwAttendance.WorktimeBreak;
                newRow.WorkType = PlanWorkTypeEnum.WORK_TIME;
                attendanceExtendedMainRowList.Add(newRow);
                isPresent = false; // nem jár hozzá jelenlétidíj
            }
            else if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.HwEntryMovement)
            {
                CreateNewMainRowByEntryMovementDetails(ref attendanceExtendedMainRowList, overWrite, ref id, dayType);
            }
            else if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.HwEntryMovementOnlyStartAndEnd)
            {
                CreateNewMainRowByEntryMovementDetailsOnlyStartAndEnd(ref attendanceExtendedMainRowList, overWrite, ref id, dayType);
            }
            else if (m_attendanceDetailsType == AttendanceDetailsTypeEnum.HwEntryMovementOnlyStartAndEndExtra)
            {
                CreateNewMainRowByEntryMovementDetailsOnlyStartAndEndExtra(ref attendanceExtendedMainRowList, overWrite, ref id, dayType);
            }

            // This merge pass walks the collected rows. A merged-away row is skipped by moving i
            // forward inside the loop, on top of the loop's own increment.
            for (int i = 0; i < attendanceExtendedMainRowList.Count; i++)
            {
                // Rows with a real absence type get their times set to a single space, which
                // Calculate's blank check treats as having no start time.
                if (attendanceExtendedMainRowList[i].AbsenceType != null && attendanceExtendedMainRowList[i].AbsenceType.Trim() != "" && attendanceExtendedMainRowList[i].AbsenceType.Trim() != "-1")
                {
                    attendanceExtendedMainRowList[i].StartWork = " ";
                    attendanceExtendedMainRowList[i].FinishWork = " ";
                }
                // The row is added before the edits below, which still reach it because the list
                // holds the same object.
                m_currenAttendanceExtendedMainRowList.Add(attendanceExtendedMainRowList[i]);
                // A first row flagged IsBemunkaidoMegad takes its start time from the first plan
                // value.
                if (i == 0 && attendanceExtendedMainRowList[i].IsBemunkaidoMegad && m_planValueList != null && m_planValueList.Count > 0)
                {
                    attendanceExtendedMainRowList[i].StartWork = m_planValueList[0].StartWork;
                }
                // Merges this row with the next one. The gap between them is stored as
                // WorktimeBreakByMovement in minutes, the row takes the next row's finish time,
                // and the next row is skipped.
                if (attendanceExtendedMainRowList[i].IsFinishMovementWorktimeBreak && i + 1 < attendanceExtendedMainRowList.Count)
                {
                    //Kimunkaidő rögzítéskor számitott val
                    AttendanceExtendedMainRow nextRow = attendanceExtendedMainRowList[i + 1];
                    var kezdoRovidites = (double)0;
                    var vegzoRovidites = (double)0;
                    var munkaidokozRavitas = (double)0;
                    var worktimeParameters = new WorktimeParameters();
                    var portalManager = new PortalManager();
                    // With m_isSumMkSzun set, the break is measured against a lunch window.
                    // Otherwise it comes from the template rule's hour divisions through
                    // StartFinishWorkCorrectPeriod.
                    if (m_isSumMkSzun)
                    {
                        var worktimeBreakHour = (double)0;
                        var worktimeBreakHour2 = (double)0;
                        var worktime = (double)0;
                        var diffMKSzun = (double)0;
                        var diffMKFront = (double)0;
                        var diffMKTurn = false;
                        var startTime = Helper.StringToTimeNull(attendanceExtendedMainRowList[i].StartWork.Trim());
                        var startTimeFirst = new DateTime(startTime.Value.Ticks);
                        var finishTime2 = Helper.StringToTimeNull(nextRow.FinishWork.Trim());

                        // The overall span runs from this row's start to the next row's finish,
                        // and it sets the cap further down.
                        diffMKSzun = Helper.GetDiffHours(startTimeFirst, finishTime2.Value);

                        // The lunch window defaults to 1100-1400. When GetLaunchInterval returns
                        // pairs, the last pair replaces the default.
                        var lunchStart = Helper.StringToTimeNull("1100");
                        var lunchEnd = Helper.StringToTimeNull("1400");
                        foreach (var launchInterval in portalManager.GetLaunchInterval())
                        {
                            lunchStart = Helper.StringToTimeNull(launchInterval.Key);
                            lunchEnd = Helper.StringToTimeNull(launchInterval.Value);
                        }

                        var finishTimeFirst = Helper.StringToTimeNull(attendanceExtendedMainRowList[i].FinishWork.Trim());
                        var startTimeSecond = Helper.StringToTimeNull(nextRow.StartWork.Trim());
                        
                        // A second start earlier than the first finish is taken to be on the next
                        // day.
                        if (startTimeSecond < finishTimeFirst)
                        {
                            startTimeSecond = startTimeSecond.Value.AddDays(1);
                        }

                        // A gap lying wholly before lunch starts counts entirely as break and sets
                        // diffMKTurn, so no in-window time is added.
                        if (finishTimeFirst < lunchStart && startTimeSecond <= lunchStart)
                        {
                            worktimeBreakHour = Helper.GetDiffHours(
                                new DateTime(finishTimeFirst.Value.Ticks), new DateTime(startTimeSecond.Value.Ticks));
                            diffMKTurn = true;
                        }
                        // A gap that begins before lunch and ends inside it or later counts the
                        // part before lunch as break, and the in-window part is then measured from
                        // lunch start.
                        if (finishTimeFirst < lunchStart && startTimeSecond > lunchStart)
                        {
                            worktimeBreakHour = Helper.GetDiffHours(
                                new DateTime(finishTimeFirst.Value.Ticks), new DateTime(lunchStart.Value.Ticks));
                            finishTimeFirst = lunchStart;
                        }
                        if (startTimeSecond > lunchEnd && finishTimeFirst < lunchEnd)
                        {
                            worktimeBreakHour2 = Helper.GetDiffHours(
                                new DateTime(lunchEnd.Value.Ticks), new DateTime(startTimeSecond.Value.Ticks));
                            startTimeSecond = lunchEnd;
                        }
                        // A gap lying wholly after lunch ends counts entirely as break and sets
                        // diffMKTurn.
                        if (startTimeSecond > lunchEnd && finishTimeFirst >= lunchEnd)
                        {
                            worktimeBreakHour2 = Helper.GetDiffHours(
                                new DateTime(finishTimeFirst.Value.Ticks), new DateTime(startTimeSecond.Value.Ticks));
                            diffMKTurn = true;
                        }
                        // The in-window time is measured from the first finish to the second
                        // start, after the clipping above. For example, 1130 to 1230 gives 1.0.
                        if (finishTimeFirst < startTimeSecond && !diffMKTurn)
                        {
                            worktime = Helper.GetDiffHours(
                                new DateTime(finishTimeFirst.Value.Ticks), new DateTime(startTimeSecond.Value.Ticks));
                        }
                        // At least 0.5 hours is always added, even when diffMKTurn left the
                        // in-window time at 0. So a 0900-0930 gap gives (0.5+0.5)*60 = 60 minutes.
                        if (worktime < 0.5)
                        {
                            worktime = 0.5;
                        }
                        attendanceExtendedMainRowList[i].WorktimeBreakByMovement =
                            (worktime + worktimeBreakHour + worktimeBreakHour2) * 60;
                        // The break is capped at the span minus 6 hours, in minutes. For rows
                        // 0700-1130 and 1230-1530 the span is 8.5, giving a cap of 150, so the
                        // 60-minute break stands. A span under 6 hours gives a negative cap, and
                        // that cap then replaces the break.
                        diffMKFront = ((diffMKSzun - 6) * 60);
                        if (attendanceExtendedMainRowList[i].WorktimeBreakByMovement > diffMKFront)
                        {
                            attendanceExtendedMainRowList[i].WorktimeBreakByMovement = diffMKFront;
                        }
                    }
                    else
                    {
                        // The three shortenings returned through the ref arguments are added
                        // together and converted to minutes.
                        VTPortal.BLL.Management.WpPlanGenerationManager.StartFinishWorkCorrectPeriod(Helper.StringToTimeNull(attendanceExtendedMainRowList[i].FinishWork), Helper.StringToTimeNull(nextRow.StartWork), ref kezdoRovidites, ref vegzoRovidites, ref munkaidokozRavitas, worktimeParameters, false, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);
                        attendanceExtendedMainRowList[i].WorktimeBreakByMovement = (kezdoRovidites + vegzoRovidites + munkaidokozRavitas) * 60;
                    }                    
                    attendanceExtendedMainRowList[i].FinishWork = nextRow.FinishWork;
                    // After this increment, i points at the merged-away row, so the check below
                    // looks at that row's flag.
                    i++;
                }
                // Merges a run of rows flagged IsKimunkaidoMegad, together with the first
                // unflagged row after it, into the first row of the run. Only the first row's
                // finish time changes.
                if (i < attendanceExtendedMainRowList.Count && attendanceExtendedMainRowList[i].IsKimunkaidoMegad)
                {
                    AttendanceExtendedMainRow mainRow = attendanceExtendedMainRowList[i];
                    if (mainRow.IsKimunkaidoMegad)
                    {
                        int j = 0;
                        // j counts the flagged run from i. For flagged, flagged, unflagged it is
                        // 2, so row i takes the third row's finish and i jumps to 2.
                        for (int k = i; k < attendanceExtendedMainRowList.Count; k++)
                        {
                            if (attendanceExtendedMainRowList[k].IsKimunkaidoMegad)
                            {
                                j++;
                            }
                            else
                            {
                                if (j != 0)
                                {
                                    break;
                                }
                                else
                                {
                                    j = 1;
                                    break;
                                }
                            }
                        }
                        // When the run reaches the end of the list, j is reduced by one so that
                        // i+j points at the last row.
                        if (i + j >= attendanceExtendedMainRowList.Count)
                        {
                            j--;
                        }

                        if (i + j < attendanceExtendedMainRowList.Count)
                        {
                            // When the run ends the list and the last plan finish time, with
                            // colons removed, is later than the last row's finish as a string
                            // comparison, row i takes the plan's finish instead, unless it is
                            // flagged IsKiHivatalos.
                            if (i + j == attendanceExtendedMainRowList.Count - 1 && attendanceExtendedMainRowList[i + j].IsKimunkaidoMegad && m_planValueList != null && m_planValueList.Count > 0 && string.Compare(m_planValueList[m_planValueList.Count - 1].FinishWork.Replace(":", ""), attendanceExtendedMainRowList[i + j].FinishWork) > 0)
                            {
                                //ha utolsó sor és kimunkaidőt számoljuk akkor a munkaidő végénél kisebb , akkor beállítjuk
                                //a befejezési dátumot a forgatókönyvnek megfelelően
                                if (!attendanceExtendedMainRowList[i].IsKiHivatalos)
                                {
                                    attendanceExtendedMainRowList[i].FinishWork = m_planValueList[m_planValueList.Count - 1].FinishWork;
                                }
                            }
                            else
                            {
                                attendanceExtendedMainRowList[i].FinishWork = attendanceExtendedMainRowList[i + j].FinishWork;
                            }
                        }
                        // A j of 0 only happens for a single flagged last row, and in that case
                        // the loop moves on by one row.
                        if (j != 0)
                        {
                            i = i + j;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            // An empty result still produces one default row, so Calculate always has a row to
            // work with.
            if (m_currenAttendanceExtendedMainRowList.Count == 0)
            {
                AttendanceExtendedMainRow addRow = CreateAttendanceExtendedMainRow(overWrite, null);
                addRow.Id = id;
                id++;
                m_currenAttendanceExtendedMainRowList.Add(addRow);
            }            
            Calculate(dayType, diffCalculatedEnt);
            return isPresent;
        }

        /// <summary>
        /// Turns the gap after a union-flagged row (IsKiSzakszervezet) with a movement absence type
        /// into hours for HandleMasterTimeDetailsRow. It handles at most one row, because both
        /// outcomes below return. The gap runs to the next row's start, or to the last plan finish
        /// for the last row. For example, a finish of 1400 and a next start of 1530 gives 1.5.
        /// </summary>
        private void HandleSzakszervezetiAbsenceHour()
        {
            var mainRowStartWork = new DateTime?();
            var planValueRowStartWork = new DateTime?();

            for (int i = 0; i < m_currenAttendanceExtendedMainRowList.Count; i++)
            {
                var attendanceRow = m_currenAttendanceExtendedMainRowList[i];

                // Despite its name, mainRowStartWork holds the row's finish time.
                mainRowStartWork = Helper.StringToTimeNull(attendanceRow.FinishWork);

                // ha még a szakismvezetö idöszakban vagyunk
                if (attendanceRow.IsKiSzakszervezet && !String.IsNullOrWhiteSpace(attendanceRow.AbsenceHoursTypebyMovement))
                {
                    // ha a következö bejegyzés van, akkor megvárjuk abban az esetben is ha nem szakszervezeti
                    if (i + 1 < m_currenAttendanceExtendedMainRowList.Count)
                    {
                        // planValueRowStartWork is never reset, so when neither branch sets it,
                        // the value from an earlier row is reused.
                        planValueRowStartWork = Helper.StringToTimeNull(m_currenAttendanceExtendedMainRowList[i + 1].StartWork);
                    }
                    // ha utolsó bejegyzés és létezik forgatoköñyv akkor vizsgáljuk, hogy hátravan rögzítésre forgatókönyv alapján
                    else if (i + 1 == m_currenAttendanceExtendedMainRowList.Count && m_planValueList != null && m_planValueList.Count > 0)
                    {
                        planValueRowStartWork = Helper.StringToTimeNull(m_planValueList[m_planValueList.Count - 1].FinishWork);
                    }

                    // ha létezik sértékek akkor végezzük a távolság számitását
                    if (mainRowStartWork.HasValue && planValueRowStartWork.HasValue)
                    {
                        // ha a vége kissebb mint a kezdés akkor nincs levonás
                        if (mainRowStartWork.Value.CompareTo(planValueRowStartWork) > 0)
                        {
                            return;
                        }

                        // számitjuk a különbséget pontosán két tizedesjegyig
                        var diffHour = Math.Round(Helper.GetDiffHours(mainRowStartWork, planValueRowStartWork), 2);

                        // ha létezik távolság akkor végezzük el a módositást
                        if (diffHour > 0)
                        {
                            HandleMasterTimeDetailsRow(attendanceRow.AbsenceHoursTypebyMovement, diffHour);
                            return;
                        }
                    }
                }
            }
        }
    }
}
