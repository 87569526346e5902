/*
 * Holds one procedure-type record, an integer id and a name, together with the AmAsset objects
 * linked to it; every property is a plain read/write pass-through with no checks.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity for am_proctype
    /// </summary>
    [Serializable]
    public class AmProcType : EntityBase
    {
        #region private properties
        private int _procTypeId;
        private string _procTypeName;
        #endregion

        #region public virtual properties

        /// <summary>
        /// Procedúra típus Azonosítója
        /// </summary>
        public virtual int ProcTypeId
        {
            get { return _procTypeId; }
            set { _procTypeId = value; }
        }

        public virtual string ProcTypeName
        {
            get { return _procTypeName; }
            set { _procTypeName = value; }
        }


        public virtual IList<AmAsset> AmAssets
        {
            get; set;
        }
        #endregion public virtual properties

        #region constructors
        public AmProcType()
        {
            // The list is created here so a new instance never starts with a null AmAssets; the
            // public setter can still replace it, even with null.
            AmAssets = new List<AmAsset>();
        }
        #endregion

    } // end class AmProcType
} // end namespace DAL
