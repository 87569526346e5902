/*
 * Maps OpusElofeldExt onto ELOFELD_EXT, one row per EFX_AZON. Each row is tied to an employment
 * through BER_AZON and, one to one on its key, to an acceptance row in ELOFELD_ELFOGAD. The
 * employment's OpusElofeldExtList is the inverse side of the BER_AZON link, so this row's BerAzon
 * alone writes that column. The one-to-one writes no column here, so the acceptance row is saved
 * through its own map.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusElofeldExtMap : ClassMap<OpusElofeldExt>
    {
        public OpusElofeldExtMap()
        {
            Table("ELOFELD_EXT");
            LazyLoad();
            // Same generator as DAEElofeldExtMap (shared table).
            Id(x => x.EfxAzon).GeneratedBy.Identity().UnsavedValue(0).Column("EFX_AZON");
            Map(x => x.AttendanceId).Column("ATTENDANCE_ID");
            Map(x => x.AzonK).Column("AZON_K");
            Map(x => x.BerAzon).Column("BER_AZON");
            // The reference is read-only over the column that BerAzon writes, so changing
            // OpusJogviszonyber alone does not move the row to another employment; set BerAzon to
            // do that.
            References(x => x.OpusJogviszonyber).Column("BER_AZON").Not.Insert().Not.Update();
            // NAP is 8 characters, MUSZAK_KEZD and MUSZAK_VEGE are 4, and TARGYHO_ATAD is 6. These
            // lengths set the string sizes NHibernate uses for the columns.
            Map(x => x.Nap).Column("NAP").Length(8);
            Map(x => x.Sorszam).Column("SORSZAM");
            Map(x => x.Jelleg).Column("JELLEG").Length(2);
            Map(x => x.JellegOrig).Column("JELLEG_ORIG").Length(2);
            Map(x => x.JellegEredet).Column("JELLEG_EREDET");
            Map(x => x.MuszakKezd).Column("MUSZAK_KEZD").Length(4);
            Map(x => x.MuszakVege).Column("MUSZAK_VEGE").Length(4);
            Map(x => x.Munkaszunet).Column("MUNKASZUNET");
            Map(x => x.TargyhoAtad).Column("TARGYHO_ATAD").Length(6);
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Length(10);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(20);
            Map(x => x.UtkKod).Column("UTK_KOD").Length(10);
            Map(x => x.UzemKod).Column("UZEM_KOD").Length(10);
            Map(x => x.HiOka).Column("HI_OKA").Length(5);
            Map(x => x.A1).Column("A1");
            Map(x => x.A2).Column("A2");
            Map(x => x.A3).Column("A3");
            Map(x => x.T1).Column("T1");
            Map(x => x.T2).Column("T2");
            Map(x => x.T3).Column("T3");
            // Each T slot has a matching _JC column of 5 characters, and the four M slots below
            // follow the same pattern; the A slots have none.
            Map(x => x.T1_JC).Column("T1_JC").Length(5);
            Map(x => x.T2_JC).Column("T2_JC").Length(5);
            Map(x => x.T3_JC).Column("T3_JC").Length(5);
            Map(x => x.M1).Column("M1");
            Map(x => x.M2).Column("M2");
            Map(x => x.M3).Column("M3");
            Map(x => x.M4).Column("M4");
            Map(x => x.M1_JC).Column("M1_JC").Length(5);
            Map(x => x.M2_JC).Column("M2_JC").Length(5);
            Map(x => x.M3_JC).Column("M3_JC").Length(5);
            Map(x => x.M4_JC).Column("M4_JC").Length(5);
            Map(x => x.MkRend).Column("MK_REND");
            Map(x => x.TkodSorszam).Column("TKOD_SORSZAM");
            Map(x => x.TkodSorszamOrig).Column("TKOD_SORSZAM_ORIG");
            Map(x => x.Atveve).Column("ATVEVE");
            Map(x => x.Korrekcio).Column("KORREKCIO");
            Map(x => x.KorrTipus).Column("KORR_TIPUS");
            // KORR_EFX_AZON is mapped as a plain value, not as an association.
            Map(x => x.KorrEfxAzon).Column("KORR_EFX_AZON");
            Map(x => x.Targyho).Column("TARGYHO").Length(6);
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.JsAzon).Column("JS_AZON");
            Map(x => x.Mg).Column("MG").Length(12);
            // MG is 12 characters and MG_DAT 8; MG_TOR and TOR_DAT below repeat those lengths, and
            // TOR_HO and TARGYHO are 6.
            Map(x => x.MgDat).Column("MG_DAT").Length(8);
            Map(x => x.TorHo).Column("TOR_HO").Length(6);
            Map(x => x.JsAzonTor).Column("JS_AZON_TOR");
            Map(x => x.MgTor).Column("MG_TOR").Length(12);
            Map(x => x.TorDat).Column("TOR_DAT").Length(8);
            Map(x => x.HiOra).Column("HI_ORA");
            // ELOFELD_ELFOGAD is keyed by this row's EFX_AZON (OpusElofeldElfogadMap): one-to-one on the key.
            HasOne(x => x.OpusElofeldElfogad);
            // Partition and CorrectionCheckSum are computed; IsNotPreviewCorrectionRecord and CreateCorrection are
            // in-memory flags of the attendance editing: not persisted.
        }
    }
}
