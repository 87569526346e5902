/*
 * Maps TORZS employee rows to OpusTorzs, keyed by AZON_K. The employee's related rows hang off it
 * as four inverse bags joined on AZON_K, plus a one-to-one back to the portal user whose
 * TORZS_AZON_K holds this key.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusTorzsMap : ClassMap<OpusTorzs>
    {
        public OpusTorzsMap()
        {
            Table("TORZS");
            LazyLoad();
            // Same generator as DAETorzsMap (shared table).
            Id(x => x.AzonK).GeneratedBy.Identity().UnsavedValue(0).Column("AZON_K");
            Map(x => x.Taj).Column("TAJ").Length(40);
            Map(x => x.Szemsz).Column("SZEMSZ");
            Map(x => x.Torzssz).Column("TORZSSZ").Length(40);
            Map(x => x.Nev).Column("NEV").Length(250);
            Map(x => x.SzulIdo).Column("SZUL_IDO").Length(8);
            Map(x => x.IgNeme).Column("IG_NEME");
            Map(x => x.Cim).Column("CIM").Length(624);
            Map(x => x.Varos).Column("VAROS").Length(250);
            Map(x => x.IrSzam).Column("IR_SZAM").Length(40);
            Map(x => x.AnyjNeve).Column("ANYJ_NEVE").Length(250);
            Map(x => x.Hazastars).Column("HAZASTARS");
            Map(x => x.Utalas).Column("UTALAS");
            Map(x => x.Egyedulallo).Column("EGYEDULALLO");
            Map(x => x.Foglalt).Column("FOGLALT");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.TbSzulHely).Column("TB_SZUL_HELY");
            Map(x => x.TbSzulNev).Column("TB_SZUL_NEV");

            // VTP_USER.TORZS_AZON_K points to the employee (VtpUserMap: References(OpusTorzs) on TORZS_AZON_K).
            HasOne(x => x.VtpUser).PropertyRef(u => u.OpusTorzs);

            // All four collections are inverse and have no cascade, so the child rows own AZON_K.
            // Changes must be made on the child entities themselves, because adding to a list by
            // itself stores nothing.
            HasMany(x => x.OpusJogviszonyberList).KeyColumn("AZON_K").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusJogviszonyList).KeyColumn("AZON_K").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusOhTorzsList).KeyColumn("AZON_K").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusSzemelyAdatokList).KeyColumn("AZON_K").Inverse().LazyLoad().AsBag();
        }
    }
}
