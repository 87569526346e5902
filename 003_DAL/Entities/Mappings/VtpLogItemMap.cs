/*
 * Maps VTP_LOG_ITEM rows to VtpLogItem, keyed by LOG_ID and FIELD_NAME, so each field appears at
 * most once per LOG_ID, with up to 4000 characters of change text.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpLogItemMap : ClassMap<VtpLogItem>
    {
        public VtpLogItemMap()
        {
            Table("VTP_LOG_ITEM");
            LazyLoad();
            CompositeId()
                .KeyProperty(x => x.LogId, "LOG_ID")
                .KeyProperty(x => x.FieldName, "FIELD_NAME");
            Map(x => x.Change).Column("CHANGE").Length(4000);
        }
    }
}
