/*
 * Maps HwEntryMovement onto HW_ENTRY_MOVEMENT. Each movement belongs to an HwEntryPackage and to
 * an employment through BER_AZON.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwEntryMovementMap : ClassMap<HwEntryMovement>
    {
        public HwEntryMovementMap()
        {
            Table("HW_ENTRY_MOVEMENT");
            LazyLoad();
            Id(x => x.MovementId).GeneratedBy.Native().UnsavedValue(0).Column("MOVEMENT_ID");
            // This reference writes PACKAGE_ID. HwEntryPackageMap's movement list is inverse,
            // although it cascades saves to the movements.
            References(x => x.HwEntryPackage).Column("PACKAGE_ID");
            References(x => x.OpusJogviszonyber).Column("BER_AZON");
            Map(x => x.Day).Column("DAY").Length(8);
            Map(x => x.MoveIn).Column("MOVE_IN").Length(6);
            Map(x => x.MoveOut).Column("MOVE_OUT").Length(6);
            Map(x => x.Absence).Column("ABSENCE").Length(6);
            Map(x => x.Incomplete).Column("INCOMPLETE");
        }
    }
}
