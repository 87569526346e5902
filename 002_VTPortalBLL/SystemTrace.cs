/*
 * Lazily creates one log4net logger per process and writes debug messages tagged with a per-thread
 * className property. Debug calls Initialize itself, so callers need no setup step. The config
 * file is loaded only when the assembly's repository is not yet configured.
 */
using System.IO;
using log4net;
using log4net.Config;

namespace VTPortal.BLL
{
    /// <summary>
    /// Trace of the business layer through log4net (logger "BLL"), configured like the data layer's
    /// EntityTrace from VTPortalLog.config when the host has not configured log4net itself.
    /// </summary>
    public static class SystemTrace
    {
        private static ILog m_Logger = null;
        private static readonly object lockObject = new object();

        public static void Initialize()
        {
            if (m_Logger != null)
                return;

            lock (lockObject)
            {
                // Checked again under the lock, so a thread that waited here while another
                // finished setup does not configure a second time.
                if (m_Logger != null)
                    return;

                // A relative name, resolved against the process's current directory.
                FileInfo log4netConfFile = new FileInfo("VTPortalLog.config");
                if (!LogManager.GetRepository(typeof(SystemTrace).Assembly).Configured && log4netConfFile.Exists)
                    XmlConfigurator.Configure(LogManager.GetRepository(typeof(SystemTrace).Assembly), log4netConfFile);

                m_Logger = LogManager.GetLogger(typeof(SystemTrace).Assembly, "BLL");
            }
        }

        public static void Debug(string className, string message)
        {
            Initialize();

            if (!m_Logger.IsDebugEnabled)
                return;

            lock (lockObject)
            {
                ThreadContext.Properties["className"] = className;
                m_Logger.Debug(message);
                // Reset after each message, so later log lines from this thread that do not come
                // through Debug carry no stale class name.
                ThreadContext.Properties["className"] = "";
            }
        }
    }
}
