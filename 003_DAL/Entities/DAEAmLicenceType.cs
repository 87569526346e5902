/*
 * Holds a licence type id and name plus the list of AmLicence entities that belong to it.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable()]
    public class AmLicenceType : EntityBase
    {
        #region Public Properties

        public virtual int LicenceTypeId
        {
            get { return _licenceTypeId; }
            set { _licenceTypeId = value; }
        }

        public virtual string LicenceTypeName
        {
            get { return _licenceTypeName; }
            set { _licenceTypeName = value; }
        }

        public virtual IList<AmLicence> AmLicences { get; set; }
        #endregion

        #region Private Fields

        private int _licenceTypeId;
        private string _licenceTypeName;

        #endregion


        #region Constructor, Destructor

        public AmLicenceType()
        { 
            // Starts the collection empty rather than null, so a new instance can be enumerated or
            // added to without a null check; the setter can still replace it, null included.
            AmLicences = new List<AmLicence>();
        }

        #endregion
    }
}
