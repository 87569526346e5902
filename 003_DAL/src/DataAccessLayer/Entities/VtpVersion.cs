using System;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// A VersionID of 0 marks an unsaved row in the mapping. Version, AddedDate and Description are
    /// all mapped as not-null.
    /// </summary>
    public class VtpVersion : EntityBase
    {
        #region Constructors

        #endregion

        #region Public properties

        /// <summary>
        /// Primary key of the VTP_VERSION table
        /// </summary>

        public virtual int VersionID { get; set; }

        /// <summary>
        /// Version number could be presented as 0.5.2, 0.6.7
        /// </summary>

        public virtual string Version { get; set; }

        /// <summary>
        /// Date the version was added.
        /// </summary>

        public virtual DateTime AddedDate { get; set; }

        /// <summary>
        /// Version description.
        /// </summary>
        public virtual string Description { get; set; }

        #endregion
    }
}
