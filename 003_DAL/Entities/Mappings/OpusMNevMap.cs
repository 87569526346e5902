using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusMNevMap : ClassMap<OpusMNev>
    {
        public OpusMNevMap()
        {
            Table("M_NEV");
            LazyLoad();
            // MK_REND is given by the caller; nothing generates it.
            Id(x => x.MkRend).GeneratedBy.Assigned().Column("MK_REND");
            Map(x => x.Nev).Column("NEV").Length(30);
            Map(x => x.Tipus).Column("TIPUS").Length(4);
            // Both lists are inverse: MUNKAREND and M_KAPCS rows carry MK_REND in their own keys,
            // and adding to a list here saves no link.
            HasMany(x => x.OpusMunakrendList).KeyColumn("MK_REND").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusMKapcsList).KeyColumn("MK_REND").Inverse().LazyLoad().AsBag();
            // OpusJogviszonyberList is not mapped: JOGVISZONYBER.MK_REND is a string (OpusJogviszonyber.MkRend),
            // this key an int; nothing reads the list.
        }
    }
}
