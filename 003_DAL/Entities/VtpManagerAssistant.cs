/*
 * Links a manager and an assistant, holding both their integer ids and, separately, their VtpUser
 * objects, plus a Type string. The constructors set only the two ids, so Manager, Assistant and
 * Type stay null until assigned. Nothing here keeps an id in step with its matching object.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpManagerAssistant : EntityBase
    {
        private int m_manager_id;
        private int m_assistant_id;

        private VtpUser m_manager;
        private VtpUser m_assistant;
        private string m_type;

        public VtpManagerAssistant()
        {
            m_manager_id = 0;
            m_assistant_id = 0;
        }

        public VtpManagerAssistant(int manager_id, int assistant_id)
            : this()
        {
            m_manager_id = manager_id;
            m_assistant_id = assistant_id;
        }

        public virtual int ManagerId
        {
            get
            {
                return m_manager_id;

            }
            set
            {
                m_manager_id = value;
            }
        }

        public virtual int AssistantId
        {
            get
            {
                return m_assistant_id;

            }
            set
            {
                m_assistant_id = value;
            }
        }

        public virtual VtpUser Manager
        {
            get
            {
                return m_manager;

            }
            set
            {
                m_manager = value;
            }
        }

        public virtual VtpUser Assistant
        {
            get
            {
                return m_assistant;

            }
            set
            {
                m_assistant = value;
            }
        }

        public virtual string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Equal only when both ManagerId and AssistantId match on the same runtime type. The
        /// VtpUser objects and Type are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            var castObj = (VtpManagerAssistant)obj;
            return (castObj != null) && (m_manager_id == castObj.ManagerId) && (m_assistant_id == castObj.AssistantId);
        }

        /// <summary>
        /// Uses ManagerId alone, 1539 times it. This stays consistent with Equals because equal
        /// pairs always share a manager. Every link of manager 4, whatever the assistant, hashes to
        /// 6156.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = (27 * hash) * m_manager_id.GetHashCode();
            return hash;
        }
    }
}
