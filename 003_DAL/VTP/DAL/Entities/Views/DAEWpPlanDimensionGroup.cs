using System;

namespace VTP.DAL.Entities.Views
{
	/// <summary>
	/// Serializable lets instances be serialized as a whole. Any field added here must be of a
	/// serializable type too.
	/// </summary>
	[Serializable]
    public class DAEWpPlanDimensionGroup
    {
        /// <summary>
        /// Terulet es csoport azonosito
        /// </summary>
		public virtual int PlanDimensionId { get; set; }

        /// <summary>
        /// Nap(YYYYMMDD)
        /// </summary>
		public virtual string Day { get; set; }

        /// <summary>
        /// Muszaktipus
        /// </summary>
		public virtual string ShiftType { get; set; }

        /// <summary>
        /// Erkezesi idopont
        /// </summary>
		public virtual string Arrive { get; set; }

        /// <summary>
        /// Tavozasi idopont
        /// </summary>
		public virtual string Leave { get; set; }

        /// <summary>
        /// Munkaszam
        /// </summary>
        public virtual string Munkaszam { get; set; }

        /// <summary>
        /// Utasitas
        /// </summary>
        public virtual string Utk { get; set; }
    }
}
