/*
 * Serializable licence entity holding a type reference, description, one-character validity flag,
 * number, count, name and a list of AmAssetLicence links. The constructor starts that list empty,
 * so callers can add links without a null check. Every property is virtual and can be overridden
 * by a subclass.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmLicence : EntityBase
    {
        private int _licenceId;
        private AmLicenceType _amLicenceType;
        private string _licenceDescr;
        private char _valid;
        private string _licenceNumber;
        private int _licenceCount;
        private string _licenceName;

        public AmLicence()
        {
            AmAssetLicences = new List<AmAssetLicence>();
        }

        public virtual int LicenceId
        {
            get { return _licenceId; }
            set { _licenceId = value; }
        }

        public virtual AmLicenceType AmLicenceType
        {
            get { return _amLicenceType; }
            set { _amLicenceType = value; }
        }

        public virtual string LicenceDescr
        {
            get { return _licenceDescr; }
            set { _licenceDescr = value; }
        }

        /// <summary>
        /// A char field defaults to '\0' until it is set, and nothing in this class limits which
        /// characters it may hold.
        /// </summary>
        public virtual char Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public virtual string LicenceNumber
        {
            get { return _licenceNumber; }
            set { _licenceNumber = value; }
        }

        public virtual int LicenceCount
        {
            get { return _licenceCount; }
            set { _licenceCount = value; }
        }

        public virtual string LicenceName
        {
            get { return _licenceName; }
            set { _licenceName = value; }
        }

        public virtual IList<AmAssetLicence> AmAssetLicences { get; set; }

        /// <summary>
        /// Reads through AmLicenceType, so AmLicenceType must be set first; when it is null this
        /// getter throws NullReferenceException.
        /// </summary>
        public virtual string LicenceTypeName
        {
            get
            {
                return this.AmLicenceType.LicenceTypeName;
            }
        }
    }
}
