/*
 * Maps OpusBgenerator onto BGENERATOR: a row keyed by BGEN_KULCS that holds many identifiers of
 * other records as plain values. None of them is mapped as an association, so loading a row loads
 * nothing else.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusBgeneratorMap : ClassMap<OpusBgenerator>
    {
        public OpusBgeneratorMap()
        {
            Table("BGENERATOR");
            LazyLoad();
            // DAEBgeneratorMap gives no generator: FluentNHibernate's default for an int key is Identity.
            Id(x => x.BgenKulcs).GeneratedBy.Identity().UnsavedValue(0).Column("BGEN_KULCS");
            Map(x => x.BerAzon).Column("BER_AZON");
            Map(x => x.RendAzon).Column("REND_AZON");
            Map(x => x.PartnerKod).Column("PARTNER_KOD");
            Map(x => x.AdatCsoport).Column("ADAT_CSOPORT");
            Map(x => x.ElszAzon).Column("ELSZ_AZON");
            Map(x => x.HianyAzon).Column("HIANY_AZON");
            Map(x => x.HnaploAzon).Column("HNAPLO_AZON");
            Map(x => x.EsetiAzon).Column("ESETI_AZON");
            Map(x => x.FolyAzon).Column("FOLY_AZON");
            // TARGYHO is the only column in this map with a length, 6 characters.
            Map(x => x.Targyho).Column("TARGYHO").Length(6);
            Map(x => x.Kezdes).Column("KEZDES");
            Map(x => x.TeljKod).Column("TELJ_KOD");
            Map(x => x.TeljSorsz).Column("TELJ_SORSZ");
            Map(x => x.MnypSorsz).Column("MNYP_SORSZ");
            Map(x => x.MKapcs).Column("M_KAPCS");
            Map(x => x.MkRend).Column("MK_REND");
            Map(x => x.OraSorszam).Column("ORA_SORSZAM");
            Map(x => x.Bonus1).Column("BONUS1");
            Map(x => x.Bonus2).Column("BONUS2");
        }
    }
}
