/*
 * Maps OpusMunkaszam to the MUNKASZAM table with lazy proxies, a key the application assigns,
 * thirteen non-nullable columns and a cascaded one-to-many collection of VtpJogMunkaszam rows.
 */
using System;
using System.Linq;
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    /// <summary>
    /// MunkaszamMap class:
    /// Class for loading and mapping the informations of Munkaszam from database.
    /// </summary>
    public class MunkaszamMap : ClassMap<OpusMunkaszam>
    {
        public MunkaszamMap()
        {
            Table("MUNKASZAM");
            LazyLoad();

            // Assigned means NHibernate generates no key, so MunkaszamName must be set before the
            // entity is saved.
            Id(x => x.MunkaszamName).GeneratedBy.Assigned().Column("MUNKASZAM");
            Map(x => x.Nev).Column("NEV").Not.Nullable();
            Map(x => x.ErvKezd).Column("ERV_KEZD").Not.Nullable();
            Map(x => x.ErvVege).Column("ERV_VEGE").Not.Nullable();
            Map(x => x.EgysegSzur).Column("EGYSEG_SZUR").Not.Nullable();
            Map(x => x.FokonyvSzla).Column("FOKONYV_SZLA").Not.Nullable();
            Map(x => x.Torolt).Column("TOROLT").Not.Nullable();
            Map(x => x.Mg).Column("MG").Not.Nullable();
            Map(x => x.MgDat).Column("MG_DAT").Not.Nullable();
            Map(x => x.Targyho).Column("TARGYHO").Not.Nullable();
            Map(x => x.MgTor).Column("MG_TOR").Not.Nullable();
            Map(x => x.TorDat).Column("TOR_DAT").Not.Nullable();
            Map(x => x.TorHo).Column("TOR_HO").Not.Nullable();
            Map(x => x.Sorszam).Column("SORSZAM").Not.Nullable();
            // Inverse leaves the MUNKASZAM foreign key to the VtpJogMunkaszam side, so each child
            // must point at its parent. AllDeleteOrphan cascades saves and deletes, and it also
            // deletes a child once that child is removed from the bag.
            HasMany<VtpJogMunkaszam>(x => x.VtpJogMunkaszamList).Inverse().KeyColumn("MUNKASZAM").AsBag().LazyLoad().Generic().Cascade.AllDeleteOrphan();
        }
    }
}
