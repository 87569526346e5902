using VTPortal.Enums;

namespace ZalreFen.RulesLawController.Interface
{
    /// <summary>
    /// The labour-law checks that WpRuleControlManager runs; each answers "" or the ERR_ code of the broken rule.
    /// </summary>
    public interface IRulesLawController
    {
        /// <summary>
        /// Every check returns "" when its rule holds or does not apply, otherwise its ERR_ code.
        /// Callers must test for the empty string, not for null.
        /// </summary>
        string Date1(bool partTimeUnder4, bool beginSummerTime, DayTypeEnum dayType, bool absence, double workingHours);
        string Date2(ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours);
        string Date3(bool underAge, bool beginWinterTime, double workingHours);
        /// <summary>
        /// Date4 and Date9 take ShiftTypeEnum, while the other checks take ShiftDefinitionEnum.
        /// </summary>
        string Date4(bool unwholesome, ShiftTypeEnum shiftType, bool beginWinterTime, double workingHours);
        string Date5(bool unwholesome, bool underAge, ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours);
        string Date6(bool partTimeUnder4, bool beginSummerTime, DayTypeEnum dayType, bool absence, double workingHours);
        string Date7(ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours);
        string Date8(bool underAge, bool beginWinterTime, double workingHours);
        string Date9(bool unwholesome, ShiftTypeEnum shiftType, bool beginWinterTime, double workingHours);
        string Date10(bool unwholesome, bool underAge, ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours);
        string Date11(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, double weeklyHours, bool workOnSunday, bool isSunday, DayTypeEnum dayType, bool worktimeFrame);
        string Date12(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, double weeklyHours, bool allowWorkOnSunday, bool isWorkOnSunday, bool worktimeFrame);
        /// <summary>
        /// Overloads that share a name differ only in their parameter list. The argument count and
        /// types decide which rule runs.
        /// </summary>
        string Date12(ScopeOfDutyEnum jobType, bool isWorkOnSunday);
        string Date13(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool workOnHoliday, bool publicHoliday, DayTypeEnum dayType);
        string Date14(bool overtime, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1);
        string Date14(bool overtime, bool unwholesome, bool pregnantToYear3, bool singleToYear3);
        string Date15(bool overtime, bool overtimeIndorsement, bool singleParentFrom1To4);
        string Date16(bool overtime, ScopeOfDutyEnum jobType, bool workOnHoliday, bool publicHoliday);
        string Date17(bool onDuty, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1);
        string Date17(bool onDuty, bool unwholesome, bool pregnantToYear3, bool singleToYear3);
        /// <summary>
        /// These overloads differ only in the third parameter: a bool collective agreement, or a
        /// WorktimeTypeEnum. Passing the wrong kind silently selects the other rule.
        /// </summary>
        string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, double restHours);
        string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, double restHours);
        string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool underAge, double restHours);
        string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, bool underAge, double restHours);
        string Date21(bool underAge, double restHours);
        string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours);
        /// <summary>
        /// Adding the trailing bool selects this overload instead of the three-argument one.
        /// </summary>
        string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours, bool isWorktimeFrame);
        string Date23(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool workOnHoliday, DayTypeEnum dayTypeLegal, DayTypeEnum dayType);
        string Date24(bool breakInWorkingHours, double worktimeBreak);
        string Date25(ScopeOfDutyEnum jobType, bool isWorkOnSunday);
        string Date26(PlanWorkTypeEnum worktimeType, double restHours);
        string Date27(bool onDuty, bool dutyIndorsement, bool singleParentFrom3To4);
        /// <summary>
        /// PeriodNoFrame checks apply only when worktimeFrame is false, and PeriodFrame checks only
        /// when it is true. For the same data, at most one of each pair can report.
        /// </summary>
        string PeriodNoFrame1(ScopeOfDutyEnum jobType, bool worktimeFrame, double real_workinghours, double dayRate);
        string PeriodNoFrame2(ScopeOfDutyEnum jobType, bool worktimeFrame, double real_workinghours, double dayRate);
        /// <summary>
        /// There is no PeriodNoFrame3. Period4 reports the code ERR_PERIOD_NOFRAME3.
        /// </summary>
        string PeriodNoFrame4(bool worktimeFrame, int realRestDays, int legalRestDays);
        string PeriodNoFrame5(bool isHoursWeekly, double maxWeeklyHours, double realWeeklyHours, bool worktimeFrame, double dayRate);
        string PeriodFrame1(ScopeOfDutyEnum jobType, bool worktimeFrame, double workingHoursWeek);
        string PeriodFrame2(ScopeOfDutyEnum jobType, bool worktimeFrame, double workingHoursWeek);
        string PeriodFrame3(bool worktimeFrame, double standbyHours, double legalStandbyHours);
        /// <summary>
        /// PeriodFrame4 through PeriodFrame7 take realRestDays before legalRestDays.
        /// </summary>
        string PeriodFrame4(RestDayMergeEnum closeUpType, bool worktimeFrame, int realRestDays, int legalRestDays);
        string PeriodFrame5(RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, int realRestDays, int legalRestDays);
        string PeriodFrame6(ScopeOfDutyEnum jobType, RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, int realRestDays, int legalRestDays);
        string PeriodFrame7(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, int realRestDays, int legalRestDays);
        string PeriodFrame8(WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType);
        string PeriodFrame9(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double restHours);
        string PeriodFrame10(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, bool isRestOnSunday);
        string PeriodFrame11(WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, bool isRestOnSunday);
        string PeriodFrame12(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double restHours);
        string PeriodFrame13(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double weeklyRestHours);
        /// <summary>
        /// The order here is legalRestDays then realRestDays, the reverse of PeriodFrame4–7.
        /// Swapped ints still compile.
        /// </summary>
        string PeriodFrame14(bool worktimeFrame, VacationTypeEnum restDayType, int legalRestDays, int realRestDays);
        string Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday);
        string Period2(bool is_standby_on_restday, bool is_standby_on_lastweek);
        /// <summary>
        /// The limit comes first and the actual value second.
        /// </summary>
        string Period3(double maxYearlyOvertime, double yearlyOvertime);
        string Period4(bool worktimeFrame, double standby_hours);
        string Period6(bool isRestOnSunday);
        /// <summary>
        /// Company_ checks apply one company-wide threshold and report ERR_CMP_ codes, separate
        /// from the per-person rules with the same number.
        /// </summary>
        string Company_Date19(double restHours);
        string Company_Date26(PlanWorkTypeEnum worktimeType, double restHours);
        string Company_Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday);
    }
}
