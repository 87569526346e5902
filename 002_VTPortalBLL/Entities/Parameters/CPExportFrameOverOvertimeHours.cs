/*
 * Holds two group values taken from one OpusKodoloJ row: Csoport2 as the overtime entitlement and
 * Csoport3 as the allowance entitlement, both exposed as freely settable strings.
 */
using System;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Parameters
{
    /// <summary>
    /// Dátum alapú export könyvelési tipusok és paraméterek törzs-jogviszonyok összekapcsolva
    /// </summary>
   public class CPExportFrameOverOvertimeHours
    {
        private String _OvertimeEntitlement;
        private String _AllowanceEntitlement;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CPExportFrameOverOvertimeHours(OpusKodoloJ item)
        {
            // Both values are read once here, so later changes to the row do not reach this
            // object; the constructor needs a non-null row.
            this._OvertimeEntitlement = item.Csoport2;
            this._AllowanceEntitlement = item.Csoport3;                                   
        }

        /// <summary>
        /// Tulórakeret
        /// </summary>
        public String OvertimeEntitlement
        {
            get { return _OvertimeEntitlement; }
            set { _OvertimeEntitlement = value; }
        }

        /// <summary>
        /// Pótlékkeret
        /// </summary>
        public String AllowanceEntitlement
        {
            get { return _AllowanceEntitlement; }
            set { _AllowanceEntitlement = value; }
        }
    }
}
