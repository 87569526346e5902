/*
 * Maps OpusUzem onto UZEM with an assigned string key. The caller must set UzemKod before saving,
 * and a key of a single space counts as unsaved.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class UzemMap : ClassMap<OpusUzem>
    {
        public UzemMap()
        {
            Table("UZEM");
            LazyLoad();
            
            Id(x => x.UzemKod).GeneratedBy.Assigned().UnsavedValue(" ").Column("UZEM_KOD");
            Map(x => x.Nev).Column("NEV").Not.Nullable();
            Map(x => x.Cim).Column("CIM").Not.Nullable();
            Map(x => x.Szamla).Column("SZAMLA").Not.Nullable();
            Map(x => x.Megjegyzes).Column("MEGJEGYZES").Not.Nullable();
            Map(x => x.ErvKezd).Column("ERV_KEZD").Not.Nullable();
            Map(x => x.ErvVege).Column("ERV_VEGE").Not.Nullable();
            Map(x => x.Tipus).Column("Tipus").Not.Nullable();

            // This collection loads together with each row. Inverse leaves UZEM_KOD to be written
            // from the child side, so adding an item to this bag alone does not set it.
            HasMany(x => x.VtpJogUzemList).KeyColumn("UZEM_KOD").Not.LazyLoad().Inverse().Generic().AsBag();
        }
    }
}
