/*
 * Lets a TordeNor.ExcelColumn value be read as its underlying integer.
 */
namespace VTPortal.BLL.Management
{
    public static class ExcelColumnhelper
    {
        public static int ToInt(this TordeNor.ExcelColumn enumItem)
        {
            return (int)enumItem;
        }
    }
}
