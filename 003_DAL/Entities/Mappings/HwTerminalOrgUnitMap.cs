/*
 * Maps HwTerminalOrgUnit onto HW_TERMINAL_ORG_UNIT, linking an HwTerminal to an OpusEgyseg for a
 * validity period.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwTerminalOrgUnitMap : ClassMap<HwTerminalOrgUnit>
    {
        public HwTerminalOrgUnitMap()
        {
            Table("HW_TERMINAL_ORG_UNIT");
            LazyLoad();
            Id(x => x.TerminalOrgUnitId).GeneratedBy.Native().UnsavedValue(0).Column("TERMINAL_ORG_UNIT_ID");
            // This reference fills TERMINAL_ID for HwTerminalMap's inverse list, which orders the
            // rows by VALID_FROM.
            References(x => x.HwTerminal).Column("TERMINAL_ID");
            References(x => x.OpusEgyseg).Column("EGYSEG_KOD");
            Map(x => x.ValidFrom).Column("VALID_FROM");
            Map(x => x.ValidTo).Column("VALID_TO");
        }
    }
}
