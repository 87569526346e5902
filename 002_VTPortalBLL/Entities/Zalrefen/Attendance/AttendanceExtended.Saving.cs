/*
 * Turns an edited attendance sheet into stored records. The main Save walks the non-deleted main
 * rows and the detail rows grouped by partition, and builds OpusElofeldExt records through the
 * SetElofeldExt* and SetBaseHour helpers. It saves the records inside one NHibernate transaction,
 * then updates the work-schedule day type, rebuilds the row lists from the records and saves the
 * HwAttendance. The shorter Save overloads save only the attendance, after applying day-type and
 * flag changes, correction flags and entitlement normalization. The correction-check strings
 * concatenate attendance fields so that a change shows up as a differing string. Most methods
 * share m_hwAttendance and m_session, and the successful paths end with ClearCache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

using VTPortal.DAL.Entities;
using VTPortal.Common.Extensions;

using NHibernate;
using NHibernate.Criterion;

using VTPortal.Enums;
using VTPortal.DAL.DAO;

using Helper = VTPortal.Helper;


namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    /// <summary>
    /// Bejelentési lap wrapper class
    /// </summary>
    public partial class AttendanceExtended
    {
        #region Public Methods

        /// <summary>
        /// Each dictionary maps an entitlement code to AbsenceParameters, and its EntitlementType
        /// names the OpusElofeldExt property to fill. Records come first from the main rows, then
        /// from the detail rows. Records are collected in m_OpusElofeldExtModified or
        /// m_OpusElofeldExt, depending on what HandleBeforeCorrection returns. Persisting, schedule
        /// sync and attendance save happen only when there is at least one main row.
        /// </summary>
        public void Save(bool shared, IDictionary<string, AbsenceParameters> standbyTypeList,
            IDictionary<string, AbsenceParameters> dutyTypeList,
            IDictionary<string, AbsenceParameters> absenceTypeList,
            IDictionary<string, AbsenceParameters> overtimeTypeList,
            IDictionary<string, AbsenceParameters> allowanceTypeList,
            IDictionary<string, AbsenceParameters> differenceTypeList,
            IDictionary<string, AbsenceParameters> compensateTypeList,
            string entCalc,
            string entApp,
            string entRefuse,
            ISession session)
        {
            // Stays true unless HandleBeforeCorrection returns false. While true, new records go
            // to m_OpusElofeldExtModified instead of m_OpusElofeldExt.
            bool isPrevCorrection = true;
            // Recreated on every call, so records built by an earlier Save are not carried into
            // this one.
            m_OpusElofeldExtModified = new List<OpusElofeldExt>();
            try
            {
                // No records are loaded, but one already exists in the database for this
                // attendance id. The sheet is out of date, so the method throws
                // StaleStateException before anything is changed.
                if ((m_OpusElofeldExt == null || m_OpusElofeldExt.Count == 0) && m_hwAttendance != null)
                {
                    if (GetElofeldExist(m_session, m_hwAttendance.AttendanceId))
                    {
                        throw new StaleStateException("Unique key error!");
                    }
                }
                // When this returns false, DeleteElofeldExt is called and the in-memory list
                // restarts empty. Every record below is then built fresh into m_OpusElofeldExt.
                if (!HandleBeforeCorrection())
                {
                    isPrevCorrection = false;
                    DeleteElofeldExt();
                    m_OpusElofeldExt = new List<OpusElofeldExt>();
                }

                // Detail rows keyed by partition. A partition string carries four '|'-separated
                // cost fields, which SetElofeldExtByMainRow reads.
                IDictionary<string, IList<AttendanceExtendedDetailsRow>> detailsRowByPartitionList = GeDetailsRowByPartition();

                OpusElofeldExt elofeldExt = null;

                // Overtime and break totals are reset first because the loops below add to them.
                // The single space is the blank placeholder that SetEntitlement later turns into
                // "-1".
                m_hwAttendance.OvertimeType = " ";
                m_hwAttendance.OvertimeHours = 0;
                m_hwAttendance.WorktimeBreak = 0;
                int breakSum = 0;
                // With no main rows the whole save body is skipped. Nothing is persisted, but
                // ClearCache still runs.
                if (m_currenAttendanceExtendedMainRowList != null && m_currenAttendanceExtendedMainRowList.Count > 0)
                {
                    m_hwAttendance.WorkingHours = 0;
                    
                    foreach (AttendanceExtendedMainRow mainRow in m_currenAttendanceExtendedMainRowList)
                    {
                        if (!mainRow.IsDelete)
                        {
                            elofeldExt = new OpusElofeldExt();
                            // An absence type counts as set when it is non-null, non-blank and not
                            // "-1". On a shared attendance, each row without an absence gets its
                            // own shift times and the next sequence number (count + 1). Every
                            // other case uses sequence 1.
                            if (m_hwAttendance.Shared == "1" && !(mainRow.AbsenceType != null && mainRow.AbsenceType.Trim() != string.Empty && mainRow.AbsenceType != "-1"))
                            {
                                // Colons are stripped, so "08:30" is stored as "0830".
                                elofeldExt.MuszakKezd = mainRow.StartWork.Replace(":", "");
                                elofeldExt.MuszakVege = mainRow.FinishWork.Replace(":", "");
                                elofeldExt.Sorszam = m_OpusElofeldExt.Count + 1;
                            }
                            else
                            {
                                elofeldExt.Sorszam = 1;

                                // An absence row blanks the arrival and leaving times, sets the
                                // absence flag to 1 and zeroes working hours. The absence hours
                                // are taken from the row.
                                if (mainRow.AbsenceType != null && mainRow.AbsenceType.Trim() != string.Empty && mainRow.AbsenceType != "-1")
                                {
                                    m_hwAttendance.ArrivingTime = " ";
                                    m_hwAttendance.LeavingTime = " ";
                                    m_erkezes = null;
                                    m_tavozas = null;
                                    m_hwAttendance.AbsenceTypeFlag = 1;
                                    m_hwAttendance.AbsenceType = mainRow.AbsenceType;
                                    m_hwAttendance.AbsenceHours = mainRow.AbsenceHour;
                                   
                                    elofeldExt.HiOka = mainRow.AbsenceType;                                   
                                    elofeldExt.HiOra = mainRow.AbsenceHour;
                                    m_hwAttendance.WorkingHours = 0;
                                }
                                else
                                {
                                    if (mainRow.StartWork != null && mainRow.FinishWork != null)
                                    {
                                        // The stripped times are parsed back into
                                        // m_erkezes/m_tavozas, so the fact check string sees the
                                        // same values.
                                        m_hwAttendance.ArrivingTime = mainRow.StartWork.Replace(":", "");
                                        m_hwAttendance.LeavingTime = mainRow.FinishWork.Replace(":", "");
                                    }
                                    m_erkezes = Helper.StringToTimeNull(m_hwAttendance.ArrivingTime);
                                    m_tavozas = Helper.StringToTimeNull(m_hwAttendance.LeavingTime);
                                    m_hwAttendance.AbsenceTypeFlag = 0;
                                    m_hwAttendance.AbsenceType = mainRow.AbsenceType;
                                    m_hwAttendance.AbsenceHours = mainRow.AbsenceHour;
                                }
                            }
                            // An empty string is replaced by a single space, the same rule
                            // OracleNullString applies.
                            if (m_hwAttendance.ArrivingTime == "") 
                                m_hwAttendance.ArrivingTime = " ";
                            if (m_hwAttendance.LeavingTime == "")
                                m_hwAttendance.LeavingTime = " ";

                            // Shift hours A1..A3 are copied from the main row only when base-hour
                            // partitioning is off. When it is on, SetBaseHour fills them from
                            // BaseHourRow details. The empty partition keeps the attendance's
                            // default cost codes.
                            SetElofeldExtByMainRow(elofeldExt, mainRow, !m_baseHourPartitionEnabled, "", true);
                            // Enum.Parse throws if DayType is not a NapJellege name. With several
                            // rows, the day type of the last non-deleted row is the one kept.
                            m_hwAttendance.DayType = ((NapJellege)Enum.Parse(typeof(NapJellege), mainRow.DayType)).ToString();
                            
                            // Break minutes of all three shifts are added across rows. For
                            // example, rows with 30 and 15 give WorktimeBreak 45.
                            breakSum = Convert.ToInt32(mainRow.BreakDayShift  + mainRow.BreakSwingShift + mainRow.BreakNightShift);
                            if (breakSum > 0)
                                m_hwAttendance.WorktimeBreak += breakSum;

                            // Without partitioning, working hours are the rounded sum of the shift
                            // hours, e.g. 4.5 + 3 + 0 = 7.5 per row. With partitioning they come
                            // from BaseHourRow details instead.
                            if (!m_baseHourPartitionEnabled)
                            {
                                m_hwAttendance.WorkingHours += Math.Round(mainRow.DayShift
                                                + mainRow.SwingShift
                                                + mainRow.NightShift, 2);
                            }
                            if (isPrevCorrection)
                            {
                                m_OpusElofeldExtModified.Add(elofeldExt);
                            }
                            else
                            {
                                m_OpusElofeldExt.Add(elofeldExt);
                            }
                        }
                    }
                    // Each detail row writes into the same target list as the main rows. A record
                    // of the same partition whose target field is still zero is reused, otherwise
                    // a new one is appended. New records copy their common fields from the first
                    // main row, whether or not it is marked deleted.
                    foreach (KeyValuePair<string, IList<AttendanceExtendedDetailsRow>> keyval in detailsRowByPartitionList)
                    {
                        foreach (AttendanceExtendedDetailsRow item in keyval.Value)
                        {
                            switch ((AttendanceExtendedTypeEnum)item.Type)
                            {
                                case AttendanceExtendedTypeEnum.BaseHourRow:
                                    // Base-hour rows count only when partitioning is on, and each
                                    // one adds its three values to WorkingHours.
                                    if (m_baseHourPartitionEnabled)
                                    {
                                        SetBaseHour(item, m_currenAttendanceExtendedMainRowList[0], item.Partition, isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                        m_hwAttendance.WorkingHours = m_hwAttendance.WorkingHours + item.Value1 + item.Value2 + item.Value3;
                                    }
                                    break;
                                case AttendanceExtendedTypeEnum.StandbyRow:
                                    // Standby rows are looked up in dutyTypeList and set the
                                    // attendance duty code and hours. Duty rows below use
                                    // standbyTypeList and set the standby fields.
                                    SetElofeldExtAllowance(dutyTypeList, item.Partition, item.Value1, item.AbsenceType,m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    m_hwAttendance.DutyType = item.AbsenceType;
                                    m_hwAttendance.DutyHours = item.Value1;
                                    break;
                                case AttendanceExtendedTypeEnum.DutyRow:
                                    SetElofeldExtAllowance(standbyTypeList, item.Partition, item.Value1, item.AbsenceType, m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    m_hwAttendance.StandbyType = item.AbsenceType;
                                    m_hwAttendance.StandbyHours = item.Value1;
                                    break;
                                // Absence, allowance, difference and compensate rows only produce
                                // records; they change no attendance field.
                                case AttendanceExtendedTypeEnum.AbsenceRow:
                                    SetElofeldExtAllowance(absenceTypeList, item.Partition, item.Value1, item.AbsenceType, m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    break;
                                case AttendanceExtendedTypeEnum.OvertimeRow:
                                    // Overtime always fills T1..T3, and the attendance overtime
                                    // hours become their sum, e.g. 1 + 0.5 + 0 = 1.5.
                                    SetOvertimeElofeldExtAllowance(item.Partition, item.Value1, item.Value2, item.Value3, item.AbsenceType, m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    m_hwAttendance.OvertimeType = item.AbsenceType;
                                    m_hwAttendance.OvertimeHours = item.Value1 + item.Value2 + item.Value3;
                                    break;
                                case AttendanceExtendedTypeEnum.AllowanceRow:
                                    SetElofeldExtAllowance(allowanceTypeList, item.Partition, item.Value1, item.AbsenceType,  m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    break;
                                case AttendanceExtendedTypeEnum.DifferenceRow:
                                    SetElofeldExtAllowance(differenceTypeList, item.Partition, item.Value1, item.AbsenceType, m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    break;
                                case AttendanceExtendedTypeEnum.CompensateRow:
                                    SetElofeldExtAllowance(compensateTypeList, item.Partition, item.Value1, item.AbsenceType, m_currenAttendanceExtendedMainRowList[0], isPrevCorrection ? m_OpusElofeldExtModified : m_OpusElofeldExt);
                                    break;
                            }
                        }

                    }
                    // Runs after every record has been built, so it sees complete lists, and
                    // before the flush and transaction.
                    HandleCorrection();

                    // Pending session changes are flushed before the transaction starts, so they
                    // are not part of its rollback.
                    session.Flush();

                    // Only m_OpusElofeldExt is written here. Any failure while saving rolls back
                    // and rethrows, skipping every step after it.
                    ITransaction transaction = session.BeginTransaction();
                    try
                    {
                        int orderNum = 0;
                        foreach (OpusElofeldExt item in m_OpusElofeldExt)
                        {
                            // EfxAzon 0 marks a record not yet stored. Such a record is stamped
                            // with the day, the attendance id and, when the contract and master
                            // data are loaded, the employee key.
                            if (item.EfxAzon == 0)
                            {
                                item.Nap = m_hwAttendance.Day;
                                item.AttendanceId = m_hwAttendance.AttendanceId;
    
                                if (m_hwAttendance != null)
                                {
                                    if (m_hwAttendance.OpusJogviszonyber != null)
                                    {
                                        if (m_hwAttendance.OpusJogviszonyber.OpusTorzs != null)
                                        {
                                            item.AzonK = m_hwAttendance.OpusJogviszonyber.OpusTorzs.AzonK;
                                        }
                                    }
                                }
                                orderNum++;
                            }
                            session.Save(item);
                        }
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                    // A failed commit is rolled back and rethrown, so the schedule sync and
                    // attendance save below do not run.
                    try
                    {
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                    m_isAssignment = false;
                        
                    // The work schedule is saved, under user id "1", only when its day type
                    // differs from the attendance's.
                    if (m_hwAttendance != null && m_opusMunkarend != null)
                    {
                        if (m_hwAttendance.DayType != m_opusMunkarend.Jelleg)
                        {
                            m_opusMunkarend.Jelleg = m_hwAttendance.DayType;
                            PortalHolidayManager.SaveOpusMunkarend("1", m_session, m_opusMunkarend);
                        }
                    }



                    if (m_OpusElofeldExt != null)
                    {
                        SetIsNotPreviewCorrectionRecord();
                    }


                    // The row lists are rebuilt from the saved records, so the sheet shows what
                    // was stored. Only then is the attendance saved and marked unmodified.
                    SetMainRowListByElofeldExt();
                    SetDetailsRowListByElofeldExt(entCalc, entApp, entRefuse);
                    
                    PortalHolidayManager.SaveAttendance("1", m_session, m_hwAttendance, false);
                    m_modified = false;
                    // Evicting detaches the attendance from m_session, so a later load reads it
                    // fresh.
                    m_session.Evict(m_hwAttendance);
                }
                
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only on success; an exception skips the cache clear.
            ClearCache();
        }

        /// <summary>
        /// Builds an acceptance record for efxId. Elfogadva is "I" when the attendance status is
        /// "1" and "N" otherwise. Id and EfxAzon are both efxId, so there is one acceptance per
        /// record id.
        /// </summary>
        private void SaveElofeldElfogad(ISession session, int efxId)
        {
            OpusElofeldElfogad elfogad = new OpusElofeldElfogad();
            
            elfogad.Elfogadva = m_hwAttendance.Status == "1" ? "I" : "N";
            elfogad.Mg = "9999";
            elfogad.MgDat = Helper.DateToString(DateTime.Now);
            elfogad.EfxAzon = efxId;
            elfogad.Id = efxId;
            session.Save(elfogad);
        }
        /// <summary>
        /// Fills the fields common to every record from a main row. withBaseHour controls whether
        /// A1..A3 are copied, and withStartFinish whether shift times are copied. A non-blank
        /// partition overrides the default cost codes.
        /// </summary>
        private void SetElofeldExtByMainRow(OpusElofeldExt elofeldExt, AttendanceExtendedMainRow main, bool withBaseHour, string partition, bool withStartFinish)
        {

            if (withBaseHour)
            {
                elofeldExt.A1 = main.DayShift;
                elofeldExt.A2 = main.SwingShift;
                elofeldExt.A3 = main.NightShift;
            }
            elofeldExt.Jelleg = main.DayType;
            elofeldExt.JellegOrig = main.DayType;
            if (withStartFinish)
            {
                if (main.StartWork != null && main.FinishWork != null)
                {
                    elofeldExt.MuszakKezd = main.StartWork.Replace(":", "");
                    elofeldExt.MuszakVege = main.FinishWork.Replace(":", "");
                }
            }
            // Break minutes of all three shifts are summed into one integer field.
            elofeldExt.Munkaszunet = Convert.ToInt32(main.BreakDayShift + main.BreakSwingShift + main.BreakNightShift);
            string targyho;
            // The subject month is the year followed by a two-digit month, e.g. month 3 appends
            // "03".
            targyho = main.PlanDate.Year.ToString() + main.PlanDate.Month.ToString().PadLeft(2, '0');
            elofeldExt.Targyho = targyho;
            elofeldExt.TargyhoAtad = targyho;
            elofeldExt.BerAzon = BerAzon;
            elofeldExt.Atveve = main.Atveve;
            elofeldExt.Korrekcio = main.Korrekcio;
            elofeldExt.TkodSorszam = main.ShiftType;
            elofeldExt.Torolt = "0";
            elofeldExt.Mg = "9999";
            elofeldExt.MgDat = Helper.DateToString(DateTime.Now);
            // The default unit, cost and plant codes come from this wrapper's properties. They are
            // set only when the attendance, its contract and its master record are all loaded.
            if (m_hwAttendance != null)
            {
                if (m_hwAttendance.OpusJogviszonyber != null)
                {
                    if (m_hwAttendance.OpusJogviszonyber.OpusTorzs != null)
                    {
                        elofeldExt.EgysegKod = this.EgysegKod;
                        elofeldExt.UtkKod = this.UtkKod;
                        elofeldExt.UzemKod = this.UzemKod;
                        elofeldExt.Munkaszam = this.CostCenter;
                    }
                }
            }
            // A partition needs at least four '|'-separated fields: unit code, cost centre
            // (Munkaszam), UtkKod and UzemKod. Fewer fields throw IndexOutOfRangeException. A
            // blank field keeps the default.
            if (partition.Trim() != "")
            {
                string[] costCenterGroups = partition.Split('|');
                if (costCenterGroups[0].Trim() != "")
                {
                    elofeldExt.EgysegKod = costCenterGroups[0];
                }

                if (costCenterGroups[1].Trim() != "")
                {
                    elofeldExt.Munkaszam = costCenterGroups[1];
                }

                if (costCenterGroups[2].Trim() != "")
                {
                    elofeldExt.UtkKod = costCenterGroups[2];
                }

                if (costCenterGroups[3].Trim() != "")
                {
                    elofeldExt.UzemKod = costCenterGroups[3];
                }
                // Partitioned records get the attendance id here. Main-row records get it in Save
                // when first stored.
                if (m_hwAttendance != null)
                {
                    elofeldExt.AttendanceId = m_hwAttendance.AttendanceId;
                }
            }
        }
        /// <summary>
        /// An entitlement of "-1" means none, and nothing is written. Otherwise the code's
        /// EntitlementType, upper-cased, is the property name, and the code itself goes to the same
        /// name plus "_JC". For example, type "t1" fills T1 and T1_JC. A code missing from the
        /// dictionary throws KeyNotFoundException.
        /// </summary>
        private void SetElofeldExtAllowance(IDictionary<string, AbsenceParameters> entitlementList, 
            string partition, 
            double value,
            string entitlement, 
            AttendanceExtendedMainRow main, 
            IList<OpusElofeldExt> elofeldList)
        {
            if (entitlement != "-1")
            {
                string type = entitlementList[entitlement].EntitlementType;
                OpusElofeldExt elofeldExt = null;
                double valueField;
                foreach (OpusElofeldExt item in elofeldList)
                {
                    if (item.Partition == partition)
                    {                        
                        // The named property must be a double, because the unboxing cast fails
                        // otherwise. A zero value means the slot is free and the record can be
                        // reused.
                        valueField = (double)item.GetType().GetProperty(type.ToUpper()).GetValue(item, null);
                        if (valueField == 0)
                        {
                            elofeldExt = item;
                            break;
                        }
                    }
                }
                if (elofeldExt == null)
                {
                    elofeldExt = new OpusElofeldExt();
                    SetElofeldExtByMainRow(elofeldExt, main, false, partition, false);
                    elofeldList.Add(elofeldExt);
                    // The sequence number equals the record's position after appending; a third
                    // record gets 3.
                    elofeldExt.Sorszam = elofeldList.Count;
                }
                elofeldExt.GetType().GetProperty(type.ToUpper()).SetValue(elofeldExt, value, null);
                elofeldExt.GetType().GetProperty(type.ToUpper() + "_JC").SetValue(elofeldExt, entitlement, null);
                
            }
        }

        /// <summary>
        /// Works like SetElofeldExtAllowance but always targets the T slots. Reuse is decided by T1
        /// alone. Each positive value is written with the code into T1, T2 or T3, and zero values
        /// leave their slot untouched.
        /// </summary>
        private void SetOvertimeElofeldExtAllowance(string partition, double value1, double value2, double value3, string entitlement, AttendanceExtendedMainRow main, IList<OpusElofeldExt> elofeldList)
        {
            if (entitlement != "-1")
            {
                string type = "T1";
                OpusElofeldExt elofeldExt = null;
                double valueField;
                foreach (OpusElofeldExt item in elofeldList)
                {
                    if (item.Partition == partition)
                    {
                        valueField = (double)item.GetType().GetProperty(type.ToUpper()).GetValue(item, null);
                        if (valueField == 0)
                        {
                            elofeldExt = item;
                            break;
                        }
                    }
                }
                if (elofeldExt == null)
                {
                    elofeldExt = new OpusElofeldExt();
                    SetElofeldExtByMainRow(elofeldExt, main, false, partition, false);
                    elofeldList.Add(elofeldExt);
                    elofeldExt.Sorszam = elofeldList.Count;
                }
                if (value1 > 0)
                {
                    elofeldExt.T1 = value1;
                    elofeldExt.T1_JC = entitlement;
                }
                if (value2 > 0)
                {
                    elofeldExt.T2 = value2;
                    elofeldExt.T2_JC = entitlement;
                }
                if (value3 > 0)
                {
                    elofeldExt.T3 = value3;
                    elofeldExt.T3_JC = entitlement;
                }
            }
        }
        /// <summary>
        /// Looks for a record of the same partition whose A1 + A2 + A3 is zero, or creates one. It
        /// refreshes the common fields with the partition's cost codes and writes the three detail
        /// values into A1..A3. Only newly created records are appended and numbered.
        /// </summary>
        private void SetBaseHour(AttendanceExtendedDetailsRow detailsRow, AttendanceExtendedMainRow mainRow, string partition, IList<OpusElofeldExt> elofeldList)
        {
            OpusElofeldExt elofeldExt = null;
            if (elofeldList == null || elofeldList.Count == 0)
            {
                elofeldExt = new OpusElofeldExt();
            }

            if (elofeldExt == null)
            {                
                double valueField;
                foreach (OpusElofeldExt item in elofeldList)
                {
                    if (item.Partition == detailsRow.Partition)
                    {
                        valueField = item.A1 + item.A2 + item.A3;
                        if (valueField == 0)
                        {
                            elofeldExt = item;
                            break;
                        }
                    }

                }
                bool isNewRow = false;
                if (elofeldExt == null)
                {
                    elofeldExt = new OpusElofeldExt();
                    isNewRow = true;
                }
                SetElofeldExtByMainRow(elofeldExt, mainRow, false, partition, false);
                elofeldExt.A1 = detailsRow.Value1;
                elofeldExt.A2 = detailsRow.Value2;
                elofeldExt.A3 = detailsRow.Value3;
                if (isNewRow)
                {
                    elofeldList.Add(elofeldExt);
                    elofeldExt.Sorszam = elofeldList.Count;
                }
               
            }
        }

        /// <summary>
        /// Resets the day to a working day (MU): no times, no absence, zero hours and break, status
        /// "0", no hour entries. It saves the attendance under modUserId and syncs the schedule day
        /// type. Nothing happens when there is no session.
        /// </summary>
        public void SaveCopyAttendanceIfDayTypeMUAndEmptyArriveLeave(string modUserId)
        {
            if (m_session != null)
            {
                DeleteElofeldExt();
                m_hwAttendance.DayType = NapJellege.MU.ToString();
                m_hwAttendance.AbsenceTypeFlag = 0;
                m_hwAttendance.AbsenceType = " ";
                m_hwAttendance.Status = "0";
                m_hwAttendance.ArrivingTime = " ";
                m_hwAttendance.LeavingTime = " ";
                m_hwAttendance.WorkingHours = 0;
                m_hwAttendance.WorktimeBreak = 0;
                // Removing from the last index down keeps the remaining indices valid during the
                // loop.
                for (int i = m_hwAttendance.HwAttendanceHourList.Count-1; i >= 0; i--)
                {
                    m_hwAttendance.HwAttendanceHourList.RemoveAt(i);
                }

                PortalHolidayManager.SaveAttendance(modUserId, m_session, m_hwAttendance, false);

                if (m_hwAttendance != null && m_opusMunkarend != null)
                {
                    if (m_hwAttendance.DayType != m_opusMunkarend.Jelleg)
                    {
                        m_opusMunkarend.Jelleg = m_hwAttendance.DayType;
                        PortalHolidayManager.SaveOpusMunkarend(modUserId, m_session, m_opusMunkarend);
                    }
                }
                ClearCache();
            }
        }

        /// <summary>
        /// Uses the absence parameters the wrapper already holds.
        /// </summary>
        public void Save(string loggedUserId)
        {
            Save(loggedUserId, m_absenceParameters);
        }
        /// <summary>
        /// The order matters. The break is adjusted before hours are recomputed, and the schedule
        /// is synced only when the user changed the day type. Day-type clean-up must precede the
        /// correction check, which reads the cleaned values. Convert.ToInt32 throws FormatException
        /// for a non-numeric user id.
        /// </summary>
        public void Save(string loggedUserId, IDictionary<string, AbsenceParameters> absenceParameters)
        {
            SetAttendanceIfAttendanceTypeFlagChanged();
            CalculateWorkingHours();

            if (m_hwAttendance != null && m_opusMunkarend != null)
            {
                if (m_hwAttendance.DayType != m_opusMunkarend.Jelleg && m_isDayTypeModify)
                {
                    m_opusMunkarend.Jelleg = m_hwAttendance.DayType;
                    PortalHolidayManager.SaveOpusMunkarend(loggedUserId, m_session, m_opusMunkarend);
                }
            }

            if (m_hwAttendance != null)
            {
                SetAttendanceIfDayTypeChanged(absenceParameters);
                SetCorrectionByAttendance(m_hwAttendance);
                SetEntitlement(m_hwAttendance);
                m_hwAttendance.ModUserId = Convert.ToInt32(loggedUserId);
                m_hwAttendance.ModDate = Helper.DateToString(DateTime.Now);
                m_hwAttendance.ModTime = Helper.TimeToString6(DateTime.Now);

                PortalHolidayManager.SaveAttendance(loggedUserId, m_session, m_hwAttendance, false);
                m_modified = false;
                m_session.Evict(m_hwAttendance);
            }
            ClearCache();
        }

        /// <summary>
        /// Runs only after a day-type change. A whole-day absence survives only if weekend absences
        /// are enabled and the absence's allowed day types contain the new display day type;
        /// otherwise it is cleared to "-1". An absence code missing from the dictionary is kept.
        /// Hourly absences are always removed. A day that is no longer MU loses all actual and
        /// planned times, and its hours are recomputed.
        /// </summary>
        private void SetAttendanceIfDayTypeChanged(IDictionary<string, AbsenceParameters> absenceParameters)
        {
            if (m_dayTypeIsChanged)
            {
                if (AbsenceTypeFlag == AttendanceTypeFlag.Absence)
                {
                    if (absenceParameters.ContainsKey(Hianyzas))
                    {
                        AbsenceParameters hianyzasParameter = absenceParameters[Hianyzas];
                        if (!m_absenceOnWeekendEnabled || hianyzasParameter.DayType.IndexOf(NapJellegeDisplay) < 0)
                        {
                            AbsenceTypeFlag = AttendanceTypeFlag.None;
                            Hianyzas = "-1";
                        }                    
                    }
                }
                else if (AbsenceTypeFlag == AttendanceTypeFlag.Hour)
                {
                    for (int i = m_hwAttendance.HwAttendanceHourList.Count-1; i >= 0; i--)
                    {
                        m_hwAttendance.HwAttendanceHourList.RemoveAt(i);
                    }
                    AbsenceTypeFlag = AttendanceTypeFlag.None;
                }
                if (NapJellege != NapJellege.MU)
                {
                    Erkezes = null;
                    Tavozas = null;
                    ErkezesTerv = null;
                    TavozasTerv = null;
                    CalculateWorkingHours();
                }
            }
        }

        private void SetAttendanceIfAttendanceTypeFlagChanged()
        {
            // After the absence flag changes to none or hourly, an MU day gets the user group's
            // default break and other day types get zero.
            if (m_attendanceTypeFlagChangedToNoneOrHour && m_hwAttendance != null && m_userGroup != null)
            {
                if (m_napJellege == NapJellege.MU)
                {
                    MunkaSzunet = m_userGroup.WorkTimeBreak;
                }
                else
                {
                    MunkaSzunet = 0;
                }
            }
        }

        /// <summary>
        /// A blank or whitespace code becomes "-1", so " " turns into "-1". Null and non-blank
        /// codes are returned unchanged.
        /// </summary>
        private string SetEntitlementEmpty(string entitlement)
        {
            if (entitlement != null && entitlement.Trim() == string.Empty)
            {
                return "-1";
            }
            else
            {
                return entitlement;
            }
        }

        private void SetEntitlement(HwAttendance attendance)
        {
            // Normalizes the five type codes of the attendance so that "no selection" is stored
            // consistently as "-1".
            attendance.AbsenceType = SetEntitlementEmpty(attendance.AbsenceType);
           
            attendance.DutyType = SetEntitlementEmpty(attendance.DutyType);
            
            attendance.OvertimeType = SetEntitlementEmpty(attendance.OvertimeType);
            
            attendance.RemunerationType = SetEntitlementEmpty(attendance.RemunerationType);
            
            attendance.StandbyType = SetEntitlementEmpty(attendance.StandbyType);
        }

        /* need for correctionFlag modify.*/
        private string PlanCorrectionCheckString
        {
            get { return m_planCorrectionCheckString; }
            set { m_planCorrectionCheckString = value; }
        }

        /* need for correctionFlag modify.*/
        private string FactCorrectionCheckString
        {
            // Holds the fact check string that SetCorrectionByAttendance compares with a freshly
            // generated one; a difference marks a correction.
            get { return m_factCorrectionCheckString; }
            set { m_factCorrectionCheckString = value; }
        }
        public int UserGroupShift
        {
            get
            {
                // Throws NullReferenceException when no user group is loaded.
                return m_userGroup.Shift;
            }
        }


        /* need for correctionFlag modify.*/
        private void SetCorrectionByAttendance(HwAttendance attendance)
        {
            // Only ever sets Correction to 1; it never clears it. For a transmitted,
            // plan-generated, approved day: a holiday-entitlement absence is left alone, and
            // another absence differing from the payroll absence, or with none loaded, is flagged.
            // Hourly absences are always flagged. Any overtime, standby, duty or remuneration
            // hours are flagged, as is an MU day whose plan and actual check strings differ.
            // Transmitted is then set to 2.
            if (attendance.Correction != 1)
            {
                if (attendance.Transmitted == 1 && attendance.PlanGenerated == 1 && attendance.Status == "1")
                {
                    if (attendance.AbsenceTypeFlag == (short) AttendanceTypeFlag.Absence)
                    {
                        if (attendance.AbsenceType.Trim() == m_holidayEntitlement)
                        {
                            return;
                        }
                        else if (m_opusBerHianyzas == null || m_opusBerHianyzas.HiOka.Trim() != attendance.AbsenceType.Trim())
                        {
                            attendance.Correction = 1;
                            attendance.Transmitted = 2;
                        }
                    }
                    else if (attendance.AbsenceTypeFlag == (short) AttendanceTypeFlag.Hour)
                    {
                        attendance.Correction = 1;
                        attendance.Transmitted = 2;
                    }
                    else
                    {
                        if (attendance.OvertimeHours != 0 || attendance.StandbyHours != 0 || attendance.DutyHours != 0 || attendance.Remuneration != 0)
                        {
                            attendance.Correction = 1;
                            attendance.Transmitted = 2;
                        }
                        else if (attendance.DayType == NapJellege.MU.ToString())
                        {
                            if (GeneratePlanCorrectionCheck(true) != GeneratePlanCorrectionCheck(false))
                            {
                                attendance.Correction = 1;
                                attendance.Transmitted = 2;
                            }
                        }
                    }
                }
                else if (attendance.Transmitted == 2 || (attendance.Transmitted == 1 && attendance.PlanGenerated == 0))
                {
                    if (FactCorrectionCheckString != GenerateFactCorrectionCheck())
                    {
                        attendance.Correction = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty becomes a single space; whitespace-only strings pass through unchanged.
        /// </summary>
        protected string OracleNullString(string str)
        {
            if(string.IsNullOrEmpty(str))
            {
                return " ";
            }
            else
            {
                return str;
            }
        }

        public bool HasAttendance()
        {
            return m_hasHwAttendance;
        }

        public bool HasEntryMovement()
        {
            return m_hasHwEntryMovement;
        }

        public bool HasHoliday()
        {
            return m_hasHwHoliday;
        }       

        public bool HasBerHianyzas()
        {
            return m_hasOpusBerHianyzas;
        }

        public bool HasMunkaterv()
        {
            return m_hasOpusMunkaterv;
        }

        /// <summary>
        /// The unbound role makes arrival and leaving read-only; the other three listed roles make
        /// them editable. Any other role leaves the flags as they were.
        /// </summary>
        private void ApplyGroupRole(GroupRoleEnum role)
        {
            switch (role)
            {
                case GroupRoleEnum.GroupBound:
                    ApplyGroupBoundRole();
                    break;
                case GroupRoleEnum.GroupUnBound:
                    ApplyGroupUnBoundRole();
                    break;
                case GroupRoleEnum.GroupBoundAlwaysEdit:
                    ApplyGroupBoundAlwaysEditRole();
                    break;
                case GroupRoleEnum.GroupLeader:
                    ApplyGroupLeaderRole();
                    break;
                default:
                    break;
            }
        }

        private void ApplyGroupBoundRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
        }

        private void ApplyGroupUnBoundRole()
        {
            ErkezesReadOnly = true;
            TavozasReadOnly = true;
        }

        private void ApplyGroupBoundAlwaysEditRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
            // Only this role sets the always-edit membership flag.
            m_isMemeberOfRoleBoundAlwaysEditGroup = true;
        }

        private void ApplyGroupLeaderRole()
        {
            ErkezesReadOnly = false;
            TavozasReadOnly = false;
        }

        /// <summary>
        /// Concatenates the fact values without separators, so any change in them gives a different
        /// string. Arrival and leaving are included only when the frame is "1". The absence type is
        /// included only for the two listed record types. Hour entries are appended in list order.
        /// </summary>
        public string GenerateFactCorrectionCheck()
        {
            string generatedString = m_hwAttendance.WorktimeFrame;
            if (m_hwAttendance.WorktimeFrame == "1")
            {
                generatedString += m_erkezes.ToString() + m_tavozas.ToString();
            }
            generatedString += m_napJellege.ToString()
                + m_hwAttendance.WorkingHours.ToString()
                + m_hwAttendance.OvertimeHours.ToString()
                + m_hwAttendance.OvertimeType
                + m_hwAttendance.StandbyHours.ToString()
                + m_hwAttendance.StandbyType
                + m_hwAttendance.DutyHours.ToString()
                + m_hwAttendance.DutyType
                + ((m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.NoSelection || m_absenceRecordType == AttendanceAbsenceRecordTypeEnum.AttendanceExtendedWithEditableType) ? m_hwAttendance.AbsenceType : "")
                + m_hwAttendance.AbsenceTypeFlag.ToString()
                + m_hwAttendance.CostCentre
                + m_hwAttendance.CostCentreTypeFlag.ToString();
            if (m_hwAttendance.HwAttendanceHourList != null)
            {
                foreach (HwAttendanceHour item in m_hwAttendance.HwAttendanceHourList)
                {
                    generatedString += item.AttendanceHoursType.ToString() + item.AttendanceHours.ToString();
                }
            }

            return generatedString;
        }

        /// <summary>
        /// With plan true it describes the planned day, otherwise the actual one. With frame "0",
        /// the planned side is the planned span minus break minutes / 60 on an MU day. For example,
        /// an 8.5-hour span with a 30-minute break appends 8. The actual side uses WorkingHours.
        /// Other frames append the arrive and leave strings. The result starts with the frame
        /// value.
        /// </summary>
        public string GeneratePlanCorrectionCheck(bool plan)
        {
            string generatedString = m_hwAttendance.WorktimeFrame;

            if (plan)
            {
                if (m_hwAttendance.WorktimeFrame == "0")
                {
                    double hour = 0;
                    if (NapJellege == NapJellege.MU && ErkezesTerv != null && TavozasTerv != null)
                    {
                        hour = Math.Round(Helper.GetDiffHours(ErkezesTerv, TavozasTerv) - (MunkaSzunet == 0 ? 0 : (double)MunkaSzunet / 60), 2);
                        generatedString += hour.ToString();
                    }
                }
                else
                {
                    generatedString += m_hwAttendance.ArrivePlanned + m_hwAttendance.LeavePlanned;
                }
            }
            else
            {
                if (m_hwAttendance.WorktimeFrame == "0")
                {
                    generatedString += m_hwAttendance.WorkingHours.ToString();
                }
                else
                {
                    generatedString += m_hwAttendance.ArrivingTime + m_hwAttendance.LeavingTime;
                }
            }

            return generatedString;
        }

        #endregion
        #region Counting methods

        /// <summary>
        /// Copies times, hours and type codes, break, frame, model and remuneration from another
        /// attendance, turning empty codes into "-1". Plant and cost centre are copied only on
        /// request. The copy is marked modified and unapproved; nothing is stored until Save.
        /// </summary>
        public void Copy(AttendanceExtended copiedAttendance, bool isCopyPlant, bool isCopyCostCenter)
        {
            m_modified = true;
            Jovahagyva = false;

            Erkezes = copiedAttendance.Erkezes;
            Tavozas = copiedAttendance.Tavozas;
            ErkezesTerv = copiedAttendance.ErkezesTerv;
            TavozasTerv = copiedAttendance.TavozasTerv;
            m_hwAttendance.DutyHours = copiedAttendance.UgyeletOra;
            m_hwAttendance.DutyType = copiedAttendance.UgyeletJogcim;
            m_hwAttendance.OvertimeHours = copiedAttendance.Overtime;
            m_hwAttendance.OvertimeType = copiedAttendance.OvertimeJogcim == "" ? "-1" : copiedAttendance.OvertimeJogcim;
            m_hwAttendance.StandbyHours = copiedAttendance.KeszenletOra;
            m_hwAttendance.StandbyType = copiedAttendance.KeszenletJogcim == "" ? "-1" : copiedAttendance.KeszenletJogcim;

            m_hwAttendance.WorktimeBreak = copiedAttendance.MunkaSzunet;

            m_hwAttendance.WorktimeFrame = copiedAttendance.Keret;
            m_hwAttendance.WorktimeModell = copiedAttendance.Modell;
            m_hwAttendance.Remuneration = copiedAttendance.EgyebJarandosag;
            m_hwAttendance.RemunerationType = copiedAttendance.EgyebJarandosagJogcim == "" ? "-1" : copiedAttendance.EgyebJarandosagJogcim;
            if (isCopyPlant)
            {
                m_hwAttendance.Plant = copiedAttendance.Uzem;
            }
            if (isCopyCostCenter)
            {
                m_hwAttendance.CostCentre = copiedAttendance.CostCenter;
            }
        }        

        #endregion

        /// <summary>
        /// Both the attendance's day type and the calendar day's type must be one of the paid
        /// holiday types for the lock to apply.
        /// </summary>
        public bool DayTypeReadonly
        {
            get
            {
                //Ha nem szerkeszthet a kiadási és pihenőnapokat akkor readonly a nap jellege legördülő.
                if (!Parameter.GetAssignmentAndAttendancePaydHolidaysEditable()
                     && IsPaydHoliday(NapJellege.ToString())
                     && IsPaydHoliday(m_opusNaptar.Jelleg))
                    
                    return true;

                return false;
            }
        }

        public string NextDayType
        {
            get { return m_nextDayType; }
        }

        /// <summary>
        /// True only for the IH, PI and KI day-type names.
        /// </summary>
        private bool IsPaydHoliday(string dayType)
        {
            if (dayType == NapJellege.IH.ToString() || dayType == NapJellege.PI.ToString() || dayType == NapJellege.KI.ToString())
                return true;
            else
                return false;
        }
    }
}
