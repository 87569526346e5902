/*
 * Fluent NHibernate mapping of DAEWpPlanDimensionGroup onto WP_PLAN_DIMENSION_GROUP, with a
 * database-generated key and six plain columns.
 */
namespace VTP.DAL.Entities.Mappings.Views
{
    using VTP.DAL.Entities;
    using VTP.DAL.Entities.Views;
    using FluentNHibernate.Mapping;
    
    public class DAEWpPlanDimensionGroupMap : ClassMap<DAEWpPlanDimensionGroup>
    {
        public DAEWpPlanDimensionGroupMap()
        {

            Table("WP_PLAN_DIMENSION_GROUP");

            Id(x => x.PlanDimensionId).Column("PLAN_DIMENSION_ID").GeneratedBy.Identity();

            // No length, type or nullability is given for these columns, so each takes
            // NHibernate's default for its property type.
            Map(x => x.Day).Column("DAY");
            Map(x => x.Arrive).Column("ARRIVE");
            Map(x => x.Leave).Column("LEAVE");
            Map(x => x.Munkaszam).Column("MUNKASZAM");
            Map(x => x.Utk).Column("UTK");
            Map(x => x.ShiftType).Column("SHIFT_TYPE");
        }
    }
}
