/*
 * CultureInfo subclass passed to the business wrappers; the parameterless constructor gives the
 * invariant culture, and CurrentCulture2 casts the thread's current culture.
 */
using System;
using System.Globalization;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL
{
    [Serializable]
    public class VTPCultureInfo : CultureInfo
    {
        public VTPCultureInfo()
            : base("")
        { 
        }

        public VTPCultureInfo(String name)
            : base(name)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the current culture was set to a
        /// VTPCultureInfo.
        /// </summary>
        public static VTPCultureInfo CurrentCulture2
        {
            get { return (VTPCultureInfo)CultureInfo.CurrentCulture; }
        }
    }
}
