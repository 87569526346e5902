/*
 * Maps HwAccountComp onto HW_ACCOUNT_PERIOD_COMP and ties each row to an OpusJogviszonyber through
 * a reference. The namespace of this map starts with VTPortal, so Configurator adds it before the
 * maps whose namespace starts with VTP.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    /// <summary>
    /// HwAccountComp is the row of HW_ACCOUNT_PERIOD_COMP (same columns as DAEHwAccountPeriodCompMap).
    /// </summary>
    public class HwAccountCompMap : ClassMap<HwAccountComp>
    {
        public HwAccountCompMap()
        {
            Table("HW_ACCOUNT_PERIOD_COMP");
            LazyLoad();
            // The key is generated by identity, so Configurator makes ACCOUNT_COMP_ID the table's
            // primary key and leaves the other columns nullable. An Id of 0 marks a row that has
            // not been saved.
            Id(x => x.Id).GeneratedBy.Identity().UnsavedValue(0).Column("ACCOUNT_COMP_ID");
            // The column name is used exactly as spelled. Configurator's conventions set every
            // foreign key to none, so this reference creates no constraint in the schema.
            References(x => x.OpusJogviszonyber).Column("LABOUR_REALTION_ID");
            Map(x => x.FramePeriodId).Column("FRAME_PERIOD_ID");
            Map(x => x.AccountBalanceLimit).Column("ACCOUNT_BALANCE_LIMIT");
            Map(x => x.AccountBalance).Column("ACCOUNT_BALANCE");
            Map(x => x.AccountBalanceComp).Column("ACCOUNT_BALANCE_COMP");
            Map(x => x.AccountOpenWeek).Column("ACCOUNT_OPEN_WEEK").Length(8);
            Map(x => x.AccountRestDay50).Column("ACCOUNT_RESTDAY_50");
            Map(x => x.AccountRestDay50JC).Column("ACCOUNT_RESTDAY_50_JC").Length(40);
            Map(x => x.AccountRestDay100).Column("ACCOUNT_RESTDAY_100");
            Map(x => x.AccountRestDay100JC).Column("ACCOUNT_RESTDAY_100_JC").Length(40);
            Map(x => x.AccountWorkDay50).Column("ACCOUNT_WORKDAY_50");
            Map(x => x.AccountWorkDay50JC).Column("ACCOUNT_WORKDAY_50_JC").Length(40);
            Map(x => x.Transmitted).Column("TRANSMITTED");
            // TRAN_DATE and TRAN_TIME are sized like the MOD_DATE and MOD_TIME columns, which
            // HwDelegation documents as yyyyMMdd and HHmmss strings.
            Map(x => x.TranDate).Column("TRAN_DATE").Length(8);
            Map(x => x.TranTime).Column("TRAN_TIME").Length(6);
            Map(x => x.Status).Column("STATUS");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
        }
    }
}
