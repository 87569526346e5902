/*
 * Holds one movement row with in and out values for a day, tied to a package id and BerAzon, plus
 * an Incomplete flag and an Absence string.
 */
namespace VTP.DAL.DataAccessEntities.HwEntryMovement
{
    public class DAEHwEntryMovement
    {
        /// <summary>
        /// Leaves every string null, every number 0 and Incomplete false.
        /// </summary>
        public DAEHwEntryMovement()
        {
        }

        
        public virtual double MovementId { get; set; }

        public virtual double PackageId { get; set; }

        public virtual double BerAzon { get; set; }

        public virtual string Day { get; set; }

        public virtual string MoveIn { get; set; }

        public virtual string MoveOut { get; set; }

        public virtual bool Incomplete { get; set; }

        public virtual string Absence { get; set; }
    }
}
