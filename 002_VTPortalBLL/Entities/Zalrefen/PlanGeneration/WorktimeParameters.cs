/*
 * Plain container of work time settings for plan generation: start and end of work as strings and
 * three integer break values named DE, DU and EJ. It has no logic; each field is read and written
 * only through its property, and the fields hold null and zero until set.
 */
using System.Web;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Zalrefen.PlanGeneration
{
    public class WorktimeParameters
    {
        /// <summary>
        /// Kept as strings with no parsing here, so the format is whatever the caller supplies.
        /// </summary>
        private string m_startWork;
        private string m_endWork;
        private int m_worktimeBreakDE;
        private int m_worktimeBreakDU;
        private int m_worktimeBreakEJ;

        public WorktimeParameters()
        {
        }

        public string StartWork
        {
            get { return m_startWork; }
            set { m_startWork = value; }
        }

        public string EndWork
        {
            get { return m_endWork; }
            set { m_endWork = value; }
        }

        public int WorktimeBreakDE
        {
            get { return m_worktimeBreakDE; }
            set { m_worktimeBreakDE = value; }
        }

        public int WorktimeBreakDU
        {
            get { return m_worktimeBreakDU; }
            set { m_worktimeBreakDU = value; }
        }

        public int WorktimeBreakEJ
        {
            get { return m_worktimeBreakEJ; }
            set { m_worktimeBreakEJ = value; }
        }
    }
}
