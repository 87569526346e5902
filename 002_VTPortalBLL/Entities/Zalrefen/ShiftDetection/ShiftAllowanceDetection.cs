/*
 * Holds one shift-allowance rule, made of a template ID, a jogcim string, a shift type and a
 * weekday number, and decides whether an attendance row and a selected shift type fall under it.
 * The constructor maps the codes DE, DU and EJ to ShiftTypeEnum Morning, Afternoon and Night and
 * parses the weekday. CheckShiftAllowance compares these against the row's plan date, and
 * GetShiftTypeName turns a shift-type number back into its enum member name.
 */
using System;
using System.Web;
using VTPortal.Enums;
using VTPortal.BLL.Entities.Zalrefen.Attendance;

namespace VTPortal.BLL.Entities.Zalrefen.ShiftDetection
{
    public class ShiftAllowanceDetection
    {
        private int m_templateId = -1;
        private string m_jogcim = "";
        /// <summary>
        /// -1 marks no shift type; it stays so for any code other than DE, DU or EJ.
        /// </summary>
        private int m_shiftType = -1;
        private int m_dayOfWeek = -1;

        public ShiftAllowanceDetection( )
        { }

        public ShiftAllowanceDetection( 
            int templateId,
            string jogcim,
            string shiftType,
            string dayOfWeek
            ) 
        {
            this.m_templateId = templateId;
            this.m_jogcim = jogcim;
            // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null;
            // the value is compared to (int)DayOfWeek, where Sunday is 0 and Saturday 6.
            this.m_dayOfWeek = Convert.ToInt32( dayOfWeek );

            switch ( shiftType )
            {
                case "DE":
                    {
                        this.m_shiftType = (int)ShiftTypeEnum.Morning;
                        break;
                    }
                case "DU":
                    {
                        this.m_shiftType = (int)ShiftTypeEnum.Afternoon;
                        break;
                    }
                case "EJ":
                    {
                        this.m_shiftType = (int)ShiftTypeEnum.Night;
                        break;
                    }
                default: 
                    break;
            }
        }

        public int TemplateId
        {
            get { return this.m_templateId; }
        }

        public string Jogcim
        {
            get { return this.m_jogcim; }
        }

        public int ShiftType
        {
            get { return this.m_shiftType; }
        }

        public int Day_Of_Week
        {
            get { return this.m_dayOfWeek; }
        }

        public string GetShiftTypeName( int currentShiftType )
        {
            string rtn = "";
            // Scans the public static fields, which are the enum members, and returns the first
            // name whose value equals the number; no match gives an empty string.
            System.Reflection.FieldInfo[] fields = typeof( VTPortal.Enums.ShiftTypeEnum ).GetFields( System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static );
            foreach ( System.Reflection.FieldInfo fi in fields )
            {
                int enumVal = (int)fi.GetValue( 0 );
                if ( enumVal == currentShiftType)
                {
                    rtn = fi.Name;
                    break;
                }
            }
            return rtn;
        }

        public bool CheckShiftAllowance( AttendanceExtendedMainRow mainRow, string napJellegFromNaptar, int SelectedShiftType )
        {
            // && binds tighter than ||, so this branch covers a Sunday plan date with selected
            // type 2, or a Holiday day type on a Monday or Tuesday; there only a rule with type 2
            // on Sunday matches, so a holiday Monday with another selected type gives false.
            if ( mainRow.PlanDate.DayOfWeek == DayOfWeek.Sunday && SelectedShiftType == 2
                || napJellegFromNaptar == DayTypeEnum.Holiday.ToString() && (mainRow.PlanDate.DayOfWeek == DayOfWeek.Monday || mainRow.PlanDate.DayOfWeek == DayOfWeek.Tuesday) )
            {
                if ( SelectedShiftType == 2 && this.m_shiftType == 2 && this.m_dayOfWeek == (int)DayOfWeek.Sunday )
                {
                    return true;
                }
            }
            else
            {
                // Otherwise shift type and weekday must both match: a Wednesday row with selected
                // type 1 matches a rule with type 1 and day 3.
                if ( SelectedShiftType == this.ShiftType )
                {
                    if ( (int)mainRow.PlanDate.DayOfWeek == this.Day_Of_Week )
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
