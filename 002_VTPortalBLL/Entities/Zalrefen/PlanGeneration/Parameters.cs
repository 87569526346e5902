/*
 * Settings object for one plan-generation run. It holds four optional dates, shift and fill order
 * choices, a daily working-hour figure, several on/off flags, a worktime parameter table, a list
 * of periodic-filling settings and the automatic-generation options. Every member is a plain
 * get/set pair with no checks, so callers must ensure the values are consistent.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.PlanGeneration
{
    public class Parameters
    {
        /// <summary>
        /// All four dates start null; nothing here checks that Begin precedes End or that the
        /// planning dates lie inside that range.
        /// </summary>
        private DateTime? m_begin = null;
        private DateTime? m_planningBegin = null;
        private DateTime? m_end = null;
        private DateTime? m_planningEnd = null;
        /// <summary>
        /// Enum fields without initializers start at the enum's zero value.
        /// </summary>
        private PlanGenerationShiftOrderEnum m_shiftOrder;
        private PlanGenerationFillOrderEnum m_fillOrder;
        private double m_daylyWorkingHour;
        private bool m_isFixedBaseHourDE = false;
        private bool m_isSharedWorktime = false;
        private bool m_isCalculateOvertime = false;
        private bool m_isSundayNightShift = false;
        /// <summary>
        /// A non-generic Hashtable: keys and values are typed as object, so readers must cast them.
        /// It starts empty, but the setter accepts any replacement, including null.
        /// </summary>
        private Hashtable m_worktimeParameterList = new Hashtable();
        /// <summary>
        /// Starts as an empty list so callers can add entries without a null check.
        /// </summary>
        private IList<PeriodicFillingSettings> m_periodicFillingList = new List<PeriodicFillingSettings>();
        private AutomaticGenerationTypeEnum m_automaticGenerationType;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private AutomaticUniqueGenerationSettings m_automaticUniqueGenerationSettings;
        private PeriodicFillingEnum m_periodicFillingEnum;
        /// <summary>
        /// Exposed as UniqueIntervalDays; defaults to 0.
        /// </summary>
        private int m_uniqueInterval;

        public DateTime? Begin { get { return m_begin; } set { m_begin = value; } }
        public DateTime? PlanningBegin { get { return m_planningBegin; } set { m_planningBegin = value; } }
        public DateTime? PlanningEnd { get { return m_planningEnd; } set { m_planningEnd = value; } }
        public DateTime? End { get { return m_end; } set { m_end = value; } }
        public PlanGenerationShiftOrderEnum ShiftOrder { get { return m_shiftOrder; } set { m_shiftOrder = value; } }
        public PlanGenerationFillOrderEnum FillOrder { get { return m_fillOrder; } set { m_fillOrder = value; } }
        public double DaylyWorkingHour { get { return m_daylyWorkingHour; } set { m_daylyWorkingHour = value; } }
        public bool IsFixedBaseHourDE { get { return m_isFixedBaseHourDE; } set { m_isFixedBaseHourDE = value; } }
        public bool IsSharedWorktime { get { return m_isSharedWorktime; } set { m_isSharedWorktime = value; } }
        public bool IsCalculateOvertime { get { return m_isCalculateOvertime; } set { m_isCalculateOvertime = value; } }
        public bool IsSundayNightShift { get { return m_isSundayNightShift; } set { m_isSundayNightShift = value; } }
        public Hashtable WorktimeParameterList { get { return m_worktimeParameterList; } set { m_worktimeParameterList = value; } }
        public AutomaticGenerationTypeEnum AutomaticGenerationType { get { return m_automaticGenerationType; } set { m_automaticGenerationType = value; } }
        public AutomaticUniqueGenerationSettings AutomaticUniqueGenerationSettings { get { return m_automaticUniqueGenerationSettings; } set { m_automaticUniqueGenerationSettings = value; } }
        public PeriodicFillingEnum PeriodicFillingEnum { get { return m_periodicFillingEnum; } set { m_periodicFillingEnum = value; } }
        public IList<PeriodicFillingSettings> PeriodicFillingList { get { return m_periodicFillingList; } set { m_periodicFillingList = value; } }
        public int UniqueIntervalDays { get { return m_uniqueInterval; } set { m_uniqueInterval = value; } }
    }
}
