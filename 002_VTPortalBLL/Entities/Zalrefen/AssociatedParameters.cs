/*
 * Holds a pair of template identifiers as strings. The constructor sets them and the properties
 * can change them later. No check runs, so null or empty values are kept as given.
 */
namespace VTPortal.BLL.Entities.Zalrefen
{
    /// <summary>
    /// Helper class to read the planned setting
    /// </summary>
    public class AssociatedParameters {
        private string m_templateId;
        private string m_sharedTemplateId;

        /// <summary>
        /// Constructor
        /// </summary>
        public AssociatedParameters(string templateId, string sharedTemplateId) {
            m_templateId = templateId;
            m_sharedTemplateId = sharedTemplateId;
        }
        public string TemplateId {
            get { return m_templateId; }
            set { m_templateId = value; }
        }
        public string SharedTemplateId {
            get { return m_sharedTemplateId; }
            set { m_sharedTemplateId = value; }
        }
    }
}
