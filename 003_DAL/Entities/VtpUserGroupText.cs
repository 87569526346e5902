using System;
using VTPortal.DAL.Interfaces;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// The etity for User Groups ext
    /// </summary>
    [Serializable]
    public class VtpUserGroupText : EntityBase, ICultureText
    {
        /// <summary>
        /// Renders as "[id] text". For example id 5 with text "Admin" gives "[5] Admin".
        /// </summary>
        private static readonly String formatString = "[{0}] {1}";
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VtpUserGroupText() 
        {
            m_user_group_text_id = 0;
            // The language and the group start as null. EntityBase.ToString skips these reference
            // fields.
            m_language = null;
            m_user_group = null;
            m_text = string.Empty;
        }

        /// <summary>
        /// Constructor with the ID
        /// </summary>
        public VtpUserGroupText(int user_group_text_id, VtpLanguage language, VtpUserGroup user_group_id, string group_text) : this()
        {
            m_user_group_text_id = user_group_text_id;
            m_language = language;
            m_user_group = user_group_id;
            m_text = group_text;
        }

        /// <summary>
        /// Get/Set for m_user_group_text_id
        /// </summary>
        public virtual int UserGroupTextId
        {
            get { return this.m_user_group_text_id; }
            set { m_user_group_text_id = value; }
        }
        /// <summary>
        /// Get/Set for URder groups text language
        /// </summary>
        public virtual VtpLanguage VtpLanguage
        {
            get { return this.m_language; }
            set { m_language = value; }
        }
        /// <summary>
        /// Get/Set for URder groups text name
        /// </summary>
        public virtual VtpUserGroup VtpUserGroup
        {
            get { return this.m_user_group; }
            set { m_user_group = value; }
        }
        /// <summary>
        /// Get/Set for URder groups text description
        /// </summary>
        public virtual string Text
        {
            get { return this.m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Overridable function to compare two Entites.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            VtpUserGroupText groupText = (VtpUserGroupText)obj;

            // Equality uses only the text id. Language, group and text are ignored, so unsaved
            // instances with id 0 all compare equal.
            return (groupText != null) && this.m_user_group_text_id == groupText.UserGroupTextId;
        }

        /// <summary>
        /// Overridable hash function. 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 1539 * text id, so it agrees with Equals. Id 0 gives 0 and id 3 gives
            // 4617.
            hash = 27 * hash * m_user_group_text_id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// InfoString for the ComboBox
        /// </summary>
        /// <returns></returns>
        public virtual string ToInfoString()
        {
            // A null text is formatted as an empty string, so id 7 with no text gives "[7] ".
            return string.Format(formatString, m_user_group_text_id, this.m_text);
        }

        #region Private fields

        private int m_user_group_text_id;
        private VtpLanguage m_language;
        private VtpUserGroup m_user_group;
        private string m_text;

        #endregion
    }
}
