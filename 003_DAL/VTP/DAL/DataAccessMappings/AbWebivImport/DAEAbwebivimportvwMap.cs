/*
 * Maps AbWebivImportVW onto DAEAbwebivimportvw with Fluent NHibernate, using one Map call per
 * column. The entity can be lazy-loaded and is marked read-only. The Length, Precision and Scale
 * settings describe column sizes for schema generation and validation and do not change how values
 * are read.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.AbWebivImport;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings.AbWebivImport
{
    public class DAEAbwebivimportvwMap : ClassMap<DAEAbwebivimportvw>
    {
        public DAEAbwebivimportvwMap()
        {
			Table("AbWebivImportVW");
			// LazyLoad lets NHibernate hand out proxies until a property is first read, which
			// requires the entity's members to be virtual.
			LazyLoad();
            // WebivImportId is the identifier. No generator is named here.
            Id(x => x.Webivimportid) .Column("WebivImportId").Not.Nullable().Precision(19);
            Map(x => x.Persid) .Column("PersId").Not.Nullable().Precision(19);
            Map(x => x.Emplid) .Column("EmplId").Not.Nullable().Precision(19);
            Map(x => x.Emplname).Column("EmplName").Length(250);
            Map(x => x.Impcode).Column("ImpCode").Length(80);
            Map(x => x.SzerzodesSzama).Column("SzerzodesSzama").Length(80);
            Map(x => x.Impid) .Column("ImpId").Precision(19);
            Map(x => x.Startdate) .Column("StartDate").Not.Nullable();
            Map(x => x.Enddate) .Column("EndDate").Not.Nullable();
            Map(x => x.Calcbaseid) .Column("CalcBaseId").Not.Nullable().Precision(19);
            Map(x => x.Calccode).Column("CalcCode").Length(291);
            // The Amount columns use precision 18 and scale 4, so they allow up to 14 digits
            // before the decimal point and 4 after, for example 12345.6789.
            Map(x => x.Amount1).Column("Amount1").Precision(18).Scale(4);
            Map(x => x.Amount2).Column("Amount2").Precision(18).Scale(4);
            Map(x => x.Amount3).Column("Amount3").Precision(18).Scale(4);
            Map(x => x.Amount4).Column("Amount4").Precision(18).Scale(4);
            Map(x => x.Regmonth) .Column("RegMonth");
            Map(x => x.Refmonth) .Column("RefMonth");
            // Deleted, Calculated, Processed, ErrorFlag and CORRECTION are single-character
            // columns that cannot be null.
            Map(x => x.Deleted).Column("Deleted").Not.Nullable().Length(1);
            Map(x => x.Delmonth) .Column("DelMonth");
            Map(x => x.Calculated).Column("Calculated").Not.Nullable().Length(1);
            Map(x => x.Processed).Column("Processed").Not.Nullable().Length(1);
            Map(x => x.Code1).Column("Code1").Length(40);
            Map(x => x.Code2).Column("Code2").Length(80);
            Map(x => x.Code3).Column("Code3").Length(80);
            Map(x => x.Code4).Column("Code4").Length(40);
            Map(x => x.Divcode01).Column("DivCode01").Length(250);
            Map(x => x.Divcode02).Column("DivCode02").Length(250);
            Map(x => x.Divcode03).Column("DivCode03").Length(40);
            Map(x => x.Divcode04).Column("DivCode04").Length(250);
            Map(x => x.Divcode05).Column("DivCode05").Length(250);
            Map(x => x.Divcode06).Column("DivCode06").Length(40);
            Map(x => x.Divcode07).Column("DivCode07").Length(40);
            Map(x => x.Divcode08).Column("DivCode08").Length(40);
            Map(x => x.Divcode09).Column("DivCode09").Length(40);
            Map(x => x.Divcode10).Column("DivCode10").Length(40);
            Map(x => x.Divcode11).Column("DivCode11").Length(40);
            Map(x => x.Divcode12).Column("DivCode12").Length(40);
            Map(x => x.Errorflag).Column("ErrorFlag").Not.Nullable().Length(1);
            Map(x => x.Errormessage).Column("ErrorMessage").Length(250);
            Map(x => x.Compid) .Column("CompId").Not.Nullable().Precision(19);
            Map(x => x.Userid) .Column("UserId").Precision(19);
            Map(x => x.Regdate) .Column("RegDate");
            Map(x => x.Procdate) .Column("ProcDate");
            Map(x => x.Regid) .Column("RegId").Precision(19);
            Map(x => x.Regtable).Column("RegTable").Length(80);
            Map(x => x.Webivimportheaderid) .Column("WebivImportHeaderId").Precision(19);
            // CORRECTION is the only column name in upper case here, and the name is passed to the
            // database exactly as written.
            Map(x => x.Correction).Column("CORRECTION").Not.Nullable().Length(1);

			// ReadOnly marks the class immutable, so changes made to loaded instances are not
			// written back with updates.
			ReadOnly();
        }
    }
}
