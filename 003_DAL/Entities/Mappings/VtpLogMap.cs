/*
 * Maps VTP_LOG rows to VtpLog: a database-generated LOG_ID with a date, a user id and KEY1, all
 * plain values with no mapped references.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpLogMap : ClassMap<VtpLog>
    {
        public VtpLogMap()
        {
            Table("VTP_LOG");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Native().UnsavedValue(0).Column("LOG_ID");
            Map(x => x.Date).Column("DATE");
            Map(x => x.UserId).Column("USER_ID");
            Map(x => x.Key1).Column("KEY1");
        }
    }
}
