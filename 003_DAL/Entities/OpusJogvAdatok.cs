/*
 * Carries one row of integer and string fields plus a reference to an OpusJogviszonyber object,
 * with Tetel and BerAzon together forming its identity. The default constructor sets the reference
 * to null, the integers to 0 and every string to empty. The full constructor runs it and then
 * assigns the fifteen scalar fields, leaving the reference null until the property is set. Equals
 * and GetHashCode both use only the Tetel and BerAzon pair, so no other field, including the
 * reference, affects identity.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class OpusJogvAdatok : EntityBase
    {
        private OpusJogviszonyber m_OpusJogviszonyber;

        private int m_tetel;
        private int m_berazon;
        private int m_adat_csoport;
        private int m_adat_kod;
        /// <summary>
        /// The string fields accept any value, including null, because neither the constructors nor
        /// the setters check what they are given.
        /// </summary>
        private string m_kezd;
        private string m_vege;
        private string m_okm_szama;
        private string m_megjegyzes;
        private string m_torolt;
        private string m_mg;
        private string m_mg_dat;
        private string m_targyho;
        private string m_tor_ho;
        private string m_mg_tor;
        private string m_tor_dat;

        public OpusJogvAdatok()
        {
            m_OpusJogviszonyber = null;

            m_tetel = 0;
            m_berazon = 0;
            m_adat_csoport = 0;  
            m_adat_kod = 0;
            m_kezd = String.Empty;
            m_vege = String.Empty;
            m_okm_szama = String.Empty;
            m_megjegyzes = String.Empty;
            m_torolt = String.Empty;
            m_mg = String.Empty;
            m_mg_dat = String.Empty;
            m_targyho = String.Empty;
            m_tor_ho = String.Empty;
            m_mg_tor = String.Empty;
            m_tor_dat = String.Empty;
        }

        public OpusJogvAdatok(int tetel, int berazon, int adat_csoport, int adat_kod, string kezd, string vege, string okm_szama, string megjegyzes, string torolt, string mg, string mg_dat, string targyho, string tor_ho, string mg_tor, string tor_dat)
            : this()
        {
            m_tetel = tetel;
            m_berazon = berazon;
            m_adat_csoport = adat_csoport;
            m_adat_kod = adat_kod;
            m_kezd = kezd;
            m_vege = vege;
            m_okm_szama = okm_szama;
            m_megjegyzes = megjegyzes;
            m_torolt = torolt;
            m_mg = mg;
            m_mg_dat = mg_dat;
            m_targyho = targyho;
            m_tor_ho = tor_ho;
            m_mg_tor = mg_tor;
            m_tor_dat = tor_dat;
        }


        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }
       
        public virtual int Tetel
        {
            get { return m_tetel; }
            set { m_tetel = value; }
        }
       
        public virtual int BerAzon
        {
            get { return m_berazon; }
            set { m_berazon = value; }
        }
       
        public virtual int AdatCsoport
        {
            get { return m_adat_csoport; }
            set { m_adat_csoport = value; }
        }
       
        public virtual int AdatKod
        {
            get { return m_adat_kod; }
            set { m_adat_kod = value; }
        }
       
        public virtual string Kezd
        {
            get { return m_kezd; }
            set { m_kezd = value; }
        }
       
        public virtual string Vege
        {
            get { return m_vege; }
            set { m_vege = value; }
        }
       
        public virtual string OkmSzama
        {
            get { return m_okm_szama; }
            set { m_okm_szama = value; }
        }
       
        public virtual string Megjegyzes
        {
            get { return m_megjegyzes; }
            set { m_megjegyzes = value; }
        }
       
        public virtual string Torolt
        {
            get { return m_torolt; }
            set { m_torolt = value; }
        }
       
        public virtual string Mg
        {
            get { return m_mg; }
            set { m_mg = value; }
        }
       
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }
       
        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }
       
        public virtual string TorHo
        {
            get { return m_tor_ho; }
            set { m_tor_ho = value; }
        }
       
        public virtual string MgTor
        {
            get { return m_mg_tor; }
            set { m_mg_tor = value; }
        }
       
        public virtual string TorDat
        {
            get { return m_tor_dat; }
            set { m_tor_dat = value; }
        }


        /// <summary>
        /// Equal only when the runtime types match exactly and both Tetel and BerAzon agree. For
        /// example, Tetel 1 with BerAzon 5 equals any other instance with that pair, even if every
        /// other field differs. The values are read through the virtual properties, so a subclass
        /// override changes the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (OpusJogvAdatok)obj;
            return (castObj.Tetel == Tetel && castObj.BerAzon == BerAzon);
        }

        /// <summary>
        /// Combines a hash of the type's full name with Tetel times 397 and with BerAzon by XOR.
        /// For Tetel 1 and BerAzon 5, 397 XOR 5 is 392, so the result is the type-name hash XOR
        /// 392. The swapped pair, Tetel 5 and BerAzon 1, gives 1985 XOR 1 = 1984, so the multiplier
        /// keeps the two apart. unchecked lets Tetel * 397 wrap on overflow instead of throwing in
        /// a checked build. Equal pairs always yield equal hashes, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked(GetType().FullName.GetHashCode() ^ (Tetel * 397) ^ BerAzon);
        }
    }
}
