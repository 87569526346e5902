/*
 * Holds one record for the Abacus export and renders it as a semicolon-separated line with a
 * trailing delimiter and CR LF. Unlike ExportItem, start and end are stored exactly as passed,
 * while the modification time string is parsed with Helper.StringToDateTime. The row methods read
 * only the text fields and the value; the two ids, the user id and the registration time are
 * reached only through their properties and public fields.
 */
using System;
using VTPortal.BLL;
namespace VTPortal.BLL.Entities.Export
{
    public class ExportItemAbacus
    {
        private const string DELIMITEDCHAR = ";";
        private const string ENDROW = "\r\n";

        private double m_value;
        public int m_berAzon;
        public int m_azonK;
        public int m_userId;
        /// <summary>
        /// The DateTime.Now initializer never survives construction, because the only constructor
        /// overwrites m_regDate.
        /// </summary>
        public DateTime m_regDate = DateTime.Now;
        
        private string m_torzsszam = "";
        private string m_entitlement = "";
        private string m_start = "";
        private string m_end = "";
        private string m_costCenter = "";
        private string m_utk = "";
        private string m_uzem = "";
        private string m_unit = "";
        

        /// <summary>
        /// No argument is checked; a null string concatenates as empty text in the rows.
        /// </summary>
        public ExportItemAbacus(string torzsszam, string entitlement, double value, string start, string end, string costCenter, string unit, string utk, string uzem, string modDateTime, int modUserId, int berAzon, int azonK)
        {
            m_torzsszam = torzsszam;
            m_entitlement = entitlement;
            m_value = value;
            m_start = start;
            m_end = end;
            m_costCenter = costCenter;
            m_unit = unit;
            m_uzem = uzem;
            m_utk = utk;
            m_regDate = Helper.StringToDateTime(modDateTime);
            m_userId = modUserId;
            m_berAzon = berAzon;
            m_azonK = azonK;
        }

        /// <summary>
        /// Nine fields, the last one empty because of the trailing delimiter: torzsszam,
        /// entitlement, start, end, cost centre, unit, utk and uzem. The value is not written.
        /// </summary>
        public string GetAbacuaAbsenceFileRow()
        {
            return m_torzsszam + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + m_start + DELIMITEDCHAR + m_end + DELIMITEDCHAR + m_costCenter + DELIMITEDCHAR + m_unit + DELIMITEDCHAR + m_utk + DELIMITEDCHAR + m_uzem + DELIMITEDCHAR + ENDROW;
        }

        /// <summary>
        /// Same as the absence row with the value inserted as field 3, formatted by the current
        /// culture, giving ten fields including the trailing empty one.
        /// </summary>
        public string GetAbacusFileRow()
        {
            return m_torzsszam + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + m_value.ToString() + DELIMITEDCHAR + m_start + DELIMITEDCHAR + m_end + DELIMITEDCHAR + m_costCenter + DELIMITEDCHAR + m_unit + DELIMITEDCHAR + m_utk + DELIMITEDCHAR + m_uzem + DELIMITEDCHAR + ENDROW;
        }

        public int BerAzon
        {
            get { return m_berAzon; }
        }

        public int AzonK
        {
            get { return m_azonK; }
        }

        public int UserId
        {
            get { return m_userId; }
        }

        public DateTime RegDate
        {
            get { return m_regDate; }
        }

        public string Torzsszam
        {
            get { return m_torzsszam; }
        }

        public string Entitlement
        {
            get { return m_entitlement; }
        }

        public string Start
        {
            get { return m_start; }
        }

        public string End
        {
            get { return m_end; }
        }

        public string CostCenter
        {
            get { return m_costCenter; }
        }

        public string Utk
        {
            get { return m_utk; }
        }

        public string Uzem
        {
            get { return m_uzem; }
        }

        public string Unit
        {
            get { return m_unit; }
        }

        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
}
