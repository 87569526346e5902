/*
 * Fluent NHibernate mapping of DAETorzs onto table TORZS, with lazy loading, a database-generated
 * key and length and not-null rules for each column.
 */
namespace VTP.DAL.DataAccessMappings.PyPerson 
{
    using System;
    using VTP.DAL.DataAccessEntities.PyPerson;
    using FluentNHibernate.Mapping;
    
    public class DAETorzsMap : ClassMap<DAETorzs>
    {
        public DAETorzsMap()
        {
            Table("TORZS");
            LazyLoad();
			
			// The database generates AZON_K on insert; UnsavedValue(0) makes an entity whose AzonK
			// is 0 count as not yet saved, so a stored row must never carry 0.
			Id(x => x.AzonK, "AZON_K").GeneratedBy.Identity().UnsavedValue(0).Not.Nullable().Precision(19);

            // Length sets the declared column size and Not.Nullable marks the column NOT NULL; a
            // longer value, such as a 41-character TAJ against its 40, fits the entity but not the
            // declared column.
            Map(x => x.Szemsz, "SZEMSZ").Not.Nullable().Length(1);
            Map(x => x.Taj, "TAJ").Not.Nullable().Length(40);
            Map(x => x.Torzssz, "TORZSSZ").Length(40);
            Map(x => x.Nev, "NEV").Not.Nullable().Length(250);
            Map(x => x.SzulIdo, "SZUL_IDO").Length(8);
            Map(x => x.IgNeme, "IG_NEME").Not.Nullable().Length(1);
            Map(x => x.Cim, "CIM").Not.Nullable().Length(624);
            Map(x => x.Varos, "VAROS").Not.Nullable().Length(250);
            Map(x => x.IrSzam, "IR_SZAM").Not.Nullable().Length(40);
            Map(x => x.AnyjNeve, "ANYJ_NEVE").Length(250);
            Map(x => x.Hazastars, "HAZASTARS").Not.Nullable().Length(1);
            Map(x => x.Utalas, "UTALAS").Not.Nullable().Length(1);
            Map(x => x.Egyedulallo, "EGYEDULALLO").Not.Nullable().Length(1);
            Map(x => x.Foglalt, "FOGLALT").Not.Nullable().Length(1);
            Map(x => x.Mg, "MG").Not.Nullable().Length(1);
            Map(x => x.MgDat, "MG_DAT").Not.Nullable().Length(1);
            Map(x => x.TbSzulHely, "TB_SZUL_HELY").Not.Nullable().Length(1);
            Map(x => x.TbSzulNev, "TB_SZUL_NEV").Not.Nullable().Length(1);
        }
    }
}
