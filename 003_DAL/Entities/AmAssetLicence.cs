/*
 * Links one AmAsset to one AmLicence for the VTPORTAL.AM_ASSET_LICENCE table with its own integer
 * key. The empty constructor leaves both references null and the key 0. It defines no Equals or
 * GetHashCode of its own, so comparison is whatever EntityBase or object provides.
 */
using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// AmAssetLicence object for NHibernate mapped table 'VTPORTAL.AM_ASSET_LICENCE'.
    /// </summary>
    [Serializable]
    public class AmAssetLicence : EntityBase
    {
        #region Member Variables

        private int _amAssetLicenceId;
        private AmAsset _amAsset;
        private AmLicence _amLicence;

        #endregion

        #region Constructors

        public AmAssetLicence()
        {
        }

        #endregion

        #region Public Properties

        public virtual int AmAssetLicenceId
        {
            get { return _amAssetLicenceId; }
            set { _amAssetLicenceId = value; }
        }

        public virtual AmAsset AmAsset
        {
            get { return _amAsset; }
            set { _amAsset = value; }
        }

        public virtual AmLicence AmLicence
        {
            get { return _amLicence; }
            set { _amLicence = value; }
        }
        
        #endregion
    }
}
