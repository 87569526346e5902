/*
 * Holds one row of a table keyed by the pair BerAzon and Ev, with integer columns plus four string
 * columns. The constructor gives every integer property 0 and every string property a single
 * space, so a new instance has no null values. Equals and GetHashCode use only the two key
 * properties, so two instances with the same key are treated as the same row even when their other
 * values differ. Because the key is mutable, changing BerAzon or Ev while an instance sits in a
 * hash-based collection leaves it stored under its old hash, and lookups then miss it.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of OPUS.SZABADSAG table
    /// </summary>
    [Serializable]
    public class OpusSzabadsag : EntityBase
    {
        /// <summary>
        /// OpusSzabadsag constructor
        /// </summary>
        public OpusSzabadsag()
        {
            // These zero assignments equal the C# default for int, so dropping them would not
            // change a new instance's numeric values; only the string starting values below differ
            // from the defaults.
            BerAzon = 0;
            Ev = 0;
            AzonK = 0;
            AlapEv = 0;
            AlapIdo = 0;
            FiatalEv = 0;
            FiatalIdo = 0;
            GyermekEv = 0;
            GyermekIdo = 0;
            VakEv = 0;
            VakIdo = 0;
            VeszEves = 0;
            VeszIdo = 0;
            TanId = 0;
            EgyebId = 0;
            Athozott = 0;
            FizIdo = 0;
            FizFelh = 0;
            BetegszId = 0;
            BetegszIgnelk = 0;
            BetegszFelh = 0;
            SzulesiFelh = 0;
            GyGondFelh = 0;
            GyApFelh = 0;
            HApFelh = 0;
            EpitFelh = 0;
            // String columns start as a single space, not null or empty, so a check for
            // string.Empty or null on an unset instance finds a value.
            UtSzamDat = " ";
            Mg = " ";
            MgDat = " ";
            TanFelh = 0;
            Potszab1 = 0;
            Potszab2 = 0;
            PotAlap = 0;
            PotIdo = 0;
            TanAlap = 0;
            EgyebAlap = 0;
            SzabSzorz = 0;
            BszMas = 0;
            BszIdo = 0;
            Athozott2 = 0;
            Maradek = 0;
            // Atszamolt follows the same single-space start as the other three string columns.
            Atszamolt = " ";
            BszEgyeb = 0;
            GyFelh = 0;
            FizIdoNap = 0;
            FizIdoOra = 0;
            FizFelhNap = 0;
            FizFelhOra = 0;
            FizIdoMu = 0;
            FizIdoSz = 0;
            FizFelhMu = 0;
            FizFelhSz = 0;
            BetegszIdMu = 0;
            BetegszIdSz = 0;
            BetegszFelhMu = 0;
            BetegszFelhSz = 0;
        }

        /// <summary>BER_AZON (key, with EV; JOGVISZONYBER.BER_AZON)</summary>
        public virtual int BerAzon { get; set; }

        /// <summary>EV (key, with BER_AZON)</summary>
        public virtual int Ev { get; set; }

        /// <summary>AZON_K</summary>
        public virtual int AzonK { get; set; }

        /// <summary>ALAP_EV</summary>
        public virtual int AlapEv { get; set; }

        /// <summary>ALAP_IDO</summary>
        public virtual int AlapIdo { get; set; }

        /// <summary>FIATAL_EV</summary>
        public virtual int FiatalEv { get; set; }

        /// <summary>FIATAL_IDO</summary>
        public virtual int FiatalIdo { get; set; }

        /// <summary>GYERMEK_EV</summary>
        public virtual int GyermekEv { get; set; }

        /// <summary>GYERMEK_IDO</summary>
        public virtual int GyermekIdo { get; set; }

        /// <summary>VAK_EV</summary>
        public virtual int VakEv { get; set; }

        /// <summary>VAK_IDO</summary>
        public virtual int VakIdo { get; set; }

        /// <summary>VESZ_EVES</summary>
        public virtual int VeszEves { get; set; }

        /// <summary>VESZ_IDO</summary>
        public virtual int VeszIdo { get; set; }

        /// <summary>TAN_ID</summary>
        public virtual int TanId { get; set; }

        /// <summary>EGYEB_ID</summary>
        public virtual int EgyebId { get; set; }

        /// <summary>ATHOZOTT</summary>
        public virtual int Athozott { get; set; }

        /// <summary>FIZ_IDO</summary>
        public virtual int FizIdo { get; set; }

        /// <summary>FIZ_FELH</summary>
        public virtual int FizFelh { get; set; }

        /// <summary>BETEGSZ_ID</summary>
        public virtual int BetegszId { get; set; }

        /// <summary>BETEGSZ_IGNELK</summary>
        public virtual int BetegszIgnelk { get; set; }

        /// <summary>BETEGSZ_FELH</summary>
        public virtual int BetegszFelh { get; set; }

        /// <summary>SZULESI_FELH</summary>
        public virtual int SzulesiFelh { get; set; }

        /// <summary>GY_GOND_FELH</summary>
        public virtual int GyGondFelh { get; set; }

        /// <summary>GY_AP_FELH</summary>
        public virtual int GyApFelh { get; set; }

        /// <summary>H_AP_FELH</summary>
        public virtual int HApFelh { get; set; }

        /// <summary>EPIT_FELH</summary>
        public virtual int EpitFelh { get; set; }

        /// <summary>UT_SZAM_DAT</summary>
        public virtual string UtSzamDat { get; set; }

        /// <summary>MG</summary>
        public virtual string Mg { get; set; }

        /// <summary>MG_DAT</summary>
        public virtual string MgDat { get; set; }

        /// <summary>TAN_FELH</summary>
        public virtual int TanFelh { get; set; }

        /// <summary>POTSZAB1</summary>
        public virtual int Potszab1 { get; set; }

        /// <summary>POTSZAB2</summary>
        public virtual int Potszab2 { get; set; }

        /// <summary>POT_ALAP</summary>
        public virtual int PotAlap { get; set; }

        /// <summary>POT_IDO</summary>
        public virtual int PotIdo { get; set; }

        /// <summary>TAN_ALAP</summary>
        public virtual int TanAlap { get; set; }

        /// <summary>EGYEB_ALAP</summary>
        public virtual int EgyebAlap { get; set; }

        /// <summary>SZAB_SZORZ</summary>
        public virtual int SzabSzorz { get; set; }

        /// <summary>BSZ_MAS</summary>
        public virtual int BszMas { get; set; }

        /// <summary>BSZ_IDO</summary>
        public virtual int BszIdo { get; set; }

        /// <summary>ATHOZOTT2</summary>
        public virtual int Athozott2 { get; set; }

        /// <summary>MARADEK</summary>
        public virtual int Maradek { get; set; }

        /// <summary>ATSZAMOLT</summary>
        public virtual string Atszamolt { get; set; }

        /// <summary>BSZ_EGYEB</summary>
        public virtual int BszEgyeb { get; set; }

        /// <summary>GY_FELH</summary>
        public virtual int GyFelh { get; set; }

        /// <summary>FIZ_IDO_NAP</summary>
        public virtual int FizIdoNap { get; set; }

        /// <summary>FIZ_IDO_ORA</summary>
        public virtual int FizIdoOra { get; set; }

        /// <summary>FIZ_FELH_NAP</summary>
        public virtual int FizFelhNap { get; set; }

        /// <summary>FIZ_FELH_ORA</summary>
        public virtual int FizFelhOra { get; set; }

        /// <summary>FIZ_IDO_MU</summary>
        public virtual int FizIdoMu { get; set; }

        /// <summary>FIZ_IDO_SZ</summary>
        public virtual int FizIdoSz { get; set; }

        /// <summary>FIZ_FELH_MU</summary>
        public virtual int FizFelhMu { get; set; }

        /// <summary>FIZ_FELH_SZ</summary>
        public virtual int FizFelhSz { get; set; }

        /// <summary>BETEGSZ_ID_MU</summary>
        public virtual int BetegszIdMu { get; set; }

        /// <summary>BETEGSZ_ID_SZ</summary>
        public virtual int BetegszIdSz { get; set; }

        /// <summary>BETEGSZ_FELH_MU</summary>
        public virtual int BetegszFelhMu { get; set; }

        /// <summary>BETEGSZ_FELH_SZ</summary>
        public virtual int BetegszFelhSz { get; set; }

        /// <summary>
        /// Composite key (BER_AZON, EV) equality
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference is equal at once, skipping the key comparison.
            if (this == obj)
                return true;

            // The runtime types must match exactly, so an instance of a class derived from
            // OpusSzabadsag is unequal to a plain OpusSzabadsag even with the same key, and null
            // is never equal.
            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            // The cast cannot fail here because the type check above already returned false for
            // any other type.
            OpusSzabadsag other = (OpusSzabadsag)obj;
            // Only the composite key is compared, so BerAzon 12 with Ev 3 equals any other
            // instance holding 12 and 3, whatever AlapIdo or Maradek hold.
            return BerAzon == other.BerAzon && Ev == other.Ev;
        }

        /// <summary>
        /// Composite key (BER_AZON, EV) hash
        /// </summary>
        public override int GetHashCode()
        {
            // The hash folds the two key fields into seed 57 with multiplier 27, and
            // int.GetHashCode returns the value itself; for BerAzon 12 and Ev 3 this gives
            // 27*57+12 = 1551, then 27*1551+3 = 41880, while the swapped pair 3 and 12 gives
            // 41646, so field order matters.
            int hash = 57;
            // In the default unchecked context, large BerAzon values make the multiply wrap around
            // instead of throwing, and the result stays deterministic.
            hash = 27 * hash + BerAzon.GetHashCode();
            // Using the same two fields as Equals keeps equal instances on equal hashes.
            hash = 27 * hash + Ev.GetHashCode();
            return hash;
        }
    }
}
