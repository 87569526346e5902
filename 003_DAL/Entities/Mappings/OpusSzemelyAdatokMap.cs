/*
 * Maps SZEMELY_ADATOK rows to OpusSzemelyAdatok and links each one to its TORZS employee through
 * AZON_K.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusSzemelyAdatokMap : ClassMap<OpusSzemelyAdatok>
    {
        public OpusSzemelyAdatokMap()
        {
            Table("SZEMELY_ADATOK");
            LazyLoad();
            // No single key column: a person's data item (group, code) from a start date.
            CompositeId()
                .KeyProperty(x => x.AzonK, "AZON_K")
                .KeyProperty(x => x.AdatCsoport, "ADAT_CSOPORT")
                .KeyProperty(x => x.AdatKod, "ADAT_KOD")
                .KeyProperty(x => x.Kezdet, "KEZDET");
            // AZON_K is already written by the key property AzonK, so this reference is marked
            // neither insertable nor updatable, since NHibernate would otherwise see the column
            // mapped twice. Set AzonK, not OpusTorzs, to choose the employee.
            References(x => x.OpusTorzs).Column("AZON_K").Not.Insert().Not.Update();
            Map(x => x.Vege).Column("VEGE");
            Map(x => x.OkmSzama).Column("OKM_SZAMA");
            Map(x => x.Megjegyzes).Column("MEGJEGYZES");
            // No Where filter is mapped on TOROLT, so queries return these rows unless they test
            // the column themselves.
            Map(x => x.Torolt).Column("TOROLT");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.Targyho).Column("TARGYHO");
            Map(x => x.TorHo).Column("TOR_HO");
            Map(x => x.MgTor).Column("MG_TOR");
            Map(x => x.TorDat).Column("TOR_DAT");
        }
    }
}
