/*
 * Holds the header of a holiday usage list: a title looked up from the resource file in the given
 * culture, plus unit, creation date and year as plain strings, and a list of detail rows. The
 * constructor fills every field and starts the detail list empty, and every value can be replaced
 * later through its setter.
 */
using System.Collections.Generic;

namespace VTPortal.BLL.Entities.HolidayMatrix
    {
    public class HolidayMatrixHead
    {
        //variable
        private string m_title = string.Empty;

        private IList<HolidayMatrixDetails> m_holidayBlockDetailsList;

        private string m_unit = string.Empty;
        private string m_creation_date = string.Empty;
        private string m_year = string.Empty;

        public HolidayMatrixHead(VTPCultureInfo culture, string unit, string creation_date, string year)
            {
            // The title is resolved only once, here, in the culture passed in; after that it
            // changes only through the Title setter.
            m_title = Resources.VTPortal.ResourceManager.GetString("HOLIDAY_USING_LIST_TITLE", (System.Globalization.CultureInfo)culture);
            m_unit = unit;
            m_creation_date = creation_date;
            m_year = year;

            // Starts empty rather than null so rows can be added at once; the DetailsList setter
            // can still replace it, even with null.
            m_holidayBlockDetailsList = new List<HolidayMatrixDetails>();
            }

        public string Title
            {
            get { return m_title; }
            set { m_title = value; }
            }

        public string Unit
            {
            get { return m_unit; }
            set { m_unit = value; }
            }

        public string Creation_date
            {
            get { return m_creation_date; }
            set { m_creation_date = value; }
            }

        public string Year
            {
            get { return m_year; }
            set { m_year = value; }
            }

        public IList<HolidayMatrixDetails> DetailsList
            {
            get { return m_holidayBlockDetailsList; }
            set { m_holidayBlockDetailsList = value; }
            }
        }
    }
