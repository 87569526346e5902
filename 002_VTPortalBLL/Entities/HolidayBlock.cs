/*
 * Groups an employee's leave days (Holiday objects) into blocks that can be listed, approved,
 * issued as a pass, revoked and printed. The static Get methods pick a set of
 * SzabadsagAllapotokEnum states and walk a user list. They either split each user's day dictionary
 * from HolidayManager.GetHolidayLists with GetBlockListByHolidayList, or build one block per
 * stored HwHolidayPass for the revoke lists. Every block gains days only through AddHoliday, which
 * keeps one BerAzon per block, no repeated date and the first/last day range. Issue, Revoke and
 * Print then write the block's pass or a print record through PortalHolidayManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;
using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Szabadságnyomtatvány blokkok
    /// </summary>
    [Serializable]
    public class HolidayBlock
    {
        /// <summary>
        /// Szabadságnyomtatvány az adatbázisból
        /// </summary>
        private HwHolidayPass m_holidayPass;

        /// <summary>
        /// Összes szabadságnyomtatványt tartalmazó lista, elemenként
        /// (kiszedett blokkosat is tartalmazza)
        /// Kulcsa a nap dátuma
        /// </summary>
        private Dictionary<DateTime, Holiday> m_holidayList = new Dictionary<DateTime, Holiday>();

        /// <summary>
        /// A blokk azonosítója
        /// </summary>
        private int m_id;

        /// <summary>
        /// A blokk első napja
        /// </summary>
        private DateTime m_firstDay;

        /// <summary>
        /// A blokk utolsó napja
        /// </summary>
        private DateTime m_lastDay;

        /// <summary>
        /// A kérelem tulajdonosának neve
        /// </summary>
        private string m_nev = string.Empty;

        /// <summary>
        /// A kérelem tulajdonosának törzsszáma
        /// </summary>
        private string m_torzsSzam = string.Empty;

        /// <summary>
        /// A kérelem tulajdonosának bérazonosítója
        /// </summary>
        private int m_berAzon;

        /// <summary>
        /// A blokkhoz tartozó megjegyzés
        /// </summary>
        private string m_comment = string.Empty;

        /// <summary>
        /// A kiadó nevét tároljuk itt
        /// </summary>
        private string temp_issue_user_name = string.Empty;

        /// <summary>
        /// Ezek a jelenleg pipált gombok
        /// (nincsenek eltárolva sehol!)
        /// </summary>
        private bool m_approved;
        /// <summary>
        /// Like m_approved, these flags live only in memory and are read and set through the
        /// matching Display properties.
        /// </summary>
        private bool m_refused;
        private bool m_issued;
        private bool m_revoked;
        
        /// <summary>
        /// Módosítottuk e a kérelmet?
        /// </summary>
        private bool m_modified;

        /// <summary>
        /// Lists blocks waiting for a decision: days in state Javaban or TsTovabbitott, with the
        /// Mind filter so no pass-based narrowing is applied.
        /// </summary>
        public static List<HolidayBlock> GetApprovementBlockListByUserList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, HolidayManager holidayManager)
        {
            List<SzabadsagAllapotokEnum> szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Javaban);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.TsTovabbitott);
            return GetBlockListByUserList(loggedUserIDToDelete, session, userList, ev, szabadsagAllapotokList, HolidayBlockFilterEnum.Mind, holidayManager);
        }

        /// <summary>
        /// Uses the same states and filter as GetApprovementBlockListByUserList; the Torzs-list
        /// path ends in the same per-user build.
        /// </summary>
        public static List<HolidayBlock> GetApprovementBlockListByTorzsList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, HolidayManager holidayManager)
        {
            List<SzabadsagAllapotokEnum> szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Javaban);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.TsTovabbitott);
            return GetBlockListByTorzsList(loggedUserIDToDelete, session, userList, ev, szabadsagAllapotokList, HolidayBlockFilterEnum.Mind, holidayManager);
        }

        /// <summary>
        /// Lists blocks of days in one of five approved or closed states, the same set
        /// GetBlockListByHolidayList uses when given null, narrowed by the caller's filter.
        /// </summary>
        public static List<HolidayBlock> GetPassBlockListByUserList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, HolidayBlockFilterEnum holidayBlockFilter, HolidayManager holidayManager)
        {
            List<SzabadsagAllapotokEnum> szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Jovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.BerJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.PenzugyiJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Bejovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.LezartGenerált);
            return GetBlockListByUserList(loggedUserIDToDelete, session, userList, ev, szabadsagAllapotokList, holidayBlockFilter, holidayManager);
        }

        /// <summary>
        /// Uses the same five states as the pass lists, but builds the blocks from stored
        /// HwHolidayPass records instead of splitting day dictionaries.
        /// </summary>
        public static List<HolidayBlock> GetRevokeBlockListByUserList(IList<User> userList, int ev, HolidayBlockFilterEnum holidayBlockFilter)
        {
            List<SzabadsagAllapotokEnum> szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Jovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.BerJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.PenzugyiJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Bejovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.LezartGenerált);
            return GetRevokeBlockListByUserList(userList, ev, szabadsagAllapotokList, holidayBlockFilter);
        }

        /// <summary>
        /// Turns Torzs records into their linked users; a Torzs whose User is null is skipped and
        /// so yields no blocks.
        /// </summary>
        public static List<HolidayBlock> GetRevokeBlockListByTorzsList(IList<Torzs> torzsList, int ev, HolidayBlockFilterEnum holidayBlockFilter)
        {
            IList<User> userList = new List<User>();
            User u;
            foreach (Torzs t in torzsList)
            {
                u = t.User;
                if (u != null)
                {
                    userList.Add(u);
                }
            }
            return GetRevokeBlockListByUserList(userList, ev, holidayBlockFilter);
        }

        /// <summary>
        /// Torzs-list counterpart of GetPassBlockListByUserList with the same five states; the work
        /// is done by GetBlockListByUserList through GetBlockListByTorzsList.
        /// </summary>
        public static List<HolidayBlock> GetPassBlockListByTorzsList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, HolidayBlockFilterEnum holidayBlockFilter, HolidayManager holidayManager)
        {
            List<SzabadsagAllapotokEnum> szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Jovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.BerJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.PenzugyiJovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Bejovahagyott);
            szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.LezartGenerált);
            return GetBlockListByTorzsList(loggedUserIDToDelete, session, userList, ev, szabadsagAllapotokList, holidayBlockFilter, holidayManager);
        }

        /// <summary>
        /// Builds one block per HwHolidayPass of each user that has a Torzs, for the whole year ev.
        /// Unlike GetBlockListByUserList, this path does not skip disabled users or the user
        /// matching loggedUserIDToDelete.
        /// </summary>
        public static List<HolidayBlock> GetRevokeBlockListByUserList(IList<User> userList, int ev, List<SzabadsagAllapotokEnum> szabadsagAllapotokList, HolidayBlockFilterEnum holidayBlockFilter)
        {

            List<HolidayBlock> holidayBlockList = new List<HolidayBlock>();

            foreach (User user in userList)
            {
                if (user.Torzs != null)
                {
                    SearchFilterParams sfp = new SearchFilterParams();
                    sfp.SelectedEv = ev.ToString();
                    sfp.SelectedTargyhonaptol = "01";
                    sfp.SelectedTargyhonapig = "12";
                    // The range strings are the year followed by month and day: for year Y they
                    // are Y plus "0101" and Y plus "1231", covering January to December.
                    string targyhonapTol = string.Format("{0}{1}01",sfp.SelectedEv, sfp.SelectedTargyhonaptol);
                    string targyHonapIg = string.Format("{0}{1}31",sfp.SelectedEv, sfp.SelectedTargyhonapig);

                    IList<HwHolidayPass> holidayPassList = PortalHolidayManager.GetHolidayPassRevokeListByBerazon(
                                            user.Session,
                                            user.BerAzon,
                                            targyhonapTol,
                                            targyHonapIg,
                                            szabadsagAllapotokList);
                    OpusJogviszonyber jogviszonyber = PortalDataManager.GetOpusJogviszonyberByBerazon(user.Session, user.BerAzon);

                    // Attendance records for the same range, keyed by date, are looked up per day
                    // below so each Holiday can carry its attendance.
                    IDictionary<DateTime, HwAttendance> attendanceDict = PortalHolidayManager.GetAttendanceDictListByJogviszonyber(user.Session,jogviszonyber, jogviszonyber.BerAzon, targyhonapTol, targyHonapIg, false);

                    foreach (HwHolidayPass holidayPass in holidayPassList)
                    {
                        // The pass constructor ties the block to this pass, so AddHoliday accepts
                        // only days found in holidayPass.HwHolidayList.
                        HolidayBlock holidayBlock = new HolidayBlock(holidayPass);
                        foreach (HwHoliday holiday in holidayPass.HwHolidayList)
                        {
                            HwAttendance a = null;
                            // A day with no attendance entry is built with a null HwAttendance.
                            if (attendanceDict.ContainsKey(Helper.StringToDate(holiday.Day)))
                            {
                                a = attendanceDict[Helper.StringToDate(holiday.Day)];
                            }
                            Holiday h = new Holiday(user.Session, holiday.NapJellege, Helper.StringToSzabadsagAllapotokEnum(holiday.HolidayStatus), holiday, a);
                            holidayBlock.AddHoliday(h);
                        }
                        // If AddHoliday refused every day, for example because of repeated dates,
                        // the empty block is dropped.
                        if (holidayBlock.HolidayBlockDays > 0)
                        {
                            holidayBlockList.Add(holidayBlock);
                        }
                    }
                }
            }

            // Ids are reassigned 0 to Count-1 across all users, so an Id identifies a block only
            // within this returned list.
            for (int i = 0; i < holidayBlockList.Count; i++)
            {
                holidayBlockList[i].Id = i;
            }

            return holidayBlockList;
        }

        /// <summary>
        /// Visszaad szabadsagnyomtatvanyokat (HolidayBlock) olyan felhasználónként,
        /// akiknek a szabadsága engedélyezésre vár. A HolidayBlockok tartalmazzák
        /// azokat a szabadságnyomtatvány kérelmeket, amelyeket egyszerre vittek be,
        /// a blokk első/utolsó napja ehhez igazodik
        /// </summary>
        public static List<HolidayBlock> GetBlockListByUserList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, List<SzabadsagAllapotokEnum> szabadsagAllapotokList, HolidayBlockFilterEnum holidayBlockFilter, HolidayManager holidayManager)
        {

            List<HolidayBlock> holidayBlockList = new List<HolidayBlock>();
            
            foreach (User user in userList)
            {
                // Users without Torzs, disabled users and the user whose UserId equals
                // loggedUserIDToDelete contribute no blocks.
                if (user.Torzs != null && !user.Disabled && user.UserId != loggedUserIDToDelete)
                {
                    SearchFilterParams sfp = new SearchFilterParams();
                    sfp.SelectedEv = ev.ToString();
                    sfp.SelectedTargyhonaptol = "01";
                    sfp.SelectedTargyhonapig = "12";
                    // The month range 01 to 12 requests the whole year; the result maps an int
                    // key, walked as berAzon below, to that key's days indexed by date.
                    IDictionary<int, IDictionary<DateTime, Holiday>> holidayList =
                        holidayManager.GetHolidayLists(sfp,
                            user);

                    // Each user's days are split on their own and the blocks are appended in user
                    // order.
                    List<HolidayBlock> blockList = GetBlockListByHolidayList(holidayList, szabadsagAllapotokList, holidayBlockFilter);


                    holidayBlockList.AddRange(blockList);
                }

            }
            // Renumbers as in GetRevokeBlockListByUserList, so Ids run 0 to n-1 over all users
            // together.
            for (int i = 0; i < holidayBlockList.Count; i++)
            {
                holidayBlockList[i].Id = i;
            }

            return holidayBlockList;
        }

        /// <summary>
        /// Forwards every argument unchanged, so the Torzs and User paths share one implementation.
        /// </summary>
        public static List<HolidayBlock> GetBlockListByTorzsList(int loggedUserIDToDelete, NHibernate.ISession session, IList<User> userList, int ev, List<SzabadsagAllapotokEnum> szabadsagAllapotokList, HolidayBlockFilterEnum holidayBlockFilter, HolidayManager holidayManager)
        {
            return GetBlockListByUserList(loggedUserIDToDelete, session, userList, ev, szabadsagAllapotokList, holidayBlockFilter, holidayManager);
        }

        /// <summary>
        /// Visszaad egy HolidayBlock listát a megadott szűrések alapján.
        /// </summary>
        public static List<HolidayBlock> GetBlockListByHolidayList(IDictionary<int, IDictionary<DateTime, Holiday>> holidayList, List<SzabadsagAllapotokEnum> szabadsagAllapotokList)
        {
            return GetBlockListByHolidayList(holidayList, szabadsagAllapotokList, HolidayBlockFilterEnum.Mind);
        }
        /// <summary>
        /// Walks each BerAzon's days in the dictionary's enumeration order and cuts them into
        /// blocks. Only NapJellege.MU days count: one whose state is in the list joins the open
        /// block, subject to the filter; one in any other state closes it; other days do neither.
        /// Date gaps do not split a block. Example: Mon, Tue MU Jovahagyott, Wed MU in an unlisted
        /// state, Thu MU Jovahagyott give blocks [Mon–Tue] and [Thu].
        /// </summary>
        public static List<HolidayBlock> GetBlockListByHolidayList(IDictionary<int, IDictionary<DateTime, Holiday>> holidayList, List<SzabadsagAllapotokEnum> szabadsagAllapotokList, HolidayBlockFilterEnum holidayBlockFilter)
        {
            // A null state list stands for the five approved or closed states used by the pass
            // lists.
            if (szabadsagAllapotokList == null)
            {
                szabadsagAllapotokList = new List<SzabadsagAllapotokEnum>();
                szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Jovahagyott);
                szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.BerJovahagyott);
                szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.PenzugyiJovahagyott);
                szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.Bejovahagyott);
                szabadsagAllapotokList.Add(SzabadsagAllapotokEnum.LezartGenerált);
            }
            List<HolidayBlock> holidayBlockList = new List<HolidayBlock>();
            // These blocks have no HwHolidayPass, so AddHoliday refuses a day only on a repeated
            // date or a different BerAzon.
            HolidayBlock block = new HolidayBlock();
            foreach (int berAzon in holidayList.Keys)
            {
                // Stores a block still open when the next BerAzon starts.
                if (block.HolidayBlockDays > 0)
                {
                    holidayBlockList.Add(block);
                    block = new HolidayBlock();
                }
                // c counts visited days so the last day of this BerAzon can be detected at the
                // bottom of the loop.
                int c = 0;
                IDictionary<DateTime, Holiday> unorderedHolidayList = holidayList[berAzon];
                foreach (DateTime key in unorderedHolidayList.Keys)
                {
                    c++;
                    if (unorderedHolidayList[key].NapJellege == NapJellege.MU)
                    {
                        // A day in a state outside the list ends the current block, and the day
                        // itself is not kept.
                        if (!szabadsagAllapotokList.Contains(unorderedHolidayList[key].SzabadsagAllapot))
                        {
                            if (block.HolidayBlockDays > 0)
                            {
                                holidayBlockList.Add(block);
                                block = new HolidayBlock();
                            }
                        }
                        else if (holidayBlockFilter == HolidayBlockFilterEnum.Mind)
                        {
                            // If AddHoliday refuses the day, the current block is stored and the
                            // day starts a fresh block.
                            if (!block.AddHoliday(unorderedHolidayList[key]))
                            {
                                holidayBlockList.Add(block);
                                block = new HolidayBlock();
                                block.AddHoliday(unorderedHolidayList[key]);
                            }
                        }
                        else
                        {
                            // For the other filters a day is kept only if its HwHolidayPassList
                            // passes the check below; a day that fails is skipped without closing
                            // the block.
                            bool isBlockContainsNecessaryHolidayPass = false;
                            if (holidayBlockFilter == HolidayBlockFilterEnum.Ervenyesek)
                            {
                                // Ervenyesek: a day with no passes is kept; a day with passes is
                                // kept only if none of them has a blank RevokeDate after Trim.
                                if ((unorderedHolidayList[key].HwHolidayPassList == null) || (unorderedHolidayList[key].HwHolidayPassList.Count == 0))
                                {
                                    isBlockContainsNecessaryHolidayPass = true;
                                }
                                else
                                {
                                    isBlockContainsNecessaryHolidayPass = true;
                                    foreach (HwHolidayPass pass in unorderedHolidayList[key].HwHolidayPassList)
                                    {
                                        // Issue stores RevokeDate as a single space, which Trim
                                        // makes empty, so a pass issued and not yet revoked counts
                                        // as blank here.
                                        if (string.IsNullOrEmpty(pass.RevokeDate.Trim()))
                                        {
                                            isBlockContainsNecessaryHolidayPass = false;
                                        }
                                    }
                                }
                            }
                            else if (holidayBlockFilter == HolidayBlockFilterEnum.Visszavontak)
                            {
                                // Visszavontak: a day is kept only if it has at least one pass and
                                // no pass has a non-blank RevokeDate. Any filter value other than
                                // Mind, Ervenyesek and Visszavontak keeps no day.
                                if ((unorderedHolidayList[key].HwHolidayPassList != null) && (unorderedHolidayList[key].HwHolidayPassList.Count > 0))
                                {
                                    isBlockContainsNecessaryHolidayPass = true;
                                    foreach (HwHolidayPass pass in unorderedHolidayList[key].HwHolidayPassList)
                                    {
                                        if (!string.IsNullOrEmpty(pass.RevokeDate.Trim()))
                                        {
                                            isBlockContainsNecessaryHolidayPass = false;
                                        }
                                    }
                                }
                            }
                            if (isBlockContainsNecessaryHolidayPass)
                            {
                                // Refusal is handled as in the Mind branch: store the block, then
                                // start a new one with this day.
                                if (!block.AddHoliday(unorderedHolidayList[key]))
                                {
                                    holidayBlockList.Add(block);
                                    block = new HolidayBlock();
                                    block.AddHoliday(unorderedHolidayList[key]);
                                }
                            }
                        }
                    }
                    // After the last day of this BerAzon the open block is stored, whether or not
                    // that day was MU, so a block never runs across employments.
                    if ((block.HolidayBlockDays > 0) && (unorderedHolidayList.Count == c))
                    {
                        holidayBlockList.Add(block);
                        block = new HolidayBlock();
                    }
                }
            }
            return holidayBlockList;
        }

        /// <summary>
        /// Konstruktor, mely újonnan létrehozott HolidayBlock -ot ad vissza
        /// </summary>
        public HolidayBlock()
        {
            // Without a pass, AddHoliday accepts any day, PassId and IssueUserId read 0, and Issue
            // is allowed to create the pass.
            m_holidayPass = null;
        }

        /// <summary>
        /// Konstruktor, mely már létező HolidayBlock-ot ad vissza
        /// </summary>
        public HolidayBlock(HwHolidayPass hwHolidayPass)
        {
            // Expects the pass to hold at least one day. The range starts at HwHolidayList[0] and
            // widens to the earliest and latest Day, while m_holidayList stays empty until days
            // are added.
            m_holidayPass = hwHolidayPass;
            m_firstDay = Helper.StringToDate(hwHolidayPass.HwHolidayList[0].Day);
            m_lastDay = Helper.StringToDate(hwHolidayPass.HwHolidayList[0].Day);
            DateTime d;
            foreach (HwHoliday h in hwHolidayPass.HwHolidayList)
            {
                d = Helper.StringToDate(h.Day);
                if (m_lastDay.CompareTo(d) < 0)
                {
                    m_lastDay = d;
                }
                if (m_firstDay.CompareTo(d) > 0)
                {
                    m_firstDay = d;
                }
            }
        }

        /// <summary>
        /// Hozzaad egy napot, ha tudja tagja a blokkja
        /// </summary>
        /// <param name="holiday">Hozzáadni kívánt Holiday objektum</param>
        /// <returns>Sikeres volt e a beolvasás</returns>
        private bool AddHoliday(Holiday holiday)
        {
            // Returns false when the day does not fit this block; callers then store the block and
            // start a new one.
            HwHoliday hwHoliday = holiday.GetDalHwHoliday();

            // A block tied to a pass takes only days whose DAL object is in that pass's
            // HwHolidayList.
            if (m_holidayPass != null)
            {
                if (!m_holidayPass.HwHolidayList.Contains(hwHoliday))
                {
                    return false;
                }
            }
            // The first day fixes the block's owner (BerAzon, name, Torzssz) and resets the
            // first/last range to that day, replacing any range the constructor took from a pass.
            if (m_holidayList.Count == 0)
            {
                m_holidayList.Add(holiday.Day, holiday);
                m_berAzon = hwHoliday.OpusJogviszonyber.BerAzon;
                m_nev = hwHoliday.OpusJogviszonyber.OpusTorzs.Nev;
                m_firstDay = holiday.Day;
                m_lastDay = holiday.Day;
                m_torzsSzam = hwHoliday.OpusJogviszonyber.OpusTorzs.Torzssz;
            }
            else
            {
                // Each date occurs at most once, because it is the dictionary key.
                if (m_holidayList.ContainsKey(holiday.Day))
                {
                    return false;
                }
                // Days of another BerAzon are refused, so one block always belongs to one
                // employment.
                if (m_berAzon != hwHoliday.OpusJogviszonyber.BerAzon)
                {
                    return false;
                }
                // Widens the range: a later day moves m_lastDay, an earlier one moves m_firstDay,
                // and a day in between changes neither.
                if (m_lastDay.CompareTo(holiday.Day) < 0)
                {
                    m_lastDay = holiday.Day;
                }
                if (m_firstDay.CompareTo(holiday.Day) > 0)
                {
                    m_firstDay = holiday.Day;
                }
                m_holidayList.Add(holiday.Day, holiday);
            }

            return true;
        }

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Visszaadja a HolidayList-et.
        /// </summary>
        public Dictionary<DateTime, Holiday> HolidayList
        {
            get { return m_holidayList; }
        }

        /// <summary>
        /// Visszaadja/beállítja, hogy ennek a HolidayBlock-nak a kérelemtulajdonosa nevét.
        /// </summary>
        public string NameDisplay
        {
            get { return m_nev; }
            set { m_nev = value; }
        }
        

        /// <summary>
        /// Visszaadja, hogy ennek a HolidayBlock-nak a kérelemtulajdonosának a törzsszámát.
        /// </summary>
        public string TorzsSzamDisplay
        {
            get { return m_torzsSzam; }
        }
           
        /// <summary>
        /// Visszaadja, hogy az egyetemi veto állása ennek a blocknak.
        /// </summary>
        public string Veto
        {
            get {
                // Returns "1" as soon as any day has HolidayVetoStatus "1"; an empty block, or one
                // with no such day, gives "0".
                foreach (Holiday hwHoliday in m_holidayList.Values)
                {
                    if (hwHoliday.HolidayVetoStatus == "1")
                    {
                        return "1";
                    }
                }

                return "0";
            }
        }

        /// <summary>
        /// Visszaadja, hogy ennek a HolidayBlock-nak a kérelemtulajdonosának a bérazonosítóját.
        /// </summary>
        public string BerazonDisplay
        {
            get { return m_berAzon.ToString(); }
        }

        /// <summary>
        /// A blokk kezdetének megjelenítése
        /// </summary>
        public string HolidayBlockStartDisplay
        {
            get { return Helper.DateToStringDisplay(m_firstDay); }
        }

        /// <summary>
        /// A blokk végének megjelenítése
        /// </summary>
        public string HolidayBlockEndDisplay
        {
            get { return Helper.DateToStringDisplay(m_lastDay); }
        }

        /// <summary>
        /// A blokk napokból álló darabszámának megjelenítése
        /// </summary>
        public int HolidayBlockDays
        {
            get { return m_holidayList.Count; }
        }

        /// <summary>
        /// A blokk napokból álló darabszámának megjelenítése, sztringesítve
        /// </summary>
        public string HolidayBlockDaysDisplay
        {
            get { return m_holidayList.Count.ToString(); }
        }

        /// <summary>
        /// Jóváhagyva e
        /// </summary>
        public bool HolidayBlockApproveDisplay
        {
            get { return m_approved; }
            set { m_approved = value; }
        }

        /// <summary>
        /// Elutasítva e
        /// </summary>
        public bool HolidayBlockRefuseDisplay
        {
            get { return m_refused; }
            set { m_refused = value; }
        }

        /// <summary>
        /// Kiadva e
        /// </summary>
        public bool HolidayBlockIssuedDisplay
        {
            get { return m_issued; }
            set { m_issued = value; }
        }

        /// <summary>
        /// Visszavonva e
        /// </summary>
        public bool HolidayBlockRevokedDisplay
        {
            get { return m_revoked; }
            set { m_revoked = value; }
        }

        /// <summary>
        /// A blokkhoz tartozó megjegyzés megjelenítése
        /// </summary>
        public string HolidayBlockCommentDisplay
        {
            get {return m_comment;}
            set {m_comment = value;}
        }

        /// <summary>
        /// Módosítva lett e a lekérdezése előtt
        /// </summary>
        public bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }

        /// <summary>
        /// Blokk azonosítójának visszaadása, beállítása
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// A blokk kiadójának azonosítója, ha már ki lett adva, egyébként 0
        /// </summary>
        public int IssueUserId
        {
            get { if (m_holidayPass != null) { return m_holidayPass.IssueUserId; } return 0; }
        }

        /// <summary>
        /// A kiadó nevének lekérdezése
        /// </summary>
        public string IssueNameDisplay
        {
            // The stored name is returned only when a pass exists, although the setter stores it
            // even without one.
            get { if (m_holidayPass != null) { return temp_issue_user_name; } return string.Empty; }
            set{temp_issue_user_name = value;}
        }

        /// <summary>
        /// A kiadás dátumának lekérdezése
        /// </summary>
        public string IssueDateDisplay
        {
            get
            {
                if (m_holidayPass != null)
                {
                    // The stored IssueDate string is parsed to a date and reformatted for display.
                    return Helper.DateToStringDisplay(Helper.StringToDate(m_holidayPass.IssueDate));
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Az ehhez a blokkhoz tartozó HolidayPass (ha nincs, akkor 0)
        /// </summary>
        public int PassId
        {
            get { if (m_holidayPass != null) { return m_holidayPass.PassId; } return 0; }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// A blokkot kiadja a jelenlegi beállított user által, ha még nem kiadott (DB-be elmenti)
        /// </summary>
        /// <returns>Ha sikeres a kiadás</returns>
        public bool Issue(string loggedUserId, NHibernate.ISession session, int issueUserId)
        {
            // A block that already has a pass returns false, and nothing is saved.
            if (m_holidayPass != null)
            {
                return false;
            }
            m_holidayPass = new HwHolidayPass();
            m_holidayPass.BerAzon = m_berAzon;
            m_holidayPass.IssueUserId = issueUserId;
            m_holidayPass.IssueDate = Helper.DateToString(DateTime.Now);
            m_holidayPass.IssueTime = Helper.TimeToString6(DateTime.Now);
            // The revoke fields start as a single space; the filters in GetBlockListByHolidayList
            // Trim them and treat the pass as not revoked.
            m_holidayPass.RevokeDate = " ";
            m_holidayPass.RevokeTime = " ";
            HwHoliday h;
            // Every day of the block becomes a row of the new pass, in dictionary order.
            foreach (DateTime d in m_holidayList.Keys)
            {
                h = m_holidayList[d].GetDalHwHoliday();
                
                m_holidayPass.HwHolidayList.Add(h);
                
            }
            // Saved with the last argument false; Revoke saves the same pass with true.
            PortalHolidayManager.SaveHolidayPass(loggedUserId, session, m_holidayPass, false);
            return true;
        }

        /// <summary>
        /// A blokkot visszavonja a jelenlegi beállított user által, ha még nem visszavont és ki van adva (DB-be elmenti)
        /// </summary>
        /// <returns>Ha sikeres a visszavonás</returns>
        public bool Revoke(string loggedUserId, NHibernate.ISession session, int revokeUserId)
        {
            // Only a block with a pass can be revoked; the given user and the current date and
            // time replace the single-space fields set by Issue.
            if (m_holidayPass == null)
            {
                return false;
            }
            m_holidayPass.RevokeUserId = revokeUserId;
            m_holidayPass.RevokeDate = Helper.DateToString(DateTime.Now); 
            m_holidayPass.RevokeTime = Helper.TimeToString6(DateTime.Now);
            PortalHolidayManager.SaveHolidayPass(loggedUserId, session, m_holidayPass, true);
            return true;
        }

        /// <summary>
        /// A blokkot kinyomtatja a jelenlegi beállított user által, ha ki van adva (DB-be elmenti)
        /// </summary>
        /// <returns>Ha sikeres a kinyomtatás</returns>
        public bool Print(string loggedUserId, NHibernate.ISession session, int printUserId)
        {
            // Printing needs a pass; each call adds a new print record, so every print is kept.
            if (m_holidayPass == null)
            {
                return false;
            }
            HwHolidayPassPrint printed = new HwHolidayPassPrint();
            printed.HwHolidayPass = m_holidayPass;
            // The print is linked both ways, listed on the pass and pointing back at it, before
            // SaveHolidayPassPrint stores it.
            m_holidayPass.HwHolidayPassPrintList.Add(printed);
            printed.PrintUserId = printUserId;
            printed.PrintDate = Helper.DateToString(DateTime.Now);
            printed.PrintTime = Helper.TimeToString6(DateTime.Now);
            PortalHolidayManager.SaveHolidayPassPrint(loggedUserId, session, printed);
            return true;
        }

        #endregion
    }
}
