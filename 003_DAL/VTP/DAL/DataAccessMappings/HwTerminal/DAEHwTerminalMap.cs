/*
 * Maps HW_TERMINAL to DAEHwTerminal for Fluent NHibernate with lazy loading and a caller-assigned
 * TerminalId.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.HwTerminal;

namespace VTP.DAL.DataAccessMappings.HwTerminal
{
    public class DAEHwTerminalMap : ClassMap<DAEHwTerminal>
    {
        public DAEHwTerminalMap()
        {
            Table("HW_TERMINAL");
            LazyLoad();

            // With an assigned id, TerminalId must be set before the terminal is saved.
            Id(x => x.TerminalId)
                .GeneratedBy.Assigned()
                .Column("TERMINAL_ID");
            Map(x => x.TerminalCode)
                .Length(30)
                .Not.Nullable()
                .Column("TERMINAL_CODE");
            Map(x => x.TerminalDescription)
                .Length(100)
                .Not.Nullable()
                .Column("TERMINAL_DESCRIPTION");
            Map(x => x.ValidFrom)
                .Not.Nullable()
                .Column("VALID_FROM");
            // VALID_TO and TYPE are the only optional columns; the others are marked not-null.
            Map(x => x.ValidTo)
                .Column("VALID_TO");
            Map(x => x.Type)
                .Precision(10)
                .Column("TYPE");
            Map(x => x.Status)
                .Precision(10)
                .Not.Nullable()
                .Column("STATUS");
        }
    }
}
