using System;
using System.Collections.Generic;
using System.Collections;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Serializable, so the field values and both collections are carried along when an instance is
    /// serialized.
    /// </summary>
    [Serializable]
    public class AmPhysicalLocation : EntityBase
    {
        private int _phLocationId;
        private string _phLocationDesc;
        /// <summary>
        /// Nullable, so a location may have no data code at all.
        /// </summary>
        private int? _phLocationAdatKod;

        /// <summary>
        /// Only AmAssets starts as an empty list. AmStocks stays null until something assigns it,
        /// so callers must check it before enumerating.
        /// </summary>
        public AmPhysicalLocation()
        {
            this.AmAssets = new List<AmAsset>();
        }

        /// <summary>
        /// Gets or sets the physical location primary key
        /// </summary>
        public virtual int PhLocationId
        {
            get { return _phLocationId; }
            set { _phLocationId = value; }
        }

        /// <summary>
        /// Gets or sets the physical location description
        /// </summary>
        public virtual string PhLocationDesc
        {
            get { return _phLocationDesc; }
            set { _phLocationDesc = value; }
        }

        /// <summary>
        /// Gets or sets the physical location data code
        /// </summary>
        public virtual int? PhLocationAdatKod
        {
            get { return _phLocationAdatKod; }
            set { _phLocationAdatKod = value; }
        }

        /// <summary>
        /// Gets or sets the AmAssets collection
        /// </summary>
        public virtual IList<AmAsset> AmAssets { get; set; }

        /// <summary>
        /// Gets or sets the AmStocks collection
        /// </summary>
        public virtual IList<AmStock> AmStocks { get; set; }
    }
}
