/*
 * Maps the SZABADSAG table onto DAESzabadsag for NHibernate. Each row is identified by the pair
 * BER_AZON and EV rather than by one key column, and every other column becomes a required
 * property. The constructor only records this configuration; NHibernate reads it when the mapping
 * is added to the session factory setup, before any query or save can use the entity.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyHoliday;

namespace VTP.DAL.DataAccessMappings.PyHoliday
{
    public class DAESzabadsagMap : ClassMap<DAESzabadsag>
    {
        // Map constructor
        public DAESzabadsagMap()
        {
            Table("SZABADSAG");

            // Makes the class lazy, so NHibernate may hand out proxies that fetch the row on first
            // property access; proxying needs the entity's public members to be virtual, and
            // touching a proxy after its session is closed fails.
            LazyLoad();

            #region CompositePrimaryKey

            // The identity is the two values together, and there is no generator, so both must be
            // set before saving and supplied together when loading. For example, BER_AZON 5 with
            // EV 2020 and BER_AZON 5 with EV 2021 are two separate entities. NHibernate expects an
            // entity used as its own composite key to override Equals and GetHashCode over these
            // two properties.
            CompositeId().KeyProperty(x => x.BerAzon, "BER_AZON").KeyProperty(x => x.Ev, "EV");

            #endregion

            #region Mapping

            // AZON_K is declared with 19 digits of precision, wider than the 10 digits used by the
            // whole-number columns that follow.
            Map(x => x.AzonK).Column("AZON_K").Not.Nullable().Precision(19);
            // Not.Nullable marks every mapped column here as required, so NHibernate's nullability
            // check refuses to flush an entity with a null in any of them, and schema export would
            // declare them NOT NULL.
            Map(x => x.AlapEv).Column("ALAP_EV").Not.Nullable().Precision(10);
            Map(x => x.AlapIdo).Column("ALAP_IDO").Not.Nullable().Precision(10);
            Map(x => x.FiatalEv).Column("FIATAL_EV").Not.Nullable().Precision(10);
            Map(x => x.FiatalIdo).Column("FIATAL_IDO").Not.Nullable().Precision(10);
            Map(x => x.GyermekEv).Column("GYERMEK_EV").Not.Nullable().Precision(10);
            Map(x => x.GyermekIdo).Column("GYERMEK_IDO").Not.Nullable().Precision(10);
            Map(x => x.VakEv).Column("VAK_EV").Not.Nullable().Precision(10);
            Map(x => x.VakIdo).Column("VAK_IDO").Not.Nullable().Precision(10);
            Map(x => x.VeszEves).Column("VESZ_EVES").Not.Nullable().Precision(10);
            Map(x => x.VeszIdo).Column("VESZ_IDO").Not.Nullable().Precision(10);
            Map(x => x.TanId).Column("TAN_ID").Not.Nullable().Precision(10);
            Map(x => x.EgyebId).Column("EGYEB_ID").Not.Nullable().Precision(10);
            Map(x => x.Athozott).Column("ATHOZOTT").Not.Nullable().Precision(10);
            // FIZ_IDO and FIZ_FELH are the only columns here with a scale: 18 digits in total, 4
            // of them after the decimal point, which leaves 14 whole digits, so 12.5 is stored as
            // 12.5000.
            Map(x => x.FizIdo).Column("FIZ_IDO").Not.Nullable().Precision(18).Scale(4);
            Map(x => x.FizFelh).Column("FIZ_FELH").Not.Nullable().Precision(18).Scale(4);
            Map(x => x.BetegszId).Column("BETEGSZ_ID").Not.Nullable().Precision(10);
            Map(x => x.BetegszIgnelk).Column("BETEGSZ_IGNELK").Not.Nullable().Precision(10);
            Map(x => x.BetegszFelh).Column("BETEGSZ_FELH").Not.Nullable().Precision(10);
            Map(x => x.SzulesiFelh).Column("SZULESI_FELH").Not.Nullable().Precision(10);
            Map(x => x.GyGondFelh).Column("GY_GOND_FELH").Not.Nullable().Precision(10);
            Map(x => x.GyApFelh).Column("GY_AP_FELH").Not.Nullable().Precision(10);
            Map(x => x.HApFelh).Column("H_AP_FELH").Not.Nullable().Precision(10);
            Map(x => x.EpitFelh).Column("EPIT_FELH").Not.Nullable().Precision(10);
            // UT_SZAM_DAT, MG, MG_DAT and ATSZAMOLT are the string columns here, each with
            // Length(1); schema export from this mapping would create one-character columns.
            Map(x => x.UtSzamDat).Column("UT_SZAM_DAT").Not.Nullable().Length(1);
            Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
            Map(x => x.TanFelh).Column("TAN_FELH").Not.Nullable().Precision(10);
            Map(x => x.Potszab1).Column("POTSZAB1").Not.Nullable().Precision(10);
            Map(x => x.Potszab2).Column("POTSZAB2").Not.Nullable().Precision(10);
            Map(x => x.PotAlap).Column("POT_ALAP").Not.Nullable().Precision(10);
            Map(x => x.PotIdo).Column("POT_IDO").Not.Nullable().Precision(10);
            Map(x => x.TanAlap).Column("TAN_ALAP").Not.Nullable().Precision(10);
            Map(x => x.EgyebAlap).Column("EGYEB_ALAP").Not.Nullable().Precision(10);
            Map(x => x.SzabSzorz).Column("SZAB_SZORZ").Not.Nullable().Precision(10);
            Map(x => x.BszMas).Column("BSZ_MAS").Not.Nullable().Precision(10);
            Map(x => x.BszIdo).Column("BSZ_IDO").Not.Nullable().Precision(10);
            Map(x => x.Athozott2).Column("ATHOZOTT2").Not.Nullable().Precision(10);
            Map(x => x.Maradek).Column("MARADEK").Not.Nullable().Precision(10);
            Map(x => x.Atszamolt).Column("ATSZAMOLT").Not.Nullable().Length(1);
            Map(x => x.BszEgyeb).Column("BSZ_EGYEB").Not.Nullable().Precision(10);
            Map(x => x.GyFelh).Column("GY_FELH").Not.Nullable().Precision(10);
            Map(x => x.FizIdoNap).Column("FIZ_IDO_NAP").Not.Nullable().Precision(10);
            Map(x => x.FizIdoOra).Column("FIZ_IDO_ORA").Not.Nullable().Precision(10);
            Map(x => x.FizFelhNap).Column("FIZ_FELH_NAP").Not.Nullable().Precision(10);
            Map(x => x.FizFelhOra).Column("FIZ_FELH_ORA").Not.Nullable().Precision(10);
            Map(x => x.FizIdoMu).Column("FIZ_IDO_MU").Not.Nullable().Precision(10);
            Map(x => x.FizIdoSz).Column("FIZ_IDO_SZ").Not.Nullable().Precision(10);
            Map(x => x.FizFelhMu).Column("FIZ_FELH_MU").Not.Nullable().Precision(10);
            Map(x => x.FizFelhSz).Column("FIZ_FELH_SZ").Not.Nullable().Precision(10);
            Map(x => x.BetegszIdMu).Column("BETEGSZ_ID_MU").Not.Nullable().Precision(10);
            Map(x => x.BetegszIdSz).Column("BETEGSZ_ID_SZ").Not.Nullable().Precision(10);
            Map(x => x.BetegszFelhMu).Column("BETEGSZ_FELH_MU").Not.Nullable().Precision(10);
            Map(x => x.BetegszFelhSz).Column("BETEGSZ_FELH_SZ").Not.Nullable().Precision(10);

            #endregion
        }
    }
}
