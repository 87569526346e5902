/*
 * Maps a lottery (code, name, address, modification stamps) to WP_LOTTERY as the owner of its
 * calendar days and history rows.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpLotteryMap : ClassMap<WpLottery>
    {
        public WpLotteryMap()
        {
            Table("WP_LOTTERY");
            LazyLoad();
            // The Native generator is chosen per dialect, and 0 marks a new lottery.
            Id(x => x.LotteryId).GeneratedBy.Native().UnsavedValue(0).Column("LOTTERY_ID");
            Map(x => x.Code).Column("CODE");
            Map(x => x.Name).Column("NAME");
            Map(x => x.Address).Column("ADDRESS");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE");
            Map(x => x.ModTime).Column("MOD_TIME");
            // BLL WpLottery.Save/Delete only save/delete the lottery itself
            HasMany(x => x.WpLotteryCalendar).KeyColumn("LOTTERY_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            // Like the calendar, history rows follow the lottery on save and delete, and a row
            // removed from this list is deleted on flush.
            HasMany(x => x.WpLotteryHistory).KeyColumn("LOTTERY_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
        }
    }
}
