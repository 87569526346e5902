/*
 * Handles the shop-level daily breakdown of planned returns and hours. The rows of a TordeNor grid
 * become one WpEstimatedReturns header plus one WpEstimatedDailyReturns detail per row, which are
 * saved through the header and read back as EditableRow or DisplayRow lists. Each stored header
 * carries a PlannedHourDbStatusEnum status that the methods move along. SaveAssigment stores a
 * month as LoadedAssignedToShop and closes that month's re-opened reference, AutoSave rewrites an
 * assigned shop sheet, and CloseShopAssigment and ReOpenShopAssigment switch between
 * LoadedAssignedToShop and LoadedShopClosed. _confSrv turns flag label texts into stored codes on
 * save and back into names on read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using VTPortal.DAL.Entities;
using System.Collections;
using NHibernate;
using VTPortal.Enums;
using System.Web.UI.WebControls;
using VTPortal.BLL.Entities.Zalrefen;
using VTPortal.BLL.Entities;
using ZalreFen.RulesLawController;
using VTPortal.BLL.Localization;
using WpEstimatedReturns = VTPortal.BLL.Entities.Zalrefen.WpEstimatedReturns;
using WpEstimatedDailyReturns = VTPortal.DAL.Entities.WpEstimatedDailyReturns;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Termelő bolti Napi bontású tervezés üzleti logikáját tartalmazó osztály.
    /// </summary>
    public sealed class PlannedHourSalesPlannerService : PlannedHourSalesService
    {
        /// <summary>
        /// Turns salary, action, campaign and holiday label texts into stored flag codes (the
        /// Lookup...Flag calls), and codes back into display names (the Lookup...Name calls); every
        /// save and extract method uses it.
        /// </summary>
        readonly PlannedHourSalesConfigService _confSrv;

        /// <summary>
        /// Takes the logged user from the portal manager, because every saved header and detail is
        /// stamped with LoggedUser.UserId.
        /// </summary>
        public PlannedHourSalesPlannerService(PortalManager portalManager)
            : base(portalManager)
        {
            LoggedUser = portalManager.LoggedUser;
            _confSrv = new PlannedHourSalesConfigService();
        }

        /// <summary>
        /// Nothing to prepare; all work happens in the save, extract and status methods.
        /// </summary>
        public override void Initialize() { }

        /// <summary>
        /// Bolti excel automatikus mentése.
        /// </summary>
        /// <param name="gvShop"></param>
        /// <returns></returns>
        public bool AutoSave(TordeNor gvShop)
        {
            // Returns false before anything is deleted when the grid has no valid dim code text.
            if (StringCleaner.FieldHAsValidData(gvShop.GetDimCode().Text) == false)
                return false;

            string dimCode = gvShop.GetDimCode().Text;

            if (StringCleaner.FieldHAsValidData(gvShop.GetStatus().Text) == false)
                return false;

            string statusStr = gvShop.GetStatus().Text;

            // Only a sheet still in LoadedAssignedToShop is saved automatically; any other status,
            // including a closed shop, returns false with nothing changed.
            PlannedHourDbStatusEnum statusEnum = ConvertStringToPlannedHourDbStatusEnum(statusStr);

            if (statusEnum != PlannedHourDbStatusEnum.LoadedAssignedToShop)
                return false;

            // Delete runs before SaveShop, on the same dim code and status; SaveShop always builds
            // a brand-new header from the grid.
            Delete(gvShop, dimCode, PlannedHourDbStatusEnum.LoadedAssignedToShop);

            return SaveShop(gvShop, dimCode, PlannedHourDbStatusEnum.LoadedAssignedToShop);
        }

        /// <summary>
        /// Bolti excel mentése.
        /// </summary>
        /// <param name="gvShop"></param>
        /// <param name="dimCode"></param>
        /// <param name="statusEnum"></param>
        /// <returns></returns>
        public bool SaveShop(TordeNor gvShop, string dimCode, PlannedHourDbStatusEnum statusEnum)
        {
            // The header is filled from row 0 only, while every row, row 0 included, yields one
            // detail. With zero rows the header keeps its default fields and an empty detail list,
            // and it is still saved.
            WpEstimatedReturns header = new WpEstimatedReturns(new VTPortal.DAL.Entities.WpEstimatedReturns());
            IList<WpEstimatedDailyReturns> details = new List<WpEstimatedDailyReturns>();

            for (int i = 0; i < gvShop.Rows.Count; i++)
            {
                var dayLabel = gvShop.Date(i);
                var basicDailyDistLabel = gvShop.BasicDailyDistCell(i);
                var salaryLabel = gvShop.Salary(i);
                var actionLabel = gvShop.Action(i);
                var campaignLabel = gvShop.Campaign(i);
                var holidaysLabel = gvShop.Holidays(i);

                if (i == 0)
                {
                    // Month-level figures come from the grid's summary cells rather than the row,
                    // so they are read once. Numbers are parsed by StringCleaner, and DimType
                    // marks the record as a shop record.
                    header.EstimatedMonth = ConvertDayToYearMonth(dayLabel.Text);
                    header.BasicReturn = StringCleaner.GetLongFromString(gvShop.GetBasicReturn().Text);
                    header.BasicEfficiency = StringCleaner.GetIntFromString(gvShop.GetBasicEfficiency().Text);
                    header.BasicHours = StringCleaner.GetIntFromString(gvShop.GetBasicHours().Text);
                    header.RevisedReturn = StringCleaner.GetLongFromString(gvShop.GetMonthlySalesCustom().Text);
                    header.RevisedEfficiency = StringCleaner.GetIntFromString(gvShop.GetRevisedEfficiency().Text);
                    header.RevisedHours = StringCleaner.GetIntFromString(gvShop.GetRevisedDailyHourSum().Text);
                    header.Margin = StringCleaner.GetIntFromString(gvShop.GetMargin().Text);
                    header.DimType = (int)DimTypeFlag.Shop;
                    header.DimCode = dimCode;
                    header.ModDate = Helper.DateToString(DateTime.Now);
                    header.ModTime = Helper.TimeToString6(DateTime.Now);
                    header.ModUserId = LoggedUser.UserId;
                    header.Status = (int)statusEnum;
                }

                WpEstimatedDailyReturns detail = new WpEstimatedDailyReturns();
                // Each detail points to the header's DAL object, and that object receives the
                // detail list below, so both sides of the link are set before the save.
                detail.WpEstimatedReturns = header.GetDalObject();
                // The dots of the date label are removed, so the day is stored as digits only.
                detail.EstimatedDay = dayLabel.Text.Replace(".", "");
                detail.BasicDailyHours = StringCleaner.GetIntFromString(gvShop.BasicDailyHourCell(i).Text);

                string s = gvShop.BasicDailyReturnCell(i).Text;
                detail.BasicDailyReturn = StringCleaner.GetLongFromString(s);

                s = gvShop.RevisedDailyReturnCell(i).Text;
                detail.RevisedDailyReturn = StringCleaner.GetLongFromString(s);
                detail.BasicDailyDist = StringCleaner.ConvertDistributionString(basicDailyDistLabel.Text);
                detail.RevisedDailyDist = StringCleaner.ConvertDistributionString(gvShop.RevisedDailyDistCell(i).Text);
                detail.RevisedDailyHours = StringCleaner.GetIntFromString(gvShop.RevisedDailyHourCell(i).Text);
                // Label texts become flag codes here; Extract and ExtractDisplay turn them back
                // with the matching Lookup...Name calls.
                detail.SalaryFlag = _confSrv.LookupSalaryFlag(salaryLabel.Text);
                detail.ActionFlag = _confSrv.LookupActionFlag(actionLabel.Text);
                detail.CamapignFlag = _confSrv.LookupCampaignFlag(campaignLabel.Text);
                detail.HolidayFlag = _confSrv.LookupHolidaysFlag(holidaysLabel.Text);
                detail.ModDate = Helper.DateToString(DateTime.Now);
                detail.ModTime = Helper.TimeToString6(DateTime.Now);
                detail.ModUserId = LoggedUser.UserId;

                details.Add(detail);
            }

            var dalHeader = header.GetDalObject();
            dalHeader.WpEstimatedDailyReturns = details; // a saveAll csak így működött
            // No transaction is opened here, unlike in SaveAssigment and
            // ChangeShopAssigmentStatus.
            header.Save(m_session);

            // Returns true whenever no exception is thrown; a failure shows up only as an
            // exception.
            return true;
        }

        /// <summary>
        /// Adatkinyerő függvény a szerkeszthető sorokhoz.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<EditableRow> Extract(WpEstimatedReturns data)
        {
            // Walks the header's stored details in list order and maps each one to an editable
            // row, turning flag codes back into names and adding the day name from GetDayName.
            // Returns an empty list when there are no details.
            var result = new List<EditableRow>();
            var header = data.GetDalObject();

            IList<WpEstimatedDailyReturns> details = header.WpEstimatedDailyReturns;

            foreach (WpEstimatedDailyReturns detail in details)
            {
                EditableRow row = new EditableRow();
                row.EstimatedDay = detail.EstimatedDay;
                row.EstimatedDayName = GetDayName(detail.EstimatedDay);
                row.BasicDailyDist = detail.BasicDailyDist;
                row.SalaryFlag = _confSrv.LookupSalaryName(detail.SalaryFlag);
                row.ActionFlag = _confSrv.LookupActionName(detail.ActionFlag);
                row.CamapignFlag = _confSrv.LookupCampaignName(detail.CamapignFlag);
                row.HolidayFlag = _confSrv.LookupHolidaysName(detail.HolidayFlag);
                row.BasicDailyReturn = detail.BasicDailyReturn;
                row.RevisedDailyReturn = detail.RevisedDailyReturn;
                row.RevisedDailyDist = detail.RevisedDailyDist;
                row.BasicDailyHours = detail.BasicDailyHours;
                row.RevisedDailyHours = detail.RevisedDailyHours;
                result.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Feltöltött excel mentése.
        /// </summary>
        /// <param name="gvExcel"></param>
        /// <param name="dimCode"></param>
        /// <returns></returns>
        public bool SaveAssigment(TordeNor gvExcel, string dimCode)
        {
            // Stores an uploaded sheet for a dim code as LoadedAssignedToShop. The header gets
            // only month, status, dim code and audit fields, and each detail only its day, basic
            // distribution and four flags; the return, hour and revised columns are not filled.
            WpEstimatedReturns header = new WpEstimatedReturns(new VTPortal.DAL.Entities.WpEstimatedReturns());
            IList<WpEstimatedDailyReturns> details = new List<WpEstimatedDailyReturns>();
            string estimatedMonth = null;

            for (int i = 0; i < gvExcel.Rows.Count; i++)
            {
                var dayLabel = gvExcel.Date(i);
                var basicDailyDistLabel = gvExcel.BasicDailyDistCell(i);
                var salaryLabel = gvExcel.Salary(i);
                var actionLabel = gvExcel.Action(i);
                var campaignLabel = gvExcel.Campaign(i);
                var holidaysLabel = gvExcel.Holidays(i);

                if (i == 0)
                {
                    header.EstimatedMonth = ConvertDayToYearMonth(dayLabel.Text);
                    // The month is also kept in a local so that CloseReference can find that
                    // month's reference record.
                    estimatedMonth = ConvertDayToYearMonth(dayLabel.Text);
                    header.Status = (double)PlannedHourDbStatusEnum.LoadedAssignedToShop;
                    header.DimCode = dimCode;
                    header.ModDate = Helper.DateToString(DateTime.Now);
                    header.ModTime = Helper.TimeToString6(DateTime.Now);
                    header.ModUserId = LoggedUser.UserId;
                }

                var detail = new WpEstimatedDailyReturns()
                {
                    WpEstimatedReturns = header.GetDalObject(),
                    EstimatedDay = dayLabel.Text.Replace(".", ""),
                    BasicDailyDist = StringCleaner.ConvertDistributionString(basicDailyDistLabel.Text),
                    SalaryFlag = _confSrv.LookupSalaryFlag(salaryLabel.Text),
                    ActionFlag = _confSrv.LookupActionFlag(actionLabel.Text),
                    CamapignFlag = _confSrv.LookupCampaignFlag(campaignLabel.Text),
                    HolidayFlag = _confSrv.LookupHolidaysFlag(holidaysLabel.Text),
                    ModDate = Helper.DateToString(DateTime.Now),
                    ModTime = Helper.TimeToString6(DateTime.Now),
                    ModUserId = LoggedUser.UserId
                };

                details.Add(detail);
            }

            // Closing the reference and saving the new header share one transaction; if either
            // throws, both are rolled back and the exception is rethrown.
            ITransaction transaction = m_session.BeginTransaction();

            try
            {
                // Runs before the header save inside the same transaction; a false result (no
                // re-opened reference) does not stop the save.
                CloseReference(estimatedMonth);
                var dalHeader = header.GetDalObject();
                dalHeader.WpEstimatedDailyReturns = details; // a saveAll csak így működött
                header.Save(m_session);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }

            return true;
        }

        public bool CloseReference(string yearMonth)
        {
            // Looks for the month's header in LoadedReOpened with a null dim code. None returns
            // false, more than one throws, and exactly one is switched to LoadedClosed.
            var find = GetEstimatedReturns(yearMonth, null, PlannedHourDbStatusEnum.LoadedReOpened);

            if (find.Count == 0)
                return false;

            if(find.Count > 1)
                throw new Exception("CloseReference: több rekord érekezett egy helyett");

            var header = find.First();
            header.Status = (double)PlannedHourDbStatusEnum.LoadedClosed;
            header.ModDate = Helper.DateToString(DateTime.Now);
            header.ModTime = Helper.TimeToString6(DateTime.Now);
            header.ModUserId = LoggedUser.UserId;
            // Every detail gets the same modification user and time stamp as its header before the
            // single header save.
            var details = header.GetDalObject().WpEstimatedDailyReturns;

            foreach (WpEstimatedDailyReturns detail in details)
            {
                detail.ModDate = Helper.DateToString(DateTime.Now);
                detail.ModTime = Helper.TimeToString6(DateTime.Now);
                detail.ModUserId = LoggedUser.UserId;
            }

            // Opens no transaction of its own; when called from SaveAssigment it runs inside that
            // method's transaction.
            header.Save(m_session);

            return true;
        }

        /// <summary>
        /// Adatkinyerő függvény a megjelenítendő sorokhoz.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<DisplayRow> ExtractDisplay(WpEstimatedReturns data)
        {
            // Like Extract, but fills only the day, day name, basic distribution and flag names,
            // without return or hour figures.
            var result = new List<DisplayRow>();
            var header = data.GetDalObject();

            IList<WpEstimatedDailyReturns> details = header.WpEstimatedDailyReturns;

            foreach (WpEstimatedDailyReturns detail in details)
            {
                DisplayRow row = new DisplayRow
                    {
                        EstimatedDay = detail.EstimatedDay,
                        EstimatedDayName = GetDayName(detail.EstimatedDay),
                        BasicDailyDist = detail.BasicDailyDist,
                        SalaryFlag = _confSrv.LookupSalaryName(detail.SalaryFlag),
                        ActionFlag = _confSrv.LookupActionName(detail.ActionFlag),
                        CamapignFlag = _confSrv.LookupCampaignName(detail.CamapignFlag),
                        HolidayFlag = _confSrv.LookupHolidaysName(detail.HolidayFlag),
                    };

                result.Add(row);
            }

            return result;
        }
    
        /// <summary>
        /// Moves the grid's shop record from LoadedAssignedToShop to LoadedShopClosed; returns
        /// false when no record is in the starting status.
        /// </summary>
        public bool CloseShopAssigment(TordeNor gvShop)
        {
            return ChangeShopAssigmentStatus(gvShop, PlannedHourDbStatusEnum.LoadedAssignedToShop, PlannedHourDbStatusEnum.LoadedShopClosed);
        }

        private bool ChangeShopAssigmentStatus(TordeNor gvShop, PlannedHourDbStatusEnum from, PlannedHourDbStatusEnum to)
        {
            // The month comes from the first row's date label; together with the grid's dim code
            // and the from status it selects the header.
            Label dayLabel = gvShop.Date(0);
            string estimatedMonth = ConvertDayToYearMonth(dayLabel.Text);
            string dimCode = gvShop.GetDimCode().Text;
            var find = GetEstimatedReturns(estimatedMonth, dimCode, from);

            if (find.Count == 0)
                return false;

            // Exactly one header may match. More than one throws, and zero returns false before
            // anything is changed.
            if(find.Count > 1)
                throw new Exception("CloseReference: több rekord érekezett egy helyett");

            var header = find.First();
            header.Status = (int)to;
            header.ModDate = Helper.DateToString(DateTime.Now);
            header.ModTime = Helper.TimeToString6(DateTime.Now);
            header.ModUserId = LoggedUser.UserId;
            var details = header.GetDalObject().WpEstimatedDailyReturns;

            foreach (WpEstimatedDailyReturns detail in details)
            {
                detail.ModDate = Helper.DateToString(DateTime.Now);
                detail.ModTime = Helper.TimeToString6(DateTime.Now);
                detail.ModUserId = LoggedUser.UserId;
            }

            // Only the save is inside the transaction. On failure it is rolled back and rethrown,
            // while the header object in memory already holds the new status and stamps.
            ITransaction transaction = m_session.BeginTransaction();

            try
            {
                header.Save(m_session);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }

            return true;
        }

        /// <summary>
        /// Maps a status to its localized text through the resource manager with m_culture; null or
        /// any value not listed gets the error text.
        /// </summary>
        public string GetStatusText(PlannedHourDbStatusEnum? statusEnum)
        {
            switch (statusEnum)
            {
                case PlannedHourDbStatusEnum.LoadedOpen:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_UNLOAD", m_culture);
                case PlannedHourDbStatusEnum.LoadedReOpened:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_REFOPEN", m_culture);
                case PlannedHourDbStatusEnum.LoadedClosed:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_REFCLOSED", m_culture);
                case PlannedHourDbStatusEnum.LoadedAssignedToShop:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_ASSIGNED_TO_SHOP", m_culture);
                case PlannedHourDbStatusEnum.LoadedShopClosed:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_SHOP_CLOSED", m_culture);
                default:
                    return global::Resources.VTPortal.ResourceManager.GetString(
                        "PLANNED_HOURS_SALES_STATUS_ERROR", m_culture);
            }
        }

        /// <summary>
        /// The reverse of CloseShopAssigment: LoadedShopClosed goes back to LoadedAssignedToShop.
        /// The bool from ChangeShopAssigmentStatus is returned boxed as object.
        /// </summary>
        public object ReOpenShopAssigment(TordeNor gvShop)
        {
            return ChangeShopAssigmentStatus(gvShop, PlannedHourDbStatusEnum.LoadedShopClosed, PlannedHourDbStatusEnum.LoadedAssignedToShop);
        }
    }
}
