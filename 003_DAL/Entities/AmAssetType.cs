/*
 * Holds one asset type row: its id, name, validity flag, the category it belongs to and the assets
 * of that type. Every property is virtual so a proxying persistence layer can override it.
 * AssetCatName and IsValid are computed from other state rather than stored.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Eszköz típus
    /// </summary>
    [Serializable]
    public class AmAssetType : EntityBase
    {
        #region Properties

        #region Private members

        private int _assetTypeId;
        private AmAssetCategory _amAssetCategory;
        private string _assetTypeName;
        private Char _valid;

        #endregion

        #region Constructors
        /// <summary>
        /// Default konstruktor
        /// </summary>
        public AmAssetType()
        {
            // Starts with an empty list so callers can add assets to a new type without a null
            // check.
            AmAssets = new List<AmAsset>();
        }
        #endregion

        #region Public properties
        public virtual int AssetTypeId
        {
            get { return _assetTypeId; }
            set { _assetTypeId = value; }
        }

        public virtual AmAssetCategory AmAssetCategory
        {
            get { return _amAssetCategory; }
            set { _amAssetCategory = value; }
        }

        public virtual string AssetCatName
        {
            // Assignments are discarded; the value always comes from the linked category.
            set { }
            get
            {
                if (this.AmAssetCategory != null)
                {
                    return this.AmAssetCategory.AssetCatName;
                }
                // A type with no category reads as an empty name instead of throwing.
                return string.Empty;
            }
        }

        public virtual string AssetTypeName
        {
            get { return _assetTypeName; }
            set { _assetTypeName = value; }
        }

        public virtual Char Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// Valid attributummal mindig kotott, '1' eseten igaz ertekkel ter vissza
        /// </summary>
        public virtual bool IsValid
        {
            // Any Valid other than '1', including the default '\0' of a new instance, reads as
            // false.
            get { return Valid == '1'; }
            set { Valid = value ? '1' : '0'; }
        }

        #endregion


        public virtual IList<AmAsset> AmAssets { get; set; }
        #endregion
    }
}
