/*
 * Maps DAEAbwebivimportwschedulevw onto AbWebivImportWScheduleVW as a read-only, lazily proxied
 * entity. Each row combines person, employee and company ids, a day's date, type and work hours,
 * processing and error flags, and four generic code and amount columns. NHibernate can load and
 * query these rows but does not write changes back to them.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.AbWebivImport;

namespace VTP.DAL.DataAccessMappings.AbWebivImport
{
    public class DAEAbwebivimportwschedulevwMap : ClassMap<DAEAbwebivimportwschedulevw>
    {
        public DAEAbwebivimportwschedulevwMap()
        {
            Table("AbWebivImportWScheduleVW");
            LazyLoad();

            // Native lets the database dialect choose the key strategy, and UnsavedValue(0) means
            // an Id of 0 marks an instance as never saved.
            Id(x => x.Id).GeneratedBy.Native().Column("WebivImportWScheduleId").UnsavedValue(0);
            Map(x => x.Persid).Column("PersId").Not.Nullable().Precision(19);
            Map(x => x.Emplname).Column("EmplName").Length(250);
            Map(x => x.Emplid).Column("EmplId").Not.Nullable().Precision(19);
            Map(x => x.Compid).Column("CompId").Not.Nullable().Precision(19);
            // Length(1) columns such as Deleted, Processed, Calculated, ErrorFlag and CORRECTION
            // each hold a single character.
            Map(x => x.Deleted).Column("Deleted").Not.Nullable().Length(1);
            Map(x => x.Regmonth).Column("RegMonth").Not.Nullable();
            Map(x => x.Delmonth).Column("DelMonth");
            Map(x => x.Tranid).Column("TranId").Precision(19);
            Map(x => x.Processed).Column("Processed").Not.Nullable().Length(1);
            Map(x => x.Daydate).Column("DayDate").Not.Nullable();
            Map(x => x.Daytype).Column("DayType").Not.Nullable().Length(80);
            // Precision 18 with scale 4 describes a decimal(18,4) column: up to 14 digits before
            // the point and 4 after, so 7.5 hours is stored as 7.5000. The four amount columns
            // below use the same size.
            Map(x => x.Workhours).Column("WorkHours").Not.Nullable().Precision(18).Scale(4);
            Map(x => x.Wscheduleid).Column("WScheduleId").Precision(19);
            Map(x => x.Calculated).Column("Calculated").Not.Nullable().Length(1);
            Map(x => x.Impcode).Column("ImpCode").Length(80);
            Map(x => x.SzerzodesSzama).Column("SzerzodesSzama").Length(80);
            Map(x => x.Impid).Column("ImpId").Precision(19);
            Map(x => x.Errorflag).Column("ErrorFlag").Not.Nullable().Length(1);
            Map(x => x.Errormessage).Column("ErrorMessage").Length(250);
            Map(x => x.Userid).Column("UserId").Precision(19);
            Map(x => x.Regdate).Column("RegDate").Not.Nullable();
            Map(x => x.Webivimportheaderid).Column("WebivImportHeaderId").Precision(19);
            Map(x => x.Procdate).Column("ProcDate");
            Map(x => x.Code1).Column("Code1").Length(80);
            Map(x => x.Code2).Column("Code2").Length(80);
            Map(x => x.Code3).Column("Code3").Length(80);
            Map(x => x.Code4).Column("Code4").Length(80);
            Map(x => x.Amount1).Column("Amount1").Precision(18).Scale(4);
            Map(x => x.Amount2).Column("Amount2").Precision(18).Scale(4);
            Map(x => x.Amount3).Column("Amount3").Precision(18).Scale(4);
            Map(x => x.Amount4).Column("Amount4").Precision(18).Scale(4);
            Map(x => x.Correction).Column("CORRECTION").Not.Nullable().Length(1);
            // ReadOnly marks the class as immutable, so dirty checking issues no UPDATE for these
            // entities.
            ReadOnly();
        }
    }
}
