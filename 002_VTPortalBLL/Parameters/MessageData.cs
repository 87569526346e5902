/*
 * Carries a message text and its recipient type as a parameter object; the text starts as an empty
 * string and the recipient type as NoChange until set.
 */
using VTPortal.DAL.Entities;
using VTPortal.BLL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Parameters
{
    public class MessageData
    {
        private string m_text = "";
        private MessageRecepientTypeEnum m_recepientType = MessageRecepientTypeEnum.NoChange;

        public MessageData()
        {
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        public MessageRecepientTypeEnum RecepientType
        {
            get { return m_recepientType; }
            set { m_recepientType = value; }
        }

    }
}
