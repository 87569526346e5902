using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusKodoloJMap : ClassMap<OpusKodoloJ>
    {
        public OpusKodoloJMap()
        {
            // The portal's coding table (GyakPortalRightsManager.Get...FromKodoloJWebiv read it through this class).
            // Spelled as DAEKodoloJWebivMap spells it, so that both maps share one table.
            Table("kodolo_j_webiv");
            // LazyLoad: rows come as proxies, which needs the class's public members to be
            // virtual.
            LazyLoad();
            // DAEKodoloJWebivMap gives no generator: FluentNHibernate's default for an int key is Identity.
            Id(x => x.Sorszam).GeneratedBy.Identity().UnsavedValue(0).Column("SORSZAM");
            Map(x => x.Tipus).Column("TIPUS").Length(10);
            Map(x => x.JogcimKod).Column("JOGCIM_KOD").Length(5);
            Map(x => x.AlkMod).Column("ALK_MOD").Length(3);
            Map(x => x.Kezd).Column("KEZD").Length(8);
            Map(x => x.Vege).Column("VEGE").Length(8);
            Map(x => x.Ertek).Column("ERTEK");
            // No length on CSOPORT1-3: the DAOs look up values of 21 characters ("MOZGAS_TIPUS_HIANYZAS", "DALRODEX_JELENLETI_1M").
            Map(x => x.Csoport1).Column("CSOPORT1");
            Map(x => x.Csoport2).Column("CSOPORT2");
            Map(x => x.Csoport3).Column("CSOPORT3");
            Map(x => x.Szoveg).Column("SZOVEG").Length(50);
        }
    }
}
