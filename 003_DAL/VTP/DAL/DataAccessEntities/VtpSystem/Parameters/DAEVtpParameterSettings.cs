/*
 * Serializable record tying a parameter id to a chosen value id, with the modifying user's id and
 * the modification date and time held as strings.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpSystem.Parameters
{
    [Serializable]
    public class DAEVtpParameterSettings
    {
        /***
         * 
         *  Constructor.
         * 
         ***/

        public DAEVtpParameterSettings()
        {
        }


       /***
        * 
        *  Properties.
        * 
        ***/

        public virtual Int32 SettingsId { get; set; }
        /// <summary>
        /// 
        /// Paraméter kulcsa.
        /// 
        /// </summary>
        /// <remarks>
        /// 
        /// Paraméter azonosítója.
        /// 
        /// </remarks>
        public virtual Int32 ParameterId { get; set; }
        /// <summary>
        /// 
        /// Beállított érték kulcsa.
        /// 
        /// </summary>
        /// <remarks>
        /// 
        /// Paraméter értéke.
        /// 
        /// </remarks>
        public virtual Int32 ValueId { get; set; }
        /// <summary>
        /// Non-nullable; 0 when unset.
        /// </summary>
        public virtual Int32 ModUserId { get; set; }
        /// <summary>
        /// ModDate and ModTime are separate strings with no format enforced here, so writers and
        /// readers must use the same one.
        /// </summary>
        public virtual String ModDate { get; set; }
        public virtual String ModTime { get; set; }
    }
}
