/*
 * Maps DAEVtpJogMunkaszam to VTP_JOG_MUNKASZAM. Each row pairs a MUNKASZAM code with a USER_ID and
 * a JOG_KEZD to JOG_VEGE range of eight-character strings, all of them required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpJogMunkaszamMap : ClassMap<DAEVtpJogMunkaszam>
    {
        public DAEVtpJogMunkaszamMap()
        {
            Table("VTP_JOG_MUNKASZAM");
            LazyLoad();
            // Assigned means NHibernate generates no value, so the caller must set JogMunkaszamId
            // before saving.
            Id(x => x.JogMunkaszamId).GeneratedBy.Assigned().Column("JOG_MUNKASZAM_ID");
            Map(x => x.Munkaszam).Column("MUNKASZAM").Not.Nullable().Length(20);
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
            Map(x => x.JogKezd).Column("JOG_KEZD").Not.Nullable().Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Not.Nullable().Length(8);
        }
    }
}
