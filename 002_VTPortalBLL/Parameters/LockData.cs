/*
 * Settable holder for a lock period: active flag, from/to dates as text and DateTime, and a
 * parameter value id.
 */
using System;

namespace VTPortal.BLL.Parameters
{
    public class LockData
    {
        public bool Active { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public DateTime Display_DateFrom { get; set; }
        public DateTime Display_DateTo { get; set; }
        public int ParameterValueId { get; set; }
    }
}
