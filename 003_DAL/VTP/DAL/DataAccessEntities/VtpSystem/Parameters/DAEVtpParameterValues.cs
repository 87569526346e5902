using System;

using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.VtpSystem.Parameters
{
    /// <summary>
    /// Value is always stored as a string, whatever ValueType says. Callers convert it according to
    /// ValueType.
    /// </summary>
    [Serializable]
    public class DAEVtpParameterValues
    {
        /// <summary>
        /// Paraméter értékének egyedi azonosítója
        /// </summary>
        public virtual int ValueId { get; set; }

        /// <summary>
        /// Paraméter azonosítója
        /// </summary>
        public virtual int ParameterId { get; set; }

        /// <summary>
        /// Paraméter értékének típusa : číselo, szöveg
        /// </summary>
        public virtual string ValueType { get; set; }

        /// <summary>
        /// Paraméter értéke
        /// </summary>
        public virtual string Value { get; set; }
    }
}
