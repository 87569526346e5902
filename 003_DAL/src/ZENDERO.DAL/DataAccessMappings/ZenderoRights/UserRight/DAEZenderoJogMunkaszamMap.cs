using FluentNHibernate.Mapping;
using ZENDERO.DAL.DataAccessEntities.ZenderoRights.UserRight;

namespace ZENDERO.DAL.DataAccessMappings.ZenderoRights.UserRight
{
    public class DAEZenderoJogMunkaszamMap : ClassMap<DAEZenderoJogMunkaszam>
    {
        public DAEZenderoJogMunkaszamMap()
        {
            Table("ZENDERO_JOG_MUNKASZAM");
            LazyLoad();
            Id(x => x.JogMunkaszamId).GeneratedBy.Assigned().Column("JOG_MUNKASZAM_ID");
            Map(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(20);
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
            Map(x => x.JogKezd).Column("JOG_KEZD").Not.Nullable().Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Not.Nullable().Length(8);
        }
    }
}
