/*
 * Maps DAEWpLawControlLog onto WP_LAW_CONTROL_LOG with lazy loading. The database generates the
 * key. Every column except Version is required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpLawControl;

namespace VTP.DAL.DataAccessMappings.WpLawControl
{
    /// <summary>
    /// Munkaidő szabályozó log adattábla mapping osztálya
    /// </summary>
    public class DAEWpLawControlLogMap : ClassMap<DAEWpLawControlLog>
    {
        public DAEWpLawControlLogMap()
        {
            Table("WP_LAW_CONTROL_LOG");
            LazyLoad();

            // The Identity generator lets the database produce LAW_CONTROL_LOG_ID. NHibernate
            // therefore inserts the row as soon as it is saved, so it can read the new id back.
            Id(x => x.LawControlLogId).GeneratedBy.Identity().Column("LAW_CONTROL_LOG_ID");
            Map(x => x.PlanId).Column("PLAN_ID").Not.Nullable().Precision(10);
            Map(x => x.PlanFrom).Column("PLAN_FROM").Not.Nullable().Length(8);
            Map(x => x.PlanTo).Column("PLAN_TO").Not.Nullable().Length(8);
            // CONTROL_DATE allows 64 characters, while PLAN_FROM and PLAN_TO are limited to 8.
            Map(x => x.ControlDate).Column("CONTROL_DATE").Not.Nullable().Length(64);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
            // VERSION is mapped with Map, so NHibernate treats it as an ordinary nullable column
            // and does not use it for optimistic locking.
            Map(x => x.Version).Column("VERSION").Precision(10);
        }
    }

}
