/*
 * Holds one record of table VTP_VERSION: a numeric id, a version string, an added-date string and
 * a description. ToInfoString gives a one-line text of the id and version. A new instance starts
 * with version "0" and, as its added date, the current time formatted by Helper.DateToString.
 */
using System;

using VTPortal.DAL;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// Object representation for table VTP_VERSION.
	/// </summary>
	
    [Serializable]
	public class VtpVersion : EntityBase
	{
        /// <summary>
        /// These column-name constants have values that match the property names VersionID,
        /// Version, AddedDate and Description.
        /// </summary>
        public const string COLUMN_VTP_VERSION_VERSION_ID = "VersionID";
        public const string COLUMN_VTP_VERSION_VERSION = "Version";
        public const string COLUMN_VTP_VERSION_ADDED_DATE = "AddedDate";
        public const string COLUMN_VTP_VERSION_DESCRIPTION = "Description";

        private int m_version_id;
		private string m_version;
		private string m_added_date;
		private string m_description;

        /// <summary>
        /// Default constructor
        /// </summary>
        public VtpVersion()
		{
			m_version_id = 0;
			m_version = "0";
			// The date is stamped when the object is built, not when it is stored, so it reflects
			// construction time.
			m_added_date = Helper.DateToString(DateTime.Now);
			m_description = " ";
		}

        /// <summary>
        /// Minimal constructor.
        /// </summary>
        public VtpVersion(Int32 version_id) : this()
        {
            // this() has already set these defaults and the lines below set them again, so
            // Helper.DateToString runs twice and the later timestamp is kept.
            m_version_id = version_id;
            m_version = "0";
            m_added_date = Helper.DateToString(DateTime.Now);
            m_description = " ";
        }
        #region Properties
				
				
		/// <summary>
		/// Verzió azonosító
		/// </summary>
		public virtual int VersionID
		{
			get { return m_version_id; }
			set { m_version_id = value; }
		}
				/// <summary>
		/// Verziószám
		/// </summary>
		public virtual string Version
		{
			get { return m_version; }
			set { m_version = value; }
		}
				/// <summary>
		/// Feltöltés dátuma
		/// </summary>
		public virtual string AddedDate
		{
			get { return m_added_date; }
			set { m_added_date = value; }
		}
				/// <summary>
		/// Leírás
		/// </summary>
		public virtual string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
		#endregion

        #region Base identifier and ToString implementation

        /// <summary>
        /// Return the string representation of the object.
        /// </summary>
        public virtual string ToInfoString()
        {
            // With id 3 and version "1.2", this returns "VTP_VERSION - Id: 3| Version: 1.2".
            return String.Format(formatString, m_version_id, m_version);
        }

        /// <summary>
        /// Object description
        /// </summary>
        private static readonly string formatString = "VTP_VERSION - Id: {0}| Version: {1}";
        #endregion
    }
}
