/*
 * Maps DAEVtpJogUtk to VTP_JOG_UTK. Each row pairs a UTK_KOD of up to 10 characters with a USER_ID
 * and a required JOG_KEZD to JOG_VEGE range of eight-character strings.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpJogUtkMap : ClassMap<DAEVtpJogUtk>
    {
        public DAEVtpJogUtkMap()
        {           
            Table("VTP_JOG_UTK");
            LazyLoad();
            // With Assigned, the caller must set JogUtkId before saving, because NHibernate does
            // not create it.
            Id(x => x.JogUtkId).GeneratedBy.Assigned().Column("JOG_UTK_ID");
            Map(x => x.UtkKod).Column("UTK_KOD").Not.Nullable().Length(10);
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
            Map(x => x.JogKezd).Column("JOG_KEZD").Not.Nullable().Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Not.Nullable().Length(8);
        }
    }
}
