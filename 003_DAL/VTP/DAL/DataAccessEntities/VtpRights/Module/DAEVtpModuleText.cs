/*
 * Holds one module text row; its identifiers, including the language, are doubles, and all members
 * are virtual auto-properties without logic.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.Module
{
    public class DAEVtpModuleText
    {
        public virtual double ModuleTextId
        {
            get;
            set;
        }

        public virtual double LanguageId
        {
            get;
            set;
        }

        public virtual double ModuleId
        {
            get;
            set;
        }

        public virtual string Text
        {
            get;
            set;
        }
    }
}
