using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusVVezetoDolgozoMap : ClassMap<OpusVVezetoDolgozo>
    {
        public OpusVVezetoDolgozoMap()
        {
            // OPUS view of the leader - employee pairs: never updated (rows can still be inserted to set up data).
            Table("V_VEZETO_DOLGOZO");
            ReadOnly();
            LazyLoad();
            CompositeId()
                .KeyProperty(x => x.VezAzonK, "VEZ_AZON_K")
                .KeyProperty(x => x.DolgBerAzon, "DOLG_BER_AZON")
                .KeyProperty(x => x.ErvKezd, "ERV_KEZD");
            Map(x => x.ErvVege).Column("ERV_VEGE");
            // VEZ_AZON_K is written through the key, so VezetoTorzs only reads. DOLG_AZON_K is
            // outside the key and is written only through DolgozoTorzs.
            References(x => x.VezetoTorzs).Column("VEZ_AZON_K").Not.Insert().Not.Update();
            References(x => x.DolgozoTorzs).Column("DOLG_AZON_K");
        }
    }
}
