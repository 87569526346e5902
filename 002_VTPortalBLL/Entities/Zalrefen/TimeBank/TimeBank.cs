/*
 * Represents one user's row in a time bank report, keeping each hour figure as the string it was
 * given and exposing a numeric view of it on demand. The full constructor copies identity data
 * from a User and takes the figures and a status. The parameterless one leaves every figure at "0"
 * and the status at VALID, with no user or culture. The *_digit properties parse the stored
 * strings on every read and fall back to 0.0, and Status turns the status enum into display text
 * through the resource file using the stored culture.
 */
using System;
using System.Text;
using System.Resources;
using VTPortal.Enums;
namespace VTPortal.BLL.Entities.Zalrefen.TimeBank
{
    public class TimeBankRow
    {
        #region "Attributes"
        /// <summary>
        /// Read only through Status and has no setter, so it is fixed by whichever constructor ran.
        /// </summary>
        private VTPortal.Enums.TimeBankStatusEnum m_status;
        /// <summary>
        /// Null after the parameterless constructor; Status then falls back as described there.
        /// </summary>
        private VTPCultureInfo m_culture;
        #endregion
        #region "Constructor"
        /// <summary>
        /// Repeats the field initializers; Usr and the culture stay null here.
        /// </summary>
        public TimeBankRow()
        {
            this.m_ber_azon = "0";
            this.m_name = string.Empty;
            this.m_payrollId = string.Empty;
            this.m_legal_hours = "0";
            this.m_assignment_hours = "0";
            this.m_working_hours = "0";
            this.m_absence_hours = "0";
            this.m_compensation_hours = "0";
            this.m_carried_hours = "0";
            this.m_balance = "0";
            this.m_transferable = "0";
            this.m_balance_period = string.Empty;
            this.m_status = TimeBankStatusEnum.VALID;
        }
        /// <summary>
        /// usr must not be null: its BerAzon, DisplayNev and DisplayTorzssz are read straight away,
        /// so a null user throws NullReferenceException.
        /// </summary>
        public TimeBankRow(VTPCultureInfo culture, User usr, string legal_hours, string assignment_hours, string working_hours, string absence_hours, string compensation_hours, string carried_hours, string balance, string transferable, string balance_period, TimeBankStatusEnum status)
        {
            this.m_culture = culture;
            this.m_usr = usr;
            // BerAzon is kept as a string, in line with the "0" default used by the other
            // constructor.
            this.m_ber_azon = usr.BerAzon.ToString();
            this.m_name = usr.DisplayNev;
            this.m_payrollId = usr.DisplayTorzssz;

            this.m_legal_hours = legal_hours;
            this.m_assignment_hours = assignment_hours;
            this.m_working_hours = working_hours;
            this.m_absence_hours = absence_hours;
            this.m_compensation_hours = compensation_hours;
            this.m_carried_hours = carried_hours;
            this.m_balance = balance;
            this.m_transferable = transferable;
            this.m_balance_period = balance_period;
            this.m_status = status;
        }
        #endregion
        #region "Properties"
        private User m_usr;
        public User Usr
        {
            get { return m_usr; }
        }

        private string m_ber_azon = "0";
        public string BerAzon
        {
            get { return m_ber_azon; }
            set { m_ber_azon = value; }
        }
        private string m_name=string.Empty;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        private string m_payrollId=string.Empty;
        public string PayrollId
        {
            get { return m_payrollId; }
            set { m_payrollId = value; }
        }
        private string m_legal_hours="0";
        public string Legal_hours
        {
            get { return m_legal_hours; }
            set { m_legal_hours = value; }
        }
        private string m_assignment_hours="0";
        public string Assignment_hours
        {
            get { return m_assignment_hours; }
            set { m_assignment_hours = value; }
        }
        private string m_working_hours="0";
        public string Working_hours
        {
            get { return m_working_hours; }
            set { m_working_hours = value; }
        }
        private string m_absence_hours="0";
        public string Absence_hours
        {
            get { return m_absence_hours; }
            set { m_absence_hours = value; }
        }
        private string m_compensation_hours="0";
        public string Compensation_hours
        {
            get { return m_compensation_hours; }
            set { m_compensation_hours = value; }
        }
        private string m_carried_hours="0";
        public string Carried_hours
        {
            get { return m_carried_hours; }
            set { m_carried_hours = value; }
        }
        private string m_balance="0";
        public string Balance
        {
            get { return m_balance; }
            set { m_balance = value; }
        }
        private string m_transferable="0";
        public string Transferable
        {
            get { return m_transferable; }
            set { m_transferable = value; }
        }
        public double Legal_hours_digit
        {
            get { 
                try {
                    return Convert.ToDouble(m_legal_hours);
                }
                catch {
                    return 0.0;
                }
            }
        }
        public double Assignment_hours_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_assignment_hours);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        public double Working_hours_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_working_hours);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        public double Absence_hours_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_absence_hours);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        public double Compensation_hours_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_compensation_hours);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        public double Carried_hours_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_carried_hours);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        /// <summary>
        /// Because parsing follows the thread culture, a string such as "-3,5" reads as -3.5 where
        /// the comma is the decimal separator but can give another number or fall back to 0.0 under
        /// a different culture.
        /// </summary>
        public double Balance_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_balance);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        public double Transferable_digit
        {
            get
            {
                try
                {
                    return Convert.ToDouble(m_transferable);
                }
                catch
                {
                    return 0.0;
                }
            }
        }
        /// <summary>
        /// Free text set by the caller; nothing in this class parses it.
        /// </summary>
        private string m_balance_period=string.Empty;
        public string Balance_period
        {
            get { return m_balance_period; }
            set { m_balance_period = value; }
        }
        /// <summary>
        /// Looks up the resource entry named after the enum member in m_culture. For example,
        /// TimeBankStatusEnum.VALID uses the key "VALID". When m_culture is null, the resource
        /// manager uses the current UI culture, and a missing key yields null.
        /// </summary>
        public string Status {
            get {
                return Resources.VTPortal.ResourceManager.GetString(this.m_status.ToString(), m_culture);
            }
        }
        #endregion

    }
}
