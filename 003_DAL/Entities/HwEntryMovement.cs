/*
 * Persistent entity for one entry movement row. It links to its package and to an
 * OpusJogviszonyber record, and holds the day, move-in, move-out and absence values as strings
 * plus an incomplete flag. Properties are virtual so NHibernate can proxy them, and the string
 * constants give the property names for use in criteria queries. Identity is the movement id
 * alone.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class HwEntryMovement : EntityBase
    {
        private int m_movement_id;
        /// <summary>
        /// Detail list that both constructors set to an empty list; no property in this class
        /// exposes it.
        /// </summary>
        private IList<HwEntryMovementDetails> m_HwEntryMovementDetailsList;
        private HwEntryPackage m_package;
        private OpusJogviszonyber m_OpusJogviszonyber;
        private string m_day;
        private string m_move_in;
        private string m_move_out;
        private string m_absence;
        private bool m_incomplete;

        #region Constructors
        /// <summary>
        /// Sets every string to empty rather than null and leaves both references null, so a new
        /// instance starts unsaved with id 0.
        /// </summary>
        public HwEntryMovement()
        {
            this.m_movement_id = 0;
            this.m_HwEntryMovementDetailsList = new List<HwEntryMovementDetails>();
            this.m_package = null;
            this.m_OpusJogviszonyber = null;
            this.m_day = string.Empty;
            this.m_move_in = string.Empty;
            this.m_move_out = string.Empty;
            this.m_incomplete = false;
            this.m_absence = string.Empty;
        }

        /// <summary>
        /// Chains to the default constructor first, then overwrites every field with the arguments,
        /// so a null string passed in stays null.
        /// </summary>
        public HwEntryMovement(int movement_id, HwEntryPackage package_id, OpusJogviszonyber jogViszonyBer, string day, string move_in, string move_out, bool incomplete, string absence) : this()
        {
            this.m_movement_id = movement_id;
            this.m_HwEntryMovementDetailsList = new List<HwEntryMovementDetails>();
            this.m_package = package_id;
            this.m_OpusJogviszonyber = jogViszonyBer;
            this.m_day = day;
            this.m_move_in = move_in;
            this.m_move_out = move_out;
            this.m_incomplete = incomplete;
            this.m_absence = absence;
        }
        #endregion

        #region Properties
        public virtual int MovementId
        {
            get { return m_movement_id; }
            set { m_movement_id = value; }
        }

        public virtual HwEntryPackage HwEntryPackage
        {
            get { return m_package; }
            set { m_package = value; }
        }

        public virtual OpusJogviszonyber OpusJogviszonyber
        {
            get { return m_OpusJogviszonyber; }
            set { m_OpusJogviszonyber = value; }
        }

        public virtual string Day
        {
            get { return m_day; }
            set { this.m_day = value; }
        }

        public virtual string MoveIn
        {
            get { return m_move_in; }
            set { this.m_move_in = value; }
        }

        public virtual string MoveOut
        {
            get { return m_move_out; }
            set { this.m_move_out = value; }
        }

        public virtual string Absence
        {
            get { return m_absence; }
            set { this.m_absence = value; }
        }

        public virtual bool Incomplete
        {
            get { return m_incomplete; }
            set { m_incomplete = value; }
        }

        #endregion

        #region Public constants
        /// <summary>
        /// These values are property names, not database column names, so they fit criteria calls
        /// such as Restrictions.Eq(COLUMN_HWENTRYMOVEMENT_DAY, day).
        /// </summary>
        public const string COLUMN_HWENTRYMOVEMENT_MOVEMENT_ID = "MovementId";
        public const string COLUMN_HWENTRYMOVEMENT_PACKAGE_ID = "HwEntryPackage";
        public const string COLUMN_HWENTRYMOVEMENT_BER_AZON = "OpusJogviszonyber";
        public const string COLUMN_HWENTRYMOVEMENT_DAY = "Day";
        public const string COLUMN_HWENTRYMOVEMENT_MOVEIN = "MoveIn";
        public const string COLUMN_HWENTRYMOVEMENT_MOVEOUT = "MoveOut";
        public const string COLUMN_HWENTRYMOVEMENT_INCOMPLETE = "Incomplete";
        public const string COLUMN_HWENTRYMOVEMENT_ABSENCE = "Absence";
        #endregion

        #region Overrided Equals and GetHashCode methods

        /// <summary>
        /// Two objects are equal when they are the same reference, or when they have the same
        /// runtime type and the same movement id; two unsaved instances both at id 0 therefore
        /// compare equal. Because GetType is compared, a proxy subclass is not equal to a plain
        /// instance with the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if ((obj == null) || (obj.GetType() != this.GetType()))
            {
                return false;
            }

            HwEntryMovement o = (HwEntryMovement)obj;
            return (o != null) && (this.m_movement_id == o.MovementId);
        }

        /// <summary>
        /// The hash is 27 * 57 * id: id 2 gives 3078 and id 0 gives 0. Large ids wrap silently
        /// under unchecked int arithmetic, but equal ids still hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * this.m_movement_id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
