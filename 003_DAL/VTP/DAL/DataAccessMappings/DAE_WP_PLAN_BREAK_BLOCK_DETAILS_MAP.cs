/*
 * Maps DAEWpPlanBreakBlockDetails to WP_PLAN_BREAK_BLOCK_DETAILS with lazy loading and a
 * database-generated ID. The break data and creation columns are required. The modification and
 * deletion columns may be null, matching the nullable properties on the entity.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpPlanBreakBlockDetailsMap : ClassMap<DAEWpPlanBreakBlockDetails>
    {
        public DAEWpPlanBreakBlockDetailsMap()
        {
            Table("WP_PLAN_BREAK_BLOCK_DETAILS");
            LazyLoad();

            Id(x => x.Id).Column("ID").GeneratedBy.Identity();
            Map(x => x.HeadId).Column("HEAD_ID").Not.Nullable();
            // The backticks make NHibernate quote this column name, which is needed because ORDER
            // is a reserved SQL word.
            Map(x => x.Order).Column("`ORDER`").Not.Nullable();
            Map(x => x.BreakType).Column("BREAK_TYPE").Not.Nullable();
            Map(x => x.BreakPaymentType).Column("BREAK_PAYMENT_TYPE").Not.Nullable();
            Map(x => x.BreakFrom).Column("BREAK_FROM").Not.Nullable();
            Map(x => x.BreakTo).Column("BREAK_TO").Not.Nullable();
            Map(x => x.Deleted).Column("DELETED").Not.Nullable();
            Map(x => x.CreatedBy).Column("CREATED_BY").Not.Nullable();
            Map(x => x.CreatedDate).Column("CREATED_DATE").Not.Nullable();
            Map(x => x.ModifiedBy).Column("MODIFIED_BY");
            Map(x => x.ModifiedDate).Column("MODIFIED_DATE");
            Map(x => x.DeletedBy).Column("DELETED_BY");
            Map(x => x.DeletedDate).Column("DELETED_DATE");
        }
    }
}
