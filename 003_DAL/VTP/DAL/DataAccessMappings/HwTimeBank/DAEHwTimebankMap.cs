/*
 * Tells FluentNHibernate how DAEHwTimebank maps to table HW_TIMEBANK, with one column per property
 * and every mapped column marked non-null.
 */
using System;

using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwTimeBank;

namespace VTP.DAL.DataAccessMappings.HwTimeBank
{
    public class DAEHwTimebankMap : ClassMap<DAEHwTimebank>
    {

        public DAEHwTimebankMap()
        {

            Table("HW_TIMEBANK");
            // Class-level lazy loading lets NHibernate hand back proxies, which requires the
            // entity's public members to be virtual.
            LazyLoad();
            // BALANCE_ID is an identity column, so the database assigns the key on insert and
            // NHibernate reads it back. A value set on a new object before saving is not used.
            Id(x => x.BalanceId).GeneratedBy.Identity().Column("BALANCE_ID");
            Map(x => x.BerAzon).Column("BER_AZON").Not.Nullable().Precision(10);
            // The precision values on this and the other hour columns go into NHibernate's column
            // metadata, which it uses when generating or validating the schema.
            Map(x => x.LegalHours).Column("LEGAL_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.AssignmentHours).Column("ASSIGNMENT_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.WorkingHours).Column("WORKING_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.AbsenceHours).Column("ABSENCE_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.CompensationHours).Column("COMPENSATION_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.CarriedHours).Column("CARRIED_HOURS").Not.Nullable().Precision(53);              
            Map(x => x.Balance).Column("BALANCE").Not.Nullable().Precision(53);              
            Map(x => x.TransferableHours).Column("TRANSFERABLE_HOURS").Not.Nullable().Precision(53);              
            // BalancePeriod, ModDate and ModTime are given lengths of 6, 8 and 6.
            Map(x => x.BalancePeriod).Column("BALANCE_PERIOD").Not.Nullable().Length(6);              
            Map(x => x.Status).Column("STATUS").Not.Nullable().Precision(10);              
            Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);              
            Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable().Length(6);              
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(10);              
            Map(x => x.Deleted).Column("DELETED").Not.Nullable().Precision(10);              
	    }
    }
}
