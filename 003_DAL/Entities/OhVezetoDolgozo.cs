/*
 * Persistent entity pairing a VezUserId with a DolgUserId. It also holds VezAzonK and DolgBerAzon
 * keys, a validity interval as ErvKezd and ErvVege strings, the modifying user and date, a DsAzon
 * value and two VtpUser references. The full constructor stamps ModUser and ModDate itself, and
 * equality rests on VezAzonK alone.
 */
using System;
using VTPortal.DAL.DAO;
using NHibernate;
using NHibernate.Criterion;

namespace VTPortal.DAL.Entities
{
    [Serializable]
	public class OhVezetoDolgozo : EntityBase
	{
		private int m_vez_user_id;
		private int m_dolg_user_id;
		private int m_vez_azon_k;
		private int m_dolg_ber_azon;
		private string m_erv_kezd;
		private string m_erv_vege;
		private int m_mod_user;
		private string m_mod_date;
		private int m_ds_azon;
		private VtpUser m_user_dolgozo;
		private VtpUser m_user_vezeto;

		#region Constructors

		/// <summary>
		/// Integers start at 0 and strings at empty; the two VtpUser references are left null.
		/// </summary>
		public OhVezetoDolgozo()
		{
			this.m_vez_user_id = 0;
			this.m_dolg_user_id = 0;
			this.m_vez_azon_k = 0;
			this.m_dolg_ber_azon = 0;
			this.m_erv_kezd = string.Empty;
			this.m_erv_vege = string.Empty;
			this.m_mod_user = 0;
			this.m_mod_date = string.Empty;
			this.m_ds_azon = 0;
		}

		/// <summary>
		/// loggedUserId becomes ModUser, and ModDate is the current local time formatted by
		/// Helper.DateToString. DsAzon is reset to 0 and neither VtpUser reference is set.
		/// </summary>
		public OhVezetoDolgozo(int vez_user_id, int dolg_user_id, int vez_azon_k, int dolg_ber_azon, string erv_kezd, string erv_vege, int loggedUserId)
			:this()
        {
			this.m_vez_user_id = vez_user_id;
			this.m_dolg_user_id = dolg_user_id;
			this.m_vez_azon_k = vez_azon_k;
			this.m_dolg_ber_azon = dolg_ber_azon;
			this.m_erv_kezd = erv_kezd;
			this.m_erv_vege = erv_vege;
			this.m_mod_user = loggedUserId;
            this.m_mod_date = Helper.DateToString(DateTime.Now);
			this.m_ds_azon = 0;
		}

		#endregion

		#region Properties

		public virtual int VezUserId
		{
			get{ return m_vez_user_id; }
			set{ this.m_vez_user_id = value; }
		}

		public virtual int DolgUserId
		{
			get{ return m_dolg_user_id; }
			set{ this.m_dolg_user_id = value; }
		}

		public virtual int VezAzonK
		{
			get{ return m_vez_azon_k; }
			set{ this.m_vez_azon_k = value; }
		}

		public virtual int DolgBerAzon
		{
			get{ return m_dolg_ber_azon; }
			set{ this.m_dolg_ber_azon = value; }
		}

		public virtual string ErvKezd
		{
			get{ return m_erv_kezd; }
			set{ this.m_erv_kezd = value; }
		}

		public virtual string ErvVege
		{
			get{ return m_erv_vege; }
			set{ this.m_erv_vege = value; }
		}
        public virtual int ModUser
        {
            get { return m_mod_user; }
            set { this.m_mod_user = value; }
        }
        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { this.m_mod_date = value; }
        }

		public virtual int DsAzon
		{
			get{ return m_ds_azon; }
			set{ this.m_ds_azon = value; }
		}
        public virtual VtpUser DolgozoUser
        {
            get { return m_user_dolgozo; }
            set { this.m_user_dolgozo = value; }
        }
        public virtual VtpUser VezetoUser
        {
            get { return m_user_vezeto; }
            set { this.m_user_vezeto = value; }
        }
		#endregion

		#region Overrided Equals and GetHashCode methods

		/// <summary>
		/// Two instances are equal when they share VezAzonK and runtime type, even if their user
		/// ids or validity intervals differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj) 
			{
				return true;
			}
			if ((obj == null) || (obj.GetType() != this.GetType())) 
			{
				return false;
			}

			OhVezetoDolgozo o = (OhVezetoDolgozo)obj;
			return (o != null) && (this.m_vez_azon_k == o.VezAzonK);
		}

		/// <summary>
		/// The hash is 1539 * VezAzonK, so 3 gives 4617; equal VezAzonK values always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 57; 
			hash = 27 * hash * m_vez_azon_k.GetHashCode();
			return hash;
		}

		#endregion
	}
}
