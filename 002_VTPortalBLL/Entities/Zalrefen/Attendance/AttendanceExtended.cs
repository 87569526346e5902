using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using VTPortal.DAL.Entities;
using VTPortal.Common.Extensions;
using VTPortal.Enums;
using VTPortal.BLL.Exceptions;
using System.Data;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Entities.Parameters;
using ZalreFen.RulesLawController;
using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities.Zalrefen.Attendance
{
    /// <summary>
    /// Represents ZalreFen attendance data.
    /// </summary>
    [Serializable]
    public partial class AttendanceExtended
    {
      
#region Fields
        /// <summary>
        /// List of current attendance extended main rows
        /// </summary>
        private IList<AttendanceExtendedMainRow> m_currenAttendanceExtendedMainRowList = null;


        /// <summary>
        /// List of current attendance extended details rows
        /// </summary>
        private IList<AttendanceExtendedDetailsRow> m_currenAttendanceExtendedDetailsRowList = null;
        
        /// <summary>
        /// Marks whether the fact is changed by assignment or not.
        /// </summary>
        private bool m_isAssignment = false;

        /// <summary>
        /// Contains the session object for database access.
        /// </summary>
        private ISession m_session = null;

        /// <summary>
        /// Contains the culture object.
        /// </summary>
        private VTPCultureInfo m_culture = null;

        /// <summary>
        /// Contains the overtime parameters. Key is the Name of the absence, value contains the absence parameters.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_overtimeParameters = null;

        /// <summary>
        /// Contains the overtime allowance parameters. Key is the Name of the absence, value contains the absence parameters. Not to be confused with IAS overtime allowance!
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_overtimeAllowances = null;
        
        /// <summary>
        /// Contains the allowance parameters. Key is the Name of the absence, value contains the absence parameters.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_allowanceParameters = null;
        
        /// <summary>
        /// Contains the compensate parameters.
        /// </summary>
        private AbsenceParameters m_compensateParameters = null;

        /// <summary>
        /// Contains whether base hour partition is enabled.
        /// </summary>
        private bool m_baseHourPartitionEnabled = false;

        /// <summary>
        /// Contains whether cost center baseHour partition is enabled.
        /// </summary>
        private bool m_costCenterPartiotionEnabled = false;

        /// <summary>
        /// Contains whether entitlement sharing is enabled, or not.
        /// </summary>
        private bool m_sharedEnabled = false;

        /// <summary>
        /// Contains the Entry Movement Details list builded with the Entry Movement.
        /// </summary>
        private IList<HwEntryMovementDetails> m_entryMovementDetailsList;

        /// <summary>
        /// Marks that a concurrence error happened at the save, has to be reloaded the data, and the save.
        /// </summary>
        private bool m_isConcurrenceError = false;

        /// <summary>
        /// Stand by type list, key is the entitlement name, value is the entitlement parameters.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_standbyTypeList = null;

        /// <summary>
        /// Duty type list, key is the entitlement name, value is the entitlement parameters.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_dutyTypeList = null;

        /// <summary>
        /// Absence type list, key is the entitlement name, value is the entitlement parameters.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_absenceTypeList = null;

        /// <summary>
        /// Holds that the attendance instance has modified or not.
        /// </summary>
        private bool m_modified = false;

        /// <summary>
        /// Contains the plan value list, this is used from the Home page, On the Home page the pla is relative to multiple calendars.
        /// </summary>
        private IList<PlanValue> m_planValueList = null;

        /// <summary>
        /// Contains the HwAttendance instance.
        /// </summary>
        private HwAttendance m_hwAttendance = null;

        /// <summary>
        /// Contains the HwEntryMovement instance.
        /// </summary>
        private HwEntryMovement m_hwEntryMovement = null;

        /// <summary>
        /// Contains the HwHoliday instance.
        /// </summary>
        private HwHoliday m_hwHoliday = null;

        /// <summary>
        /// Contains the OpusNaptar instance.
        /// </summary>
        private OpusNaptar m_opusNaptar = null;

        /// <summary>
        /// Contains the OpusMunkarend instance.
        /// </summary>
        private OpusMunkarend m_opusMunkarend = null;

        /// <summary>
        /// Contains the OpusFolyJar instance.
        /// </summary>
        private OpusFolyJar m_opusFolyJar = null;

        /// <summary>
        /// Contains the CostCenter according to the date.
        /// </summary>
        private string m_costCenter = null;

        /// <summary>
        /// Contains the Plant according to the date.
        /// </summary>
        private string m_plant = null;

        /// <summary>
        /// Contains the Unit according to the date.
        /// </summary>
        private string m_utk = null;

        /// <summary>
        /// Contains the Unit according to the date.
        /// </summary>
        private string m_unit = null;

        /// <summary>
        /// Gets the OpusJogviszonyber instance.
        /// </summary>
        private OpusJogviszonyber m_opusJogviszonyber = null;

        /// <summary>
        /// Gets the OpusBerHianyzas instance.
        /// </summary>
        private OpusBerHianyzas m_opusBerHianyzas = null;

        /// <summary>
        /// Stores the overall admin flag.
        /// </summary>
        private bool m_isOverallAdmin = false;
                
        /// <summary>
        /// Determines that the user is the leader within the group or not.
        /// </summary>
        private bool m_IsUserGroupRoleLeader = false;

        /// <summary>
        /// Marks whether the plan attributes can be edited, or not.
        /// </summary>
        private bool m_isPlanModify = false;

        /// <summary>
        /// Determines whether the cost center can be edited.
        /// </summary>
        private bool m_isCostCenterEditable = false;

        /// <summary>
        /// Determines that this attendance has hw_attendance or not.
        /// </summary>
        private bool m_hasHwAttendance = false;

        /// <summary>
        /// Determines that this attendance has hw_entry_movement or not.
        /// </summary>
        private bool m_hasHwEntryMovement = false;

        /// <summary>
        /// Determines that this attendance has hw_holiday or not.
        /// </summary>
        private bool m_hasHwHoliday = false;

        /// <summary>
        /// Determines that this attendance has opus_ber_hianyzas or not.
        /// </summary>
        private bool m_hasOpusBerHianyzas = false;

        /// <summary>
        /// Determines that this attendance has opus_munkaterv or not.
        /// </summary>
        private bool m_hasOpusMunkaterv = false;
        
        /// <summary>
        /// Determines whether the arriving time has to read only or not.
        /// </summary>
        private bool m_erkezesReadOnly = false;

        /// <summary>
        /// Determines whether the leaving time has to read only or not.
        /// </summary>
        private bool m_tavozasReadOnly = false;

        /// <summary>
        /// Determines whether the planned arriving time has to read only or not.
        /// </summary>
        private bool m_erkezesTervReadOnly = false;

        /// <summary>
        /// Determines whether the planned leaving time has to read only or not.
        /// </summary>
        private bool m_tavozastervReadOnly = false;

        /// <summary>
        /// Determines whether the calendar connection is enabled.
        /// </summary>
        private bool m_constellationConnectionEnabled = false;

        /// <summary>
        /// Marks whether the day type attribute is changed from schedule or not.
        /// </summary>
        private bool m_dayTypeIsChanged = false;

        /// <summary>
        /// Marks whether the zalrefen attendance type entitlement id is changed to none or hour or not, upon the calendar replace.
        /// </summary>
        private bool m_attendanceTypeFlagChangedToNoneOrHour = false;

        /// <summary>
        /// Holds the absence parameters, key is the absence name, the value is the parameters of the absence.
        /// </summary>
        private IDictionary<string, AbsenceParameters> m_absenceParameters = null;

        /// <summary>
        /// Readonly property of this object, databinding is not supported.
        /// </summary>
        private bool m_isReadonly = false;

        /// <summary>
        /// Stores the day of this attendance.
        /// </summary>
        private DateTime m_datum;

        /// <summary>
        /// Stores the overtime hours.
        /// </summary>
        private int m_overtimeHours = 0;

        /// <summary>
        /// Stores the break between work times.
        /// </summary>
        private int m_munkakSzunet = 0;

        /// <summary>
        /// Stores the day type.
        /// </summary>
        private NapJellege m_napJellege = NapJellege.MU;
        
        /// <summary>
        /// Determines if the overtime is calculated.
        /// </summary>
        private bool m_isOvertimeCalculated = false;

        /// <summary>
        /// Determines that only admir can make correction or not.
        /// </summary>
        private bool m_isOnlyAdminMakeCorrection = false;

        /// <summary>
        /// This property takes effect only in the manager interface, meaning that admins do not have a planned part.
        /// </summary>
        private bool m_isTervezettVisible = false;

        /// <summary>
        /// Marks whether to use the assignment of the user.
        /// </summary>
        private bool m_isBeosztasUsing = false;

        /// <summary>
        /// Is the group history visible
        /// </summary>
        private bool m_isUserGroupHistory = false;

        /// <summary>
        /// Contains the first day of the Opus targyho accounting class.
        /// </summary>
        private DateTime m_dtOpusTargyhoFirstDay = default(DateTime);

        /// <summary>
        /// Contains whether the day or the day type is modify.
        /// </summary>
        private bool m_isDayTypeModify = false;

        /// <summary>
        /// Stores how to display the time.
        /// </summary>
        private TimeDisplayEnum m_timeDisplay;
        
        /// <summary>
        /// Stores the standby type.
        /// </summary>
        private StandbyTypeEnum m_standbyType;
        
        /// <summary>
        /// Determines whether this is a summary attendance, or not. This is just processed translated and calculated variable in livecensus page.
        /// </summary>
        private bool m_isSummaryAttendance = false;
        
        /// <summary>
        /// List of employee overtime.
        /// </summary>
        private double m_OvertimeSummary;

        /// <summary>
        /// List of employee all-time.
        /// </summary>
        private double m_ledolgozottOraSummary;

        /// <summary>
        /// List of employee work-time.
        /// </summary>
        private double m_keszenletOraSummary;

        /// <summary>
        /// List of employee plan time.
        /// </summary>
        private double m_tervezettOraSummary;
        
        /// <summary>
        /// List of employee non-work time.
        /// </summary>
        private int m_munkaszunetOraSummary;

        /// <summary>
        /// List of employee other benefit.
        /// </summary>
        private double m_egyebJarandosagSummary;
        
        /// <summary>
        /// Correction of fact data.
        /// </summary>
        private int m_korrekcio;
        
        /// <summary>
        /// Transmitted of fact data.
        /// </summary>
        private int m_atadva;

        /// <summary>
        /// Stores the day from where this attendace enabled to display.
        /// </summary>
        private int m_dayFrom = 0;

        /// <summary>
        /// Holiday rewards type.
        /// </summary>
        private string m_holidayEntitlement = null;

        /// <summary>
        /// Incomplete entry/movement type.
        /// </summary>
        private string m_incompleteEntryMovementEntitlement = null;

        /// <summary>
        /// Indicates wheather Rule Regulation is switched on
        /// </summary>
        private bool m_isMemeberOfRoleBoundAlwaysEditGroup = false;

        /// <summary>
        /// Contains user group parameter
        /// </summary>
        private VtpUserGroup m_userGroup = null;


        /// <summary>
        /// List containing all AttendanceHour rows for the current Attendance
        /// </summary>
        private VtpList<AttendanceHour> m_AttendanceHourList = null;

        /// <summary>
        /// Assignment dictionary
        /// </summary>
        private EntitlementAssignment m_beosztas = null;

        /// <summary>
        /// Indicates wheter there is an approved holiday for the given day.
        /// </summary>
        private bool m_isApprovedHoliday = false;

        /// <summary>
        /// Default work time break.
        /// </summary>
        private int m_DefaultWorkTimeBreak = 0;

        /// <summary>
        /// Flag that show whether the allowance manually changed or not.
        /// </summary>
        private bool m_isSumMkSzun = false;

        /// <summary>
        /// The zalrefen absence record type, whether normal absence, or planned absence.
        /// </summary>
        private AttendanceAbsenceRecordTypeEnum m_absenceRecordType = AttendanceAbsenceRecordTypeEnum.Normal;

        /// <summary>
        /// Attendance detail type
        /// </summary>
        private AttendanceDetailsTypeEnum m_attendanceDetailsType = AttendanceDetailsTypeEnum.Summary;

        /// <summary>
        /// Contains the generation parameters object.
        /// </summary>
        private VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters m_param = null;

        /// <summary>
        /// Contains the shift detection object.
        /// </summary>
        private VTPortal.BLL.Entities.Zalrefen.ShiftDetection.ShiftDetection m_shiftDetection = null;
        

        /// <summary>
        /// Contains the template rule for ZalreFen regulations.
        /// </summary>
        private TemplateRule m_templateRule = null;

        /// <summary>
        /// Shift allowance limit.
        /// </summary>
        private int m_shiftAllowanceLimit = 0;

        /// <summary>
        /// Contains the overtime by day type list.
        /// </summary>
        private IList<AbsenceParameters> m_overtimeByDayTypeList = null;

        /// <summary>
        /// Contains the allowance hetvegi type list.
        /// </summary>
        private IList<string> m_allowanceHetvegiTypeList = null;

        /// <summary>
        /// Contains the shift allowance detection list.
        /// </summary>
        private IList<VTPortal.BLL.Entities.Zalrefen.ShiftDetection.ShiftAllowanceDetection> m_shiftAllowanceDetection = null;

        /// <summary>
        /// Contains the IASvasarnap24 entitlement list.
        /// </summary>
        private IList<string> m_sundayAllowance24TypeList = null;

        /// <summary>
        /// Contains the FIPFSF_168POTLEK24 entitlement list.
        /// </summary>
        private IList<string> m_FIPFSF_168POTLEK24List = null;

        /// <summary>
        /// Contains the OMKOTMNMUTAN_HKET of opus_felhabarany overtimes.
        /// </summary>
        private IList<string> m_overtimeMegszListNMUafterMU = null;
        
        /// <summary>
        /// Contains user info.
        /// </summary>
        private User m_user = null;

        /// <summary>
        /// Contains the losttime object.
        /// </summary>
        private VTPortal.BLL.Entities.Zalrefen.LostTime.LostTime m_lostTime = null;

        /// <summary>
        /// Contains whether to make negyes bontas transfers visible
        /// </summary>
        private string m_negyesBontasTransferVisible;

        /// <summary>
        /// Minimum overtime hours to make overtime
        /// </summary>
        private double m_minimumOvertimeHours;

        /// <summary>
        /// Each m_is...Cached flag pairs with the cache field that shares its stem. A separate flag
        /// is needed because the caches start at 0, false or a blank string, which are also valid
        /// results.
        /// </summary>
        private bool m_isLedolgozottOraCached = false;
        private double m_ledolgozottOraCache = 0;
        private bool m_isErkezesDisplayCached = false;
        private bool m_isErkezesTervDisplayCached = false;
        private bool m_isTavozasDisplayCached = false;
        private bool m_isTavozasTervDisplayCached = false;
        private bool m_isHianyzasDisplayCached = false;
        private bool m_isTervezettOraCached = false;
        private double m_tervezettOraCache = 0;
        private bool m_isOvertimeCached = false;
        private double m_overtimeCache = 0;
        private bool m_isEgyebJarandosagJogcimCached = false;
        private bool m_isTavozasExistCached = false;
        private bool m_tavozasExistCache = false;

        private bool m_isErkezesExistCached = false;
        private bool m_erkezesExistCache = false;

        private bool m_isErkezesBeleptetoDisplayCached = false;
        private bool m_isTavozasBeleptetoDisplayCached = false;
        private bool m_isApprovableExtendedCached = false;
        private bool m_approvableExtendedCache = false;
 
        private bool m_isEntryMovementDetailsDisplayCached = false;

        /// <summary>
        /// Contains the allowance fill list.
        /// </summary>
        private IDictionary<string, string> m_AllowanceFillList = null;

        /// <summary>
        /// Offical PortalManager, do not use generic.HasMainRole. Use detailed function from ActualUserRoleDetails
        /// </summary>
        private VTPortal.BLL.Management.PortalManager m_portalManager = null;

        /// <summary>
        /// Contains the allowance periods.
        /// </summary>
        private List<AllowancePeriod> _allowancePeriods;

        /// <summary>
        /// Contains the overtime allowances.
        /// </summary>
        private IList<AbsenceParameters> _OvertimeAllowances;

        /// <summary>
        /// Overtime entitlement with 50 percent.
        /// </summary>
        private string _overtime50A;

        /// <summary>
        /// Overtime allowance entitlement with 50 percent.
        /// </summary>
        private string _overtime50P;

        /// <summary>
        /// Overtime entitlement with 100 percent.
        /// </summary>
        private string _overtime100A;

        /// <summary>
        /// Overtime allowance entitlement with 100 percent.
        /// </summary>
        private string _overtime100P;

        /// <summary>
        /// Contains the down time parameter.
        /// </summary>
        private CPDownTimeParameter _downTimeParameter;

        /// <summary>
        /// The 25th day of the month.
        /// </summary>
        private readonly int DAY_25TH = 25;

        /// <summary>
        /// Delegation list for display.
        /// </summary>
        private string m_delegationDisplay = string.Empty;

        /// <summary>
        /// Check string of the plan correction.
        /// </summary>
        private string m_planCorrectionCheckString = string.Empty;

        /// <summary>
        /// Check string of the fact correction.
        /// </summary>
        private string m_factCorrectionCheckString = string.Empty;

        /// <summary>
        /// Contains the OpusElofeldExt instances.
        /// </summary>
        private IList<OpusElofeldExt> m_OpusElofeldExt = new List<OpusElofeldExt>();

        /// <summary>
        /// Contains the modified OpusElofeldExt instances.
        /// </summary>
        private IList<OpusElofeldExt> m_OpusElofeldExtModified = new List<OpusElofeldExt>();

        /// <summary>
        /// Name for display.
        /// </summary>
        private string m_nameDisplay = "";

        /// <summary>
        /// Marks whether the assignment exists.
        /// </summary>
        private bool m_isAssignmentExist = true;

        /// <summary>
        /// Indicates whether absence on weekend enabled or not.
        /// </summary>
        private bool m_absenceOnWeekendEnabled = true;

        /// <summary>
        /// Day text for display.
        /// </summary>
        private string m_datumDisplay = " ";

        /// <summary>
        /// Arriving time.
        /// </summary>
        private DateTime? m_erkezes = null;

        /// <summary>
        /// Planned arriving time.
        /// </summary>
        private DateTime? m_erkezesTerv = null;

        /// <summary>
        /// Leaving time.
        /// </summary>
        private DateTime? m_tavozas = null;

        /// <summary>
        /// Planned leaving time.
        /// </summary>
        private DateTime? m_tavozasTerv = null;

        /// <summary>
        /// Overtime type in ZalreFen.
        /// </summary>
        private int m_overtimeTypeZalrefen = -1;

        /// <summary>
        /// Absence type.
        /// </summary>
        private string m_hianyzas = "-1";

        /// <summary>
        /// Absence for display.
        /// </summary>
        private string m_hianyzasDisplay = " ";

        /// <summary>
        /// Deviation.
        /// </summary>
        private string m_elteres = " ";

        /// <summary>
        /// Current logged BER_AZON.
        /// </summary>
        private string m_loggedUserId = " ";

        /// <summary>
        /// Contains the list of attendances, key is the day, value is the HwAttendance instance.
        /// </summary>
        private IDictionary<DateTime, HwAttendance> m_hwAttendanceList = new Dictionary<DateTime, HwAttendance>();

        /// <summary>
        /// Contains the list of OpusElofeldExt instances, key is the after working day id.
        /// </summary>
        private IDictionary<int, IList<OpusElofeldExt>> m_elofeldExtList = new Dictionary<int, IList<OpusElofeldExt>>();

        /// <summary>
        /// Contains the list of absence entry movement, key is the day, value is the absence name.
        /// </summary>
        private IDictionary<string, string> m_absenceEntryMovementList = new Dictionary<string, string>();

        /// <summary>
        /// Master time entitlement.
        /// </summary>
        private string m_masterTimeEnt = "";

        /// <summary>
        /// Base diff entitlement.
        /// </summary>
        private string m_baseDiffEnt = "";

        /// <summary>
        /// Next day type.
        /// </summary>
        private string m_nextDayType = "MU";

        /// <summary>
        /// Marks whether multiple lines are enabled by movement.
        /// </summary>
        private bool m_isMultiLineEnabledByMovement = true;

        private string m_erkezesDisplayCache = " ";
        private string m_erkezesTervDisplayCache = " ";
        private string m_tavozasDisplayCache = " ";
        private string m_tavozasTervDisplayCache = " ";
        private string m_hianyzasDisplayCache = " ";
        private string m_egyebJarandosagJogcimCache = " ";
        private string m_erkezesBeleptetoDisplayCache = " ";
        private string m_tavozasBeleptetoDisplayCache = " ";
        private string m_entryMovementDetailsDisplayCache = "";
        #endregion Fields

        #region Properties

        /// <summary>
        /// AllowanceFillList
        /// </summary>
        public IDictionary<string, string> AllowanceFillList
        {
            get
            {
                // The cache is refilled whenever it is null or empty, so an empty result is
                // fetched again on every access.
                if (m_AllowanceFillList == null || m_AllowanceFillList.Count == 0)
                {
                    // PortalMGR creates its instance on demand, so it never returns null here.
                    if (PortalMGR != null)
                    {
                        m_AllowanceFillList = PortalMGR.GetPotlekToltFromKodoloJ();
                    }
                }
                return m_AllowanceFillList;
            }
        }
        
        /// <summary>
        /// Offical PortalManager, do not use generic.HasMainRole. Use detailed function from ActualUserRoleDetails
        /// </summary>
        public VTPortal.BLL.Management.PortalManager PortalMGR
        {
            get
            {
                // Created on first access and reused for the lifetime of this instance.
                if (m_portalManager == null)
                {
                    m_portalManager = new VTPortal.BLL.Management.PortalManager();
                }

                return m_portalManager;
            }
        }

        #endregion

        /// <summary>
        /// Parameterless constructor, creates a summary attendance.
        /// </summary>
        public AttendanceExtended()
        {
            // Only the summary flag is set, and the attendance data members keep their defaults.
            // This instance is used for the summary values of the live census page.
            m_isSummaryAttendance = true;
        }

        /// <summary>
        /// Initializes a new instance of the attendance.
        /// </summary>
        /// <param name="usr">Current user.</param>
        /// <param name="loggedUserID">Current logged BER_AZON.</param>
        /// <param name="isOverAllAdmin">Determines whether the Portal user is admin or not.</param>
        /// <param name="session">NHibernate session object.</param>
        /// <param name="culture">VTPCultureInfo instance.</param>
        /// <param name="opusNaptar">OpusNaptar instance.</param>
        /// <param name="opusMunkarend">OpusMunkarend instance.</param>
        /// <param name="opusFolyJar">OpusFolyJar instance.</param>
        /// <param name="hwAttendance">HwAttendance instance.</param>
        /// <param name="hwEntryMovement">HwEntryMovement instance.</param>
        /// <param name="hwHoliday">HwHoliday instance.</param>
        /// <param name="opusJogviszonyber">OpusJogviszonyber instance.</param>
        /// <param name="opusBerHianyzas">OpusBerHianyzas instance.</param>
        ///  <param name="userGroup">User group of the Attendance.</param>
        /// <param name="isOvertimeCalculated">Flag to indicate if the overtime is calculated.</param>
        /// <param name="isTervezettVisible">Indicates whether the plan part is visible or not.</param>
        /// <param name="isBeosztasUsing">Indicates whether the assignment is using or not.</param>
        /// <param name="isOnlyAdminMakeCorrection">Determines whether only admin make the correction, or not.</param>
        /// <param name="isUserGroupHistory">True when the group is retreive by history, false when the group is retreive by current time.</param>
        /// <param name="isDayTypeModify">Contains whether the day or the day type is modify.</param>
        /// <param name="dayFrom">Contains the day from what enabled to display.</param>
        /// <param name="timeDisplay">Determines how to display the time.</param>
        /// <param name="standbyType">Contains the state of user in the corresponding day</param>
        /// <param name="cloning">Determines whether the instance is created by cloning; then no save happens.</param>
        /// <param name="opusTarghyoFirstDay">First day of the Opus targyho accounting class.</param>
        /// <param name="defaultWorkTimeBreak">Default work time break.</param>
        /// <param name="planModify">Marks whether the plan attributes can be edited, or not.</param>
        /// <param name="absenceRecordType">Contains the zalrefen record type; true for planned, and false for normal absence records.</param>
        /// <param name="holidayEntitlement">Holiday rewards type.</param>
        /// <param name="incompleteEntryMovementEntitlement">Incomplete entry/movement type.</param>
        /// <param name="absenceOnWeekendEnabled">Indicates whether absence on weekend enabled or not</param>
        /// <param name="constellationConnectionEnabled">Indicates whether calendar connection is enabled or not</param>
        /// <param name="absenceParameters">List containing absence entitlement objects</param>
        /// <param name="costCenter">Cost center</param>
        /// <param name="unit">Management unit</param>
        /// <param name="utk">Unit according to the date.</param>
        /// <param name="plant">Plant</param>
        /// <param name="isCostCenterEditable">Is cost center editable</param>
        /// <param name="planValueList">Contains the plan list, used in the Home page.</param>
        /// <param name="overtimeParameters">Contains the overtime parameters. Key is the Name of the absence, value contains the absence parameters.</param>
        /// <param name="standbyTypeList">Stand by type list, key is the entitlement name, value is the entitlement parameters.</param>
        /// <param name="dutyTypeList">Duty type list, key is the entitlement name, value is the entitlement parameters.</param>
        /// <param name="absenceTypeList">Absence type list, key is the entitlement name, value is the entitlement parameters.</param>
        /// <param name="allowanceParameters">Contains the allowance parameters. Key is the Name of the absence, value contains the absence parameters.</param>
        /// <param name="compensateParam">Contains the compensate parameters.</param>
        /// <param name="baseHourPartitionEnabled">Contains whether base hour partition is enabled.</param>
        /// <param name="costCenterPartiotionEnabled">Contains whether cost center baseHour partition is enabled.</param>
        /// <param name="sharedEnabled">Contains whether entitlement sharing is enabled, or not.</param>
        /// <param name="entCalc">Calculated nem tipus entitlement.</param>
        /// <param name="entApp">Approved nem tipus entitlement.</param>
        /// <param name="entRefuse">Refused nem tipus entitlement.</param>
        /// <param name="delegationDisplay">Delegation list for display</param>
        /// <param name="attendanceDetailsType">Stores the details type for dialog window of summary grid in ZalreFen</param>
        /// <param name="param">Contains the generation parameters object.</param>
        /// <param name="shiftDetection">Contains the shift detection object.</param>
        /// <param name="attendanceList">Contains the list of attendances, key is the day, value is the HwAttendance instance.</param>
        /// <param name="absenceEntryMovementList">Contains the list of absence entry movement, key is the day, value is the absence name.</param>
        /// <param name="elofeldExtList">Contains the list of OpusElofeldExt instances, for each day a separated list. Key is the after working day id, values are the entitlements after that day.</param>
        /// <param name="templateRule">Contains the template rule for the regulations of ZalreFen.</param>
        /// <param name="shiftAllowanceLimit">Contains the shift allowance limit.</param>
        /// <param name="shiftAllowanceDetection">Contains the shift allowance detection.</param>
        /// <param name="overtimeByDayTypeList">Contains the overtime entitlements by day types</param>
        /// <param name="allowanceHetvegiTypeList">Contains the allowance hetvegi entitlements.</param>
        /// <param name="sundayAllowance24TypeList">Contains the sunday allowance 24 entitlements.</param>
        /// <param name="FIPFSF_168POTLEK24List">Contains the FIPFSF_168POTLEK24 entitlements.</param>
        /// <param name="overtimeMegszListNMUafterMU">Contains the OMKOTMNMUTAN_HKET of opus_felhabarany overtimes.</param>
        /// <param name="masterTimeEnt">Master time entitlement</param>
        /// <param name="baseDiffEnt">Base diff entitlement</param>
        /// <param name="nextDayType">Contains the next day type.</param>
        /// <param name="lostTime">Contains the losttime object.</param>
        /// <param name="minimumOvertimeHours">Minimum overtime hours to make overtime.</param>
        /// <param name="isMultiLineEnabledByMovement">Marks whether multiple lines are enabled by movement.</param>
        /// <param name="downTimeParameter">Contains the down time parameter.</param>
        public AttendanceExtended(User usr, string loggedUserID, bool isOverAllAdmin, ISession session, VTPCultureInfo culture, OpusNaptar opusNaptar, OpusMunkarend opusMunkarend, OpusFolyJar opusFolyJar, HwAttendance hwAttendance, HwEntryMovement hwEntryMovement, HwHoliday hwHoliday, OpusJogviszonyber opusJogviszonyber, OpusBerHianyzas opusBerHianyzas, VtpUserGroup userGroup, bool isOvertimeCalculated, bool isTervezettVisible, bool isBeosztasUsing, bool isOnlyAdminMakeCorrection, bool isUserGroupHistory, bool isDayTypeModify, int dayFrom, TimeDisplayEnum timeDisplay, StandbyTypeEnum standbyType, bool cloning, bool planGenrated, DateTime opusTarghyoFirstDay, int defaultWorkTimeBreak, bool planModify, AttendanceAbsenceRecordTypeEnum absenceRecordType, string holidayEntitlement, string incompleteEntryMovementEntitlement, bool absenceOnWeekendEnabled, bool constellationConnectionEnabled, IDictionary<string, AbsenceParameters> absenceParameters, string costCenter, string unit, string utk, string plant, bool isCostCenterEditable, IList<PlanValue> planValueList, IDictionary<string, AbsenceParameters> overtimeParameters, IDictionary<string, AbsenceParameters> standbyTypeList, IDictionary<string, AbsenceParameters> dutyTypeList, IDictionary<string, AbsenceParameters> absenceTypeList, IDictionary<string, AbsenceParameters> allowanceParameters, AbsenceParameters compensateParam, bool baseHourPartitionEnabled, bool costCenterPartiotionEnabled, bool sharedEnabled, string entCalc, string entApp, string entRefuse, string delegationDisplay, AttendanceDetailsTypeEnum attendanceDetailsType, VTPortal.BLL.Entities.Zalrefen.PlanGeneration.Parameters param, VTPortal.BLL.Entities.Zalrefen.ShiftDetection.ShiftDetection shiftDetection, IDictionary<DateTime, HwAttendance> attendanceList, IDictionary<string, string> absenceEntryMovementList, IDictionary<int, IList<OpusElofeldExt>> elofeldExtList, TemplateRule templateRule, int shiftAllowanceLimit, IList<VTPortal.BLL.Entities.Zalrefen.ShiftDetection.ShiftAllowanceDetection> shiftAllowanceDetection, IList<AbsenceParameters> overtimeByDayTypeList, IList<string> allowanceHetvegiTypeList, IList<string> sundayAllowance24TypeList, IList<string> FIPFSF_168POTLEK24List, IList<string> overtimeMegszListNMUafterMU, string masterTimeEnt, string baseDiffEnt, string nextDayType, VTPortal.BLL.Entities.Zalrefen.LostTime.LostTime lostTime, double minimumOvertimeHours, bool isMultiLineEnabledByMovement, CPDownTimeParameter downTimeParameter)
        {
            _downTimeParameter = downTimeParameter;
            m_minimumOvertimeHours = minimumOvertimeHours;
            m_isMultiLineEnabledByMovement = isMultiLineEnabledByMovement;
            m_lostTime = lostTime;
            m_nextDayType = nextDayType;
            m_baseDiffEnt = baseDiffEnt;
            m_masterTimeEnt = masterTimeEnt;

            m_allowanceHetvegiTypeList = allowanceHetvegiTypeList;
            m_isConcurrenceError = false;
            m_user = usr;
            m_overtimeByDayTypeList = overtimeByDayTypeList;
            m_shiftAllowanceDetection = shiftAllowanceDetection;
            m_sundayAllowance24TypeList = sundayAllowance24TypeList;
            m_FIPFSF_168POTLEK24List = FIPFSF_168POTLEK24List;
            m_overtimeMegszListNMUafterMU = overtimeMegszListNMUafterMU;
            m_shiftAllowanceLimit = shiftAllowanceLimit;
            m_templateRule = templateRule;

            m_elofeldExtList = elofeldExtList;
            m_absenceEntryMovementList = absenceEntryMovementList;
            m_hwAttendanceList = attendanceList;

            m_shiftDetection = shiftDetection;

            m_param = param;
            
            m_attendanceDetailsType = attendanceDetailsType;

            m_delegationDisplay = delegationDisplay;

            m_baseHourPartitionEnabled = baseHourPartitionEnabled;
            m_costCenterPartiotionEnabled = costCenterPartiotionEnabled;

            m_sharedEnabled = sharedEnabled;

            m_allowanceParameters = allowanceParameters;
            m_compensateParameters = compensateParam;
            m_standbyTypeList = standbyTypeList;
            m_dutyTypeList = dutyTypeList;
            m_absenceTypeList = absenceTypeList;
            m_overtimeParameters = overtimeParameters;

            m_planValueList = planValueList;
            m_isCostCenterEditable = isCostCenterEditable;
            m_absenceParameters = absenceParameters;
            m_constellationConnectionEnabled = constellationConnectionEnabled;
            m_absenceOnWeekendEnabled = absenceOnWeekendEnabled;
            m_holidayEntitlement = holidayEntitlement;

            m_incompleteEntryMovementEntitlement = incompleteEntryMovementEntitlement;
            m_absenceRecordType = absenceRecordType;
            m_dtOpusTargyhoFirstDay = opusTarghyoFirstDay;
            m_userGroup = userGroup;
            m_DefaultWorkTimeBreak = defaultWorkTimeBreak;
            m_loggedUserId = loggedUserID;
            bool saveRequire = false;
            m_isPlanModify = planModify;

            // Must run after m_overtimeParameters is assigned above, because it reads that
            // dictionary to pick the 50 and 100 percent entitlements.
            SetupOvertimeEntitlements();

            m_standbyType = standbyType;
            m_timeDisplay = timeDisplay;
            m_isOverallAdmin = isOverAllAdmin;
            m_isOvertimeCalculated = isOvertimeCalculated;
            m_isTervezettVisible = isTervezettVisible;
            m_isBeosztasUsing = isBeosztasUsing;
            m_isUserGroupHistory = isUserGroupHistory;
            m_isOnlyAdminMakeCorrection = isOnlyAdminMakeCorrection;
            m_isDayTypeModify = isDayTypeModify;
            m_dayFrom = dayFrom;
            m_session = session;
            m_culture = culture;
            // userGroup must not be null. It is dereferenced here, before any argument check, and
            // again in SetPlans and ApplyGroupRole.
            m_IsUserGroupRoleLeader = (userGroup.Role == (int)GroupRoleEnum.Leader) ? true : false;

            m_isSumMkSzun = new PortalManager().GetSumMkSzunFromKodoloJ();

            m_negyesBontasTransferVisible = ParameterManager.I.GetParameterActualValueByParameterName<string>(VTPortal.Enums.ParameterEnum.NEGYESBONTASAT);

            // This check runs only after several members have been set and
            // SetupOvertimeEntitlements has run. A null OpusJogviszonyber is still rejected before
            // any day data is loaded or saved.
            if (opusJogviszonyber == null)
            {
                throw new Exception("BLL.Attendance: OpusJogviszonyber cannot be null!");
            }

            if (opusBerHianyzas != null)
            {
                m_hasOpusBerHianyzas = true;
            }

            if (hwEntryMovement != null)
            {
                m_hasHwEntryMovement = true;
            }

            m_opusNaptar = opusNaptar;
            m_opusMunkarend = opusMunkarend;
            m_opusFolyJar = opusFolyJar;
            m_costCenter = costCenter;
            m_plant = plant;
            m_unit = unit;
            m_utk = utk;
            m_opusJogviszonyber = opusJogviszonyber;
            m_opusBerHianyzas = opusBerHianyzas;
            m_hwAttendance = hwAttendance;
            m_hwEntryMovement = hwEntryMovement;
            m_hwHoliday = hwHoliday;

            // This order is required. SetDayAndDayType sets m_datum and m_napJellege from the
            // entities assigned just above. SetDataByStandby copies the fact times. SetPlans then
            // reads m_napJellege to decide whether a plan applies at all.
            SetDayAndDayType(isBeosztasUsing, ref saveRequire);
            SetDataByStandby(userGroup);
            SetPlans(userGroup, planGenrated, ref saveRequire);

            if (m_hwAttendance == null)
            {
                #region Plan
                // With no stored attendance, the fact times are prefilled from the plan, but only
                // from day m_dayFrom of the month onward. A zero m_dayFrom turns this off. For
                // example, with m_dayFrom 10, the 15th is prefilled and the 5th is not.
                if (Datum.Day >= m_dayFrom && m_dayFrom != 0)
                {
                    if (m_isTervezettVisible || m_isBeosztasUsing)
                    {
                        m_erkezes = m_erkezesTerv;
                        m_tavozas = m_tavozasTerv;
                    }
                }
                #endregion Plan
            }

            // Needs m_datum, so it has to stay after SetDayAndDayType.
            m_entryMovementDetailsList = PortalDataManager.GetEntryMovementDetailsByDay(m_session, Helper.DateToString(Datum), BerAzon);

            SetAbsence(hwAttendance);

            if (m_hwAttendance != null)
            {
                // Trim requires Plant and CostCentre to be non-null on a stored attendance. A
                // blank plant is filled from the employment record.
                if (m_hwAttendance.Plant.Trim() == "")
                {
                    m_hwAttendance.Plant = opusJogviszonyber.UzemKod;
                }

                if (m_hwAttendance.CostCentre.Trim() == "")
                {
                    // A missing cost center is stored as a single space, not null, matching the
                    // blank-padded column values checked above.
                    m_hwAttendance.CostCentre = (costCenter != null) ? costCenter : " ";
                }

                // Runs after SetAbsence. An approved holiday forces Status "1" unless the stored
                // absence type is already the holiday entitlement. The save is flagged only when
                // the status actually changes.
                if (m_isApprovedHoliday && m_holidayEntitlement != m_hwAttendance.AbsenceType && m_hwAttendance.Status != "1")
                {
                    m_hwAttendance.Status = "1";
                    saveRequire = true;
                }
            }
            SetWorkTimeBreak(userGroup);

            CreateAndSaveHwAttendance(opusNaptar, opusJogviszonyber, userGroup, m_loggedUserId);
            // compensateParam must not be null, because its DayType is read here.
            SetAssignmentRows(entCalc, entApp, entRefuse, compensateParam.DayType, true, false);
            SetTransmittedByRecordingType(ref saveRequire, opusTarghyoFirstDay);

            // Attendance types None and Hour carry no work time break. A non-zero break is cleared
            // and saved.
            if (AbsenceTypeFlag == AttendanceTypeFlag.None || AbsenceTypeFlag == AttendanceTypeFlag.Hour)
            {
                if (MunkaSzunet != 0)
                {
                    MunkaSzunet = 0;
                    saveRequire = true;
                }

            }

            // The correction is reset when the fact is not transmitted.
            if (m_atadva != 1 && m_atadva != 2 && m_korrekcio == 1)
            {
                m_hwAttendance.Correction = 0;
                saveRequire = true;
            }

            // Generated after every adjustment above, so the check string reflects the values that
            // are about to be saved.
            FactCorrectionCheckString = GenerateFactCorrectionCheck();

            // Save only if required and not cloning.
            if (saveRequire && !cloning)
            {
                Save(m_loggedUserId, absenceParameters);
            }


            // Applied last, after the save, so role-based settings do not affect what is written.
            ApplyGroupRole((GroupRoleEnum)userGroup.Role);
        }

        /// <summary>
        /// Picks the 50 and 100 percent overtime entitlement names from m_overtimeParameters, and
        /// the matching allowance names from OvertimeAllowances.
        /// </summary>
        private void SetupOvertimeEntitlements()
        {
            if (m_overtimeParameters != null)
            {
                foreach (KeyValuePair<string, AbsenceParameters> overtimeEntitlement in m_overtimeParameters)
                {
                    // The "-1" key is the same value used as the default of m_hianyzas, and it is
                    // never taken as an overtime entitlement.
                    if (overtimeEntitlement.Key != "-1")
                    {
                        // Only 50 and 100 percent are recognised, and other percentages are
                        // ignored. If several entries share a percentage, the last one enumerated
                        // wins. Any field left unmatched stays null.
                        if (overtimeEntitlement.Value.Percentage == 100)
                            this._overtime100A = overtimeEntitlement.Key;
                        else if (overtimeEntitlement.Value.Percentage == 50)
                            this._overtime50A = overtimeEntitlement.Key;
                    }
                }
            }

            if (OvertimeAllowances != null)
            {
                foreach (AbsenceParameters overtimeEntitlement in OvertimeAllowances)
                {
                    if (overtimeEntitlement.Percentage == 100)
                        this._overtime100P = overtimeEntitlement.EntitlementType;
                    else if (overtimeEntitlement.Percentage == 50)
                        this._overtime50P = overtimeEntitlement.EntitlementType;
                }
            }
        }

        /// <summary>
        /// Sets m_datum, m_datumDisplay and m_napJellege. saveRequire is set to true only when the
        /// assignment changes the stored day type.
        /// </summary>
        private void SetDayAndDayType(bool isBeosztasUsing, ref bool saveRequire)
        {
            // Hw Attendance is readonly, thus no need to check this.
            if (m_hwAttendance != null)
            {
                m_hasHwAttendance = true;
                m_datum = Helper.StringToDate(m_hwAttendance.Day);
            }
            else if (m_opusMunkarend != null)
            {
                m_datum = Helper.StringToDate(m_opusMunkarend.Datum);
            }
            else if (m_opusNaptar != null)
            {
                m_datum = Helper.StringToDate(m_opusNaptar.Datum);
            }
            else
            {
                throw new BLLException("BLL.Attendance critical exception!");
            }

            // For display day text.
            m_datumDisplay = Helper.DateToStringDisplayWithoutYear(m_datum);

            // If no calendar used for recording the data calendar table will be used for displaying the data.
            if (m_hwAttendance == null)
            {
                // Homepan multiple plan used, for no calendar.
                if (m_planValueList != null && m_planValueList.Count > 0)
                {
                    // Enum.Parse is case sensitive and throws on a name that NapJellege does not
                    // define. The first plan value alone decides the day type, even when the list
                    // holds plans from several calendars.
                    m_napJellege = (NapJellege)Enum.Parse(typeof(NapJellege), m_planValueList[0].DayType);
                    return;
                }

                // When there is no stored attendance, the day type comes from the first source
                // that has one, in this order: Home page plan list, assignment, OpusMunkarend,
                // OpusNaptar. If none applies, m_napJellege keeps its default of MU.
                if (isBeosztasUsing)
                {
                    if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                    {
                        m_napJellege = Helper.StringToNapJellege(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].DayType);
                        return;
                    }
                }

                // Homepage, meetings app
                if (m_opusMunkarend != null)
                {
                    m_napJellege = Helper.StringToNapJellege(m_opusMunkarend.Jelleg);
                    return;
                }

                // Base calendar.
                if (m_opusNaptar != null)
                {
                    m_napJellege = Helper.StringToNapJellege(m_opusNaptar.Jelleg);
                    return;
                }
            }
            else
            {
                if (m_constellationConnectionEnabled)
                {

                    // With a calendar connection and assignments in use, the assignment's day type
                    // takes precedence over the stored HwAttendance day type. It is applied
                    // through the NapJellege property and flagged for save, so the stored row
                    // follows the assignment.
                    if (isBeosztasUsing)
                    {
                        if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                        {
                            if (Helper.StringToNapJellege(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].DayType) != Helper.StringToNapJellege(m_hwAttendance.DayType))
                            {
                                NapJellege = Helper.StringToNapJellege(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].DayType);
                                saveRequire = true;
                                m_dayTypeIsChanged = true;
                                // Returning here keeps the assignment's day type from being
                                // overwritten by the stored value below.
                                return;
                            }
                            else
                            {
                                m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
                            }
                        }
                    }

                }

                // Nothing found in Plan table, getting day from HwAttendance table.
                m_napJellege = Helper.StringToNapJellege(m_hwAttendance.DayType);
            }

        }

        /// <summary>
        /// Copies the stored fact times, correction and transmitted state. Without a stored
        /// attendance they stay null and zero.
        /// </summary>
        private void SetDataByStandby(VtpUserGroup userGroup)
        {
            if (m_hwAttendance != null)
            {
                m_erkezes = Helper.StringToTimeNull(m_hwAttendance.ArrivingTime);
                m_tavozas = Helper.StringToTimeNull(m_hwAttendance.LeavingTime);
                m_korrekcio = m_hwAttendance.Correction;
                m_atadva = m_hwAttendance.Transmitted;
            }
        }

        /// <summary>
        /// Sets the planned arriving and leaving times, and their read-only flags, from the stored
        /// row, the assignment or the user group. It depends on m_napJellege, so it must run after
        /// SetDayAndDayType.
        /// </summary>
        private void SetPlans(VtpUserGroup userGroup, bool planGenrated, ref bool saveRequire)
        {
            // Day type is readonly so it cannot be modified. Just think about it really no calendar connection is used.
            if (m_hwAttendance != null)
            {
                if (m_napJellege == NapJellege.MU)
                {
                    // Plan comes from the owner calendar.
                    if (m_constellationConnectionEnabled && m_isBeosztasUsing)
                    {
                        // Set the plan from the assignment.
                        if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                        {
                            System.Nullable<DateTime> hwErkPl = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);
                            System.Nullable<DateTime> hwTavPl = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                            m_erkezesTerv = hwErkPl;
                            m_tavozasTerv = hwTavPl;

                            // Only a difference from the stored plan requires a save. Reading the
                            // assignment alone does not.
                            if (Helper.StringToTimeNull(m_hwAttendance.ArrivePlanned) != m_erkezesTerv ||
                                Helper.StringToTimeNull(m_hwAttendance.LeavePlanned) != m_tavozasTerv)
                            {
                                saveRequire = true;
                            }

                        }
                        else
                        {
                            m_erkezesTerv = null;
                            m_tavozasTerv = null;
                        }

                    }
                    else
                    {
                        // A blank stored plan falls back to the user group's default times. That
                        // fallback is skipped once the plan has been generated, so a generated
                        // plan is never replaced with group defaults.
                        if (m_hwAttendance.ArrivePlanned.Trim() == "")
                        {
                            // Check the UserGroup plans for workdays.
                            if (userGroup.ArrivePlanned != null && !planGenrated)
                            {
                                ErkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                            }
                        }
                        else
                        {
                            ErkezesTerv = Helper.StringToTimeNull(m_hwAttendance.ArrivePlanned);
                        }

                        if (m_hwAttendance.LeavePlanned.Trim() == "")
                        {
                            // Check the UserGroup plans for workdays.
                            if (userGroup.LeavePlanned != null && !planGenrated)
                            {
                                TavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                            }
                        }
                        else
                        {
                            TavozasTerv = Helper.StringToTimeNull(m_hwAttendance.LeavePlanned);
                        }


                    }

                    // On workdays, editability of the plan follows m_isPlanModify alone.
                    if (m_isPlanModify)
                    {
                        m_erkezesTervReadOnly = false;
                        m_tavozastervReadOnly = false;
                    }
                    else
                    {
                        m_erkezesTervReadOnly = true;
                        m_tavozastervReadOnly = true;
                    }

                }
                else
                {
                    // No plan for non-workdays.
                    ErkezesTerv = null;
                    TavozasTerv = null;
                    m_erkezesTervReadOnly = true;
                    m_tavozastervReadOnly = true;

                    // Always flagged on a non-workday, even when the stored plan is already empty,
                    // so every such day with a stored attendance is saved.
                    saveRequire = true;
                }
            }
            else
            {
                // If grouped by assignment, then take the plans from assignment
                if (m_isBeosztasUsing)
                {
                    if (Beosztas != null && Beosztas.Assignment.AssignmentItemDict.ContainsKey(Helper.DateToString(m_datum)))
                    {
                        m_erkezesTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].ArrivingTime);
                        m_tavozasTerv = Helper.StringToTimeNull(Beosztas.Assignment.AssignmentItemDict[Helper.DateToString(m_datum)].LeavingTime);
                    }
                    else
                    {
                        m_erkezesTerv = null;
                        m_tavozasTerv = null;
                    }
                }
                else
                {
                    // Group default plans apply only on workdays, and not after plan generation.
                    // Other day types get no plan and stay read-only.
                    if (m_napJellege == NapJellege.MU)
                    {
                        if (userGroup.ArrivePlanned != null && !planGenrated)
                        {
                            m_erkezesTerv = Helper.StringToTimeNull(userGroup.ArrivePlanned);
                        }

                        if (userGroup.LeavePlanned != null && !planGenrated)
                        {
                            m_tavozasTerv = Helper.StringToTimeNull(userGroup.LeavePlanned);
                        }

                        if (m_isPlanModify)
                        {
                            m_erkezesTervReadOnly = false;
                            m_tavozastervReadOnly = false;
                        }
                        else
                        {
                            m_erkezesTervReadOnly = true;
                            m_tavozastervReadOnly = true;
                        }
                    }
                    else
                    {
                        m_erkezesTerv = null;
                        m_tavozasTerv = null;
                        m_erkezesTervReadOnly = true;
                        m_tavozastervReadOnly = true;
                    }
                }
            }
        }
    }
}
