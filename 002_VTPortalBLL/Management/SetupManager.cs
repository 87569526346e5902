/*
 * Locates and runs numbered SQL install scripts that bring a portal database from a given version
 * up to PortalVersion. The constructor resolves the script folders under the web application's
 * Setup/Scripts path, so it needs a current HTTP context. CheckScripts only tests that
 * install.N.sql exists for each version to be applied. Update runs those scripts in ascending
 * order through ScriptHandler, optionally followed by the Constellation script of the same
 * version, and records each fully successful version through PortalVersionManager. Both return a
 * SetupScriptMessage, which is SUCCESS when nothing went wrong.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using VTPortal.BLL.Setup;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Setup;
using ScriptMessage = VTPortal.DAL.Setup.ScriptMessage;

namespace VTPortal.BLL.Management
{
    public class SetupManager : ManagerBase
    {
        private static readonly string DB_INSTALL_PATH = "~/Setup/Scripts";
        /// <summary>
        /// Format pattern for a version's script file; version 2 gives install.2.sql.
        /// </summary>
        private static readonly string INSTALL_SCRIPT_NAME = "install.{0}.sql";

        /// <summary>
        /// Target version held as a numeric string. Every loop converts it with Convert.ToInt32, so
        /// a non-numeric value throws FormatException.
        /// </summary>
        private string m_portalVersion = "3";
        private string m_rootScriptsDirectory = "";
        private string m_databaseScriptsDirectory = "";
        private string m_databaseConstellationScriptsDirectory = "";

        public SetupManager(string portalVersion, string databaseConfigFile)
        {
            m_portalVersion = portalVersion;
            m_rootScriptsDirectory = HttpContext.Current.Server.MapPath(DB_INSTALL_PATH);
            // The folder name is the configuration file name with the hibernate. prefix and the
            // .cfg.xml suffix removed; for example, hibernate.oracle.cfg.xml maps to
            // Scripts/oracle.
            m_databaseScriptsDirectory = Path.Combine(m_rootScriptsDirectory,
                                                      databaseConfigFile.Replace("hibernate.", "").Replace(".cfg.xml", ""));
            m_databaseConstellationScriptsDirectory = Path.Combine(m_rootScriptsDirectory, "Constellation");
        }

        public override void Initialize() {}

        public string PortalVersion
        {
            get { return m_portalVersion; }
            set { m_portalVersion = value; }
        }

        private string GenerateInstallScriptName(int version)
        {
            return string.Format(INSTALL_SCRIPT_NAME, version);
        }

        public SetupScriptMessage CheckScripts()
        {
            return CheckScripts(0, false);
        }

        /// <summary>
        /// Convert.ToInt32 turns a null string into 0, so a null fromVersion checks from version 1
        /// onward.
        /// </summary>
        public SetupScriptMessage CheckScripts(string fromVersion, bool constellationEnabled)
        {
            return CheckScripts(System.Convert.ToInt32(fromVersion), constellationEnabled);
        }

        public SetupScriptMessage CheckScripts(int fromVersion, bool constellationEnabled)
        {
            SetupScriptMessage result = SetupScriptMessage.SUCCESS;
            List<string> missingFiles = null;

            // Checks every version after fromVersion up to the target: fromVersion 1 with
            // PortalVersion 3 checks scripts 2 and 3. When fromVersion is already at or above the
            // target, nothing is checked and SUCCESS is returned.
            for (int i = fromVersion + 1; i <= System.Convert.ToInt32(m_portalVersion); i++)
            {
                string scriptPath = Path.Combine(m_databaseScriptsDirectory, GenerateInstallScriptName(i));
                FileInfo f = new FileInfo(scriptPath);
                if (!f.Exists)
                {
                    if (missingFiles == null)
                        missingFiles = new List<string>();
                    missingFiles.Add(scriptPath);
                }
                if (constellationEnabled)
                {
                    string scriptPath2 = Path.Combine(m_databaseConstellationScriptsDirectory, GenerateInstallScriptName(i));
                    FileInfo f2 = new FileInfo(scriptPath2);
                    if (!f2.Exists)
                    {
                        if (missingFiles == null)
                            missingFiles = new List<string>();
                        missingFiles.Add(scriptPath2);
                    }
                }
            }

            // All missing paths are gathered before reporting, rather than stopping at the first
            // one.
            if (missingFiles != null)
                result = new SetupScriptMessage(SetupScriptMessage.MessageType.MissingFile, missingFiles);

            return result;
        }

        /// <summary>
        /// Starts from version 0, so every script from install.1.sql onward is run, without
        /// Constellation scripts.
        /// </summary>
        public SetupScriptMessage Install()
        {
            return Update(0, false);
        }

        public SetupScriptMessage Update(string fromVersion, bool constellationConnectionEnabled)
        {
            return Update(System.Convert.ToInt32(fromVersion), constellationConnectionEnabled);
        }

        public SetupScriptMessage Update(int fromVersion, bool constellationConnectionEnabled)
        {
            SetupScriptMessage result = SetupScriptMessage.SUCCESS;

            // The loop stops after the first version whose result is not successful, so later
            // scripts never run on top of a failed one.
            for (int i = fromVersion + 1; result.MyScriptMessage.IsSuccess && i <= System.Convert.ToInt32(m_portalVersion); i++)
            {
                ScriptHandler scriptHandler = new ScriptHandler();
                ScriptMessage message = scriptHandler.RunScript(m_session, Path.Combine(m_databaseScriptsDirectory, GenerateInstallScriptName(i)));
                result = new SetupScriptMessage(new VTPortal.BLL.Setup.ScriptMessage((VTPortal.BLL.Setup.ScriptMessage.MessageType)message.MessageKind, message.MessageArgs));
                // A version's Constellation script runs only after its main script succeeded, and
                // its result replaces the main result.
                if (constellationConnectionEnabled && result.MessageKind == SetupScriptMessage.MessageType.Success)
                {
                    scriptHandler = new ScriptHandler();
                    message = scriptHandler.RunScript(m_session, Path.Combine(m_databaseConstellationScriptsDirectory, GenerateInstallScriptName(i)));
                    result = new SetupScriptMessage(new VTPortal.BLL.Setup.ScriptMessage((VTPortal.BLL.Setup.ScriptMessage.MessageType)message.MessageKind, message.MessageArgs));
                }

                try
                {
                    // A version is recorded only when all of its scripts succeeded. An error while
                    // saving the version becomes a ScriptError naming the main script, which also
                    // ends the loop.
                    if (result.MessageKind == SetupScriptMessage.MessageType.Success)
                    {
                        VtpVersion portalVersion = PortalVersionManager.CreateVersion(m_session, i.ToString(), "");
                        PortalVersionManager.SaveVersion(m_loggedUserID, m_session, portalVersion);
                    }
                }
                catch (System.Exception e)
                {
                    result = new SetupScriptMessage(SetupScriptMessage.MessageType.ScriptError, Path.Combine(m_databaseScriptsDirectory, GenerateInstallScriptName(i)) + "[" + e.Message + "]");
                }
            }

            return result;
        }
    }
}
