using System;

using FluentNHibernate.Mapping;
using ZENDERO.DAL.DataAccessEntities.ZenderoRights.User;

namespace ZENDERO.DAL.DataAccessMappings.ZenderoRights.User
{
    public class DAEZenderoUserFavouritesMap : ClassMap<DAEZenderoUserFavourites>
    {
        public DAEZenderoUserFavouritesMap()
        {
            this.Table("ZENDERO_USER_FAVOURITES");
            this.LazyLoad();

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
