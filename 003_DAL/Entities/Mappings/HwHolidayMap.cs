/*
 * Maps HwHoliday onto HW_HOLIDAY. Each row ties a day to an employment and carries its status and
 * veto status, each with its own modification stamps. The map also holds the holiday's history
 * list and the passes that list it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwHolidayMap : ClassMap<HwHoliday>
    {
        public HwHolidayMap()
        {
            Table("HW_HOLIDAY");
            LazyLoad();
            // The key is generated natively, so Configurator makes HOLIDAY_ID the primary key of
            // HW_HOLIDAY and lets the other columns take nulls.
            Id(x => x.HolidayId).GeneratedBy.Native().UnsavedValue(0).Column("HOLIDAY_ID");
            References(x => x.OpusJogviszonyber).Column("BER_AZON");
            Map(x => x.Day).Column("DAY").Length(8);
            Map(x => x.DayType).Column("DAY_TYPE").Length(2);
            Map(x => x.HolidayStatus).Column("HOLIDAY_STATUS").Length(3);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.HolidayVetoStatus).Column("HOLIDAY_VETO_STATUS").Length(3);
            // The veto modifier is stored in HOLIDAY_VETO_MOD_USER, a column name without the _ID
            // suffix that MOD_USER_ID has.
            Map(x => x.HolidayVetoModUserId).Column("HOLIDAY_VETO_MOD_USER");
            Map(x => x.HolidayVetoModDate).Column("HOLIDAY_VETO_MOD_DATE").Length(8);
            Map(x => x.HolidayVetoModTime).Column("HOLIDAY_VETO_MOD_TIME").Length(6);
            // NapJellege is computed from DayType: not persisted.
            HasMany(x => x.HwHolidayHistoryList).KeyColumn("HOLIDAY_ID").Inverse().LazyLoad().AsBag();
            // Link table HW_HOLIDAY_PASS_HOLIDAY; the pass side (HwHolidayPass.HwHolidayList) writes it.
            HasManyToMany(x => x.HwHolidayPassList)
                .Table("HW_HOLIDAY_PASS_HOLIDAY")
                .ParentKeyColumn("HOLIDAY_ID")
                .ChildKeyColumn("PASS_ID")
                .Inverse()
                .LazyLoad()
                .AsBag();
        }
    }
}
