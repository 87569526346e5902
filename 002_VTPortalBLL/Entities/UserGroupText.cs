/*
 * Wraps a VtpUserGroupText record, exposing its text for reading and writing and its language's
 * names read-only; with the parameterless constructor the record stays null, so every property
 * throws until an instance is built from a record.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.DAL;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class UserGroupText
    {
        public UserGroupText()
        {
        }

        public UserGroupText(VtpUserGroupText userGroupText)
        {
            this.m_userGroupText = userGroupText;
        }

        private VtpUserGroupText m_userGroupText;
        public string Text
        {
            get { return this.m_userGroupText.Text; }
            set { this.m_userGroupText.Text = value; }
        }
        public string LanguageName
        {
            get { return this.m_userGroupText.VtpLanguage.LanguageName; }
        }
        public string CultureName
        {
            get { return this.m_userGroupText.VtpLanguage.CultureName; }
        }

        /// <summary>
        /// Returns the wrapped record itself, so edits through it show in Text.
        /// </summary>
        public VtpUserGroupText GetDalUserGroupText()
        {
            return this.m_userGroupText;
        }

    }
}
