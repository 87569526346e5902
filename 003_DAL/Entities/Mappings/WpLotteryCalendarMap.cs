/*
 * Maps one calendar day of a lottery to WP_LOTTERY_CALENDAR, with open and close values, a CIT
 * value, a charity begin/finish pair and modification stamps; rows are saved and deleted through
 * their lottery.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpLotteryCalendarMap : ClassMap<WpLotteryCalendar>
    {
        public WpLotteryCalendarMap()
        {
            Table("WP_LOTTERY_CALENDAR");
            LazyLoad();
            Id(x => x.CalendarId).GeneratedBy.Native().UnsavedValue(0).Column("CALENDAR_ID");
            // This is the sole writer of LOTTERY_ID, since WpLottery's calendar list is inverse.
            References(x => x.WpLottery).Column("LOTTERY_ID");
            Map(x => x.Day).Column("DAY");
            Map(x => x.Open).Column("OPEN");
            Map(x => x.Close).Column("CLOSE");
            Map(x => x.Cit).Column("CIT");
            Map(x => x.CharityBegin).Column("CHARITY_BEGIN");
            Map(x => x.CharityFinish).Column("CHARITY_FINISH");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE");
            Map(x => x.ModTime).Column("MOD_TIME");
        }
    }
}
