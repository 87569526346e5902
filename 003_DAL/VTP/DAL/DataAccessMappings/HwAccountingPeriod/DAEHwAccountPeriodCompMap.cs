/*
 * FluentNHibernate mapping of DAEHwAccountPeriodComp onto HW_ACCOUNT_PERIOD_COMP. It maps account
 * balances and limits, the frame period, and the labour relation, along with modification and
 * transmission stamps. Every mapped column except the identity key is declared not null. Lengths
 * and precisions shape column sizes only where NHibernate builds or checks the schema and sizes
 * parameters.
 */
using System;
using VTP.DAL.DataAccessEntities.HwAccountingPeriod;
using FluentNHibernate.Mapping;


namespace VTP.DAL.DataAccessMappings.HwAccountingPeriod
{
    public class DAEHwAccountPeriodCompMap : ClassMap<DAEHwAccountPeriodComp>
    {
        public DAEHwAccountPeriodCompMap()
        {
            Table("HW_ACCOUNT_PERIOD_COMP");

            this.LazyLoad();
            // ACCOUNT_COMP_ID is an identity column, so the database supplies AccountCompId on
            // insert.
            Id(x => x.AccountCompId).GeneratedBy.Identity().Column("ACCOUNT_COMP_ID");
            // Property LabourRealtionId and column LABOUR_REALTION_ID use this spelling; renaming
            // only one side breaks the mapping.
            Map(x => x.LabourRealtionId).Column("LABOUR_REALTION_ID").Not.Nullable().Precision(10);
            Map(x => x.FramePeriodId).Column("FRAME_PERIOD_ID").Not.Nullable().Precision(10);
            Map(x => x.AccountBalanceLimit).Column("ACCOUNT_BALANCE_LIMIT").Not.Nullable().Precision(10);
            Map(x => x.AccountBalance).Column("ACCOUNT_BALANCE").Not.Nullable().Precision(10);
            Map(x => x.AccountBalanceComp).Column("ACCOUNT_BALANCE_COMP").Not.Nullable().Precision(10);
            Map(x => x.AccountOpenWeek).Column("ACCOUNT_OPEN_WEEK").Length(8).Not.Nullable();
            // Each rest-day and work-day amount has precision 53 and is paired with a Jc string
            // column of up to 40 characters.
            Map(x => x.AccountRestday50).Column("ACCOUNT_RESTDAY_50").Not.Nullable().Precision(53);
            Map(x => x.AccountRestday50Jc).Column("ACCOUNT_RESTDAY_50_JC").Not.Nullable().Length(40);
            Map(x => x.AccountRestday100).Column("ACCOUNT_RESTDAY_100").Not.Nullable().Precision(53);
            Map(x => x.AccountRestday100Jc).Column("ACCOUNT_RESTDAY_100_JC").Not.Nullable().Length(40);
            Map(x => x.AccountWorkday50).Column("ACCOUNT_WORKDAY_50").Not.Nullable().Precision(53);
            Map(x => x.AccountWorkday50Jc).Column("ACCOUNT_WORKDAY_50_JC").Not.Nullable().Length(40);
            // The modification and transmission moments are each split into a date string of 8
            // characters and a time string of 6.
            Map(x => x.ModDate).Column("MOD_DATE").Not.Nullable().Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable().Length(6);
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable().Precision(15);
            // Status and Transmitted have precision 1, i.e. single-digit values.
            Map(x => x.Status).Column("STATUS").Not.Nullable().Precision(1);
            Map(x => x.Transmitted).Column("TRANSMITTED").Not.Nullable().Precision(1);
            Map(x => x.TranDate).Column("TRAN_DATE").Length(8).Not.Nullable();
            Map(x => x.TranTime).Column("TRAN_TIME").Length(6).Not.Nullable();
        }
    }
}
