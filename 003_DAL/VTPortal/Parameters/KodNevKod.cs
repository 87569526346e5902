using System;

namespace VTPortal.Parameters
{
    /// <summary>
    /// One value of a portal parameter (VTP_PARAMETER_VALUES) with its text:
    /// code, name, and the value's ids.
    /// </summary>
    [Serializable]
    public class KodNevKod
    {
        /// <summary>
        /// All strings start empty rather than null.
        /// </summary>
        public KodNevKod()
        {
            Ertek = string.Empty;
            Nev = string.Empty;
            AktValue = string.Empty;
            ValueType = string.Empty;
        }

        /// <summary>
        /// ParamId and ValueId stay 0 until set.
        /// </summary>
        public int ParamId { get; set; }

        public int ValueId { get; set; }

        /// <summary>Selected value (code)</summary>
        public string Ertek { get; set; }

        /// <summary>Text of the value in the asked language (else the value itself)</summary>
        public string Nev { get; set; }

        /// <summary>Value stored in VTP_PARAMETER_VALUES</summary>
        public string AktValue { get; set; }

        public string ValueType { get; set; }
    }
}
