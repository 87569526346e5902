/*
 * Plain favourites row of virtual auto-properties; Moduleid may be null, while Id and Userid may
 * not.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.User
{
    public class DAEVtpUserFavourites
    {
        public virtual double Id { get; set; }
        public virtual double Userid { get; set; }
        public virtual double? Moduleid { get; set; }
        public virtual string Url { get; set; }
    }
}
