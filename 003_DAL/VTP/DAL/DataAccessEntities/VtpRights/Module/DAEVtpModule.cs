/*
 * Holds one module row as a plain object with virtual properties. The empty constructor leaves
 * strings null, the ints and ModuleId at 0, and the nullable doubles null.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.Module
{
    using System;
    
    
    public class DAEVtpModule
    {
        public DAEVtpModule()
        {
        }
        
        public virtual double ModuleId { get; set; }

        public virtual string Description { get; set; }

        public virtual string Classname { get; set; }

        /// <summary>
        /// OrderList and ParentModuleId are nullable, so an unset value reads as null rather than
        /// 0.
        /// </summary>
        public virtual Nullable<double> OrderList { get; set; }

        public virtual Nullable<double> ParentModuleId { get; set; }

        public virtual string Parameter { get; set; }

        public virtual int Rights { get; set; }

        public virtual string Guid { get; set; }

        public virtual string Type { get; set; }

        public virtual int Visible { get; set; }
    }
}
