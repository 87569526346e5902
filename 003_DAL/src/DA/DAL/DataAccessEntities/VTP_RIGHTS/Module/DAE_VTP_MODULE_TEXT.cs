/*
 * Plain holder for one VTP_MODULE_TEXT row, mapped by DAEVtpModuleTextMap. The ids are decimal to
 * match precision-15 numeric columns, and Text may be null.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpRights.Module
{
    [Serializable]
    public class DAEVtpModuleText
    {
        #region Constructors

        public DAEVtpModuleText()
        {
        }
        #endregion
        #region Properties
        public virtual decimal ModuleTextId { get; set; }

        public virtual decimal LanguageId { get; set; }

        public virtual decimal ModuleId { get; set; }

        public virtual string Text { get; set; }
        #endregion
    }
}
