/*
 * Holds a stock location record: name, description, a one-character type code, physical location,
 * cost center, division, and three lists of related assets and transactions. StockType stores the
 * type as a digit char. StockTypeEnumValue converts that digit to and from StockTypeEnum, and
 * StockTypeName turns the enum into a display label, so both derived properties need StockType to
 * hold a digit. PhLocationName reads through AmPhysicalLocation.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmStock : EntityBase
    {
        public AmStock()
        {
            // The three lists are created here so a new instance can be added to without null
            // checks; the setters can later replace them.
            this.AmAssets = new List<AmAsset>();
            this.AmTransactionsFrom = new List<AmTransaction>();
            this.AmTransactionsTo = new List<AmTransaction>();
        }

        #region Private members
        private Int32 _stockId;        
        private string _stockName;
        private string _descr;
        private Char _stockType;
        private AmPhysicalLocation _phLocation;
        private string _costCenter;
        private string _divisionCode;
        
        #endregion // Private members

        #region Public properties        
        public virtual Int32 StockId
        {
            get { return _stockId; }
            set { _stockId = value; }
        }
        
        public virtual string StockName
        {
            get { return _stockName; }
            set { _stockName = value; }
        }

        public virtual string Descr
        {
            get { return _descr; }
            set { _descr = value; }
        }

        public virtual Char StockType
        {
            get { return _stockType; }
            set { _stockType = value; }
        }

        public virtual VTPortal.Enums.StockTypeEnum StockTypeEnumValue
        {
            get {
                // Turns the char into text, then into an int, then back into a string for
                // Enum.Parse: '2' becomes "2", then 2, then the enum member with value 2.
                // StockType must hold a digit, because a non-digit char such as the default '\0'
                // makes Convert.ToInt32 throw FormatException.
                return (VTPortal.Enums.StockTypeEnum)Enum.Parse(typeof(VTPortal.Enums.StockTypeEnum), Convert.ToInt32(this.StockType.ToString()).ToString());
            }
            set {
                // Adds the enum's number to '0', so value 2 becomes '2'; only values 0 to 9 give a
                // digit that the getter can read back.
                this.StockType = (char)('0' + (int)value);
            }
        }

        public virtual string StockTypeName
        {
            get {
                // Any other value falls through to an empty label, including a number that
                // Enum.Parse accepted without a matching member.
                switch (StockTypeEnumValue)
                {
                    case VTPortal.Enums.StockTypeEnum.General:
                        return "General";
                    case VTPortal.Enums.StockTypeEnum.PreDisposing:
                        return "Pre-Disposing";
                    case VTPortal.Enums.StockTypeEnum.Disposing:
                        return "Disposing";
                }
                return "";
            }
            // Assignments are discarded; the label always comes from StockType.
            set { }
        }

        public virtual string PhLocationName
        {
            get { return (this.AmPhysicalLocation != null) ? this.AmPhysicalLocation.PhLocationDesc : string.Empty; }
            set { }
        }

        public virtual string CostCenterCode
        {
            get { return _costCenter; }
            set { _costCenter = value; }
        }

        public virtual string DivisionCode
        {
            get { return _divisionCode; }
            set { _divisionCode = value; }
        }

        public virtual AmPhysicalLocation AmPhysicalLocation
        {
            get { return _phLocation; }
            set { _phLocation = value; }
        }

        public virtual IList<AmAsset> AmAssets { get; set; }
        public virtual IList<AmTransaction> AmTransactionsFrom { get; set; }
        public virtual IList<AmTransaction> AmTransactionsTo { get; set; }

        #endregion Public properties
    }
}
