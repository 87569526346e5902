using System;

namespace VTPortal.Parameters
{
    /// <summary>
    /// One setting of a portal parameter (VTP_PARAMETER_SETTINGS) with its chosen value,
    /// as ParameterManager caches them.
    /// </summary>
    [Serializable]
    public class ParSettings
    {
        /// <summary>
        /// The three ids are plain numbers with no object links, so a setting serializes as four
        /// flat values.
        /// </summary>
        public int ParameterId { get; set; }

        public int SettingsId { get; set; }

        public int ValueId { get; set; }

        /// <summary>Value stored in VTP_PARAMETER_VALUES</summary>
        public string Ertek { get; set; }
    }
}
