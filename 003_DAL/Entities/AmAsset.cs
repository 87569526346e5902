/*
 * Holds one asset record: hardware, phone and purchase details, links to type, owner, stock,
 * location, processor type, three user-defined attribute definitions, employment and responsible
 * person, and lists of histories, licences and transactions. The default constructor fills most
 * text fields with empty strings and sets the flag and count defaults. The copy constructor builds
 * a new, unsaved-looking asset from an existing one. AssetTypeName, AssetCategoryName, PhLocation,
 * Torzssz, Nev and StockName are read through a linked object and return an empty string when that
 * link is null. Clone gives a shallow copy that shares every reference and list with the source.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmAsset : EntityBase , ICloneable
    {
        #region Constructors

        /// <summary>
        /// _purchaseDate, _disposalDate, _costcenterCode, _garanteeEnd and _loyalityEnd are not in
        /// the empty-string chain, so they start as null. The object links such as AmAssetType and
        /// AmStock also start null, and _purchasePrice starts at 0.
        /// </summary>
        public AmAsset()
	    {
		    _regNum = _manufacturer = _serialNum = _phRoom = _procSpeed = 
		    _memorySize = _harddistSize = _videocardType = _operationSystem = _assetDesc = 
		    _orderNum = _sapAssetNum = _assetSize = _pin1 = _pin2 = 
		    _puk1 = _puk2 = _phoneNumber = _imeiNumber = _userDef1Value = 
		    _userDef2Value = _userDef3Value = "";
		    // Disposed and Activated are char flags, not bools; a new asset starts with Disposed
		    // '0' and Activated '1'.
		    _disposed = '0';
		    _activated = '1';
		    // A freshly built asset counts as one piece.
		    _numberOfPieces = 1; 
		    _assetId = 0;
            // The three lists start empty rather than null, so callers can add to them straight
            // away and read Count without a null check.
            AmAssetHistories = new List<AmAssetHistory>();
            AmAssetLicences = new List<AmAssetLicence>();
            AmTransactions = new List<AmTransaction>();
            _isSelected = false;

	    }

        /// <summary>
        /// Builds a duplicate of asset. It runs the default constructor first and then copies most
        /// fields, but resets AssetId to 0, RegNum to empty, Employment to null and IsSelected to
        /// false. It starts empty history and transaction lists and does not copy AmStock, which
        /// stays null. Example: copying an asset with AssetId 42, RegNum "R1" and two licence links
        /// gives AssetId 0, RegNum "" and two new licence links.
        /// </summary>
        public AmAsset(AmAsset asset)
            : this()
        {
            _activated = asset._activated;
            _AmAssetHistories = new List<AmAssetHistory>();
            _AmAssetLicences = new List<AmAssetLicence>();
            // Each licence link is recreated rather than shared. The new link points back to this
            // copy, has id 0 and refers to the same AmLicence object as the source link, so the
            // copy gets its own link objects but no new licences. A null or empty source list
            // leaves the copy with an empty list.
            if (asset.AmAssetLicences != null && asset.AmAssetLicences.Count > 0)
            {
                foreach (AmAssetLicence amal in asset.AmAssetLicences)
                {
                    AmAssetLicences.Add(new AmAssetLicence() 
                    {
                        AmAsset = this,
                        AmAssetLicenceId = 0,
                        AmLicence = amal.AmLicence
                    });
                }
            }
            // The object links (type, owner, location, processor type, the three user definitions,
            // responsible person) are copied as references, so the copy and the source share those
            // objects.
            _amAssetType = asset._amAssetType;
            _amOwner = asset._amOwner;
            _amPhysicalLocation = asset._amPhysicalLocation;
            _amProcType = asset._amProcType;
            _AmTransactions = new List<AmTransaction>();
            _amUserAssetDef1 = asset._amUserAssetDef1;
            _amUserAssetDef2 = asset._amUserAssetDef2;
            _amUserAssetDef3 = asset._amUserAssetDef3;
            _assetDesc = asset._assetDesc;
            // Id 0 is the same value a freshly constructed asset has.
            _assetId = 0;
            _assetSize = asset._assetSize;
            _costcenterCode = asset._costcenterCode;
            _disposalDate = asset._disposalDate;
            _disposed = asset._disposed;
            _empId = null;
            _harddistSize = asset._harddistSize;
            _imeiNumber = asset._imeiNumber;
            _isSelected = false;
            _manufacturer = asset._manufacturer;
            _memorySize = asset._memorySize;
            _numberOfPieces = asset._numberOfPieces;
            _operationSystem = asset._operationSystem;
            _orderNum = asset._orderNum;
            _phoneNumber = asset._phoneNumber;
            _phRoom = asset._phRoom;
            _pin1 = asset._pin1;
            _pin2 = asset._pin2;
            _procSpeed = asset._procSpeed;
            _puk1 = asset._puk1;
            _puk2 = asset._puk2;
            _purchaseDate = asset._purchaseDate;
            _purchasePrice = asset._purchasePrice;
            _regNum = "";
            _sapAssetNum = asset._sapAssetNum;
            _serialNum = asset._serialNum;
            _userDef1Value = asset._userDef1Value;
            _userDef2Value = asset._userDef2Value;
            _userDef3Value = asset._userDef3Value;
            _videocardType = asset._videocardType;
            _responsiblePerson =asset._responsiblePerson;
            _garanteeEnd = asset._garanteeEnd;
            _loyalityEnd = asset._loyalityEnd;
        }
	    #endregion
        
	    #region Public Properties

	    /// <summary>
	    /// Plain properties like this one read and write their backing field with no checks, so any
	    /// value, including null for strings and links, is accepted as given.
	    /// </summary>
	    public virtual int AssetId
	    {
		    get { return _assetId; }
		    set { _assetId = value; }
	    }
 	    
	    public virtual AmAssetType AmAssetType
	    {
		    get { return _amAssetType; }
		    set { _amAssetType = value; }
	    }

        /// <summary>
        /// Derived from AmAssetType: it returns that type's AssetTypeName, or an empty string when
        /// no type is linked. The setter discards its value, so assigning this property changes
        /// nothing.
        /// </summary>
        public virtual string AssetTypeName
        {
            get
            {
                if (this.AmAssetType != null) {
                    return this.AmAssetType.AssetTypeName; }
                else return String.Empty;
            }
            set { }
        }

        /// <summary>
        /// Follows the same pattern as AssetTypeName, but reads AssetCatName from the linked asset
        /// type; assignments are ignored.
        /// </summary>
        public virtual string AssetCategoryName
        {
            get
            {
                if (this.AmAssetType != null)
                {
                    return this.AmAssetType.AssetCatName;
                }
                else return String.Empty;
            }
            set { }
        }

	    public virtual AmOwner AmOwner
	    {
		    get { return _amOwner; }
		    set { _amOwner = value; }
	    }
        
        public virtual AmStock AmStock
        {
            get { return _amStock; }
            set { _amStock = value; }
        }
 	    
	    public virtual AmPhysicalLocation AmPhysicalLocation
	    {
		    get { return _amPhysicalLocation; }
		    set { _amPhysicalLocation = value; }
	    }

        /// <summary>
        /// Returns the description of the linked physical location, or an empty string when none is
        /// linked; assignments are ignored.
        /// </summary>
        public virtual string PhLocation
        {
            get {
                if (this.AmPhysicalLocation != null) { 
                    return this.AmPhysicalLocation.PhLocationDesc;
                    } 
                else return string.Empty; }
            set { }
        }
 	    
	    public virtual AmProcType AmProcType
	    {
		    get { return _amProcType; }
		    set { _amProcType = value; }
	    }

	    public virtual AmUserAssetDef AmUserAssetDef1
	    {
		    get { return _amUserAssetDef1; }
		    set { _amUserAssetDef1 = value; }
	    }

	    public virtual AmUserAssetDef AmUserAssetDef2
	    {
		    get { return _amUserAssetDef2; }
		    set { _amUserAssetDef2 = value; }
	    }

	    public virtual AmUserAssetDef AmUserAssetDef3
	    {
		    get { return _amUserAssetDef3; }
		    set { _amUserAssetDef3 = value; }
	    }
 	    
	    public virtual string RegNum
	    {
		    get { return _regNum; }
		    set { _regNum = value; }
	    }
 	    
	    public virtual string Manufacturer
	    {
		    get { return _manufacturer; }
		    set { _manufacturer = value; }
	    }
 	    
	    public virtual string SerialNum
	    {
		    get { return _serialNum; }
		    set { _serialNum = value; }
	    }
 	    
	    public virtual int NumberOfPieces
	    {
		    get { return _numberOfPieces; }
		    set { _numberOfPieces = value; }
	    }
 	    
	    /// <summary>
	    /// The backing field _empId holds the whole OpusJogviszonyber object, not a numeric id;
	    /// Torzssz and Nev below read through it.
	    /// </summary>
	    public virtual OpusJogviszonyber Employment
	    {
		    get { return _empId; }
		    set { _empId = value; }
	    }
 	    
	    public virtual string PhRoom
	    {
		    get { return _phRoom; }
		    set { _phRoom = value; }
	    }
 	    
	    public virtual string ProcSpeed
	    {
		    get { return _procSpeed; }
		    set { _procSpeed = value; }
	    }
 	    
	    public virtual string MemorySize
	    {
		    get { return _memorySize; }
		    set { _memorySize = value; }
	    }
 	    
	    public virtual string HarddistSize
	    {
		    get { return _harddistSize; }
		    set { _harddistSize = value; }
	    }
 	    
	    public virtual string VideocardType
	    {
		    get { return _videocardType; }
		    set { _videocardType = value; }
	    }
 	    
	    public virtual string OperationSystem
	    {
		    get { return _operationSystem; }
		    set { _operationSystem = value; }
	    }

	    public virtual string AssetDesc
	    {
		    get { return _assetDesc; }
		    set { _assetDesc = value; }
	    }
 	    
	    public virtual string OrderNum
	    {
		    get { return _orderNum; }
		    set { _orderNum = value; }
	    }

	    /// <summary>
	    /// PurchaseDate, DisposalDate, GaranteeEnd and LoyalityEnd are stored as strings with no
	    /// parsing or format check.
	    /// </summary>
	    public virtual string PurchaseDate
	    {
		    get { return _purchaseDate; }
		    set { _purchaseDate = value; }
	    }
 	    
	    /// <summary>
	    /// PurchasePrice is a decimal, which is not a primitive type, so EntityBase.ToString leaves
	    /// it out of its field listing.
	    /// </summary>
	    public virtual decimal PurchasePrice
	    {
		    get { return _purchasePrice; }
		    set { _purchasePrice = value; }
	    }
 	    
	    public virtual string DisposalDate
	    {
		    get { return _disposalDate; }
		    set { _disposalDate = value; }
	    }
 	    
	    /// <summary>
	    /// Disposed is a char, so EntityBase.ToString prints it as the character itself, for
	    /// example _disposed:0.
	    /// </summary>
	    public virtual char Disposed
	    {
		    get { return _disposed; }
		    set { _disposed = value; }
	    }
 	    
	    public virtual string SapAssetNum
	    {
		    get { return _sapAssetNum; }
		    set { _sapAssetNum = value; }
	    }
 	    
	    public virtual string AssetSize
	    {
		    get { return _assetSize; }
		    set { _assetSize = value; }
	    }
 	    
	    public virtual char Activated
	    {
		    get { return _activated; }
		    set { _activated = value; }
	    }
 	    
	    public virtual string Pin1
	    {
		    get { return _pin1; }
		    set { _pin1 = value; }
	    }
 	    
	    public virtual string Pin2
	    {
		    get { return _pin2; }
		    set { _pin2 = value; }
	    }
 	    
	    public virtual string Puk1
	    {
		    get { return _puk1; }
		    set { _puk1 = value; }
	    }
 	    
	    public virtual string Puk2
	    {
		    get { return _puk2; }
		    set { _puk2 = value; }
	    }
 	    
	    public virtual string PhoneNumber
	    {
		    get { return _phoneNumber; }
		    set { _phoneNumber = value; }
	    }
 	    
	    public virtual string ImeiNumber
	    {
		    get { return _imeiNumber; }
		    set { _imeiNumber = value; }
	    }
 	    
	    public virtual string UserDef1Value
	    {
		    get { return _userDef1Value; }
		    set { _userDef1Value = value; }
	    }
 	    
	    public virtual string UserDef2Value
	    {
		    get { return _userDef2Value; }
		    set { _userDef2Value = value; }
	    }
 	    
	    public virtual string UserDef3Value
	    {
		    get { return _userDef3Value; }
		    set { _userDef3Value = value; }
	    }
 	    
	    public virtual string CostcenterCode
	    {
		    get { return _costcenterCode; }
		    set { _costcenterCode = value; }
	    }

        /// <summary>
        /// The collection setters replace the list object outright. Code that still holds the old
        /// list keeps that reference and does not see items added to the new one.
        /// </summary>
        public virtual IList<AmAssetHistory> AmAssetHistories
        {
            get { return this._AmAssetHistories; }
            set { _AmAssetHistories = value; }
        }

        public virtual IList<AmAssetLicence> AmAssetLicences
        {
            get { return this._AmAssetLicences; }
            set { _AmAssetLicences = value; }
        }

        public virtual IList<AmTransaction> AmTransactions
        {
            get { return this._AmTransactions; }
            set { _AmTransactions = value; }
        }

        /// <summary>
        /// Torzssz and Nev read through Employment and return empty strings when no employment is
        /// linked; their setters ignore input.
        /// </summary>
        public virtual string Torzssz
        {
            get
            {
                if (this.Employment != null)
                    return this.Employment.Torzssz;
                else return string.Empty;
            }
            set { }
        }

        public virtual string Nev
        {
            get
            {
                if (this.Employment != null)
                    return this.Employment.Nev;
                else return string.Empty;
            }
            set { }
        }

        /// <summary>
        /// StockName reads AmStock, which the copy constructor does not copy. On a copied asset it
        /// therefore returns an empty string until AmStock is set.
        /// </summary>
        public virtual string StockName
        {
            get { if (this.AmStock != null) return this.AmStock.StockName;
                else return string.Empty; }
            set { }
        }
        public virtual string GaranteeEnd
        {
            get { return _garanteeEnd; }
            set { _garanteeEnd = value; }
        }
        public virtual string LoyalityEnd
        {
            get { return _loyalityEnd; }
            set { _loyalityEnd = value; }
        }

        /// <summary>
        /// IsSelected is plain per-instance state; both constructors set it to false, so a copy
        /// never inherits the source's selection.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        public virtual OpusTorzs ResponsiblePerson
        {
            get { return _responsiblePerson; }
            set { _responsiblePerson = value; }
        }
	    #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Unlike the copy constructor, it keeps AssetId,
        /// RegNum, Employment and AmStock. The clone also shares the same history, licence and
        /// transaction list objects, so adding to a list on one shows on the other.
        /// </summary>
        public virtual object Clone() 
        {
            return this.MemberwiseClone();
        }

	    #region Private Fields
	 
        private int _assetId;
	    private AmAssetType _amAssetType;

        private AmOwner _amOwner;
	    private AmStock _amStock;
	    private AmPhysicalLocation _amPhysicalLocation;
	    private AmProcType _amProcType;
	    private AmUserAssetDef _amUserAssetDef1;
	    private AmUserAssetDef _amUserAssetDef2;
	    private AmUserAssetDef _amUserAssetDef3;
	    private string _regNum;
	    private string _manufacturer;
	    private string _serialNum;
	    private int _numberOfPieces;
	    private OpusJogviszonyber _empId;
	    private string _phRoom;
	    private string _procSpeed;
	    private string _memorySize;
	    private string _harddistSize;
	    private string _videocardType;
	    private string _operationSystem;
	    private string _assetDesc;
	    private string _orderNum;
	    private string _purchaseDate;
	    private decimal _purchasePrice;
	    private string _disposalDate;
	    private string _sapAssetNum;
	    private string _assetSize;
	    private char _activated;
	    private string _pin1;
	    private string _pin2;
	    private string _puk1;
	    private string _puk2;
	    private string _phoneNumber;
	    private string _imeiNumber;
	    private string _userDef1Value;
	    private string _userDef2Value;
	    private string _userDef3Value;

        /// <summary>
        /// The three collection fields are exposed through the IList properties above and are
        /// replaced, not copied, by their setters.
        /// </summary>
        private IList<AmAssetLicence> _AmAssetLicences;
        private IList<AmAssetHistory> _AmAssetHistories;
        private IList<AmTransaction> _AmTransactions;

        private char _disposed;
        private OpusTorzs _responsiblePerson;
        private string _garanteeEnd;
        private string _loyalityEnd;
        private bool _isSelected;
        private string _costcenterCode;
	    #endregion
    }
}
