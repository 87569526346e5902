/*
 * Holds one KEY_TABLE row; DAEKeyTableMap maps KtKod as its assigned key.
 */
using System;

namespace VTP.DAL.DataAccessEntities.PyDictionaries
{
	[Serializable]
	public class DAEKeyTable
	{
		public virtual int KtKod
		{
			get;
			set;
		}

		public virtual string KtLeiras
		{
			get;
			set;
		}

		public virtual int KtNextKey
		{
			get;
			set;
		}
	}
}
