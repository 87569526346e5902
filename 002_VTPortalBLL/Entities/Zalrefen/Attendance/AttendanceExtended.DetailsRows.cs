/*
 * Builds the main and details rows shown for one extended attendance day, and keeps its stored
 * attendance record in step with absence, break, plan and transfer state. The builders read either
 * the extended payroll rows in m_OpusElofeldExt or a list of plan values. Each builder recreates
 * m_currenAttendanceExtendedMainRowList or m_currenAttendanceExtendedDetailsRowList, so the latest
 * call replaces earlier results. Details rows get a running id passed by ref through the helpers,
 * a Type code picked from the configured absence, duty, standby, overtime, allowance and
 * compensation lookups, and cost centre, unit, plant and Utk codes. SetAbsence and
 * SetWorkTimeBreak fill m_hianyzas and m_munkakSzunet, which CreateAndSaveHwAttendance,
 * SetTransmitted and HandlePlanGenerated then copy into the record. The display properties compute
 * their text once and serve it from a cache afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Management;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        #region Eloöfeld
        /// <summary>
        /// Rebuilds m_currenAttendanceExtendedMainRowList and returns whether the day still needs
        /// calculation. An applied holiday, or a record transmitted at level 3 or above with a real
        /// absence code, yields a single row taken straight from m_hwAttendance and returns false.
        /// Otherwise each included extended row becomes one row with its times, shift split and
        /// compensation hours, and empty rows are pruned at the end.
        /// </summary>
        private bool SetMainRowListByElofeldExt()
        {


            // Starts as true, so the method reports calculation as needed when no extended row
            // carries an absence code, including when there are no rows at all. Each row with an
            // absence code overwrites it, so the last such row decides.
            bool notApprovedAndCalculationNeeded = true;
            m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
            // The two cases are alternatives. An applied holiday needs AbsenceTypeFlag 1, the
            // holiday entitlement code and APPLIED status. The transmitted case needs Transmitted
            // of at least 3 and an absence code that is neither blank nor -1. AbsenceType is
            // trimmed in that case, so it must be non-null then.
            if (((m_hwAttendance.AbsenceTypeFlag == 1 && m_hwAttendance.AbsenceType == m_holidayEntitlement && m_hwAttendance.Status == ((int)AttendanceStatus.APPLIED).ToString()) || (m_hwAttendance.Transmitted >= 3 && ((m_hwAttendance.AbsenceType.Trim() != string.Empty) && m_hwAttendance.AbsenceType.Trim() != "-1"))))
            {
                // The row's user comes from the employee linked to the attendance record, not from
                // m_user as in the per-row path below.
                AttendanceExtendedMainRow mainRow = new AttendanceExtendedMainRow(new User(m_hwAttendance.OpusJogviszonyber.OpusTorzs.VtpUser, m_session, m_culture));
                mainRow.PlanDate = Helper.StringToDate(m_hwAttendance.Day);
                mainRow.AbsenceType = m_hwAttendance.AbsenceType;
                mainRow.AbsenceHour = m_hwAttendance.AbsenceHours;
                mainRow.DayType = m_hwAttendance.DayType;
                mainRow.WorkType = PlanWorkTypeEnum.WORK;
                mainRow.BreakDayShift = m_hwAttendance.WorktimeBreak;
                m_currenAttendanceExtendedMainRowList.Add(mainRow);
                // No calculation is needed, because the stored absence fully describes the day.
                notApprovedAndCalculationNeeded = false;
            }
            else
            {
                foreach (OpusElofeldExt ext in m_OpusElofeldExt)
                {
                    // Rows whose IsNotPreviewCorrectionRecord is true are skipped. Every other row
                    // becomes exactly one main row before pruning.
                    if (!ext.IsNotPreviewCorrectionRecord)
                    {

                        AttendanceExtendedMainRow currentRow = new AttendanceExtendedMainRow(ext, m_planValueList, m_user);


                        // A HiOka code other than blank or -1 marks an absence row. Its times come
                        // from the attendance record's arrival and leaving only when both are
                        // present.
                        if (ext.HiOka.Trim() != "" && ext.HiOka.Trim() != "-1")
                        {
                            // Writing Shared = 0 onto the record also affects later iterations of
                            // this loop: a later base-hour row then takes the summing branch below
                            // instead of the split calculation.
                            m_hwAttendance.Shared = "0";

                            if (m_hwAttendance.ArrivingTime.Trim() != "" && m_hwAttendance.LeavingTime.Trim() != "")
                            {
                                currentRow.StartWork = m_hwAttendance.ArrivingTime;
                                currentRow.FinishWork = m_hwAttendance.LeavingTime;
                                notApprovedAndCalculationNeeded = true;
                            }
                            else if (ext.M1 == 0.0d && ext.M2 == 0.0d && ext.M3 == 0.0d)
                            {
                                notApprovedAndCalculationNeeded = false;
                            }
                            else
                            {
                                notApprovedAndCalculationNeeded = true;
                            }

                            // The absence row takes the attendance record's break whatever its
                            // times.
                            currentRow.BreakDayShift = m_hwAttendance.WorktimeBreak;
                        }
                        else if (m_baseHourPartitionEnabled && ext.MuszakKezd.Trim() != "" && ext.MuszakVege.Trim() != "")
                        {
                            // The buckets are zeroed first because the summing branch adds onto
                            // them.
                            currentRow.DayShift = 0.0;
                            currentRow.SwingShift = 0.0;
                            currentRow.NightShift = 0.0;
                            currentRow.StartWork = ext.MuszakKezd;
                            currentRow.FinishWork = ext.MuszakVege;
                            // Munkaszunet is stored as the break unchanged here, while the split
                            // branch divides it by 60 to compare it with hours.
                            currentRow.BreakDayShift = System.Convert.ToDouble(ext.Munkaszunet);

                            // When the record is not shared, A1, A2 and A3 of every extended row
                            // are added up, correction records included. Each main row built in
                            // this branch therefore carries the same totals. Example: rows with A1
                            // of 4 and 3.5 give DayShift 7.5 on each such row.
                            if (m_hwAttendance.Shared != "1")
                            {
                                foreach (OpusElofeldExt oe in m_OpusElofeldExt)
                                {
                                    currentRow.DayShift += oe.A1;
                                    currentRow.SwingShift += oe.A2;
                                    currentRow.NightShift += oe.A3;
                                }
                            }
                            else
                            {
                                double nm1 = 0, nm2 = 0, nm3 = 0;
                                double ebed = ext.Munkaszunet / 60.0d;

                                VTPortal.BLL.Entities.Zalrefen.PlanGeneration.WorktimeParameters wp = new BLL.Entities.Zalrefen.PlanGeneration.WorktimeParameters();
                                // Fills nm1, nm2 and nm3 through ref from the parsed shift start
                                // and end and the template's DE, DU and EJ division starts. The
                                // results are then used as day, swing and night hours.
                                WpPlanGenerationManager.StartFinishWorkCorrectPeriod(Helper.StringToTimeNull(ext.MuszakKezd), Helper.StringToTimeNull(ext.MuszakVege), ref nm1, ref nm2, ref nm3, wp, false, m_templateRule.HourDivisionStartDE, m_templateRule.HourDivisionStartDU, m_templateRule.HourDivisionStartEJ);

                                // The break is taken from one bucket only: night first, then
                                // swing, then day, and only from a bucket that is positive and
                                // larger than the break. Example: a 30-minute break gives ebed
                                // 0.5; with nm1 8.5 and the others 0, only the day branch applies
                                // and nm1 becomes 8.0. If no bucket exceeds the break, nothing is
                                // deducted.
                                if (nm3 > 0 && nm3 > ebed)
                                {
                                    nm3 = Math.Round(nm3 - ebed, 2);
                                }
                                else if (nm2 > 0 && nm2 > ebed)
                                {
                                    nm2 = Math.Round(nm2 - ebed, 2);
                                }
                                else if (nm1 > 0 && nm1 > ebed)
                                {
                                    nm1 = Math.Round(nm1 - ebed, 2);
                                }
                                currentRow.DayShift = nm1;
                                currentRow.SwingShift = nm2;
                                currentRow.NightShift = nm3;
                            }
                        }
                        // Every row gets the same compensation hours, since GetCompensateHours
                        // scans all extended rows rather than the current one.
                        currentRow.CompensateDayShift = GetCompensateHours();
                        m_currenAttendanceExtendedMainRowList.Add(currentRow);

                    }
                }

                // Pruning removes rows that have no absence code and neither a start nor a finish
                // time. It keeps at least one row, because the count is checked again before every
                // removal.
                if (m_currenAttendanceExtendedMainRowList.Count > 1)
                {

                    // Walking backwards keeps the indices of rows not yet visited stable after
                    // RemoveAt.
                    for (int i = m_currenAttendanceExtendedMainRowList.Count - 1; i >= 0; i--)
                    {
                        if (m_currenAttendanceExtendedMainRowList.Count > 1)
                        {
                            AttendanceExtendedMainRow row = m_currenAttendanceExtendedMainRowList[i];
                            if (row.AbsenceType.Trim() == string.Empty || row.AbsenceType == "-1")
                            {
                                if (string.IsNullOrEmpty(row.StartWork) || row.StartWork.Trim() == string.Empty)
                                {
                                    if (string.IsNullOrEmpty(row.FinishWork) || row.FinishWork.Trim() == string.Empty)
                                    {
                                        m_currenAttendanceExtendedMainRowList.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }

            }

            return notApprovedAndCalculationNeeded;
        }

        /// <summary>
        /// Returns the hours of the first extended row whose compensation code matches DayType, or
        /// 0 when m_compensateParameters is null or nothing matches. Property names come from
        /// EntitlementType: for m2 it compares property M2_JC with DayType and, on a match, returns
        /// M2. EntitlementType must name an existing property pair, and the value property must
        /// hold a double because it is unboxed by a direct cast.
        /// </summary>
        private double GetCompensateHours()
        {
            if (m_compensateParameters != null)
            {
                foreach (OpusElofeldExt elofeldExt in m_OpusElofeldExt)
                {
                    string entitlementCode = elofeldExt.GetType().GetProperty(m_compensateParameters.EntitlementType.ToUpper() + "_JC").GetValue(elofeldExt, null).ToString();
                    if (entitlementCode == m_compensateParameters.DayType)
                    {
                        return (double)elofeldExt.GetType().GetProperty(m_compensateParameters.EntitlementType.ToUpper()).GetValue(elofeldExt, null);
                    }
                }
            }
            return 0.0d;
        }

        /// <summary>
        /// Rebuilds m_currenAttendanceExtendedDetailsRowList from the extended rows whose
        /// IsNotPreviewCorrectionRecord is false. For each such row it adds, in this order, a
        /// base-hour row, up to four rows for M1 to M4 and one overtime row, each only when it has
        /// a value. The three entitlement codes are passed on so SetDetailsRow can mark entitlement
        /// rows.
        /// </summary>
        private void SetDetailsRowListByElofeldExt(string entCalc, string entApp, string entRefuse)
        {

            m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
            // id is passed by ref to every helper, so numbering continues across all extended rows
            // in creation order.
            int id = 1;
            foreach (OpusElofeldExt ext in m_OpusElofeldExt)
            {
                if (!ext.IsNotPreviewCorrectionRecord)
                {
                    // A base-hour row (Type 1) appears only when partitioning is on and A1+A2+A3
                    // is positive. It carries no absence code.
                    if (m_baseHourPartitionEnabled && ((ext.A1 + ext.A2 + ext.A3) > 0))
                    {
                        AttendanceExtendedDetailsRow detailsRow = new AttendanceExtendedDetailsRow();
                        detailsRow.Value1 = ext.A1;
                        detailsRow.Value2 = ext.A2;
                        detailsRow.Value3 = ext.A3;
                        detailsRow.AbsenceType = "";
                        detailsRow.CostCenter = ext.Munkaszam;
                        detailsRow.Unit = ext.EgysegKod;
                        detailsRow.Plant = ext.UzemKod;
                        detailsRow.Utk = ext.UtkKod;
                        detailsRow.Type = 1;
                        detailsRow.Id = id;
                        id++;
                        detailsRow.Id = id;
                        m_currenAttendanceExtendedDetailsRowList.Add(detailsRow);
                    }


                    // Each name selects a value property and, with _JC appended, its code
                    // property, so "M1" reads M1 and M1_JC.
                    SetDetailsRow(ref id, ext, "M1", entCalc, entApp, entRefuse);
                    SetDetailsRow(ref id, ext, "M2", entCalc, entApp, entRefuse);
                    SetDetailsRow(ref id, ext, "M3", entCalc, entApp, entRefuse);
                    SetDetailsRow(ref id, ext, "M4", entCalc, entApp, entRefuse);
                    SetOvertimeDetailsRow(ref id, ext);
                }
            }
        }

        /// <summary>
        /// Produces at most one Type 4 row holding T1, T2 and T3 together. It needs a positive
        /// total and at least one non-blank code, and it stores the code of the last positive
        /// value. Example: T1 of 2 and T3 of 1.5 give Value1 2, Value3 1.5 and AbsenceType equal to
        /// T3_JC. Codes are trimmed, so none of them may be null.
        /// </summary>
        private void SetOvertimeDetailsRow(ref int id, OpusElofeldExt ext)
        {
            double t1 = ext.T1;
            string t1Enttype = ext.T1_JC;
            double t2 = ext.T2;
            string t2Enttype = ext.T2_JC;
            double t3 = ext.T3;
            string t3Enttype = ext.T3_JC;

            if (((t1 + t2 + t3) > 0))
            {
                if (((t1Enttype.Trim() != "" || t2Enttype.Trim() != "") || t3Enttype.Trim() != ""))
                {
                    AttendanceExtendedDetailsRow detailsRow = new AttendanceExtendedDetailsRow();
                    if ((t1 > 0))
                    {
                        detailsRow.Value1 = t1;
                        detailsRow.AbsenceType = t1Enttype;
                    }
                    if ((t2 > 0))
                    {
                        detailsRow.Value2 = t2;
                        detailsRow.AbsenceType = t2Enttype;
                    }
                    if ((t3 > 0))
                    {
                        detailsRow.Value3 = t3;
                        detailsRow.AbsenceType = t3Enttype;
                    }
                    detailsRow.Type = 4;
                    detailsRow.CostCenter = ext.Munkaszam;
                    detailsRow.Unit = ext.EgysegKod;
                    detailsRow.Plant = ext.UzemKod;
                    detailsRow.Utk = ext.UtkKod;
                    detailsRow.Id = id;
                    id++;
                    detailsRow.Id = id;
                    m_currenAttendanceExtendedDetailsRowList.Add(detailsRow);

                }
            }
        }

        /// <summary>
        /// Adds one row for a nonzero value, negative values included, read by reflection from the
        /// property called name and its _JC code. Type is chosen in steps where later matches
        /// override earlier ones: absence 5, else duty 2, else standby 3, else overtime 4; then
        /// allowance sets 6, the compensation day type sets 8 and any of the three entitlement
        /// codes sets 7. Example: a code that is both an absence type and equal to entCalc ends as
        /// Type 7. With no match, Type keeps the new row's default.
        /// </summary>
        private void SetDetailsRow(ref int id, OpusElofeldExt ext, string name, string entCalc, string entApp, string entRefuse)
        {
            // The property must hold a double, because the boxed value is cast directly.
            double t1 = (double)ext.GetType().GetProperty(name.ToUpper()).GetValue(ext, null);
            string t1Enttype = ext.GetType().GetProperty(name.ToUpper() + "_JC").GetValue(ext, null).ToString();


            if ((t1 != 0))
            {
                AttendanceExtendedDetailsRow detailsRow = new AttendanceExtendedDetailsRow();
                detailsRow.Value1 = t1;
                detailsRow.AbsenceType = t1Enttype;
                detailsRow.CostCenter = ext.Munkaszam;
                detailsRow.Plant = ext.UzemKod;
                detailsRow.Utk = ext.UtkKod;
                detailsRow.Unit = ext.EgysegKod;
                detailsRow.Id = id;
                id = id + 1;
                if (m_absenceTypeList.ContainsKey(t1Enttype))
                {
                    detailsRow.Type = 5;
                }
                else if (m_dutyTypeList.ContainsKey(t1Enttype))
                {
                    detailsRow.Type = 2;
                }
                else if (m_standbyTypeList.ContainsKey(t1Enttype))
                {
                    detailsRow.Type = 3;
                }
                else if (m_overtimeParameters.ContainsKey(t1Enttype))
                    detailsRow.Type = 4;

                if (m_allowanceParameters.ContainsKey(t1Enttype))
                {
                    detailsRow.Type = 6;
                }
                if (m_compensateParameters.DayType == t1Enttype)
                {
                    detailsRow.Type = 8;
                }
                if (entCalc == t1Enttype || entApp == t1Enttype || entRefuse == t1Enttype)
                {
                    detailsRow.Type = 7;
                }
                detailsRow.Id = id;
                m_currenAttendanceExtendedDetailsRowList.Add(detailsRow);
            }
        }

        /// <summary>
        /// Adds a compensation row (Type 8) when the plan value's day, swing and night compensation
        /// hours total more than zero. The sum goes into Value1 and compEnt becomes the code.
        /// Example: 2, 0 and 1.5 give Value1 3.5. It reads id without advancing it; the caller
        /// advances id when this returns true.
        /// </summary>
        private bool SetLedolgozasDetailsRow(PlanValue pv, ref int id, string compEnt)
        {


            double cDay = pv.CompensateDayShift;
            double cSwing = pv.CompensateSwingShift;
            double cNight = pv.CompensateNightShift;
            if (((cDay + cSwing) + cNight) > 0)
            {
                AttendanceExtendedDetailsRow ledolgozasRow = new AttendanceExtendedDetailsRow();
                ledolgozasRow.CostCenter = m_costCenter;
                ledolgozasRow.Unit = m_unit;
                ledolgozasRow.Utk = m_utk;
                ledolgozasRow.Plant = m_plant;
                ledolgozasRow.AbsenceType = "";

                ledolgozasRow.Id = id;

                ledolgozasRow.Value1 = cDay + cSwing + cNight;
                ledolgozasRow.AbsenceType = compEnt;
                ledolgozasRow.Type = 8;
                m_currenAttendanceExtendedDetailsRowList.Add(ledolgozasRow);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds at most one overtime row for a plan value and returns whether it did. Day, then
        /// swing, then night overtime is tried. The first nonzero value for which
        /// GetOvertimeDetailsRowByType finds a parameter wins, and its row still receives all three
        /// overtime values. When no parameter is found for a nonzero value, the next value is
        /// tried.
        /// </summary>
        private bool SetOvertimeDetailsRow(PlanValue pv, ref int id)
        {
            // This default code stays when the day type is MU or no entry of
            // m_overtimeByDayTypeList matches the day type. Otherwise the first matching entry's
            // entitlement replaces it.
            string OvertypeEntitlement = "9999";
            if ((pv.DayType != "MU"))
            {
                foreach (AbsenceParameters param in m_overtimeByDayTypeList)
                {
                    if ((param.DayType == pv.DayType))
                    {
                        OvertypeEntitlement = param.EntitlementType;
                        break;
                    }
                }
            }
            if (pv.OvertimeDayShift != 0)
            {
                AttendanceExtendedDetailsRow oTRow = GetOvertimeDetailsRowByType("T1", pv.OvertimeDayShift, ref id);
                if (oTRow != null)
                {
                    oTRow.Value1 = pv.OvertimeDayShift;
                    oTRow.Value2 = pv.OvertimeSwingShift;
                    oTRow.Value3 = pv.OvertimeNightShift;
                    oTRow.CostCenter = m_costCenter;
                    oTRow.Unit = m_unit;
                    oTRow.Utk = m_utk;
                    oTRow.Plant = m_plant;
                    // On MU days the row keeps the key of the matched overtime parameter as its
                    // code. Other days get the code chosen by day type.
                    if (pv.DayType != "MU")
                    {
                        oTRow.AbsenceType = OvertypeEntitlement;
                    }
                    m_currenAttendanceExtendedDetailsRowList.Add(oTRow);
                    return true;
                }
            }
            if (pv.OvertimeSwingShift != 0)
            {
                AttendanceExtendedDetailsRow oTRow = GetOvertimeDetailsRowByType("T2", pv.OvertimeSwingShift, ref id);
                if (oTRow != null)
                {
                    oTRow.Value1 = pv.OvertimeDayShift;
                    oTRow.Value2 = pv.OvertimeSwingShift;
                    oTRow.Value3 = pv.OvertimeNightShift;
                    oTRow.CostCenter = m_costCenter;
                    oTRow.Unit = m_unit;
                    oTRow.Utk = m_utk;
                    oTRow.Plant = m_plant;
                    if (pv.DayType != "MU")
                    {
                        oTRow.AbsenceType = OvertypeEntitlement;
                    }
                    m_currenAttendanceExtendedDetailsRowList.Add(oTRow);
                    return true;
                }
            }
            if (pv.OvertimeNightShift != 0)
            {
                AttendanceExtendedDetailsRow oTRow = GetOvertimeDetailsRowByType("T3", pv.OvertimeNightShift, ref id);
                if (oTRow != null)
                {
                    oTRow.Value1 = pv.OvertimeDayShift;
                    oTRow.Value2 = pv.OvertimeSwingShift;
                    oTRow.Value3 = pv.OvertimeNightShift;
                    oTRow.CostCenter = m_costCenter;
                    oTRow.Unit = m_unit;
                    oTRow.Utk = m_utk;
                    oTRow.Plant = m_plant;
                    if (pv.DayType != "MU")
                    {
                        oTRow.AbsenceType = OvertypeEntitlement;
                    }
                    m_currenAttendanceExtendedDetailsRowList.Add(oTRow);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the stored working-hour value as text, or "8" when m_opusFolyJar is null.
        /// HandlePlanGenerated uses the same 8-hour default.
        /// </summary>
        public string GetWorkingHourFolyjar()
        {
            if (m_opusFolyJar != null)
            {
                return m_opusFolyJar.Ertek.ToString();
            }
            return "8";
        }

        /// <summary>
        /// Scans m_overtimeParameters in enumeration order, skipping the -1 key, for the first
        /// entry whose EntitlementType contains T as a substring. It returns a new Type 4 row with
        /// that key as code and value in Value1, and advances id. When nothing matches it returns
        /// null and leaves id untouched.
        /// </summary>
        private AttendanceExtendedDetailsRow GetOvertimeDetailsRowByType(string T, double value, ref int id)
        {
            foreach (KeyValuePair<string, AbsenceParameters> kvp in m_overtimeParameters)
            {
                if (kvp.Key != "-1")
                {
                    if (kvp.Value.EntitlementType.Contains(T))
                    {
                        AttendanceExtendedDetailsRow oTRow = new AttendanceExtendedDetailsRow();
                        oTRow.AbsenceType = kvp.Key;
                        oTRow.Value1 = value;
                        oTRow.Type = 4;
                        oTRow.Id = id;
                        oTRow.CostCenter = m_costCenter;
                        id++;
                        return oTRow;
                    }
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Rebuilds the details rows from plan values, with ids starting at 1. Work and mission
        /// values produce a Type 1 row followed by optional overtime and compensation rows.
        /// Standby, instant laboring and absence values each produce one row whose Value1 is the
        /// rounded hour span between start and finish.
        /// </summary>
        private void SetDetailsRowList(string compEnt, IList<PlanValue> planValueList)
        {
            m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
            int id = 1;
            foreach (PlanValue pv in planValueList)
            {
                // SZABI plan values produce no details row at all.
                if (pv.WorkType != (int)PlanWorkTypeEnum.SZABI)
                {
                    AttendanceExtendedDetailsRow detailsRow = new AttendanceExtendedDetailsRow();
                    detailsRow.CostCenter = m_costCenter;
                    detailsRow.Unit = m_unit;
                    detailsRow.Utk = m_utk;
                    detailsRow.Plant = m_plant;
                    // When Parameter.IsNegyesBontasTransferVisible() holds, each non-blank cost
                    // centre, unit, Utk or plant code on the plan value replaces the
                    // attendance-level default independently of the others.
                    if (Parameter.IsNegyesBontasTransferVisible())
                    {
                        if (!string.IsNullOrEmpty(pv.Munkaszam) && pv.Munkaszam.Trim() != string.Empty)
                        {  //Ha tervből negyes bontást fog atadni
                            detailsRow.CostCenter = pv.Munkaszam;
                        }
                        if (!string.IsNullOrEmpty(pv.UnitCode) && pv.UnitCode.Trim() != string.Empty)
                        {
                            detailsRow.Unit = pv.UnitCode;
                        }
                        if (!string.IsNullOrEmpty(pv.UtkCode) && pv.UtkCode.Trim() != string.Empty)
                        {
                            detailsRow.Utk = pv.UtkCode;
                        }

                        if (!string.IsNullOrEmpty(pv.PlantCode) && pv.PlantCode.Trim() != string.Empty)
                        {
                            detailsRow.Plant = pv.PlantCode;
                        }
                    }
                    detailsRow.AbsenceType = "";
                    detailsRow.Id = id;
                    // A work type not listed in the switch leaves Type and the values unset, but
                    // the row is still added after the switch.
                    switch ((PlanWorkTypeEnum)pv.WorkType)
                    {
                        case PlanWorkTypeEnum.WORK:
                        case PlanWorkTypeEnum.MISSION:
                            detailsRow.Type = 1;
                            detailsRow.Value1 = pv.DayShift;
                            detailsRow.Value2 = pv.SwingShift;
                            detailsRow.Value3 = pv.NightShift;
                            detailsRow.AbsenceType = pv.AbsenceType;
                            m_currenAttendanceExtendedDetailsRowList.Add(detailsRow);
                            id++;
                            // id is advanced once inside GetOvertimeDetailsRowByType and once more
                            // here when the overtime row was added.
                            if (this.SetOvertimeDetailsRow(pv, ref id))
                            {
                                id++;
                            }
                            if (this.SetLedolgozasDetailsRow(pv, ref id, compEnt))
                            {
                                id++;
                            }
                            // continue skips the common Add after the switch, which would
                            // otherwise add the Type 1 row a second time.
                            continue;
                        case PlanWorkTypeEnum.STANDBY:
                            detailsRow.Type = 2;
                            // Math.Round uses banker's rounding by default: a span of 7.5 hours
                            // gives 8, and 6.5 gives 6.
                            detailsRow.Value1 = Math.Round(Helper.GetDiffHours(Helper.StringToTime(pv.StartWork), Helper.StringToTime(pv.FinishWork)));
                            detailsRow.AbsenceType = pv.AbsenceType;
                            break;
                        case PlanWorkTypeEnum.INSTANTLABORING:
                            detailsRow.Type = 3;
                            detailsRow.Value1 = Math.Round(Helper.GetDiffHours(Helper.StringToTime(pv.StartWork), Helper.StringToTime(pv.FinishWork)));
                            detailsRow.AbsenceType = pv.AbsenceType;
                            break;

                        // Absence rows keep the empty absence code set before the switch.
                        case PlanWorkTypeEnum.ABSENCE:
                            detailsRow.Type = 5;
                            detailsRow.Value1 = Math.Round(Helper.GetDiffHours(Helper.StringToTime(pv.StartWork), Helper.StringToTime(pv.FinishWork)));
                            break;
                    }
                    m_currenAttendanceExtendedDetailsRowList.Add(detailsRow);
                    id++;
                }
            }
        }

        /// <summary>
        /// Sets m_hianyzas and AbsenceTypeFlag from three sources in priority order. First comes a
        /// payroll absence record on an MU day, then an applied or after-applied holiday, then the
        /// attendance record's own code. ManualFixed record types take the payroll HiOka, while
        /// OriginalFixed types take the attendance code. A resulting holiday entitlement in the
        /// first branch, and the applied holiday in the second, mark the day as an approved
        /// holiday.
        /// </summary>
        private void SetAbsence(HwAttendance hwAttendance)
        {
            if (m_opusBerHianyzas != null && m_napJellege == NapJellege.MU)
            {
                if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ManualFixedByCreator || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ManualFixedByUser)
                {
                    AbsenceTypeFlag = AttendanceTypeFlag.Manual;
                    m_hianyzas = m_opusBerHianyzas.HiOka;
                }
                else if (m_hwAttendance != null && (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByCreator || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByUser))
                {
                    m_hianyzas = hwAttendance.AbsenceType;
                    // A -1 code is still copied, but it does not switch the flag to Manual.
                    if (m_hianyzas != "-1")
                    {
                        AbsenceTypeFlag = AttendanceTypeFlag.Manual;
                    }
                }
                // This check also runs when neither record-type case matched, and then compares
                // whatever m_hianyzas already held.
                if (m_hianyzas == m_holidayEntitlement)
                {
                    m_isApprovedHoliday = true;
                    AbsenceTypeFlag = AttendanceTypeFlag.Manual;
                }
            }
            else if (m_hwHoliday != null && ((m_hwHoliday.HolidayStatus == ((int)HolidayStatusEnum.APPLIED).ToString()) || (m_hwHoliday.HolidayStatus == ((int)HolidayStatusEnum.APPLIEDAFTER).ToString())))
            {
                // An applied holiday sets the absence only on MU days with an OriginalFixed record
                // type.
                if (m_napJellege == NapJellege.MU && (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByCreator || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByUser))
                {
                    m_hianyzas = m_holidayEntitlement;
                    AbsenceTypeFlag = AttendanceTypeFlag.Manual;
                    m_isApprovedHoliday = true;
                }
            }
            else
            {
                // Blank, single-space and -1 codes are ignored. A real code is taken only on MU
                // days with an OriginalFixed record type.
                if (m_hwAttendance != null && !hwAttendance.AbsenceType.Equals("-1") &&
                    !String.IsNullOrEmpty(hwAttendance.AbsenceType) && !String.IsNullOrEmpty(hwAttendance.AbsenceType) && !hwAttendance.AbsenceType.Equals(" "))
                {
                    if (m_napJellege == NapJellege.MU)
                    {
                        if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByCreator || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByUser)
                        {
                            m_hianyzas = hwAttendance.AbsenceType;
                            AbsenceTypeFlag = AttendanceTypeFlag.Manual;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Picks the break: the stored attendance record's value when a record exists, otherwise
        /// the user group's break on MU days and 0 on other days.
        /// </summary>
        private void SetWorkTimeBreak(VtpUserGroup userGroup)
        {
            if (m_hwAttendance != null)
            {
                m_munkakSzunet = m_hwAttendance.WorktimeBreak;
            }
            else
            {
                if (m_napJellege == NapJellege.MU)
                {
                    m_munkakSzunet = userGroup.WorkTimeBreak;
                }
                else
                {
                    m_munkakSzunet = 0;
                }
            }
        }

        /// <summary>
        /// Builds a JogviszonyBer from the session, the employment record and the three Akod
        /// parameter sets, and returns its MuszakrendId.
        /// </summary>
        public string GetMuszakrendId(AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            JogviszonyBer jvb = new JogviszonyBer(m_session, m_opusJogviszonyber, munkaidoAkod, muszakrendAkod, specialisAkod);
            if (jvb != null)
            {
                return jvb.MuszakrendId;
            }
            return " ";
        }
        /// <summary>
        /// Creates and saves an attendance record only when none exists yet; an existing record is
        /// left untouched. It copies m_hianyzas, m_munkakSzunet and m_isApprovedHoliday, which
        /// SetAbsence and SetWorkTimeBreak write, so those must run first for the new record to
        /// reflect them.
        /// </summary>
        private void CreateAndSaveHwAttendance(OpusNaptar opusNaptar, OpusJogviszonyber opusJogviszonyber, VtpUserGroup userGroup, String loggedUserId)
        {
            if (this.m_hwAttendance == null)
            {
                m_hwAttendance = new HwAttendance();
                this.m_hasHwAttendance = true;
                this.m_hwAttendance.Day = opusNaptar.Datum;
                this.m_hwAttendance.DayType = this.m_napJellege.ToString();
                this.m_hwAttendance.OpusJogviszonyber = opusJogviszonyber;
                this.m_hwAttendance.AbsenceType = this.m_hianyzas.ToString();
                // A null cost centre is stored as a single space.
                this.m_hwAttendance.CostCentre = this.m_costCenter == null ? " " : this.m_costCenter;
                m_hwAttendance.Plant = m_hwAttendance.OpusJogviszonyber.UzemKod;
                this.m_hwAttendance.WorktimeFrame = userGroup.Shift.ToString();
                // Each time is written only when it has a value, so missing ones keep the new
                // record's defaults.
                if (this.m_erkezes.HasValue)
                {
                    this.m_hwAttendance.ArrivingTime = Helper.TimeToString6(this.m_erkezes.Value);
                }
                if (this.m_tavozas.HasValue)
                {
                    this.m_hwAttendance.LeavingTime = Helper.TimeToString6(this.m_tavozas.Value);
                }
                if (this.m_erkezesTerv.HasValue)
                {
                    this.m_hwAttendance.ArrivePlanned = Helper.TimeToString6(this.m_erkezesTerv.Value);
                }
                if (this.m_tavozasTerv.HasValue)
                {
                    this.m_hwAttendance.LeavePlanned = Helper.TimeToString6(this.m_tavozasTerv.Value);
                }
                // The break is stored only when both arrival and leaving are known.
                if (this.m_erkezes.HasValue && this.m_tavozas.HasValue)
                {
                    this.m_hwAttendance.WorktimeBreak = m_munkakSzunet;
                }
                if (this.m_isApprovedHoliday)
                {
                    this.m_hwAttendance.Status = ((int)AttendanceStatus.APPLIED).ToString();
                }

                Save(loggedUserId, m_absenceParameters);
            }
        }
        /// <summary>
        /// Updates the transfer state and copies the absence code into the attendance record,
        /// raising saveRequired whenever something changed. It never resets saveRequired, so the
        /// caller can collect changes across several steps. Jovahagyva is set only when the
        /// transfer value changes and isApproved is true. m_hwAttendance must exist.
        /// </summary>
        private void SetTransmitted(ref bool saveRequired, TransmittedEnum transmitted, bool isApproved)
        {
            if (this.Atadva != (int)transmitted)
            {
                this.Atadva = (int)transmitted;
                if (isApproved)
                {
                    this.Jovahagyva = true;
                }
                saveRequired = true;
            }
            // A differing absence code replaces the stored one and turns the record into an
            // applied manual entry with Correction 0.
            if (this.m_hianyzas != this.m_hwAttendance.AbsenceType)
            {
                this.m_hwAttendance.AbsenceType = this.m_hianyzas;
                this.m_hwAttendance.Correction = 0;
                this.m_hwAttendance.Status = ((int)AttendanceStatus.APPLIED).ToString();
                this.m_hwAttendance.AbsenceTypeFlag = (int)AttendanceTypeFlag.Manual;
                saveRequired = true;
            }
        }

        /// <summary>
        /// Maps the absence record type to a transfer action. Both ManualFixed types call
        /// SetTransmitted as approved, each with its own transfer value. OriginalFixedByCreator
        /// reverts a record currently applied manually by creator or by user. OriginalFixedByUser
        /// changes nothing.
        /// </summary>
        private void SetTransmittedByRecordingType(ref bool saveRequired, DateTime opusTarghyoFirstDay)
        {
            if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ManualFixedByCreator)
            {
                this.SetTransmitted(ref saveRequired, TransmittedEnum.OPUSCALCULATED_AND_APPLIEDBYCREATOR, true);
            }
            else if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.ManualFixedByUser)
            {
                this.SetTransmitted(ref saveRequired, TransmittedEnum.OPUSCALCULATED_AND_APPLIEDBYUSER, true);
            }
            else if (m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.OriginalFixedByCreator)
            {
                // Example: with Atadva at OPUSCALCULATED_AND_APPLIEDBYUSER, the record ends with
                // Transmitted at OPUSCALCULATED_AND_APPLIEDBYCREATOR, flag Original and code -1.
                if (this.Atadva == (int)TransmittedEnum.OPUSCALCULATED_AND_APPLIEDBYUSER || this.Atadva == (int)TransmittedEnum.OPUSCALCULATED_AND_APPLIEDBYCREATOR)
                {
                    m_hwAttendance.Status = ((int)AttendanceStatus.APPLIED).ToString();
                    m_hwAttendance.AbsenceTypeFlag = (int)AttendanceTypeFlag.Original;
                    m_hwAttendance.AbsenceType = "-1";
                    m_hwAttendance.Transmitted = (int)TransmittedEnum.OPUSCALCULATED_AND_APPLIEDBYCREATOR;
                    saveRequired = true;
                }
            }
        }

        /// <summary>
        /// Fills the planned arrival and leaving on the attendance record and marks it as
        /// plan-generated; m_hwAttendance must exist. On MU days leaving is arrival plus the fixed
        /// working hours plus the break in minutes. Other days get a single space for both.
        /// </summary>
        private void HandlePlanGenerated(VtpUserGroup userGroup)
        {
            if (this.NapJellege == NapJellege.MU)
            {
                String erkezesTerv = "090000";
                // These defaults apply when the user group or m_opusFolyJar supply nothing. The
                // break default is always replaced by the group's value.
                double rogziteottMunkaora = 8;
                int munkakSzunet = 60;
                if ((userGroup.ArrivePlanned != null && userGroup.ArrivePlanned.Trim() != String.Empty))
                {
                    erkezesTerv = userGroup.ArrivePlanned;
                }
                munkakSzunet = userGroup.WorkTimeBreak;
                if (m_opusFolyJar != null)
                {
                    // An exception while reading Ertek is swallowed, and the 8-hour default stays.
                    try
                    {
                        rogziteottMunkaora = this.m_opusFolyJar.Ertek;
                    }
                    catch
                    {
                    }
                }
                this.m_hwAttendance.ArrivePlanned = erkezesTerv;
                DateTime tavozasTerv = Helper.StringToTime(erkezesTerv);
                // Example: 8 hours and a 60-minute break put leaving 9 hours after arrival; 7.5
                // hours and a 30-minute break put it 8 hours after.
                tavozasTerv = tavozasTerv.AddHours(rogziteottMunkaora).AddMinutes((double)munkakSzunet);
                this.m_hwAttendance.LeavePlanned = Helper.TimeToString6(tavozasTerv);
            }
            else
            {
                this.m_hwAttendance.ArrivePlanned = " ";
                this.m_hwAttendance.LeavePlanned = " ";
            }
            // PlanGenerated is set on both paths, non-MU days included.
            this.m_hwAttendance.PlanGenerated = 1;
        }

        #region Properties

        ///<summary>
        ///Ledolgozott óra: készenlét kivételével: (munkaidő vége - munkaidő kezdet) - munkaközi szünet
        ///Készenlétnél: Hétvégén és ünnepnapon: készenlét idő * 1,5
        ///</summary>
        public double LedolgozottOra
        {
            // Calculates once through CalculateWorkingHours, then returns the cached value on
            // later reads.
            get
            {
                if(!m_isLedolgozottOraCached)
                {
                    m_ledolgozottOraCache = CalculateWorkingHours();
                    m_isLedolgozottOraCached = true;
                }

                return m_ledolgozottOraCache;
            }
            // The setter writes the cache but not m_isLedolgozottOraCached. If no get has run yet,
            // the next get therefore recomputes and replaces the set value.
            set //needed for serialization
            {
                this.m_ledolgozottOraCache = value;
            }
        }
        ///<summary>
        ///Érkezés megjelenítése
        ///</summary>
        public string ErkezesDisplay
        {
            get
            {
                if(!m_isErkezesDisplayCached)
                {
                    // The flag is set before computing, so a failed loop leaves its partial text
                    // cached. Once set, the cached text is returned even if the underlying fields
                    // change.
                    m_isErkezesDisplayCached = true;

                    // For non-assignment days with extended rows, each row with
                    // IsNotPreviewCorrectionRecord false and a shift start adds one line ending in
                    // a newline. A parse failure returns the lines built so far.
                    if(!m_isAssignment && (this.m_OpusElofeldExt != null) && (this.m_OpusElofeldExt.Count > 0))
                    {
                        m_erkezesDisplayCache = "";
                        try
                        {
                            foreach(OpusElofeldExt row in this.m_OpusElofeldExt)
                            {
                                if(!row.IsNotPreviewCorrectionRecord && row.MuszakKezd.Trim() != "")
                                {
                                    m_erkezesDisplayCache += Helper.TimeToStringDisplay4(Helper.StringToTime(row.MuszakKezd)) + "\n";
                                }
                            }
                            return m_erkezesDisplayCache;
                        }
                        catch(Exception)
                        {
                            return m_erkezesDisplayCache;
                        }
                    }
                    else
                    {
                        // Otherwise an arrival shows only on MU days with code -1, meaning no
                        // absence. Every other case caches an empty string.
                        if(this.m_hianyzas == "-1" && m_erkezes.HasValue)
                        {
                            if(m_napJellege == NapJellege.MU)
                            {
                                m_erkezesDisplayCache = Helper.TimeToStringDisplay(m_erkezes.Value);
                                return m_erkezesDisplayCache;
                            }
                            else
                            {
                                m_erkezesDisplayCache = string.Empty;
                                return m_erkezesDisplayCache;
                            }
                        }
                        m_erkezesDisplayCache = string.Empty;
                        return m_erkezesDisplayCache;
                    }
                }

                return m_erkezesDisplayCache;
            }
        }

        ///<summary>
        ///Terv erkezeseinek megjelenítése
        ///</summary>
        public string ErkezesTervDisplay
        {
            get
            {
                // Computed only outside a summary row and when an assignment exists. Otherwise a
                // single space is returned each time, without caching.
                if (!this.m_isSummaryAttendance && m_isAssignmentExist)
                {
                    if (!m_isErkezesTervDisplayCached)
                    {
                        m_isErkezesTervDisplayCached = true;

                        // The text starts with a single space and gets one line for each plan
                        // value that is work or mission with Status 1.
                        if (m_planValueList != null && m_planValueList.Count > 0)
                        {
                            m_erkezesTervDisplayCache = " ";
                            try
                            {
                                foreach (Entities.Zalrefen.PlanValue row in m_planValueList)
                                {
                                    if ((row.WorkType == (int)PlanWorkTypeEnum.WORK || row.WorkType == (int)PlanWorkTypeEnum.MISSION)
                                        && row.Status == "1")
                                    {
                                        m_erkezesTervDisplayCache += row.StartWorkDisplay + "\n";
                                    }
                                }
                                return m_erkezesTervDisplayCache;
                            }
                            catch (Exception)
                            {
                                return m_erkezesTervDisplayCache;
                            }

                        }
                        else if (this.m_hianyzas == "-1" && m_erkezesTerv.HasValue)
                        {
                            if (m_napJellege == NapJellege.MU)
                            {
                                m_erkezesTervDisplayCache = Helper.TimeToStringDisplay(m_erkezesTerv.Value);
                                return m_erkezesTervDisplayCache;
                            }
                            else
                            {
                                m_erkezesTervDisplayCache = " ";
                                return m_erkezesTervDisplayCache;
                            }
                        }
                        else
                        {
                            m_erkezesTervDisplayCache = " ";
                            return m_erkezesTervDisplayCache;
                        }
                    }
                    else
                    {
                        return m_erkezesTervDisplayCache;
                    }
                }
                else
                {
                    return " ";
                }
            }
        }


        ///<summary>
        ///Távozás megjelenítése
        ///</summary>
        public string TavozasDisplay
        {
            get
            {
                if(!m_isTavozasDisplayCached)
                {
                    m_isTavozasDisplayCached = true;

                    // Mirrors ErkezesDisplay using shift ends, except that the multi-row text
                    // starts from a single space rather than empty.
                    if(!m_isAssignment && (this.m_OpusElofeldExt != null) && (this.m_OpusElofeldExt.Count > 0))
                    {
                        m_tavozasDisplayCache = " ";
                        try
                        {
                            foreach(OpusElofeldExt row in this.m_OpusElofeldExt)
                            {
                                if(!row.IsNotPreviewCorrectionRecord && row.MuszakVege.Trim() != "")
                                {
                                    m_tavozasDisplayCache += Helper.TimeToStringDisplay4(Helper.StringToTime(row.MuszakVege)) + "\n";
                                }
                            }
                            return m_tavozasDisplayCache;
                        }
                        catch(Exception)
                        {
                            return m_tavozasDisplayCache;
                        }
                    }
                    else
                    {
                        // Leaving shows only on MU days with code -1 and a known leaving time.
                        // Every other case caches an empty string.
                        if(m_hianyzas == "-1" && m_tavozas.HasValue)
                        {
                            if(m_napJellege == NapJellege.MU)
                            {
                                m_tavozasDisplayCache = Helper.TimeToStringDisplay(m_tavozas.Value);
                                return m_tavozasDisplayCache;
                            }
                            else
                            {
                                m_tavozasDisplayCache = string.Empty;
                                return m_tavozasDisplayCache;
                            }
                        }
                        m_tavozasDisplayCache = "";
                        return m_tavozasDisplayCache;
                    }
                }

                return m_tavozasDisplayCache;
            }
        }
        #endregion
    }
}
