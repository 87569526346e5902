/*
 * Holds one editable row of extended attendance detail: an id, a type code, an absence type, three
 * numeric values, four organisational strings and three state flags. Every property just reads or
 * writes its own field. Nothing here sets the flags, so any code that edits the row must set
 * Modified, IsNew or IsDelete itself. Partition joins the four organisational strings into one
 * key.
 */
using System;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    public class AttendanceExtendedDetailsRow
    {
        private int m_id;
        private int m_type;
        private string m_absenceType;
        private double m_value1;
        private double m_value2;
        private double m_value3;
        /// <summary>
        /// These three flags are independent: no setter in the class changes them, and none rules
        /// out another, so a row can be both new and marked for deletion.
        /// </summary>
        private bool m_modified;
        private bool m_isNew;
        private bool m_isDelete;
        private string m_costCenter;
        private string m_plant;
        private string m_unit;
        private string m_utk;
        private string m_idDisplay = "";

        /// <summary>
        /// Numbers start at zero, flags at false, and the strings at null.
        /// </summary>
        public AttendanceExtendedDetailsRow()
        { }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public virtual bool IsNew
        {
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        public virtual bool IsDelete
        {
            get { return m_isDelete; }
            set { m_isDelete = value; }
        }

        public virtual bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        public int Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        public virtual string AbsenceType
        {
            get { return m_absenceType; }
            set { m_absenceType = value; }
        }

        public double Value1
        {
            get { return m_value1; }
            set { m_value1 = value; }
        }

        public double Value3
        {
            get { return m_value3; }
            set { m_value3 = value; }
        }

        public double Value2
        {
            get { return m_value2; }
            set { m_value2 = value; }
        }

        public string CostCenter
        {
            get { return m_costCenter; }
            set { m_costCenter = value; }
        }

        public string Utk
        {
            get { return m_utk; }
            set { m_utk = value; }
        }
        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }
        public string Plant
        {
            get { return m_plant; }
            set { m_plant = value; }
        }

        /// <summary>
        /// Joins Unit, CostCenter, Utk and Plant in that order with '|' between them, and a null
        /// part becomes empty. For example, Unit "A", CostCenter "B", Utk null and Plant "D" give
        /// "A|B||D". Rows whose four strings are equal get the same key.
        /// </summary>
        public virtual string Partition { get { return this.Unit + "|" + this.CostCenter + "|" + this.Utk + "|" + this.Plant; } }
    }
}
