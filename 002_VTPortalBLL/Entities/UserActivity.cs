/*
 * Wraps a data-layer user activity record so business code can read and change it and then persist
 * it. Every property reads or writes the wrapped record directly, so no separate copy of the
 * values exists, and Save hands that same record to the data layer.
 */
using System;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Binary serialization also walks the wrapped record held in the field, so that record's type
    /// must be serializable too.
    /// </summary>
    [Serializable]
    public class UserActivity
    {
        private DAL.Entities.VtpUserActivity m_VtpUserActivity;

        /// <summary>
        /// No null check here: a null argument makes every later property access and Save throw
        /// NullReferenceException.
        /// </summary>
        public UserActivity(DAL.Entities.VtpUserActivity mVtpUserActivity)
        {
            m_VtpUserActivity = mVtpUserActivity;
        }

        /// <summary>
        /// Read-only here, because the key comes from the stored record.
        /// </summary>
        public int Id
        {
            get { return m_VtpUserActivity.Id; }
        }

        public int UserId
        {
            get { return m_VtpUserActivity.UserId; }
            set { m_VtpUserActivity.UserId = value; }
        }

        public string UserName
        {
            get { return m_VtpUserActivity.UserName; }
            set { m_VtpUserActivity.UserName = value; }
        }

        public int AttemptType
        {
            get { return m_VtpUserActivity.AttemptType; }
            set { m_VtpUserActivity.AttemptType = value; }
        }

        public int Result
        {
            get { return m_VtpUserActivity.Result; }
            set { m_VtpUserActivity.Result = value; }
        }

        public string UserIp
        {
            get { return m_VtpUserActivity.UserIp; }
            set { m_VtpUserActivity.UserIp = value; }
        }

        public string ModDate
        {
            get { return m_VtpUserActivity.ModDate; }
            set { m_VtpUserActivity.ModDate = value; }
        }

        public string ModUserName
        {
            get { return m_VtpUserActivity.ModUserName; }
            set { m_VtpUserActivity.ModUserName = value; }
        }

        /// <summary>
        /// Changes made through the setters reach storage only when this is called.
        /// </summary>
        public void Save()
        {
            DAL.DAO.PortalUserManager.SaveUserActivity(m_VtpUserActivity);
        }
    }
}
