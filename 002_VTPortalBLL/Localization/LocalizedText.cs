/*
 * Declares an empty class whose only member is a parameterless constructor; it holds no state and
 * no behavior.
 */
using System.Resources;
using System.Web;
using VTPortal.BLL.Exceptions;
using NHibernate;
using VTPortal.DAL.Entities;
using NHibernate.Criterion;
using VTPortal.BLL.Entities.Zalrefen.Attendance;


namespace VTPortal.BLL.Localization
{
    public class LocalizedText
    {
        public LocalizedText()
        {
            
        }
    }
}
