/*
 * Plain holder for one VTP_CHAT_MESSAGE row, mapped by DAEVtpChatMessageMap. MessageId is filled
 * by the database on insert, and Time is kept as a string rather than a date.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpSystem
{
    [Serializable]
    public class DAEVtpChatMessage : DAEObject
    {
        #region Properties
        public virtual long MessageId { get; set; }

        public virtual int SenderId { get; set; }

        public virtual int RecieverId { get; set; }

        public virtual byte Type { get; set; }
        
        public virtual string Message { get; set; }
        
        public virtual string Time { get; set; }
        #endregion
    }
}
