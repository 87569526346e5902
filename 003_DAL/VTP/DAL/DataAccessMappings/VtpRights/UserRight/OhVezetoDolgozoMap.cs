/*
 * Two Fluent NHibernate mappings. The first binds DAEVtpJogEgyseg to VTP_JOG_EGYSEG: a unit code
 * and a user with a date range and a readonly flag. The second binds DAEOhVezetoDolgozo to
 * OH_VEZETO_DOLGOZO with a three-part key. Dates in both tables are required or optional
 * eight-character strings, not date columns.
 */
namespace VTP.DAL.DataAccessMappings.VtpRights.UserRight
{
    using System;
    using FluentNHibernate.Mapping;
    using VTP.DAL.DataAccessEntities;
    using VTP.DAL.DataAccessEntities.VtpRights.UserRight;

    #region DAEVtpJogEgysegMap
    public class DAEVtpJogEgysegMap: ClassMap<DAEVtpJogEgyseg>
    {
        public DAEVtpJogEgysegMap()
        {
            Table("VTP_JOG_EGYSEG");
            LazyLoad();
            // Assigned means the caller must supply JogEgysegId before saving.
            Id(x => x.JogEgysegId).GeneratedBy.Assigned().Column("JOG_EGYSEG_ID");
            Map(x => x.EgysegKod).Column("EGYSEG_KOD").Not.Nullable().Length(10);
            Map(x => x.UserId).Column("USER_ID").Not.Nullable().Precision(15);
            Map(x => x.JogKezd).Column("JOG_KEZD").Not.Nullable().Length(8);
            Map(x => x.JogVege).Column("JOG_VEGE").Not.Nullable().Length(8);
            Map(x => x.Readonly).Column("READONLY").Not.Nullable().Precision(1);
        }
    }
    #endregion

    #region DAEOhVezetoDolgozoMap
    public class DAEOhVezetoDolgozoMap: ClassMap<DAEOhVezetoDolgozo>
    {
        public DAEOhVezetoDolgozoMap()
        {
            Table("OH_VEZETO_DOLGOZO");
            LazyLoad();
            // The key is VezUserId, DolgUserId and ErvKezd together, so the same pair of users can
            // appear once for each distinct ErvKezd. NHibernate needs the entity to override
            // Equals and GetHashCode over these three values.
            CompositeId()
                .KeyProperty(x => x.VezUserId, "VEZ_USER_ID")
                .KeyProperty(x => x.DolgUserId, "DOLG_USER_ID")
                .KeyProperty(x => x.ErvKezd, "ERV_KEZD");
            Map(x => x.VezAzonK).Column("VEZ_AZON_K").Not.Nullable().Precision(10);
            Map(x => x.DolgBerAzon).Column("DOLG_BER_AZON").Not.Nullable().Precision(10);
            Map(x => x.ErvVege).Column("ERV_VEGE").Not.Nullable().Length(8);
            // Unlike the key and the ERV_VEGE column, the modification and DS_AZON columns carry
            // no Not.Nullable and may be null.
            Map(x => x.ModUser).Column("MOD_USER").Precision(10);
            Map(x => x.ModDate).Column("MOD_DATE").Length(8);
            Map(x => x.DsAzon).Column("DS_AZON").Precision(10);
        }
    }
    #endregion
}
