/*
 * Maps TORZSBER rows to OpusTorzsber, an extension of TORZS with one row per employee, holding
 * personal and identity-document columns. The key is copied from the employee rather than
 * generated. No reference back to OpusTorzs is mapped, so the link exists only through the shared
 * AZON_K value.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusTorzsberMap : ClassMap<OpusTorzsber>
    {
        public OpusTorzsberMap()
        {
            Table("TORZSBER");
            LazyLoad();
            // Same key as DAETorzsberMap: TORZS.AZON_K, given.
            Id(x => x.AzonK).GeneratedBy.Assigned().UnsavedValue(0).Column("AZON_K");
            Map(x => x.MnypKod).Column("MNYP_KOD");
            Map(x => x.Titulus).Column("TITULUS");
            Map(x => x.Megszolitas).Column("MEGSZOLITAS");
            Map(x => x.LeanyNev).Column("LEANY_NEV");
            Map(x => x.SzulHely).Column("SZUL_HELY");
            Map(x => x.Allampolg).Column("ALLAMPOLG").Length(10);
            Map(x => x.SzemIgsz).Column("SZEM_IGSZ");
            Map(x => x.IdIrsz).Column("ID_IRSZ");
            Map(x => x.IdVaros).Column("ID_VAROS");
            Map(x => x.IdCim).Column("ID_CIM");
            Map(x => x.TartHely).Column("TART_HELY");
            Map(x => x.LakasTel).Column("LAKAS_TEL");
            Map(x => x.Adoszam).Column("ADOSZAM").Length(40);
            Map(x => x.Keokh).Column("KEOKH");
            Map(x => x.UtlevelSzam).Column("UTLEVEL_SZAM");
            Map(x => x.HivSzszama).Column("HIV_SZSZAMA");
            Map(x => x.CsaladiAllapot).Column("CSALADI_ALLAPOT");
            Map(x => x.NyugdTsz).Column("NYUGD_TSZ");
            Map(x => x.Nykorhatar).Column("NYKORHATAR");
            Map(x => x.MunkakonyvSzam).Column("MUNKAKONYV_SZAM");
            Map(x => x.MnypSzamla).Column("MNYP_SZAMLA");
            Map(x => x.Valtozott).Column("VALTOZOTT");
            Map(x => x.KNev).Column("K_NEV");
            Map(x => x.VNev).Column("V_NEV");
            Map(x => x.MnypKezd).Column("MNYP_KEZD");
            Map(x => x.Elozonev).Column("ELOZONEV");
            // KOZTERNEV through AJTO are independent columns, and nothing in the map combines them
            // into one value.
            Map(x => x.Kozternev).Column("KOZTERNEV");
            Map(x => x.Kozterjel).Column("KOZTERJEL");
            Map(x => x.Hazszam).Column("HAZSZAM");
            Map(x => x.Epulet).Column("EPULET");
            Map(x => x.Lepcsohaz).Column("LEPCSOHAZ");
            Map(x => x.Emelet).Column("EMELET");
            Map(x => x.Ajto).Column("AJTO");
            Map(x => x.IrSzamKulf).Column("IR_SZAM_KULF");
            // E_MAIL is capped at 250 characters, while most other strings here have no length set
            // and fall back to NHibernate's default string length.
            Map(x => x.EMail).Column("E_MAIL").Length(250);
        }
    }
}
