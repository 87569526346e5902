/*
 * Maps HwDelegation onto HW_DELEGATION and ties each row to an OpusEgyseg through UNIT_CODE.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class HwDelegationMap : ClassMap<HwDelegation>
    {
        public HwDelegationMap()
        {
            Table("HW_DELEGATION");
            LazyLoad();
            // The key is generated by identity, so Configurator makes DELEGATION_ID the primary
            // key. An instance with DelegationId 0, the constructor's default, is inserted as new.
            Id(x => x.DelegationId).GeneratedBy.Identity().UnsavedValue(0).Column("DELEGATION_ID");
            // LEGAL_RELATIONSHIP_ID = JOGVISZONYBER.BER_AZON (key of OpusJogviszonyber.HwDelegationList).
            Map(x => x.LegalRelationshipId).Column("LEGAL_RELATIONSHIP_ID");
            // A delegation saved with a null OpusEgyseg stores null in UNIT_CODE.
            References(x => x.OpusEgyseg).Column("UNIT_CODE");
            Map(x => x.ValidFrom).Column("VALID_FROM").Length(8);
            Map(x => x.ValidTo).Column("VALID_TO").Length(8);
            Map(x => x.ModUserId).Column("MOD_USER_ID");
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.ModTime).Column("MOD_TIME").Length(6);
        }
    }
}
