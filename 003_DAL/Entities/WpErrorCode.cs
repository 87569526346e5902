/*
 * Persistent error-code entity holding the code, the id of the user who last changed it, and
 * mapped collections of its texts and law-control log values. Every property is a plain virtual
 * get/set with no checks, which lets NHibernate proxy it; the mapping decides how the collections
 * load.
 */
namespace VTPortal.DAL.Entities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    [Serializable]
    public class WpErrorCode : EntityBase
    {
        /// <summary>
        /// Set by persistence; 0 until the row is saved or loaded.
        /// </summary>
        private int m_id;
        private IList<WpErrorCodeText> m_WpErrorCodeTextList;
        private IList<WpLawControlLogValues> m_WpLawControlLogValuesList;
        private string m_error_code;
        private int m_mod_user_id;

        public WpErrorCode()
        {
        }

        /// <summary>
        /// Leaves Id at 0 and both collections null until NHibernate fills them or the caller
        /// assigns them.
        /// </summary>
        public WpErrorCode(string error_code, int mod_user_id)
            : this()
        {
            this.m_error_code = error_code;
            this.m_mod_user_id = mod_user_id;
        }

        public virtual int Id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        public virtual IList<WpErrorCodeText> WpErrorCodeTextList
        {
            get
            {
                return this.m_WpErrorCodeTextList;
            }
            set
            {
                this.m_WpErrorCodeTextList = value;
            }
        }

        public virtual IList<WpLawControlLogValues> WpLawControlLogValuesList
        {
            get
            {
                return this.m_WpLawControlLogValuesList;
            }
            set
            {
                this.m_WpLawControlLogValuesList = value;
            }
        }

        public virtual string ErrorCode
        {
            get
            {
                return this.m_error_code;
            }
            set
            {
                this.m_error_code = value;
            }
        }

        public virtual int ModUserId
        {
            get
            {
                return this.m_mod_user_id;
            }
            set
            {
                this.m_mod_user_id = value;
            }
        }
    }
}
