/*
 * Carries one HW_ENTRY_MOVEMENT_DETAILS row as virtual auto-properties. The ids are decimal to
 * match numeric precision-15 columns, and CheckDate is nullable because its column allows null.
 * Unlike the other data entities here, it has no base class.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwEntryMovement
{
    [Serializable]
    public class DAEHwEntryMovementDetails
    {
        #region Constructors

        public DAEHwEntryMovementDetails()
        {
        }
        #endregion
        #region Properties
        public virtual decimal DetailsId { get; set; }

        public virtual decimal MovementId { get; set; }

        public virtual decimal TerminalId { get; set; }
        
        public virtual string Direction { get; set; }
        
        public virtual DateTime? CheckDate { get; set; }
        
        public virtual string DirectionType { get; set; }

        public virtual string Munkaszam { get; set; }
        #endregion
    }
}
