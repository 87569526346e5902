/*
 * Maps DAEVtpLanguage to table VTP_LANGUAGE for FluentNHibernate.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpSystem;

namespace VTP.DAL.DataAccessMappings.VtpSystem
{
    public class DAEVtpLanguageMap : ClassMap<DAEVtpLanguage>
    {

        public DAEVtpLanguageMap()
        {

            Table("VTP_LANGUAGE");
            LazyLoad();
            // The key is assigned, so NHibernate never generates LANGUAGE_ID and the caller must
            // set LanguageId before saving a new row.
            Id(x => x.LanguageId).GeneratedBy.Assigned().Column("LANGUAGE_ID");
            Map(x => x.LanguageName).Column("LANGUAGE_NAME").Length(1073741823);              
            Map(x => x.Culture).Column("CULTURE").Length(1073741823);              
	    }
    }
}
