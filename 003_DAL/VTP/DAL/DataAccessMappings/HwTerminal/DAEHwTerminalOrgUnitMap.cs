/*
 * Maps DAEHwTerminalOrgUnit onto HW_TERMINAL_ORG_UNIT and loads it lazily. The mapping ties a
 * terminal id to an EgysegKod of at most 10 characters, within a validity range.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwTerminal;

namespace VTP.DAL.DataAccessMappings.HwTerminal
{

    /// <summary>
    /// Terminál szervezeti egységének mapping objektuma
    /// </summary>
    public class DAEHwTerminalOrgUnitMap : ClassMap<DAEHwTerminalOrgUnit>
    {
        public DAEHwTerminalOrgUnitMap()
        {
            Table("HW_TERMINAL_ORG_UNIT");
            LazyLoad();
            // With an Assigned generator, NHibernate never creates the key; the caller must set
            // TerminalOrgUnitId before saving.
            Id(x => x.TerminalOrgUnitId).GeneratedBy.Assigned().Column("TERMINAL_ORG_UNIT_ID");
            Map(x => x.TerminalId).Column("TERMINAL_ID").Not.Nullable().Precision(15);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(10);
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable();
            // ValidTo is the only column here that may be null.
            Map(x => x.ValidTo).Column("VALID_TO");
        }
    }
}
