/*
 * FluentNHibernate mapping of DAEWpPlanBreakBlockHeads onto the WP_PLAN_BREAK_BLOCK_HEADS table,
 * with one column per property.
 */
using FluentNHibernate.Mapping;

using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpPlanBreakBlockHeadsMap : ClassMap<DAEWpPlanBreakBlockHeads>
    {

        public DAEWpPlanBreakBlockHeadsMap()
        {
            Table("WP_PLAN_BREAK_BLOCK_HEADS");

            // LazyLoad lets NHibernate return proxies of the entity in place of loaded rows, so
            // its mapped members have to stay overridable.
            this.LazyLoad();
            // Identity generation means the database assigns ID on insert, so a new entity's Id is
            // only filled in after it is saved.
            Id(x => x.Id).GeneratedBy.Identity().Column("ID");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable();
            Map(x => x.Type).Column("TYPE").Not.Nullable();
            Map(x => x.ShiftType).Column("SHIFT_TYPE").Not.Nullable();
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable();
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable();
            Map(x => x.Deleted).Column("DELETED").Not.Nullable();
            Map(x => x.CreatedBy).Column("CREATED_BY").Not.Nullable();
            Map(x => x.CreatedDate).Column("CREATED_DATE").Not.Nullable();
            // The modification and deletion audit pairs are the only columns left nullable; the
            // creation pair, the validity range and the other fields are declared not null.
            Map(x => x.ModifiedBy).Column("MODIFIED_BY");
            Map(x => x.ModifiedDate).Column("MODIFIED_DATE");
            Map(x => x.DeletedBy).Column("DELETED_BY");
            Map(x => x.DeletedDate).Column("DELETED_DATE");
        }
    }
}
