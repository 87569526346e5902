/*
 * Serializable property bag of string fields plus one int, Sorszam, with no logic.
 */
using System;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.PyDimensions
{
	/// <summary>
	/// [Serializable] lets runtime serializers copy the instance, including the backing fields of
	/// all the auto-properties.
	/// </summary>
	[Serializable]
	public class DAEMunkaszam
	{
		public virtual string Munkaszam { get; set; }
		public virtual string Nev { get; set; }
		/// <summary>
		/// ErvKezd and ErvVege are plain strings, so this class checks no format or order between
		/// them.
		/// </summary>
		public virtual string ErvKezd { get; set; }
		public virtual string ErvVege { get; set; }
		public virtual string EgysegSzur { get; set; }
		public virtual string FokonyvSzla { get; set; }
		public virtual string Torolt { get; set; }
		public virtual string Mg { get; set; }
		public virtual string MgDat { get; set; }
		public virtual string Targyho { get; set; }
		public virtual string MgTor { get; set; }
		public virtual string TorDat { get; set; }
		public virtual string TorHo { get; set; }
		public virtual int Sorszam { get; set; }
	}
}
