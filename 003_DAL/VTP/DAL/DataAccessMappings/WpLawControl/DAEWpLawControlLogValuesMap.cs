/*
 * Maps DAEWpLawControlLogValues to WP_LAW_CONTROL_LOG_VALUES, with a database-generated key and
 * required ids and date strings.
 */
namespace VTP.DAL.DataAccessMappings.WpLawControl

{
    using System;
    using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpLawControl;

    public class DAEWpLawControlLogValuesMap : ClassMap<DAEWpLawControlLogValues>{

	public DAEWpLawControlLogValuesMap() {
				Table("WP_LAW_CONTROL_LOG_VALUES");
		LazyLoad();
				// With Identity, the database assigns the key on insert, so NHibernate runs the
				// INSERT as soon as the object is saved in order to read the id back.
				Id(x => x.LawControlLogValuesId).GeneratedBy.Identity().Column("LAW_CONTROL_LOG_VALUES_ID");
		Map(x => x.LawControlLogId).Column("LAW_CONTROL_LOG_ID").Not.Nullable().Precision(10);
		Map(x => x.ErrorCodeId).Column("ERROR_CODE_ID").Not.Nullable().Precision(10);
		Map(x => x.DateFrom).Column("DATE_FROM").Not.Nullable().Length(8);
		Map(x => x.DateTo).Column("DATE_TO").Not.Nullable().Length(8);
		Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);
		// VERSION is mapped as an ordinary nullable column, not as a version mapping, so
		// NHibernate does not use it for optimistic locking.
		Map(x => x.Version).Column("VERSION").Precision(10);
	}
}
}
