using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    #region OpusUzem
    /// <summary>
    /// Object representation of OPUSTEXT_INT.UZEM table
    /// </summary>
    [Serializable]
    public class OpusUzem : EntityBase
	{
		#region Construct
		/// <summary>
        /// OpusUzem constructor
		/// </summary>
		public OpusUzem()
		{
			// Text fields start as String.Empty here, unlike the single-space defaults in
			// OpusJogviszonyber.
			m_uzem_kod = String.Empty;
			// Created here, so both constructors yield a non-null VtpJogUzemList.
			m_VTP_JOG_UZEM = new List<VtpJogUzem>();
			m_nev = String.Empty;
			m_cim = String.Empty;
			m_szamla = String.Empty;
			m_megjegyzes = String.Empty;
			m_erv_kezd = String.Empty;
			m_erv_vege = String.Empty;
			m_tipus = String.Empty;
		}
		/// <summary>
        /// OpusUzem constructor
		/// </summary>
		public OpusUzem(
			 string uzem_kod,
			 string nev,
			 string cim,
			 string szamla,
			 string megjegyzes,
			 string erv_kezd,
			 string erv_vege,
			 string tipus)
			: this()
		{
			// A null uzem_kod is stored as given and makes GetHashCode throw.
			m_uzem_kod = uzem_kod;
			m_nev = nev;
			m_cim = cim;
			m_szamla = szamla;
			m_megjegyzes = megjegyzes;
			m_erv_kezd = erv_kezd;
			m_erv_vege = erv_vege;
			m_tipus = tipus;
		}
		#endregion

		#region Public Properties

		/// <summary>
        /// COLUMN NAME : UZEM_KOD ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// code of UZEM
		/// </param>
		/// </summary>
		public virtual string UzemKod
		{
			// Identity key for Equals and GetHashCode. Changing it while the object is in a hash
			// set or dictionary leaves it under its old hash.
			get { return m_uzem_kod; }
			set { m_uzem_kod = value; }
		}

		/// <summary>
		/// Child of VtpJogUzem
		/// </summary>
        public virtual IList<VtpJogUzem> VtpJogUzemList
		{
            get { return m_VTP_JOG_UZEM; }
            set { m_VTP_JOG_UZEM = value; }
		}
		/// <summary>
        /// COLUMN NAME : NEV ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// name
		/// </param>
		/// </summary>
		public virtual string Nev
		{
			get { return m_nev; }
			set { m_nev = value; }
		}
		/// <summary>
        /// COLUMN NAME : CIM ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// address
		/// </param>
		/// </summary>
		public virtual string Cim
		{
			get { return m_cim; }
			set { m_cim = value; }
		}
		/// <summary>
        /// COLUMN NAME : SZAMLA ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// number of account
		/// </param>
		/// </summary>
		public virtual string Szamla
		{
			get { return m_szamla; }
			set { m_szamla = value; }
		}
		/// <summary>
        /// COLUMN NAME : MEGJEGYZES ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// remark
		/// </param>
		/// </summary>
		public virtual string Megjegyzes
		{
			get { return m_megjegyzes; }
			set { m_megjegyzes = value; }
		}
		/// <summary>
        /// COLUMN NAME : ERV_KEZD ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// validity of start
		/// </param>
		/// </summary>
		public virtual string ErvKezd
		{
			get { return m_erv_kezd; }
			set { m_erv_kezd = value; }
		}
		/// <summary>
        /// COLUMN NAME : ERV_VEGE ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// validity of end
		/// </param>
		/// </summary>
		public virtual string ErvVege
		{
			get { return m_erv_vege; }
			set { m_erv_vege = value; }
		}
		/// <summary>
        /// COLUMN NAME : TIPUS ([VARCHAR2])
		/// <param> <b>Description</b> : 
        /// type of location
		/// </param>
		/// </summary>
		public virtual string Tipus
		{
			get { return m_tipus; }
			set { m_tipus = value; }
		}

		#endregion
		#region Equals And HashCode
		/// <summary>
        /// Local Equals
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// An object of a different runtime type is never equal, even with the same UzemKod.
			if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}
			OpusUzem castObj = (OpusUzem)obj;
			// Identity rests on UzemKod alone. The == operator compares strings by value,
			// ordinally and case-sensitively, so codes differing only in case or trailing spaces
			// are not equal.
			return (castObj != null) && (this.m_uzem_kod == castObj.UzemKod);
		}

		/// <summary>
        /// Local HashCode
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 57;
			// Example: 27 * 57 = 1539, so the result is 1539 times the hash of UzemKod, wrapping
			// in an unchecked context.
			hash = 27 * hash * this.m_uzem_kod.GetHashCode();
			return hash;
		}
		#endregion

		#region Private Members
		private string m_uzem_kod;
		private IList<VtpJogUzem> m_VTP_JOG_UZEM;
		private string m_nev;
		private string m_cim;
		private string m_szamla;
		private string m_megjegyzes;
		private string m_erv_kezd;
		private string m_erv_vege;
		private string m_tipus;

		#endregion
    }
    #endregion OpusUzem
}
