using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VTPortal.BLL;


namespace VTPortal.BLL.Management
{
    public class TordeNor : System.Web.UI.WebControls.GridView
    {
        public enum ExcelColumn { Date, Day, BasicDailyDist, SalaryFlag, ActionFlag, CampaignFlag,
            HolidaysFlag, BasicDailyReturn, RevisedDailyReturn, RevisedDailyDist, BasicDailyHour, RevisedDailyHour,
            EmployeeDate = Date, PlannedQuantityDistribution = BasicDailyDist, CamapignFlag = CampaignFlag };

        public Label Date(int index)
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.Date].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label BasicDailyDistCell(int index) //do not edit, basic daily dist from database row
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.BasicDailyDist].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label Salary(int index) //salary flag
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.SalaryFlag].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label Action(int index)//action flag
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.ActionFlag].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label Campaign(int index) //campaign flag
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.CampaignFlag].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label Holidays(int index) //holiday flag
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.HolidaysFlag].Controls[1]; //see corresponding order of columns on .aspx
        }

        public Label BasicDailyReturnCell(int index) //do not edit, basic daily ret from database row
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.BasicDailyReturn].Controls[1]; //see corresponding order of columns on .aspx
        }

        public TextBox RevisedDailyReturnCell(int index)
        {
            return (TextBox)Rows[index].Cells[(int)ExcelColumn.RevisedDailyReturn].Controls[1]; //see corresponding order of columns on .aspx
        }
        public Label RevisedDailyDistCell(int index) //do not edit, revised daily dist from database row
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.RevisedDailyDist].Controls[1];
        }

        public Label BasicDailyHourCell(int index) //do not edit, basic daily hour from database row
        {
            return (Label)Rows[index].Cells[(int)ExcelColumn.BasicDailyHour].Controls[1];
        }

        public TextBox RevisedDailyHourCell(int index)
        {
             return (TextBox)Rows[index].Cells[(int)ExcelColumn.RevisedDailyHour].Controls[1];
        }



        public Label GetStatus()
        {
            return (Label)FooterRow.Cells[0].Controls[1];
        }

        public Label GetDimCode()
        {
            return (Label)FooterRow.Cells[0].Controls[3];
        }

        public Label GetDimName()
        {
            return (Label)FooterRow.Cells[0].Controls[5];
        }

        public TextBox GetBasicReturn()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.BasicDailyReturn].Controls[1];
        }

        public TextBox GetMonthlySalesCustom()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.RevisedDailyReturn].Controls[1];
        }

        public TextBox GetBasicEfficiency()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.BasicDailyReturn].Controls[3];
        }

        public TextBox GetBasicHours()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.RevisedDailyReturn].Controls[3];
        }

        public TextBox GetMargin()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.BasicDailyReturn].Controls[5];
        }

        public TextBox GetRevisedEfficiency()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.BasicDailyHour].Controls[3];
        }

        public TextBox GetRevisedDailyHourSum()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.RevisedDailyHour].Controls[3];
        }

        public TextBox GetBasicRevisedHoursDiff()
        {
            return (TextBox)FooterRow.Cells[(int)ExcelColumn.RevisedDailyHour].Controls[5];
        }
    }
}
