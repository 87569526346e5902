/*
 * Holds an entitlement string and a column name as a plain settable pair; the column defaults to
 * "M3" when the constructor receives null, empty or whitespace.
 */
namespace VTPortal.BLL.Entities.Parameters
{
    public class CPDownTimeParameter
    {
        private string _entitlement;
        private string _column;

        public CPDownTimeParameter(string entitlement, string column)
        {
            _entitlement = entitlement;
            // The default applies only here in the constructor; the Column setter stores whatever
            // it is given, blanks included.
            if (string.IsNullOrWhiteSpace(column))
            {
                column = "M3";
            }
            _column = column;
        }

        public string Entitlement
        {
            get
            {
                return _entitlement;
            }
            set
            {
                _entitlement = value;
            }
        }

        public string Column
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }
    }
}
