/*
 * Maps the DAEAbWebivImportWShedule class onto the AbWebivImportWSchedule table with Fluent
 * NHibernate, pairing each property with a named column. The key comes from a database identity
 * column. The other calls record each column's nullability, text length, and numeric precision and
 * scale.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.AbWebivImport;

namespace VTP.DAL.DataAccessMappings.AbWebivImport
{
	public class DAEAbwebivimportwscheduleMap : ClassMap<DAEAbWebivImportWShedule>
	{
		public DAEAbwebivimportwscheduleMap()
		{
			Table("AbWebivImportWSchedule");
			// Lazy loading lets NHibernate hand out proxies for this class, which requires its
			// public members to be virtual.
			LazyLoad();
			
			// Primary mapping
			Id(x => x.WebivImportWScheduleId).GeneratedBy.Identity().Column("WebivImportWScheduleId");
			
			// Colums mapping
			Map(x => x.PersId).Column("PersId").Not.Nullable().Precision(19);
			Map(x => x.EmplId).Column("EmplId").Not.Nullable().Precision(19);
			Map(x => x.Compid).Column("CompId").Not.Nullable().Precision(19);
			// Length(1) columns such as Deleted, Processed, Calculated, ErrorFlag and CORRECTION
			// each hold a single character.
			Map(x => x.Deleted).Column("Deleted").Not.Nullable().Length(1);
			Map(x => x.Regmonth).Column("RegMonth").Not.Nullable();
			// Columns without Not.Nullable, such as DelMonth, may hold null.
			Map(x => x.Delmonth).Column("DelMonth");
			Map(x => x.Tranid).Column("TranId").Precision(19);
			Map(x => x.Processed).Column("Processed").Not.Nullable().Length(1);
			Map(x => x.DayDate).Column("DayDate").Not.Nullable();
			Map(x => x.DayType).Column("DayType").Not.Nullable().Length(80);
			// Precision 18 with scale 4 allows up to 18 digits, 4 of them after the decimal point,
			// for example 12345678901234.5678.
			Map(x => x.Workhours).Column("WorkHours").Not.Nullable().Precision(18).Scale(4);
			Map(x => x.Wscheduleid).Column("WScheduleId").Precision(19);
			Map(x => x.Calculated).Column("Calculated").Not.Nullable().Length(1);
			Map(x => x.Impcode).Column("ImpCode").Length(80);
			Map(x => x.ImpId).Column("ImpId").Precision(19);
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
		}
	}
}
