/*
 * Wraps an HwMessage row, rejecting null inputs, and maps two numeric flags on it to enums.
 * SendType 0 reads as EMAIL and any other value as MESSAGE. Scheduled 0 reads as OTHER and any
 * other value as SCHEDULED. Both setters write back only 0 or 1. The remaining properties pass
 * straight through to the row, and DisplaySendDate reformats the stored send date.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class Message
    {
        #region Privates
        /// <summary>
        /// A peremeterként megkapott <c>ISession</c> objektumot eltarolja a code Behind modon felhasznalhato modon
        /// </summary>
        private ISession m_session;

        private VTPCultureInfo m_culture;

        private HwMessage m_hwMessage;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the row null, so every property on such an instance throws
        /// NullReferenceException.
        /// </summary>
        public Message()
        {
        }

        /// <summary>
        /// Az objektum új példányának létrehozása
        /// </summary>
        /// <param name="session">Az aktuális session objektum referenciája, amelyet a perzisztencia rétegben létrehoztak</param>
        /// <exception cref="BLLException">Ha session null értéket kap paraméterként</exception>
        public Message(ISession session, VTPCultureInfo culture, HwMessage hwMessage)
        {
            #region Sanity check
            // Rejecting nulls here with BLLException lets every property rely on the row being
            // present.
            if (session == null)
            {
                throw new BLLException("ISession 'session' is null in CTOR parameter!");
            }
            if (hwMessage == null)
            {
                throw new BLLException("VtpJogEgyseg 'hasEgyseg' is null in CTOR parameter!");
            }

            if (culture == null)
            {
                throw new BLLException("VTPCultureInfo 'culture' is null in CTOR parameter!");
            }

            #endregion

            this.m_session = session;
            this.m_hwMessage = hwMessage;
            m_culture = culture;

        }

      
        #endregion Constructors

        #region Properties

        public virtual int MessageId
        {
            get { return m_hwMessage.MessageId; }
        }

        public virtual string EmailAddress
        {
            get
            {
                return this.m_hwMessage.EmailAddress;
            }
            set
            {
                this.m_hwMessage.EmailAddress = value;
            }
        }

        public virtual string EmailSubject
        {
            get
            {
                return this.m_hwMessage.EmailSubject;

            }
            set
            {
                this.m_hwMessage.EmailSubject = value;
            }
        }

        public virtual string EmailMessage
        {
            get
            {
                return this.m_hwMessage.EmailMessage;

            }
            set
            {
                this.m_hwMessage.EmailMessage = value;
            }
        }

        public virtual Enums.MessageSendTpye SendType
        {
            get
            {
                // Example: a stored SendType of 2 reads back as MESSAGE. Writing that enum back
                // through the setter stores 1, so the original 2 is lost.
                if(this.m_hwMessage.SendType ==0)
                {
                    return Enums.MessageSendTpye.EMAIL;
                }
                return Enums.MessageSendTpye.MESSAGE;

            }
            set
            {
                // Only EMAIL maps to 0. Every other enum value is stored as 1.
                if(value== Enums.MessageSendTpye.EMAIL)
                {
                    this.m_hwMessage.SendType = 0;
                }
                else
                {
                    this.m_hwMessage.SendType = 1;
                }

            }
        }

        public virtual Enums.MessageScheduleMode Scheduled
        {
            get
            {
                // Same mapping as SendType: 0 is OTHER and any other stored number is SCHEDULED.
                if (this.m_hwMessage.Scheduled == 0)
                {
                    return Enums.MessageScheduleMode.OTHER;
                }
                return Enums.MessageScheduleMode.SCHEDULED;

            }
            set
            {
                // OTHER is stored as 0 and any other enum value as 1.
                if (value == Enums.MessageScheduleMode.OTHER)
                {
                    this.m_hwMessage.Scheduled = 0;
                }
                else
                {
                    this.m_hwMessage.Scheduled = 1;
                }

            }
        }

        public virtual int MessageType
        {
            get
            {
                return this.m_hwMessage.MessageType;

            }
            set
            {
                this.m_hwMessage.MessageType = value;
            }
        }

        public virtual int SendUserId
        {
            get
            {
                return this.m_hwMessage.SendUserId;

            }
            set
            {
                this.m_hwMessage.SendUserId = value;
            }
        }

        public virtual string SendDate
        {
            get
            {
                return this.m_hwMessage.SendDate;

            }
            set
            {
                this.m_hwMessage.SendDate = value;
            }

        }

        public string DisplaySendDate
        {
            get
            {
                // The string is parsed by Helper.StringToDate. The format string puts literal dots
                // between a four-digit year, a two-digit month and a two-digit day. ToString here
                // uses the thread's current culture, not m_culture.
                DateTime dt = Helper.StringToDate(this.m_hwMessage.SendDate);
                return dt.ToString("yyyy.MM.dd");
            }
        }

        public virtual string SendTime
        {
            get
            {
                return this.m_hwMessage.SendTime;

            }
            set
            {
                this.m_hwMessage.SendTime = value;
            }
        }

        

       
        #endregion Properties


      
       
    }
}
