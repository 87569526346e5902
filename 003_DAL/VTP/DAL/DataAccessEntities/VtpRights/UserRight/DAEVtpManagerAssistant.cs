/*
 * Holds one row pairing a manager id with an assistant id, plus a Type string. Equality and
 * hashing use only the two ids, so entries that differ only in Type are treated as the same.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
    /// <summary>
    /// VTP_MANAGER_ASSISTANT tábla mapping osztálya 
    /// </summary>
    public class DAEVtpManagerAssistant
    {
        public virtual double ManagerId { get; set; }

        public virtual double AssistantId { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// VTP_MANAGER_ASSISTANT comparison.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            DAEVtpManagerAssistant compare = obj as DAEVtpManagerAssistant;
            if (compare == null)
            {
                return false;
            }
            // The ids are doubles compared with ==, so they must match exactly. Type is not part
            // of the comparison.
            if (ManagerId == compare.ManagerId && AssistantId == compare.AssistantId)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash follows Equals: the type hash, then ManagerId, then AssistantId, each step
            // multiplied by 397 and XORed.
            int result = GetType().GetHashCode();
            result = (result * 397) ^ ManagerId.GetHashCode();
            result = (result * 397) ^ AssistantId.GetHashCode();
            return result;
        }
    }
}
