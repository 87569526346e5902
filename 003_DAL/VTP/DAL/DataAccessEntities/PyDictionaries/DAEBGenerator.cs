/*
 * Holds a row of integer fields plus one string as virtual auto-properties, with no logic,
 * constructor or identity rules; every int reads zero until set.
 */
namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
	public class DAEBgenerator
	{
		public virtual int BgenKulcs
		{
			get;
			set;
		}

		public virtual int BerAzon
		{
			get;
			set;
		}

		public virtual int RendAzon
		{
			get;
			set;
		}

		public virtual int PartnerKod
		{
			get;
			set;
		}

		public virtual int AdatCsoport
		{
			get;
			set;
		}

		public virtual int ElszAzon
		{
			get;
			set;
		}

		public virtual int HianyAzon
		{
			get;
			set;
		}

		public virtual int HnaploAzon
		{
			get;
			set;
		}

		public virtual int EsetiAzon
		{
			get;
			set;
		}

		public virtual int FolyAzon
		{
			get;
			set;
		}

		/// <summary>
		/// Targyho is the only reference-typed property, so it is the only one that can be null on
		/// a fresh instance.
		/// </summary>
		public virtual string Targyho
		{
			get;
			set;
		}

		public virtual int Kezdes
		{
			get;
			set;
		}

		public virtual int TeljKod
		{
			get;
			set;
		}

		public virtual int TeljSorsz
		{
			get;
			set;
		}

		public virtual int MnypSorsz
		{
			get;
			set;
		}

		public virtual int MKapcs
		{
			get;
			set;
		}

		public virtual int MkRend
		{
			get;
			set;
		}

		public virtual int OraSorszam
		{
			get;
			set;
		}

		public virtual int Bonus1
		{
			get;
			set;
		}

		public virtual int Bonus2
		{
			get;
			set;
		}
	}
}
