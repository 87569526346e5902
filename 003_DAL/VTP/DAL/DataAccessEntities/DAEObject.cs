using System;

namespace VTP.DAL.DataAccessEntities
{
    /// <summary>
    /// Common base of the DAE entity classes.
    /// </summary>
    [Serializable]
    public abstract class DAEObject
    {
    }
}
