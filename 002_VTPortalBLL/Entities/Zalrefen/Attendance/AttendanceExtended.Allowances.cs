/*
 * Keeps the list of extended detail rows for one attendance up to date and works out the hour
 * figures that go into those rows. Each detail row holds three hour values (Value1 to Value3), a
 * type, an absence or entitlement code and four dimensions: cost center, unit, Utk and plant.
 * MergeAllowance is the main write path: it compares the requested values with the matching rows
 * already in m_currenAttendanceExtendedDetailsRowList, uses BringItToZero to move negative
 * differences onto positive slots, and then edits, flags for deletion or appends rows. Rows are
 * never removed from the list here; deletion is only marked through IsDelete.
 * HandleMasterTimeDetailsRow and HandleShiftAllowanceDetectionDetailsRow append rows directly,
 * while the remaining methods derive time figures from the template rule, the plan values and the
 * main rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities.Zalrefen.ShiftDetection;
using System.Data;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public partial class AttendanceExtended
    {
        /// <summary>
        /// Rebalances three hour slots in place so that a negative slot is paid off from the
        /// positive ones while their sum stays the same. For example, a=-2, b=5, c=1 gives a=0,
        /// b=3, c=1. The method recurses with the parameters rotated, and because every argument is
        /// passed by ref, whichever slot sits first is the one being covered. It gives up and
        /// leaves the values untouched when the total, remain included, is negative.
        /// </summary>
        public void BringItToZero(ref double a, ref double b, ref double c, ref double remain)
        {
            //Ha mindegyik értéke nagyobb, mint amennyi be kell hozni,
            //akkor nincs mit tenni. Visszatérünk a maradékkal, ami nullázódott.
            if (a >= 0 && b >= 0 && c >= 0 && remain == 0)
                return;

            //Ha összeadva negatív valamelyik oldal, akkor nem tudjuk nullázni.
            if (a + b + c + remain < 0)
                return;

            // a is the slot to cover: the pending remain is added to it first, then b is tried as
            // the donor.
            if (a < 0)
            {
                // After this addition a holds the full shortfall that b (and, failing that, c)
                // must absorb.
                a = a + remain;

                if (b > 0)
                {
                    if (b + a >= 0) //B oldalból kivéve a-t is nem lesz negatív
                    {
                        if (b + a == 0)
                        {
                            // Exact cancellation: both slots end at zero and nothing further is
                            // needed.
                            b = a = 0;
                            return;
                        }

                        // In this branch a+b is already non-negative, so remain is cleared before
                        // b takes over a's deficit.
                        if (a + b >= 0)
                            remain = 0;
                        else
                            remain = remain + (a + b);
                        // b absorbs the deficit and a is settled, so the sum a+b+c is unchanged.
                        b = b + a;
                        a = 0;
                        if (remain < 0)
                            BringItToZero(ref b, ref c, ref a, ref remain);
                    }
                    else //B nem fedezi, kell kivenni C-ből is, azaz egyszerű eset.
                    {
                        // b covers only part of the deficit, so b is emptied into a and the rest
                        // is taken from c. For example, a=-6, b=4, c=5 becomes a=-2, b=0, and the
                        // recursive call then leaves c=3, a=0.
                        a = a + b;
                        b = 0;
                        remain = 0;
                        BringItToZero(ref a, ref c, ref b, ref remain);
                    }
                }
                else//Ha a második oldal nem pozitív,
                {
                    // b is zero or negative and cannot donate, so c is moved into the donor
                    // position and b into the third position.
                    BringItToZero(ref a, ref c, ref b, ref remain);
                }
            }
            else
            {
                // a needs nothing, so whichever of b or c is negative (b first) is rotated into
                // the first position.
                if (b < 0)
                    BringItToZero(ref b, ref c, ref a, ref remain);
                else if (c < 0)
                    BringItToZero(ref c, ref a, ref b, ref remain);
            }
        }

        /// <summary>
        /// Reconciles the requested values V1..V3 for a type and absence code with the rows already
        /// stored, and returns V1+V2+V3. The Value1-only folding keeps that sum unchanged, so on
        /// every path the result equals the requested total. Only the differences between the
        /// request and the existing sums are applied, either to one surviving row or to a newly
        /// appended row. For example, a stored row (3,0,0) with the current dimensions and a
        /// request (5,0,0) gives a delta (2,0,0), and the row becomes (5,0,0).
        /// </summary>
        public double MergeAllowance(AttendanceExtendedTypeEnum type, string absence, double V1, double V2, double V3)
        {
            // The row that will receive the change. It is chosen from the matches, or created when
            // nothing matches.
            AttendanceExtendedDetailsRow toModify = null;
            double sourceV1 = 0,
                    sourceV2 = 0,
                    sourceV3 = 0;
            bool findSimilarRuleForURE = false;
            bool findOtherRule = false;
            if (m_currenAttendanceExtendedDetailsRowList != null)
            {
                // A row matches when it is not deleted, has the same type, and either has the
                // requested absence code or no absence code at all.
                foreach (AttendanceExtendedDetailsRow element in m_currenAttendanceExtendedDetailsRowList.Where(w => !w.IsDelete && w.Type == (int)type && (String.IsNullOrWhiteSpace(w.AbsenceType) || w.AbsenceType == absence)))
                {
                    findOtherRule = true;
                    // The dimensions are the ones currently set on this attendance (CostCenter,
                    // EgysegKod, UtkKod, UzemKod).
                    bool elementHasSameDimensions = element.CostCenter == CostCenter && element.Unit == EgysegKod && element.Utk == UtkKod && element.Plant == UzemKod;
                    if (toModify == null)
                    {
                        if (elementHasSameDimensions)
                        {
                            // Records that a row with the current dimensions exists; the
                            // positive-delta branch later merges into that row instead of adding a
                            // new one.
                            findSimilarRuleForURE = true;
                            toModify = element;
                        }
                    }
                    else
                    {
                        if (elementHasSameDimensions)
                        {
                            // Any further matching row with the current dimensions is flagged
                            // deleted. Its values still go into the source sums below, so the
                            // surviving row can take over their total.
                            element.IsDelete = true;
                        }
                    }

                    sourceV1 += element.Value1;
                    sourceV2 += element.Value2;
                    sourceV3 += element.Value3;
                }

                // There are matches, but none has the current dimensions, so the matching row with
                // the highest Id becomes the target.
                if (findOtherRule && toModify == null)
                    toModify = m_currenAttendanceExtendedDetailsRowList.Where(w => !w.IsDelete && w.Type == (int)type && (String.IsNullOrWhiteSpace(w.AbsenceType) || w.AbsenceType == absence)).OrderBy(o => o.Id).LastOrDefault();
            }

            // No match at all: a fresh row with the next free Id is prepared, but it is only
            // appended in the branches that add it explicitly.
            if (toModify == null)
            {
                toModify = new AttendanceExtendedDetailsRow();
                toModify.Id = GetNextDetailRowId();
                toModify.IsNew = true;
            }

            double sourceSum = sourceV1 + sourceV2 + sourceV3;
            double sum = V1 + V2 + V3;
            // Rows are only touched when the requested total differs from the stored total.
            if (sourceSum != sum)
            {
                toModify.Type = (int)type;

                double remain = 0;
                // Each delta is the requested value minus the magnitude of the stored sum. For
                // example, a stored sum of -2 with V1=3 gives v1=1.
                double v1 = V1 - Math.Abs(sourceV1);
                double v2 = V2 - Math.Abs(sourceV2);
                double v3 = V3 - Math.Abs(sourceV3);

                int max = 15;
                for (int i = 0; (remain != 0) || (i > max); ++i)
                {
                    BringItToZero(ref v1, ref v2, ref v3, ref remain);
                    BringItToZero(ref v2, ref v3, ref v1, ref remain);
                    BringItToZero(ref v3, ref v1, ref v2, ref remain);
                }

                if (remain != 0)
                {
                    v1 -= remain;
                    remain = 0;
                }

                // The deltas cancel out, so no row changes and the requested total is returned at
                // once.
                if ((v1 + v3 + v2) == 0)
                {
                    return (V1 + V2 + V3);
                }
                else if ((v1 + v3 + v2) < 0)
                {
                    // The target has the current dimensions, so the negative deltas are applied to
                    // it directly.
                    if (toModify.CostCenter == CostCenter && toModify.Unit == EgysegKod && toModify.Utk == UtkKod && toModify.Plant == UzemKod)
                    {
                        double mergedV1 = toModify.Value1 + v1;
                        double mergedV2 = toModify.Value2 + v2;
                        double mergedV3 = toModify.Value3 + v3;

                        // Three passes, each with a different slot first, so that each negative
                        // slot gets a chance to be covered from the others.
                        BringItToZero(ref mergedV1, ref mergedV2, ref mergedV3, ref remain);
                        BringItToZero(ref mergedV2, ref mergedV3, ref mergedV1, ref remain);
                        BringItToZero(ref mergedV3, ref mergedV1, ref mergedV2, ref remain);

                        if (mergedV1 + mergedV2 + mergedV3 > 0)
                        {
                            // With a fixed base hour setting, every hour is folded into Value1 and
                            // the other two slots are zeroed.
                            if (PlanGenerationParameters.IsFixedBaseHourDE)
                            {
                                mergedV1 += mergedV2 + mergedV3;
                                mergedV2 = mergedV3 = 0;
                            }

                            toModify.Value1 = mergedV1;
                            toModify.Value2 = mergedV2;
                            toModify.Value3 = mergedV3;

                            toModify.Modified = true;
                        }
                        else
                        {
                            // Nothing positive remains after the merge, so the row is flagged
                            // deleted instead of being stored with zero or negative hours.
                            toModify.IsDelete = true;
                        }
                    }
                    else
                    {
                        // The target has other dimensions, so it is left as it is, and when the
                        // request is positive a new row is added that carries the full requested
                        // values rather than the deltas.
                        if ((V1 + V2 + V3) > 0)
                        {
                            int id = 1;
                            if (m_currenAttendanceExtendedDetailsRowList != null && m_currenAttendanceExtendedDetailsRowList.Count > 0)
                            {
                                // The Id is the highest Id in the list, deleted rows included,
                                // plus one. GetNextDetailRowId counts only non-deleted rows.
                                id = m_currenAttendanceExtendedDetailsRowList.Select(s => s.Id).Max() + 1;
                            }
                            AttendanceExtendedDetailsRow details = new AttendanceExtendedDetailsRow();
                            details.Id = id;
                            details.Type = (int)type;
                            details.AbsenceType = absence;

                            if (PlanGenerationParameters.IsFixedBaseHourDE)
                            {
                                V1 += V2 + V3;
                                V2 = V3 = 0;
                            }

                            details.Value1 = V1;
                            details.Value2 = V2;
                            details.Value3 = V3;
                            details.IsNew = true;
                            // The new row takes its dimensions from the target row, not from the
                            // current attendance.
                            AdvanceDimensions(details, toModify);

                            m_currenAttendanceExtendedDetailsRowList.Add(details);
                        }
                    }
                }
                else
                {
                    // The request is larger than what is stored. When a row with the current
                    // dimensions was found, the positive deltas are merged back into it.
                    if (findSimilarRuleForURE)
                    {
                        //Ahonna kivontunk, abba kell visszateni összevonva.
                        double mergedV1 = toModify.Value1 + v1;
                        double mergedV2 = toModify.Value2 + v2;
                        double mergedV3 = toModify.Value3 + v3;

                        BringItToZero(ref mergedV1, ref mergedV2, ref mergedV3, ref remain);
                        BringItToZero(ref mergedV2, ref mergedV3, ref mergedV1, ref remain);
                        BringItToZero(ref mergedV3, ref mergedV1, ref mergedV2, ref remain);

                        if (mergedV1 + mergedV2 + mergedV3 > 0)
                        {
                            if (PlanGenerationParameters.IsFixedBaseHourDE)
                            {
                                mergedV1 += mergedV2 + mergedV3;
                                mergedV2 = mergedV3 = 0;
                            }

                            toModify.Value1 = mergedV1;
                            toModify.Value2 = mergedV2;
                            toModify.Value3 = mergedV3;
                            toModify.Modified = true;
                        }
                        else
                        {
                            toModify.IsDelete = true;
                        }
                    }
                    else
                    {
                        // No row with the current dimensions exists, so only the positive deltas
                        // go into a new row that carries the current dimensions.
                        int id = 1;
                        if (m_currenAttendanceExtendedDetailsRowList != null && m_currenAttendanceExtendedDetailsRowList.Count > 0)
                        {
                            id = m_currenAttendanceExtendedDetailsRowList.Select(s => s.Id).Max() + 1;
                        }
                        toModify = new AttendanceExtendedDetailsRow();

                        toModify.Id = id;
                        toModify.Type = (int)type;
                        toModify.AbsenceType = absence;

                        if (PlanGenerationParameters.IsFixedBaseHourDE)
                        {
                            v1 += v2 + v3;
                            v2 = v3 = 0;
                        }

                        toModify.Value1 = v1;
                        toModify.Value2 = v2;
                        toModify.Value3 = v3;
                        toModify.IsNew = true;
                        AdvanceDimensions(toModify);
                    }

                    // A row created just above is appended; an existing row that was merged into
                    // is only flagged as modified.
                    if (toModify.IsNew)
                    {
                        if (!findSimilarRuleForURE)
                        {
                            m_currenAttendanceExtendedDetailsRowList.Add(toModify);
                        }
                    }
                    else
                    {
                        toModify.Modified = true;
                    }
                }
            }


            return (V1 + V2 + V3);
        }

        /// <summary>
        /// Returns one more than the highest Id among the non-deleted main rows, or 1 when there
        /// are none. It creates the main row list when it is null, so callers may rely on the list
        /// existing afterwards.
        /// </summary>
        private int GetNextMainRowId()
        {
            int maxKey = 0;
            if (m_currenAttendanceExtendedMainRowList == null)
            {
                m_currenAttendanceExtendedMainRowList = new List<AttendanceExtendedMainRow>();
            }
            foreach (AttendanceExtendedMainRow d in m_currenAttendanceExtendedMainRowList)
            {
                if (!d.IsDelete && d.Id > maxKey)
                    maxKey = d.Id;
            }

            ++maxKey;

            return maxKey;
        }

        /// <summary>
        /// Returns one more than the highest Id among the non-deleted detail rows, or 1 when there
        /// are none, and creates the detail list when it is null. An Id held only by a deleted row
        /// can therefore be issued again.
        /// </summary>
        public int GetNextDetailRowId()
        {
            int maxKey = 0;
            if (m_currenAttendanceExtendedDetailsRowList == null)
            {
                m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
            }
            foreach (AttendanceExtendedDetailsRow d in m_currenAttendanceExtendedDetailsRowList)
            {
                if (!d.IsDelete && d.Id > maxKey)
                    maxKey = d.Id;
            }

            ++maxKey;

            return maxKey;
        }

        /// <summary>
        /// Stamps the attendance's current four dimensions onto the row.
        /// </summary>
        public void AdvanceDimensions(AttendanceExtendedDetailsRow details)
        {
            details.CostCenter = CostCenter;

            details.Unit = EgysegKod;

            details.Utk = UtkKod;

            details.Plant = UzemKod;
        }

        /// <summary>
        /// Copies the four dimensions from def onto details.
        /// </summary>
        public void AdvanceDimensions(AttendanceExtendedDetailsRow details, AttendanceExtendedDetailsRow def)
        {
            details.CostCenter = def.CostCenter;
            details.Unit = def.Unit;
            details.Utk = def.Utk;
            details.Plant = def.Plant;
        }

        /// <summary>
        /// Records an allowance entitlement as hours in Value1 of a Pótlék-type row, going through
        /// MergeAllowance so that the row is merged with any existing matching row.
        /// </summary>
        private void RegisterAllowanceDetailsRow(string entitlement, double hour)
        {
            MergeAllowance(AttendanceExtendedTypeEnum.Pótlék, entitlement, hour, 0, 0);
        }

        /// <summary>
        /// Appends a BehozandóNegatívÓra row with the hours in Value1 and the current dimensions.
        /// It does not merge, so each call with a positive value adds another row.
        /// </summary>
        private void HandleMasterTimeDetailsRow(string entitlement, double negativeHour)
        {
            // Store negativehours only if it is a positive number
            if (negativeHour > 0)
            {
                AttendanceExtendedDetailsRow details = null;

                details = new AttendanceExtendedDetailsRow();

                if (m_currenAttendanceExtendedDetailsRowList != null)
                {
                    if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                    {
                        int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                        // The Id is taken from the last element plus one, not from the highest Id
                        // in the list.
                        details.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                    }
                    else
                    {
                        details.Id = 1;
                    }
                }
                else
                {
                    m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                    details.Id = 1;
                }

                details.IsNew = true;
                // The row is added before its fields are filled; because the list holds the same
                // reference, the assignments below still show up in the stored row.
                m_currenAttendanceExtendedDetailsRowList.Add(details);

                details.Type = (int)AttendanceExtendedTypeEnum.BehozandóNegatívÓra;

                details.Value1 = negativeHour;
                details.Value2 = 0;
                details.Value3 = 0;
                details.AbsenceType = entitlement;

                details.CostCenter = CostCenter;
                details.Unit = EgysegKod;

                details.Utk = UtkKod;

                details.Plant = UzemKod;
            }
        }

        /// <summary>
        /// Offsets hours against an outstanding negative balance and returns what is left of the
        /// balance, reducing hours through the ref parameter. For example, balance 3 with hours 5
        /// leaves hours 2 and returns 0, and balance 5 with hours 2 leaves hours 0 and returns 3. A
        /// balance of zero or less is returned as it is and hours are not changed.
        /// </summary>
        public static double HandlenegativeWorkingHours(double negativeWorkingHours, ref double hours)
        {
            if (negativeWorkingHours > 0)
            {
                if (hours >= negativeWorkingHours)
                {
                    hours = hours - negativeWorkingHours;
                    negativeWorkingHours = 0;
                }
                else if (hours < negativeWorkingHours)
                {
                    negativeWorkingHours -= hours;
                    hours = 0;
                }
            }

            return negativeWorkingHours;
        }

        /// <summary>
        /// Works out how much of the template's master time window the span from start to end
        /// covers: the parts of the window left uncovered are collected in hours, and the result is
        /// the window length minus them. A span that covers the whole window yields the full window
        /// length, and a span entirely before or after it yields 0. start and end must have values,
        /// and both master times must parse, whenever both contain a colon. Without a colon the
        /// result is 0.
        /// </summary>
        public double GetNegativeHoursByMasterTime(DateTime? start, DateTime? end)
        {
            double hours = 0;

            if (m_templateRule.MasterTimeStart.Contains(':') && m_templateRule.MasterTimeEnd.Contains(':'))
            {
                DateTime? masterStart = Helper.StringToTimeNull(m_templateRule.MasterTimeStart.Trim());

                DateTime? masterEnd = Helper.StringToTimeNull(m_templateRule.MasterTimeEnd.Trim());
                // The window length is taken before an overnight window gets its end moved to the
                // next day.
                double masterTimeInterval = Math.Round(Helper.GetDiffHours(masterStart.Value, masterEnd.Value), 2);

                if (masterEnd.HasValue && masterStart.HasValue)
                {
                    // A window that ends earlier in the day than it starts crosses midnight, so
                    // its end is moved forward by one day.
                    if (masterEnd < masterStart)
                    {
                        masterEnd = masterEnd.Value.AddDays(1);
                    }
                }

                // The span starts inside the window, so the time from the window start to the span
                // start is uncovered.
                if (masterStart.Value.CompareTo(start) < 0 && masterEnd.Value.CompareTo(start) > 0)
                {
                    hours = hours + Math.Round(Helper.GetDiffHours(masterStart, start), 2);
                }

                // The span ends before the window end, so the time from the span end to the window
                // end is uncovered.
                if (end.Value.CompareTo(masterEnd) < 0 && masterEnd.Value.CompareTo(end) > 0)
                {
                    hours = hours + Math.Round(Helper.GetDiffHours(end, masterEnd), 2);
                }

                // The span covers the whole window, so nothing is uncovered.
                if (masterStart.Value.CompareTo(start) >= 0 && end.Value.CompareTo(masterEnd) >= 0)
                {
                    hours = 0;
                }

                // The span lies wholly before or wholly after the window, so the whole window
                // counts as uncovered.
                if (start.Value.CompareTo(masterStart) <= 0 && end.Value.CompareTo(masterStart) <= 0
                    || start.Value.CompareTo(masterEnd) >= 0 && end.Value.CompareTo(masterEnd) >= 0)
                {
                    hours = masterTimeInterval;
                }

                hours = masterTimeInterval - hours;

            }

            return hours;
        }

        /// <summary>
        /// Clamps a start time to the template's edge start: an earlier start is replaced by the
        /// edge start, and any other start is returned as it is. Without a colon in both edge
        /// times, start is returned unchanged.
        /// </summary>
        public DateTime? GetStartsByEdgeTime(DateTime? start)
        {
            if (m_templateRule.EdgeTimeStart.Contains(':') && m_templateRule.EdgeTimeEnd.Contains(':'))
            {
                DateTime? edgeStart = Helper.StringToTimeNull(m_templateRule.EdgeTimeStart.Trim());
                DateTime? edgeEnd = Helper.StringToTimeNull(m_templateRule.EdgeTimeEnd.Trim());

                if (edgeEnd.HasValue && edgeStart.HasValue)
                {
                    if (edgeEnd < edgeStart)
                    {
                        edgeEnd = edgeEnd.Value.AddDays(1);
                    }
                }

                if (edgeStart.Value.CompareTo(start) > 0)
                {
                    return edgeStart;
                }
            }

            return start;
        }

        /// <summary>
        /// Clamps an end time to the template's edge end, after moving an overnight edge end
        /// (earlier than the edge start) to the next day. For example, an edge window from 22:00 to
        /// 06:00 clamps the end to 06:00 on the following day. end must have a value when both edge
        /// times contain a colon.
        /// </summary>
        public DateTime? GetEndByEdgeTime(DateTime? end)
        {
            if (m_templateRule.EdgeTimeStart.Contains(':') && m_templateRule.EdgeTimeEnd.Contains(':'))
            {

                DateTime? edgeStart = Helper.StringToTimeNull(m_templateRule.EdgeTimeStart.Trim());
                DateTime? edgeEnd = Helper.StringToTimeNull(m_templateRule.EdgeTimeEnd.Trim());

                if (edgeEnd.HasValue && edgeStart.HasValue)
                {
                    if (edgeEnd < edgeStart)
                    {
                        edgeEnd = edgeEnd.Value.AddDays(1);
                    }
                }

                if (end.Value.CompareTo(edgeEnd) > 0)
                {
                    return edgeEnd;
                }
            }

            return end;
        }

        /// <summary>
        /// Returns the template's 168-hour flag only on the day before a MU day (this day not MU,
        /// next day MU), and only when the shift starts at or after the template's
        /// HourDivisionStartEJ. In every other case it returns false.
        /// </summary>
        public bool GetIs168hoursOfUninterrupted(DateTime dt, string dayType, int berAzon, string start)
        {
            bool result = false;

            if ((m_templateRule != null) && dayType != DayTypeEnum.MU.ToString() && m_nextDayType == DayTypeEnum.MU.ToString())
            {
                if (Helper.StringToTime(start).CompareTo(Helper.StringToTime(m_templateRule.HourDivisionStartEJ)) >= 0)
                {
                    result = m_templateRule.Is168hoursOfUninterrupted;
                }
            }

            return result;
        }

        /// <summary>
        /// The opposite transition: returns the template's 168-hour flag only when this day is MU
        /// and the next day is not, under the same start-time condition.
        /// </summary>
        public bool GetIs168hoursOfUninterruptedNMUAftMU(DateTime dt, string dayType, int berAzon, string start)
        {
            bool result = false;

            if (m_templateRule != null && dayType == DayTypeEnum.MU.ToString() && m_nextDayType != DayTypeEnum.MU.ToString())
            {
                if (Helper.StringToTime(start).CompareTo(Helper.StringToTime(m_templateRule.HourDivisionStartEJ)) >= 0)
                {
                    result = m_templateRule.Is168hoursOfUninterrupted;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the hours worked before the planned start plus the hours worked after the
        /// planned finish, rounded to two decimals. For example, a plan of 08:00 to 16:00 with
        /// actual work from 07:00 to 17:00 gives 2. The plan times come from the first plan value,
        /// or from the main row when there are no plan values. The calculation only runs when the
        /// main row list exists, Shared is "0" and there is exactly one plan value; otherwise the
        /// result is 0.
        /// </summary>
        private double GetDifferernce(AttendanceExtendedMainRow mainRow)
        {
            double diffBefShift = 0;
            double diffAftShift = 0;

            string startWorkPlan = "";
            string finishWorkPlan = "";

            if (m_planValueList != null && m_planValueList.Count > 0)
            {
                startWorkPlan = m_planValueList[0].StartWork;
                finishWorkPlan = m_planValueList[0].FinishWork;
            }
            else
            {
                startWorkPlan = mainRow.StartWorkPlan;
                finishWorkPlan = mainRow.FinishWorkPlan;
            }

            if (m_currenAttendanceExtendedMainRowList != null && Shared == "0" && PlanValueList != null && PlanValueList.Count == 1)
            {
                if (PlanValueList[0].DayType != DayTypeEnum.MU.ToString())
                {
                    // A main row on a MU day against a non-MU plan counts all of its day, swing
                    // and night shift hours. Here the row's DayType is compared with MU's numeric
                    // value as a string, while the plan's DayType is compared with MU's name.
                    if (mainRow.DayType == ((int)DayTypeEnum.MU).ToString())
                    {
                        return mainRow.DayShift + mainRow.SwingShift + mainRow.NightShift;
                    }
                }

                string startMainRow = mainRow.StartWork;
                string endMainRow = mainRow.FinishWork;

                if (Helper.StringToTimeNull(startMainRow).HasValue)
                {
                    if (Helper.StringToTimeNull(startWorkPlan).HasValue)
                    {
                        // Only an arrival earlier than the planned start adds hours; a late
                        // arrival contributes nothing.
                        if (Helper.StringToTimeNull(startWorkPlan) > Helper.StringToTimeNull(startMainRow))
                        {
                            diffBefShift = Math.Round(Helper.GetDiffHours(Helper.StringToTimeNull(startMainRow).Value, Helper.StringToTimeNull(startWorkPlan)), 2);
                        }
                    }
                }

                if (Helper.StringToTimeNull(endMainRow).HasValue)
                {
                    if (Helper.StringToTimeNull(finishWorkPlan).HasValue)
                    {
                        // Only a departure later than the planned finish adds hours.
                        if (Helper.StringToTimeNull(endMainRow) > Helper.StringToTimeNull(finishWorkPlan))
                        {
                            diffAftShift = Math.Round(Helper.GetDiffHours(Helper.StringToTimeNull(finishWorkPlan), Helper.StringToTimeNull(endMainRow)), 2);
                        }
                    }
                }

            }

            return Math.Round(diffBefShift + diffAftShift, 2);
        }

        /// <summary>
        /// Returns the first detection rule whose CheckShiftAllowance accepts the main row with the
        /// calendar's Jelleg and the given shift type, so the order of the list decides which rule
        /// wins. Returns null when OpusNaptar is null, the list is empty, or no rule matches.
        /// </summary>
        private ShiftAllowanceDetection GetShiftAllowanceDetection(AttendanceExtendedMainRow mainRow, IList<ShiftAllowanceDetection> shiftAllowanceDetection, int selectetShiftType)
        {
            ShiftAllowanceDetection result = null;
            if (OpusNaptar != null)
            {
                string jelleg = OpusNaptar.Jelleg;

                if (shiftAllowanceDetection != null && shiftAllowanceDetection.Count > 0)
                {
                    foreach (ShiftAllowanceDetection row in shiftAllowanceDetection)
                    {
                        if (row.CheckShiftAllowance(mainRow, jelleg, selectetShiftType))
                        {
                            result = row;
                            break;
                        }
                    }

                }
            }

            return result;

        }

        /// <summary>
        /// For every main row that matches a detection rule, builds a Pótlék row named by the
        /// rule's Jogcim, with Value1 holding hours summed over all main rows. Both
        /// m_currenAttendanceExtendedMainRowList and m_sundayAllowance24TypeList must be non-null.
        /// </summary>
        private void HandleShiftAllowanceDetectionDetailsRow()
        {
            ShiftAllowanceDetection shiftAllowanceDetection = null;

            foreach (AttendanceExtendedMainRow mainRowElem in m_currenAttendanceExtendedMainRowList)
            {
                shiftAllowanceDetection = GetShiftAllowanceDetection(mainRowElem, m_shiftAllowanceDetection, mainRowElem.ShiftTypeByBaseHour);

                if (shiftAllowanceDetection != null)
                {
                    AttendanceExtendedDetailsRow details = null;

                    details = new AttendanceExtendedDetailsRow();

                    if (m_currenAttendanceExtendedDetailsRowList != null)
                    {
                        if (m_currenAttendanceExtendedDetailsRowList.Count > 0)
                        {
                            int lastIndex = m_currenAttendanceExtendedDetailsRowList.Count - 1;
                            details.Id = m_currenAttendanceExtendedDetailsRowList[lastIndex].Id + 1;
                        }
                        else
                        {
                            details.Id = 1;
                        }
                    }
                    else
                    {
                        m_currenAttendanceExtendedDetailsRowList = new List<AttendanceExtendedDetailsRow>();
                        details.Id = 1;
                    }

                    details.IsNew = true;

                    details.Type = (int)AttendanceExtendedTypeEnum.Pótlék;

                    details.AbsenceType = shiftAllowanceDetection.Jogcim;

                    double dayShift = 0;
                    double swingShift = 0;
                    double nightShift = 0;

                    bool shiftHetvegi = false;

                    // A Jogcim in the weekend list makes overtime count only on MU days when the
                    // shift hours are summed below.
                    if (m_allowanceHetvegiTypeList != null && m_allowanceHetvegiTypeList.Contains(shiftAllowanceDetection.Jogcim))
                    {
                        shiftHetvegi = true;
                    }

                    double breakTimeTotalMinutes = 0;
                    double allHours = 0;

                    bool noSundayInShift = false;
                    bool responsibleHetvegi = false;
                    foreach (AttendanceExtendedMainRow attendanceMainRow in m_currenAttendanceExtendedMainRowList)
                    {
                        dayShift += attendanceMainRow.DayShift + (shiftHetvegi && attendanceMainRow.DayType != DayTypeEnum.MU.ToString() ? 0 : attendanceMainRow.OvertimeDayShift);
                        swingShift += attendanceMainRow.SwingShift + (shiftHetvegi && attendanceMainRow.DayType != DayTypeEnum.MU.ToString() ? 0 : attendanceMainRow.OvertimeSwingShift);
                        nightShift += attendanceMainRow.NightShift + (shiftHetvegi && attendanceMainRow.DayType != DayTypeEnum.MU.ToString() ? 0 : attendanceMainRow.OvertimeNightShift);

                        // For Jogcim codes in the Sunday-24 list, allHours collects the part of
                        // each shift that falls outside Sunday, so that this part can later be
                        // taken off the total.
                        if (m_sundayAllowance24TypeList.Contains(shiftAllowanceDetection.Jogcim) && dayShift + swingShift + nightShift > 0 && attendanceMainRow.StartWork.Trim() != "" && attendanceMainRow.FinishWork.Trim() != "")
                        {
                            DateTime? start = Helper.StringToDateTimeDisplay(attendanceMainRow.DateDisplay + " " + attendanceMainRow.StartWorkDisplay.Trim() + ":" + "00");
                            DateTime? end = Helper.StringToDateTimeDisplay(attendanceMainRow.DateDisplay + " " + attendanceMainRow.FinishWorkDisplay.Trim() + ":" + "00");

                            // A previous row crossed midnight, so later rows are treated as
                            // falling on the following day.
                            if (responsibleHetvegi)
                            {
                                start = start.Value.AddDays(1);
                                end = end.Value.AddDays(1);
                            }

                            // An end earlier than the start means the shift crosses midnight: the
                            // end moves to the next day, and the flag shifts all later rows as
                            // well.
                            if ((end.HasValue && start.HasValue) && end < start)
                            {
                                end = end.Value.AddDays(1);
                                responsibleHetvegi = true;
                            }

                            // A shift that starts on Sunday and ends on Monday contributes the
                            // time from Monday midnight to its end. A shift lying wholly on Sunday
                            // contributes nothing.
                            if (start.Value.DayOfWeek == DayOfWeek.Sunday && end.Value.DayOfWeek != DayOfWeek.Sunday)
                            {
                                double tmpHours1 = Math.Round(Helper.GetDiffHours(new DateTime(end.Value.Year, end.Value.Month, end.Value.Day), end.Value), 2);
                                allHours += tmpHours1;
                            }
                            else if (start.Value.DayOfWeek != DayOfWeek.Sunday && end.Value.DayOfWeek == DayOfWeek.Sunday)
                            {
                                // A shift that ends on Sunday contributes its time up to Sunday
                                // midnight. For example, Saturday 20:00 to Sunday 06:00 adds 4
                                // hours, so 10 worked hours leave a Value1 of 6.
                                double tmpHours2 = Math.Round(Helper.GetDiffHours(start.Value, new DateTime(end.Value.Year, end.Value.Month, end.Value.Day)), 2);
                                allHours += tmpHours2;
                            }
                            else if (start.Value.DayOfWeek != DayOfWeek.Sunday && end.Value.DayOfWeek != DayOfWeek.Sunday)
                            {
                                // A shift that never touches Sunday has its whole length counted,
                                // and this also selects the branch below that always subtracts.
                                noSundayInShift = true;
                                double tmpHours3 = Math.Round(Helper.GetDiffHours(start.Value, end.Value), 2);
                                allHours += tmpHours3;
                            }
                        }

                        // The break fields are summed as minutes and turned into hours below.
                        breakTimeTotalMinutes += attendanceMainRow.BreakDayShift + attendanceMainRow.BreakSwingShift + attendanceMainRow.BreakNightShift;
                    }

                    if (!noSundayInShift)
                    {
                        double breakTimeTotal = (double)breakTimeTotalMinutes / (double)60;

                        // Sunday-only hours are taken off only when the totals can cover them and
                        // some non-Sunday time was found; otherwise the plain shift sum is used.
                        if ((dayShift + swingShift + nightShift + breakTimeTotal >= allHours) && allHours != 0)
                        {
                            details.Value1 = dayShift + swingShift + nightShift - allHours + breakTimeTotal;
                        }
                        else
                        {
                            details.Value1 = dayShift + swingShift + nightShift;
                        }

                        details.Value2 = 0;
                        details.Value3 = 0;

                        details.CostCenter = CostCenter;

                        details.Unit = EgysegKod;

                        details.Utk = UtkKod;

                        details.Plant = UzemKod;
                    }
                    else
                    {
                        double breakTimeTotal = (double)breakTimeTotalMinutes / (double)60;

                        // At least one shift had no Sunday part, so the non-Sunday time is always
                        // taken off, and the result may be zero or negative.
                        details.Value1 = dayShift + swingShift + nightShift - allHours + breakTimeTotal;
                        details.Value2 = 0;
                        details.Value3 = 0;

                        details.CostCenter = CostCenter;

                        details.Unit = EgysegKod;

                        details.Utk = UtkKod;

                        details.Plant = UzemKod;
                    }

                    // Only positive hours are stored, and at most one non-deleted row per type and
                    // Jogcim, so later main rows that match the same rule add nothing.
                    if (details.Value1 > 0)
                    {
                        bool thisDeviceAllreadyExists = false;
                        foreach (AttendanceExtendedDetailsRow row in m_currenAttendanceExtendedDetailsRowList)
                        {
                            if (!row.IsDelete && row.Type == details.Type && row.AbsenceType == details.AbsenceType)
                                thisDeviceAllreadyExists = true;
                        }
                        if (!thisDeviceAllreadyExists)
                        {
                            m_currenAttendanceExtendedDetailsRowList.Add(details);
                        }
                    }
                }
            }
        }
    }
}
