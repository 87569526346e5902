using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    /// <summary>
    /// Mapping adatbázis tábla - adatszerkezet összerendelésre az UTK tábla
    /// </summary>
    public class UtkMap : ClassMap<OpusUtk>
    {
        /// <summary>
        /// FluentNHibernate tábla adatszerkezet összerendelés.
        /// Tábla, oszlopok, primary és foreign key megadása
        /// </summary>
        public UtkMap()
        {
            Table("UTK");
            LazyLoad();

            // The key is assigned by the application, not generated. An entity whose UtkKod is a
            // single space counts as unsaved, so a real code must never be " ".
            Id(x => x.UtkKod,
                "UTK_KOD").GeneratedBy.Assigned()
            	.UnsavedValue(" ");
        	
            Map(x => x.Nev, "NEV").Not.Nullable();
            Map(x => x.Cim, "CIM").Not.Nullable();
            Map(x => x.Szamla, "SZAMLA").Not.Nullable();
            Map(x => x.Megjegyzes, "MEGJEGYZES").Not.Nullable();
            Map(x => x.ErvKezd, "ERV_KEZD").Not.Nullable();
            Map(x => x.ErvVege, "ERV_VEGE").Not.Nullable();
            Map(x => x.Tipus, "TIPUS").Not.Nullable();
            Map(x => x.Munkaszam, "MUNKASZAM").Not.Nullable();

            // Inverse means the VtpJogUtk side writes UTK_KOD. Saving a UTK cascades save and
            // update to the list, but never delete.
            HasMany(x => x.VtpJogUtkList).Cascade.SaveUpdate().Inverse().LazyLoad().KeyColumn("UTK_KOD").Generic().AsBag();
        }
    }
}
