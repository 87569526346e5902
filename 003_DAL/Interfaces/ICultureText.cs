using VTPortal.DAL.Entities;

namespace VTPortal.DAL.Interfaces
{

    /// <summary>
    /// Interface for the VtpCultureText and DtpCultureText classes in triggers and triggers type.
    /// </summary>
    public interface ICultureText
    {

        /// <summary>
        /// Only a getter is required, so implementations decide how the language is assigned.
        /// </summary>
        VtpLanguage VtpLanguage
        {
            get;
        }

        string Text { get; set; }
    }
}
