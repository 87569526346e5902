/*
 * Records one print of an absence-request form (HwHolidayPass): who printed it, and the print date
 * and time as strings. Equality and hashing use only PrintId.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwHolidayPassPrint : EntityBase
    {
        private int m_print_id;
        private HwHolidayPass m_pass;
        private int m_print_user_id;
        private string m_print_date;
        private string m_print_time;

        /// <summary>
        /// Starts with no linked pass, so HwHolidayPass stays null until set.
        /// </summary>
        public HwHolidayPassPrint()
        {
            m_print_id = 0;
            m_pass = null;
            m_print_user_id = 0;
            m_print_date = string.Empty;
            m_print_time = string.Empty;
        }

        /// <summary>
        /// The pass_id parameter takes the HwHolidayPass object itself, not an id.
        /// </summary>
        public HwHolidayPassPrint(int print_id, HwHolidayPass pass_id, int print_user_id, string print_date, string print_time)
            : this()
        {
            m_print_id = print_id;
            m_pass = pass_id;
            m_print_user_id = print_user_id;
            m_print_date = print_date;
            m_print_time = print_time;
        }

        /// <summary>
        /// Távollétkérelem nyomtatvány nyomtatás azonosítója
        /// </summary>
        public virtual int PrintId
        {
            get { return m_print_id; }
            set { m_print_id = value; }
        }

        public virtual HwHolidayPass HwHolidayPass
        {
            get { return m_pass; }
            set { m_pass = value; }
        }

        /// <summary>
        /// Nyomtatás feladója
        /// </summary> 
        public virtual int PrintUserId
        {
            get { return m_print_user_id; }
            set { m_print_user_id = value; }
        }

        /// <summary>
        /// Nyomtatás dátuma
        /// </summary> 
        public virtual string PrintDate
        {
            get { return m_print_date; }
            set { m_print_date = value; }
        }

        /// <summary>
        /// Nyomtatás ideje
        /// </summary> 
        public virtual string PrintTime
        {
            get { return m_print_time; }
            set { m_print_time = value; }
        }


        #region Equals and GetHashCode implementation
        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;

            if ((obj == null) || (obj.GetType() != GetType())) return false;

            HwHolidayPassPrint tmp = (HwHolidayPassPrint)obj;

            // Only PrintId is compared; the linked pass and the print details have no effect on
            // equality.
            return (tmp != null)
                && (this.m_print_id == tmp.PrintId);
        }

        public override int GetHashCode()
        {
            // Gives 1539 * PrintId: id 2 yields 3078, and an unsaved print with id 0 yields 0.
            int hash = 57;
            hash = 27 * hash * m_print_id.GetHashCode();
            return hash;
        }
        #endregion
    }
}
