/*
 * Holds one DAETorzs record. Its constructor fills every string property with a single space, so a
 * new instance starts with no null strings.
 */
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.PyPerson
{
	public class DAETorzs
	{
		public DAETorzs()
		{
			// Chained assignment evaluates from the right, so all eighteen string properties
			// receive the same " " value. The setters are virtual, so an overriding proxy setter
			// would run here as well.
			Szemsz = Taj = Torzssz = Nev = SzulIdo = IgNeme = Cim = Varos = IrSzam = AnyjNeve = Hazastars = Utalas = Egyedulallo = Foglalt = Mg = MgDat = TbSzulHely = TbSzulNev = " ";
		}

		/// <summary>
		/// The constructor does not set AzonK, so it stays 0 until it is assigned.
		/// </summary>
		public virtual int AzonK { get; set; }
		public virtual string Szemsz { get; set; }
		public virtual string Taj { get; set; }
		public virtual string Torzssz { get; set; }
		public virtual string Nev { get; set; }
		public virtual string SzulIdo { get; set; }
		public virtual string IgNeme { get; set; }
		public virtual string Cim { get; set; }
		public virtual string Varos { get; set; }
		public virtual string IrSzam { get; set; }
		public virtual string AnyjNeve { get; set; }
		public virtual string Hazastars { get; set; }
		public virtual string Utalas { get; set; }
		public virtual string Egyedulallo { get; set; }
		public virtual string Foglalt { get; set; }
		public virtual string Mg { get; set; }
		public virtual string MgDat { get; set; }
		public virtual string TbSzulHely { get; set; }
		public virtual string TbSzulNev { get; set; }
	}
}
