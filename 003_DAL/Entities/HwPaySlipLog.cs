/*
 * Serializable log row for a pay slip file: id, date and time as separate strings, payroll id,
 * file path and the id of the downloading user. The default constructor fills every string with a
 * single space and every int with 0, and the six-argument constructor runs it first and then
 * overwrites all six fields.
 */
namespace VTPortal.DAL.Entities
{
    using System;

    [Serializable]
    public class HwPaySlipLog : EntityBase
    {
        private int m_log_id;
        private string m_log_date;
        private string m_log_time;
        private string m_payroll_id;
        private string m_file_path;
        private int m_download_user_id;

        public HwPaySlipLog()
        {
            m_log_id = 0;
            // The strings start as a single space, not empty, so a default-built log never holds
            // null in these fields.
            m_log_date = " ";
            m_log_time = " ";
            m_payroll_id = " ";
            m_file_path = " ";
            m_download_user_id = 0;
        }
        /// <summary>
        /// Arguments are stored unchanged, so a null passed here replaces the single-space default.
        /// </summary>
        public HwPaySlipLog(int log_id, string log_date, string log_time, string payroll_id, string file_path, int download_user_id)
            : this()
        {
            m_log_id = log_id;
            m_log_date = log_date;
            m_log_time = log_time;
            m_payroll_id = payroll_id;
            m_file_path = file_path;
            m_download_user_id = download_user_id;
        }

        public virtual int LogId { get { return m_log_id; } set { m_log_id = value; } }
        public virtual string LogDate { get { return m_log_date; } set { m_log_date = value; } }
        public virtual string LogTime { get { return m_log_time; } set { m_log_time = value; } }
        public virtual string PayrollId { get { return m_payroll_id; } set { m_payroll_id = value; } }
        public virtual string FilePath { get { return m_file_path; } set { m_file_path = value; } }
        public virtual int DownloadUserId { get { return m_download_user_id; } set { m_download_user_id = value; } }

    }
}
