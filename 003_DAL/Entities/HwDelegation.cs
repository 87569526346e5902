/*
 * Holds one HW_DELEGATION row as HwDelegationMap maps it. The constructor gives every column a
 * non-null default except the unit reference.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Object representation of HW_DELEGATION table
    /// </summary>
    [Serializable]
    public class HwDelegation : EntityBase
    {
        /// <summary>
        /// HwDelegation constructor
        /// </summary>
        public HwDelegation()
        {
            // DelegationId 0 matches the map's UnsavedValue(0), so a new instance counts as
            // unsaved and gets its key from the database identity on insert.
            DelegationId = 0;
            LegalRelationshipId = 0;
            OpusEgyseg = null;
            // The date and time strings start as a single space rather than null, so a row saved
            // without setting them still holds a value in those columns.
            ValidFrom = " ";
            ValidTo = " ";
            ModUserId = 0;
            ModDate = " ";
            ModTime = " ";
        }

        /// <summary>DELEGATION_ID (key)</summary>
        public virtual int DelegationId { get; set; }

        /// <summary>LEGAL_RELATIONSHIP_ID (JOGVISZONYBER.BER_AZON)</summary>
        public virtual int LegalRelationshipId { get; set; }

        /// <summary>UNIT_CODE (EGYSEG.EGYSEG_KOD)</summary>
        public virtual OpusEgyseg OpusEgyseg { get; set; }

        /// <summary>VALID_FROM (yyyyMMdd)</summary>
        public virtual string ValidFrom { get; set; }

        /// <summary>VALID_TO (yyyyMMdd)</summary>
        public virtual string ValidTo { get; set; }

        /// <summary>MOD_USER_ID</summary>
        public virtual int ModUserId { get; set; }

        /// <summary>MOD_DATE (yyyyMMdd)</summary>
        public virtual string ModDate { get; set; }

        /// <summary>MOD_TIME (HHmmss)</summary>
        public virtual string ModTime { get; set; }
    }
}
