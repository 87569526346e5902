/*
 * Maps one finding of a law-control run to WP_LAW_CONTROL_LOG_VALUES: the run it belongs to, the
 * error code found and the affected date range.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpLawControlLogValuesMap : ClassMap<WpLawControlLogValues>
    {
        public WpLawControlLogValuesMap()
        {
            Table("WP_LAW_CONTROL_LOG_VALUES");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("LAW_CONTROL_LOG_VALUES_ID");
            References(x => x.WpLawControlLog).Column("LAW_CONTROL_LOG_ID");
            // Nothing cascades from here to the error code, so the referenced code must already be
            // persistent when this row is flushed.
            References(x => x.WpErrorCode).Column("ERROR_CODE_ID");
            Map(x => x.DateFrom).Column("DATE_FROM").Length(8);
            Map(x => x.DateTo).Column("DATE_TO").Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
