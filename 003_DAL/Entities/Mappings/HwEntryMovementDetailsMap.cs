/*
 * Maps HwEntryMovementDetails onto HW_ENTRY_MOVEMENT_DETAILS, tying each row to an HwEntryMovement
 * and to an HwTerminal.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwEntryMovementDetailsMap : ClassMap<HwEntryMovementDetails>
    {
        public HwEntryMovementDetailsMap()
        {
            Table("HW_ENTRY_MOVEMENT_DETAILS");
            LazyLoad();
            Id(x => x.DetailsId).GeneratedBy.Native().UnsavedValue(0).Column("DETAILS_ID");
            References(x => x.HwEntryMovement).Column("MOVEMENT_ID");
            // TERMINAL_ID is also the key of HwTerminalMap's inverse details list, which this
            // reference fills.
            References(x => x.HwTerminal).Column("TERMINAL_ID");
            // DIRECTION holds a single character.
            Map(x => x.Direction).Column("DIRECTION").Length(1);
            Map(x => x.CheckDate).Column("CHECK_DATE");
            Map(x => x.DirectionType).Column("DIRECTION_TYPE").Length(10);
            // DirectionEnum is computed from Direction: not persisted.
        }
    }
}
