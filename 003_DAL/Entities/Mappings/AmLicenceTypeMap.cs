using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{

    /// <summary>
    /// AmLicenceTypeMap class:
    /// Class for loading and mapping the informations of AmLicenceType from database.
    /// </summary>
    public class AmLicenceTypeMap : ClassMap<AmLicenceType>
    {
        /// <summary>
        /// Maps AM_LICENCE_TYPE. LazyLoad lets NHibernate hand out proxies, which is why entity
        /// members must stay virtual.
        /// </summary>
        public AmLicenceTypeMap()
        {
            Table("AM_LICENCE_TYPE");
            LazyLoad();

            // An id of 0 marks a transient row, so saving it inserts and the database supplies the
            // key.
            Id(x => x.LicenceTypeId).GeneratedBy.Native().Column("LICENCE_TYPE_ID").UnsavedValue(0);
            Map(x => x.LicenceTypeName).Column("LICENCE_TYPE_NAME");
            HasMany(x => x.AmLicences).KeyColumn("LICENCE_TYPE_ID");
        }
    }
}
