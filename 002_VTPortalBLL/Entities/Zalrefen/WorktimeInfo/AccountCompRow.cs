/*
 * Holds one employee's compensation-account line for a frame period. It carries the balance before
 * compensation, the compensation itself, the balance after it, an upper limit, rest-day and
 * work-day hour values with their entitlement codes, modification and transmission stamps, and a
 * status. The full constructor copies everything from its arguments and the user; the empty
 * constructor gives neutral defaults. Hour setters round to two decimals. Approve turns a row with
 * no attached record into a new HwAccountComp and saves it in its own transaction.
 */
using System;
using System.Text;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities.Zalrefen.WorktimeInfo
{
    public class AccountCompRow
    {
        NHibernate.ISession m_session = null;
        User m_usr = null;
        int m_ber_azon = 0;
        string m_name = string.Empty;
        string m_payrollId = string.Empty;
        VTPortal.Enums.AccountCompStatusEnum m_status = 0;
        /// <summary>
        /// Culture used by StatusDisplay; it is null after the empty constructor, and
        /// ResourceManager then falls back to the current UI culture.
        /// </summary>
        VTPCultureInfo m_culture = null;

        int m_id = 0;
        int m_frameperiodId = 0;
        double m_accountBalanceLimit = 0; // Compensation time balance upper limitation
        double m_accountBalance = 0; // The account status before compensation
        double m_accountBalanceComp = 0; // The value of the compensation
        double m_accountBalanceAfterComp = 0; // Account status after compensation

        /// <summary>
        /// Text fields default to a single space rather than an empty string, and Transmitted
        /// defaults to "0"; the empty constructor reassigns these same values.
        /// </summary>
        string m_accountOpenWeek = " ";
        double m_accountRestDay50 = 0; // Working hours on weekends [50%]
        string m_accountRestDay50Entitlement = " ";
        double m_accountRestDay100 = 0; // Working hours on weekends [100%]
        string m_accountRestDay100Entitlement = " ";
        double m_accountWorkDay50 = 0; // Work on Holiday [50%]
        string m_accountWorkDay50Entitlement = " ";

        string m_modDate = " ";
        string m_modTime = " ";
        int m_modUserId = 0;
        string m_transmitted = "0";
        string m_tran_date = " ";
        string m_tran_time = " ";
        /// <summary>
        /// The persisted record behind this row; while it is null, Approve creates and saves one.
        /// </summary>
        VTPortal.DAL.Entities.HwAccountComp m_HwAccountComp = null;

        /// <summary>
        /// Neutral row: user, culture and record are null, m_ber_azon is 0 and Status is None, so
        /// Usr returns null and Approve would look up with m_ber_azon 0.
        /// </summary>
        public AccountCompRow()
        {
            m_session = null;
            m_HwAccountComp = null;

            m_ber_azon = 0;
            m_name = string.Empty;
            m_payrollId = string.Empty;

            m_id = 0;
            m_frameperiodId = 0;
            m_accountBalanceLimit = 0;
            m_accountBalance = 0;
            m_accountBalanceComp = 0;
            m_accountBalanceAfterComp = 0;
            m_accountOpenWeek = " ";
            m_accountRestDay50 = 0;
            m_accountRestDay50Entitlement = " ";
            m_accountRestDay100 = 0;
            m_accountRestDay100Entitlement = " ";
            m_accountWorkDay50 = 0;
            m_accountWorkDay50Entitlement = " ";
            m_status = VTPortal.Enums.AccountCompStatusEnum.None;

            m_modDate = " ";
            m_modTime = " ";
            m_modUserId = 0;
            m_transmitted = "0";
            m_tran_date = " ";
            m_tran_time = " ";
        }

        /// <summary>
        /// Copies every argument straight into the fields, bypassing the property setters, so the
        /// hour values are not rounded here. The user's BerAzon, DisplayNev and DisplayTorzssz are
        /// copied as well, and a null usr throws.
        /// </summary>
        public AccountCompRow(NHibernate.ISession session, VTPortal.DAL.Entities.HwAccountComp hwAccountComp, VTPCultureInfo culture, User usr, int id, int frameperiodId, double accountBalanceLimit, double accountBalance, double accountBalanceComp, double accountBalanceAfterComp, string accountOpenWeek, double accountRestDay50, string accountRestDay50Entitlement, double accountRestDay100, string accountRestDay100Entitlement, double accountWorkDay50, string accountWorkDay50Entitlement, string modDate, string modTime, int modUserId, string transmitted, string tran_date, string tran_time, VTPortal.Enums.AccountCompStatusEnum status)
        {
            m_session = session;
            m_HwAccountComp = hwAccountComp;
            m_culture = culture;
            m_usr = usr;
            m_ber_azon = usr.BerAzon;
            m_name = usr.DisplayNev;
            m_payrollId = usr.DisplayTorzssz;

            m_id = id;
            m_frameperiodId = frameperiodId;
            m_accountBalanceLimit = accountBalanceLimit;
            m_accountBalance = accountBalance;
            m_accountBalanceComp = accountBalanceComp;
            m_accountBalanceAfterComp = accountBalanceAfterComp;
            m_accountOpenWeek = accountOpenWeek;
            m_accountRestDay50 = accountRestDay50;
            m_accountRestDay50Entitlement = accountRestDay50Entitlement;
            m_accountRestDay100 = accountRestDay100;
            m_accountRestDay100Entitlement = accountRestDay100Entitlement;
            m_accountWorkDay50 = accountWorkDay50;
            m_accountWorkDay50Entitlement = accountWorkDay50Entitlement;

            m_modDate = modDate;
            m_modTime = modTime;
            m_modUserId = modUserId;
            m_transmitted = transmitted;
            m_tran_date = tran_date;
            m_tran_time = tran_time;

            m_status = status;
        }

        public User Usr { get { return m_usr; } }

        /// <summary>
        /// Exposed as text over an int field. The setter uses Convert.ToInt32, which throws
        /// FormatException on non-numeric text and turns null into 0.
        /// </summary>
        public string BerAzon { get { return m_ber_azon.ToString(); } set { m_ber_azon = Convert.ToInt32(value); } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string PayrollId { get { return m_payrollId; } set { m_payrollId = value; } }
        /// <summary>
        /// Read-only; only the constructors set it.
        /// </summary>
        public VTPortal.Enums.AccountCompStatusEnum Status { get { return m_status; } }
        /// <summary>
        /// Localizes the status by using its enum name as the resource key; a missing key returns
        /// null.
        /// </summary>
        public string StatusDisplay { get { return Resources.VTPortal.ResourceManager.GetString(m_status.ToString(), m_culture); } }

        public int FramePeriodId { get { return m_frameperiodId; } set { m_frameperiodId = value; } }
        public double AccountBalanceLimit { get { return m_accountBalanceLimit; } set { m_accountBalanceLimit = value; } } // Kompenzációs idő egyenlegének felső korlátozása
        /// <summary>
        /// Balance setters round to two decimals with midpoint-to-even rounding; for example, 1.236
        /// becomes 1.24.
        /// </summary>
        public double AccountBalance { get { return m_accountBalance; } set { m_accountBalance = Math.Round(value,2); } } // A számlán lévő állapot kompenzáció előtt
        public double AccountBalanceComp { get { return m_accountBalanceComp; } set { m_accountBalanceComp = Math.Round(value, 2); } } // A kompenzáció értéke
        public double AccountBalanceAfterComp { get { return m_accountBalanceAfterComp; } set { m_accountBalanceAfterComp = Math.Round(value, 2); } } // Számla állapota kompenzáció után
        /// <summary>
        /// Formats the stored date string through Helper; the default stored value is a single
        /// space.
        /// </summary>
        public string AccountOpenWeekDisplay { get { return Helper.StrinDateToStringDateDisplay(m_accountOpenWeek); } }
        public string AccountOpenWeek { get { return m_accountOpenWeek; } set { m_accountOpenWeek = value; } }

        public double AccountRestDay50 { get { return m_accountRestDay50; } set { m_accountRestDay50 = Math.Round(value, 2); } } // Hétvégén ledolgozott munka óra [50%]
        public string AccountRestDay50JC { get { return m_accountRestDay50Entitlement; } set { m_accountRestDay50Entitlement = value; } }
        public double AccountRestDay100 { get { return m_accountRestDay100; } set { m_accountRestDay100 = Math.Round(value, 2); } } // Hétvégén ledolgozott munka óra [100%]
        public string AccountRestDay100JC { get { return m_accountRestDay100Entitlement; } set { m_accountRestDay100Entitlement = value; } }
        public double AccountWorkDay50 { get { return m_accountWorkDay50; } set { m_accountWorkDay50 = Math.Round(value, 2); } } // Ünnepnapon ledolgozott munka óra [50%]
        public string AccountWorkDay50JC { get { return m_accountWorkDay50Entitlement; } set { m_accountWorkDay50Entitlement = value; } }

        public string Transmitted { get { return m_transmitted; } set { m_transmitted = value; } }
        public string TranDate { get { return m_tran_date; } set { m_tran_date = value; } }
        public string TranTime { get { return m_tran_time; } set { m_tran_time = value; } }

        public string ModDate { get { return m_modDate; } set { m_modDate = value; } }
        public string ModDateDisplay { get { return Helper.StrinDateToStringDateDisplay(m_modDate); } }
        public string ModTime { get { return m_modTime; } set { m_modTime = value; } }
        public int ModUserId { get { return m_modUserId; } set { m_modUserId = value; } }

        /// <summary>
        /// Saves this row as a new HwAccountComp only when none is attached; once m_HwAccountComp
        /// is set, later calls do nothing. The new record gets the OpusJogviszonyber found for
        /// m_ber_azon, the current local time as its modification date and time, and the given
        /// modUserId.
        /// </summary>
        public void Approve(int modUserId, NHibernate.ISession session)
        {
            if (m_HwAccountComp == null)
            {
                OpusJogviszonyber opusJogviszonyber = PortalDataManager.GetOpusJogviszonyberByBerazon(session, m_ber_azon);
                DateTime dtime = System.DateTime.Now;
                // Limit, balance and compensation are cast to int, which truncates toward zero:
                // 7.75 becomes 7 and -2.5 becomes -2.
                m_HwAccountComp = new VTPortal.DAL.Entities.HwAccountComp(0, opusJogviszonyber, 1, m_frameperiodId, (int)m_accountBalanceLimit, (int)m_accountBalance, (int)m_accountBalanceComp, m_accountOpenWeek, m_accountRestDay50, m_accountRestDay50Entitlement, m_accountRestDay100, m_accountRestDay100Entitlement, m_accountWorkDay50, m_accountWorkDay50Entitlement, Helper.DateToString(dtime), Helper.TimeToString6(dtime), modUserId, 0, " ", " ");
                // Save and commit run in a transaction on the session passed in. On any exception
                // the transaction is rolled back and the same exception is rethrown.
                NHibernate.ITransaction t = session.BeginTransaction();
                try
                {
                    session.Save(m_HwAccountComp);
                    t.Commit();
                }
                catch
                {
                    t.Rollback();
                    throw;
                }
            }
        }
    }
}
