/*
 * Template for jobs: RunSingleJob performs the work and then records success, and subclasses
 * supply both steps and set m_session.
 */
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Jobs
{
    public abstract class JobBase
    {
        protected NHibernate.ISession m_session;

        protected abstract void PerformRunJob();

        protected abstract void RecordJobSuccess(string loggedUserId);

        public void RunSingleJob(string loggedUserId)
        {
            // If PerformRunJob throws, RecordJobSuccess is skipped and nothing is recorded.
            PerformRunJob();
            RecordJobSuccess(loggedUserId);
        }
    }
}
