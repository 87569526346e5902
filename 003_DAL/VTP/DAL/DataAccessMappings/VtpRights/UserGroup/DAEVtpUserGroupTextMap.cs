/*
 * Maps DAEVtpUserGroupText to VTP_USER_GROUP_TEXT, with a caller-assigned id and a non-null text
 * for each user group and language pair.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserGroup;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserGroup
{
    public class DAEVtpUserGroupTextMap : ClassMap<DAEVtpUserGroupText>
    {
        public DAEVtpUserGroupTextMap()
        {
            Table("VTP_USER_GROUP_TEXT");
            LazyLoad();
            Id(x => x.UserGroupTextId).GeneratedBy.Assigned().Column("USER_GROUP_TEXT_ID");
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable().Precision(15);
            Map(x => x.UserGroupId).Column("USER_GROUP_ID").Not.Nullable().Precision(15);
            // A length of 1,073,741,823 (2^30 − 1) sets a very large bound on TEXT.
            Map(x => x.Text).Column("TEXT").Not.Nullable().Length(1073741823);
        }
    }
}
