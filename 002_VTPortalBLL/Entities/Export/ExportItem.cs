/*
 * Renders one export record as a semicolon-separated line ending in CR LF, in an absence,
 * allowance, Sunday or shift-work layout. Both constructors reparse start and end with
 * Helper.StringToDate and store them in Helper.DateToStringDisplay format. Every row method
 * rebuilds its text from the current fields, so a later change through the Value setter shows in
 * the next row.
 */
using VTPortal.BLL;
namespace VTPortal.BLL.Entities.Export
{
    public class ExportItem
    {
        private const string DELIMITEDCHAR = ";";
        private const string ENDROW = "\r\n";

        private double m_value;
        

        private string m_taj = "";
        private string m_legalrelationship_count = "1";
        private string m_entitlement = "";
        private string m_start = "";
        private string m_end = "";
        
        /// <summary>
        /// Leaves m_value at its default 0, so the value-bearing rows print 0 unless Value is set
        /// afterwards.
        /// </summary>
        public ExportItem(string taj, string legalrelationship_count, string entitlement, string start, string end)
        {
            m_taj = taj;
            m_legalrelationship_count = legalrelationship_count;
            m_entitlement = entitlement;
            m_start = Helper.DateToStringDisplay(Helper.StringToDate(start));
            m_end = Helper.DateToStringDisplay(Helper.StringToDate(end));
        }

        public ExportItem(string taj, string legalrelationship_count, string entitlement, string start, string end, double value)
        {
            m_taj = taj;
            m_legalrelationship_count = legalrelationship_count;
            m_entitlement = entitlement;
            m_start = Helper.DateToStringDisplay(Helper.StringToDate(start));
            m_end = Helper.DateToStringDisplay(Helper.StringToDate(end));
            m_value = value;
        }

        /// <summary>
        /// Five fields: taj, count, entitlement, start and end, with no trailing delimiter before
        /// the line break.
        /// </summary>
        public string GetAbsenceFileRow()
        {
            return m_taj + DELIMITEDCHAR + m_legalrelationship_count + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + m_start + DELIMITEDCHAR + m_end + ENDROW;
        }

        /// <summary>
        /// Sixteen fields: the value in field 4, fields 5 and 6 empty, start and end in 7 and 8,
        /// then the loop's eight delimiters for empty fields 9 to 16. The double goes through its
        /// default ToString, which follows the current culture, so 2.5 may print as 2,5.
        /// </summary>
        public string GetAllowanceFileRow()
        {
            string emptyRow = "";
            for (int i = 1; i <= 8; i++)
            {
                emptyRow += DELIMITEDCHAR;
            }
            return m_taj + DELIMITEDCHAR + m_legalrelationship_count + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + m_value + DELIMITEDCHAR + DELIMITEDCHAR + DELIMITEDCHAR + m_start + DELIMITEDCHAR + m_end + emptyRow + ENDROW;
        }

        /// <summary>
        /// Same sixteen-field width as the allowance row, but the value moves to field 6, leaving
        /// fields 4 and 5 empty, with start and end still in 7 and 8.
        /// </summary>
        public string GetSundayFileRow()
        {
             string emptyRow = "";
            for (int i = 1; i <= 8; i++)
            {
                emptyRow += DELIMITEDCHAR;
            }
            return m_taj + DELIMITEDCHAR + m_legalrelationship_count + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + DELIMITEDCHAR + DELIMITEDCHAR + m_value + DELIMITEDCHAR + m_start + DELIMITEDCHAR + m_end + emptyRow + ENDROW;
        }

        /// <summary>
        /// Also sixteen fields with the value in field 6, but the two delimiters after it leave
        /// fields 7 and 8 empty instead of carrying start and end, so this layout never outputs the
        /// dates.
        /// </summary>
        public string GetShiftWorkFileRow()
        {
            string emptyRow = "";
            for (int i = 1; i <= 8; i++)
            {
                emptyRow += DELIMITEDCHAR;
            }
            return m_taj + DELIMITEDCHAR + m_legalrelationship_count + DELIMITEDCHAR + m_entitlement + DELIMITEDCHAR + DELIMITEDCHAR + DELIMITEDCHAR + m_value + DELIMITEDCHAR + DELIMITEDCHAR + emptyRow + ENDROW;
        }

        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public string Start
        {
            get { return m_start; }
        }

        public string End
        {
            get { return m_end; }
        }

    }
}
