/*
 * Entity for VTP_USER_HAS_EGYSEG rows, pairing a UserId with an ExtId under an Id, all held as
 * double.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
    /// <summary>
    /// Entity class, VTP_USER_HAS_EGYSEG
    /// </summary>
    public class DAEVtpUserHasEgyseg
    {
        #region Properties

        public virtual double Id { get; set; }
        public virtual double UserId { get; set; }
        public virtual double ExtId { get; set; }

        #endregion
    }
}
