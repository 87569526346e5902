/*
 * Maps the TORZSBER table onto DAETorzsber for NHibernate, with AZON_K as a key that the
 * application supplies itself. Nearly all other columns are required strings declared with length
 * 1. The exceptions are ALLAMPOLG and E_MAIL, which may be null, and ADOSZAM, which is longer. The
 * constructor only records this configuration for the session factory setup.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyPerson;

namespace VTP.DAL.DataAccessMappings.PyPerson
{
    public class DAETorzsberMap : ClassMap<DAETorzsber>
    {
        // Map constructor
        public DAETorzsberMap()
        {
            Table("TORZSBER");

            // Lazy class mapping: NHibernate may return proxies that load the row on first
            // property access, which needs virtual members and an open session at that moment.
            LazyLoad();

            #region PrimaryKey

            // Assigned means NHibernate never generates AZON_K, so the caller must set it before
            // saving. UnsavedValue(0) is how SaveOrUpdate tells new from existing: an instance
            // with AzonK 0 is inserted, and one with AzonK 42 is updated.
            Id(x => x.AzonK)
                .GeneratedBy.Assigned()
                .UnsavedValue(0)
                .Column("AZON_K")
                .Not.Nullable()
                .Precision(19);

            #endregion

            #region Mapping

            // Length(1) is only the size recorded in the mapping; schema export from here would
            // create one-character columns for each string mapped this way.
            Map(x => x.MnypKod).Column("MNYP_KOD").Not.Nullable().Length(1);
            Map(x => x.Titulus).Column("TITULUS").Not.Nullable().Length(1);
            Map(x => x.Megszolitas).Column("MEGSZOLITAS").Not.Nullable().Length(1);
            Map(x => x.LeanyNev).Column("LEANY_NEV").Not.Nullable().Length(1);
            Map(x => x.SzulHely).Column("SZUL_HELY").Not.Nullable().Length(1);
            // ALLAMPOLG has no Not.Nullable, so a null value here is saved as-is rather than
            // rejected by NHibernate's nullability check.
            Map(x => x.Allampolg).Column("ALLAMPOLG").Length(10);
            Map(x => x.SzemIgsz).Column("SZEM_IGSZ").Not.Nullable().Length(1);
            Map(x => x.IdIrsz).Column("ID_IRSZ").Not.Nullable().Length(1);
            Map(x => x.IdVaros).Column("ID_VAROS").Not.Nullable().Length(1);
            Map(x => x.IdCim).Column("ID_CIM").Not.Nullable().Length(1);
            Map(x => x.TartHely).Column("TART_HELY").Not.Nullable().Length(1);
            Map(x => x.LakasTel).Column("LAKAS_TEL").Not.Nullable().Length(1);
            // ADOSZAM is required like its neighbours but is declared 40 long.
            Map(x => x.Adoszam).Column("ADOSZAM").Not.Nullable().Length(40);
            Map(x => x.Keokh).Column("KEOKH").Not.Nullable().Length(1);
            Map(x => x.UtlevelSzam).Column("UTLEVEL_SZAM").Not.Nullable().Length(1);
            Map(x => x.HivSzszama).Column("HIV_SZSZAMA").Not.Nullable().Length(1);
            Map(x => x.CsaladiAllapot).Column("CSALADI_ALLAPOT").Not.Nullable().Length(1);
            Map(x => x.NyugdTsz).Column("NYUGD_TSZ").Not.Nullable().Length(1);
            Map(x => x.Nykorhatar).Column("NYKORHATAR").Not.Nullable().Length(1);
            Map(x => x.MunkakonyvSzam).Column("MUNKAKONYV_SZAM").Not.Nullable().Length(1);
            Map(x => x.MnypSzamla).Column("MNYP_SZAMLA").Not.Nullable().Length(1);
            // VALTOZOTT is the single numeric non-key column here, with 10 digits of precision.
            Map(x => x.Valtozott).Column("VALTOZOTT").Not.Nullable().Precision(10);
            Map(x => x.KNev).Column("K_NEV").Not.Nullable().Length(1);
            Map(x => x.VNev).Column("V_NEV").Not.Nullable().Length(1);
            Map(x => x.MnypKezd).Column("MNYP_KEZD").Not.Nullable().Length(1);
            Map(x => x.Elozonev).Column("ELOZONEV").Not.Nullable().Length(1);
            Map(x => x.Kozternev).Column("KOZTERNEV").Not.Nullable().Length(1);
            Map(x => x.Kozterjel).Column("KOZTERJEL").Not.Nullable().Length(1);
            Map(x => x.Hazszam).Column("HAZSZAM").Not.Nullable().Length(1);
            Map(x => x.Epulet).Column("EPULET").Not.Nullable().Length(1);
            Map(x => x.Lepcsohaz).Column("LEPCSOHAZ").Not.Nullable().Length(1);
            Map(x => x.Emelet).Column("EMELET").Not.Nullable().Length(1);
            Map(x => x.Ajto).Column("AJTO").Not.Nullable().Length(1);
            Map(x => x.IrSzamKulf).Column("IR_SZAM_KULF").Not.Nullable().Length(1);
            Map(x => x.SzulKNev).Column("SZUL_K_NEV").Not.Nullable().Length(1);
            Map(x => x.SzulVNev).Column("SZUL_V_NEV").Not.Nullable().Length(1);
            Map(x => x.AnKNev).Column("AN_K_NEV").Not.Nullable().Length(1);
            Map(x => x.AnVNev).Column("AN_V_NEV").Not.Nullable().Length(1);
            // E_MAIL is optional and declared 250 long, unlike E_MAIL_JELSZO below, which is
            // required.
            Map(x => x.EMail).Column("E_MAIL").Length(250);
            Map(x => x.EBer).Column("E_BER").Not.Nullable().Length(1);
            Map(x => x.SzulOrszag).Column("SZUL_ORSZAG").Not.Nullable().Length(1);
            Map(x => x.EMailJelszo).Column("E_MAIL_JELSZO").Not.Nullable().Length(1);

            #endregion
        }
    }
}
