/*
 * Holds one record that ties an integer legal-relationship id to a unit code over a validity
 * range, plus the modifying user id and the change date and time, all held as strings.
 */
namespace VTP.DAL.DataAccessEntities.HwDelegation
{
    public class DAEHwDelegation
    {
        #region Properies & Members

        public virtual int DelegationId { get; set; }

        public virtual int LegalRelationshipId { get; set; }

        public virtual string UnitCode { get; set; }

        public virtual string ValidFrom { get; set; }

        public virtual string ValidTo { get; set; }
        
        public virtual int ModUserId { get; set; }

        public virtual string ModDate { get; set; }

        public virtual string ModTime { get; set; }
        #endregion
    }
}
