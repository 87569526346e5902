using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Links an HwTerminal to an OpusEgyseg for an optional validity range. Equality uses
    /// TerminalOrgUnitId only.
    /// </summary>
    [Serializable]
    public class HwTerminalOrgUnit : EntityBase
    {
        #region Private Members

        public const string COLUMN_HWTERMINALORGUNIT_TERMINAL_ORG_UNIT_ID = "TerminalOrgUnitId";
        /// <summary>
        /// These constants hold property names, not column names. TERMINAL_ID is "HwTerminal" and
        /// EGYSEG_KOD is "OpusEgyseg", the reference properties rather than key columns.
        /// </summary>
        public const string COLUMN_HWTERMINALORGUNIT_TERMINAL_ID = "HwTerminal";
        public const string COLUMN_HWTERMINALORGUNIT_EGYSEG_KOD = "OpusEgyseg";
        public const string COLUMN_HWTERMINALORGUNIT_VALIDFROM = "ValidFrom";
        public const string COLUMN_HWTERMINALORGUNIT_VALIDTO = "ValidTo";

        private int m_terminal_org_unit_id;
        private HwTerminal m_terminal;
        private OpusEgyseg m_OpusEgyseg;
        /// <summary>
        /// Either bound may be null, and the setters accept any pair of values.
        /// </summary>
        private Nullable<DateTime> m_valid_from;
        private Nullable<DateTime> m_valid_to;

        #endregion

        #region Public Members

        /// <summary>
        /// Constructor for HwTerminalOrgUnit
        /// </summary>
        public HwTerminalOrgUnit()
            : base()
        {
            this.m_terminal_org_unit_id = 0;
            this.m_terminal = null;
            this.m_OpusEgyseg = null;
            this.m_valid_from = null;
            this.m_valid_to = null;        
        }

        public HwTerminalOrgUnit(int terminal_org_unit_id, HwTerminal terminal, OpusEgyseg egyseg, Nullable<DateTime> valid_from, Nullable<DateTime> valid_to)
            : this()
        {
            m_terminal_org_unit_id = terminal_org_unit_id;
            m_terminal = terminal;
            m_OpusEgyseg = egyseg;
            m_valid_from = valid_from;
            m_valid_to = valid_to;
        }

        /// <summary>
        /// This is the main property of the [TerminalOrgUnitId] column
        /// of the class
        /// </summary>
        public virtual int TerminalOrgUnitId
        {
            get { return m_terminal_org_unit_id; }
            set { m_terminal_org_unit_id = value; }
        }

        /// <summary>
        /// This is the main property of the [Terminal] column
        /// of the class
        /// </summary>
        public virtual HwTerminal HwTerminal
        {
            get { return m_terminal; }
            set { m_terminal = value; }
        }

        /// <summary>
        /// This is the main property of the [OpusEgyseg] column
        /// of the class
        /// </summary>
        public virtual OpusEgyseg OpusEgyseg
        {
            get { return m_OpusEgyseg; }
            set { m_OpusEgyseg = value; }
        }

        /// <summary>
        /// This is the main property of the [ValidFrom] column
        /// of the class
        /// </summary>
        public virtual Nullable<DateTime> ValidFrom
        {
            get { return m_valid_from; }
            set { m_valid_from = value; }
        }

        /// <summary>
        /// This is the main property of the [ValidTo] column
        /// of the class
        /// </summary>
        public virtual Nullable<DateTime> ValidTo
        {
            get { return m_valid_to; }
            set { m_valid_to = value; }
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || (obj.GetType() != this.GetType()))
                return false;

            HwTerminalOrgUnit castObj = (HwTerminalOrgUnit)obj;
            return (castObj != null) && (this.m_terminal_org_unit_id == castObj.TerminalOrgUnitId);
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 1539 * TerminalOrgUnitId, with int wrapping. Id 0 gives 0, which every
            // unsaved row shares.
            hash = 27 * hash * this.m_terminal_org_unit_id.GetHashCode();

            return hash;
        }

        #endregion
    }
}
