namespace VTPortal.DAL.Entities
{
    using System;
    using System.Collections.Generic;    
    
    /// <summary>
    /// Data Access Entity for table HW_ENTRY_PACKAGE
    /// </summary>
    [Serializable]
    public class HwEntryPackage : EntityBase
    {
        private int m_package_id;
        private IList<HwEntryMovement> m_HW_ENTRY_MOVEMENT;
        private string m_reading_date;
		private string m_reading_time;
		private string m_file_name;
		private int m_processed_rows;
		private int m_failed_rows;
        private int m_saved_rows;

        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the HwEntryPackage class.
        /// </summary>
        public HwEntryPackage() 
        {
            m_package_id = 0;
            // Created here so HwEntryMovementList is never null on a new package; only the setter
            // can later replace it, null included.
            m_HW_ENTRY_MOVEMENT = new List<HwEntryMovement>();
			m_reading_date = string.Empty;
			m_reading_time = string.Empty;
			m_file_name = string.Empty;
			m_processed_rows = 0;
			m_failed_rows = 0;
            m_saved_rows = 0;
        }

        /// <summary>
        /// Non-default constructor.
        /// Initializes a new instance of the HwEntryPackage class.
        /// </summary>
        public HwEntryPackage( int package_id, string reading_date, string reading_time, string file_name, int processed_rows, int failed_rows, int saved_rows )
			: this() 
        {
            // The chained default constructor has already created the empty movement list, so the
            // arguments only overwrite the scalar fields.
            m_package_id = package_id;
			m_reading_date = reading_date;
			m_reading_time = reading_time;
			m_file_name = file_name;
			m_processed_rows = processed_rows;
			m_failed_rows = failed_rows;
            m_saved_rows = saved_rows;
        }

        /// <summary>
        /// PACKAGE_ID [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int PackageId
        { 
            get { return m_package_id; }
            set { m_package_id = value;}
        }
        public virtual IList<HwEntryMovement> HwEntryMovementList
        {
            get { return m_HW_ENTRY_MOVEMENT; }
            set { m_HW_ENTRY_MOVEMENT = value;}
        }
		/// <summary>
        /// READING_DATE [VARCHAR2(10 BYTE) --> NVARCHAR2(10)]
        /// </summary>
        public virtual string ReadingDate
        { 
			get { return m_reading_date; }
			set { m_reading_date = value;}
		}
		/// <summary>
        /// READING_TIME [VARCHAR2(10 BYTE) --> NVARCHAR2(10)]
        /// </summary>
        public virtual string ReadingTime
        { 
			get { return m_reading_time; }
			set { m_reading_time = value;}
		}
		/// <summary>
        /// FILE_NAME [VARCHAR2(255 BYTE) --> NVARCHAR2(255)]
        /// </summary>
        public virtual string FileName
        { 
			get { return m_file_name; }
			set { m_file_name = value;}
		}
		/// <summary>
        /// PROCESSED_ROWS [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int ProcessedRows
        { 
			get { return m_processed_rows; }
			set { m_processed_rows = value;}
		}
		/// <summary>
        /// FAILED_ROWS [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int FailedRows
        { 
			get { return m_failed_rows; }
			set { m_failed_rows = value;}
		}
        /// <summary>
        /// SAVED_ROWS [NUMBER(9,0) --> NUMBER(10,0)]
        /// </summary>
        public virtual int SavedRows
        { 
            get { return m_saved_rows; }
            set { m_saved_rows = value;}
        }

        /// <summary>
        /// Determines whether the specified HwEntryPackage is equal to the current HwEntryPackage.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The same reference is always equal, without comparing any fields.
            if (this == obj)
            {
                return true;
            }

            // Runtime types must match exactly, so an instance of a derived type never equals a
            // plain HwEntryPackage.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            HwEntryPackage next = obj as HwEntryPackage;
            // Identity is the package id alone. Row counts, file name and movements are ignored,
            // and two packages still at id 0 compare equal.
            return next != null
                && this.m_package_id == next.PackageId;
        }

        /// <summary>
        /// Returns a hash code based on the entity's unique combination
        /// </summary>
        public override int GetHashCode()
        {
            
            int hash = 57;
            // Works out to 1539 * id, e.g. id 2 gives 3078, and id 0 always gives 0. Overflow
            // wraps in the default unchecked context. Only the id is used, matching Equals.
            hash = 27 * hash * this.m_package_id.GetHashCode();
            
            return hash;
        }
    }
}
