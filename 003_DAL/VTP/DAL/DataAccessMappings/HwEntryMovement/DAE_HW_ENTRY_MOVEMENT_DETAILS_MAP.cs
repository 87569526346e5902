/*
 * Maps DAEHwEntryMovementDetails to HW_ENTRY_MOVEMENT_DETAILS with lazy loading. The ids are
 * required precision-15 numbers and DIRECTION is a required single character, while CHECK_DATE,
 * direction_type and MUNKASZAM may be null.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwEntryMovement;

namespace VTP.DAL.DataAccessMappings.HwEntryMovement
{
    public class DAEHwEntryMovementDetailsMap : ClassMap<DAEHwEntryMovementDetails>
    {
        public DAEHwEntryMovementDetailsMap()
        {
            Table("HW_ENTRY_MOVEMENT_DETAILS");
            LazyLoad();

            // Assigned means NHibernate generates nothing here, so the caller must set DetailsId
            // before saving.
            Id(x => x.DetailsId).Column("DETAILS_ID").GeneratedBy.Assigned();
            Map(x => x.MovementId).Column("MOVEMENT_ID").Not.Nullable().Precision(15);
            Map(x => x.TerminalId).Column("TERMINAL_ID").Not.Nullable().Precision(15);
            Map(x => x.Direction).Column("DIRECTION").Not.Nullable().Length(1);
            Map(x => x.CheckDate).Column("CHECK_DATE");
            Map(x => x.DirectionType).Column("direction_type").Length(10);
            Map(x => x.Munkaszam).Column("MUNKASZAM").Length(40);
        }
    }
}
