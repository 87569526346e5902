using System;

namespace VTPortal.DAL.Entities
{
    #region OpusKeyTable
    /// <summary>
    /// Object of OPUSTEXT_INT.KEYTABLE table
    /// </summary>
    [Serializable]
    public class OpusKeyTable : EntityBase
	{
		#region Construct
		/// <summary>
		/// Construct class
		/// </summary>
		public OpusKeyTable()
		{
			// KtKod starts empty rather than null, so GetHashCode and Equals work on a fresh
			// object.
			m_ktKod = String.Empty;
			m_ktNextKey = 0;
			m_ktLeiras = String.Empty;
		}
		/// <summary>
		/// Key​​-To-Value Constructor
		/// </summary>
		public OpusKeyTable(
			 string ktKod,
			 int ktNextKey,
			 string ktLeiras)
			: this()
		{
			// A null ktKod is stored as given and makes GetHashCode, and with it Equals, throw.
			m_ktKod = ktKod;
			m_ktNextKey = ktNextKey;
			m_ktLeiras = ktLeiras;
	}
	#endregion

		#region Public Properties
		/// <summary>
		/// COLUMN NAME : KT_KOD ([VARCHAR2])
		/// </summary>
		public virtual string KtKod
		{
			get { return m_ktKod; }
			set { m_ktKod = value; }
		}
		/// <summary>
		/// COLUMN NAME : KT_NEXT_KEY ([NUMBER])
		/// </summary>
		public virtual int KtNextKey
		{
			get { return m_ktNextKey; }
			set { m_ktNextKey = value; }
		}
		/// <summary>
		/// COLUMN NAME : KT_LEIRAS ([VARCHAR2])
		/// </summary>
		public virtual string KtLeiras
		{
			get { return m_ktLeiras; }
			set { m_ktLeiras = value; }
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
			if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}
            OpusKeyTable castObj = (OpusKeyTable)obj;
			// Two objects count as equal when their hash codes match, which depends only on KtKod;
			// KtNextKey and KtLeiras take no part.
			return (castObj != null) && (this.GetHashCode() == castObj.GetHashCode());
		}

		/// <summary>
		/// Local HashCode
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 47;
			// Example: 23 * 47 = 1081, so the result is 1081 times the hash of KtKod, wrapping in
			// an unchecked context.
			hash = 23 * hash * this.m_ktKod.GetHashCode();
			return hash;
		}
		#endregion

		#region Private Members
		private string m_ktKod;
		private int m_ktNextKey;
		private string m_ktLeiras;
		#endregion
    }
    #endregion OpusKeyTable
}
