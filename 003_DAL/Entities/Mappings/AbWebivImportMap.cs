/*
 * Fluent NHibernate mapping of AbWebivImport onto the AbWebivImport table, with each property
 * bound to a column of the same name except Id, which maps to WebivImportId. Columns marked
 * Not.Nullable are declared NOT NULL when the schema is generated from this map. Amounts, codes,
 * the twelve DivCode columns, months and dates have no length or precision set, so their column
 * types come from the property types.
 */
namespace VTPortal.DAL.Entities.Mappings
{
    using System;
    using FluentNHibernate.Mapping;

    #region AbWebivImportMap

    public class AbwebivimportMap : ClassMap<AbWebivImport>
    {
	    public AbwebivimportMap()
	    {
		    Table("AbWebivImport");
		    // Lazy loading lets NHibernate hand out a proxy of AbWebivImport that fills itself on
		    // first access; that proxy needs the entity's members to be virtual.
		    LazyLoad();
            // Native lets NHibernate pick the database's own key generator; with UnsavedValue "0",
            // an entity whose Id is 0 is treated as new and inserted, while any other Id is
            // treated as already stored.
            Id(x => x.Id).GeneratedBy.Native().Column("WebivImportId").UnsavedValue("0");
            Map(x => x.PersId).Column("PersId").Not.Nullable();
		    Map(x => x.EmplId).Column("EmplId").Not.Nullable();
		    Map(x => x.ImpCode).Column("ImpCode");
		    Map(x => x.ImpId).Column("ImpId");
		    Map(x => x.StartDate).Column("StartDate").Not.Nullable();
		    Map(x => x.EndDate).Column("EndDate").Not.Nullable();
		    Map(x => x.CalcBaseId).Column("CalcBaseId").Not.Nullable();
		    Map(x => x.CalcCode).Column("CalcCode").Not.Nullable();
		    Map(x => x.Amount1).Column("Amount1");
		    Map(x => x.Amount2).Column("Amount2");
		    Map(x => x.Amount3).Column("Amount3");
		    Map(x => x.Amount4).Column("Amount4");
		    Map(x => x.RegMonth).Column("RegMonth");
		    Map(x => x.RefMonth).Column("RefMonth");
		    Map(x => x.Deleted).Column("Deleted").Not.Nullable();
		    Map(x => x.DelMonth).Column("DelMonth");
		    Map(x => x.Calculated).Column("Calculated").Not.Nullable();
		    Map(x => x.Processed).Column("Processed").Not.Nullable();
		    Map(x => x.Code1).Column("Code1");
		    Map(x => x.Code2).Column("Code2");
		    Map(x => x.Code3).Column("Code3");
		    Map(x => x.Code4).Column("Code4");
		    Map(x => x.DivCode01).Column("DivCode01");
		    Map(x => x.DivCode02).Column("DivCode02");
		    Map(x => x.DivCode03).Column("DivCode03");
		    Map(x => x.DivCode04).Column("DivCode04");
		    Map(x => x.DivCode05).Column("DivCode05");
		    Map(x => x.DivCode06).Column("DivCode06");
		    Map(x => x.DivCode07).Column("DivCode07");
		    Map(x => x.DivCode08).Column("DivCode08");
		    Map(x => x.DivCode09).Column("DivCode09");
		    Map(x => x.DivCode10).Column("DivCode10");
		    Map(x => x.DivCode11).Column("DivCode11");
		    Map(x => x.DivCode12).Column("DivCode12");
		    // ErrorFlag is required, while the ErrorMessage column beside it may be null.
		    Map(x => x.ErrorFlag).Column("ErrorFlag").Not.Nullable();
		    Map(x => x.ErrorMessage).Column("ErrorMessage");
		    Map(x => x.CompId).Column("CompId").Not.Nullable();
		    Map(x => x.UserId).Column("UserId");
		    Map(x => x.RegDate).Column("RegDate");
		    Map(x => x.ProcDate).Column("ProcDate");
		    Map(x => x.RegId).Column("RegId");
            Map(x => x.RegTable).Column("RegTable");
            // The header is mapped as a bare id column, not as a reference, so loading a row never
            // joins or loads its header.
            Map(x => x.WebivImportHeaderId).Column("WebivImportHeaderId");
	    }
    }
    #endregion
}
