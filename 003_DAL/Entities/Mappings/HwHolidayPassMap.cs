/*
 * Maps HwHolidayPass onto HW_HOLIDAY_PASS with issue and revoke stamps, its print records and the
 * holidays it covers.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwHolidayPassMap : ClassMap<HwHolidayPass>
    {
        public HwHolidayPassMap()
        {
            Table("HW_HOLIDAY_PASS");
            LazyLoad();
            Id(x => x.PassId).GeneratedBy.Native().UnsavedValue(0).Column("PASS_ID");
            // BER_AZON is a plain number here, not a reference, so loading a pass does not load
            // the employment.
            Map(x => x.BerAzon).Column("BER_AZON");
            Map(x => x.IssueUserId).Column("ISSUE_USER_ID");
            Map(x => x.IssueDate).Column("ISSUE_DATE").Length(8);
            Map(x => x.IssueTime).Column("ISSUE_TIME").Length(6);
            Map(x => x.RevokeUserId).Column("REVOKE_USER_ID");
            Map(x => x.RevokeDate).Column("REVOKE_DATE").Length(8);
            Map(x => x.RevokeTime).Column("REVOKE_TIME").Length(6);
            // Print rows write PASS_ID through their own HwHolidayPass reference. This list is
            // inverse and has no cascade.
            HasMany(x => x.HwHolidayPassPrintList).KeyColumn("PASS_ID").Inverse().LazyLoad().AsBag();
            // HolidayBlock.Issue adds the holidays to this list and saves the pass: this side writes the link table.
            HasManyToMany(x => x.HwHolidayList)
                .Table("HW_HOLIDAY_PASS_HOLIDAY")
                .ParentKeyColumn("PASS_ID")
                .ChildKeyColumn("HOLIDAY_ID")
                .LazyLoad()
                .AsBag();
        }
    }
}
