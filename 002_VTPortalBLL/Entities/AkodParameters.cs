/*
 * Holds a numeric code parsed from text and a column name, both of which can be changed afterwards
 * through their properties.
 */
using System;

namespace VTPortal.BLL.Entities
{
    public class AkodParameters
    {
        private int m_code;
        private string m_columnName;
        private int m_value;
        
        public AkodParameters(string code, string columnName)
        {
            // Starts at -1 and stays so when parsing fails: "42" gives 42, "abc" gives -1, and a
            // null string gives 0.
            m_code = -1;
            try
            {
                m_code = Convert.ToInt32(code);
            }
            catch { }

            m_columnName = columnName;
        }

        public int Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public string ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }
    }
}
