/*
 * Holds one imported work-schedule row as a plain data object: id, person, employee and company
 * keys, a day with its type and work hours, flag strings, error text, registration and processing
 * dates, and four code/amount pairs. Every property is a virtual getter and setter over its own
 * field with no checks, so any value, including null strings, is stored as given. The constructor
 * supplies the defaults. Equality and hashing depend only on the Id field, so an instance's
 * identity is whatever value was last assigned to Id.
 */
using System;

namespace VTPortal.DAL.Entities
{

    [Serializable]
    public class AbWebivImportWSchedule : EntityBase
    {
        #region Private Members

        private int m_id;
        private int m_PersId;
        private int m_EmplId;
        private int m_CompId;
        /// <summary>
        /// Deleted, Processed, Calculated and DayType are kept as strings, and the constructor
        /// starts each of them at "0".
        /// </summary>
        private string m_Deleted;
        private DateTime m_RegMonth;
        private DateTime m_DelMonth;
        /// <summary>
        /// The constructor does not set TranId, so it starts at the int default of 0.
        /// </summary>
        private int m_TranId;
        private string m_Processed;
        private DateTime m_DayDate;
        private string m_DayType;
        private double m_WorkHours;
        private int m_WScheduleId;
        private string m_Calculated;
        private string m_ImpCode;
        private int m_ImpId;
        /// <summary>
        /// ErrorFlag starts as String.Empty while ErrorMessage starts null, so code reading the two
        /// sees different "nothing" values.
        /// </summary>
        private string m_ErrorFlag;
        private string m_ErrorMessage;
        private int m_UserId;
        private DateTime m_RegDate;
        private int m_WebivImportHeaderId;
        private DateTime m_ProcDate;
        private string m_Code1;
        private string m_Code2;
        private string m_Code3;
        private string m_Code4;
        private double m_Amount1;
        private double m_Amount2;
        private double m_Amount3;
        private double m_Amount4;
        /// <summary>
        /// No line here assigns this field, so NeedToSave is false until a caller sets it.
        /// </summary>
        private bool m_needToSave;

        #endregion

        #region Public Members

        /// <summary>
        /// Sets the defaults for a new row: numeric keys, hours and amounts 0, CompId 1, flag
        /// strings "0", ErrorFlag empty, and ImpCode, codes and ErrorMessage null. Each of the five
        /// date fields reads DateTime.Now separately, so they hold the local construction time, not
        /// source data, and can differ by a few ticks.
        /// </summary>
        public AbWebivImportWSchedule()
        {
            m_id = 0;
            m_PersId = 0;
            m_EmplId = 0;
            m_ImpCode = null;
            m_ImpId = 0;
            m_RegMonth = DateTime.Now;
            m_Deleted = "0";
            m_DelMonth = DateTime.Now;
            m_Calculated = "0";
            m_Processed = "0";
            m_DayDate = DateTime.Now;
            m_DayType = "0";
            m_WorkHours = 0;
            m_WScheduleId = 0;
            m_ErrorFlag = String.Empty;
            m_ErrorMessage = null;
            // CompId is the only key that defaults to 1 rather than 0.
            m_CompId = 1;
            m_UserId = 0;
            m_RegDate = DateTime.Now;
            m_ProcDate = DateTime.Now;
            m_WebivImportHeaderId = 0;
            m_Code1 = null;
            m_Code2 = null;
            m_Code3 = null;
            m_Code4 = null;
            m_Amount1 = 0;
            m_Amount2 = 0;
            m_Amount3 = 0;
            m_Amount4 = 0;
        }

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
        public virtual int CompId
        {
            get { return m_CompId; }
            set { m_CompId = value; }
        }
        public virtual string Deleted
        {
            get { return m_Deleted; }
            set { m_Deleted = value; }
        }
        public virtual DateTime RegMonth
        {
            get { return m_RegMonth; }
            set { m_RegMonth = value; }
        }
        public virtual DateTime DelMonth
        {
            get { return m_DelMonth; }
            set { m_DelMonth = value; }
        }
        public virtual int TranId
        {
            get { return m_TranId; }
            set { m_TranId = value; }
        }
        public virtual string Processed
        {
            get { return m_Processed; }
            set { m_Processed = value; }
        }
        public virtual DateTime DayDate
        {
            get { return m_DayDate; }
            set { m_DayDate = value; }
        }
        public virtual string DayType
        {
            get { return m_DayType; }
            set { m_DayType = value; }
        }
        public virtual double WorkHours
        {
            get { return m_WorkHours; }
            set { m_WorkHours = value; }
        }
        public virtual int WScheduleId
        {
            get { return m_WScheduleId; }
            set { m_WScheduleId = value; }
        }
        public virtual string Calculated
        {
            get { return m_Calculated; }
            set { m_Calculated = value; }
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
        public virtual int WebivImportHeaderId
        {
            get { return m_WebivImportHeaderId; }
            set { m_WebivImportHeaderId = value; }
        }
        public virtual DateTime ProcDate
        {
            get { return m_ProcDate; }
            set { m_ProcDate = value; }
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
        public virtual bool NeedToSave
        {
            get { return m_needToSave; }
            set { m_needToSave = value; }
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // A same-reference call returns true at once. Otherwise the runtime types must match
            // exactly, so an instance never equals an instance of a subclass.
            if (this == obj) return true;
            if (obj == null || (obj.GetType() != this.GetType()))
                return false;

            AbWebivImportWSchedule castObj = (AbWebivImportWSchedule)obj;
            // Only Id is compared, and every other field is ignored. Two new instances both keep
            // Id 0, so they compare equal until one of them is given a different Id.
            return (castObj != null) && (this.m_id == castObj.Id);
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // Int32's hash is the value itself, so this gives 27 * 57 * Id = 1539 * Id. Id 3 gives
            // 4617 and Id 0 gives 0. Large Ids wrap under C#'s default unchecked arithmetic. Equal
            // Ids always give equal hashes, which matches Equals. Changing Id changes the hash, so
            // an instance whose Id is reassigned while it sits in a hash-based collection can no
            // longer be found there.
            hash = 27 * hash * this.m_id.GetHashCode();

            return hash;
        }

        #endregion
    }
}
