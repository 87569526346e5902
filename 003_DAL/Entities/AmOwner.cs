using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VTPortal.DAL.Entities
{
    #region AmOwner
    ///<summary>
    /// PORTAL.AM_OWNER objektum⧠képviselÛje	
    ///</summary>	
    [Serializable]
    public class AmOwner : EntityBase
    {
        public AmOwner()
        {
            // The asset list starts empty so callers can add to it at once; assigning AmAssets
            // later replaces the list itself, not its contents.
            AmAssets = new List<AmAsset>();
        }    
        #region Public Properties
        private int _ownerId;
        /// <summary>
        ///OWNER_ID (property)    
        /// <param> DataLenght:22 </param>    
        /// <param><b>Description:</b> 
        ///ID    
        /// </param> 
        ///</summary>
        public virtual int OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }
        
        private string _ownerDesc;
        /// <summary>
        ///OWNER_DESC (property)    
        /// <param> DataLenght:30 </param>    
        /// <param><b>Description:</b> 
        ///Magyar név    
        /// </param> 
        ///</summary>
        public virtual string OwnerDesc
        {
            get { return _ownerDesc; }
            set { _ownerDesc = value; }
        }

        /// <summary>
        /// Child of AmAsset
        /// </summary>
        public virtual IList<AmAsset> AmAssets { get; set; }
        #endregion
    }
    #endregion AmOwner
}
