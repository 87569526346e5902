/*
 * Fluent NHibernate map that binds DAEHwEntryMovement to table HW_ENTRY_MOVEMENT. NHibernate reads
 * the constructor's calls when it builds its configuration.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwEntryMovement;

namespace VTP.DAL.DataAccessMappings.HwEntryMovement
{
    public class DAEHwEntryMovementMap : ClassMap<DAEHwEntryMovement>
	{
        public DAEHwEntryMovementMap()
		{
			Table("HW_ENTRY_MOVEMENT");

			LazyLoad();
            // Assigned() means NHibernate generates no key, so MovementId must be set before
            // saving.
            Id(x => x.MovementId).GeneratedBy.Assigned().Column("MOVEMENT_ID");
			Map(x => x.PackageId).Column("PACKAGE_ID").Not.Nullable().Precision(15);
			Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(15);
			// Length sizes the string columns, for example 8 characters for DAY and 6 for MOVE_IN.
			Map(x => x.Day).Column("DAY").Not.Nullable().Length(8);
			Map(x => x.MoveIn).Column("MOVE_IN").Not.Nullable().Length(6);
			Map(x => x.MoveOut).Column("MOVE_OUT").Not.Nullable().Length(6);
			Map(x => x.Incomplete).Column("INCOMPLETE").Not.Nullable();
			Map(x => x.Absence).Column("ABSENCE").Not.Nullable().Length(6);
		}
	}
}
