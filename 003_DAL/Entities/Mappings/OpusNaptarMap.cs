/*
 * Maps OpusNaptar onto NAPTAR, one row per DATUM of 8 characters, with EV and a 2-character
 * JELLEG.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusNaptarMap : ClassMap<OpusNaptar>
    {
        public OpusNaptarMap()
        {
            Table("NAPTAR");
            LazyLoad();
            // Assigned: the caller supplies DATUM, and NHibernate generates nothing.
            Id(x => x.Datum).GeneratedBy.Assigned().Column("DATUM").Length(8);
            Map(x => x.Ev).Column("EV");
            Map(x => x.Jelleg).Column("JELLEG").Length(2);
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            // NapJellege and DayType are computed from Jelleg: not persisted.
        }
    }
}
