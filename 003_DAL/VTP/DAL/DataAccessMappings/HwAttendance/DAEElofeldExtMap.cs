/*
 * Maps the attendance extension entity to the ELOFELD_EXT table with FluentNHibernate. The
 * constructor declares the table, lazy loading, a database-generated key and each column. Every
 * mapped property besides the key is marked not nullable. Some columns carry a Length and others a
 * Precision, and NHibernate uses these when it generates schema and sizes parameters.
 */
using VTP.DAL.DataAccessEntities.HwAttendance;
using FluentNHibernate.Mapping;


namespace VTP.DAL.DataAccessMappings.HwAttendance
{
    public class DAEElofeldExtMap : ClassMap<DAEElofeldExt>
    {
        public DAEElofeldExtMap()
        {
            Table("ELOFELD_EXT");
            // Makes NHibernate hand out proxies for this entity, which requires every public
            // member of DAEElofeldExt to be virtual.
            LazyLoad();

            // With Identity the database assigns EFX_AZON on insert, so NHibernate must run the
            // INSERT as soon as a new object is saved in order to read the key back. Leave EfxAzon
            // unset on new objects.
            Id(x => x.EfxAzon).GeneratedBy.Identity().Column("EFX_AZON");
            // Not.Nullable adds NOT NULL when the schema is generated, and it lets NHibernate
            // reject a null property value before it writes the row.
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable();
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
            // Length(8) gives an 8-character column in generated schema and in parameter sizes.
            Map(x => x.Nap).Column("NAP").Not.Nullable().Length(8);
            Map(x => x.Sorszam).Column("SORSZAM").Not.Nullable();
            Map(x => x.Jelleg).Column("JELLEG").Not.Nullable().Length(2);
            Map(x => x.JellegOrig).Column("JELLEG_ORIG").Not.Nullable().Length(2);
            // Precision(10) allows up to ten decimal digits in a generated numeric column.
            Map(x => x.JellegEredet).Column("JELLEG_EREDET").Not.Nullable().Precision(10);
            Map(x => x.MuszakKezd).Column("MUSZAK_KEZD").Not.Nullable().Length(4);
            Map(x => x.MuszakVege).Column("MUSZAK_VEGE").Not.Nullable().Length(4);
            Map(x => x.TargyhoAtad).Column("TARGYHO_ATAD").Not.Nullable().Length(6);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(10);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(20);
            Map(x => x.UtkKod).Column("UTK_KOD").Not.Nullable().Length(10);
            Map(x => x.UzemKod).Column("UZEM_KOD").Not.Nullable().Length(10);
            Map(x => x.HiOka).Column("HI_OKA").Not.Nullable().Length(5);
            // Precision(53) is used for the A, T and M value columns and for HiOra and
            // Munkaszunet; 53 bits is double precision.
            Map(x => x.A1).Column("A1").Not.Nullable().Precision(53);
            Map(x => x.A2).Column("A2").Not.Nullable().Precision(53);
            Map(x => x.A3).Column("A3").Not.Nullable().Precision(53);
            Map(x => x.T1).Column("T1").Not.Nullable().Precision(53);
            Map(x => x.T2).Column("T2").Not.Nullable().Precision(53);
            Map(x => x.T3).Column("T3").Not.Nullable().Precision(53);
            Map(x => x.T1_JC).Column("T1_JC").Not.Nullable().Length(5);
            Map(x => x.T2_JC).Column("T2_JC").Not.Nullable().Length(5);
            Map(x => x.T3_JC).Column("T3_JC").Not.Nullable().Length(5);
            Map(x => x.M1).Column("M1").Not.Nullable().Precision(53);
            Map(x => x.M2).Column("M2").Not.Nullable().Precision(53);
            Map(x => x.M3).Column("M3").Not.Nullable().Precision(53);
            Map(x => x.M4).Column("M4").Not.Nullable().Precision(53);
            Map(x => x.M1_JC).Column("M1_JC").Not.Nullable().Length(5);
            Map(x => x.M2_JC).Column("M2_JC").Not.Nullable().Length(5);
            Map(x => x.M3_JC).Column("M3_JC").Not.Nullable().Length(5);
            Map(x => x.M4_JC).Column("M4_JC").Not.Nullable().Length(5);
            Map(x => x.MkRend).Column("MK_REND").Not.Nullable().Precision(10);
            Map(x => x.TkodSorszam).Column("TKOD_SORSZAM").Not.Nullable().Precision(10);
            Map(x => x.TkodSorszamOrig).Column("TKOD_SORSZAM_ORIG").Not.Nullable().Precision(10);
            Map(x => x.Atveve).Column("ATVEVE").Not.Nullable().Length(1);
            Map(x => x.Korrekcio).Column("KORREKCIO").Not.Nullable().Length(1);
            Map(x => x.KorrTipus).Column("KORR_TIPUS").Not.Nullable().Precision(10);
            Map(x => x.KorrEfxAzon).Column("KORR_EFX_AZON").Not.Nullable().Precision(10);
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable().Length(6);
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable().Length(1);
            Map(x => x.JsAzon).Column("JS_AZON").Not.Nullable().Precision(10);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(12);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(8);
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable().Length(6);
            Map(x => x.JsAzonTor).Column("JS_AZON_TOR").Not.Nullable().Precision(10);
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable().Length(12);
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable().Length(8);
            Map(x => x.HiOra).Column("HI_ORA").Not.Nullable().Precision(53);
            Map(x => x.Munkaszunet).Column("MUNKASZUNET").Not.Nullable().Precision(53);
            // AttendanceId gets Precision(15), five more digits than the Precision(10) columns.
            Map(x => x.AttendanceId).Column("ATTENDANCE_ID").Not.Nullable().Precision(15);
        }
    }
}
