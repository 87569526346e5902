/*
 * Maps DAEWpFramePeriodBalance to table WP_FRAME_PERIOD_BALANCE through FluentNHibernate, with
 * lazy loading and a database-generated identity key. Most columns, covering the period link,
 * validity dates, working-hour and balance figures, creation data and the status and processing
 * markers, are declared not null. The previous-balance link and the deletion date and user are
 * left nullable by default, and the three flag columns are marked nullable explicitly.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpFramePeriod;
using System;
using System.Linq.Expressions;

namespace VTP.DAL.DataAccessMappings.WpFramePeriod
{
    public class DAEWpFramePeriodBalanceMap : ClassMap<DAEWpFramePeriodBalance>
    {
        public DAEWpFramePeriodBalanceMap()
        {
            Table("WP_FRAME_PERIOD_BALANCE");
            LazyLoad();
            // The database assigns the key on insert; UnsavedValue(0) tells NHibernate that an
            // entity whose FrameBalanceId is 0 is new and must be inserted rather than updated.
            Id(x => x.FrameBalanceId).GeneratedBy.Identity().Column("ID").UnsavedValue(0);
            Map(x => x.FramePeriodId).Column("FRAME_PERIOD_ID").Not.Nullable();
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable();
            Map(x => x.ValidFrom).Column("VALID_FROM").Not.Nullable();
            Map(x => x.ValidTo).Column("VALID_TO").Not.Nullable();
            Map(x => x.WorkingHour).Column("WORKING_HOUR").Not.Nullable();
            Map(x => x.Restday).Column("RESTDAY").Not.Nullable();
            Map(x => x.RestdayBalance).Column("RESTDAY_BALANCE").Not.Nullable();
            Map(x => x.Resttime).Column("RESTTIME").Not.Nullable();
            Map(x => x.Paidholiday).Column("PAIDHOLIDAY").Not.Nullable();
            Map(x => x.PaidholidayBalance).Column("PAIDHOLIDAY_BALANCE").Not.Nullable();
            Map(x => x.CarriedBalance).Column("CARRIED_BALANCE").Not.Nullable();
            // The carried-over balance reference is required here, while the previous-balance
            // reference further down may be null.
            Map(x => x.CarriedFrameBalanceId).Column("CARRIED_FRAME_BALANCE_ID").Not.Nullable();
            Map(x => x.TransferedBalance).Column("TRANSFERED_BALANCE").Not.Nullable();
            Map(x => x.CreatedDate).Column("CREATED_DATE").Not.Nullable();
            Map(x => x.CreatedUserId).Column("CREATED_USER_ID").Not.Nullable();
            Map(x => x.Recheck).Column("RECHECK").Not.Nullable();
            Map(x => x.Status).Column("STATUS").Not.Nullable();
            Map(x => x.Transmitted).Column("TRANSMITTED").Not.Nullable();
            Map(x => x.Processed).Column("PROCESSED").Not.Nullable();
            Map(x => x.Correction).Column("CORRECTION").Not.Nullable();
            Map(x => x.CorrectionType).Column("CORRECTION_TYPE").Not.Nullable();
            Map(x => x.Deleted).Column("DELETED").Not.Nullable();
            // From here on the columns accept null, so these properties may be left unset when
            // saving.
            Map(x => x.PrevFrameBalanceId).Column("PREV_FRAME_BALANCE_ID");
            Map(x => x.DeletedDate).Column("DELETED_DATE");
            Map(x => x.DeletedUserId).Column("DELETED_USER_ID");
            Map(x => x.Flags).Column("FLAGS").Nullable();
            Map(x => x.ErrorFlags).Column("ERROR_FLAGS").Nullable();
            Map(x => x.WarningFlags).Column("WARNING_FLAGS").Nullable();
        } // end class DAEWpFramePeriodBalanceMap
    }
}
