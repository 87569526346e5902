/*
 * Turns an uploaded .xlsx workbook, read with the OpenXML SDK, into an ExcelData table with
 * per-cell validation errors, and writes edited grid contents back through the data layer.
 * ReadExcel finds a named sheet and a header row that matches the expected header, then reads one
 * row per day with a distribution value and four flags. ReadAssignmentImportExcel takes the first
 * sheet and uses row 0 as a header of dates, each split into a start and a finish column, then
 * converts the time cells to HH:mm text. Both readers reset and fill the shared _daysOfMonth list,
 * check it for full month coverage and then set the database status from the resulting year and
 * month. Save stores a per-day grid as one estimated-returns record with its daily rows.
 * SaveAssignment recomputes shift hours and breaks from start/finish cells for existing plan
 * values inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using PlanGeneration = VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using VTPortal.BLL.Export;
using VTPortal.Enums;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Everything is instance state, and _daysOfMonth is rebuilt by each read call, so one instance
    /// should not run two reads at the same time.
    /// </summary>
    public sealed class AssignmentAndPlannedHourSalesLoaderService : PlannedHourSalesService
    {
        /// <summary>
        /// Grid column positions used by Save and GetTorzsszamIdListByGrid; Save reads the date
        /// from cell nameColumnId - 1, which is 0.
        /// </summary>
        private const int nameColumnId = 1;
        private const int basicIdColumnId = 2;
        /// <summary>
        /// Index of the first start/finish cell in the assignment grid; each day after it takes two
        /// cells.
        /// </summary>
        private const int firstDateColumnId = 3;
        /// <summary>
        /// Joins a date to its start/finish label in assignment column names;
        /// GetTorzsszamIdListByGrid splits on it to get the date back.
        /// </summary>
        private const Char dateSeparator = ' ';

        /// <summary>
        /// Validates the flag columns while reading and maps flag text to stored values while
        /// saving.
        /// </summary>
        private readonly PlannedHourSalesConfigService _confSrv;
        PortalManager _portalManager;
        /// <summary>
        /// Dates accepted during the current read; the first entry fixes the year and month of the
        /// whole import.
        /// </summary>
        List<DateTime> _daysOfMonth;

        public AssignmentAndPlannedHourSalesLoaderService(PortalManager portalManager)
            : base(portalManager)
        {
            _portalManager = portalManager;
            LoggedUser = portalManager.LoggedUser;
            _confSrv = new PlannedHourSalesConfigService();
        }

        // ======================== Public method ======================== //
        #region Public methods

        public override void Initialize()
        {

        }

        /// <summary>
        /// Each structural problem (empty or wrong-type file, unreadable package, missing sheet, no
        /// rows, no header) adds one error and returns at once. Cell-level problems add up in
        /// excelData.Status while the rest of the file is still read.
        /// </summary>
        public ExcelData ReadExcel(HttpPostedFile excelFile, string sheetName)
        {
            //Initialize
            ExcelData excelData = new ExcelData();
            if (!ValidateExcelFileFormat(excelFile, ref excelData))
                return excelData;

            // Opens an SpreadsheetDocument for the specified file
            WorkbookPart workbookPart;
            // The helper returns null on success; any message is dropped and reported only as
            // InvalidExcelFile.
            String returnedString = GetWorkBookPart(excelFile, out workbookPart);
            if (returnedString != null)
            {
                excelData.Status.AddError(ErrorCode.InvalidExcelFile, null);
                return excelData;
            }

            // Find the sheet with the supplied name, and then use that 
            // Sheet object to retrieve a reference to the first worksheet.
            Sheet theSheet = FindSheet(workbookPart, sheetName);

            // Add an error if there is no sheet.
            if (theSheet == null)
            {
                excelData.Status.AddError(ErrorCode.MissingSheet, null);
                return excelData;
            }

            // Retrieve a reference to the worksheet part.
            WorksheetPart wsPart =
                (WorksheetPart)(workbookPart.GetPartById(theSheet.Id));

            // Use its Worksheet property to get a reference to the cell 
            // whose address matches the address you've supplied.
            Worksheet worksheet = wsPart.Worksheet;
            // First() throws InvalidOperationException if the worksheet has no SheetData element.
            SheetData sheetData = worksheet.Elements<SheetData>().First();
            List<Row> rows = sheetData.Elements<Row>().ToList();
            if (rows.Count == 0)
            {
                excelData.Status.AddError(ErrorCode.EmptySheet, null);
                return excelData;
            }

            // The header is searched from row index 1 onward, so a header in the very first row is
            // never found.
            int headerpos = FindHeader(workbookPart, rows);
            if (headerpos < 0)
            {    //Fejléc nem találhátó
                excelData.Status.AddError(ErrorCode.MissingHeaders, null);
                return excelData;
            }

            // Cleared here so that dates from an earlier read on this instance do not count as
            // duplicates or as the month.
            _daysOfMonth = new List<DateTime>();
            // The header pass must run first because it adds the DataColumns that the row pass
            // writes into by index.
            CreateHeaderDataTable(headerpos, rows, workbookPart, ref excelData);
            CreateRowsDataTable(headerpos, rows, workbookPart, ref excelData);
            // Runs after the rows are read, because only then does _daysOfMonth hold every
            // accepted date.
            CheckDaysOfMOnths(ref excelData);
            // Needs the SetYearMonth, Year and Month that CreateRowsDataTable sets, so it comes
            // last.
            SetDbStatus(ref excelData);

            return excelData;
        }

        

		#region Excel beolvasás

        /// <summary>
        /// Same flow as ReadExcel, but the sheet is the first one in the workbook, the header is
        /// fixed at row 0 and the dates come from the header instead of the data rows.
        /// </summary>
        public ExcelData ReadAssignmentImportExcel(HttpPostedFile excelFile, string sheetName)
        {
            //Initialize
            ExcelData excelData = new ExcelData();

            //Check Extension
            if (!ValidateExcelFileFormat(excelFile, ref excelData))
                return excelData;

            // Opens an SpreadsheetDocument for the specified file
            WorkbookPart workbookPart;
            String returnedString = GetWorkBookPart(excelFile, out workbookPart);
            if (returnedString != null)
            {
                excelData.Status.AddError(ErrorCode.InvalidExcelFile, null);
                return excelData;
            }

            // Take the first sheet of the workbook.
            Sheet theSheet = FindAssignmentImportSheet(workbookPart);

            // Add an error if there is no sheet.
            if (theSheet == null)
            {
                excelData.Status.AddError(ErrorCode.MissingSheet, null);
                return excelData;
            }

            // Retrieve a reference to the worksheet part.
            WorksheetPart wsPart =
                (WorksheetPart)(workbookPart.GetPartById(theSheet.Id));

            // Use its Worksheet property to get a reference to the cell 
            // whose address matches the address you've supplied.
            Worksheet worksheet = wsPart.Worksheet;
            SheetData sheetData = worksheet.Elements<SheetData>().First();
            List<Row> rows = sheetData.Elements<Row>().ToList();
            if (rows.Count == 0)
            {
                excelData.Status.AddError(ErrorCode.EmptySheet, null);
                return excelData;
            }

            // Row 0 is the header; CreateAssignmentImportRowsDataTable starts at headerpos + 2, so
            // row 1 is not read.
            int headerpos = 0;

            _daysOfMonth = new List<DateTime>();
            // Fills _daysOfMonth from the header dates; the row pass adds no dates.
            CreateHeaderAssignmentImportDataTable(headerpos, rows, workbookPart, ref excelData);

            CreateAssignmentImportRowsDataTable(headerpos, rows, workbookPart, ref excelData);
            CheckDaysOfMOnths(ref excelData);
            SetDbStatus(ref excelData);

            return excelData;
        }

        /// <summary>
        /// Takes the month of the first collected date and adds a MissingDay error for each
        /// calendar day of that month that was not collected. For example, a 30-day month with 29
        /// distinct collected days gives exactly one error. With no dates there is nothing to
        /// check.
        /// </summary>
        private void CheckDaysOfMOnths(ref ExcelData data)
        {
            if (!_daysOfMonth.Any())
                return;
            DateTime date = _daysOfMonth.First();
            // DaysInMonth accounts for leap years, so February gives 28 or 29 iterations.
            int daysInMonth = DateTime.DaysInMonth(date.Year, date.Month);
            for (int i = 1; i <= daysInMonth; i++)
            {
                DateTime ret = new DateTime(date.Year, date.Month, i);
                if (_daysOfMonth.All(d => d != ret))
                    data.Status.AddError(ErrorCode.MissingDay, ret.ToShortDateString());
            }
        }

        #region CreateHeaderDataTable and its functionalities

        /// <summary>
        /// Adds one string column per header cell, up to ColumnNumber + 1 columns. Each column is
        /// named from the TordeNor.ExcelColumn value at that position, not from the header text, so
        /// table column i always matches enum index i, which is what the switch in
        /// CreateRowsDataTable relies on.
        /// </summary>
        private void CreateHeaderDataTable(int headerpos, List<Row> rows, WorkbookPart workbookPart, ref ExcelData data)
        {
            List<string> gridHeaders = new List<string>();
            Row headerRow = rows[headerpos];
            var headerCellEnum = GetExcelCellEnumerator(headerRow);
            // i runs from 0 to ColumnNumber inclusive, which is the expected header count. For
            // example, 7 expected headers gives ColumnNumber 6 and columns 0..6. A shorter header
            // row yields fewer columns.
            for (int i = 0; headerCellEnum.MoveNext() && i <= ColumnNumber; i++)
            {
                Cell currentcell = headerCellEnum.Current;
                //nev;torzsszam;{dolgozo k:p;ebéd;baleset;ügyfélszolgálat;ünnepnap} 
                string headerString = ReadExcelCell(currentcell, workbookPart).Trim();
                gridHeaders.Add(headerString);
                var dataType = typeof(string);
                var columnName = ColumnName((TordeNor.ExcelColumn)i);
                var column = new DataColumn(columnName, dataType);
                data.Columns.Add(column);
            }
        }

        /// <summary>
        /// Builds three fixed leading columns named from localized resource strings, then two
        /// columns per header cell that holds a date. Column names follow the pattern "display
        /// date" + space + start label, and "display date" + space + finish label.
        /// GetTorzsszamIdListByGrid later splits these names on the space to get the date back.
        /// </summary>
        private void CreateHeaderAssignmentImportDataTable(int headerpos, List<Row> rows, WorkbookPart workbookPart, ref ExcelData data)
        {
            List<string> gridHeaders = new List<string>();
            Row headerRow = rows[headerpos];
            var headerCellEnum = GetExcelCellEnumerator(headerRow);

            int i = 0;
            //jogviszony
            string headerStringEngagement = Resources.VTPortal.ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_REST_DAY");
            gridHeaders.Add(headerStringEngagement);
            var dataTypeEngagement = typeof(string);
            var columnNameEngagement = headerStringEngagement;
            var columnEngagement = new DataColumn(columnNameEngagement, dataTypeEngagement);
            data.Columns.Add(columnEngagement);
            //nev
            string headerStringName = Resources.VTPortal.ResourceManager.GetString("TORZSADATOK_LBL_NEV", m_culture);
            gridHeaders.Add(headerStringName);
            var dataTypeName = typeof(string);
            var columnNameName = headerStringName;
            var columnName = new DataColumn(columnNameName, dataTypeName);
            data.Columns.Add(columnName);
            //torzsszam
            string headerString = Resources.VTPortal.ResourceManager.GetString("TORZSADATOK_LBL_TORZSSZAM", m_culture);
            gridHeaders.Add(headerString);
            var dataType = typeof(string);
            var columnName1 = headerString;
            var column = new DataColumn(columnName1, dataType);
            data.Columns.Add(column);

            //Order
            string WorktimeSubHeaderStart = Resources.VTPortal.ResourceManager.GetString("ATTENDANCE_GENERAL_LEAVING_START", m_culture);
            string WorktimeSubHeaderFinish = Resources.VTPortal.ResourceManager.GetString("LOTTERY_CHARITY_FINISH_HEADER", m_culture);
            //loop through all dates
            for (; headerCellEnum.MoveNext() && i <= 70; i++)
            {
                Cell currentcell = headerCellEnum.Current;
                // A non-empty cell becomes a date through its OLE Automation serial value.
                DateTime? date = ReadDateTimeExcelCell(currentcell, workbookPart);
                gridHeaders.Add(date.ToString());
                if (date != null)
                {
                    DateTime dt = date.Value;
                    // Dates are collected in header order, so the leftmost date cell sets the
                    // month used by CheckDaysOfMOnths and by Year/Month.
                    _daysOfMonth.Add(dt);
                    //Add start and finish column
                    string datestring = Helper.DateToStringDisplay(dt);
                    var columnNameStart = datestring + dateSeparator + WorktimeSubHeaderStart;
                    var dataTypeStart = typeof(string);
                    var columnStart = new DataColumn(columnNameStart, dataTypeStart);
                    data.Columns.Add(columnStart);
                    var columnNameFinish = datestring + dateSeparator + WorktimeSubHeaderFinish;
                    gridHeaders.Add(columnNameFinish);
                    var dataTypeFinish = typeof(string);
                    var columnFinish = new DataColumn(columnNameFinish, dataTypeFinish);
                    data.Columns.Add(columnFinish);
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads each row below the header into a DataRow, taking cell position i as the
        /// TordeNor.ExcelColumn index. A row is dropped when its date cell is blank. Accepted dates
        /// go into _daysOfMonth in row order. Cells beyond ColumnNumber are ignored.
        /// </summary>
        private void CreateRowsDataTable(int headerpos, List<Row> rows, WorkbookPart workbookPart, ref ExcelData data)
        {
            // The pre-increment makes data start on the row right after the header.
            int start = ++headerpos;
            for (int r = start; r < rows.Count; r++)
            {
                var dataRow = data.NewRow();
                // The 1-based number this row will have in the table if it is added; dropped rows
                // use no number, so error row numbers match table rows, not sheet rows.
                int currentRowNum = data.Rows.Count + 1;
                Row row = rows[r];
                var cellEnum = GetExcelCellEnumerator(row);
                int i = 0;
                bool addRow = true;
                for (; cellEnum.MoveNext() && i <= ColumnNumber; i++)
                {
                    Cell currentcell = cellEnum.Current;
                    string columnValue = ReadExcelCell(currentcell, workbookPart).Trim();
                    // A blank date stops reading this row at once; the row is not added and none
                    // of its later cells are validated.
                    if (i == (int)TordeNor.ExcelColumn.EmployeeDate && columnValue.Trim() == "")
                    {
                        addRow = false;
                        break;
                    }

                    switch (i)
                    {
                        case (int)TordeNor.ExcelColumn.EmployeeDate:
                            if (string.IsNullOrWhiteSpace(columnValue))
                            {
                                dataRow[i] = string.Empty;
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.MissingDate, "");
                                break;
                            }

                            // The date cell is expected to hold an Excel serial number; the parse
                            // uses the current culture.
                            var dt = ParseOaDate(columnValue);
                            if (!dt.HasValue)
                            {
                                dataRow[i] = columnValue;
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.WrongDate, columnValue);
                                break;
                            }

                            // The display value is written before the duplicate and month checks,
                            // so a rejected date still shows in the grid next to its error.
                            dataRow[i] = Helper.DateToStringDisplay(dt);
                            // A date already accepted from an earlier row is reported as a
                            // duplicate and not added again.
                            if (_daysOfMonth.Any(d => d == dt.Value))
                            {
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.DuplicatedDate, dt.Value.ToShortDateString());
                                break;
                            }

                            // A date whose year or month differs from any accepted date is
                            // rejected and not added, so the first accepted date fixes the month
                            // for all later rows.
                            if (_daysOfMonth.Any(d => d.Year != dt.Value.Year) || _daysOfMonth.Any(d => d.Month != dt.Value.Month))
                            {
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.WrongDate, dt.Value.ToShortDateString());
                                break;
                            }

                            _daysOfMonth.Add(dt.Value);
                            break;
                        case (int)TordeNor.ExcelColumn.PlannedQuantityDistribution:
                            if (string.IsNullOrWhiteSpace(columnValue))
                            {
                                dataRow[i] = columnValue;
                                break;
                            }

                            // Only the first 6 characters are parsed, and the result is rounded to
                            // 2 decimals with banker's rounding. For example, "12.34567" becomes
                            // "12.345", which gives 12.345 and rounds to 12.34 because 4 is even.
                            if (columnValue.Length > 6)
                                columnValue = columnValue.Remove(6);
                            decimal dectest;
                            if (!decimal.TryParse(StringCleaner.ReplaceDecimalSeparator(columnValue), NumberStyles.Any, CultureInfo.InvariantCulture, out dectest))
                            {
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.WrongDistribution, columnValue);
                                dataRow[i] = columnValue;
                                break;
                            }

                            decimal converted = Math.Round(dectest, 2, MidpointRounding.ToEven);
                            // The rounded value is stored as text formatted with the current
                            // culture.
                            dataRow[i] = converted.ToString();
                            break;
                        // Each flag column is checked against _confSrv and keeps its raw text even
                        // when invalid, so the user sees what was entered; the lookup to stored
                        // values happens in Save.
                        case (int)TordeNor.ExcelColumn.SalaryFlag: 
                            if (!_confSrv.ValidateSalaryFlag(columnValue))
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.MissingSalaryFlag, columnValue);
                            dataRow[i] = columnValue;
                            break;
                        case (int)TordeNor.ExcelColumn.ActionFlag: 
                            if (!_confSrv.ValidateActionFlag(columnValue))
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.MissingActionFlag, columnValue);
                            dataRow[i] = columnValue;
                            break;
                        case (int)TordeNor.ExcelColumn.CamapignFlag: 
                            if (!_confSrv.ValidateCampaignFlag(columnValue))
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.MissingCampaignFlag, columnValue);
                            dataRow[i] = columnValue;
                            break;
                        case (int)TordeNor.ExcelColumn.HolidaysFlag: 
                            if (!_confSrv.ValidateHolidaysFlag(columnValue))
                                data.Status.AddColumnError(currentRowNum, i, ErrorColumnCode.MissingHolidaysFlag, columnValue);
                            dataRow[i] = columnValue;
                            break;
                        // Any other position is copied as trimmed text without checks.
                        default: 
                            dataRow[i] = columnValue;
                            break;
                    }
                }
                if (addRow)
                {
                    data.Rows.Add(dataRow);
                }
            }

            // Year and month come from the first accepted date. Without any accepted date
            // SetYearMonth stays unset and SetDbStatus reports NotRegistered.
            if (_daysOfMonth.Any())
            {
                data.SetYearMonth = true;
                data.Year = _daysOfMonth.First().Year;
                data.Month = _daysOfMonth.First().Month;
            }
        }

        /// <summary>
        /// Reads each row from headerpos + 2 onward into a fixed layout. Cell 1 goes to table
        /// column 0, cell 2 to column 1, cell 3 to column 2, and the remaining cells, up to table
        /// column 70, become HH:mm start/finish times or "PI". No dates are added here; they come
        /// from the header pass.
        /// </summary>
        private void CreateAssignmentImportRowsDataTable(int headerpos, List<Row> rows, WorkbookPart workbookPart, ref ExcelData data)
        {
            int start = headerpos + 2;
            for (int r = start; r < rows.Count; r++)
            {
                var dataRow = data.NewRow();
                int currentRowNum = data.Rows.Count;
                Row row = rows[r];
                var cellEnum = GetExcelCellEnumerator(row);

                //step over the possible first empty cell
                cellEnum.MoveNext();

                int i = 0;
                bool addRow = true;

                //Jogviszony
                Cell currentcell = cellEnum.Current;
                if (currentcell != null)
                {
                    string columnValue = ReadAssignmentExcelCell(currentcell, workbookPart).Trim();
                    // A blank first cell skips the whole sheet row; continue moves on to the next
                    // row without adding it.
                    if (columnValue.Trim() == "")
                    {
                        addRow = false;
                        continue;
                    }

                    dataRow[i] = columnValue;
                }

                cellEnum.MoveNext();
                i++;

                //név torzsszám
                Cell currentcellTorzsszam = cellEnum.Current;
                if (currentcellTorzsszam != null)
                {
                    string columnValue = ReadExcelCell(currentcellTorzsszam, workbookPart).Trim();
                    if (i == 0 && columnValue.Trim() == "")
                    {
                        addRow = false;
                        break;
                    }

                    dataRow[i] = columnValue;
                }

                cellEnum.MoveNext();
                i++;

                //Date
                Cell currentcellDate = cellEnum.Current;
                if (currentcellDate != null)
                {
                    // Raw cell text is used here, with shared strings resolved but no percentage
                    // formatting applied.
                    string columnValue = ReadAssignmentExcelCell(currentcellDate, workbookPart).Trim();

                    if (i == 0 && columnValue.Trim() == "")
                    {
                        addRow = false;
                        break;
                    }

                    dataRow[i] = columnValue;
                }

                i++;

                //Start;Finish
                for (; cellEnum.MoveNext() && i <= 70; i++)
                {
                    string time = "";
                    Cell currentcell2 = cellEnum.Current;
                    string columnValue = ReadAssignmentExcelCell(currentcell2, workbookPart).Trim();
                    if (i ==  0 && columnValue.Trim() == "")
                    {
                        addRow = false;
                        break;
                    }

                    // A cell holding just "P" becomes "PI", the marker that SaveAssignment checks
                    // for when it sets the day type.
                    if (columnValue.Trim() == "P")
                    {
                        time = "PI";
                    }
                    else
                    {
                        // A numeric cell is read as an OLE Automation time fraction, so 0.375
                        // gives 09:00. Blank cells, text that does not parse as a number, and 0
                        // leave the default DateTime and give "00:00".
                        double dt = 0.0;

                        DateTime dttmp = new DateTime();

                        if (!string.IsNullOrWhiteSpace(columnValue))
                        {
                            // Spaces are removed before parsing, so a value with stray spaces can
                            // still be read as a number.
                            string tmpColumnVal = columnValue.Replace(" ", "");
                            double.TryParse(StringCleaner.ReplaceDecimalSeparator(tmpColumnVal), NumberStyles.Any, CultureInfo.InvariantCulture, out dt);

                            if (dt != 0)
                            {
                                dttmp = DateTime.FromOADate(dt);
                            }
                        }

                        // Only hour and minute are kept, each padded to two digits; any date part
                        // of the serial value is dropped.
                        time = dttmp.Hour.ToString().PadLeft(2, '0') + ":" + dttmp.Minute.ToString().PadLeft(2, '0');
                    }
                    dataRow[i] = time;

                }

                if (addRow)
                {
                    data.Rows.Add(dataRow);
                }
            }

            // Year and month come from the first header date, because the header pass filled
            // _daysOfMonth.
            if (_daysOfMonth.Any())
            {
                data.SetYearMonth = true;
                data.Year = _daysOfMonth.First().Year;
                data.Month = _daysOfMonth.First().Month;
            }
        }
        #endregion

        #region Excel tábla

        /// <summary>
        /// Returns an int which tells how many columns should be in the GridView beside employee number.
        /// </summary>
        private int ColumnNumber
        {
            get
            {
                // Evaluated on every access by building the expected header list again through
                // ColumnValues(false).
                return ExpectedHeader().Count() - 1; //without notProduction
            }
        }

        /// <summary>
        /// Checks only that the upload has a positive length and that the browser-reported content
        /// type is the xlsx MIME type. It stops after the first failure, so at most one error is
        /// added.
        /// </summary>
        private static bool ValidateExcelFileFormat(HttpPostedFile excelFile, ref ExcelData data)
        {
            //Check if the file is not empty
            if (excelFile.ContentLength <= 0)
            {
                data.Status.AddError(ErrorCode.EmtpyFile, null);
                return false;
            }

            //Check MIME Type
            if (excelFile.ContentType != @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
            {
                data.Status.AddError(ErrorCode.InvalidExcelFile, null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads every cell of each row, including the blank placeholders for gaps, and returns the
        /// index of the first row that MatchLoadHeaders accepts, or -1 if none does.
        /// </summary>
        private int FindHeader(WorkbookPart workbookPart, List<Row> rows)
        {
            for (int r = 1; r < rows.Count; r++) //Itt az elején fölösleges végigmenni
            {
                List<string> gridHeaders = new List<string>();
                Row row = rows[r];

                var cellEnum = GetExcelCellEnumerator(row);
                while (cellEnum.MoveNext())
                {
                    Cell currentcell = cellEnum.Current;
                    //nev;torzsszam;{dolgozo k:p;ebéd;baleset;ügyfélszolgálat;ünnepnap} 
                    string headerString = ReadExcelCell(currentcell, workbookPart).Trim();
                    gridHeaders.Add(headerString);
                }

                var isTheHeader = MatchLoadHeaders(gridHeaders);
                if (isTheHeader)
                {
                    return r;
                }
            }
            return -1;
        }

        #endregion

        #region Excel oszlop kezelés

        /// <summary>
        /// Builds a new list on every call; MatchLoadHeaders calls it once per loop step.
        /// </summary>
        private List<string> ExpectedHeader()
        {
            return ColumnValues(false).Select(x => x.Value).ToList();
        }

        /// <summary>
        /// Performs a prefix match: the row needs at least as many cells as expected, the first
        /// cells must equal the expected texts exactly (case-sensitive, after Trim), and any extra
        /// trailing cells are ignored. For example, 7 expected headers and a row of 9 cells whose
        /// first 7 match returns true.
        /// </summary>
        private bool MatchLoadHeaders(List<string> dataRow)
        {
            if (dataRow.Count < ExpectedHeader().Count)
                return false;

            for (int i = 0; i < dataRow.Count; i++)
            {
                if (i >= ExpectedHeader().Count)
                {
                    break;
                }
                var cellValue = dataRow[i];
                var header = ExpectedHeader()[i];
                if (cellValue != header)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// SpreadsheetML leaves empty cells out of a row, so this iterator yields a blank
        /// placeholder for each skipped column, making the yield position equal the zero-based
        /// column index. For example, cells at A and D give A, blank, blank, D. Trailing empty
        /// columns produce nothing.
        /// </summary>
        private IEnumerator<Cell> GetExcelCellEnumerator(Row row)
        {
            int currentCount = 0;
            foreach (Cell cell in row.Descendants<Cell>())
            {
                string columnName = GetColumnName(cell.CellReference);
                int currentColumnIndex = ConvertColumnNameToNumber(columnName);
                for (; currentCount < currentColumnIndex; currentCount++)
                {
                    Cell empty = new Cell();
                    empty.DataType = null;
                    empty.CellValue = new CellValue(string.Empty);
                    yield return empty;
                }

                yield return cell;
                currentCount++;
            }
        }

        /// <summary>
        /// Takes the letter part of a reference, so "AB12" gives "AB". Regex.Match throws
        /// ArgumentNullException if the cell has no CellReference.
        /// </summary>
        private string GetColumnName(string cellReference)
        {
            // Create a regular expression to match the column name portion of the cell name.
            Regex regex = new Regex("[A-Za-z]+");
            Match match = regex.Match(cellReference);
            return match.Value;
        }

        /// <summary>
        /// Converts column letters to a zero-based index and accepts only uppercase letters,
        /// throwing ArgumentException otherwise. The last letter counts from 0 and every earlier
        /// letter counts from 1. For example, "AB" reverses to B, A, giving 1 + 1×26 = 27, which is
        /// the 28th column; "A" gives 0 and "AA" gives 26.
        /// </summary>
        private int ConvertColumnNameToNumber(string columnName)
        {
            Regex alpha = new Regex("^[A-Z]+$");
            if (!alpha.IsMatch(columnName))
                throw new ArgumentException();

            char[] colLetters = columnName.ToCharArray();
            Array.Reverse(colLetters);

            int convertedValue = 0;
            for (int i = 0; i < colLetters.Length; i++)
            {
                char letter = colLetters[i];
                //// ASCII 'A' = 65
                int current = i == 0 ? letter - 65 : letter - 64;
                convertedValue += current * (int)Math.Pow(26, i);
            }

            return convertedValue;
        }

        #endregion

        #region Egy Excel cella beolvasása

        /// <summary>
        /// Egy cella adatát olvassa ki
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="workbookPart"></param>
        /// <returns></returns>
        private string ReadExcelCell(Cell cell, WorkbookPart workbookPart)
        {
            var cellValue = cell.CellValue;
            string text = (cellValue == null) ? cell.InnerText : cellValue.Text;

            if ((cell.DataType != null) && (cell.DataType == CellValues.SharedString))
            {
                // Enumerates the shared string table up to the index on every call, so the cost
                // grows with the index.
                text = workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(Convert.ToInt32(cell.CellValue.Text)).InnerText;
            }
            else
            {
                text = GetFormatedValue(cell, workbookPart);
            }
            return (text ?? string.Empty).Trim();
        }

        /// <summary>
        /// Same as ReadExcelCell but without the percentage formatting, so numeric cells keep their
        /// raw serial text, which the time conversion needs.
        /// </summary>
        private string ReadAssignmentExcelCell(Cell cell, WorkbookPart workbookPart)
        {
            var cellValue = cell.CellValue;
            string text = (cellValue == null) ? cell.InnerText : cellValue.Text;

            if ((cell.DataType != null) && (cell.DataType == CellValues.SharedString))
            {
                text = workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(Convert.ToInt32(cell.CellValue.Text)).InnerText;
            }
            return (text ?? string.Empty).Trim();
        }

        /// <summary>
        /// Does not resolve shared strings. Non-empty text is parsed with the current culture, and
        /// text that fails to parse yields DateTime.FromOADate(0), the OLE Automation base date,
        /// instead of null. FromOADate throws ArgumentException for values outside its range.
        /// </summary>
        private DateTime? ReadDateTimeExcelCell(Cell cell, WorkbookPart workbookPart)
        {
            var cellValue = cell.CellValue;
            string text = (cellValue == null) ? cell.InnerText : cellValue.Text;

            if (!string.IsNullOrEmpty(text))
            {
                double dt = 0.0;
                double.TryParse(text, out dt);
                return DateTime.FromOADate(dt);
            }

            return null;

        }

        /// <summary>
        /// Only cells whose style uses built-in number format 10, the SpreadsheetML "0.00%" format,
        /// are changed. The stored fraction is shown as a percentage without the sign, so 0.125
        /// becomes "12.50" using the current culture's decimal separator. Other cells return their
        /// inner text.
        /// </summary>
        private string GetFormatedValue(Cell cell, WorkbookPart workbookPart)
        {
            string result = cell.InnerText;

            CellFormat cellFormat = GetCellFormat(cell, workbookPart);

            if (cellFormat != null && cellFormat.NumberFormatId != 0 && cellFormat.NumberFormatId == 10)
            {
                double expectedDouble = 0;
                if (double.TryParse(result, NumberStyles.Float, CultureInfo.InvariantCulture, out expectedDouble))
                {
                    result = expectedDouble.ToString("0.00%");
                    result = result.Replace("%", "");
                }
            }

            return result;
        }

        /// <summary>
        /// StyleIndex is a position in the stylesheet's CellFormats list; a cell with no style
        /// index has no format, and null is returned.
        /// </summary>
        private CellFormat GetCellFormat(Cell cell, WorkbookPart workbookPart)
        {
            if (cell.StyleIndex == null)
                return null;
            var cellFormats = workbookPart.WorkbookStylesPart.Stylesheet.CellFormats;
            //CellFormat Gets or sets the display format for this cell. XF
            var cellStyleIndex = (int)cell.StyleIndex.Value;
            var cellFormat = (CellFormat)cellFormats.ElementAt(cellStyleIndex);
            return cellFormat;

        }

        /// <summary>
        /// Parses with the current culture and returns null instead of throwing when the text is
        /// not a number.
        /// </summary>
        private static DateTime? ParseOaDate(string text)
        {
            double oleDate;
            if (!double.TryParse(text, out oleDate))
                return null;

            return DateTime.FromOADate(oleDate);
        }

        #endregion

        #region Sheet és workbook kezelése

        /// <summary>
        /// Returns the first sheet whose name equals sheetName exactly, or null so that the caller
        /// can report MissingSheet.
        /// </summary>
        private Sheet FindSheet(WorkbookPart workbookPart, string sheetName)
        {
            // Retrieve a reference to the workbook part.
            // Find the sheet with the supplied name, and then use that 
            // Sheet object to retrieve a reference to the first worksheet.
            IEnumerable<Sheet> sheets =  workbookPart.Workbook.Descendants<Sheet>();
            Sheet theSheet = sheets.FirstOrDefault(s => (string)s.Name == sheetName);
            return theSheet;
        }

        /// <summary>
        /// Takes the first sheet in workbook order. First() throws InvalidOperationException when
        /// the workbook lists no sheets.
        /// </summary>
        private Sheet FindAssignmentImportSheet(WorkbookPart workbookPart)
        {
            Sheet theSheet = workbookPart.Workbook.Descendants<Sheet>().First();
            return theSheet;
        }

        /// <summary>
        /// Workbook beolvasása
        /// </summary>
        /// <param name="excelFile"></param>
        /// <param name="workbookPart"></param>
        /// <returns></returns>
        private string GetWorkBookPart(HttpPostedFile excelFile, out WorkbookPart workbookPart)
        {
            string msg =  null;
            try
            {
                var spreadSheetDocument = SpreadsheetDocument.Open(excelFile.InputStream, false);
                workbookPart = spreadSheetDocument.WorkbookPart;
            }
            catch (Exception ex)
            {
                workbookPart = null;
                msg = ex.Message;
            }
            return msg;
        }
        #endregion

        #region Mentés

        /// <summary>
        /// Turns each grid row into one daily record. The first row also supplies the month and
        /// audit fields of the parent record. The daily list is attached to the parent's DAL object
        /// before the parent is saved with the session, and the method returns true unless an
        /// exception propagates.
        /// </summary>
        public bool Save(TordeNor gvExcel, PlannedHourDbStatusEnum statusEnum)
        {
            WpEstimatedReturns dbWpEstimatedReturns = new WpEstimatedReturns(new VTPortal.DAL.Entities.WpEstimatedReturns());
            IList<VTPortal.DAL.Entities.WpEstimatedDailyReturns> dbWpEstimatedDailyReturns = new List<VTPortal.DAL.Entities.WpEstimatedDailyReturns>();

            for (int j = 0; j < gvExcel.Rows.Count; j++)
            {
                GridViewRow row = gvExcel.Rows[j];
                // Cell 0 holds the display date, cell 2 the distribution, and cells 3 to 6 the
                // salary, action, campaign and holiday flags.
                TableCell cellNAme = row.Cells[nameColumnId - 1];
                TableCell cellBasicId = row.Cells[basicIdColumnId];
                TableCell cellEntitled = row.Cells[basicIdColumnId + 1];
                TableCell cellAction = row.Cells[basicIdColumnId + 2];
                TableCell cellCampaign = row.Cells[basicIdColumnId + 3];
                TableCell cellHoliday = row.Cells[basicIdColumnId + 4];

                // The month is derived from the first row's date text, so the grid must be ordered
                // so that row 0 falls in the imported month.
                if (j == 0)
                {
                    //Header
                    dbWpEstimatedReturns.EstimatedMonth = ConvertDayToYearMonth(cellNAme.Text);
                    dbWpEstimatedReturns.Status = (int)statusEnum;
                    dbWpEstimatedReturns.DimCode = "";
                    dbWpEstimatedReturns.ModDate = Helper.DateToString(DateTime.Now);
                    dbWpEstimatedReturns.ModTime = Helper.TimeToString6(DateTime.Now); ;
                    dbWpEstimatedReturns.ModUserId = LoggedUser.UserId;

                }

                VTPortal.DAL.Entities.WpEstimatedDailyReturns dailyRowData = new VTPortal.DAL.Entities.WpEstimatedDailyReturns()
                {
                    WpEstimatedReturns = dbWpEstimatedReturns.GetDalObject(),
                    EstimatedDay = cellNAme.Text.Replace(".",""),
                    BasicDailyDist = StringCleaner.ConvertDistributionString(cellBasicId.Text),
                    SalaryFlag = _confSrv.LookupSalaryFlag(cellEntitled.Text),
                    ActionFlag = _confSrv.LookupActionFlag(cellAction.Text),
                    CamapignFlag = _confSrv.LookupCampaignFlag(cellCampaign.Text),
                    HolidayFlag = _confSrv.LookupHolidaysFlag(cellHoliday.Text),
                    ModDate = Helper.DateToString(DateTime.Now),
                    ModTime = Helper.TimeToString6(DateTime.Now),
                    ModUserId = 0
                };

                dbWpEstimatedDailyReturns.Add(dailyRowData);
            }

            VTPortal.DAL.Entities.WpEstimatedReturns dalWpEstimatedReturns = dbWpEstimatedReturns.GetDalObject();
            dalWpEstimatedReturns.WpEstimatedDailyReturns = dbWpEstimatedDailyReturns;
            // Saved after the daily list is attached, so the parent and its daily rows are written
            // in one Save call.
            dbWpEstimatedReturns.Save(m_session);
            return true;
        }

        /// <summary>
        /// The range start is the date part of the header cell at firstDateColumnId, and the end is
        /// the date part of the last header cell, both found by splitting on dateSeparator. The
        /// returned ids keep grid row order, so an id's list index is its grid row.
        /// </summary>
        private List<string> GetTorzsszamIdListByGrid(TordeNor gvExcel, ref string start, ref string end)
        {
            List<string> result = new List<string>();

            //header
            TableCell cellNAme = gvExcel.HeaderRow.Cells[firstDateColumnId];
            start = cellNAme.Text.Split(dateSeparator)[0];
            TableCell cellNAmeEnd = gvExcel.HeaderRow.Cells[gvExcel.HeaderRow.Cells.Count - 1];
            end = cellNAmeEnd.Text.Split(dateSeparator)[0];

            for (int j = 0; j < gvExcel.Rows.Count; j++)
            {
                GridViewRow row = gvExcel.Rows[j];
                TableCell cellTorzssz = row.Cells[basicIdColumnId];
                result.Add(cellTorzssz.Text);
            }
            return result;
        }

        /// <summary>
        /// Resets every hour, break, overtime and compensation value to zero, blanks the absence
        /// type and times, sets work type 1 and status "0", and marks the value as modified.
        /// DayType is not touched, so callers set it themselves.
        /// </summary>
        private void ClearPlanValue(PlanValue pv)
        {
            pv.WorkType = 1;
            pv.AbsenceType = " ";
            pv.Status = "0";
            pv.StartWork = " ";
            pv.FinishWork = " ";
            pv.DayShift = 0;
            pv.SwingShift = 0;
            pv.NightShift = 0;
            pv.BreakDayShift = 0;
            pv.BreakSwingShift = 0;
            pv.BreakNightShift = 0;
            pv.OvertimeDayShift = 0;
            pv.OvertimeSwingShift = 0;
            pv.OvertimeNightShift = 0;
            pv.CompensateDayShift = 0;
            pv.CompensateSwingShift = 0;
            pv.CompensateNightShift = 0;
            pv.Modified = true;
        }
        
        /// <summary>
        /// Loads the existing plan values for every listed user over the grid's date range, then
        /// overwrites each day from that user's grid row. Days marked "PI" are cleared; other days
        /// get hours and breaks from the start/finish text. All saves share one transaction, so any
        /// exception rolls everything back and is rethrown.
        /// </summary>
        public bool SaveAssignment(TordeNor gvExcel, string holidayEntitlement, int modUserId)
        {
            string start = "";
            string end = "";
            List<string> torzsszamList = GetTorzsszamIdListByGrid(gvExcel, ref start, ref end);
            var users = _portalManager.GetUserListByTorzsszamList(m_session, m_culture, torzsszamList).ToList();

            IDictionary<int, IDictionary<DateTime, int>> planIdList = new Dictionary<int, IDictionary<DateTime, int>>();

            // Dots are removed from the display dates before they are parsed back into DateTime.
            DateTime startdate = Helper.StringToDate(start.Replace(".", ""));
            DateTime enddate = Helper.StringToDate(end.Replace(".", ""));
            // Fills planIdList by ref with plan ids keyed by the user's BerAzon and by date; the
            // lookups below use the entry for startdate.
            var planValueOfUsers = WpRuleManager.GetFactPlanValueList(m_session, m_culture, users, startdate, 
                enddate, false, ref planIdList, false, false, false, holidayEntitlement);

            using(var t = m_session.BeginTransaction())
            {
                try
                {
                    foreach (var userPlanValues in planValueOfUsers)
                    {
                        if (userPlanValues.Value != null)
                        {
                            // Maps the user back to their grid row through the id's position in
                            // the list built from the grid.
                            int torzIndex = torzsszamList.IndexOf(userPlanValues.Key.DisplayTorzssz);
                            DateTime currDate = startdate;
                            // Each day takes two adjacent cells starting at column 3, so the third
                            // day of the range reads cells 7 and 8. Skipped days still advance by
                            // two to keep later days aligned.
                            int cell_index = firstDateColumnId;
                            while (currDate <= enddate)
                            {
                                if (!userPlanValues.Value.ContainsKey(currDate))
                                {
                                    currDate = currDate.AddDays(1);
                                    cell_index++;
                                    cell_index++;
                                    continue;
                                }
                                IList<PlanValue> pvs = userPlanValues.Value[currDate];
                                // A day is left unchanged if it has no plan value, more than one
                                // value, or a value with status "1".
                                if (pvs == null || pvs.Count() > 1 || pvs[0].Status == "1")
                                {
                                    currDate = currDate.AddDays(1);
                                    cell_index++;
                                    cell_index++;
                                    continue;
                                }


                                string timeStart = gvExcel.Rows[torzIndex].Cells[cell_index].Text;
                                cell_index++;
                                string timeFinish = gvExcel.Rows[torzIndex].Cells[cell_index].Text;
                                cell_index++;
                                var curr_pv = pvs[0];
                                // "PI" is written by the import reader for cells containing "P".
                                if (timeStart == "PI")
                                {
                                    curr_pv.DayType = DayTypeEnum.PI.ToString();
                                    ClearPlanValue(curr_pv);

                                }
                                else
                                {
                                    curr_pv.DayType = DayTypeEnum.MU.ToString();
                                    IList<RuleGroup> worktimeRuleGroupList = new List<RuleGroup>();
                                    // Rule groups are fetched with the plan id in force at
                                    // startdate for every day, and only the first group of each
                                    // type is used.
                                    worktimeRuleGroupList = WpRuleManager.GetRuleGroupListByTypeAndPlanId(m_session, m_culture, RuleGroupTypeEnum.WorkTime, planIdList[userPlanValues.Key.BerAzon][startdate]);
                                    TemplateRule worktimeParam = WpPlanGenerationManager.GetSharedEnabled(worktimeRuleGroupList[0].RuleSettingsList, planIdList[userPlanValues.Key.BerAzon][startdate]);
                                    IList<RuleGroup> postConditionRuleGroupList = WpRuleManager.GetRuleGroupListByTypeAndPlanId(m_session, m_culture, RuleGroupTypeEnum.PostCondition, planIdList[userPlanValues.Key.BerAzon][startdate]);
                                    // Parameters are built for the one-day window starting at
                                    // startdate, and only IsFixedBaseHourDE is taken from them.
                                    PlanGeneration.Parameters param = WpPlanGenerationManager.GeneratePlanParameters(postConditionRuleGroupList[0].RuleSettingsList, startdate, startdate.AddDays(1), startdate, startdate.AddDays(1));
                                    bool isFixedBaseHourDE = param.IsFixedBaseHourDE;


                                    // Clearing first makes sure values not set by CalculateMU,
                                    // such as overtime, end up zero instead of keeping older data.
                                    ClearPlanValue(curr_pv);
                                    CalculateMU(curr_pv, timeStart, timeFinish, worktimeParam, isFixedBaseHourDE);
                                }
                                curr_pv.Save(m_session, modUserId);
                                currDate = currDate.AddDays(1);
                            }
                        }
                    }
                    t.Commit();
                }
                catch
                {
                    t.Rollback();
                    throw;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Returns a break in minutes for a span of working hours. The template's after-6 and
        /// after-9 minutes replace the defaults of 20 and 45, and a failure reading the after-9
        /// value keeps 45. Up to 6 hours gives 0, over 6 up to 9 gives the after-6 break, and over
        /// 9 gives the after-9 break only if the hours minus the after-6 break still exceed 9. For
        /// example, with 20 minutes, 9.2 h gives 8.87 and so 20, while 9.5 h gives 9.17 and so the
        /// after-9 value.
        /// </summary>
        private int GetWorktimeBreakByWorkingHours(double hours, TemplateRule worktimeParam)
        {
            int worktimeAfter6Minute = 20;
            int worktimeAfter9Minute = 45;
            worktimeAfter6Minute = worktimeParam.WorkTimeAfter6;
            try
            {
                worktimeAfter9Minute = worktimeParam.WorkTimeAfter9;
            }
            catch { }
            int ret = 0;
            if (hours <= 6)
            {
                ret = 0;
            }
            else if (hours > 6 && hours <= 9)
            {
                ret = worktimeAfter6Minute;
            }
            else if (hours - (worktimeAfter6Minute / 60.0) > 9)
            {
                ret = worktimeAfter9Minute;
            }
            else
            {
                ret = worktimeAfter6Minute;
            }

            return ret;
        }

        /// <summary>
        /// Puts the whole break on a single period: EJ if any hours fall there, otherwise DU,
        /// otherwise DE. start and finish must both have values because .Value is read
        /// unconditionally.
        /// </summary>
        private WorktimeParameters SetWorktimeBreak(PlanValue planValue, DateTime? start, DateTime? finish, TemplateRule worktimeParam)
        {
            WorktimeParameters worktimeParameters = new WorktimeParameters();
            double diff = Helper.GetDiffHours(start.Value, finish.Value);
            int worktimeBreakMinute = GetWorktimeBreakByWorkingHours(diff, worktimeParam);
            worktimeParameters.WorktimeBreakDE = 0;
            worktimeParameters.WorktimeBreakDU = 0;
            worktimeParameters.WorktimeBreakEJ = 0;
            //start es finish adott idopontban varhatoak!!
            double hours_de = 0;
            double hours_du = 0;
            double hours_ej = 0;

            WpPlanGenerationManager.StartFinishWorkCorrectPeriod(start, finish, ref hours_de, ref hours_du, ref hours_ej, worktimeParameters, true,
                worktimeParam.HourDivisionStartDE, worktimeParam.HourDivisionStartDU, worktimeParam.HourDivisionStartEJ);

            if (hours_ej > 0)
            {
                worktimeParameters.WorktimeBreakEJ = worktimeBreakMinute;
            }
            else if (hours_du > 0)
            {
                worktimeParameters.WorktimeBreakDU = worktimeBreakMinute;
            }
            else if(hours_de > 0)
            {
                worktimeParameters.WorktimeBreakDE = worktimeBreakMinute;
            }
            return worktimeParameters;
        }

        /// <summary>
        /// Turns HH:mm start/finish text into shift hours and break minutes on planValue. When
        /// isFixedBaseHourDE is set, all net hours go to DayShift and the total break to
        /// BreakDayShift. Otherwise StartFinishWorkCorrectPeriod splits the hours across the three
        /// periods, and each period keeps its own break.
        /// </summary>
        private void CalculateMU(PlanValue planValue, string sStart, string sFinish, TemplateRule tmplRule, bool isFixedBaseHourDE)
        {
            DateTime? start = Helper.StringToTimeNull(sStart);
            DateTime? finish = Helper.StringToTimeNull(sFinish);

            if (finish.HasValue)
            {
                // A finish earlier than the start is taken as the next day, so 22:00 to 06:00
                // becomes an 8-hour span.
                if (start > finish)
                {
                    finish = finish.Value.AddDays(1);
                }
            }
            var worktimeParameters = new WorktimeParameters();
            worktimeParameters = SetWorktimeBreak(planValue, start, finish, tmplRule);

            double shiftDE = 0;
            double shiftDU = 0;
            double shiftEJ = 0;

            if (isFixedBaseHourDE)
            {
                // The span minus the total break converted to hours, rounded to 2 decimals. For
                // example, 8.5 h with a 20-minute break gives 8.5 − 0.33 = 8.17.
                shiftDE = Math.Round(Helper.GetDiffHours(start.Value, finish.Value) - (worktimeParameters.WorktimeBreakDE + worktimeParameters.WorktimeBreakDU + worktimeParameters.WorktimeBreakEJ) / 60.0, 2);
            }
            else
            {
                WpPlanGenerationManager.StartFinishWorkCorrectPeriod(start, finish, ref shiftDE, ref shiftDU, ref shiftEJ, worktimeParameters, true,
                    tmplRule.HourDivisionStartDE, tmplRule.HourDivisionStartDU, tmplRule.HourDivisionStartEJ);
            }
            // The original time texts are stored, not the day-adjusted finish.
            planValue.StartWork = sStart;
            planValue.FinishWork = sFinish;
            planValue.DayShift = shiftDE;
            planValue.SwingShift = shiftDU;
            planValue.NightShift = shiftEJ;

            if (isFixedBaseHourDE)
            {
                planValue.BreakDayShift = worktimeParameters.WorktimeBreakDE + worktimeParameters.WorktimeBreakDU + worktimeParameters.WorktimeBreakEJ;
            }
            else
            {
                planValue.BreakDayShift = worktimeParameters.WorktimeBreakDE;
                planValue.BreakSwingShift = worktimeParameters.WorktimeBreakDU;
                planValue.BreakNightShift = worktimeParameters.WorktimeBreakEJ;
            }
        }

        #endregion



        /// <summary>
        /// Beolvasott fájl és ellenőrzés után kitölti a dbStatus mezőt a visszatérési értékként
        /// visszaadott dáturmból kiszámított állapottal. Ha még nincs dátum megadva akkor NotRegistered
        /// értékkel tér vissza.
        /// </summary>
        /// <param name="xlsData"></param>
        /// <returns></returns>
        private void SetDbStatus(ref ExcelData xlsData)
        {
            // SetYearMonth is set only by the row readers when at least one date was accepted, so
            // this must run after them.
            if (!xlsData.SetYearMonth)
            {
                xlsData.DbStatus = PlannedHourDbStatusEnum.NotRegistered;
                return;
            }

            string yearMonth = xlsData.GivenYearMonth;
            // The status comes from whether the year-month from ExcelData already has saved data.
            PlannedHourDbStatusEnum status = IsAlreadySavedMonth(yearMonth);
            xlsData.DbStatus = status;
        }
        #endregion      
    }
}
