/*
 * Records a snapshot of an asset's state as a history row. The constructor that takes an asset
 * copies each descriptive value and each related-object reference from that asset into the
 * matching property. Later reassignments on the asset therefore do not alter the row, but the
 * related objects themselves stay shared. The parameterless constructor leaves every field at its
 * type default: null references and strings, 0 numbers, null nullables, the null character in
 * chars and DateTime.MinValue. Every property is a virtual get/set pair with no validation.
 */
using System;
namespace VTPortal.DAL.Entities
{

    /// <summary>
    /// Marked serializable, so a formatter that honors this attribute walks into the referenced
    /// entities (asset, owner, stock, user and the rest). Their types must also be serializable for
    /// that to succeed.
    /// </summary>
    [Serializable]
    public class AmAssetHistory : EntityBase
    {
        //
        // Fields
        //
        private int _amAssetHistoryId;
        /// <summary>
        /// Points back to the asset this row is a snapshot of. The copying constructor sets it to
        /// the source asset instance itself, not a copy.
        /// </summary>
        private AmAsset _amAsset;
        private AmAssetType _amAssetType;
        private AmOwner _amOwner;
        private OpusJogviszonyber _employee;
        private AmStock _amStock;
        private AmPhysicalLocation _amPhysicalLocation;
        private AmProcType _amProcType;
        /// <summary>
        /// Three slots of the same type, each copied one-for-one from the asset's slot with the
        /// same number.
        /// </summary>
        private AmUserAssetDef _amUserAssetDef1;
        private AmUserAssetDef _amUserAssetDef2;
        private AmUserAssetDef _amUserAssetDef3;
        /// <summary>
        /// The copying constructor does not set this, so a history row built from an asset has no
        /// user until a caller assigns one.
        /// </summary>
        private VtpUser _vtpUser;
        private string _regNum;
        private string _manufacturer;
        private string _serialNum;
        private int? _numberOfPieces;
        private string _costCenterCode;
        private string _phRoom;
        private string _procSpeed;
        private string _memorySize;
        private string _harddistSize;
        private string _videocardType;
        private string _operationSystem;
        private string _assetDesc;
        private string _orderNum;
        /// <summary>
        /// Purchase, disposal, guarantee and loyalty dates are strings, copied from the asset as
        /// they are, with no parsing or format check.
        /// </summary>
        private string _purchaseDate;
        private decimal? _purchasePrice;
        private string _disposalDate;
        private string _sapAssetNum;
        private string _assetSize;
        /// <summary>
        /// Activated and Disposed are single chars taken from the asset unchanged. A
        /// default-constructed instance holds the null character in both.
        /// </summary>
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
        private char _disposed;
        /// <summary>
        /// Neither constructor sets this, so it stays DateTime.MinValue until a caller assigns a
        /// time.
        /// </summary>
        private DateTime _modificationDate;
        /// <summary>
        /// The responsible person is a separate OpusTorzs reference, distinct from the
        /// OpusJogviszonyber value behind Employment.
        /// </summary>
        private OpusTorzs _responsiblePerson;
        private string _garanteeEnd;
        private string _loyalityEnd;

        //
        // Properties
        //
        public virtual int AmAssetHistoryId
        {
            get
            {
                return _amAssetHistoryId;
            }
            set
            {
                _amAssetHistoryId = value;
            }
        }

        public virtual AmAsset AmAsset
        {
            get
            {
                return _amAsset;
            }
            set
            {
                _amAsset = value;
            }
        }

        public virtual AmAssetType AmAssetType
        {
            get
            {
                return _amAssetType;
            }
            set
            {
                _amAssetType = value;
            }
        }

        public virtual AmOwner AmOwner
        {
            get
            {
                return _amOwner;
            }
            set
            {
                _amOwner = value;
            }
        }

        /// <summary>
        /// Exposes the _employee field under the name Employment. The copying constructor fills it
        /// from asset.Employment.
        /// </summary>
        public virtual OpusJogviszonyber Employment
        {
            get
            {
                return _employee;
            }
            set
            {
                _employee = value;
            }
        }

        public virtual AmStock AmStock
        {
            get
            {
                return _amStock;
            }
            set
            {
                _amStock = value;
            }
        }

        public virtual AmPhysicalLocation AmPhysicalLocation
        {
            get
            {
                return _amPhysicalLocation;
            }
            set
            {
                _amPhysicalLocation = value;
            }
        }

        public virtual AmProcType AmProcType
        {
            get
            {
                return _amProcType;
            }
            set
            {
                _amProcType = value;
            }
        }

        public virtual AmUserAssetDef AmUserAssetDef1
        {
            get
            {
                return _amUserAssetDef1;
            }
            set
            {
                _amUserAssetDef1 = value;
            }
        }

        public virtual AmUserAssetDef AmUserAssetDef2
        {
            get
            {
                return _amUserAssetDef2;
            }
            set
            {
                _amUserAssetDef2 = value;
            }
        }

        public virtual AmUserAssetDef AmUserAssetDef3
        {
            get
            {
                return _amUserAssetDef3;
            }
            set
            {
                _amUserAssetDef3 = value;
            }
        }

        public virtual VtpUser VtpUser
        {
            get
            {
                return _vtpUser;
            }
            set
            {
                _vtpUser = value;
            }
        }

        public virtual string RegNum
        {
            get
            {
                return _regNum;
            }
            set
            {
                _regNum = value;
            }
        }

        public virtual string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            set
            {
                _manufacturer = value;
            }
        }

        public virtual string SerialNum
        {
            get
            {
                return _serialNum;
            }
            set
            {
                _serialNum = value;
            }
        }

        /// <summary>
        /// Nullable, but the copying constructor always stores a value. It is null only on rows
        /// made by the parameterless constructor or set to null afterwards.
        /// </summary>
        public virtual int? NumberOfPieces
        {
            get
            {
                return _numberOfPieces;
            }
            set
            {
                _numberOfPieces = value;
            }
        }

        public virtual string CostCenterCode
        {
            get
            {
                return _costCenterCode;
            }
            set
            {
                _costCenterCode = value;
            }
        }

        public virtual string PhRoom
        {
            get
            {
                return _phRoom;
            }
            set
            {
                _phRoom = value;
            }
        }

        public virtual string ProcSpeed
        {
            get
            {
                return _procSpeed;
            }
            set
            {
                _procSpeed = value;
            }
        }

        public virtual string MemorySize
        {
            get
            {
                return _memorySize;
            }
            set
            {
                _memorySize = value;
            }
        }

        public virtual string HarddistSize
        {
            get
            {
                return _harddistSize;
            }
            set
            {
                _harddistSize = value;
            }
        }

        public virtual string VideocardType
        {
            get
            {
                return _videocardType;
            }
            set
            {
                _videocardType = value;
            }
        }

        public virtual string OperationSystem
        {
            get
            {
                return _operationSystem;
            }
            set
            {
                _operationSystem = value;
            }
        }

        public virtual string AssetDesc
        {
            get
            {
                return _assetDesc;
            }
            set
            {
                _assetDesc = value;
            }
        }

        public virtual string OrderNum
        {
            get
            {
                return _orderNum;
            }
            set
            {
                _orderNum = value;
            }
        }

        public virtual string PurchaseDate
        {
            get
            {
                return _purchaseDate;
            }
            set
            {
                _purchaseDate = value;
            }
        }

        /// <summary>
        /// Nullable for the same reason as NumberOfPieces: only default-constructed rows or later
        /// assignments leave it null.
        /// </summary>
        public virtual decimal? PurchasePrice
        {
            get
            {
                return _purchasePrice;
            }
            set
            {
                _purchasePrice = value;
            }
        }

        public virtual string DisposalDate
        {
            get
            {
                return _disposalDate;
            }
            set
            {
                _disposalDate = value;
            }
        }

        public virtual string SapAssetNum
        {
            get
            {
                return _sapAssetNum;
            }
            set
            {
                _sapAssetNum = value;
            }
        }

        public virtual string AssetSize
        {
            get
            {
                return _assetSize;
            }
            set
            {
                _assetSize = value;
            }
        }

        public virtual char Activated
        {
            get
            {
                return _activated;
            }
            set
            {
                _activated = value;
            }
        }

        public virtual string Pin1
        {
            get
            {
                return _pin1;
            }
            set
            {
                _pin1 = value;
            }
        }

        public virtual string Pin2
        {
            get
            {
                return _pin2;
            }
            set
            {
                _pin2 = value;
            }
        }

        public virtual string Puk1
        {
            get
            {
                return _puk1;
            }
            set
            {
                _puk1 = value;
            }
        }

        public virtual string Puk2
        {
            get
            {
                return _puk2;
            }
            set
            {
                _puk2 = value;
            }
        }

        public virtual string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                _phoneNumber = value;
            }
        }

        public virtual string ImeiNumber
        {
            get
            {
                return _imeiNumber;
            }
            set
            {
                _imeiNumber = value;
            }
        }

        public virtual string UserDef1Value
        {
            get
            {
                return _userDef1Value;
            }
            set
            {
                _userDef1Value = value;
            }
        }

        public virtual string UserDef2Value
        {
            get
            {
                return _userDef2Value;
            }
            set
            {
                _userDef2Value = value;
            }
        }

        public virtual string UserDef3Value
        {
            get
            {
                return _userDef3Value;
            }
            set
            {
                _userDef3Value = value;
            }
        }

        public virtual char Disposed
        {
            get
            {
                return _disposed;
            }
            set
            {
                _disposed = value;
            }
        }

        public virtual DateTime ModificationDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                _modificationDate = value;
            }
        }

        public virtual OpusTorzs ResponsiblePerson
        {
            get
            {
                return _responsiblePerson;
            }
            set
            {
                _responsiblePerson = value;
            }
        }

        public virtual string GaranteeEnd
        {
            get
            {
                return _garanteeEnd;
            }
            set
            {
                _garanteeEnd = value;
            }
        }

        public virtual string LoyalityEnd
        {
            get
            {
                return _loyalityEnd;
            }
            set
            {
                _loyalityEnd = value;
            }
        }

        //
        // Constructors
        //
        public AmAssetHistory()
        {
        }

        /// <summary>
        /// Builds a snapshot from asset, which must not be null: the first statement reads
        /// asset.Activated, so a null argument throws NullReferenceException before anything is
        /// stored. Each value is read exactly once here, and the row does not follow later changes
        /// to the asset. Every assignment goes through a virtual setter, so an overriding setter in
        /// a subclass runs during this constructor, before that subclass's own constructor body.
        /// </summary>
        public AmAssetHistory(AmAsset asset)
        {
            Activated = asset.Activated;
            AmAsset = asset;
            // Zero leaves the history row without its own key until one is assigned. No identifier
            // of the asset is copied into this field.
            AmAssetHistoryId = 0;
            // Related objects are copied by reference. The row and the asset then point at the
            // same instances, and a change made through one is visible through the other.
            AmAssetType = asset.AmAssetType;
            AmOwner = asset.AmOwner;
            AmPhysicalLocation = asset.AmPhysicalLocation;
            AmProcType = asset.AmProcType;
            AmStock = asset.AmStock;
            AmUserAssetDef1 = asset.AmUserAssetDef1;
            AmUserAssetDef2 = asset.AmUserAssetDef2;
            AmUserAssetDef3 = asset.AmUserAssetDef3;
            AssetDesc = asset.AssetDesc;
            AssetSize = asset.AssetSize;
            // The asset spells this member CostcenterCode. The copy matches it to CostCenterCode
            // by meaning, not by identical name.
            CostCenterCode = asset.CostcenterCode;
            DisposalDate = asset.DisposalDate;
            Disposed = asset.Disposed;
            Employment = asset.Employment;
            GaranteeEnd = asset.GaranteeEnd;
            HarddistSize = asset.HarddistSize;
            ImeiNumber = asset.ImeiNumber;
            LoyalityEnd = asset.LoyalityEnd;
            Manufacturer = asset.Manufacturer;
            MemorySize = asset.MemorySize;
            // new int?(...) accepts only a non-nullable value, so the asset's count is
            // non-nullable and the row never gets null here. A count of 3 is stored as 3.
            NumberOfPieces = new int?(asset.NumberOfPieces);
            OperationSystem = asset.OperationSystem;
            OrderNum = asset.OrderNum;
            PhoneNumber = asset.PhoneNumber;
            PhRoom = asset.PhRoom;
            // Pin and Puk strings are copied verbatim, like every other string field, with no
            // transformation.
            Pin1 = asset.Pin1;
            Pin2 = asset.Pin2;
            ProcSpeed = asset.ProcSpeed;
            Puk1 = asset.Puk1;
            Puk2 = asset.Puk2;
            PurchaseDate = asset.PurchaseDate;
            // The price is wrapped the same way, so a zero price on the asset becomes 0 here, not
            // null.
            PurchasePrice = new decimal?(asset.PurchasePrice);
            RegNum = asset.RegNum;
            // Shared by reference like the other related objects; the person object itself is not
            // duplicated.
            ResponsiblePerson = asset.ResponsiblePerson;
            SapAssetNum = asset.SapAssetNum;
            SerialNum = asset.SerialNum;
            UserDef1Value = asset.UserDef1Value;
            UserDef2Value = asset.UserDef2Value;
            UserDef3Value = asset.UserDef3Value;
            // After this last copy, VtpUser and ModificationDate are the only properties left
            // unassigned, at null and DateTime.MinValue.
            VideocardType = asset.VideocardType;
        }
    }
}
