/*
 * Runs stateless checks of working-time rules on facts the caller has already worked out for one
 * day or one period, such as hours worked, rest hours, job kind, shift kind and flags. Each method
 * returns an empty string when its rule holds or does not apply, and an error code such as
 * "ERR_DATE19" when it is broken. The methods share no state and never call each other, so they
 * can be called in any order. Many are virtual and come in overload pairs where one variant only
 * returns the empty string, so a subclass such as RulesLawController2012 can choose which overload
 * does the checking. The Company_ methods at the end check the same topics against their own
 * thresholds.
 */
using VTPortal.Enums; 

namespace ZalreFen.RulesLawController
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of checks. A caller reads "" as passed
    /// and any other value as the code of the broken rule.
    /// </summary>
    public class RulesLawController : Interface.IRulesLawController
    {
        ///! Mindestarbeitsstunden pro Tag 
        public string Date1(bool partTimeUnder4, bool beginSummerTime, DayTypeEnum dayType, bool absence, double workingHours)
        {
            // Passes on any single exemption; fails only when none of them holds. Example: not
            // part-time under 4, not the summer-time start day, dayType MU, no absence and 3.5
            // hours gives ERR_DATE1, while 4.0 hours passes. On the summer-time start day this
            // check steps aside and Date6 applies instead.
            if ((partTimeUnder4 == true) || (beginSummerTime == true) || 
                ((dayType != DayTypeEnum.MU) && (dayType != DayTypeEnum.MU)) ||
                (absence == true) || (workingHours >= 4.0))
                return "";
            else 
                return "ERR_DATE1"; 
        }

        ///! Arbeitsstunden pro Tag für nicht-jugendliche Nachtarbeitnehmer 
        public string Date2(ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours)
        {
            // Only night workers are checked, with a limit of 24 hours. Example: a night worker
            // with 24.5 hours on an ordinary day gives ERR_DATE2. On the winter-time start day
            // this check passes, and Date7 applies the 25-hour limit instead.
            if ((jobType != ScopeOfDutyEnum.NIGHT_WORKER) || (beginWinterTime == true) || (workingHours <= 24.0))
                return "";
            else 
                return "ERR_DATE2";
        }

        ///! Arbeitsstunden pro Tag für jugendliche Arbeitnehmer 
        public string Date3(bool underAge, bool beginWinterTime, double workingHours)
        {
            // Applies only when underAge is true. The limit is 8 hours on ordinary days; the
            // winter-time start day is left to Date8, which allows 9. Example: 8.5 hours on an
            // ordinary day gives ERR_DATE3.
            if ((underAge == false) || (beginWinterTime == true) || (workingHours <= 8.0))
                return "";
            else 
                return "ERR_DATE3";
        }

        ///! Arbeitsstunden pro Tag - jugendliche Nachtarbeitnehmer (Wechselschichten) 
        public string Date4(bool unwholesome, ShiftTypeEnum shiftType, bool beginWinterTime, double workingHours)
        {
            // Needs unwholesome set and a shift of ALTERNATING_SHIFTS before the 8-hour limit
            // counts. Any other shift kind passes regardless of hours. Date9 covers the
            // winter-time start day with 9 hours.
            if ((unwholesome == false) || (beginWinterTime == true) || (shiftType != ShiftTypeEnum.ALTERNATING_SHIFTS) || (workingHours <= 8.0))
                return "";
            else 
                return "ERR_DATE4";
        }
        
        ///! Arbeitsstunden pro Tag - übrige Arbeitnehmer 
        public string Date5(bool unwholesome, bool underAge, ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours)
        {
            // The fallback group: anyone flagged unwholesome or under age, and any night worker,
            // is left to Date2 to Date4. Everyone else may work up to 12 hours, so 12.5 hours
            // gives ERR_DATE5. Date10 allows 13 hours on the winter-time start day.
            if ((unwholesome == true) || (underAge == true) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || (beginWinterTime == true) || (workingHours <= 12.0))
                return "";
            else 
                return "ERR_DATE5";
        }

        ///! Arbeitsstunden pro Tag - nach Beginn der Sommerzeit 
        public string Date6(bool partTimeUnder4, bool beginSummerTime, DayTypeEnum dayType, bool absence, double workingHours)
        {
            // Mirror of Date1 for the summer-time start day only, when beginSummerTime is true.
            // The minimum drops from 4 to 3 hours, so 3.5 hours passes here but would fail Date1
            // on any other day.
            if ((partTimeUnder4 == true) || (beginSummerTime == false) || 
                ((dayType != DayTypeEnum.MU) && (dayType != DayTypeEnum.MU)) ||
                (absence == true) || (workingHours >= 3.0))
                return "";
            else 
                return "ERR_DATE6";
        }

        ///! Arbeitsstunden pro Tag für nicht-jugendliche Nachtarbeitnehmer 
        public string Date7(ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours)
        {
            // Counterpart of Date2 that runs only when beginWinterTime is true. The night-worker
            // limit is one hour higher: 24.5 hours passes, 25.5 hours gives ERR_DATE7.
            if ((jobType != ScopeOfDutyEnum.NIGHT_WORKER) || (beginWinterTime == false) || (workingHours <= 25.0))
                return "";
            else 
                return "ERR_DATE7";
        }

        ///! Arbeitsstunden pro Tag für jugendliche Arbeitnehmer 
        public string Date8(bool underAge, bool beginWinterTime, double workingHours)
        {
            // Under-age limit on the winter-time start day, one hour above Date3. 8.5 hours passes
            // here, 9.5 hours fails.
            if ((underAge == false) || (beginWinterTime == false) || (workingHours <= 9.0))
                return "";
            else 
                return "ERR_DATE8";
        }

        ///! Arbeitsstunden pro Tag - jugendliche Nachtarbeitnehmer (Wechselschichten) 
        public string Date9(bool unwholesome, ShiftTypeEnum shiftType, bool beginWinterTime, double workingHours)
        {
            // Same conditions as Date4 but only on the winter-time start day, with a limit of 9
            // hours instead of 8.
            if ((unwholesome == false) || (beginWinterTime == false) || (shiftType != ShiftTypeEnum.ALTERNATING_SHIFTS) || (workingHours <= 9.0))
                return "";
            else 
                return "ERR_DATE9";
        }
        
        ///! Arbeitsstunden pro Tag - übrige Arbeitnehmer 
        public string Date10(bool unwholesome, bool underAge, ScopeOfDutyEnum jobType, bool beginWinterTime, double workingHours)
        {
            // Same group as Date5, restricted to the winter-time start day. The limit is 13 hours,
            // so 12.5 hours passes here although it fails Date5.
            if ((unwholesome == true) || (underAge == true) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || 
                (beginWinterTime == false) || (workingHours <= 13.0))
                return "";
            else 
                return "ERR_DATE10";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public virtual string Date11(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, double weeklyHours, bool workOnSunday, 
            bool isSunday, DayTypeEnum dayType, bool worktimeFrame) 
        {
            // Fails only for real Sunday work on a day of type MU, with workOnSunday false and no
            // work-time frame. Listed job kinds and shift kinds are exempt, as are PART_TIME_2013
            // and PART_TIME at up to 30 weekly hours. Example: PART_TIME at 30.0 hours passes, but
            // at 30.5 hours it gives ERR_DATE11.
            if ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || (jobType == ScopeOfDutyEnum.TRAINING) || 
                (shiftType == ShiftDefinitionEnum.ON_CALL) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (workOnSunday == true) || 
                (isSunday == false) || (dayType != DayTypeEnum.MU) || (worktimeFrame == true) ||
                (partTime == WorktimeTypeEnum.PART_TIME_2013) ||
                ((partTime == WorktimeTypeEnum.PART_TIME) && (weeklyHours <= 30.0)))
                return "";
            else 
                return "ERR_DATE11";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public virtual string Date12(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, double weeklyHours, 
            bool allowWorkOnSunday, bool isWorkOnSunday, bool worktimeFrame) 
        {
            // Works like Date11 but takes a precomputed isWorkOnSunday instead of isSunday and
            // dayType, and uses allowWorkOnSunday as the permit flag.
            if ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || (jobType == ScopeOfDutyEnum.TRAINING) || 
                (shiftType == ShiftDefinitionEnum.ON_CALL) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (allowWorkOnSunday == true) || 
                (isWorkOnSunday == false) || (worktimeFrame == true) ||
                (partTime == WorktimeTypeEnum.PART_TIME_2013) ||
                ((partTime == WorktimeTypeEnum.PART_TIME) && (weeklyHours <= 30.0)))
                return "";
            else 
                return "ERR_DATE12";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public virtual string Date12(ScopeOfDutyEnum jobType, bool isWorkOnSunday)
        {
            // This overload reports nothing in this class; RulesLawController2012 overrides it to
            // flag Sunday work by night workers.
            return "";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public string Date13(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool workOnHoliday, bool publicHoliday, DayTypeEnum dayType)
        {
            // Flags work on a public holiday on an MU day unless a holiday permit is set, the
            // shift is a bakery shift, or the job kind is TRAINING. Unlike Date11, other job kinds
            // and part-time status do not exempt.
            if ((workOnHoliday == true) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (dayType != DayTypeEnum.MU) || 
                (publicHoliday == false) || (jobType == ScopeOfDutyEnum.TRAINING))
                return "";
            else 
                return "ERR_DATE13";
        }

        ///! Überstunden für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        public virtual string Date14(bool overtime, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1)
        {
            // Flags overtime when any one of the four protective flags is set. With overtime false
            // the result is "" whatever the other flags say.
            if ((overtime == true) && ((unwholesome == true) || (pregnant == true) || (womanUnder1 == true) || (singleManUnder1 == true)))
                return "ERR_DATE14";
            else 
                return "";
        }

        ///! Überstunden für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        public virtual string Date14(bool overtime, bool unwholesome, bool pregnantToYear3, bool singleToYear3)
        {
            // Returns "" here. The 2012 subclass swaps roles, so its four-argument variant checks
            // and its five-argument one returns "".
            return "";
        }

        ///! Überstunden für Alleinerziehende mit Kind 1-12 Jahre alt
        public string Date15(bool overtime, bool overtimeIndorsement, bool singleParentFrom1To4)
        {
            // All three flags must be true to report ERR_DATE15. An indorsement on its own,
            // without overtime or the single-parent flag, passes.
            if ((overtime == true) && (overtimeIndorsement == true) && (singleParentFrom1To4 == true))
                return "ERR_DATE15";
            else 
                return "";
        }

        ///! Überstunden - Sonntag und Feiertag 
        public string Date16(bool overtime, ScopeOfDutyEnum jobType, bool workOnHoliday, bool publicHoliday)
        {
            // Flags overtime on a public holiday unless the job kind is TRAINING or workOnHoliday
            // is set. Example: overtime, CARE_WITHOUTNIGHT, no permit, public holiday gives
            // ERR_DATE16.
            if ((overtime == true) && (jobType != ScopeOfDutyEnum.TRAINING) && (workOnHoliday == false) && (publicHoliday == true))
                return "ERR_DATE16";
            else 
                return "";
        }

        ///! Bereitschaftsdienst für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        public virtual string Date17(bool onDuty, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1)
        {
            // Same structure as the five-argument Date14, applied to onDuty instead of overtime.
            if ((onDuty == true) && ((unwholesome == true) || (pregnant == true) || (womanUnder1 == true) || (singleManUnder1 == true)))
                return "ERR_DATE17";
            else 
                return "";
        }

        ///! Bereitschaftsdienst für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        public virtual string Date17(bool onDuty, bool unwholesome, bool pregnantToYear3, bool singleToYear3)
        {
            // Reports nothing in this class; the 2012 subclass puts the check in this overload.
            return "";
        }

        ///! Bereitschaftsdienst - nicht messbarer Dienst
        public string Date18(bool onDuty, bool dutyImmeasurable, int dutyPeriod, double overtimeHours)
        {
            // dutyPeriod is widened to double and compared exactly with overtimeHours. A period of
            // 5 with 5.0 hours passes; 5 with 5.5 hours gives ERR_DATE18.
            if ((onDuty == true) && (dutyImmeasurable == true) && (dutyPeriod != overtimeHours))
                return "ERR_DATE18";
            else 
                return "";
        }

        ///! Ruhezeit - Erwachsene
        public virtual string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, double restHours)
        {
            // Requires at least 11 rest hours for everyone not covered by an exemption. The
            // exemptions are the listed job kinds, on-call and bakery shifts, and
            // collectiveAgreement set to true. Example: an ordinary job with no agreement and 10.5
            // hours gives ERR_DATE19.
            if ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || 
                (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (shiftType == ShiftDefinitionEnum.ON_CALL) || 
                (shiftType == ShiftDefinitionEnum.ON_CALL_ALTERNATING) || (collectiveAgreement == true) || (restHours >= 11.0))
                return "";
            else 
                return "ERR_DATE19";
        }

        ///! Ruhezeit - Erwachsene
        public virtual string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, double restHours)
        {
            // This overload reports nothing in this class; RulesLawController2012 uses it with a
            // work-time type in place of the agreement flag.
            return "";
        }

        ///! Ruhezeit - Jugendliche/Pflegestufe 3-7/Bereitschaftsdienst
        public virtual string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool underAge, double restHours)
        {
            // The && chain forms one term: it passes any job and shift that is none of the listed
            // kinds. The remaining || terms pass when there is no collective agreement, the person
            // is under age, or rest is at least 8 hours. So ERR_DATE20 arises only for a listed
            // kind under an agreement, with an adult and less than 8 hours. Example: ON_CALL,
            // agreement, adult, 7.5 hours.
            if ((jobType != ScopeOfDutyEnum.CARE_WITHOUTNIGHT) && (jobType != ScopeOfDutyEnum.NIGHT_WORKER) && 
                (shiftType != ShiftDefinitionEnum.BAKERY_SHIFT) && (shiftType != ShiftDefinitionEnum.ON_CALL) && 
                (shiftType != ShiftDefinitionEnum.ON_CALL_ALTERNATING) || (collectiveAgreement == false) || (underAge == true) || (restHours >= 8.0))
                return "";
            else 
                return "ERR_DATE20";
        }

        ///! Ruhezeit - Jugendliche/Pflegestufe 3-7/Bereitschaftsdienst
        public virtual string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, bool underAge, double restHours)
        {
            // Returns "" here. The 2012 subclass implements this overload and empties the other
            // one.
            return "";
        }

        ///! Ruhezeit
        public string Date21(bool underAge, double restHours)
        { 
            // Strict comparison: 12.0 rest hours passes, 11.9 gives ERR_DATE21. Adults are never
            // flagged here.
            if ((underAge == true) && (restHours < 12.0))
                return "ERR_DATE21";
            else
                return "";
        }

        ///! Arbeitszeit - tägliche Arbeitszeit für Arbeitszeitart "Jahresarbeitszeit" 
        public virtual string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours)
        { 
            // Flags when the planned daily hours are below the hours worked, for example 8.0
            // planned and 8.5 worked. Equal values pass.
            if ((hoursDaily == true) && (dailyWorkingHours < workingHours))
                return "ERR_DATE22";
            else
                return "";
        }

        ///! Arbeitszeit - tägliche Arbeitszeit für Arbeitszeitart "Jahresarbeitszeit" 
        public virtual string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours, bool isWorktimeFrame)
        {
            // Reports nothing in this class; the 2012 subclass adds the isWorktimeFrame condition
            // in this overload.
            return "";
        }

        ///! Erlaubte Umschichtungen: Freier Tag -> Arbeitsfrei
        public string Date23(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool workOnHoliday, DayTypeEnum dayTypeLegal, DayTypeEnum dayType)
        { 
            // Error only when the legal day type is FI but the actual day type is not. Exempt are
            // NIGHT_SENIOR jobs, bakery shifts, and cases where holiday work is allowed.
            if ((jobType == ScopeOfDutyEnum.NIGHT_SENIOR) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (workOnHoliday == true) ||
                (dayTypeLegal != DayTypeEnum.FI) || (dayType == DayTypeEnum.FI))
                return "";
            else
                return "ERR_DATE23";
        }

        ///! Pausenzeit maximal 60 Minuten in die Arbeitszeit einrechnen
        public string Date24(bool breakInWorkingHours, double worktimeBreak)
        {
            // worktimeBreak is compared with 60, the minute limit from the comment above. Example:
            // 75 minutes with breakInWorkingHours false gives ERR_DATE24. When the flag is true
            // the length is not checked.
            if ((breakInWorkingHours == true) || (worktimeBreak <= 60.0))
                return "";
            else
                return "ERR_DATE24";
        }

        ///! Kontrolle Arbeit an einem Sonntag -> kein Ersatzruhetag gefunden (für Regelarbeitszeit)
        public virtual string Date25(ScopeOfDutyEnum jobType, bool isWorkOnSunday)
        {
            // Returns "" in this class; the 2012 subclass reports Sunday work by night workers as
            // ERR_DATE25.
            return ""; 
        }

        ///! Ruhezeit von mindestens 2 Stunden bei Bereitschaftszeit 2
        public virtual string Date26(PlanWorkTypeEnum worktimeType, double restHours)
        { 
            // Only STANDBY_2 is checked. 1.5 rest hours gives ERR_DATE26, and 2.0 passes.
            if ((worktimeType == PlanWorkTypeEnum.STANDBY_2) && (restHours < 2.0)) 
                return "ERR_DATE26";
            else
                return ""; 
        }

        //! Bereitschaftsdienst für Alleinerziehende mit Kind von 3-12 Jahren alt
        public virtual string Date27(bool onDuty, bool dutyIndorsement, bool singleParentFrom3To4)
        {
            // Reports nothing in this class; the 2012 subclass flags on-duty single parents
            // without an indorsement.
            return ""; 
        }

        ///! Begrenzung der Arbeitszeit ohne Arbeitszeitrahmen
        public string PeriodNoFrame1(ScopeOfDutyEnum jobType, bool worktimeFrame, double real_workinghours, double dayRate)
        { 
            // The 48-hour limit is multiplied by dayRate, so dayRate 0.5 gives a limit of 24
            // hours, and 30 hours then fails. Night workers are left to PeriodNoFrame2.
            if ((jobType != ScopeOfDutyEnum.NIGHT_WORKER) && (worktimeFrame == false) && (real_workinghours > 48.0 * dayRate))
                return "ERR_PERIOD_NOFRAME1"; 
            else
                return "";
        }

        ///! Begrenzung der Arbeitszeit ohne Arbeitszeitrahmen
        public string PeriodNoFrame2(ScopeOfDutyEnum jobType, bool worktimeFrame, double real_workinghours, double dayRate)
        { 
            // Night-worker counterpart of PeriodNoFrame1 with a base of 72 hours. With dayRate 1,
            // 72.0 hours passes and 72.5 hours fails.
            if ((jobType == ScopeOfDutyEnum.NIGHT_WORKER) && (worktimeFrame == false) && (real_workinghours > 72.0 * dayRate))
                return "ERR_PERIOD_NOFRAME2"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs ohne Arbeitszeitrahmen
        public string PeriodNoFrame4(bool worktimeFrame, int realRestDays, int legalRestDays)
        {
            // Applies only without a work-time frame. Note the argument order (real first, then
            // legal), which differs from PeriodFrame14.
            if ((worktimeFrame == false) && (realRestDays < legalRestDays))
                return "ERR_PERIOD_NOFRAME4"; 
            else
                return "";
        }

        ///! Begrenzung der Zusatzarbeit ohne Arbeitszeitrahmen
        public string PeriodNoFrame5(bool isHoursWeekly, double maxWeeklyHours, double realWeeklyHours, bool worktimeFrame, double dayRate)
        { 
            // Flags weekly hours above the given maximum only when isHoursWeekly is set and there
            // is no work-time frame. Equal hours pass.
            if ((realWeeklyHours > maxWeeklyHours) && (worktimeFrame == false) && (isHoursWeekly == true))
                return "ERR_PERIOD_NOFRAME5";
            else 
                return "";
        }

        ///! Begrenzung der Arbeitszeit mit Arbeitszeitrahmen
        public string PeriodFrame1(ScopeOfDutyEnum jobType, bool worktimeFrame, double workingHoursWeek)
        {
            // Framed counterpart of PeriodNoFrame1 with a fixed 48-hour weekly limit and no
            // scaling.
            if ((jobType != ScopeOfDutyEnum.NIGHT_WORKER) && (worktimeFrame == true) && (workingHoursWeek > 48.0))
                return "ERR_PERIOD_FRAME1"; 
            else 
                return "";
        }

        ///! Begrenzung der Arbeitszeit mit Arbeitszeitrahmen
        public string PeriodFrame2(ScopeOfDutyEnum jobType, bool worktimeFrame, double workingHoursWeek)
        { 
            // Framed night-worker limit of 72 hours per week, with no dayRate scaling.
            if ((jobType == ScopeOfDutyEnum.NIGHT_WORKER) && (worktimeFrame == true) && (workingHoursWeek > 72.0))
                return "ERR_PERIOD_FRAME2"; 
            else 
                return "";
        }

        ///! Begrenzung der Bereitschaftszeit (Standby) mit Arbeitszeitrahmen
        public string PeriodFrame3(bool worktimeFrame, double standbyHours, double legalStandbyHours)
        { 
            // Both values come from the caller, so the standby limit is whatever legalStandbyHours
            // holds. Equal values pass.
            if ((worktimeFrame == true) && (standbyHours > legalStandbyHours))
                return "ERR_PERIOD_FRAME3"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2 Wochen und Zusatzurlaubstagen)
        public virtual string PeriodFrame4(RestDayMergeEnum closeUpType, bool worktimeFrame, int realRestDays, int legalRestDays)
        {
            // Matches the close-up type by its enum member name rather than by value. Unlike
            // PeriodFrame5, no closeUpAgreement is needed before a shortfall of rest days is
            // reported.
            if ((worktimeFrame == true) && (closeUpType.ToString() == "TWO_WEEKS") && (realRestDays < legalRestDays))
                return "ERR_PERIOD_FRAME4"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2 Wochen)
        public virtual string PeriodFrame5(RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, int realRestDays, int legalRestDays)
        { 
            // Like PeriodFrame4 but also requires closeUpAgreement. Both can report on the same
            // input when an agreement exists.
            if ((worktimeFrame == true) && (closeUpType == RestDayMergeEnum.TWO_WEEKS) && 
                (closeUpAgreement == true) && (realRestDays < legalRestDays))
                return "ERR_PERIOD_FRAME5"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 4 Wochen)
        public virtual string PeriodFrame6(ScopeOfDutyEnum jobType, RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, 
            int realRestDays, int legalRestDays)
        {
            // Restricted to CARE_WITHOUTNIGHT jobs with a FOUR_WEEKS close-up under an agreement.
            // Example: 3 real against 4 legal rest days gives ERR_PERIOD_FRAME6.
            if ((worktimeFrame == true) && (jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) && (closeUpType == RestDayMergeEnum.FOUR_WEEKS) && 
                (closeUpAgreement == true) && (realRestDays < legalRestDays))
                return "ERR_PERIOD_FRAME6"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2-4 Wochen)
        public virtual string PeriodFrame7(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, RestDayMergeEnum closeUpType, bool worktimeFrame, 
            bool closeUpAgreement, int realRestDays, int legalRestDays)
        {
            // Any one of the four job or shift kinds qualifies, but the close-up must be
            // TWO_TO_FOUR_WEEKS and agreed.
            if ((worktimeFrame == true) && 
                ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || 
                 (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (shiftType == ShiftDefinitionEnum.ON_CALL)) && 
                (closeUpType == RestDayMergeEnum.TWO_TO_FOUR_WEEKS) && (closeUpAgreement == true) && (realRestDays < legalRestDays))
                return "ERR_PERIOD_FRAME7"; 
            else 
                return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaub (ohne Zusatzurlaub)
        public virtual string PeriodFrame8(WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, 
            RestingTimeTypeEnum restTimeType)
        { 
            // The part-time exemption is Date11's, written in negated form. PART_TIME at 30 hours
            // is skipped, at 31 hours it is checked, and PART_TIME_2013 is always skipped. Any
            // COMPENSATORY day with rest type RESW inside a frame that survives this exemption is
            // reported.
            if ((worktimeFrame == true) && (partTime != WorktimeTypeEnum.PART_TIME_2013) &&
                (partTime != WorktimeTypeEnum.PART_TIME || weeklyHours > 30.0) && 
                (restDayType == VacationTypeEnum.COMPENSATORY) && (restTimeType == RestingTimeTypeEnum.RESW) )
                return "ERR_PERIOD_FRAME8"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, Ruhezeit (reisender Beschäftigte)
        public virtual string PeriodFrame9(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double restHours)
        {
            // Reports compensatory rest under 48 hours when the rest type is RESW or ZW. Example:
            // ZW with 47.5 hours gives ERR_PERIOD_FRAME9.
            if ((worktimeFrame == true) && (restDayType == VacationTypeEnum.COMPENSATORY) && 
                (restHours < 48.0) && ((restTimeType == RestingTimeTypeEnum.RESW) || (restTimeType == RestingTimeTypeEnum.ZW)))
                return "ERR_PERIOD_FRAME9"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Reisetag (Schichtarbeiter nicht am Sonntag) 
        public virtual string PeriodFrame10(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, bool worktimeFrame, 
            double weeklyHours, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, bool isRestOnSunday)
        { 
            // Combines the job and shift filter of PeriodFrame7 with the part-time exemption of
            // PeriodFrame8. It flags rest of type ZW that does not fall on a Sunday.
            if ((worktimeFrame == true) && 
                ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || 
                 (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (shiftType == ShiftDefinitionEnum.ON_CALL)) &&
                (partTime != WorktimeTypeEnum.PART_TIME_2013) &&
                (partTime != WorktimeTypeEnum.PART_TIME || weeklyHours > 30.0) &&
                (restDayType == VacationTypeEnum.COMPENSATORY) && (restTimeType == RestingTimeTypeEnum.ZW) && 
                (isRestOnSunday == false))
                return "ERR_PERIOD_FRAME10"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaubstag (Reisetag für jeden Beschäftigten) 
        public string PeriodFrame11(WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, 
            RestingTimeTypeEnum restTimeType, bool isRestOnSunday)
        { 
            // Same as PeriodFrame8's exemption and checks, but for rest type TD with the added
            // condition that the rest is not on a Sunday. The job kind does not matter.
            if ((worktimeFrame == true) && (partTime != WorktimeTypeEnum.PART_TIME_2013) &&
                (partTime != WorktimeTypeEnum.PART_TIME || weeklyHours > 30.0) &&
                (restDayType == VacationTypeEnum.COMPENSATORY) && (restTimeType == RestingTimeTypeEnum.TD) && (isRestOnSunday == false))
                return "ERR_PERIOD_FRAME11"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaubstag (Reisetag) 
        public string PeriodFrame12(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double restHours)
        { 
            // For TD rest, fewer than 40 hours fails. PeriodFrame13 checks the weekly rest of the
            // same type separately, so one case can produce both codes.
            if ((worktimeFrame == true) && (restDayType == VacationTypeEnum.COMPENSATORY) && 
                (restTimeType == RestingTimeTypeEnum.TD) && (restHours < 40.0))
                return "ERR_PERIOD_FRAME12"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, Wochenruhezeit (Reisetag) 
        public string PeriodFrame13(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double weeklyRestHours)
        { 
            // Weekly rest under 48 hours fails for TD compensatory rest inside a frame; 48.0
            // passes.
            if ((worktimeFrame == true) && (restDayType == VacationTypeEnum.COMPENSATORY) && 
                (restTimeType == RestingTimeTypeEnum.TD) && (weeklyRestHours < 48.0))
                return "ERR_PERIOD_FRAME13"; 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ersatzruhetag (Vorgabe: bis zu 4 Wochen)
        public string PeriodFrame14(bool worktimeFrame, VacationTypeEnum restDayType, int legalRestDays, int realRestDays)
        { 
            // The parameter order here is legal, then real, so a caller who copies the
            // PeriodNoFrame4 order would swap the values.
            if ((worktimeFrame == true) && (restDayType == VacationTypeEnum.EXTRA) && (realRestDays < legalRestDays))
                return "ERR_PERIOD_FRAME14"; 
            return "";
        }

        ///! Begrenzung der Arbeitszeit an WT für "Nicht mehr als 10 Std. pro Arbeitstag" (ohne Pausen)
        public virtual string Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday)
        {
            // The first test passes every case without a collective agreement. With an agreement,
            // only job and shift kinds outside the listed ones remain checked. So the listed kinds
            // are exempt only under an agreement. Example: ON_CALL with no agreement and
            // tooMuchWorkday gives ERR_PERIOD1; the same with an agreement gives "".
            if (!collectiveAgreement || (collectiveAgreement && !(jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT || shiftType == ShiftDefinitionEnum.BAKERY_SHIFT
                || shiftType == ShiftDefinitionEnum.ON_CALL_ALTERNATING || shiftType == ShiftDefinitionEnum.ON_CALL)) == true)
            {
                // The caller decides what counts as too much; this method only applies the
                // exemptions before reporting.
                if (tooMuchWorkday == true)
                    return "ERR_PERIOD1";
            }
            return "";
        }

        ///! Ruhezeit für Bereitschaftszeit detektieren: RD/RES-Tage => Bereitschaftszeit => Fehler bzw. Kalenderwarnung
        public string Period2(bool is_standby_on_restday, bool is_standby_on_lastweek)
        { 
            // Both flags must be true; standby on a rest day alone passes.
            if ((is_standby_on_restday == true) && (is_standby_on_lastweek == true))
                return "ERR_PERIOD2"; 
            return "";
        }

        ///! Begrenzung der Überstunden pro Jahr
        public string Period3(double maxYearlyOvertime, double yearlyOvertime)
        { 
            // Strictly greater: overtime equal to the yearly maximum passes.
            if ((yearlyOvertime > maxYearlyOvertime))
                return "ERR_PERIOD3"; 
            return "";
        }

        ///! Begrenzung der Bereitschaftszeit pro Woche ohne Arbeitszeitrahmen 
        public string Period4(bool worktimeFrame, double standby_hours)
        { 
            // 168 is the number of hours in a week (24 × 7). Only cases without a frame are
            // checked, and the returned code is ERR_PERIOD_NOFRAME3, which callers match rather
            // than a Period4 code.
            if ((worktimeFrame == false) && (standby_hours > 168.0))
                return "ERR_PERIOD_NOFRAME3"; 
            return "";
        }

        ///! Zusätzlicher Urlaub muss 2 Tage betragen, für die Vollzeitkraft soll der für Teilzeitkraft eintraten :Arbeitsplan.Wochenarbeitszeit <= 30 betrachtet werden
        public virtual string Period5(VacationTypeEnum restDayType, double restHours)
        { 
            // Returns "" in this class; the 2012 subclass checks compensatory rest under 48 hours.
            return ""; 
        }

        ///! Zusätzlicher Urlaub für SonnTage muss 2 Tage betragen, für die Vollzeitkraft soll der für Teilzeitkraft eintraten :Arbeitsplan.Wochenarbeitszeit <= 30+1 betrachtet werden
        public virtual string Period6(bool isRestOnSunday)
        { 
            // Returns "" in this class; the 2012 subclass reports every rest that does not fall on
            // a Sunday.
            return ""; 
        }

        #region Regeln für globales Wählbarkeitskriterium
        ///! Detektierung des globale Wählbarkeitskriterium für "Ruhezeit - für Erwachsenen"
        public virtual string Company_Date19(double restHours)
        {
            // Has no job or shift exemptions, unlike Date19, and uses 8 hours as its threshold.
            // 7.5 hours gives ERR_CMP_DATE19.
            if (restHours < 8)
                return "ERR_CMP_DATE19";
            return "";
        }

        ///! Detektierung des globale Wählbarkeitskriterium für "Ruhezeit von mindestens 2 Stunden bei Bereitschaftszeit 2"
        public virtual string Company_Date26(PlanWorkTypeEnum worktimeType, double restHours)
        { 
            // Uses 4 rest hours for STANDBY_2 where Date26 uses 2. So 3 hours passes Date26 but
            // fails here.
            if ((worktimeType == PlanWorkTypeEnum.STANDBY_2) && (restHours < 4.0)) 
                return "ERR_CMP_DATE26";
            return "";
        }

        ///! Detektierung des globale Wählbarkeitskriterium für "Begrenzung der Arbeitszeit an WT für "Nicht mehr als 10 Std. pro Arbeitstag" (ohne Pausen) "
        public virtual string Company_Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday)
        {
            // Ignores job, shift and agreement, so every flagged workday is reported, unlike
            // Period1's exemptions.
            if (tooMuchWorkday == true)
                return "ERR_CMP_PERIOD1";

            return "";
        }

        #endregion
    }
}
