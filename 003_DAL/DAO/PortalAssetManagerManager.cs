/*
 * Declares an empty abstract base class with no members or behavior.
 */
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    public abstract class PortalAssetManagerManager
    {
    }
}
