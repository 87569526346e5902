/*
 * Maps typed history values of a lottery to WP_LOTTERY_HISTORY, each valid over a VALID_FROM to
 * VALID_TO range and carrying a DELETED flag and modification stamps.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpLotteryHistoryMap : ClassMap<WpLotteryHistory>
    {
        public WpLotteryHistoryMap()
        {
            Table("WP_LOTTERY_HISTORY");
            LazyLoad();
            Id(x => x.HistoryId).GeneratedBy.Native().UnsavedValue(0).Column("HISTORY_ID");
            // Set this reference on every new history row: the lottery's collection is inverse and
            // only cascades the save.
            References(x => x.WpLottery).Column("LOTTERY_ID");
            Map(x => x.HistoryType).Column("HISTORY_TYPE");
            Map(x => x.HistoryValue).Column("HISTORY_VALUE");
            Map(x => x.ValidFrom).Column("VALID_FROM");
            Map(x => x.ValidTo).Column("VALID_TO");
            Map(x => x.Deleted).Column("DELETED");
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE");
            Map(x => x.ModTime).Column("MOD_TIME");
        }
    }
}
