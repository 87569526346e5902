/*
 * Records one setting: its own integer key, the VtpParameter it belongs to, the chosen
 * VtpParameterValues entry, and who changed it and when, with the date and time kept as separate
 * text. All members are plain virtual get/set properties, and Equals and GetHashCode rely on
 * m_settings_id alone.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Entity class for parameter settings
    /// </summary>
    [Serializable]
    public class VtpParameterSettings : EntityBase
    {
        private Int32 m_settings_id;        //identifier-property
        private VtpParameter m_parameter;   //FK
        private Int32 m_mod_user_id;        //Módosító azonosítója
        private String m_mod_date;          //Módosítás dátuma
        private String m_mod_time;          //Módosítás időpontja
        private VtpParameterValues m_parameter_value;    //FK

        public VtpParameterSettings()
        {
            m_settings_id = 0;
            m_parameter = null;
            m_mod_user_id = 0;
            m_mod_date = string.Empty;
            m_mod_time = string.Empty;
            m_parameter_value = null;
        }

        /// <summary>
        /// The parameter order differs from the field order: the value object comes third, before
        /// the user id, date and time, and is stored last. Swapping the two reference arguments
        /// with the Int32 would not compile, but mixing up mod_date and mod_time goes unnoticed
        /// because both are strings.
        /// </summary>
        public VtpParameterSettings( 
            Int32 settings_id,
            VtpParameter parameter_id,
            VtpParameterValues value_id,
            Int32 mod_user_id,
            String mod_date,
            String mod_time)
            : this()
        {

            m_settings_id = settings_id;
            m_parameter = parameter_id;
            m_mod_user_id = mod_user_id;
            m_mod_date = mod_date;
            m_mod_time = mod_time;
            m_parameter_value = value_id;
        }

        public virtual Int32 SettingsId
        {
            get { return m_settings_id; }
            set { m_settings_id = value; }
        }

        public virtual VtpParameter VtpParameter
        {
            get { return m_parameter; }
            set { m_parameter = value; }
        }

        public virtual Int32 ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        public virtual String ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }

        public virtual String ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        public virtual VtpParameterValues VtpParameterValues
        {
            get { return m_parameter_value; }
            set { m_parameter_value = value; }
        }

        public override bool Equals( object obj )
        {
            if( this == obj )
            {
                return true;
            }
            if( ( obj == null ) || ( obj.GetType() != this.GetType() ) )
            {
                return false;
            }

            VtpParameterSettings p = (VtpParameterSettings)obj;

            // Equals uses key
            return ( this.m_settings_id == p.SettingsId );
        }

        /// <summary>
        /// Evaluates to 1539 times the key, so key 10 gives 15390, and two settings that are equal
        /// by key always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * m_settings_id.GetHashCode();
            return hash;
        }
    }
}
