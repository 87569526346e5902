/*
 * Holds one row of the AB_WEBIVIMPORT table as a plain NHibernate entity: forty-four private
 * fields, a property over each, and identity based only on Id. The parameterless constructor gives
 * every field a starting value. The full constructor first runs it and then overwrites all
 * forty-four fields from its arguments. Properties only read or write their field and are virtual,
 * so NHibernate can fill the object and override the members in a proxy subclass. Equals and
 * GetHashCode both look only at m_id, so two instances with the same Id count as one entity
 * whatever their other values.
 */
using System;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// This object is a NHibernate mapped table 'AB_WEBIVIMPORT'.
    /// </summary>
    [Serializable]
    public class AbWebivImport:EntityBase
    {
        #region Member Variables

        
        /// <summary>
        /// Key used by Equals and GetHashCode; it starts at 0, so every instance built with the
        /// parameterless constructor is equal to every other such instance and hashes to 0 until Id
        /// is set.
        /// </summary>
        private int m_id;
        private int m_PersId;
        private int m_EmplId;
        /// <summary>
        /// m_ImpCode starts as null while m_CalcCode starts as string.Empty, so code reading
        /// ImpCode on a fresh object must allow for null, but CalcCode can be compared at once.
        /// </summary>
        private string m_ImpCode;
        private int m_ImpId;
        /// <summary>
        /// Start, end, month and registration dates are full DateTime values with a time of day;
        /// nothing here trims them to a day or a month.
        /// </summary>
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private int m_CalcBaseId;
        private string m_CalcCode;
        /// <summary>
        /// The four amounts are doubles starting at 0; a value such as 0.1 is held only
        /// approximately, so sums of these amounts can carry small rounding errors.
        /// </summary>
        private double m_Amount1;
        private double m_Amount2;
        private double m_Amount3;
        private double m_Amount4;
        private DateTime m_RegMonth;
        private DateTime m_RefMonth;
        /// <summary>
        /// m_Deleted, m_Calculated and m_Processed are strings, not booleans, and all start as "0",
        /// so callers have to test them by text comparison.
        /// </summary>
        private string m_Deleted;
        private DateTime m_DelMonth;
        private string m_Calculated;
        private string m_Processed;
        private string m_Code1;
        private string m_Code2;
        private string m_Code3;
        private string m_Code4;
        /// <summary>
        /// Twelve separate string slots from DivCode01 to DivCode12, each null until set; there is
        /// no array or loop over them, so code that handles all of them must name each one.
        /// </summary>
        private string m_DivCode01;
        private string m_DivCode02;
        private string m_DivCode03;
        private string m_DivCode04;
        private string m_DivCode05;
        private string m_DivCode06;
        private string m_DivCode07;
        private string m_DivCode08;
        private string m_DivCode09;
        private string m_DivCode10;
        private string m_DivCode11;
        private string m_DivCode12;
        /// <summary>
        /// m_ErrorFlag starts as string.Empty but m_ErrorMessage starts as null, so the two need
        /// different checks on a new object.
        /// </summary>
        private string m_ErrorFlag;
        private string m_ErrorMessage;
        private int m_CompId;
        private int m_UserId;
        private DateTime m_RegDate;
        private DateTime m_ProcDate;
        /// <summary>
        /// m_RegId and m_RegTable start as 0 and null and are only stored, never read elsewhere in
        /// this class.
        /// </summary>
        private int m_RegId;
        private string m_RegTable;
        private int m_WebivImportHeaderId;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives every field a defined value so a new entity can be used before NHibernate or a
        /// caller fills it in.
        /// </summary>
        public AbWebivImport()
        {

            m_id = 0;
            m_PersId = 0;
            m_EmplId = 0;
            m_ImpCode = null;
            m_ImpId = 0;
            // Each DateTime field reads DateTime.Now on its own, so on one new object StartDate,
            // EndDate, RegMonth and the others can differ by a few ticks, and all hold local time
            // including the time of day.
            m_StartDate = DateTime.Now;
            m_EndDate = DateTime.Now;
            m_CalcBaseId = 0;
            m_CalcCode = string.Empty;
            m_Amount1 = 0;
            m_Amount2 = 0;
            m_Amount3 = 0;
            m_Amount4 = 0;
            m_RegMonth = DateTime.Now;
            m_RefMonth = DateTime.Now;
            m_Deleted = "0";
            m_DelMonth = DateTime.Now;
            m_Calculated = "0";
            m_Processed = "0";
            m_Code1 = null;
            m_Code2 = null;
            m_Code3 = null;
            m_Code4 = null;
            m_DivCode01 = null;
            m_DivCode02 = null;
            m_DivCode03 = null;
            m_DivCode04 = null;
            m_DivCode05 = null;
            m_DivCode06 = null;
            m_DivCode07 = null;
            m_DivCode08 = null;
            m_DivCode09 = null;
            m_DivCode10 = null;
            m_DivCode11 = null;
            m_DivCode12 = null;
            m_ErrorFlag = string.Empty;
            m_ErrorMessage = null;
            // m_CompId is the only int field that starts at 1 rather than 0.
            m_CompId = 1;
            m_UserId = 0;
            m_RegDate = DateTime.Now;
            m_ProcDate = DateTime.Now;
            m_RegId = 0;
            m_RegTable = null;
            m_WebivImportHeaderId = 0;

        }

        /// <summary>
        /// Chains to the parameterless constructor and then assigns all forty-four fields from the
        /// arguments in the same order as the field list, so none of the defaults survive. Strings
        /// may be null and are stored as given, and no argument is checked or converted.
        /// </summary>
        public AbWebivImport(int Id, int PersId, int EmplId, string ImpCode, int ImpId,
            DateTime StartDate,DateTime EndDate, int CalcBaseId, string CalcCode, double Amount1, double Amount2,
            double Amount3, double Amount4, DateTime RegMonth, DateTime RefMonth, string Deleted, DateTime DelMonth,
            string Calculated, string Processed, string Code1, string Code2, string Code3, string Code4,
            string DivCode01, string DivCode02, string DivCode03, string DivCode04, string DivCode05,
            string DivCode06, string DivCode07, string DivCode08, string DivCode09, string DivCode10,
            string DivCode11, string DivCode12, string ErrorFlag, string ErrorMessage, int CompId,
            int UserId, DateTime RegDate, DateTime ProcDate, int RegId, string RegTable, int WebivImportHeaderId

            ) : this()
        {
            m_id = Id;
            m_PersId = PersId;
            m_EmplId = EmplId;
            m_ImpCode = ImpCode;
            m_ImpId = ImpId;
            m_StartDate = StartDate;
            m_EndDate = EndDate;
            m_CalcBaseId = CalcBaseId;
            m_CalcCode = CalcCode;
            m_Amount1 = Amount1;
            m_Amount2 = Amount2;
            m_Amount3 = Amount3;
            m_Amount4 = Amount4;
            m_RegMonth = RegMonth;
            m_RefMonth = RefMonth;
            m_Deleted = Deleted;
            m_DelMonth = DelMonth;
            m_Calculated = Calculated;
            m_Processed = Processed;
            m_Code1 = Code1;
            m_Code2 = Code2;
            m_Code3 = Code3;
            m_Code4 = Code4;
            m_DivCode01 = DivCode01;
            m_DivCode02 = DivCode02;
            m_DivCode03 = DivCode03;
            m_DivCode04 = DivCode04;
            m_DivCode05 = DivCode05;
            m_DivCode06 = DivCode06;
            m_DivCode07 = DivCode07;
            m_DivCode08 = DivCode08;
            m_DivCode09 = DivCode09;
            m_DivCode10 = DivCode10;
            m_DivCode11 = DivCode11;
            m_DivCode12 = DivCode12;
            m_ErrorFlag = ErrorFlag;
            m_ErrorMessage = ErrorMessage;
            m_CompId = CompId;
            m_UserId = UserId;
            m_RegDate = RegDate;
            m_ProcDate = ProcDate;
            m_RegId = RegId;
            m_RegTable = RegTable;
            m_WebivImportHeaderId = WebivImportHeaderId;




        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Virtual, like every property here, so NHibernate can override it in a proxy. Changing Id
        /// changes GetHashCode, so set it before the object is put into a hashed collection.
        /// </summary>
        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual int PersId
        {
            get { return m_PersId; }
            set { m_PersId = value; }
        }

        public virtual int EmplId
        {
            get { return m_EmplId; }
            set { m_EmplId = value; }
        }

        public virtual string ImpCode
        {
            get { return m_ImpCode; }
            set { m_ImpCode = value; }
        }

        public virtual int ImpId
        {
            get { return m_ImpId; }
            set { m_ImpId = value; }
        }

        public virtual DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public virtual DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        public virtual int CalcBaseId
        {
            get { return m_CalcBaseId; }
            set { m_CalcBaseId = value; }
        }

        public virtual string CalcCode
        {
            get { return m_CalcCode; }
            set { m_CalcCode = value; }
        }

        public virtual double Amount1
        {
            get { return m_Amount1; }
            set { m_Amount1 = value; }
        }

        public virtual double Amount2
        {
            get { return m_Amount2; }
            set { m_Amount2 = value; }
        }

        public virtual double Amount3
        {
            get { return m_Amount3; }
            set { m_Amount3 = value; }
        }

        public virtual double Amount4
        {
            get { return m_Amount4; }
            set { m_Amount4 = value; }
        }

        public virtual DateTime RegMonth
        {
            get { return m_RegMonth; }
            set { m_RegMonth = value; }
        }

        public virtual DateTime RefMonth
        {
            get { return m_RefMonth; }
            set { m_RefMonth = value; }
        }

        public virtual string Deleted
        {
            get { return m_Deleted; }
            set { m_Deleted = value; }
        }

        public virtual DateTime DelMonth
        {
            get { return m_DelMonth; }
            set { m_DelMonth = value; }
        }

        public virtual string Calculated
        {
            get { return m_Calculated; }
            set { m_Calculated = value; }
        }

        public virtual string Processed
        {
            get { return m_Processed; }
            set { m_Processed = value; }
        }

        public virtual string Code1
        {
            get { return m_Code1; }
            set { m_Code1 = value; }
        }

        public virtual string Code2
        {
            get { return m_Code2; }
            set { m_Code2 = value; }
        }

        public virtual string Code3
        {
            get { return m_Code3; }
            set { m_Code3 = value; }
        }

        public virtual string Code4
        {
            get { return m_Code4; }
            set { m_Code4 = value; }
        }

        public virtual string DivCode01
        {
            get { return m_DivCode01; }
            set { m_DivCode01 = value; }
        }

        public virtual string DivCode02
        {
            get { return m_DivCode02; }
            set { m_DivCode02 = value; }
        }

        public virtual string DivCode03
        {
            get { return m_DivCode03; }
            set { m_DivCode03 = value; }
        }

        public virtual string DivCode04
        {
            get { return m_DivCode04; }
            set { m_DivCode04 = value; }
        }

        public virtual string DivCode05
        {
            get { return m_DivCode05; }
            set { m_DivCode05 = value; }
        }

        public virtual string DivCode06
        {
            get { return m_DivCode06; }
            set { m_DivCode06 = value; }
        }

        public virtual string DivCode07
        {
            get { return m_DivCode07; }
            set { m_DivCode07 = value; }
        }

        public virtual string DivCode08
        {
            get { return m_DivCode08; }
            set { m_DivCode08 = value; }
        }

        public virtual string DivCode09
        {
            get { return m_DivCode09; }
            set { m_DivCode09 = value; }
        }

        public virtual string DivCode10
        {
            get { return m_DivCode10; }
            set { m_DivCode10 = value; }
        }

        public virtual string DivCode11
        {
            get { return m_DivCode11; }
            set { m_DivCode11 = value; }
        }

        public virtual string DivCode12
        {
            get { return m_DivCode12; }
            set { m_DivCode12 = value; }
        }

        public virtual string ErrorFlag
        {
            get { return m_ErrorFlag; }
            set { m_ErrorFlag = value; }
        }

        public virtual string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        public virtual int CompId
        {
            get { return m_CompId; }
            set { m_CompId = value; }
        }

        public virtual int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        public virtual DateTime RegDate
        {
            get { return m_RegDate; }
            set { m_RegDate = value; }
        }

        public virtual DateTime ProcDate
        {
            get { return m_ProcDate; }
            set { m_ProcDate = value; }
        }

        public virtual int RegId
        {
            get { return m_RegId; }
            set { m_RegId = value; }
        }

        public virtual string RegTable
        {
            get { return m_RegTable; }
            set { m_RegTable = value; }
        }

        /// <summary>
        /// Stores an int only; this class holds no reference to a header object.
        /// </summary>
        public virtual int WebivImportHeaderId
        {
            get { return m_WebivImportHeaderId; }
            set { m_WebivImportHeaderId = value; }
        }

        #endregion

        #region Object member methods

        
        /// <summary>
        /// Returns true for the same reference. Otherwise the other object must be non-null and of
        /// exactly the same runtime type, so an instance of a derived type is never equal, even
        /// with the same Id. After that only Id is compared: two rows with Id 5 and different
        /// amounts are equal.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            AbWebivImport local = (AbWebivImport)obj;
            return
                (local != null) &&
                (this.m_id == local.Id);

        }

        /// <summary>
        /// Multiplies the id by 27 × 57 = 1539, so Id 2 gives 3078 and Id 0 gives 0. It uses only
        /// m_id, as Equals does, so equal instances always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 57;
            result = 27 * result * m_id.GetHashCode();
            return result;
        }

        #endregion

    }
}
