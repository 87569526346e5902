/*
 * Maps HwTimebank onto HW_TIMEBANK so that NHibernate can load and save one balance row per
 * BALANCE_ID, with the employment it belongs to reached through BER_AZON. LazyLoad lets NHibernate
 * hand out proxies, so the entity's members must stay virtual.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwTimebankMap : ClassMap<HwTimebank>
    {
        public HwTimebankMap()
        {
            Table("HW_TIMEBANK");
            LazyLoad();
            // With Identity the database assigns BALANCE_ID on insert, so NHibernate sends the
            // INSERT as soon as the object is saved. A BalanceId of 0 marks the object as not yet
            // saved.
            Id(x => x.BalanceId).GeneratedBy.Identity().UnsavedValue(0).Column("BALANCE_ID");
            // No scalar property maps BER_AZON, so this reference is what writes the column: set
            // OpusJogviszonyber before saving, or the row is stored with a null BER_AZON.
            References(x => x.OpusJogviszonyber).Column("BER_AZON");
            Map(x => x.LegalHours).Column("LEGAL_HOURS");
            Map(x => x.AssignmentHours).Column("ASSIGNMENT_HOURS");
            Map(x => x.WorkingHours).Column("WORKING_HOURS");
            Map(x => x.AbsenceHours).Column("ABSENCE_HOURS");
            Map(x => x.CompensationHours).Column("COMPENSATION_HOURS");
            Map(x => x.CarriedHours).Column("CARRIED_HOURS");
            Map(x => x.Balance).Column("BALANCE");
            Map(x => x.TransferableHours).Column("TRANSFERABLE_HOURS");
            Map(x => x.BalancePeriod).Column("BALANCE_PERIOD").Length(6);
            Map(x => x.Status).Column("STATUS");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.Deleted).Column("DELETED");
        }
    }
}
