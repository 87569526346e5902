/*
 * Maps DAEVtpParameterValues to VTP_PARAMETER_VALUES with an assigned ValueId and required
 * ParameterId, ValueType and Value columns.
 */
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessMappings.VtpSystem.Parameters
{
    public class DAEVtpParameterValuesMap : ClassMap<VTP.DAL.DataAccessEntities.VtpSystem.Parameters.DAEVtpParameterValues>
    {
        public DAEVtpParameterValuesMap()
        {
            Table("VTP_PARAMETER_VALUES");
            LazyLoad();
            Id(x => x.ValueId).GeneratedBy.Assigned().Column("VALUE_ID");
            Map(x => x.ParameterId).Column("PARAMETER_ID").Not.Nullable().Precision(15);
            Map(x => x.ValueType).Column("VALUE_TYPE").Not.Nullable().Length(20);
            // Each value is stored as text of up to 250 characters, next to its ValueType label of
            // up to 20.
            Map(x => x.Value).Column("VALUE").Not.Nullable().Length(250);
        }
    }
}
