/*
 * Describes a user-defined asset attribute by id, value type, description and validity flag, and
 * keeps three separate asset lists that refer to it.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmUserAssetDef : EntityBase
    {
        #region Properties

        #region Private members

        private int _userDefId;
        private string _valueType;
        private Char _valid;
        private string _descr;

        #endregion

        #region Constructors

        /// <summary>
        /// Default konstruktor
        /// </summary>
        public AmUserAssetDef()
        {
            // All three lists start empty, so a new definition never hands out a null collection;
            // each is its own list instance.
            AmAssets1 = new List<AmAsset>();
            AmAssets2 = new List<AmAsset>();
            AmAssets3 = new List<AmAsset>();
        }
        #endregion

        #region Public properties

        public virtual int UserDefId
        {
            get { return _userDefId; }
            set { _userDefId = value; }
        }

        public virtual string ValueType
        {
            get { return _valueType; }
            set { _valueType = value; }
        }

        public virtual Char Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public virtual string Descr
        {
            get { return _descr; }
            set { _descr = value; }
        }

        /// <summary>
        /// Valid attributummal mindig kotott, '1' eseten igaz ertekkel ter vissza
        /// </summary>
        public virtual bool IsValid
        {
            get { return Valid == '1'; }
            // Writing true stores '1' and false stores '0', so a false reading may come from '0'
            // or from any other character loaded into Valid.
            set { Valid = value ? '1' : '0'; }
        }

        public virtual IList<AmAsset> AmAssets1 { get; set; }
        public virtual IList<AmAsset> AmAssets2 { get; set; }
        public virtual IList<AmAsset> AmAssets3 { get; set; }

        #endregion

        #endregion
    }
}
