/*
 * Maps VTP_PARAMETER_TEXT to DAEVtpParameterText for Fluent NHibernate with lazy loading and a
 * caller-assigned ParameterTextId.
 */
using System;
using VTP.DAL.DataAccessEntities.VtpSystem.Parameters;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpSystem.Parameters
{
    public class DAEVtpParameterTextMap : ClassMap<DAEVtpParameterText>
    {
        public DAEVtpParameterTextMap()
        {
            Table("VTP_PARAMETER_TEXT");
            LazyLoad();

            Id(x => x.ParameterTextId).GeneratedBy.Assigned()
                .Column("PARAMETER_TEXT_ID");
            // VALUE_ID is optional, while LANGUAGE_ID and TEXT, up to 2000 characters, are
            // required.
            Map(x => x.ValueId)
                .Column("VALUE_ID")
                .Precision(15);
            Map(x => x.LanguageId)
                .Column("LANGUAGE_ID")
                .Precision(15)
                .Not.Nullable();
            Map(x => x.Text)
                .Column("TEXT")
                .Not.Nullable()
                .Length(2000);
        }
    }
}
