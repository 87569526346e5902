/*
 * Reads stored configuration values by ParameterEnum key through ParameterManager.I and turns the
 * returned strings into typed answers: flags that are true only for the exact text "1", integers
 * and enum values with fixed fallbacks, and strings with fallbacks when the lookup throws. The
 * class keeps no copy of any value, so every getter asks ParameterManager.I again on each call.
 * The main calculation is GetAttendanceIntervallByParameters, which builds an attendance period
 * from the start and end day parameters and two month-shift settings. GetTargyho, GetTargyev,
 * GetPayrollPeriodLastDayByOpusMonth and IsDateBeforeOpusPayrollPeriod build on that period. The
 * session and culture given to the constructor are used only for the subject-month lookup through
 * PortalDataManager and for GetLastValueChange. Static members need no instance and use only
 * ParameterManager.I or fixed values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using System.Web.UI.WebControls;
using VTPortal.Enums;
using System.Security.Cryptography;
using System.Data;
using System.Net.Mail;
using NHibernate;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Marked Serializable, so an instance can be stored wherever serialized objects are kept; the
    /// NHibernate session and culture fields are serialized along with it.
    /// </summary>
    [Serializable]
    public class Parameter
    {
        /// <summary>
        /// Session passed to PortalDataManager.GetTargyho and
        /// ParameterManager.GetParameterIdByName; the getters that read it need a usable session.
        /// </summary>
        ISession m_session;
        /// <summary>
        /// Culture used only by GetLastValueChange when resolving a parameter id by name;
        /// GetListTitle takes its own culture argument instead.
        /// </summary>
        VTPCultureInfo m_culture;
        private static IDictionary<string, IList<ListItem>> m_absenceList;

        static Parameter()
        {
        }

        /// <summary>
        /// Only stores the two references; nothing is read from the database until a getter is
        /// called.
        /// </summary>
        public Parameter(ISession session, VTPCultureInfo culture)
        {
            this.m_session = session;
            this.m_culture = culture;
        }

        /// <summary>
        /// Returns the share of the year that has passed by the end of the given month. The day and
        /// year of the date are ignored.
        /// </summary>
        public double GetEvesSzabadsagSzazalekByDate(DateTime date)
        {
            // The cast to double comes before the division; plain integer division would give 0
            // for months 1 to 11. Example: April gives 4 / 12 ≈ 0.333, and December gives 1.0.
            return (double)date.Month / 12;
        }

        /// <summary>
        /// Shows the flag pattern used throughout this class: only the exact string "1" counts as
        /// on. Null, empty, "0", " 1" or "true" all give false.
        /// </summary>
        public Boolean IsPeremidoAutTulora()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PAPERA_AUT_USE);

            if (value == "1")
                return true;

            return false;
        }

        /// <summary>
        /// Returns the limit as text, not as a number, so callers must parse it themselves.
        /// </summary>
        public String GetPeremidoAutTuloraLimit()
        {
            try
            {
                String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PAPERA_AUT_LIMIT);

                // A blank or whitespace-only stored value means a limit of "0". A null value makes
                // Trim throw, and the catch below then returns the fixed fallback.
                if (value.Trim() == "")
                    return "0";
                else
                    return value;
            }
            catch
            {
                // Any failure, whether in the lookup or on a null value, returns this fixed limit
                // instead of "0".
                return "40";
            }
        }

        /// <summary>
        /// An empty or null value gives 3. A non-numeric value is not caught, so Convert.ToInt32
        /// throws FormatException to the caller.
        /// </summary>
        public Int32 GetMaxInstantHoliday()
        {
            var value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.MAX_INSTANT_HOLIDAY_COUNT);

            if (StringHelper.IsNullOrEmpty(value))
                return 3;
            else
                return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// An empty value gives 0. A non-numeric value throws, because this getter has no catch,
        /// unlike the overtime limit getters below.
        /// </summary>
        public Int32 GetScheduledMailDay()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USER_SCHEDULEDMAIL_DAY);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
                return Convert.ToInt32(value);
        }

        /// <summary>
        /// Returns 0 both when the parameter is empty and when it cannot be parsed, so callers
        /// cannot tell "unset" from "invalid". The same holds for the other check-limit getters
        /// that follow.
        /// </summary>
        public int GetDailyOvertimeCheckLimit()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DAILY_OVERTIME_CHECK_LIMIT);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
            {
                // The catch also covers values outside the Int32 range (OverflowException), which
                // likewise become 0.
                try
                {
                    return System.Convert.ToInt32(value);

                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same 0 fallback for empty or unparsable values as GetDailyOvertimeCheckLimit, read from
        /// the combined overtime-and-working-hours key.
        /// </summary>
        public int GetDailyOvertimeAndWorkingHoursCheckLimit()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DAILY_OVERTIME_AND_WORKING_HOURS_CHECK_LIMIT);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
            {
                try
                {
                    return System.Convert.ToInt32(value);

                }
                catch
                {
                    return 0;
                }
            }
        }

        public Boolean IsLeaderOnlyPlanEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.LEADER_ONLY_PLAN_EDITABLE);

            if (value == "1")
                return true;

            return false;
        }

        /// <summary>
        /// Reads DAILY_WORKING_HOURS_CHECK_LIMIT; an empty or unparsable value gives 0.
        /// </summary>
        public int GetMaxiDailyWorkingHours()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DAILY_WORKING_HOURS_CHECK_LIMIT);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
            {
                try
                {
                    return System.Convert.ToInt32(value);

                }
                catch
                {
                    return 0;
                }
            }
        }

        public int GetWeeklyOvertimeCheckLimit()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.WEEKLY_OVERTIME_CHECK_LIMIT);
            // The value is trimmed before the emptiness test, so an all-blank value also counts as
            // empty and gives 0.
            if (StringHelper.IsNullOrEmpty(value.Trim()))
                return 0;
            else
            {
                try
                {
                    return System.Convert.ToInt32(value);

                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Weekly counterpart of GetDailyOvertimeAndWorkingHoursCheckLimit, with the same 0
        /// fallback.
        /// </summary>
        public int GetWeeklyOvertimeAndWorkingHoursCheckLimit()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.WEEKLY_OVERTIME_AND_WORKING_HOURS_CHECK_LIMIT);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
            {
                try
                {
                    return System.Convert.ToInt32(value);
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// An empty value gives 0; a non-numeric value throws FormatException, because there is no
        /// catch.
        /// </summary>
        public Int32 GetScheduledMailDayBeforeXday()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USER_SCHEDULEDMAIL_X_DAY_BEFORE);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            else
                return Convert.ToInt32(value);
        }

        /// <summary>
        /// Takes the subject month from PortalDataManager, steps back one month and returns the end
        /// of that month's attendance period. The end comes from
        /// GetAttendanceIntervallByParameters, so it is the exclusive end, one day after the
        /// configured last day.
        /// </summary>
        public DateTime GetPayrollPeriodLastDayByOpusMonth()
        {
            var selectedHonap = GetTargyhoOpus();
            var selectedEv = GetTargyEvOpus();

            // January wraps to December of the previous year. Example: a subject month of 2024-01
            // uses period month 12 of 2023.
            if (selectedHonap == 1)
            {
                selectedHonap = 12;
                selectedEv -= 1;
            }
            else
                selectedHonap -= 1;

            var start = new DateTime();
            var end = new DateTime();

            // With default settings (days 1 to 31, same month, last day of month) and a subject
            // month of 2024-03, this computes February 2024 and returns 2024-03-01.
            GetAttendanceIntervallByParameters(selectedEv.ToString(), selectedHonap.ToString(), ref start, ref end);

            return end;
        }

        /// <summary>
        /// The stored subject-month string gets "01" appended and is parsed by Helper.StringToDate;
        /// only the year is kept. This ignores the SEARCH_MONTH_TYPE setting that GetTargyev
        /// consults.
        /// </summary>
        public Int32 GetTargyEvOpus()
        {
            return Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Year;
        }

        /// <summary>
        /// Same parse as GetTargyEvOpus but keeps the month; this always uses the stored subject
        /// month, whatever SEARCH_MONTH_TYPE says.
        /// </summary>
        public Int32 GetTargyhoOpus()
        {
            return Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Month;
        }

        /// <summary>
        /// Returns the month whose attendance period contains today. When SEARCH_MONTH_TYPE is
        /// OPUS, or is empty (which also maps to OPUS), it returns the stored subject month
        /// instead.
        /// </summary>
        public int GetTargyho()
        {
            if (GetSearchMonthType() == SearchMonthTypeEnum.OPUS)
                return Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Month;

            int actualMonth = DateTime.Now.Month;
            // Drops the time of day, so today is compared with the midnight boundaries of the
            // period.
            DateTime actualDateOnly = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime periodStart = new DateTime();
            DateTime periodEnd = new DateTime();
            // The period for the current calendar month may start in the previous month or end in
            // the next one, depending on the shift settings, so today can fall outside it.
            GetAttendanceIntervallByParameters(DateTime.Now.Year.ToString(), actualMonth.ToString(), ref periodStart, ref periodEnd);

            // Today is before the period start, so it belongs to the previous month's period;
            // month 1 wraps to 12.
            if (actualDateOnly.CompareTo(periodStart) < 0)
            {
                actualMonth--;
                if (actualMonth == 0)
                    actualMonth = 12;
            }

            // The period end is exclusive, so reaching it means today belongs to the next month's
            // period. Example: days 21 to 20 with the previous-month start; on 2024-01-25 the
            // January period ends on 2024-01-21 exclusive, so the answer is month 2.
            if (actualDateOnly.CompareTo(periodEnd) >= 0)
            {
                actualMonth++;
                if (actualMonth == 13)
                    actualMonth = 1;
            }


            return actualMonth;
        }

        /// <summary>
        /// True when the date lies before the first day of the attendance period of the stored
        /// subject month; dates inside or after that period give false.
        /// </summary>
        public bool IsDateBeforeOpusPayrollPeriod(DateTime date)
        {
            string selectedEv = GetTargyEvOpus().ToString();
            string selectedHonap = GetTargyhoOpus().ToString();

            var start = new DateTime();
            var end = new DateTime();

            GetAttendanceIntervallByParameters(selectedEv, selectedHonap, ref start, ref end);

            // The start is at midnight, so any time on the start day itself already counts as not
            // before.
            return date.CompareTo(start) < 0;
        }

        /// <summary>
        /// Builds one attendance period for the given year and month and returns it through start
        /// (inclusive) and end (exclusive, one day after the configured last day). The start and
        /// end days come from parameters; the two month-type settings choose whether the period
        /// starts in the previous month and ends in the next one. Example: year "2024", month "1",
        /// previous-month start, last-day-of-month end, days 21 and 20 give start 2023-12-21 and
        /// end 2024-01-21.
        /// </summary>
        public void GetAttendanceIntervallByParameters(string selectedEv, string selectedHonap, ref DateTime start, ref DateTime end)
        {
            int year = Convert.ToInt32(selectedEv);
            // A blank month defaults to January. A non-numeric year or month throws
            // FormatException from Convert.ToInt32.
            int month = (selectedHonap.Trim() == "") ? 1 : Convert.ToInt32(selectedHonap);
            int yearFrom = 0;
            int monthFrom = 0;

            // The from and to days are read once per call here. Each month-type getter called
            // below reads its own parameter as well, so one call makes four separate lookups.
            int fromDay = GetAttendanceFillPeriodFromDay();

            int yearTo = 0;
            int monthTo = 0;
            int toDay = GetAttendanceFillPeriodToDay();

            PeriodStartMonthTypeEnum periodStartMonthType = GetAttendancePeriodStartMonthType();
            PeriodEndMonthTypeEnum periodEndMonthType = GetAttendancePeriodEndMonthType();

            int daysCount;

            // Only the two named start types are handled. Any other number left by the enum cast
            // keeps yearFrom and monthFrom at 0, and DateTime.DaysInMonth below then throws
            // ArgumentOutOfRangeException.
            switch (periodStartMonthType)
            {
                // The period starts in the month before the requested one; January steps back to
                // December of the previous year.
                case PeriodStartMonthTypeEnum.PreviousMonth:
                    if (month > 1)
                    {
                        monthFrom = month - 1;
                        yearFrom = year;
                    }
                    else //month==1
                    {
                        monthFrom = 12;
                        yearFrom = (year - 1);
                    }
                    break;

                case PeriodStartMonthTypeEnum.SameMonth:
                    monthFrom = month;
                    yearFrom = year;
                    break;
            }

            // As with the start type, an end type that matches neither case leaves yearTo and
            // monthTo at 0, and the DaysInMonth call for the end then throws.
            switch (periodEndMonthType)
            {
                case PeriodEndMonthTypeEnum.NextMonth:
                    // Only December (month 12) needs to roll the end into January of the next
                    // year.
                    if (month > 11) //DECEMBER
                    {
                        monthTo = 1;
                        yearTo = year + 1;
                    }
                    else
                    {
                        monthTo = month + 1;
                        yearTo = year;
                    }
                    break;

                // The period ends in the requested month itself.
                case PeriodEndMonthTypeEnum.LastDayOfMonth:
                    monthTo = month;
                    yearTo = year;
                    break;
            }

            // The start day is clamped to the length of its month. Example: a start day of 31 in
            // February 2023 becomes 28.
            daysCount = DateTime.DaysInMonth(yearFrom, monthFrom);
            if (fromDay > daysCount)
                fromDay = daysCount;

            // A stored 0 is treated as day 1. Negative days are not adjusted, so the DateTime
            // constructor would throw for them.
            if (fromDay == 0)
                fromDay = 1;

            // With the default to-day of 31, clamping makes the period end on the last day of
            // whatever month it ends in.
            daysCount = DateTime.DaysInMonth(yearTo, monthTo);
            if (toDay > daysCount)
                toDay = daysCount;

            if (toDay == 0)
                toDay = 1;

            // Both dates are midnight values, with no time part.
            start = new DateTime(yearFrom, monthFrom, fromDay);
            end = new DateTime(yearTo, monthTo, toDay);
            // Adding one day turns the inclusive last day into an exclusive end, which is why
            // callers compare with >= against end.
            end = end.AddDays(1);
        }

        /// <summary>
        /// Year counterpart of GetTargyho: it returns the year whose attendance period contains
        /// today, or the stored subject year when SEARCH_MONTH_TYPE is OPUS or empty.
        /// </summary>
        public int GetTargyev()
        {
            if (GetSearchMonthType() == SearchMonthTypeEnum.OPUS)
                return Helper.StringToDate(PortalDataManager.GetTargyho(m_session) + "01").Year;

            int actualMonth = DateTime.Now.Month;
            int actualYear = DateTime.Now.Year;
            DateTime actualDateOnly = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime periodStart = new DateTime();
            DateTime periodEnd = new DateTime();
            GetAttendanceIntervallByParameters(actualYear.ToString(), actualMonth.ToString(), ref periodStart, ref periodEnd);

            // Only the year is returned, so the month is not wrapped here; moving back from
            // January changes the year alone.
            if (actualDateOnly.CompareTo(periodStart) < 0)
            {
                actualMonth--;
                if (actualMonth == 0)
                    actualYear--;
            }

            // Example: with days 21 to 20 and the previous-month start, on 2023-12-25 the December
            // period ends on 2023-12-21 exclusive, so the month becomes 13 and the year 2024.
            if (actualDateOnly.CompareTo(periodEnd) >= 0)
            {
                actualMonth++;
                if (actualMonth == 13)
                    actualYear++;
            }


            return actualYear;
        }

        /// <summary>
        /// An empty value gives 30 days; a non-numeric value throws, because there is no catch.
        /// </summary>
        public int GetBossWarningDaysCountForEmployeeHoliday()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.BOSS_WARNING_DAYS);
            if (StringHelper.IsNullOrEmpty(value))
                return 30;
            else
                return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Enum getters like this one cast the parsed integer straight to the enum. C# accepts
        /// numbers with no named member, so a stored value outside the defined members passes
        /// through unchecked.
        /// </summary>
        public AuthorityTypeEnum GetAuthorityType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.AUTHORITY_TYPE);
            if (StringHelper.IsNullOrEmpty(value))
                return AuthorityTypeEnum.USER;
            else
                return (AuthorityTypeEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Uses string.IsNullOrEmpty rather than StringHelper, with the same effect for empty or
        /// null values, which give NO_CORRECTION.
        /// </summary>
        public HolidayCorrectionEnum GetHolidayCorrectionType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.HOLIDAY_CORRECTION_TYPE);
            if (string.IsNullOrEmpty(value))
                return HolidayCorrectionEnum.NO_CORRECTION;
            else
                return (HolidayCorrectionEnum)System.Convert.ToInt32(value);
        }

        public AttendancePrintLanguageEnum GetAttendancePrintLanguage()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_LANGUAGE);
            if (string.IsNullOrEmpty(value))
                return AttendancePrintLanguageEnum.User;
            else
                return (AttendancePrintLanguageEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty means SameMonth, so by default the attendance period starts in the requested
        /// month.
        /// </summary>
        public PeriodStartMonthTypeEnum GetAttendancePeriodStartMonthType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_FILL_PERIOD_SHIFT_MONTH_STARTING);
            if (StringHelper.IsNullOrEmpty(value))
                return PeriodStartMonthTypeEnum.SameMonth;
            else
                return (PeriodStartMonthTypeEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty means LastDayOfMonth, so by default the period ends in the requested month.
        /// </summary>
        public PeriodEndMonthTypeEnum GetAttendancePeriodEndMonthType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_FILL_PERIOD_SHIFT_MONTH_ENDING);
            if (StringHelper.IsNullOrEmpty(value))
                return PeriodEndMonthTypeEnum.LastDayOfMonth;
            else
                return (PeriodEndMonthTypeEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty gives day 1. Values larger than the month are clamped later by
        /// GetAttendanceIntervallByParameters, not here.
        /// </summary>
        public Int32 GetAttendanceFillPeriodFromDay()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_FILL_PERIOD_FROM_DAY);
            if (StringHelper.IsNullOrEmpty(value))
                return 1;
            else
                return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty gives day 31; GetAttendanceIntervallByParameters clamps it to the real month
        /// length.
        /// </summary>
        public Int32 GetAttendanceFillPeriodToDay()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_FILL_PERIOD_TO_DAY);
            if (StringHelper.IsNullOrEmpty(value))
                return 31;
            else
                return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty gives StandbyTypeEnum.SYSTEM; other numbers are cast without checking.
        /// </summary>
        public StandbyTypeEnum GetStandbyType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.STANDBY_TYPE);
            if (StringHelper.IsNullOrEmpty(value))
                return StandbyTypeEnum.SYSTEM;
            else
                return (StandbyTypeEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Empty gives TimeDisplayEnum.OFF.
        /// </summary>
        public TimeDisplayEnum GetTimeDisplay()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.TIMEDISPLAY_TYPE);
            if (StringHelper.IsNullOrEmpty(value))
                return TimeDisplayEnum.OFF;
            else
                return (TimeDisplayEnum)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// An empty value gives 15 days; a non-numeric value throws FormatException.
        /// </summary>
        public int GetEmployeeWarningDaysCountForEmployeeHoliday()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.EMPLOYEE_WARNING_DAYS);
            if (StringHelper.IsNullOrEmpty(value))
                return 15;
            else
                return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Returns true only when the expiry switch is "1" and a numeric day count is set, and the
        /// last change plus that many days is already in the past.
        /// </summary>
        public Boolean IsPasswordExpire(DateTime lastModifyDate)
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PASSWD_TOO_OLD);
            if (value == "1")
            {
                String days = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PASSWD_EXPIRE_DAYS);
                int day = 0;

                // An empty day count, or one that fails to parse, leaves the password treated as
                // not expired.
                if (!StringHelper.IsNullOrEmpty(days))
                {
                    try
                    {
                        day = System.Convert.ToInt32(days);

                        // Example: lastModifyDate 2024-01-01 with 90 days gives 2024-03-31 at the
                        // same time of day; from any moment after that the password counts as
                        // expired. The comparison uses local DateTime.Now.
                        if (DateTime.Compare(lastModifyDate.AddDays(day), DateTime.Now) < 0)
                            return true;
                    }
                    catch { }
                }
            }

            // Reached when the switch is off, the days value is missing or unparsable, or the
            // deadline has not yet passed.
            return false;
        }

        /// <summary>
        /// Reads HOLIDAY_CALCULATION_METHOD and reports "1" as true.
        /// </summary>
        public Boolean IsAbsenceOnWeekend()
        {
            var value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.HOLIDAY_CALCULATION_METHOD);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsStandbyDutyReplaceAfternoonNightAllowance()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.STANDBY_DUTY_REPLACE_AFTERNOON_NIGHT_ALLOWANCE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsEntryMovementSystem()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ENTRY_MOVEMENT_SYSTEM);

            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the CONNECTION_USING key; it is true only for "1".
        /// </summary>
        public Boolean IsZalreFenConnection()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.CONNECTION_USING);

            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsPlanGenerated()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PLAN_GENERATING);

            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsPlanEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PLAN_EDITABLE);

            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsHolidaySubjectMonthEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.HOLIDAY_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsMultiPrintExcelForAdminsVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DISPLAY_MULTIPRINT_EXCEL);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Empty means OPUS, which makes GetTargyho and GetTargyev return the stored subject month
        /// instead of deriving it from today.
        /// </summary>
        public SearchMonthTypeEnum GetSearchMonthType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.SEARCH_MONTH_TYPE);
            if (StringHelper.IsNullOrEmpty(value))
                return SearchMonthTypeEnum.OPUS;
            else
                return (SearchMonthTypeEnum)System.Convert.ToInt32(value);
        }

        public Boolean IsUgyelet()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USE_UGYELET);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsDayTypeEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DAY_TYPE_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsFrameUsable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.FRAME_USE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsModelUsable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.MODEL_USE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsOverTimeCalculate()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.OVERTIME_CALCULATE);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns -1 when the value is null, because Trim throws and the exception is caught, and
        /// also when the value is blank or not a number. Callers should treat -1 as "not
        /// configured".
        /// </summary>
        public Int32 CalculatedOvertimeType()
        {
            String calcType = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.CALCULATED_OVERTIME_TYPE);
            try
            {
                return Convert.ToInt32(calcType.Trim());
            }
            catch
            {
                return -1;
            }
        }

        public Boolean IsAttendanceEnterTimeEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_ENTERTIME_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsSendMailEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.SEND_EMAIL_EVERY_MESSAGE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsSendSMSEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.SEND_SMS_EVERY_MESSAGE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAttendanceExitTimeEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_EXITTIME_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsUsingButtonVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USER_SCREEN_BUTTONS_USING);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fixed at 0.5 hours; it is not read from the parameter store, so changing it needs a code
        /// change.
        /// </summary>
        public static float PermissibleDifferenceHours
        {
            get { return (float)0.5; }
        }

        /// <summary>
        /// Returns the stored pattern as is, with no fallback; null or empty pass through to the
        /// caller.
        /// </summary>
        public String GetPasswordRegExp()
        {
            return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PASSWORD_REGEXP);
        }

        /// <summary>
        /// Returned as text; an empty value yields a fixed default string instead of a number.
        /// </summary>
        public String GetHolidayEntitlement()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.HOLIDAYENTITLEMENT);
            if (StringHelper.IsNullOrEmpty(value))
                return "300";
            else
                return value; 
        }

        public Boolean IsBerAzonVisible()
        {

            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.STATUSBAR_BERAZON_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsTervezettVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.STATUSBAR_TERVEZETT_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same -1 convention as CalculatedOvertimeType for a missing, blank or unparsable value.
        /// </summary>
        public Int32 DefaultZalrefenOvertimeType()
        {
            String calcType = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DEFAULT_ZALREFEN_OVERTIME_TYPE);
            try
            {
                return Convert.ToInt32(calcType.Trim());
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// A return of -1 means no usable break value is set, and must not be read as a length.
        /// </summary>
        public Int32 DefaultWorkTimeBreak()
        {
            string defaultBreak = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.DEFAULT_WORKTIME_BREAK);
            try
            {
                return Convert.ToInt32(defaultBreak.Trim());
            }
            catch
            {
                return -1;
            }
        }

        public Boolean IsUserGroupHistory()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USER_GROUP_HISTORY);

            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAttendancePrintable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Always true, with no parameter lookup.
        /// </summary>
        public static bool IsAssignmentFullMonthView()
        {
            return true;
        }

        public Boolean IsKtghelyEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.EFOP_KTGHELY_USE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsJogcimMegnevezesDisplay()
        {
            String actualValue = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.JOGCIM_MEGNEVEZES_DISPLAY);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        public Boolean IsPlantEditable()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.USER_PLANT_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsRemunerationVisible()
        {
            String actualValue = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.REMUNERATION_VISIBLE);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAttendanceCopy()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_COPY);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsOnlyAdminMakeCorrection()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ADMIN_ONLY_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsOvertimeIntOnly()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.OVERTIME_ROUND_TYPE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsPlanCopyToFacts()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PLAN_COPY_TO_FACT);
            if (value == "1")
                return true;
            else
                return false;
        }


        public Boolean IsBasicDataVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.BASIC_DATA_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsSendPasswordButtonEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.SENDPASSWORD_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsMultilanguageEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.MULTILANGUAGE_USING);

            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only an exception yields the single-space fallback; a stored null or empty string is
        /// returned unchanged.
        /// </summary>
        public String GetListSubTitle()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT_LIST_SUB_TITLE);
            }
            catch
            {
                return " ";
            }
        }

        /// <summary>
        /// Prefers the stored title; the localized resource text is used when the stored one is
        /// null, empty or whitespace, or when the lookup throws.
        /// </summary>
        public String GetListTitle(VTPCultureInfo culture)
        {
            // The resource lookup sits outside the try, so a missing resource returns null but a
            // failure in ResourceManager itself is not caught.
            string originalTitle = Resources.VTPortal.ResourceManager.GetString("ATTENDANCE_DALDAREN_PRINT_LIST_TITLE", culture);
            try
            {
                string modifiedTitle = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT_LIST_TITLE);

                // The parameter is read a second time for the return value, so two lookups happen
                // when a custom title is set.
                if (!string.IsNullOrWhiteSpace(modifiedTitle))
                    return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT_LIST_TITLE);
                else
                    return originalTitle;
            }
            catch
            {
                return originalTitle;
            }
        }

        /// <summary>
        /// Like GetListSubTitle, a single space is returned only when the lookup throws.
        /// </summary>
        public String GetListFooter()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT_LIST_FOOTER);
            }
            catch
            {
                return " ";
            }
        }

        public String GetListInfo()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_PRINT_LIST_INFO);
            }
            catch
            {
                return " ";
            }
        }

        /// <summary>
        /// Returned as text; "0" comes back only when the lookup throws, and empty values pass
        /// through.
        /// </summary>
        public string GetPlanCopyDay()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.PLAN_COPY_DAY);
            }
            catch
            {
                return "0";
            }
        }


        /// <summary>
        /// Unlike most flags, the lookup is wrapped, so a failing lookup reads as false instead of
        /// propagating.
        /// </summary>
        public Boolean IsAttendanceSignedVisible()
        {
            try
            {
                String actualValue = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_SIGN_USE);

                if (actualValue == "1")
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// On a lookup failure this flag falls back to true, the opposite of
        /// IsAttendanceSignedVisible.
        /// </summary>
        public Boolean IsAttendanceUseHungarianEntitlementOnly()
        {
            try
            {
                String actualValue = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_HOLIDAY_SICK_HUNGARIAN_ENTITLEMENT_ONLY);

                if (actualValue == "1")
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }


        public Boolean IsBeosztasUsing()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.BEOSZTAS_USING);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        public Boolean IsEmptyAssignmentByTemplate()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.EMPTY_ASSIGNMENT_BY_TEMPLAE);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        public Boolean IsWorktimeBreakEditable()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.WORKTIME_BREAK_EDITABLE);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAutomaticCopyPlanToFactDetails()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_AUTOMATIC_COPY_PLAN_DETAILS_TO_FACT_DETAILS);
            if (actualValue == "1")
                return true;
            else
                return false;
        }


        /// <summary>
        /// Static, so it can be called without a session. Empty gives LANDSCAPE; other numbers are
        /// cast unchecked.
        /// </summary>
        public static PrintOrientationEnum GetPrintOrientation()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.PRINT_ORIENTATION);
            if (StringHelper.IsNullOrEmpty(value))
                return PrintOrientationEnum.LANDSCAPE;
            else
                return (PrintOrientationEnum)System.Convert.ToInt32(value);
        }

        public static bool GetPrintSignature()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.PRINT_SIGN_LINE_USING);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns -1 for a missing, blank or non-numeric value, which callers should read as "not
        /// set".
        /// </summary>
        public static Int32 GetShowOrgUnitLastXCharNr()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.SHOW_ORGUNIT_LAST_X_CHAR_NR);
            try
            {
                return Convert.ToInt32(actualValue.Trim());
            }
            catch
            {
                return -1;
            }
        }

        public static bool IsShowHolidayStatesEnabled()
        {
            string actualValue = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.HOLIDAY_STATES_USING);
            if (actualValue == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// The stored host is used as is; a fixed fallback host is returned only when the lookup
        /// throws.
        /// </summary>
        public String GetMailSmtpHost()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.EMAIL_SMTP_SERVER);
            }
            catch
            {
                return "192.168.70.12";
            }
        }
        /// <summary>
        /// An empty string is returned only on failure; a stored empty value looks the same to
        /// callers.
        /// </summary>
        public String GetMailSmtpUser()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.EMAIL_SMTP_USER);
            }
            catch
            {
                return "";
            }
        }
        public String GetMailSmtpPwd()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.EMAIL_SMTP_PWD);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// No fallback: the value, or any exception from the lookup, goes straight to the caller.
        /// </summary>
        public String GetMailForEveryMessage()
        {
            return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.SEND_EMAIL_EVERY_MESSAGE_ADDRESS);
        }

        /// <summary>
        /// Splits the stored list on commas with no trimming, so "A, B" yields "A" and " B", and an
        /// empty value yields one empty entry.
        /// </summary>
        public IList<String> GetUtkozoHianyzas()
        {
            String hianyzas = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_COLLIDING_ABSENCES);
            return hianyzas.Split(',');
        }

        /// <summary>
        /// The fixed subject text is used only when the lookup throws.
        /// </summary>
        public String GetMailSystemSubject()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.EMAIL_SUBJECT);
            }
            catch
            {
                return "VT-Portal";
            }
        }

        /// <summary>
        /// Returns when parameter values last changed, read from the value of the parameter named
        /// "CachingDate", or null if anything along the way fails.
        /// </summary>
        public DateTime? GetLastValueChange()
        {
            try
            {
                // The id is looked up by name through the static manager call, using this
                // instance's session and culture.
                int id = ParameterManager.GetParameterIdByName(m_session, m_culture, "CachingDate");

                ParameterValue rootValue = ParameterManager.I.GetParameterValueByParameterId(id);

                // A value that Helper.StringToDate cannot parse throws here, and the catch turns
                // that into null.
                return Helper.StringToDateTime(rootValue.Value);

            }
            catch
            {
                return null;
            }
        }

        #region e-mail-hez kell

        /// <summary>
        /// Fixed code returned without any lookup; its meaning is defined by the callers.
        /// </summary>
        public static Int32 GetMailOHCompanyTypeCode()
        {
            return 171;
        }

        /// <summary>
        /// Builds the mail address from ATTENDANCE_APPLICATION_EMAIL_ADDRESSEE. MailAddress throws
        /// on null, empty or malformed text, and any such failure gives the fixed fallback address.
        /// </summary>
        public MailAddress GetMailFromHRS()
        {
            try
            {
                String email = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_APPLICATION_EMAIL_ADDRESSEE);
                return new MailAddress(email);
            }
            catch
            {
                return new MailAddress("office@company.example");
            }
        }

        /// <summary>
        /// Fixed value, not read from the parameter store.
        /// </summary>
        public String GetSmsServerAddress()
        {
            return "sms@company.example";
        }

        public String GetSmsMailSubject()
        {
            return "HRS_uzenet";
        }

        /// <summary>
        /// Reads the same parameter as GetMailFromHRS; the two differ only in their fixed fallback
        /// address.
        /// </summary>
        public MailAddress GetMailSenderHRS()
        {
            try
            {
                String email = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ATTENDANCE_APPLICATION_EMAIL_ADDRESSEE);
                return new MailAddress(email);
            }
            catch
            {
                return new MailAddress("hrs@company.example");
            }
        }

        /// <summary>
        /// Fixed folder path, not configurable through parameters.
        /// </summary>
        public String GetEntryMovementFilePath()
        {
            return @"C:\Inetpub\wwwroot\vtportaluploader\uploadfolder";
        }

        #region Almodell

        /// <summary>
        /// These properties return fixed tokens of the form &lt;%name%&gt;; this class does no
        /// replacing itself.
        /// </summary>
        public String ReplStrPhone
        {
            get { return "<%phonenumber%>"; }
        }

        public String ReplStrHolidays
        {
            get { return "<%holidaylines%>"; }
        }

        public String ReplStrRemark
        {
            get { return "<%remark%>"; }
        }

        public String ReplStrUsername
        {
            get { return "<%username%>"; }
        }

        public String ReplStrPassword
        {
            get { return "<%password%>"; }
        }

        public String ReplStrDisplayName
        {
            get { return "<%displayname%>"; }
        }

        public String ReplStrClosing
        {
            get { return "<%closing%>"; }
        }

        public String ReplStrTorzsSzam
        {
            get { return "<%torzsszam%>"; }
        }

        public String ReplStrProjectLeader
        {
            get { return "<%projectleader%>"; }
        }

        /// <summary>
        /// Static fixed login page address, not read from parameters.
        /// </summary>
        public static String GetHRSUrl()
        {
            return "http://tfstest.company.example/hrs/UI/LoginPage.aspx";
        }

        /// <summary>
        /// Built from the process's current directory, which can differ between hosts and can
        /// change at runtime. The trailing backslash lets callers append a file name directly.
        /// </summary>
        public String GetMailTemplatesPath()
        {
            return System.Environment.CurrentDirectory + @"\MailTemplates\";
        }
        #endregion

        #endregion

        #region Törlősök, exportáló
        /// <summary>
        /// Bérstátusz ListItem-je
        /// </summary>
        /// <param name="berStatusz">bérstátusz enum</param>
        /// <returns></returns>
        private static ListItem GetListItemByBersatatuszEnum(BerStatusz berStatusz)
        {
            // The enum member name is the resource key; a missing key makes GetString return null,
            // which becomes the item text.
            string rText = Resources.VTPortal.ResourceManager.GetString(berStatusz.ToString());
            // The item value is the numeric enum value as text, while the text is the localized
            // label.
            return new ListItem(rText, ((int)berStatusz).ToString());
        }

        /// <summary>
        /// Only an exact empty string gives 0. Convert.ToInt32 also returns 0 for null, but a
        /// non-numeric value throws FormatException.
        /// </summary>
        public Int32 GetAutoDeleteDocumentsOlderThan()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.AUTO_DELETE_DOCUMENTS_OLDER_THAN);
            if (value == "")
                return 0;
            else
                return Convert.ToInt32(value);
        }
        #endregion

        /// <summary>
        /// True when the app is switched off by the parameter, or when
        /// ParameterManager.I.CheckSystemIsLockedNow reports a lock.
        /// </summary>
        public Boolean GetApplicationClosed()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.APP_CLOSED);
            Boolean appCloseIsEnabled = false;
            // An empty value means open, without consulting the lock check.
            if (value == "")
                return false;
            else
            {
                // "1" closes the app outright. Any other number, and null, which Convert.ToInt32
                // turns into 0, falls through to the lock check; non-numeric text throws.
                if (Convert.ToInt32(value) == 1)
                    appCloseIsEnabled = true;
                else
                    appCloseIsEnabled = ParameterManager.I.CheckSystemIsLockedNow();

                return appCloseIsEnabled;
            }
        }

        /// <summary>
        /// Returns the stored message with no fallback, even when the app is not closed.
        /// </summary>
        public String GetApplicationClosedMessage()
        {
            return ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.APP_CLOSED_MSG);
        }
        #region ListItem Generátorok

        /// <summary>
        /// Each list generator builds a new list on every call, so callers may change the returned
        /// list without affecting other callers.
        /// </summary>
        public static IList<ListItem> GetFrameList()
        {
            IList<ListItem> items = new List<ListItem>();

            items.Add(new ListItem("0", "0"));
            items.Add(new ListItem("1", "1"));

            return items;
        }

        /// <summary>
        /// Text is the short code shown to users and Value is its position, "0" to "6".
        /// </summary>
        public static IList<ListItem> GetDayTypeList()
        {
            IList<ListItem> items = new List<ListItem>();

            items.Add(new ListItem("MU", "0"));
            items.Add(new ListItem("SZ ", "1"));
            items.Add(new ListItem("PI", "2"));
            items.Add(new ListItem("SF", "3"));
            items.Add(new ListItem("PF", "4"));
            items.Add(new ListItem("FI", "5"));
            items.Add(new ListItem("BN", "6"));

            return items;
        }

        /// <summary>
        /// Same entries and values as GetDayTypeList up to "5"; the seventh entry is left out.
        /// </summary>
        public static IList<ListItem> GetDayTypeListZalrefen()
        {
            IList<ListItem> items = new List<ListItem>();

            items.Add(new ListItem("MU", "0"));
            items.Add(new ListItem("SZ ", "1"));
            items.Add(new ListItem("PI", "2"));
            items.Add(new ListItem("SF", "3"));
            items.Add(new ListItem("PF", "4"));
            items.Add(new ListItem("FI", "5"));

            return items;
        }

        /// <summary>
        /// Values "0" to "2" follow the order of the entries.
        /// </summary>
        public static IList<ListItem> GetShiftList()
        {
            IList<ListItem> items = new List<ListItem>();

            items.Add(new ListItem("DE", "0"));
            items.Add(new ListItem("DU ", "1"));
            items.Add(new ListItem("ÉJ", "2"));

            return items;
        }

        /// <summary>
        /// Here the text and the value are the same Roman numeral strings.
        /// </summary>
        public static IList<ListItem> GetModelList()
        {
            IList<ListItem> items = new List<ListItem>();

            items.Add(new ListItem("I", "I"));
            items.Add(new ListItem("II", "II"));
            items.Add(new ListItem("III", "III"));
            items.Add(new ListItem("IV", "IV"));
            items.Add(new ListItem("V", "V"));

            return items;
        }

        /// <summary>
        /// An empty string is returned when the lookup throws, so callers cannot tell a failure
        /// from an unset value.
        /// </summary>
        public string GetDimensionCodeToOpusEgyseg()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ORGUNIT_DIMENSION_CODE_TO_OPUS);
            }
            catch
            {
                return "";
            }
        }
        public string GetDimensionCodeToOpusUtk()
        {
            try
            {
                return ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.UTK_DIMENSION_CODE_TO_OPUS);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Jelenleg a vizsgálat az admin esetében is végrehajtodik. Ilyenkor időkorlátos felvitel esetében a hiba nem jelenik meg.
        /// Admin mindig felvihet, így lehet időkorlátot felülírni.
        /// </summary>
        /// <returns></returns>
        public AllowAttendanceRecordingUntil GetAllowAttendanceRecordingUntil()
        {
            // Empty gives ThisMonthOnly; other numbers are cast to the enum without checking.
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ALLOW_ATTENDANCE_RECORDING_UNTIL_TYPE);
            if (StringHelper.IsNullOrEmpty(value))
                return AllowAttendanceRecordingUntil.ThisMonthOnly;
            else
                return (AllowAttendanceRecordingUntil)System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Static flag read directly from the store; only "1" counts as enabled.
        /// </summary>
        public static Boolean GetAllLeaderHasAssistant()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ALL_LEADER_HAS_ASSISTANT);
            if (value == "1")
                return true;
            else
                return false;

        }

        public Boolean GetAttendanceSharedEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_SHARED_ENABLED);
            if (value == "1")
                return true;
            else
                return false;

        }

        public Boolean GetAssignmentOvertimeEditable()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_OVERTIME_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;

        }

        /// <summary>
        /// The name uses the current local year and two-digit month plus "01.csv"; in March 2024 it
        /// is "NBIdoadat20240301.csv".
        /// </summary>
        public static string GetAbsenceExportFileName()
        {
            return "NBIdoadat" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + "01.csv";
        }

        /// <summary>
        /// The allowance, overtime, shift-work and Sunday export names all use the same prefix and
        /// pattern, so within one month all four return the same file name.
        /// </summary>
        public static string GetAllowanceExportFileName()
        {
            return "NBKifiz" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + "01.csv";
        }

        public static string GetOvertimeExportFileName()
        {
            return "NBKifiz" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + "01.csv";
        }

        public static string GetShiftWorkExportFileName()
        {
            return "NBKifiz" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + "01.csv";
        }

        public static string GetSundayExportFileName()
        {
            return "NBKifiz" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + "01.csv";
        }

        /// <summary>
        /// Flag for ATTENDANCE_AND_ASSIGNMENT_HOUR_DIVISION; only "1" is true.
        /// </summary>
        public Boolean GetAttendanceAndAssignmentHourDivision()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_AND_ASSIGNMENT_HOUR_DIVISION);
            if (value == "1")
                return true;
            else
                return false;

        }

        #endregion

        /// <summary>
        /// Static flag that any caller can read without an instance; only "1" is true.
        /// </summary>
        public static Boolean GetAssignmentAndAttendancePaydHolidaysEditable()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_PAYD_HOLIDAYS_EDITABLE);
            if (value == "1")
                return true;
            else
                return false;

        }

        #region TÖRZS létrehozási paraméterek
        public static Boolean GetCreateTorzsWithUserGeneration()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.CREATE_TORZS_WITH_USER_GENERATION);
            if (value == "1")
                return true;
            else
                return false;

        }
        /// <summary>
        /// Any failure in the lookup or the parse gives 0; a null value also gives 0, because
        /// Convert.ToInt32 maps null to 0.
        /// </summary>
        public static int GetCreateTorzsWithUserGenerationUserGroupId()
        {
            try
            {
                return Convert.ToInt32(ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.CREATE_TORZS_WITH_USER_GENERATION_USERGROUPID));
            }
            catch { return 0; }
        }
        #endregion

        /// <summary>
        /// True only when the given employee has an entry in the supplied settings and that entry
        /// has IsCalculateOvertime set; nothing is read from the parameter store.
        /// </summary>
        public Boolean GetCompensateEnabled(IDictionary<Int32, Entities.Zalrefen.PlanGeneration.Parameters> selectedPlanGenerationParametersByUser, Int32 berAzon)
        {
            // ContainsKey is checked first so that a missing employee gives false instead of a
            // KeyNotFoundException from the indexer.
            return selectedPlanGenerationParametersByUser.ContainsKey(berAzon) && selectedPlanGenerationParametersByUser[berAzon].IsCalculateOvertime;
        }

        #region Az adatok részletezése

        /// <summary>
        /// Only "1" selects DefaultView; empty, null or any other value gives FinanceView.
        /// </summary>
        public AssignmentEditTypeEnum GetAssignmentEditType()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_EDIT_TYPE);
            if (value == "1")
                return AssignmentEditTypeEnum.DefaultView;

            // else 
            return AssignmentEditTypeEnum.FinanceView;
        }

        /// <summary>
        /// True if any of the cost center, unit, UTK or plant partition flags is on. The base-hour
        /// partition flag is not part of this check.
        /// </summary>
        public Boolean GetPartitionEnabled()
        {
            // The || operators stop at the first true flag, so the later lookups are skipped once
            // one partition is enabled.
            return GetCostCenterPartitionEnabled() || GetUnitPartitionEnabled() ||
                GetUtkPartitionEnabled() || GetPlantPartitionEnabled();
        }

        public Boolean GetCostCenterPartitionEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.COST_CENTER_PARTITION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean GetUnitPartitionEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.UNIT_PARTITION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean GetUtkPartitionEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.UTK_PARTITION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean GetPlantPartitionEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.PLANT_PARTITION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checked separately; GetPartitionEnabled does not include it.
        /// </summary>
        public Boolean GetBaseHourPartitionEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.BASE_HOUR_PARTITION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }
        #endregion

        #region QUARIFEN specifikus paraméterek
        /// <summary>
        /// The print-section flags in this group are static and follow the same rule: "1" enables
        /// the section, anything else hides it.
        /// </summary>
        public static Boolean GetAttendancePrintRecruitmentCompanyEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_RECRUITMANT_COMPANY_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintAbsenceEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_ABSENCE_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintOvertimeEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_OVERTIME_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintDutyEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_DUTY_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintWorktimeBreakEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_WORKTIME_BREAK_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintDelegationEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_DELEGATION_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintAcceptedEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_ACCEPTED_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }

        public static Boolean GetAttendancePrintStandbyEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_STANDBY_ENABLED);
            if (value == "1")
                return true;
            else
                return false;
        }
        #endregion

        /// <summary>
        /// Returns 1 when the value is missing, unparsable or the lookup fails; null also becomes 0
        /// through Convert.ToInt32 rather than 1.
        /// </summary>
        public static Int32 GetHierarchiaMaxLevel()
        {
            try
            {
                return Convert.ToInt32(ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.HIERARCHIA_TREE_MAX_LEVEL_NR));
            }
            catch { return 1; }
        }

        public static Boolean GetDesignModeIsAllowed()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.DESIGN_MODE_IS_ALLOWED);
            if (value == "1")
                return true;
            else
                return false;

        }

        /// <summary>
        /// Same "1" rule written as a single comparison; null or empty gives false.
        /// </summary>
        public static Boolean GetWorktimeBreakByShiftTypeEnabled()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_SHIFT_TYPE_WORKTIME_BREAK);
            return value == "1";
        }

        /// <summary>
        /// Always false, with no parameter lookup.
        /// </summary>
        public static Boolean GetAssignmentNewRowEnabled()
        {
            return false;
        }

        public Boolean IsOnlyTheEmployeeRecord()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<String>(ParameterEnum.ONLY_THE_EMPLOYEE_RECORD);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// The empty check comes first; only "1" enables the rule that a password must not contain
        /// the user name.
        /// </summary>
        public Boolean IsPasswordCannotContainUsername()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.PASSWORD_CANNOT_CONTAIN_USERNAME);
            if (StringHelper.IsNullOrEmpty(value))
                return false;
            return value == "1";
        }

        public static Boolean IsNegyesBontasTransferVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.NEGYESBONTAS_TRANSFER_VISIBLE);
            if (StringHelper.IsNullOrEmpty(value))
                return false;
            return value == "1";
        }

        public Boolean IsPasswordHistory()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.PASSWORD_HISTORY);
            if (StringHelper.IsNullOrEmpty(value))
                return false;
            return value == "1";
        }

        /// <summary>
        /// Returns -1 when the value is empty or not an integer. TryParse means no exception is
        /// thrown here.
        /// </summary>
        public int MinNumberOfPasswordReuse()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.MIN_NUMBER_OF_PASSWORD_REUSE);
            if (StringHelper.IsNullOrEmpty(value))
                return -1;
            int reuseCount;
            // Negative numbers parse successfully and are returned unchanged.
            if (int.TryParse(value, out reuseCount))
                return reuseCount;
            return -1;
        }

        public Boolean IsAuditingLoginAttempt()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.AUDITING_LOGIN_ATTEMPT);
            if (StringHelper.IsNullOrEmpty(value))
                return false;
            return value == "1";
        }

        /// <summary>
        /// Returns the stored text only when Helper.IsStringADate accepts it; otherwise an empty
        /// string, so callers must parse the date themselves.
        /// </summary>
        public String GetNegyesBontasValidDate()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.VALID_DATE_OF_NEGYESBONTASTRANSFER);
            if (StringHelper.IsNullOrEmpty(value))
                return String.Empty;
            if (!Helper.IsStringADate(value))
                return String.Empty;

            return value;
        }

        public Boolean IsAttendancePrintForemanSignature()
        {
            string value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ATTENDANCE_PRINT_FOREMAN_SIGNATURE);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// The assignment spreadsheet column flags in this block each read their own key, and only
        /// "1" makes the column visible.
        /// </summary>
        public Boolean IsAssignmentXlsUnitEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_XLS_UNIT_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentXlsCosCenterEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_XLS_COST_CENTER_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentXlsUtkEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_XLS_UTK_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentXlsUzemEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_XLS_UZEM_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentWeeklyWorktimeVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_WEEKLY_WORKTIME_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentCumulateRestDayVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_CUMULATE_CIRCULATION_BREAK_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentCumulateHoursVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_CUMULATE_HOUR_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentBaseHoursSummaryVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_BASE_HOURS_SUMMARY_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentOvertimeSummaryVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_OVERTIME_SUMMARY_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentCompensationSummaryVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_COMPENSATION_SUMMARY_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsAssignmentSummaryVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_SUMMARY_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }


        public Boolean IsAssignmentPlannedDailyHoursRowVisible()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.ASSIGNMENT_PLANNED_DAILY_HOURS_ROW_IS_VISIBLE);
            if (value == "1")
                return true;
            else
                return false;
        }

        public Boolean IsProjectManagerUsingEnabled()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.USING_PROJECT_MANAGER);
            if (value == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Enables locking on failed logins only for the exact value "1"; empty or null gives
        /// false.
        /// </summary>
        public Boolean IsAuditingLoginAttemptWithLock()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.USER_IS_LOCKED);
            if (StringHelper.IsNullOrEmpty(value))
                return false;
            return value == "1";
        }

        /// <summary>
        /// Returns the allowed number of login attempts, or 0 when the value is empty or not an
        /// integer.
        /// </summary>
        public int UserCanTry()
        {
            String value = ParameterManager.I.GetParameterActualValueByParameterName<string>(ParameterEnum.USER_CAN_TRY);
            if (StringHelper.IsNullOrEmpty(value))
                return 0;
            int tryCount;
            // TryParse avoids exceptions; a negative stored number is returned unchanged.
            if (int.TryParse(value, out tryCount))
                return tryCount;
            return 0;
        }
    }
}
