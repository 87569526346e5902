/*
 * Holds one row per BerAzon and Ev as a serializable set of virtual properties. The constructor
 * fills four string fields with a single space. Equals and GetHashCode treat only that pair as the
 * identity and ignore every other field.
 */
using System;

namespace VTP.DAL.DataAccessEntities.PyHoliday
{
	[Serializable]
	public class DAESzabadsag
	{
		/// <summary>
		/// Each new instance starts with a space rather than null in UtSzamDat, Mg, MgDat and
		/// Atszamolt; all other properties keep their zero defaults.
		/// </summary>
		public DAESzabadsag()
		{
			this.UtSzamDat = " ";
			this.Mg = " ";
			this.MgDat = " ";
			this.Atszamolt = " ";
		}

		public virtual int BerAzon
		{
			get;
			set;
		}

		public virtual int Ev
		{
			get;
			set;
		}

		public virtual int AzonK
		{
			get;
			set;
		}

		public virtual int AlapEv
		{
			get;
			set;
		}

		public virtual int AlapIdo
		{
			get;
			set;
		}

		public virtual int FiatalEv
		{
			get;
			set;
		}

		public virtual int FiatalIdo
		{
			get;
			set;
		}

		public virtual int GyermekEv
		{
			get;
			set;
		}

		public virtual int GyermekIdo
		{
			get;
			set;
		}

		public virtual int VakEv
		{
			get;
			set;
		}

		public virtual int VakIdo
		{
			get;
			set;
		}

		public virtual int VeszEves
		{
			get;
			set;
		}

		public virtual int VeszIdo
		{
			get;
			set;
		}

		public virtual int TanId
		{
			get;
			set;
		}

		public virtual int EgyebId
		{
			get;
			set;
		}

		public virtual int Athozott
		{
			get;
			set;
		}

		public virtual decimal FizIdo
		{
			get;
			set;
		}

		public virtual decimal FizFelh
		{
			get;
			set;
		}

		public virtual int BetegszId
		{
			get;
			set;
		}

		public virtual int BetegszIgnelk
		{
			get;
			set;
		}

		public virtual int BetegszFelh
		{
			get;
			set;
		}

		public virtual int SzulesiFelh
		{
			get;
			set;
		}

		public virtual int GyGondFelh
		{
			get;
			set;
		}

		public virtual int GyApFelh
		{
			get;
			set;
		}

		public virtual int HApFelh
		{
			get;
			set;
		}

		public virtual int EpitFelh
		{
			get;
			set;
		}

		public virtual string UtSzamDat
		{
			get;
			set;
		}

		public virtual string Mg
		{
			get;
			set;
		}

		public virtual string MgDat
		{
			get;
			set;
		}

		public virtual int TanFelh
		{
			get;
			set;
		}

		public virtual int Potszab1
		{
			get;
			set;
		}

		public virtual int Potszab2
		{
			get;
			set;
		}

		public virtual int PotAlap
		{
			get;
			set;
		}

		public virtual int PotIdo
		{
			get;
			set;
		}

		public virtual int TanAlap
		{
			get;
			set;
		}

		public virtual int EgyebAlap
		{
			get;
			set;
		}

		public virtual int SzabSzorz
		{
			get;
			set;
		}

		public virtual int BszMas
		{
			get;
			set;
		}

		public virtual int BszIdo
		{
			get;
			set;
		}

		public virtual int Athozott2
		{
			get;
			set;
		}

		public virtual int Maradek
		{
			get;
			set;
		}

		public virtual string Atszamolt
		{
			get;
			set;
		}

		public virtual int BszEgyeb
		{
			get;
			set;
		}

		public virtual int GyFelh
		{
			get;
			set;
		}

		public virtual int FizIdoNap
		{
			get;
			set;
		}

		public virtual int FizIdoOra
		{
			get;
			set;
		}

		public virtual int FizFelhNap
		{
			get;
			set;
		}

		public virtual int FizFelhOra
		{
			get;
			set;
		}

		public virtual int FizIdoMu
		{
			get;
			set;
		}

		public virtual int FizIdoSz
		{
			get;
			set;
		}

		public virtual int FizFelhMu
		{
			get;
			set;
		}

		public virtual int FizFelhSz
		{
			get;
			set;
		}

		public virtual int BetegszIdMu
		{
			get;
			set;
		}

		public virtual int BetegszIdSz
		{
			get;
			set;
		}

		public virtual int BetegszFelhMu
		{
			get;
			set;
		}

		public virtual int BetegszFelhSz
		{
			get;
			set;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// The as cast yields null for any object that is not a DAESzabadsag, and the next
			// check reports that as unequal.
			DAESzabadsag other = obj as DAESzabadsag;
			if (other == null)
			{
				return false;
			}
			// Only Ev and BerAzon are compared, so two instances with the same pair are equal even
			// if every amount differs. Changing either key while the object sits in a hashed
			// collection makes it unfindable there.
			return this.Ev == other.Ev && this.BerAzon == other.BerAzon;
		}

		public override int GetHashCode()
		{
			// Starts from the runtime type's hash, then mixes in each key by multiplying by 397
			// and XOR-ing. An int's hash is the int itself, so with Ev 3 and BerAzon 5 the result
			// is ((t * 397) ^ 3) * 397 ^ 5, where t is the type hash. Overflow wraps in the
			// default unchecked context.
			int hashCode = base.GetType().GetHashCode();
			hashCode = hashCode * 397 ^ this.Ev.GetHashCode();
			hashCode = hashCode * 397 ^ this.BerAzon.GetHashCode();
			return hashCode;
		}
	}
}
