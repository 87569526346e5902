/*
 * Serializable entity identified by AzonK, carrying an AdatCsoport/AdatKod pair, start and end
 * strings, OkmSzama, Megjegyzes, deletion and month fields, and an optional OpusTorzs reference.
 * The default constructor sets ints to 0, strings to empty and OpusTorzs to null. The
 * fourteen-argument constructor runs it first and then overwrites every field except OpusTorzs.
 * Equals and GetHashCode both depend on AzonK only, so records with the same AzonK but different
 * AdatCsoport, AdatKod or dates are equal, and a set keeps just one of them.
 */
using System;
namespace VTPortal.DAL.Entities
{
	[Serializable]
	public class OpusSzemelyAdatok: EntityBase
	{
		#region Constructors
		/// <summary>
		/// The {0,3} item right-aligns AzonK in at least three characters without cutting longer
		/// values: 7 gives "SZEMELY_ADATOK - [  7]" and 1234 gives "SZEMELY_ADATOK - [1234]".
		/// </summary>
		private const string formatString = "SZEMELY_ADATOK - [{0,3}]";

	    /// <summary>
	    /// A fixed seed shared by every instance and mixed into GetHashCode with XOR.
	    /// </summary>
	    private static readonly int hash = 121;

		private int m_azon_k;
		private int m_adat_csoport;
		private int m_adat_kod;
		private string m_kezdet;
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
		/// <summary>
		/// No constructor argument sets this reference, so it stays null until the OpusTorzs
		/// property is assigned.
		/// </summary>
		private OpusTorzs m_opusTorzs;

		public OpusSzemelyAdatok()
		{
			m_azon_k = 0;
			m_adat_csoport = 0;
			m_adat_kod = 0;
			m_kezdet = string.Empty;
			m_vege = string.Empty;
			m_okm_szama = string.Empty;
			m_megjegyzes = string.Empty;
			m_torolt = string.Empty;
			m_mg = string.Empty;
			m_mg_dat = string.Empty;
			m_targyho = string.Empty;
			m_tor_ho = string.Empty;
			m_mg_tor = string.Empty;
			m_tor_dat = string.Empty;
			m_opusTorzs =  null;
		}

		/// <summary>
		/// There is no OpusTorzs parameter, so the reference keeps the null that this() gave it.
		/// </summary>
		public OpusSzemelyAdatok(int azon_k, int adat_csoport, int adat_kod, string kezdet, string vege, string okm_szama, string megjegyzes, string torolt, string mg, string mg_dat, string targyho, string tor_ho, string mg_tor, string tor_dat)
			: this()
		{
			m_azon_k = azon_k;
			m_adat_csoport = adat_csoport;
			m_adat_kod = adat_kod;
			m_kezdet = kezdet;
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
		#endregion

		#region Properties
		public virtual int AzonK
		{
			get { return m_azon_k; }
			set { m_azon_k = value; }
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
		public virtual string Kezdet
		{
			get { return m_kezdet; }
			set { m_kezdet = value; }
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
		public virtual OpusTorzs OpusTorzs
		{
			get { return m_opusTorzs; }
			set { m_opusTorzs = value; }
		}
		/// <summary>
		/// Shows only AzonK, so records that share an AzonK print the same text.
		/// </summary>
		public virtual string ToInfoString()
		{
            return string.Format(formatString, m_azon_k);
		}
		#endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            // The exact runtime types must match, so an instance of a subclass never equals a base
            // instance, even when both have the same AzonK.
            if (obj == null || obj.GetType() != GetType() )
                return false;

            OpusSzemelyAdatok other = (OpusSzemelyAdatok)obj;
            return (null != other && m_azon_k == other.AzonK);
        }

        public override int GetHashCode()
        {
            // XOR with 121 stays consistent with Equals because both use AzonK alone; for example,
            // AzonK 5 gives 121 ^ 5 = 1111001b ^ 0000101b = 1111100b = 124.
            return hash ^ m_azon_k;
        }
    }
}
