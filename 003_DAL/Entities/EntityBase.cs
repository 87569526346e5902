/*
 * Gives every entity a reflective ToString that lists its instance fields of primitive, enum,
 * string or DateTime type as name:value pairs. Null values are written as null, and a field named
 * m_password is masked as *.
 */
using System;
using System.Reflection;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Az entitások közös ősosstálya, 
    /// azok különböztethetők meg, amelyekkel műveletet hajtunk végre
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        public EntityBase() { }

        public override string ToString()
        {
            string retVal;
            try
            {
                retVal = GetType().ToString() + " [";
                // GetFields with NonPublic | Instance returns the non-public fields declared on
                // the runtime type, but not private fields of its base classes, and their order is
                // not guaranteed. Decimal, object and list fields are skipped, so for AmAsset the
                // purchase price and every link are left out.
                foreach (FieldInfo fi in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    // csak az elsőleges típusok kiírása
                    if (fi.FieldType.IsPrimitive || fi.FieldType.IsEnum ||
                            fi.FieldType.FullName == typeof(System.String).ToString() ||
                            fi.FieldType.FullName == typeof(DateTime).ToString())
                    {
                        // password nem jelenítjük meg...
                        if (fi.Name == "m_password")
                            retVal += fi.Name + ":*; ";
                        else if (fi.GetValue(this) == null)
                            retVal += fi.Name + ":null; ";
                        else
                            retVal += fi.Name + ":" + fi.GetValue(this).ToString() + "; ";
                    }
                }
                retVal += "]";
            }
            catch (Exception)
            {
                // Any exception during reflection, or from a field value's own ToString, discards
                // the partial text and returns just the type name.
                retVal = GetType().ToString();
            }

            return retVal;
        }
    }
}
