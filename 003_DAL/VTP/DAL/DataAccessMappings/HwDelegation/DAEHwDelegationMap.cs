/*
 * Maps HW_DELEGATION to DAEHwDelegation for Fluent NHibernate with lazy loading; DelegationId
 * comes from a database identity column, and every other column is required.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwDelegation;

namespace VTP.DAL.DataAccessMappings.HwDelegation
{
    /// <summary>
    /// NHibernate-Fluent mappings for HW_DELEGATION table
    /// </summary>
    public class DAEHwDelegationMap : ClassMap<DAEHwDelegation>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DAEHwDelegationMap()
        {
            Table("HW_DELEGATION");
            LazyLoad();

            // Because the id is an identity, it is known only after insert.
            Id(x => x.DelegationId)
                .GeneratedBy.Identity()
                .Column("DELEGATION_ID");

            Map(x => x.LegalRelationshipId)
                .Column("LEGAL_RELATIONSHIP_ID")
                .Not.Nullable()
                .Precision(10);
            Map(x => x.UnitCode)
                .Column("UNIT_CODE")
                .Not.Nullable()
                .Length(10);
            // VALID_FROM and VALID_TO are both eight-character, not-null columns, so every
            // delegation row has both bounds.
            Map(x => x.ValidFrom)
                .Column("VALID_FROM")
                .Not.Nullable()
                .Length(8);
            Map(x => x.ValidTo)
                .Column("VALID_TO")
                .Not.Nullable()
                .Length(8);
            Map(x => x.ModUserId)
                .Column("MOD_USER_ID")
                .Not.Nullable()
                .Precision(10);
            // MOD_DATE and MOD_TIME are 8 and 6 characters long and must be set together with
            // MOD_USER_ID.
            Map(x => x.ModDate)
                .Column("MOD_DATE")
                .Not.Nullable()
                .Length(8);
            Map(x => x.ModTime)
                .Column("MOD_TIME")
                .Not.Nullable()
                .Length(6);
        }
    }
}
