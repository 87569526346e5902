/*
 * Maps DAEWpErrorCode to WP_ERROR_CODE with lazy loading. The database assigns ERROR_CODE_ID on
 * insert, and ERROR_CODE is required with at most 12 characters.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpErrorCodeMap : ClassMap<DAEWpErrorCode>
    {
        public DAEWpErrorCodeMap()
        {
            Table("WP_ERROR_CODE");
            LazyLoad();

            Id(x => x.ErrorCodeId).Column("ERROR_CODE_ID").GeneratedBy.Identity();
            Map(x => x.ErrorCode).Column("ERROR_CODE").Not.Nullable().Length(12);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }
}
