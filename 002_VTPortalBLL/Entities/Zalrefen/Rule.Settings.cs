using System.Xml.XPath;
using VTPortal.Common.Extensions; 

namespace VTPortal.BLL.Entities.Zalrefen
{
}
