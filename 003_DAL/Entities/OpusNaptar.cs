/*
 * Serializable calendar-day entity keyed by the Datum string, with year, Jelleg, Mg and MgDat
 * fields. Jelleg is stored raw and turned into two typed views on each read: NapJellege through
 * Helper.StringToNapJellege, and DayTypeEnum through Enum.Parse. Equals and GetHashCode use Datum
 * alone, so two rows for the same Datum count as one object in sets and dictionaries.
 */
using System;
using VTPortal;
using VTPortal.Enums;
namespace VTPortal.DAL.Entities
{
	[Serializable]
    public class OpusNaptar: EntityBase
    {
        private string m_datum;
        private int m_ev;
        private string m_jelleg;
        private string m_mg;
        private string m_mg_dat;

		#region Constructors
		public OpusNaptar()
		{
			m_datum = string.Empty;
			m_ev = 0;
			m_jelleg = string.Empty;
			m_mg = string.Empty;
			m_mg_dat = string.Empty;
		}
		public OpusNaptar(string datum, int ev, string jelleg, string mg, string mg_dat)
			: this()
		{
			m_datum = datum;
			m_ev = ev;
			m_jelleg = jelleg;
			m_mg = mg;
			m_mg_dat = mg_dat;
		}
		#endregion

		#region Properties
		public virtual string Datum
		{
			get { return m_datum; }
			set { m_datum = value; }
		}
		public virtual int Ev
		{
			get { return m_ev; }
			set { m_ev = value; }
		}
		public virtual string Jelleg
		{
			get { return m_jelleg; }
			set { m_jelleg = value; }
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
		public virtual NapJellege NapJellege
		{
			get { return Helper.StringToNapJellege(m_jelleg); }
		}
		public virtual DayTypeEnum DayType
		{
			// Enum.Parse ignores case here, but it throws ArgumentException for the empty default
			// or any text that is neither a DayTypeEnum name nor a number. It accepts numeric text
			// even when that number matches no defined member.
			get { return (DayTypeEnum)Enum.Parse(typeof(DayTypeEnum), m_jelleg, true); }
		}
		#endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            OpusNaptar p = (OpusNaptar)obj;
            // Requires the same runtime type and an ordinal match of Datum; no other field is
            // compared.
            return ((object)p != null && m_datum == p.Datum);
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 27 * 57 * Datum's hash, which is 1539 times the string hash, wrapping on
            // overflow in an unchecked context. Equal Datum strings therefore give equal hashes,
            // as Equals needs. The call throws NullReferenceException if Datum has been set to
            // null.
            hash = 27 * hash * m_datum.GetHashCode();
            return hash;
        }
    }
}
