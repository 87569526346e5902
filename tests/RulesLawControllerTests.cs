/*
 * Pins the labour-law checks at the edges of their limits: each test pairs an accepted input,
 * which must return an empty string, with one past the limit, which must return the named error
 * code. Only the last test compares the two implementations.
 */
using VTPortal.Enums;
using Xunit;
using ZalreFen.RulesLawController;
using ZalreFen.RulesLawController.Interface;

namespace VTPortal.Tests
{
    // The labour-law checks, called through the interface as WpRuleControlManager calls them.
    public class RulesLawControllerTests
    {
        /// <summary>
        /// xUnit builds a fresh class instance for each test, so these controllers are never shared
        /// between facts.
        /// </summary>
        private readonly IRulesLawController rules = new RulesLawController();
        private readonly IRulesLawController rules2012 = new RulesLawController2012();

        [Fact]
        public void DailyMinimumHoursOnAWorkday()
        {
            // 4.0 hours passes on an MU day and 3.5 fails, yet 3.5 passes on FI.
            Assert.Equal("", rules.Date1(false, false, DayTypeEnum.MU, false, 4.0));
            Assert.Equal("ERR_DATE1", rules.Date1(false, false, DayTypeEnum.MU, false, 3.5));
            Assert.Equal("", rules.Date1(false, false, DayTypeEnum.FI, false, 3.5));
        }

        [Fact]
        public void NightWorkerHoursAndRestBetweenShifts()
        {
            Assert.Equal("", rules.Date2(ScopeOfDutyEnum.NIGHT_WORKER, false, 24.0));
            // 25.0 fails for NIGHT_WORKER but passes for NORMAL, so scope of duty decides whether
            // the limit applies.
            Assert.Equal("ERR_DATE2", rules.Date2(ScopeOfDutyEnum.NIGHT_WORKER, false, 25.0));
            Assert.Equal("", rules.Date2(ScopeOfDutyEnum.NORMAL, false, 25.0));
            Assert.Equal("", rules.Date21(true, 12.0));
            Assert.Equal("ERR_DATE21", rules.Date21(true, 11.0));
        }

        [Fact]
        public void RestDaysInAPeriodWithoutFrame()
        {
            Assert.Equal("", rules.PeriodNoFrame4(false, 4, 4));
            // 3 against 4 fails while 4 against 4 passes, so equal counts satisfy the check.
            Assert.Equal("ERR_PERIOD_NOFRAME4", rules.PeriodNoFrame4(false, 3, 4));
        }

        [Fact]
        public void OvertimeWithEndorsementIsRefusedOnlyForSingleParents()
        {
            // Only the third argument differs, and it alone flips the result.
            Assert.Equal("ERR_DATE15", rules.Date15(true, true, true));
            Assert.Equal("", rules.Date15(true, true, false));
        }

        [Fact]
        public void WeeklyHoursOver48InAFrame()
        {
            Assert.Equal("", rules.PeriodFrame1(ScopeOfDutyEnum.NORMAL, true, 48.0));
            Assert.Equal("ERR_PERIOD_FRAME1", rules.PeriodFrame1(ScopeOfDutyEnum.NORMAL, true, 50.0));
            Assert.Equal("", rules.PeriodFrame1(ScopeOfDutyEnum.NIGHT_WORKER, true, 50.0));
        }

        [Fact]
        public void The2012LawAnswersOtherwiseOnSundayWork()
        {
            Assert.Equal("", rules.Date12(ScopeOfDutyEnum.NIGHT_WORKER, true));
            // Same arguments, different answers: RulesLawController2012 flags this case.
            Assert.Equal("ERR_DATE12", rules2012.Date12(ScopeOfDutyEnum.NIGHT_WORKER, true));
        }
    }
}
