/*
 * Maps SZABADSAG rows to OpusSzabadsag, one row per BER_AZON and year, with many independent
 * numeric and date columns side by side. No reference or collection is mapped, so loading a row
 * reads only this table, and related employee data must be fetched separately.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusSzabadsagMap : ClassMap<OpusSzabadsag>
    {
        public OpusSzabadsagMap()
        {
            Table("SZABADSAG");
            LazyLoad();
            // Same key as DAESzabadsagMap; BER_AZON is the key of OpusJogviszonyber.OpusSzabadsagList.
            CompositeId()
                .KeyProperty(x => x.BerAzon, "BER_AZON")
                .KeyProperty(x => x.Ev, "EV");
            // AZON_K is an ordinary value and not part of the key, so each year's row of the same
            // BER_AZON carries its own copy, and the map does not check it against TORZS.
            Map(x => x.AzonK).Column("AZON_K");
            Map(x => x.AlapEv).Column("ALAP_EV");
            Map(x => x.AlapIdo).Column("ALAP_IDO");
            Map(x => x.FiatalEv).Column("FIATAL_EV");
            Map(x => x.FiatalIdo).Column("FIATAL_IDO");
            Map(x => x.GyermekEv).Column("GYERMEK_EV");
            Map(x => x.GyermekIdo).Column("GYERMEK_IDO");
            Map(x => x.VakEv).Column("VAK_EV");
            Map(x => x.VakIdo).Column("VAK_IDO");
            Map(x => x.VeszEves).Column("VESZ_EVES");
            Map(x => x.VeszIdo).Column("VESZ_IDO");
            Map(x => x.TanId).Column("TAN_ID");
            Map(x => x.EgyebId).Column("EGYEB_ID");
            Map(x => x.Athozott).Column("ATHOZOTT");
            Map(x => x.FizIdo).Column("FIZ_IDO");
            Map(x => x.FizFelh).Column("FIZ_FELH");
            Map(x => x.BetegszId).Column("BETEGSZ_ID");
            Map(x => x.BetegszIgnelk).Column("BETEGSZ_IGNELK");
            Map(x => x.BetegszFelh).Column("BETEGSZ_FELH");
            Map(x => x.SzulesiFelh).Column("SZULESI_FELH");
            Map(x => x.GyGondFelh).Column("GY_GOND_FELH");
            Map(x => x.GyApFelh).Column("GY_AP_FELH");
            Map(x => x.HApFelh).Column("H_AP_FELH");
            Map(x => x.EpitFelh).Column("EPIT_FELH");
            Map(x => x.UtSzamDat).Column("UT_SZAM_DAT");
            // MG and MG_DAT are plain columns, and the map fills in neither automatically, so
            // whoever changes a row must set them.
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.TanFelh).Column("TAN_FELH");
            Map(x => x.Potszab1).Column("POTSZAB1");
            Map(x => x.Potszab2).Column("POTSZAB2");
            Map(x => x.PotAlap).Column("POT_ALAP");
            Map(x => x.PotIdo).Column("POT_IDO");
            Map(x => x.TanAlap).Column("TAN_ALAP");
            Map(x => x.EgyebAlap).Column("EGYEB_ALAP");
            // SZAB_SZORZ is read and written as it stands, and the map applies no scaling to it or
            // to any other value here.
            Map(x => x.SzabSzorz).Column("SZAB_SZORZ");
            Map(x => x.BszMas).Column("BSZ_MAS");
            Map(x => x.BszIdo).Column("BSZ_IDO");
            Map(x => x.Athozott2).Column("ATHOZOTT2");
            Map(x => x.Maradek).Column("MARADEK");
            Map(x => x.Atszamolt).Column("ATSZAMOLT");
            Map(x => x.BszEgyeb).Column("BSZ_EGYEB");
            Map(x => x.GyFelh).Column("GY_FELH");
            // FIZ_IDO and FIZ_FELH each have further columns with NAP, ORA, MU and SZ suffixes,
            // and BETEGSZ_ID and BETEGSZ_FELH have MU and SZ ones. Each is a separate property,
            // and nothing in the mapping keeps them in step with the base column.
            Map(x => x.FizIdoNap).Column("FIZ_IDO_NAP");
            Map(x => x.FizIdoOra).Column("FIZ_IDO_ORA");
            Map(x => x.FizFelhNap).Column("FIZ_FELH_NAP");
            Map(x => x.FizFelhOra).Column("FIZ_FELH_ORA");
            Map(x => x.FizIdoMu).Column("FIZ_IDO_MU");
            Map(x => x.FizIdoSz).Column("FIZ_IDO_SZ");
            Map(x => x.FizFelhMu).Column("FIZ_FELH_MU");
            Map(x => x.FizFelhSz).Column("FIZ_FELH_SZ");
            Map(x => x.BetegszIdMu).Column("BETEGSZ_ID_MU");
            Map(x => x.BetegszIdSz).Column("BETEGSZ_ID_SZ");
            Map(x => x.BetegszFelhMu).Column("BETEGSZ_FELH_MU");
            Map(x => x.BetegszFelhSz).Column("BETEGSZ_FELH_SZ");
        }
    }
}
