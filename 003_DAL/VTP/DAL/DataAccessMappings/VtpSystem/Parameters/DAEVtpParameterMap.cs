/*
 * Maps VTP_PARAMETER to DAEVtpParameter for Fluent NHibernate with lazy loading, a caller-assigned
 * ParameterId and every other column required.
 */
using System;
using VTP.DAL.DataAccessEntities.VtpSystem.Parameters;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpSystem.Parameters
{
    public class DAEVtpParameterMap : ClassMap<DAEVtpParameter>
    {
        public DAEVtpParameterMap()
        {
            Table("VTP_PARAMETER");
            LazyLoad();

            Id(x => x.ParameterId).GeneratedBy.Assigned()
                .Column("PARAMETER_ID");
            // ParameterGroup and OrderNumber are numeric with precision 15, while ControlName and
            // ControlType are strings of up to 50 and 30 characters.
            Map(x => x.ParameterGroup)
                .Column("PARAMETER_GROUP")
                .Precision(15)
                .Not.Nullable();
            Map(x => x.ControlName)
                .Column("CONTROL_NAME")
                .Not.Nullable()
                .Length(50);
            Map(x => x.ControlType)
                .Column("CONTROL_TYPE")
                .Not.Nullable()
                .Length(30);
            Map(x => x.OrderNumber)
                .Column("ORDER_NUMBER")
                .Precision(15)
                .Not.Nullable();
        }
    }
}
