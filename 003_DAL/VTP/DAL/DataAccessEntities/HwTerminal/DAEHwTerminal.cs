/*
 * Holds one terminal record as settable properties; ValidTo and Type are nullable, so a record may
 * lack an end date or a type. Virtual members let a proxy subclass override them.
 */
namespace VTP.DAL.DataAccessEntities.HwTerminal
{
    public class DAEHwTerminal
    {
        public DAEHwTerminal()
        {

        }

        public virtual double TerminalId { get; set; }

        public virtual string TerminalCode { get; set; }

        public virtual string TerminalDescription { get; set; }

        public virtual System.DateTime ValidFrom { get; set; }

        public virtual System.DateTime? ValidTo { get; set; }

        public virtual int? Type { get; set; }

        public virtual int Status { get; set; }

      
    }
}
