/*
 * Maps DAEVtpJogUzem to table VTP_JOG_UZEM. Every column is required, with string lengths and
 * numeric precision given for the schema.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL;
using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    public class DAEVtpJogUzemMap : ClassMap<DAEVtpJogUzem>
    {
        public DAEVtpJogUzemMap()		
        {
            Table("VTP_JOG_UZEM");
            LazyLoad();
            // Assigned() means the application must set JogUzemId before saving; NHibernate
            // generates no key.
            Id(x => x.JogUzemId).GeneratedBy.Assigned().Column("JOG_UZEM_ID");
            Map(x => x.UzemKod).Column("UZEM_KOD").Not.Nullable().Length(10);
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
            Map(x => x.JogKezd).Column("JOG_KEZD").Not.Nullable().Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Not.Nullable().Length(8);
        }
    }
}
