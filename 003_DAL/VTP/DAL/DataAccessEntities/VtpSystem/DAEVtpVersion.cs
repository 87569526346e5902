/*
 * Entity for VTP_VERSION rows: a double id with version text, an added date and a description, all
 * as strings.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem
{
    /// <summary>
    /// Entity class, VTP_VERSION
    /// </summary>
    public class DAEVtpVersion
    {
        public virtual double VersionId { get; set; }
        public virtual string Version { get; set; }
        public virtual string AddedDate { get; set; }
        public virtual string Description { get; set; }
    }
}
