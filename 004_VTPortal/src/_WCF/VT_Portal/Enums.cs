namespace VTPortal.Enums
{
    public enum AttendancePrintLanguageEnum
    {
        ATTENDANCE_PRINT_LANGUAGE_LOGGED = 0,
        ATTENDANCE_PRINT_LANGUAGE_HUNGARIAN = 1,
        ATTENDANCE_PRINT_LANGUAGE_ENGLISH = 2,
    }

    public enum AttendanceTypeFlag
    {
        None = 0,
        Day = 1,
        Hour = 2,
        DayWithAllowance = 3,
        OnlyAbsence = 4,
        OnlyAbsenceWithoutAllowance = 5,
        OnlyWork = 6,
        WorkAndAbsence = 7,
    }

    public enum AuthenticationEnum
    {
        DB = 0,
        AD = 1,
        AD_WITH_ATTR = 2
    }

    public enum AuthorityTypeEnum
    {
        AUTHORITY_TYPE_NOT_SET = 0,
        AUTHORITY_TYPE_LEADER_WORKER = 1,
        AUTHORITY_TYPE_LEADER_WORKER_WORKER = 2,
        AUTHORITY_TYPE_LEADER_WORKER_WORKER_FULL = 3,
        All = 4,
        Direct = 5,
        Hierarchical = 6,
    }

    public enum AutomaticGenerationTypeEnum
    {
        NONE = 0,
        ALL = 1,
        UNIQUE = 2,
    }

    public enum BerStatusz
    {
        BER_STATUSZ_NINCS = -1,
        BER_STATUSZ_SZABADSAG = 0,
        BER_STATUSZ_NEM_SZABADSAG = 1,
    }

    public enum CollectiveAgreementExpiresMethodEnum
    {
        CONTRACT_EXPIRED = 1,
        CANCELLATION_TRADE_UNION = 2,
        CANCELLATION_EMPLOYEER = 3,
    }
    public enum ContractualWorkingHoursEnum
    {
        DAILY = 1,
        MONTHLY = 2,
    }
    public enum CorrectionEnum
    {
        NOT_CORRECTED = 0,
        NOT_TRANSMITTED = 1,
        TRANSMITTED = 2,
    };

    public enum DayTypeAbacusEnum
    {
        Mun = 0,
        Szn = 1,
        Pihn = 2,
        Szfn = 3,
        Pifn = 4,
        Fizn = 5,
    }

    public enum DayTypeEnum
    {
        MU = 0,
        SZ = 1,
        PI = 2,
        SF = 3,
        PF = 4,
        FI = 5,
        NON_WORKING_DAY = 6,
        WORK = 7,
    }

    public enum DelegationEnum
    {
        DELEGATION_ACTUAL = 0,
        DELEGATION_ALL = 1,
        DELEGATION_NOBODY = 2,
    }

    public enum DictionaryMode
    {
        N_A = 0,
        AssetCategory = 1,
        AssetType = 2,
        Stock = 3,
        Owner = 4,
        ProcessorType = 5,
        PhysicalLocation = 6,
        LicenceType = 7,
        UserDefFields = 8,
        EmailTemplates = 9,
        TransactionTypes = 10,
    }

    public enum DifferenceEnum
    {
        DIFFERENCE_ALL = 0,
        DIFFERENCE_CALCULATED = 1,
        DIFFERENCE_APPROVED = 2,
        DIFFERENCE_REFUSED = 3,
    }

    public enum DocumentsDownloadedStatusEnum
    {
        ALL = -1,
        NOT_DOWNLOADED = 0,
        DOWNLOADED = 1,
        nincs = 2,
    }

    public enum DocumentsModTypeEnum
    {
        UPLOAD = 0,
        DOWNLOAD = 1,
        DELETE_USR = 2,
        DELETE_AUT = 3,
    }

    public enum DurationOfAbsenceEnum
    {
        DAILY_WORKING_HORS = 1,
        TAKE_NO_NOTICE = 2,
    }

    public enum EntryMovementDirection
    {
        BE = 0,
        KI = 1,
    }

    public enum EntryMovementDirectionEnum
    {
        IN = 48,
        OUT = 49,
        NONE = 50,
    }
    public enum ExportDataTypeEnum
    {
        EXPORT_TYPE_ABSENCE = 0,
        EXPORT_TYPE_SHIFT_WORK = 1,
        EXPORT_TYPE_ALLOWANCE = 2,
        EXPORT_TYPE_DIFFERENCE = 3,
        EXPORT_TYPE_SUNDAY_WORK = 4,
        EXPORT_TYPE_OVERTIME = 5,
        EXPORT_TYPE_ABACUS_ABSENCE = 6,
        EXPORT_TYPE_ABACUS = 7
    }

    public enum ExportTypeEnum
    {
        EXPORT_SHOP = 0,
        EXPORT_STOCK = 1,
        EXPORT_ABACUS = 2,
        EXPORT_ABACUS_DB = 3,
    }

    public enum FillEnum
    {
        ALL = -1,
        NOT_FILLED = 0,
    }

    public enum FilterTypeEnum
    {
        LABEL = 0,
        TEXTBOX = 1,
        DROPDOWNLIST = 2,
        CHECKBOX = 3,
        LISTBOX = 4,
        EDITOR = 5,
        LOCKINGDATES = 6,
        CACHINGDATE = 7,
        TEXTBOXPASSWORD = 8,
        AutoCompleteTextBoxFieldPicker = 9,
        Check = 10,
        DropdownList = 11,
        EditControl = 12,
        ListPicker = 13,
    }

    public enum GeneralLeaveRowStatus
    {
        NONE = 0,
        LOCALIZE = 1,
        LOCALIZE_SUMMARY = 2,
    }

    public enum GroupRoleEnum
    {
        BOUND = 0,
        UNBOUND = 1,
        BOUND_ALWAYS_EDIT = 2,
        LEADER = 3,
        READONLY = 4,
    }

    public enum HolidayBlockFilterEnum
    {
        FILTER_OFF = 0,
        FILTER_ISSUE = 1,
        FILTER_REVOKE = 2
    }

    public enum HolidayCorrectionEnum
    {
        HOLIDAY_CORRECTION_NONE = 0,
        HOLIDAY_CORRECTION_OPUS_MONTH = 1,
        HOLIDAY_CORRECTION_OPUS_YEAR = 2,
    }

    public enum ImportResultEnum
    {
        CANNOT_CREATE_LOG_FILE = 0,
        DATA_FILE_ALREADY_IMPORTED = 1,
        CANNOT_OPEN_DATA_FILE = 2,
        DATABASE_ERROR = 3,
        PROCESSED_WITH_ERRORS = 4,
        PROCESSED_SUCCESSFULLY = 5,
    }
    public enum JogTipus
    {
        EGYSEG = 0,
        MUNKASZAM = 1,
        UTK = 2,
        UZEM = 3
    }
    public enum ListTitleEnum
    {
        Attendance = 0,
        AttendanceCorrectionList = 1,
    }
    public enum LotteryCandidateStatus
    {
        NonAssigned = 0,
        Assigned = 1
    }
    public enum MailType
    {
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT_DOLGOZO = 1,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT_DOLGOZO_SMS = 2,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT_VEZETO = 3,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT_VEZETO_SMS = 4,

        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_JOVAHAGYOTT = 5,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_JOVAHAGYOTT_SMS = 6,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_ELUTASITOTT = 7,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_ELUTASITOTT_SMS = 8,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_TOROLT = 9,
        MAILTYPE_DOLGOZO_ALTAL_TERVEZETT_TOROLT_SMS = 10,

        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT = 11,
        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT_SMS = 12,
        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT_JOVAHAGYOTT = 13,
        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT_JOVAHAGYOTT_SMS = 14,
        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT_TOROLT = 15,
        MAILTYPE_MUNKALTATO_ALTAL_TERVEZETT_TOROLT_SMS = 16,

        MAILTYPE_SCHEDULED_LEADER = 17,
        MAILTYPE_SCHEDULED_WORKER = 18,
        MAILTYPE_SCHEDULED_LEADER_SMS = 19,
        MAILTYPE_SCHEDULED_WORKER_SMS = 20,

        WARNING_EMPLOYEE_HOLIDAY_DAY_WITHIN_15DAY_LESS_THAN_3 = 21,
        WARNING_EMPLOYER_HOLIDAY_DAY_WITHIN_30DAY = 22,
        WARNING_FRAME_INTRVAL_LESS_THAN_7 = 23,
        WARNING_HOLIDAY_APPORTIONMENT = 24,
        WARNING_LEADER_NO_EMPLOYEES = 25,
        WARNING_NO_EMAIL_AND_PHONE = 26,
        WARNING_OUT_OF_SELECTED_DATE = 27,

        ERROR_EMPLOYEE_HOLIDAY_DAY_WITHIN_15DAY_3RD_TIME = 28,
        ERROR_HOLIDAY_CONFLICT = 29,
        ERROR_HOLIDAY_EXCEED = 30,
        ERROR_MAILTEMPLATE_UNAVAILABLE = 31,
        ERROR_NOT_GENERATED_HAVE_NOT_EGYSEG_KOLTSGHELY_UTK = 32,
        
        MAILTYPE_SEND_PASSWORD = 33,
        MAILTYPE_SCHEDULED_GENERAL = 34,

        ERROR_HOLIDAY_PASS_WAS_ISSUED = 35,
        MAILTYPE_EMPLOYEE_HOLIDAY_VETO = 36,
        MAILTYPE_EMPLOYEE_HOLIDAY_VETO_DELETE = 37
    }
    public enum MessageRecepientTypeEnum
    {
        RECEPIENT_TYPE_WORKER = 0,
        RECEPIENT_TYPE_LEADER = 1,
        RECEPIENT_TYPE_BOTH = 2,
        RECEPIENT_TYPE_NOBODY = 3,
    }

    public enum MessageResult
    {
        MESSAGE_RESULT_ERROR = -2,
        MESSAGE_RESULT_NONE = -1,
        MESSAGE_RESULT_MAIL = 0,
        MESSAGE_RESULT_SMS = 1,
        MESSAGE_RESULT_MAIL_AND_SMS = 2,
    }
    public enum MessageScheduleMode
    {
        SCHEDULED = 0,
        MANUAL = 1,
    }
    public enum MessageSendTpye
    {
        MAIL = 0,
        SMS = 1,
    }
    public enum MunkaviszonyAllapotEnum
    {
        NONE = -2,
        ALL = -1,
        MUNKAVISZONY_ALLAPOT_MUNKAVISZONYBAN_VAN = 0,
        MUNKAVISZONY_ALLAPOT_KILEPETT = 1,
        Active = 2,
        Disabled = 3,
    }

    public enum NapJellege
    {
        MU = 0,
        SZ = 1,
        PI = 2,
        SF = 3,
        PF = 4,
        FI = 5,
        BN = 6,
    }

    public enum OccuranceEnum
    {
        SeveralTimeaDay = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
    }

    public enum ParameterEnum
    {
        LabelPasswordChange = 0,
        DropDownListPasswordChange = 1,
        LabelPasswordExpire = 2,
        TextBoxPasswordExpire = 3,
        LabelIsOpusConnection = 4,
        CheckBoxIsOpusConnection = 5,
        LabelIsEntrySystem = 6,
        CheckBoxIsEntrySystem = 7,
        LabelUploadPath = 8,
        TextBoxUploadPath = 9,
        LabelUploadTiming = 10,
        DropDownListUploadTiming = 11,
        LabelDailyRepeat = 12,
        TextBoxDailyRepeat = 13,
        LabelOnceADay = 14,
        TextBoxOnceADay = 15,
        LabelOnceAWeek = 16,
        TextBoxOnceAWeek = 17,
        LabelOnceAMonth = 18,
        TextBoxOnceAMonth = 19,
        LabelBeginWritable = 20,
        CheckBoxBeginWritable = 21,
        LabelFinishWritable = 22,
        CheckBoxFinishWritable = 23,
        LabelEmployeeRequestDeadline = 24,
        TextBoxEmployeeRequestDeadline = 25,
        LabelEmployeeDeadlineOverstep = 26,
        TextBoxEmployeeDeadlineOverstep = 27,
        LabelEmployerOrderDeadline = 28,
        TextBoxEmployerOrderDeadline = 29,
        LabelSendTime = 30,
        TextBoxSendTime = 31,
        LabelAuthority = 32,
        DropDownAuthority = 33,
        LabelDaxType = 34,
        CheckBoxDayTypeEditable = 35,
        LabelOverTimeCalculate = 36,
        CheckBoxOverTime = 37,
        LabelRoundType = 38,
        DropDownRoundType = 39,
        LabelFrame = 40,
        CheckBoxFrame = 41,
        LabelModell = 42,
        CheckBox = 43,
        LabelSendMail = 44,
        CheckBoxSendMail = 45,
        LabelSendSMS = 46,
        CheckBoxSendSMS = 47,
        LabelSMTPServer = 48,
        TextBoxSMTPServer = 49,
        LabelMailEveryMessage = 50,
        TextBoxMailEveryMessage = 51,
        ListMessages = 52,
        LabelMessages = 53,
        LabelFelhasznalasGomb = 54,
        CheckBoxFelhasznalasGomb = 55,
        LabelHumanConnection = 56,
        CheckBoxHumanConnection = 57,
        LabelIsZalreFenConnection = 58,
        CheckBoxIsZalreFenConnection = 59,
        LabelIsDuty = 60,
        CheckBoxIsDuty = 61,
        LabelStandbyType = 62,
        DropDownStandbyType = 63,
        LabelPasswordRegExp = 64,
        TextBoxPasswordRegExp = 65,
        LabelBerAzon = 66,
        CheckBoxBerAzon = 67,
        LabelTervezett = 68,
        CheckBoxTervezett = 69,
        LabelAttendancePrint = 70,
        CheckBoxAttendancePrint = 71,
        LabelAutoDeleteDocuments = 72,
        TextBoxAutoDeleteDocuments = 73,
        lblKoltsegHely = 74,
        CheckBoxKtghely = 75,
        lblJogcimMegnevezes = 76,
        CheckBoxJogcimMegnevezes = 77,
        lblApplicationClosed = 78,
        cbApplicationClosed = 79,
        lblApplicationClosedMessage = 80,
        tbApplicationClosedMessage = 81,
        lblPlantEditable = 82,
        cbPlantEditable = 83,
        lblRemunerationVisible = 84,
        cbRemunerationVisible = 85,
        lblAttendanceCopy = 86,
        cbAttendanceCopy = 87,
        lblSearchMonthType = 88,
        dropDownSearchMonthType = 89,
        lblSubTitle = 90,
        TextBoxSubTitle = 91,
        lblFooter = 92,
        TextBoxFooter = 93,
        lblInfo = 94,
        TextBoxInfo = 95,
        lblPlanCopy = 96,
        TextBoxPlanCopy = 97,
        lblPlanUsing = 98,
        CheckBoxPlanUsing = 99,
        lblTorzsVisible = 100,
        CheckBoxTorzsVisible = 101,
        lblSystemSenderEmailAddress = 102,
        TextBoxSystemSenderEmailAddress = 103,
        TextBoxDefaultZalrefenOvertimeType = 104,
        CheckBoxAutomaticCopyPlanToFactDetails = 105,
        listFillPeriodFromMonth = 106,
        listFillPeriodToMonth = 107,
        txtFillPeriodFromDay = 108,
        txtFillPeriodToDay = 109,
        cbAttendanceSigned = 110,
        cbAttendanceHungarianEntitlement = 111,
        cbLoginSendPasswordEnabled = 112,
        txtScheduledMailDay = 113,
        txtScheduledMailDayBeforeXday = 114,
        txtDailyOvertimeCheckLimit = 115,
        txtDailyOvertimeAndWorkingHoursCheckLimit = 116,
        txtWeeklyOvertimeCheckLimit = 117,
        txtWeeklyOvertimeAndWorkingHoursCheckLimit = 118,
        txtMaxiDailyWorkingHours = 119,
        cbOnlyAdminMakeCorrection = 120,
        cbOvertimeIntOnly = 121,
        cbMultiLanguage = 122,
        txtDimensionCodeToOpusEgyseg = 123,
        txtDimensionCodeToOpusUtk = 124,
        listAllowAttendanceRecordingUntil = 125,
        txtSystemSenderEmailSubject = 126,
        cbPlanGenerate = 127,
        cbMultiPrintExcelForAdminsVisible = 128,
        txtUtkozoHianyzas = 129,
        txtCalculatedOvertimeType = 130,
        txtDefaultWorkTimeBreak = 131,
        cbUserGroupHistory = 132,
        cbPlanModify = 133,
        listHolidayCorrection = 134,
        cbHolidayInOpusSubjectEdit = 135,
        ListLockingDates = 136,
        CachingDate = 137,
        listAttendancePrintLanguage = 138,
        txtHolidayEntitlement = 139,
        cbAbsenceOnWeekend = 140,
        cbOnlyNotFilledAutomaticMailSend = 141,
        cbStandbyDutyReplaceAfternoonNightAllowance = 142,
        txtHierarchiaMaxLevel = 143,
        cbAllLeaderHasAssistant = 144,
        cbAttendanceSharedEnabled = 145,
        cbAttendanceCostCenterPartitionEnabled = 146,
        cbAttendanceUnitPartitionEnabled = 147,
        cbAttendanceUtkPartitionEnabled = 148,
        cbAttendancePlantPartitionEnabled = 149,
        cbAttendanceBaseHourPartitionEnabled = 150,
        cbDesignModeIsAllowed = 151,
        cbAssignmentOvertimeEditable = 152,
        cbAssignmentAndAttendanceHourDivision = 153,
        cbAssignmentAttendancePaidHolidaysEditable = 154,
        cbAssignmentAndAttendancePaydHolidaysEditable = 155,
        cbAttendancePrintRecruitmentCompany = 156,
        cbAttendancePrintAbsence = 157,
        cbAttendancePrintOvertime = 158,
        cbAttendancePrintStandby = 159,
        cbAttendancePrintDuty = 160,
        cbAttendancePrintWorktimeBreak = 161,
        cbAttendancePrintDelegation = 162,
        cbAttendancePrintAccepted = 163,
        cbPeremidoAutTulora = 164,
        txtPeremidoAutTuloraLimit = 165,
        cbLeaderOnlyPlanEditable = 166,
        cbCreateTorzsWithUserGeneration = 167,
        txtCreateTorzsWithUserGenerationUserGroupId = 168,
        listPrintOrientation = 169,
        CheckBoxPrintSignature = 170,
        TextBoxShowCostCenterLastCharsNr = 171,
        cbOnlyTheEmployeeRecord = 172,
        cbAttendancePlanCopy = 173,
        cbEmptyAssignmentByTemplate = 174,
        cbWorktimeBreakEditable = 175,
        cbShowHolidayStates = 176,
        cbPasswordCannotContainUsername = 177,
        cbGetNegyesBontasTransferVisible = 178,
        cbPasswordHistory = 179,
        txtPasswordReuse = 180,
        cbAuditingLoginAttempts = 181,
        cbGetNegyesBontasValidDate = 182,
        cbAttendancePrintForemanSignature = 183,
        txtSMTPUser = 184,
        txtSMTPPwd = 185,
        cbAssignmentXlsUnitEnabled = 186,
        cbAssignmentXlsCostCenterEnabled = 187,
        cbAssignmentXlsUzemEnabled = 188,
        cbAssignmentXlsUtkEnabled = 189,
        cbAssignmentWeeklyWorktimeVisible = 190,
        cbAssignmentCumulateRestDayVisible = 191,
        cbAssignmentCumulateHoursVisible = 192,
        cbAssignmentBaseHoursSummaryVisible = 193,
        cbAssignmentOvertimeSummaryVisible = 194,
        cbAssignmentCompensationSummaryVisible = 195,
        cbAssignmentSummaryVisible = 196,
        cbAssignmentPlannedDailyHoursRowVisible = 197,
        cbAssignmentDetailsWorksDaily = 198,
        txtAttendancePrintTitle = 199,
        cbProjectManagerUsingEnabled = 200,
        cbUserLocked = 201,
        txtUserLockedAttempts = 202,
        cbWorktimeBreakByShift = 203
    }

    public enum ParameterGroupEnum
    {
        PG_ALTALANOS = 0,
        PG_OPUS = 1,
        PG_BELEPTETO = 2,
        PG_JELENLETI = 3,
        PG_SZAB_TERVEZO = 4,
        PG_UZENETEK = 5,
        PG_NYOMTATAS = 6,
        PG_LOCKING_DATES = 7,
        PG_ZALREFEN = 8,
        WT_WORKTIME_FRAME_ASSIGNMENT = 20,
        WT_ACCOUNTING_PERIOD_ASSIGNMENT = 21,
    }

    public enum PeriodEndMonthTypeEnum
    {
        PERIOD_END_MONTH_SELECTED_MONTH = 0,
        PERIOD_END_MONTH_NEXT_MONTH = 1,
    }

    public enum PeriodStartMonthTypeEnum
    {
        PERIOD_START_MONTH_SELECTED_MONTH = 0,
        PERIOD_START_MONTH_PREVIOUS_MONTH = 1,
    }

    public enum PeriodicFillingEnum
    {
        CALENDAR_5PER2 = 0,
        UNIQUE = 1,
    }

    public enum PlanGenerationFillOrderEnum
    {
        BY_SHIFT_ORDER = 1,
        BY_CONTINUATION_PREV_PERIOD = 2,
    }

    public enum PlanGenerationShiftOrderEnum
    {
        DE_DU = 1,
        DU_DE = 2,
        DE_DU_EJ = 3,
        DE_EJ_DU = 4,
        DU_DE_EJ = 5,
        DU_EJ_DE = 6,
        EJ_DE_DU = 7,
        EJ_DU_DE = 8,
    }
    public enum PlanListColumnEnum
    {
        Datum = 0,
        ShortDay = 1,
        Jogcim = 2,
        Erkezes = 3,
        Tavozas = 4,
        LedolgozottOra = 5,
        HianyzasOra = 6,
        Tulora50 = 7,
        Tulora100 = 8,
        TuloraEgyeb = 9,
        NapiEgyenleg = 10,
        HaviEgyenleg = 11,
        MuszakPotlek30 = 12,
        MuszakPotlekDelutan = 13,
        MuszakPotlekEjszaka = 14,
        EjszakaiPotlek15 = 15,
        Potlekok = 16,
        PihenonapiPotlek = 17,
        MuszakPotlek40 = 18,
        Megjegyzes = 19,
        Keszenlet = 20,
        Ugyelet = 21,
        MuszakPotlek50 = 22,
    }

    public enum PlanRuleHourDivision
    {
        OLD_MT = 0,
        MT_2013 = 1,
        CUSTOMIZED = 2
    }

    public enum PlanSummaryColumnEnum
    {
        PaidHoliday = 0,
        Holiday = 1,
        OtherAbsence = 2,
        HoursByLaw = 3,
        HoursByPosition = 4,
        WorkedHours = 5,
        WorkedHoursMorning = 6,
        WorkedHoursAfternoon = 7,
        WorkedHoursNight = 8,
        ShiftBenefit30Percent = 9,
        ShiftBeneditNight15Percent = 10,
        OverTimeOnWorkingDay50Percent = 11,
        OvertimeOnNotWorkingDay100percent = 12,
        OverTimeOther = 13,
        PreviousMonthSummary = 14,
        CurrentMonthSummary = 15,
        NextMonthSummary = 16,
        ShiftBenefitAfternoon = 17,
        ShiftBenefitNight = 18,
        AccountingPeriodBalance = 19,
        ShiftBenefit40Percent = 20,
        KeszenletSum = 21,
        UgyeletSum = 22,
    }

    public enum PlanWorkTypeEnum
    {
        WORK_TIME = 1,
        DUTY = 2,
        STANDBY = 3,
        WORKING_OFF = 4,
        ABSENCE_HOUR = 5,
        SHARED = 6,
        STANDBY_2 = 7,
    }

    public enum PlannedHourDbStatusEnum
    {
        Error = 0,
        UnLoaded = 1,
        RefOpen = 2,
        RefClosed = 3,
        AssignedToShop = 4,
        Closed = 5,
        Approved = 6,
    }
    public enum PrintOrientationEnum
    {
        Portrait = 0,
        Landscape = 1
    }

    public enum RestDayMergeEnum
    {
        NO_MERGE = 1,
        TWO_WEEKS = 2,
        ONE_MONTH_BY_CONTRACT = 3,
        TWO_MONTH_SEASONAL = 4,
        COLLECTIVE_AGREEMENT = 5,
        FOUR_WEEKS = 6,
        TWO_TO_FOUR_WEEKS = 7,
    }

    public enum RestingTimeTypeEnum
    {
        MONTHLY48_WEEK = 1,
        MONTHLY48_MONTH = 2,
        MONTHLY40 = 3,
        RESW = 4,
        TD = 5,
        ZW = 6,
    }

    public enum RoleTypeEnum
    {
        ROLE_LEADER = 0,
        ROLE_WORKER = 1,
        ROLE_APP_ADMIN = 2,
        ROLE_UNIT_ADMIN = 3,
        ROLE_EXTERNAL_LEADER = 4,
        Administrator = 5,
        All = 6,
        Management = 7,
        Opus = 8,
        Simple = 9,
    }

    public enum RuleGroupTypeEnum
    {
        RG_COMPANY_RULES = 1,
        RG_WORKTIME_FRAME = 2,
        RG_WORKTIME_PLAN_RULE = 3,
        RG_WORKTIME_PLAN_EDIT_RULE = 4,
        RG_ACCOUNTING_PERIOD = 5
    }

    public enum ScopeOfDutyEnum
    {
        NORMAL = 1,
        STANDBY = 2,
        SEASONAL = 3,
        LEADER = 4,
        NIGH_SHIFT_WORK = 5,
        SUNDAY_WORK = 6,
        PUBLIC_HOLIDAY_WORK = 7,
        CARE_WITHOUTNIGHT = 8,
        NIGHT_SENIOR = 9,
        NIGHT_WORKER = 10,
        TRAINING = 11,
    }

    public enum SearchModeEnum
    {
        SEARCH_MODE_CREATE_NEW_GENERATED_USER = 0,
        SEARCH_MODE_CREATE_USER_LIST = 1,
        SEARCH_MODE_HOLIDAY_REGISTER = 2,
        SEARCH_MODE_HOLIDAY_HISTORY = 3,
        SEARCH_MODE_HOLIDAY_LIST = 4,
        SEARCH_MODE_HOLIDAY_DIAGRAM = 5,
        SEARCH_MODE_ATTENDANCE = 6,
        SEARCH_MODE_ATTENDANCE_LIST = 7,
        SEARCH_MODE_MESSAGES = 8,
        SEARCH_MODE_HOLIDAY_PASS = 9,
        SEARCH_MODE_MESSAGES_HISTORY = 10,
        SEARCH_MODE_DOCUMENT_UPLOADER = 11,
        SEARCH_MODE_ATTENDANCE_LIST_MULTI_PRINT = 12,
        SEARCH_MODE_ASSIGNMENTS = 13,
        SEARCH_MODE_ATTENDANCE_CORRECTION_LIST = 14,
        SEARCH_MODE_PERSON = 15,
        SEARCH_MODE_EXTENDED_DAILY_ATTENDANCE = 16,
        SEARCH_MODE_DELEGATION = 17,
        SEARCH_MODE_DIFFERENCE = 18,
        SEARCH_MODE_ATTENDANCE_CLOSING = 19,
        SEARCH_MODE_ASSIGNMENT_CLOSING = 20,
        SEARCH_MODE_HOLIDAY_MATRIX = 21,
        SEARCH_MODE_ATTENDANCE_MISSING_LIST = 22,
        SEARCH_MODE_ASSIGNMENT_UPLOAD = 23,
        SEARCH_MODE_ACCOUNTING_PERIOD_REPORT = 24,
        SEARCH_MODE_TIMEBANK = 25,
        SEARCH_MODE_ATTENDANCE_COPY = 26,
        SEARCH_MODE_OPEN_ACCOUNTING_PERIOD_REPORT = 27,
        SEARCH_MODE_WORK_TIME_FRAME_BALANCE = 28,
        SEARCH_MODE_ACCOUNTING_PERIOD_COMP = 29,
        SEARCH_MODE_PLANNED_HOUR_SALES_PLANNER = 30,
        SEARCH_MODE_EFFICIENCY_CONTROL = 31,
        SEARCH_MODE_LOTTERY_SHOP = 32,
        SubordinatesAndEmployees = 33,
        SubordinatesAndEmployees_Ajax = 34,
    };
    public enum SearchMonthTypeEnum
    {
        SUBJECT = 0,
        CURRENT = 1
    }

    public enum SearchTypeEnum
    {
        CreateNewGeneratedUser = 0,
        UserList = 1,
        HolidayRegister = 2,
        HolidayHistory = 3,
        HolidayList = 4,
        HolidayDiagram = 5,
        Attendance = 6,
        AttendanceList = 7,
        Messages = 8,
        MessageHistory = 9,
        HolidayPass = 10,
        DocumentUploader = 11,
        AttendanceMultiPrint = 12,
        Assignments = 13,
        AttendanceCorrectionList = 14,
        PersonAdmin = 15,
        ExtendedDailyAttendance = 16,
        Delegation = 17,
        Difference = 18,
        AttendanceClosing = 19,
        AssignmentClosing = 20,
        HolidayMatrix = 21,
        AttendanceMissingList = 22,
        AssignmentUpload = 23,
        AccountingPeriodReport = 24,
        Timebank = 25,
        AttendanceCopy = 26,
        OpenAccountingPeriodReport = 27,
        WorkTimeFrameBalance = 28,
        AccopuntingPeriodComp = 29,
        PlannedHourSalesPlanner = 30,
        EfficiencyControl = 31,
        LotteryShop = 32,
    }

    public enum SendPasswordResultEnum
    {
        PASSWORD_SENDED = 0,
        PASSWORD_NOT_SENDED = 1,
        PASSWORD_USER_NOT_EXIST = 2,
        PASSWORD_MAIL_ADDRESS_MISSING = 3
    }

    public enum ShiftDefinitionEnum
    {
        NORMAL = 1,
        TWO_SHIFT = 2,
        THREE_SHIFT = 3,
        CONTINUOUS_SHIFT = 4,
        BAKERY_SHIFT = 5,
        ON_CALL = 6,
        ON_CALL_ALTERNATING = 7,
    }

    public enum ShiftTypeEnum
    {
        DE = 0,
        DU = 1,
        EJ = 2,
        ALTERNATING_SHIFTS = 3,
    }

    public enum ShopEventType
    {
        Salary = 0,
        Campaign = 1,
        Holiday = 2
    }

    public enum SignedEnum
    {
        ALL = -1,
        NOT_SIGNED = 0,
    }

    public enum StandbyTypeEnum
    {
        STANDBY_TYPE_PEREMIDO_CALCULATE = 0,
        STANDBY_TYPE_EDITABLE = 1,
    }
    public enum StockTypeEnum
    {
        General = 1,
        PreDisposing = 2,
        Disposing = 3
    }
}
