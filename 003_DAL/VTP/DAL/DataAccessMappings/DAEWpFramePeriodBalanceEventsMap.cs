/*
 * Maps the event entity to table WP_FRAME_PERIOD_BALANCE_EVENTS for FluentNHibernate, with an
 * identity key and seven plain columns. None of the columns has a nullability or length setting.
 */
using System.Web;
using FluentNHibernate.Mapping;


namespace VTP.DAL.DataAccessMappings
{
    public class DAEWpFramePeriodBalanceEventsMap : ClassMap<DataAccessEntities.DAEWpFramePeriodBalanceEvents>
    {
        public DAEWpFramePeriodBalanceEventsMap()		
        {
            Table("WP_FRAME_PERIOD_BALANCE_EVENTS");
            LazyLoad();
            // The database generates ID on insert. UnsavedValue(0) tells NHibernate that an entity
            // whose EventId is 0 is new and must be inserted.
            Id(x => x.EventId).GeneratedBy.Identity().Column("ID").UnsavedValue(0);
            Map(x => x.FrameBalanceId).Column("FRAME_BALANCE_ID");
            Map(x => x.EventCode).Column("EVENT_CODE");
            Map(x => x.Date).Column("DATE");
            Map(x => x.UserId).Column("USER_ID");
            Map(x => x.Values01).Column("VALUES01");
            Map(x => x.Values02).Column("VALUES02");
            Map(x => x.Values03).Column("VALUES03");            			
        }
    }
}
