/*
 * Exposes a VtpPasswordHistory data-layer record through an internal wrapper whose properties read
 * and write the record directly, so every change lands on the record itself. DateStart and DateEnd
 * stay strings exactly as stored.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    internal class PasswordHistory
    {
        VtpPasswordHistory m_VtpPasswordHistory;

        private readonly ISession m_session;

        /// <summary>
        /// Neither argument is checked; a null record makes every property throw on first access.
        /// </summary>
        public PasswordHistory(VtpPasswordHistory mVtpPasswordHistory, ISession mSession)
        {
            m_VtpPasswordHistory = mVtpPasswordHistory;

            m_session = mSession;
        }

        public int PasswordHistoryId
        {
            get { return m_VtpPasswordHistory.PasswordHistoryId; }
        }


        public VtpUser User
        {
            set
            {
                m_VtpPasswordHistory.User = value;
            }
            get { return m_VtpPasswordHistory.User; }
        }

        public string DateStart
        {
            set
            {
                m_VtpPasswordHistory.DateStart = value;
            }
            get { return m_VtpPasswordHistory.DateStart; }
        }

        public string DateEnd
        {
            set
            {
                m_VtpPasswordHistory.DateEnd = value;
            }
            get { return m_VtpPasswordHistory.DateEnd; }
        }

        public string Password
        {
            set
            {
                m_VtpPasswordHistory.Password = value;
            }
            get { return m_VtpPasswordHistory.Password; }
        }
    }
}
