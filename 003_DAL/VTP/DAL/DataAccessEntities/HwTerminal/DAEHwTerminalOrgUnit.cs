/*
 * Assigns a terminal to an EgysegKod for a validity period. ValidTo is nullable, so a row may
 * carry no end date.
 */
using System;

namespace VTP.DAL.DataAccessEntities.HwTerminal
{
    public class DAEHwTerminalOrgUnit
    {
        public virtual Double TerminalOrgUnitId { get; set; }
        public virtual Double TerminalId { get; set; }
        public virtual String EgysegKod { get; set; }
        public virtual DateTime ValidFrom { get; set; }
        public virtual DateTime? ValidTo { get; set; }
    }
}
