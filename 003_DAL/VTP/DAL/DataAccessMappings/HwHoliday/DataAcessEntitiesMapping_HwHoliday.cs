/*
 * Maps two holiday tables onto their entities for NHibernate through FluentNHibernate, with one
 * class map per table. Each constructor names the table, turns on lazy proxies, then binds the key
 * and each property to its column. A pass row must have its issue columns filled, while its revoke
 * columns may stay null. A holiday row must have its modification columns filled, while its veto
 * columns may stay null.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwHoliday;

namespace VTP.DAL.DataAccessMappings.HwHoliday
{
  public class DAEHwHolidayPassMap : ClassMap<DAEHwHolidayPass>
  {
    public DAEHwHolidayPassMap()
    {
      Table("HW_HOLIDAY_PASS");

      LazyLoad();

      // Assigned means NHibernate creates no key, so PassId must be set before the entity is
      // saved.
      Id(x => x.PassId).GeneratedBy.Assigned().Column("PASS_ID");
      Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(15);
      Map(x => x.IssueUserId).Column("ISSUE_USER_ID").Not.Nullable().Precision(15);
      Map(x => x.IssueDate).Column("ISSUE_DATE").Not.Nullable().Length(8);
      Map(x => x.IssueTime).Column("ISSUE_TIME").Not.Nullable().Length(6);
      // These revoke columns lack Not.Nullable, so a pass that is never revoked leaves them null.
      Map(x => x.RevokeUserId).Column("REVOKE_USER_ID").Precision(15);
      Map(x => x.RevokeDate).Column("REVOKE_DATE").Length(8);
      Map(x => x.RevokeTime).Column("REVOKE_TIME").Length(6);
      Map(x => x.IssueSignedDate).Column("ISSUE_SIGNED_DATE").Length(8);
      Map(x => x.RevokePrintSignDate).Column("REVOKE_PRINT_SIGN_DATE").Length(8);
    }
  }

  public class DAEHwHolidayMap : ClassMap<DAEHwHoliday>
  {
    public DAEHwHolidayMap()
    {
      Table("HW_HOLIDAY");

      LazyLoad();

      // Native leaves key creation to the database's own mechanism, and UnsavedValue(0) makes an
      // entity whose HolidayId is still 0 count as new, so it is inserted rather than updated.
      Id(x => x.HolidayId).GeneratedBy.Native().Column("HOLIDAY_ID").UnsavedValue(0);
      Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
      Map(x => x.Day).Column("DAY").Not.Nullable().Length(8);
      Map(x => x.DayType).Column("DAY_TYPE").Not.Nullable().Length(2);
      Map(x => x.HolidayStatus).Column("HOLIDAY_STATUS").Not.Nullable().Length(3);
      Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
      Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);
      Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable().Length(6);
      Map(x => x.HolidayVetoStatus).Column("HOLIDAY_VETO_STATUS").Not.Nullable().Length(3);
      Map(x => x.HolidayVetoModUser).Column("HOLIDAY_VETO_MOD_USER").Nullable().Precision(15);
      Map(x => x.HolidayVetoModDate).Column("HOLIDAY_VETO_MOD_DATE").Nullable().Length(8);
      Map(x => x.HolidayVetoModTime).Column("HOLIDAY_VETO_MOD_TIME").Nullable().Length(6);
    }
  }
}
