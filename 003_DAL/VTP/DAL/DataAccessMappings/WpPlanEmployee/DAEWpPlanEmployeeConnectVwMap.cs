/*
 * Maps the database view WP_PLAN_EMPLOYEE_CONNECT_VW onto DAEWpPlanEmployeeConnectVw with Fluent
 * NHibernate. Each row is keyed by pfpl_id and carries the employee's identifiers, an empPlan id
 * with validity bounds, and a tmpPlan id with validity bounds and text.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.WpPlanEmployee;

namespace VTP.DAL.DataAccessMappings.WpPlanEmployee
{
    /// <summary>
    /// Munkavállalói tervforgatókönyv megjelenítése - nézet    
    /// Osztály leirása: DAEWpPlanEmployeeConnectVw
    /// </summary>
    public class DAEWpPlanEmployeeConnectVwMap : ClassMap<DAEWpPlanEmployeeConnectVw>
    {
        public DAEWpPlanEmployeeConnectVwMap()
        {
            Table("WP_PLAN_EMPLOYEE_CONNECT_VW");
            // Lets NHibernate hand out proxies for this class, which requires the entity's public
            // members to be virtual.
            LazyLoad();
            // pfpl_id is the key, so each view row needs a distinct, non-null value for NHibernate
            // to load it as a separate object.
            Id(x => x.PfplId)
              .Column("pfpl_id")
              .Precision(10)
              .Not.Nullable();
            // Unlike the id columns that follow, USER_ID may be null.
            Map(x => x.UserId)
                .Column("USER_ID")
                .Precision(15);
            Map(x => x.AzonK)
                .Column("AZON_K")
                .Precision(19)
                .Not.Nullable();
            Map(x => x.BerAzon)
                .Column("BER_AZON")
                .Precision(10)
                .Not.Nullable();
            Map(x => x.Empname)
                .Column("empName")
                .Length(250)
                .Not.Nullable();
            Map(x => x.Torzssz)
                .Column("TORZSSZ")
                .Length(40);
            Map(x => x.SzerzodesSzama)
                .Column("SzerzodesSzama");
            Map(x => x.Empplanid)
                .Column("empPlanId")
                .Precision(10)
                .Not.Nullable();
            // The validity bounds are mapped as strings of length 8 rather than as date columns.
            Map(x => x.Empplanvalidfrom)
                .Column("empPlanValidFrom")
                .Length(8)
                .Not.Nullable();
            Map(x => x.Empplanvalidto)
                .Column("empPlanValidTo")
                .Length(8)
                .Not.Nullable();
            Map(x => x.Tmpplanid)
                .Column("tmpPlanId")
                .Precision(10)
                .Not.Nullable();
            Map(x => x.Tmpplanvalidfrom)
                .Column("tmpPlanValidFrom")
                .Length(8)
                .Not.Nullable();
            Map(x => x.Tmpplanvalidto)
                .Column("tmpPlanValidTo")
                .Length(8)
                .Not.Nullable();
            Map(x => x.Tmpplantext)
                .Column("tmpPlanText")
                .Length(250)
                .Not.Nullable();
            // Marks the whole mapping read-only, so NHibernate treats these rows as immutable and
            // does not write changes made to loaded objects back to the view.
            ReadOnly();
        }
    }
}
