using System;
using System.Collections.Generic;
using VTPortal.Enums;

namespace VTPortal.Parameters
{
    /// <summary>
    /// One control of the portal's parameter page: the parameter, its control type,
    /// its actual and optional values (arrays of System.Web.UI.WebControls.ListItem).
    /// </summary>
    [Serializable]
    public class FilterItem
    {
        /// <summary>
        /// Every string and collection starts empty rather than null, so readers can enumerate
        /// without null checks.
        /// </summary>
        public FilterItem()
        {
            Label = string.Empty;
            Nev = string.Empty;
            Ertek = string.Empty;
            // ActualValue is declared as object, so readers must cast it back to object[].
            ActualValue = new object[0];
            OptionalValue = new Dictionary<int, object[]>();
            ValueTypeList = new object[0];
        }

        public int Parameter_id { get; set; }

        public int ParameterGroup { get; set; }

        /// <summary>
        /// Nothing in this class keeps ParameterGroupE in step with ParameterGroup.
        /// </summary>
        public ParameterGroupEnum ParameterGroupE { get; set; }

        public FilterTypeEnum Type { get; set; }

        public string Label { get; set; }

        public string Nev { get; set; }

        public string Ertek { get; set; }

        /// <summary>Set values: object[] of ListItem</summary>
        public object ActualValue { get; set; }

        /// <summary>Selectable values by language id: object[] of ListItem</summary>
        public IDictionary<int, object[]> OptionalValue { get; set; }

        /// <summary>Value types: object[] of ListItem</summary>
        public object[] ValueTypeList { get; set; }

        public int LanguageId { get; set; }
    }
}
