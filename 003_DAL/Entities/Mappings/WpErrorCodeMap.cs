/*
 * Maps error codes to WP_ERROR_CODE. Saving or deleting a code cascades to its texts, while the
 * law-control values that cite it are only read through it.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class WpErrorCodeMap : ClassMap<WpErrorCode>
    {
        public WpErrorCodeMap()
        {
            Table("WP_ERROR_CODE");
            LazyLoad();
            // This is an identity key: 0 marks an unsaved code, and the database assigns the id on
            // insert.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("ERROR_CODE_ID");
            Map(x => x.ErrorCode).Column("ERROR_CODE").Length(12);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            HasMany(x => x.WpErrorCodeTextList).KeyColumn("ERROR_CODE_ID").Inverse().LazyLoad().AsBag().Cascade.AllDeleteOrphan();
            HasMany(x => x.WpLawControlLogValuesList).KeyColumn("ERROR_CODE_ID").Inverse().LazyLoad().AsBag();
        }
    }
}
