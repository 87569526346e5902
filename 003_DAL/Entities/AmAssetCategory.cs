using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VTPortal.DAL.Entities
{
    #region AmAssetCategory
    ///<summary>
    /// PORTAL.AM_ASSET_CATEGORY objektum⧠képviselÛje	
    ///</summary>	
    [Serializable]
    public class AmAssetCategory : EntityBase
    {
        public AmAssetCategory()
        {
            // Both child lists start empty, so a new category can take children without a null
            // check.
            this.AmAssetTypes = new List<AmAssetType>();
            this.AmCategoryUserRoles = new List<AmCategoryUserRole>();
        }
    
        #region Public Properties
        private int _assetCatId;
        /// <summary>
        ///ASSET_CAT_ID (property)    
        /// <param> DataLenght:22 </param>    
        /// <param><b>Description:</b> 
        ///ID    
        /// </param> 
        ///</summary>
        public virtual int AssetCatId
        {
            get { return _assetCatId; }
            set { _assetCatId = value; }
        }
        
        private string _assetCatName;
        /// <summary>
        ///ASSET_CAT_NAME (property)    
        /// <param> DataLenght:100 </param>    
        /// <param><b>Description:</b> 
        ///Nåv    
        /// </param> 
        ///</summary>
        public virtual string AssetCatName
        {
            get { return _assetCatName; }
            set { _assetCatName = value; }
        }
        
        private char _valid;
        /// <summary>
        ///VALID (property)    
        /// <param> DataLenght:1 </param>    
        /// <param><b>Description:</b> 
        ///ÕrvÈnyes    
        /// </param> 
        ///</summary>
        public virtual char Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// Only the character '1' reads as true; '0', any other character and the unset default
        /// '\0' all read as false.
        /// </summary>
        public virtual bool IsValid
        {
            get { return Valid == '1'; }
            // Writing false stores '0', so after any write through IsValid, Valid holds only '1'
            // or '0'.
            set { Valid = value ? '1' : '0'; }
        }

        /// <summary>
        /// Child of AmAssetType
        /// </summary>
        public virtual IList<AmAssetType> AmAssetTypes { get; set; }
        public virtual IList<AmCategoryUserRole> AmCategoryUserRoles { get; set; }
        #endregion
    }
    #endregion AmAssetCategory
}
