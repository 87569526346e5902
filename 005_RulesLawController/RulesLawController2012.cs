using VTPortal.Enums;

namespace ZalreFen.RulesLawController
{
    public class RulesLawController2012 : RulesLawController
    {
        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public override string Date11(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, double weeklyHours, 
            bool workOnSunday, bool isSunday, DayTypeEnum dayType, bool worktimeFrame)
        {
            if ((jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || (jobType == ScopeOfDutyEnum.TRAINING) || 
                (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || (shiftType == ShiftDefinitionEnum.ON_CALL) || 
                (shiftType == ShiftDefinitionEnum.ON_CALL_ALTERNATING) || (workOnSunday == true) || 
                (isSunday == false) || (dayType != DayTypeEnum.MU) ||
                (partTime == WorktimeTypeEnum.PART_TIME_2013) ||
                ((partTime == WorktimeTypeEnum.PART_TIME) && (weeklyHours <= 30.0)))
                return "";
            else 
                return "ERR_DATE11";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public override string Date12(ScopeOfDutyEnum jobType, bool isWorkOnSunday)
        {
            if ((isWorkOnSunday == true) && (jobType == ScopeOfDutyEnum.NIGHT_WORKER))
                    return "ERR_DATE12";
            return "";
        }

        ///! Kontrolle auf Sonn- und Feiertagsarbeit 
        public override string Date12(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime,
            double weeklyHours, bool allowWorkOnSunday, bool isWorkOnSunday, bool worktimeFrame) 
        {
            return "";
        }

        ///! Überstunden für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        ///! Hochsetzung gemäß Mutterschutzgesetz: Schwangere und Alleinerziehende bis Kind 3 Jahr alt
        public override string Date14(bool overtime, bool unwholesome, bool pregnantToYear3, bool singleToYear3)
        {
            if ((overtime == true) && ((unwholesome == true) || (pregnantToYear3 == true) || (singleToYear3 == true)))
                return "ERR_DATE14";
            else 
                return "";
        }

        ///! Überstunden für Minderjährige, Schwangere und Alleinerziehende bis Kind 1 Jahr alt
        public override string Date14(bool overtime, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1)
        {
            return "";
        }

        ///! Hochsetzung des Bereitschaftsdienst gemäß Mutterschutzgesetz: Schwangere und Alleinerziehende bis Kind 3 Jahr alt
        public override string Date17(bool onDuty, bool unwholesome, bool pregnantToYear3, bool singleToYear3)
        {
            if ((onDuty == true) && ((unwholesome == true) || (pregnantToYear3 == true) || (singleToYear3 == true)))
                return "ERR_DATE17";
            else 
                return "";
        }

        ///! Hochsetzung des Bereitschaftsdienst gemäß Mutterschutzgesetz: Schwangere und Alleinerziehende bis Kind 3 Jahr alt
        public override string Date17(bool onDuty, bool unwholesome, bool pregnant, bool womanUnder1, bool singleManUnder1)
        {
            return "";
        }

        ///! Ruhezeit - Erwachsene
        public override string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, double restHours)
        {
            if ((worktimeType == WorktimeTypeEnum.TRAVELER) || (jobType == ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || 
                (jobType == ScopeOfDutyEnum.NIGHT_WORKER) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT) || 
                (shiftType == ShiftDefinitionEnum.ON_CALL) || (shiftType == ShiftDefinitionEnum.ON_CALL_ALTERNATING) || (restHours >= 11.0))
                return "";
            else 
                return "ERR_DATE19";
        }

        public override string Date19(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, double restHours)
        {
            return "";
        }

        ///! Ruhezeit - Jugendliche/Pflegestufe 3-7/Bereitschaftsdienst
        public override string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum worktimeType, bool underAge, double restHours)
        {
            if ((jobType != ScopeOfDutyEnum.CARE_WITHOUTNIGHT) && (jobType != ScopeOfDutyEnum.NIGHT_WORKER) && 
                (shiftType != ShiftDefinitionEnum.BAKERY_SHIFT) && (shiftType != ShiftDefinitionEnum.ON_CALL) && 
                (shiftType != ShiftDefinitionEnum.ON_CALL_ALTERNATING) && (worktimeType != WorktimeTypeEnum.TRAVELER) || 
                (underAge == true) || (restHours >= 8.0))
                return "";
            else 
                return "ERR_DATE20";
        }

        ///! Ruhezeit - Jugendliche/Pflegestufe 3-7/Bereitschaftsdienst
        public override string Date20(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool underAge, double restHours)
        {
            return "";
        }

        ///! Arbeitszeit - tägliche Arbeitszeit für Arbeitszeitart "Jahresarbeitszeit - ausserhalb 'Arbeitszeitrahmen'" 
        public override string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours, bool isWorktimeFrame)
        { 
            if ((hoursDaily == true) && (isWorktimeFrame == false) && (dailyWorkingHours < workingHours))
                return "ERR_DATE22";
            else
                return "";
        }

        ///! Arbeitszeit - tägliche Arbeitszeit für Arbeitszeitart "Jahresarbeitszeit" 
        public override string Date22(bool hoursDaily, double dailyWorkingHours, double workingHours)
        {
            return "";
        }

        ///! Kontrolle Arbeit an einem Sonntag -> kein Ersatzruhetag gefunden (für Regelarbeitszeit, AT6:ÜSZ))
        public override string Date25(ScopeOfDutyEnum jobType, bool isWorkOnSunday)
        { 
            if ((isWorkOnSunday == true) && (jobType == ScopeOfDutyEnum.NIGHT_WORKER))
                return "ERR_DATE25"; 
            else 
                return "";
        }

        ///! Ruhezeit von mindestens 2 Stunden bei Bereitschaftszeit 2
        public override string Date26(PlanWorkTypeEnum worktimeType, double restHours)
        { 
            if ((worktimeType == PlanWorkTypeEnum.STANDBY_2) && (restHours < 2.0))
                return "ERR_DATE26"; 
            else
                return ""; 
        }

        //! Bereitschaftsdienst für Alleinerziehende mit Kind von 3-12 Jahren alt
        public override string Date27(bool onDuty, bool dutyIndorsement, bool singleParentFrom3To4)
        { 
            if ((onDuty == true) && (dutyIndorsement == false) && (singleParentFrom3To4 == true))
                return "ERR_DATE27";
            else 
                return "";
        }

        ///! Begrenzung der Arbeitszeit an WT für "Nicht mehr als 10 Std. pro Arbeitstag" (ohne Pausen)
        public override string Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday)
        {
            if ((jobType== ScopeOfDutyEnum.CARE_WITHOUTNIGHT) || (shiftType == ShiftDefinitionEnum.BAKERY_SHIFT ) ||
                (shiftType == ShiftDefinitionEnum.ON_CALL_ALTERNATING) || (shiftType == ShiftDefinitionEnum.ON_CALL) || 
                !tooMuchWorkday) 
                    return "";
            else
                return "ERR_PERIOD1";
        }

        ///! Zusätzlicher Urlaub muss 2 Tage betragen, für die Vollzeitkraft soll der für Teilzeitkraft eintraten :Arbeitsplan.Wochenarbeitszeit <= 30 betrachtet werden
        public override string Period5(VacationTypeEnum restDayType, double restHours)
        { 
            if ((restDayType == VacationTypeEnum.COMPENSATORY) && (restHours < 48.0))
                return "ERR_PERIOD5";
            else 
                return ""; 
        }

        ///! Zusätzlicher Urlaub für SonnTage muss 2 Tage betragen, für die Vollzeitkraft soll der für Teilzeitkraft eintraten 
        ///!          :Arbeitsplan.Wochenarbeitszeit <= 30+1 betrachtet werden
        public override string Period6(bool isRestOnSunday)
        { 
            if (isRestOnSunday == true)
                return ""; 
            else
                return "ERR_PERIOD6"; 

        }

        ///! Detektierung des globale Wählbarkeitskriterium für "Ruhezeit - für Erwachsenen"
        public override string Company_Date19(double restHours)
        {
            if (restHours < 9.0)
                return "ERR_CMP_DATE19";
            return "";
        }

        ///! Detektierung des globale Wählbarkeitskriterium für "Ruhezeit von mindestens 2 Stunden bei Bereitschaftszeit 2"
        public override string Company_Date26(PlanWorkTypeEnum worktimeType, double restHours)
        { 
            if ((worktimeType == PlanWorkTypeEnum.STANDBY_2) && (restHours < 4.0)) 
                return "ERR_CMP_DATE26";
            return "";
        }

        ///! Detektierung des globale Wählbarkeitskriterium für "Begrenzung der Arbeitszeit an WT für "Nicht mehr als 10 Std. pro Arbeitstag" (ohne Pausen) "
        public override string Company_Period1(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, bool collectiveAgreement, bool tooMuchWorkday)
        {
            if (tooMuchWorkday == true)
                return "ERR_CMP_PERIOD1";

            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2 Wochen und Zusatzurlaubstage)
        public override string PeriodFrame4(RestDayMergeEnum closeUpType, bool worktimeFrame, int realRestDays, int legalRestDays)
        {
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2 Wochen)
        public override string PeriodFrame5(RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, int realRestDays, int legalRestDays)
        { 
            return ""; 
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 4 Wochen)
        public override string PeriodFrame6(ScopeOfDutyEnum jobType, RestDayMergeEnum closeUpType, bool worktimeFrame, bool closeUpAgreement, 
            int realRestDays, int legalRestDays)
        {
            return ""; 
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen (Vorgabe: 2-4 Wochen)
        public override string PeriodFrame7(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, RestDayMergeEnum closeUpType, bool worktimeFrame, 
            bool closeUpAgreement, int realRestDays, int legalRestDays)
        {
            return ""; 
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaub (ohne Zusatzurlaub)
        public override string PeriodFrame8(WorktimeTypeEnum partTime, bool worktimeFrame, double weeklyHours, VacationTypeEnum restDayType, 
            RestingTimeTypeEnum restTimeType)
        { 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaubstag (Reisetag) 
        public override string PeriodFrame9(bool worktimeFrame, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, double restHours)
        { 
            return "";
        }

        ///! Begrenzung des Zusatzurlaubs mit Arbeitszeitrahmen für Ausgleich, ruhender Resturlaub (Reisetag)
        public override string PeriodFrame10(ScopeOfDutyEnum jobType, ShiftDefinitionEnum shiftType, WorktimeTypeEnum partTime, bool worktimeFrame, 
            double weeklyHours, VacationTypeEnum restDayType, RestingTimeTypeEnum restTimeType, bool isRestOnSunday)
        { 
            return "";
        }
 
    }
}
