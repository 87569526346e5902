/*
 * Declares one operation that processes a named file with three settings and returns an
 * ImportResultEnum.
 */
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    public interface IImportMovementManager
    {
        ImportResultEnum Process(string fileName, int muszak_idokorlat, bool incompleteEnabled, int double_entry_minutes);
    }
}
