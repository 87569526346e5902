/*
 * Provides the business operations for planned-hour sales planning. It describes the spreadsheet
 * columns, checks and deletes stored estimated-return headers for a year-month, and converts
 * stored numeric or text status into PlannedHourDbStatusEnum. It also lists the shops that already
 * have a plan. Each data method builds a new PlannedHourSalesInfrastructureService over m_session,
 * which the constructor replaces with the portal manager's session, so all reads and deletes share
 * that session. Deletes run inside one transaction that is either committed as a whole or rolled
 * back, with the error rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VTPortal;
using VTPortal.BLL.Entities;
using VTPortal.Common.Extensions;
using VTPortal.DAL;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using System.Web.UI.WebControls;
using VTPortal.Enums;
using VTDAO = VTPortal.DAL.DAO;

using _WpEstimatedReturns = VTPortal.DAL.Entities.WpEstimatedReturns;
using _WpEstimatedDailyReturns = VTPortal.DAL.Entities.WpEstimatedDailyReturns;

using ZalreFen = VTPortal.BLL.Entities.Zalrefen;

namespace VTPortal.BLL.Management
{
    public class PlannedHourSalesService : ManagerBase
    {
        /// <summary>
        /// Created in the constructor; nothing else in the class reads it.
        /// </summary>
        private readonly PlannedHourSalesConfigService _configService;

        public PlannedHourSalesService(PortalManager portalManager)
        {
            // Closes the session the base class holds before adopting the portal manager's session
            // and culture, so later DAO calls and GetDayName use the manager's session and
            // language.
            m_session.Close();
            m_session = portalManager.ISession;
            m_culture = portalManager.Culture;
            _configService = new PlannedHourSalesConfigService();
        }

        /// <summary>
        /// Returns the seven base columns with their localized headers; with full set it adds five
        /// more (planned and revised returns, revised distribution, and basic and revised hours),
        /// giving twelve.
        /// </summary>
        protected Dictionary<TordeNor.ExcelColumn, string> ColumnValues(bool full = false)
        {
            var columns = new Dictionary<TordeNor.ExcelColumn, string>
                {
                    { TordeNor.ExcelColumn.Date, Resources.VTPortal.ATTENDANCE_REGISTER_DETAIL_LBL_DATE },
                    { TordeNor.ExcelColumn.Day, Resources.VTPortal.ATTENDANCE_TEMPLATE_DETAIL_SHORT_DAY_NAME },
                    { TordeNor.ExcelColumn.BasicDailyDist, Resources.VTPortal.DAILY_SALES_IN_PERCENT },
                    { TordeNor.ExcelColumn.SalaryFlag, Resources.VTPortal.SALARY },
                    { TordeNor.ExcelColumn.ActionFlag, Resources.VTPortal.ACTION },
                    { TordeNor.ExcelColumn.CampaignFlag, Resources.VTPortal.CAMPAIGN },
                    { TordeNor.ExcelColumn.HolidaysFlag, Resources.VTPortal.HOLIDAYS },
                };
            if (full)
            {
                columns.Add(TordeNor.ExcelColumn.BasicDailyReturn, Resources.VTPortal.SALES_PLANNER);
                columns.Add(TordeNor.ExcelColumn.RevisedDailyReturn, Resources.VTPortal.REVISED_SALES);
                columns.Add(TordeNor.ExcelColumn.RevisedDailyDist, Resources.VTPortal.REVISED_DAILY_SALES);
                columns.Add(TordeNor.ExcelColumn.BasicDailyHour, Resources.VTPortal.AVAILABLE_HOURS);
                columns.Add(TordeNor.ExcelColumn.RevisedDailyHour, Resources.VTPortal.REVISED_HOURS);
            }
            return columns;
        }

        /// <summary>
        /// Only the seven base columns have a type, so ColumnType throws for any of the five extra
        /// columns added by ColumnValues(true).
        /// </summary>
        protected Dictionary<TordeNor.ExcelColumn, Type> ColumnTypes()
        {
            return new Dictionary<TordeNor.ExcelColumn, Type>
                {
                    { TordeNor.ExcelColumn.Date, typeof(string) },
                    { TordeNor.ExcelColumn.Day, typeof(string) },
                    { TordeNor.ExcelColumn.BasicDailyDist, typeof(float) },
                    { TordeNor.ExcelColumn.SalaryFlag, typeof(int) },
                    { TordeNor.ExcelColumn.ActionFlag, typeof(int) },
                    { TordeNor.ExcelColumn.CampaignFlag, typeof(int) },
                    { TordeNor.ExcelColumn.HolidaysFlag, typeof(int) },
                };
        }

        /// <summary>
        /// Column position is the enum's underlying integer, so enum order must match the
        /// spreadsheet column order.
        /// </summary>
        protected int ColPos(TordeNor.ExcelColumn col)
        {
            return (int)col;
        }

        protected TordeNor.ExcelColumn ColPos(int col)
        {
            return (TordeNor.ExcelColumn)col;
        }

        protected Type ColumnType(TordeNor.ExcelColumn col)
        {
            // First throws InvalidOperationException when the column is missing from ColumnTypes.
            return ColumnTypes().First(t => t.Key == col).Value;
        }

        protected Type ColumnType(int col)
        {
            return ColumnType(ColPos(col));
        }

        public String ColumnName(TordeNor.ExcelColumn col)
        {
            // Uses the short column set, so asking for an extended column such as RevisedDailyHour
            // throws; use ColumnNameFull for those.
            return ColumnValues().First(c => c.Key == col).Value;
        }

        public String ColumnNameFull(int col)
        {
            return ColumnNameFull(ColPos(col));
        }

        public String ColumnNameFull(TordeNor.ExcelColumn col)
        {
            return ColumnValues(true).First(c => c.Key == col).Value;
        }
        public override void Initialize()
        {
        }

        public bool IsAlreadySavedMonthAndDays(String yearMonth)
        {
            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);

            // True when at least one daily-return row exists for the month; the rows themselves
            // are not inspected.
            IList<_WpEstimatedDailyReturns> estimatedDailyReturnsesHeader = dao.GetWpEstimatedDailyReturns(yearMonth);
            return estimatedDailyReturnsesHeader.Any();
        }

        public PlannedHourDbStatusEnum IsAlreadySavedMonth(String yearMonth)
        {
            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);

            // Only the first header row decides the month's status; the other rows are not
            // checked.
            IList<_WpEstimatedReturns> returns = dao.GetWpEstimatedReturns(yearMonth);
            bool any = returns.Any();
            if (any == false)
            {
                // Unknow marks a month that has no stored headers.
                return PlannedHourDbStatusEnum.Unknow;// Not existed
            }

            var row0 = returns.First();
            return ExtractDbStatus(row0.Status);
        }

        public PlannedHourDbStatusEnum ExtractDbStatus(double dbstatus)
        {
            PlannedHourDbStatusEnum plannedHourDbStatus;
            // The double is truncated before parsing, so 1.9 becomes 1, whereas
            // ConvertDoubleToPlannedHourDbStatusEnum rounds it to 2.
            var parseResult = Enum.TryParse(((int)dbstatus).ToString(), out plannedHourDbStatus);
            if (parseResult == false)
            {
                return PlannedHourDbStatusEnum.Draf;
            }
            return plannedHourDbStatus;
        }

        public bool DeleteEstimatedReturns(String yearMonth)
        {
            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);

            IList<_WpEstimatedReturns> returns = dao.GetWpEstimatedReturns(yearMonth);
            bool any = returns.Any();

            // Status is stored as a double, so equality uses a 0.1 tolerance. All is true for an
            // empty list, so a month with no rows goes through the transaction with nothing to
            // delete and returns true.
            bool allRowAreDraf = returns.All(s => Math.Abs(s.Status - (int)PlannedHourDbStatusEnum.Draf) < 0.1);
            if (allRowAreDraf)
            {
                var transection = m_session.BeginTransaction();
                try
                {
                    foreach (var item in returns)
                    {
                        m_session.Delete(item);
                    }
                    transection.Commit();
                }
                catch
                {
                    transection.Rollback();
                    throw;
                }

                // True means every row was Draf and was deleted. False means at least one row had
                // another status and nothing was removed.
                return true;
            }
            return false;
        }

        public String ConvertDayToYearMonth(String fullDate)
        {
            // Strips the dots and keeps the first six characters, so "2013.11.05" becomes
            // "20131105" and then "201311". Input shorter than six characters after stripping
            // makes Remove throw.
            string noDotDate = fullDate.Replace(".", "");
            return noDotDate.Remove(6);
        }

        public int Delete(TordeNor gvExcel, String dimCode, PlannedHourDbStatusEnum? status)
        {
            int rowCount = 0;
            // The year-month comes from the grid's first date label, so the grid must hold at
            // least one dated row in that format.
            var dateLabel = gvExcel.Date(0);
            var yearMonth = ConvertDayToYearMonth(dateLabel.Text);

            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);
            // Headers are filtered by year-month, shop code and optional status; the method
            // returns how many were deleted, or 0 when none match.
            IList<_WpEstimatedReturns> headers = dao.GetEstimatedHeaderData(yearMonth, dimCode, status);

            bool any = headers.Any();
            if (any)
            {
                var transection = m_session.BeginTransaction();
                try
                {
                    foreach (var item in headers)
                    {
                        m_session.Delete(item);
                        rowCount++;
                    }
                    transection.Commit();
                }
                catch
                {
                    transection.Rollback();
                    throw;
                }
            }

            return rowCount;
        }

        public List<Entities.Zalrefen.WpEstimatedReturns> GetEstimatedReturns(string yearMonth, string shopCode, PlannedHourDbStatusEnum? status)
        {
            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);

            IList<_WpEstimatedReturns> headers = dao.GetEstimatedHeaderData(yearMonth, shopCode, status);

            // Wraps each DAL header in the BLL entity so callers never get the mapped DAL objects.
            return headers.Select(wpEstimatedReturnse => new Entities.Zalrefen.WpEstimatedReturns(wpEstimatedReturnse)).ToList();
        }

        public String GetDayName(String textDate)
        {
            bool isDate = Helper.IsStringADate(textDate);
            if (!isDate)
            {
                // Text that is not a date yields an empty day name instead of an exception.
                return "";
            }
            var date = Helper.StringToDate(textDate);
            var engDayName = date.DayOfWeek;
            // DayOfWeek counts from Sunday as 0, which matches the order of the culture's
            // DayNames, so a Monday date gives the localized name at index 1.
            return m_culture.DateTimeFormat.DayNames[(int)engDayName];
        }

        public static PlannedHourDbStatusEnum? ConvertDoubleToPlannedHourDbStatusEnum(double? status)
        {
            return status == null ? default(PlannedHourDbStatusEnum?) : ConvertDoubleToPlannedHourDbStatusEnum(status.Value);
        }

        public static PlannedHourDbStatusEnum ConvertDoubleToPlannedHourDbStatusEnum(double status)
        {
            // Rounds before casting, so a stored 1.6 maps to enum value 2. Values outside the
            // enum's defined members are cast without a check.
            double roundedValue = Math.Round(status);
            var value = (int)roundedValue;

            return (PlannedHourDbStatusEnum)value;
        }

        public static PlannedHourDbStatusEnum ConvertStringToPlannedHourDbStatusEnum(String statusText)
        {
            // Text without valid data, as well as text that fails to parse after cleaning, falls
            // back to Draf.
            if (StringCleaner.FieldHAsValidData(statusText) == false)
            {
                return PlannedHourDbStatusEnum.Draf;
            }

            PlannedHourDbStatusEnum status;
            var parseSuccess = Enum.TryParse(StringCleaner.Clear( statusText, false), out status);
            if (parseSuccess == false)
            {
                return PlannedHourDbStatusEnum.Draf;
            }

            return status;
        }

        /// <summary>
        /// Shops that already have estimated returns for the given month
        /// </summary>
        /// <param name="yearMonth">Ex. 201311</param>
        /// <returns></returns>
        public List<string> GetAlreadyAssignedShops(string yearMonth)
        {
            var result = new List<string>();

            var dao = new VTDAO.PlannedHourSalesInfrastructureService(m_session);
            // Reads headers for the month with null shop and null status, then keeps each
            // non-blank DimCode once, in the order first seen.
            IList<_WpEstimatedReturns> headers = dao.GetEstimatedHeaderData(yearMonth, null, (PlannedHourDbStatusEnum?)null);
            foreach (var estimatedReturnses in headers)
            {
                var shop = estimatedReturnses.DimCode;
                bool isValidShop = string.IsNullOrWhiteSpace(shop) == false;
                if (isValidShop == false)
                {
                    continue;
                }

                // Linear duplicate check; each shop code is added only once.
                bool existed = result.Any(dc => shop == dc);
                if (existed == false)
                {
                    result.Add(shop);
                }
            }

            return result;
        }

    }
}
