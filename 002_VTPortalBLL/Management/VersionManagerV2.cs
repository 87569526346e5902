/*
 * Reads two embedded XML resources when constructed and lists the application names found in the
 * first. The constructor calls GetEmbeddedXml, which resolves each resource through the
 * GetEmbeddedFile overloads: the Type and Assembly forms reduce to the assembly's simple name, and
 * the string form loads that assembly and looks up "<assemblyName>.<fileName>". Initialize does
 * nothing, so the two root elements are the only state an instance keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Manager for the system version and its subsystems including new features, bugfixes and rectifications of the subsystems in it.
    /// </summary>
    [Serializable]
    public class VersionManagerV2 : ManagerBase
    {
        #region Fields
        /// <summary>
        /// These names are relative: GetEmbeddedFile prefixes them with the assembly's simple name,
        /// so an assembly named X looks up "X.Management.Applications.xml".
        /// </summary>
        private const string FILENAME_APPLICATIONS_XML = "Management.Applications.xml";
        private const string FILENAME_APPLICATIONS_HISTORY_XML = "Management.ApplicationsHistory.xml";
        private XmlElement m_ApplicationsXml;
        private XmlElement m_ApplicationsHistoryXml;
        #endregion

        public VersionManagerV2()
        {
            // If either resource is missing, the constructor throws and no instance is created.
            XmlDocument dataset = GetEmbeddedXml(typeof(VersionManagerV2), FILENAME_APPLICATIONS_XML);
            this.m_ApplicationsXml = dataset.DocumentElement;

            dataset = GetEmbeddedXml(typeof(VersionManagerV2), FILENAME_APPLICATIONS_HISTORY_XML);
            this.m_ApplicationsHistoryXml = dataset.DocumentElement;
        }

        #region overriden ManagerBase methods
        /// <summary>
        /// Initializes the instance
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion

        #region Applications and embedded resources
        /// <summary>
        /// Names of applications
        /// </summary>
        public IList<string> Applications
        {
            get
            {
                IList<string> values = new List<string>();
                foreach (XmlNode node in this.m_ApplicationsXml.ChildNodes) {
                    // Every child of the root must be an element with a name attribute; a text or
                    // comment child has null Attributes and throws here.
                    values.Add(node.Attributes["name"].Value);
                }
                return values;
            }
        }

        public static Stream GetEmbeddedFile(string assemblyName, string fileName)
        {
            try
            {
                Assembly assembly = Assembly.Load(assemblyName);
                Stream stream = assembly.GetManifestResourceStream(assemblyName + "." + fileName);
                // GetManifestResourceStream returns null instead of throwing when the name is not
                // found, hence this explicit check.
                if (stream == null)
                {
                    throw new Exception("Could not locate embedded resource '" + fileName + "' in assembly '" + assemblyName + "'");
                }
                return stream;
            }
            catch (Exception ex)
            {
                // Every failure, including the one above, is rethrown with the assembly name
                // prefixed, giving "X: Could not locate…", and the new exception carries no inner
                // exception.
                throw new Exception(assemblyName + ": " + ex.Message);
            }

        }

        public static Stream GetEmbeddedFile(Assembly assembly, string fileName)
        {
            string assemblyName = assembly.GetName().Name;
            return GetEmbeddedFile(assemblyName, fileName);
        }

        public static Stream GetEmbeddedFile(Type type, string fileName)
        {
            string assemblyName = type.Assembly.GetName().Name;
            return GetEmbeddedFile(assemblyName, fileName);
        }

        public static XmlDocument GetEmbeddedXml(Type type, string fileName)
        {
            Stream stream = GetEmbeddedFile(type, fileName);
            XmlTextReader reader = new XmlTextReader(stream);
            XmlDocument dataset = new XmlDocument();
            dataset.Load(reader);
            return dataset;
        }
        #endregion
    }
}
