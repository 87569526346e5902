/*
 * Maps HwTerminal onto HW_TERMINAL with its code, description, validity, type and status. It also
 * holds two inverse child lists: the movement details and the HwTerminalOrgUnit rows.
 */
using FluentNHibernate.Mapping;
using VTPortal.Enums;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwTerminalMap : ClassMap<HwTerminal>
    {
        public HwTerminalMap()
        {
            Table("HW_TERMINAL");
            LazyLoad();
            Id(x => x.TerminalId).GeneratedBy.Native().UnsavedValue(0).Column("TERMINAL_ID");
            Map(x => x.TerminalCode).Column("TERMINAL_CODE").Length(30);
            Map(x => x.TerminalDescription).Column("TERMINAL_DESCRIPTION").Length(100);
            // VALID_FROM and VALID_TO get no length here, unlike the 8-character day columns of
            // other HW_ maps.
            Map(x => x.ValidFrom).Column("VALID_FROM");
            Map(x => x.ValidTo).Column("VALID_TO");
            Map(x => x.Type).Column("TYPE");
            // STATUS is a number column (0 = PASSIVE, 1 = ACTIVE): store the enum as its integer value.
            Map(x => x.Status).Column("STATUS").CustomType<TerminalStatusEnum>();
            HasMany(x => x.HwEntryMovementDetailsList).KeyColumn("TERMINAL_ID").Inverse().LazyLoad().AsBag();
            // The HwTerminalOrgUnit list is sorted by VALID_FROM in SQL when it loads, so the
            // earliest period comes first.
            HasMany(x => x.HwTerminalOrgUnitList).KeyColumn("TERMINAL_ID").Inverse().LazyLoad().OrderBy("VALID_FROM").AsBag();
        }
    }
}
