/*
 * Maps favourites entities to VTP_USER_FAVOURITES with lazy loading, a key the caller assigns and
 * three columns, of which only UserId must be non-null.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.User;

namespace VTP.DAL.DataAccessMappings.VtpRights.User
{
    public class DAEVtpUserFavouritesMap : ClassMap<DAEVtpUserFavourites>
    {
        public DAEVtpUserFavouritesMap()
        {
            this.Table("VTP_USER_FAVOURITES");
            this.LazyLoad();

            // With Assigned generation NHibernate never creates the key, so code must set Id
            // before saving each new row.
            Id(x => x.Id)
                        .GeneratedBy
                        .Assigned()
                        .Column("ID");

            Map(x => x.Userid).Column("UserId").Precision(15).Not.Nullable();
            Map(x => x.Moduleid).Column("ModuleId").Precision(15);
            Map(x => x.Url).Column("Url").Length(200);
        }
    }
}
