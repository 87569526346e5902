/*
 * Declares two serializable row types made of plain auto-properties with no logic. DisplayRow
 * holds a day, its name, a basic daily distance and four string flags. EditableRow repeats those
 * fields and adds return, revised, hours, DimCode and Status values.
 */
using System;

namespace VTPortal.BLL.Management
{
    [Serializable]
    public class EditableRow
    {
        public string EstimatedDay { get; set; }
        public string EstimatedDayName { get; set; }
        public float BasicDailyDist { get; set; }
        public string SalaryFlag { get; set; }
        public string ActionFlag { get; set; }
        public string CamapignFlag { get; set; }
        public string HolidayFlag { get; set; }
        public float BasicDailyReturn { get; set; }
        public float RevisedDailyReturn { get; set; }
        public float RevisedDailyDist { get; set; }
        /// <summary>
        /// Hours are whole ints, while the distance and return values are floats.
        /// </summary>
        public int BasicDailyHours { get; set; }
        public int RevisedDailyHours { get; set; }
        public string DimCode { get; set; }
        public int Status { get; set; }
    }
    
    [Serializable]
    public class DisplayRow
    {
        public string EstimatedDay { get; set; }
        public string EstimatedDayName { get; set; }
        public float BasicDailyDist { get; set; }
        public string SalaryFlag { get; set; }
        public string ActionFlag { get; set; }
        public string CamapignFlag { get; set; }
        public string HolidayFlag { get; set; }
    }
}
