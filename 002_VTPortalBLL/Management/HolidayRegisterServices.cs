/*
 * Checks and updates holiday records held in a nested map from User to an integer berAzon to day
 * to Holiday, and counts a user's remaining yearly holidays. CheckHolidayApportionment only
 * appends warning texts to the caller's list. The two conflict methods change each Holiday's
 * SzabadsagAllapot according to its BerStatusz and save through Holiday.Save with the
 * PortalManager's session. GetTotalDaysOfHolidayReducedWithApproved loads its own holidays through
 * HolidayManager. The class has no fields, and a null holidayList makes the three map-based
 * methods return before any holiday is examined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities;
using VTPortal.BLL.Parameters;

namespace VTPortal.BLL.Management
{
    public class HolidayRegisterService
    {
        #region Public Functions

        /// <summary>
        /// Appends one warning for each user and berAzon whose count of past actual holidays is
        /// below the required count. warningList must be non-null, and nothing is saved.
        /// </summary>
        public void CheckHolidayApportionment(List<string> warningList, PortalManager portalmanager, IDictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> holidayList, int year, User loggedUser)
        {
            //Date param
            DateTime now = DateTime.Now;
            double eves = portalmanager.Parameters.GetEvesSzabadsagSzazalekByDate(now);
            if (holidayList == null) return;
            ParameterManager parameterManager = new ParameterManager(portalmanager);

            int holidaysPerYear;
            int requiredUsedHolidays;
            int allUsedHolidays;
            foreach (User usr in holidayList.Keys)
            {
                foreach (int berAzon in holidayList[usr].Keys)
                {
                    holidaysPerYear = usr.GetHolidayPerYearByBerAzon(berAzon, year);
                    // Floors the product of the yearly entitlement and the value read at the
                    // start; 21 days and 0.5 give 10.5, which is floored to 10.
                    requiredUsedHolidays = (int)Math.Floor(Convert.ToDouble(holidaysPerYear) * eves);
                    allUsedHolidays = 0;
                    foreach (Holiday hol in holidayList[usr][berAzon].Values)
                    {
                        // Only days strictly earlier than now that IsHolidayActual accepts are
                        // counted, so future holidays never reduce a shortfall.
                        if (hol.Day < now && hol.IsHolidayActual())
                        {
                            ++allUsedHolidays;
                        }
                    }
                    if (allUsedHolidays < requiredUsedHolidays)
                    {
                        // Fetches the message once per shortfall. With 7 used of 10 required, the
                        // text gets 7, 10 and Torzs.Nev as format arguments {0}, {1} and {2}. A
                        // missing or disabled message adds nothing, and usr.Torzs must be non-null
                        // here.
                        MessageData warningMessage = parameterManager.GetParametersMessageData(Enums.MailType.FigyelmeztetesSzabadsagOsszerendeles);
                        if (warningMessage != null)
                        {
                            bool enabled = ParameterManager.GetMessageIsEnabledByMessageData(warningMessage, loggedUser);
                            if (enabled)
                                warningList.Add(string.Format(warningMessage.Text, allUsedHolidays, requiredUsedHolidays, usr.Torzs.Nev));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Looks only at holidays whose BerStatusz is MunkaidoKezdeteLevalasztva and whose
        /// IsAbsencePayrollOrSIRecorded is true; every other holiday is left untouched.
        /// </summary>
        public void CheckHolidayBerConflictNotHoliday(AttendanceManager attendanceManager, PortalManager portalmanager, IDictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> holidayList, IDictionary<string, VTPortal.BLL.Entities.AbsenceParameters> absenceTypeList, string elteresKalkulaltKey, string elteresJovahagyottKey, string elteresElutasitottKey, VTPortal.BLL.Entities.User loggedUser)
        {
            if (holidayList == null) return;

            foreach (User user in holidayList.Keys)
            {
                foreach (int berAzon in holidayList[user].Keys)
                {
                    foreach (Holiday holiday in holidayList[user][berAzon].Values)
                    {
                        if (holiday.BerStatusz == Enums.BerStatusz.MunkaidoKezdeteLevalasztva && holiday.IsAbsencePayrollOrSIRecorded)
                        {
                            // Actual holidays are set to NaptariIgenyJovahagyva, flagged Modified
                            // and saved at once. The else branch changes the state in memory only,
                            // with no Save call.
                            if (holiday.IsHolidayActual())
                            {
                                //Jóváhagyva
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.NaptariIgenyJovahagyva;
                                holiday.Modified = true;
                                holiday.Save(user, loggedUser.UserId, portalmanager.ISession, attendanceManager, absenceTypeList, elteresKalkulaltKey, elteresJovahagyottKey, elteresElutasitottKey);
                            }
                            else
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.NaptariIgenyVisszaToltes;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves each holiday's SzabadsagAllapot according to its BerStatusz, its current state and
        /// its day, then saves it once if any step changed it. The first chain applies at most one
        /// transition, and each block after it tests the state as left by the code above it.
        /// </summary>
        public void CheckHolidayBerConflictHoliday(AttendanceManager attendanceManager, PortalManager portalmanager, IDictionary<User, IDictionary<int, IDictionary<DateTime, Holiday>>> holidayList, IDictionary<string, VTPortal.BLL.Entities.AbsenceParameters> absenceTypeList, string elteresKalkulaltKey, string elteresJovahagyottKey, string elteresElutasitottKey, VTPortal.BLL.Entities.User loggedUser)
        {
            // Read before the null check; only holidays on days strictly before this date can be
            // touched by the MunkanapiNap block further down.
            DateTime lastDatePayrollPeriod = portalmanager.Parameters.GetPayrollPeriodLastDayByOpusMonth();
            if (holidayList == null) return;
            bool modified;
            foreach (User user in holidayList.Keys)
            {
                foreach (int berAzon in holidayList[user].Keys)
                {
                    foreach (Holiday holiday in holidayList[user][berAzon].Values)
                    {
                        // Reset for each holiday, so one Save covers however many steps changed
                        // that holiday and unchanged holidays are never saved.
                        modified = false;
                        // For example, FolyamatbanLevo on a MunkanapiNap becomes Ellentmondo, and
                        // Ellentmondo on a NaptarosNap goes back to FolyamatbanLevo. The
                        // Mindenhova variants pair the same way.
                        if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.FolyamatbanLevo)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.MunkanapiNap)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.Ellentmondo;
                                modified = true;
                            }
                            else if (holiday.BerStatusz == Enums.BerStatusz.MunkaidoKezdeteLevalasztva)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.NaptariIgenyVisszaToltes;
                                modified = true;
                            }
                        }
                        else if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.FolyamatbanLevoMindenhova)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.MunkanapiNap)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.EllentmondoMindenhova;
                                modified = true;
                            }
                            else if (holiday.BerStatusz == Enums.BerStatusz.MunkaidoKezdeteLevalasztva)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.NaptariIgenyVisszaToltes;
                                modified = true;
                            }
                        }
                        else if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Ellentmondo && holiday.BerStatusz == Enums.BerStatusz.NaptarosNap)
                        {
                            holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.FolyamatbanLevo;
                            modified = true;
                        }
                        else if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.EllentmondoMindenhova && holiday.BerStatusz == Enums.BerStatusz.NaptarosNap)
                        {
                            holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.FolyamatbanLevoMindenhova;
                            modified = true;
                        }
                        else if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.HasonulatErtelmezett && holiday.BerStatusz == Enums.BerStatusz.MunkanapiNap)
                        {
                            // HasonulatErtelmezett returns to Ertelmezett on a MunkanapiNap. The
                            // block below turns Ertelmezett into HasonulatErtelmezett on a
                            // NaptarosNap, so the two states follow the day status.
                            holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.Ertelmezett;
                            modified = true;
                        }

                        if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Ertelmezett)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.NaptarosNap || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Hianyos || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Adatkozi || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.ErvenytelenRendszeresenJaro)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.HasonulatErtelmezett;
                                modified = true;
                            }
                        }

                        // Torolheto and FolyamatbanLevoTorolt on a NaptarosNap become
                        // FolyamatbanLevoMindenhova. On a MunkanapiNap they are left for the
                        // payroll-date block below.
                        if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Torolheto || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.FolyamatbanLevoTorolt)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.NaptarosNap)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.FolyamatbanLevoMindenhova;
                                modified = true;
                            }
                        }

                        // Rogzitett or Jovahagyott on a NaptarosNap become FolyamatbanLevo. The
                        // payroll-date block below does not match that state, so only one of the
                        // two blocks applies.
                        if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Rogzitett || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Jovahagyott)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.NaptarosNap)
                            {
                                holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.FolyamatbanLevo;
                                modified = true;
                            }
                        }

                        // For example, a Jovahagyott holiday on a MunkanapiNap, before the payroll
                        // date and not attendance-corrected, becomes Ellentmondo; a Torolheto one
                        // becomes EllentmondoMindenhova. The second inner test sees the state left
                        // by the first, but neither result matches the other test.
                        if (holiday.Day.CompareTo(lastDatePayrollPeriod) < 0)
                        {
                            if (holiday.BerStatusz == Enums.BerStatusz.MunkanapiNap && !holiday.IsAttendanceCorrected)
                            {
                                if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Jovahagyott || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Rogzitett)
                                {
                                    holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.Ellentmondo;
                                    modified = true;
                                }
                                if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.FolyamatbanLevoTorolt || holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Torolheto)
                                {
                                    holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.EllentmondoMindenhova;
                                    modified = true;
                                }
                            }
                        }

                        // A NaptariIgenyJovahagyva holiday, the state
                        // CheckHolidayBerConflictNotHoliday assigns, becomes HasonulatErtelmezett
                        // when it falls on a NaptarosNap.
                        if (holiday.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.NaptariIgenyJovahagyva && holiday.BerStatusz == Enums.BerStatusz.NaptarosNap)
                        {
                            holiday.SzabadsagAllapot = Enums.SzabadsagAllapotokEnum.HasonulatErtelmezett;
                            modified = true;
                        }

                        if (modified)
                            holiday.Save(user, loggedUser.UserId, portalmanager.ISession, attendanceManager, absenceTypeList, elteresKalkulaltKey, elteresJovahagyottKey, elteresElutasitottKey);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the user's yearly entitlement for usr.BerAzon minus the holidays counted as
        /// approved. Returns 0 when Torzs is null or BerAzon is not positive.
        /// </summary>
        public int GetTotalDaysOfHolidayReducedWithApproved(VTPortal.BLL.Entities.User usr, int year, PortalManager portalManager)
        {
            if (usr.Torzs == null) return 0;
            if (usr.BerAzon <= 0) return 0;

            // Covers the whole year, months 1 to 12, passed as strings.
            SearchFilterParams s = new SearchFilterParams
            {
                SelectedEv = year.ToString(),
                SelectedTargyhonaptol = "1",
                SelectedTargyhonapig = "12"
            };

            HolidayManager hManager = new HolidayManager(portalManager);
            IDictionary<int, IDictionary<DateTime, Holiday>> holidayList = hManager.GetHolidayLists(s, usr);

            IDictionary<DateTime, Holiday> hDict = new Dictionary<DateTime, Holiday>();
            // Picks the map for the user's own BerAzon. If none exists, hDict stays empty and the
            // full entitlement is returned.
            foreach (KeyValuePair<int, IDictionary<DateTime, Holiday>> entry in holidayList)
            {
                if (entry.Key == usr.BerAzon)
                {
                    hDict = entry.Value;
                    break;
                }
            }

            int allHolidays = usr.GetHolidayPerYearByBerAzon(usr.BerAzon, year);
            // Jovahagyott and FolyamatbanLevoTorolt both count as approved: 25 days with 8 and 2
            // such entries returns 15. The result goes negative if more entries are counted than
            // the entitlement allows.
            int approved = hDict.Where(kv => kv.Value.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.Jovahagyott || kv.Value.SzabadsagAllapot == Enums.SzabadsagAllapotokEnum.FolyamatbanLevoTorolt).Count();

            return allHolidays - approved;
        }
        #endregion
    }
}
