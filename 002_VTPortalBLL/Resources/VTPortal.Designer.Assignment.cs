/*
 * Exposes each text entry of the VTPortal resource set as an internal static read-only string
 * property, and each property looks up one key through the class's ResourceManager with
 * resourceCulture. No getter caches, formats or checks what it gets back; it hands the lookup
 * result straight to the caller. Every read is a new lookup, so the text follows whatever
 * resourceCulture holds at that moment. The properties run in ordinal order of their key strings,
 * and related keys share prefixes such as ASSIGNMENT_, ATTENDANCE_REGISTER_BTN_ and
 * ATTENDANCE_REGISTER_DETAIL_LBL_.
 */
namespace Resources {
    using System.CodeDom.Compiler;
    using System.Resources;
    internal partial class VTPortal {
        /// <summary>
        /// The string literal decides which entry comes back, not the property name. Renaming the
        /// property leaves the lookup unchanged, but any edit to the literal needs a resource entry
        /// with exactly the new name.
        /// </summary>
        internal static string ASSIGNMENT_PRINT_TERV_ORA {
            get {
                // resourceCulture is read on each call rather than captured once, so two reads of
                // the same property around a change of that culture can return different text.
                return ResourceManager.GetString("ASSIGNMENT_PRINT_TERV_ORA", resourceCulture);
            }
        }
        /// <summary>
        /// Like every member here, this has only a getter. Callers cannot assign text, so changing
        /// the wording means changing the resource data, not this code.
        /// </summary>
        internal static string ASSIGNMENT_USER_MAPPING {
            get {
                return ResourceManager.GetString("ASSIGNMENT_USER_MAPPING", resourceCulture);
            }
        }
        internal static string ATTENDANCE_AFTERNOON_ALLOWANCETYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_AFTERNOON_ALLOWANCETYPE", resourceCulture);
            }
        }
        /// <summary>
        /// The result is returned unchanged, with no trimming, defaulting or concatenation.
        /// Whatever the resource entry holds, including an empty string, reaches the caller as is.
        /// </summary>
        internal static string ATTENDANCE_BALANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_BALANCE", resourceCulture);
            }
        }
        /// <summary>
        /// This key and the following ATTENDANCE_CORRECTION_LIST_PRINT_HEADER share a prefix but
        /// are separate entries. Editing one has no effect on the other.
        /// </summary>
        internal static string ATTENDANCE_CORRECTION_LIST_EDIT_PANEL_HEADER_TEXT {
            get {
                return ResourceManager.GetString("ATTENDANCE_CORRECTION_LIST_EDIT_PANEL_HEADER_TEXT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_CORRECTION_LIST_PRINT_HEADER {
            get {
                return ResourceManager.GetString("ATTENDANCE_CORRECTION_LIST_PRINT_HEADER", resourceCulture);
            }
        }
        /// <summary>
        /// Nothing in the getter interprets the text as a number or a limit. Any value a caller
        /// takes from it must be parsed or applied by that caller.
        /// </summary>
        internal static string ATTENDANCE_DAILY_MAXIMUM_WORKHOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_DAILY_MAXIMUM_WORKHOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DALDAREN_PRINT_LIST_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_DALDAREN_PRINT_LIST_TITLE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DELEGATION_PERMISSION_MISSING {
            get {
                return ResourceManager.GetString("ATTENDANCE_DELEGATION_PERMISSION_MISSING", resourceCulture);
            }
        }
        /// <summary>
        /// This key sorts ahead of the ATTENDANCE_DETAIL_BTN_ keys even though DETAILS is longer.
        /// In ordinal order 'S' (0x53) comes before '_' (0x5F), so ATTENDANCE_DETAILS… precedes
        /// ATTENDANCE_DETAIL_…. A new property keeps the file's order only if it is placed by the
        /// same comparison.
        /// </summary>
        internal static string ATTENDANCE_DETAILS_SAVE_CONCURRENCE_ERROR {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAILS_SAVE_CONCURRENCE_ERROR", resourceCulture);
            }
        }
        /// <summary>
        /// The two DETAIL_BTN keys differ only in their last segment. Each read performs its own
        /// GetString call, so a screen showing both buttons makes two lookups.
        /// </summary>
        internal static string ATTENDANCE_DETAIL_BTN_BELEPTETO {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_BTN_BELEPTETO", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DETAIL_BTN_BEOSZTAS {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_BTN_BEOSZTAS", resourceCulture);
            }
        }
        /// <summary>
        /// The four DETAIL_GROUP_TITLE keys are independent entries. Adding a fifth group title
        /// needs both a new resource entry and a new property spelled with the same key.
        /// </summary>
        internal static string ATTENDANCE_DETAIL_GROUP_TITLE_ALLOWANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_GROUP_TITLE_ALLOWANCE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DETAIL_GROUP_TITLE_COSTCENTER {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_GROUP_TITLE_COSTCENTER", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DETAIL_GROUP_TITLE_LOGS {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_GROUP_TITLE_LOGS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DETAIL_GROUP_TITLE_TRAVEL_TIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_DETAIL_GROUP_TITLE_TRAVEL_TIME", resourceCulture);
            }
        }
        /// <summary>
        /// The six ATTENDANCE_DIFFERENCE_ properties differ only in a two-letter suffix. That
        /// suffix is part of the key, and no code here maps any other value onto these names, so a
        /// caller must pick the property itself.
        /// </summary>
        internal static string ATTENDANCE_DIFFERENCE_EK {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_EK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DIFFERENCE_EN {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_EN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DIFFERENCE_NA {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_NA", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DIFFERENCE_NB {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_NB", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DIFFERENCE_NM {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_NM", resourceCulture);
            }
        }
        /// <summary>
        /// This key contains the non-ASCII letter Ü, and the literal must match the stored entry
        /// name character for character. A decomposed U followed by a combining diaeresis is a
        /// different string from the single precomposed Ü and would not match. Because Ü (U+00DC)
        /// lies above every ASCII letter, the key sorts after ATTENDANCE_DIFFERENCE_NM.
        /// </summary>
        internal static string ATTENDANCE_DIFFERENCE_ÜH {
            get {
                return ResourceManager.GetString("ATTENDANCE_DIFFERENCE_ÜH", resourceCulture);
            }
        }
        /// <summary>
        /// The three ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_ keys each yield one column caption.
        /// Column order on screen is not fixed here, since the properties only follow key order.
        /// </summary>
        internal static string ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_DOWNLOADED {
            get {
                return ResourceManager.GetString("ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_DOWNLOADED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_FILENAME {
            get {
                return ResourceManager.GetString("ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_FILENAME", resourceCulture);
            }
        }
        internal static string ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_TARGYHO {
            get {
                return ResourceManager.GetString("ATTENDANCE_DOCUMENT_UPLOADER_COLUMN_TARGYHO", resourceCulture);
            }
        }
        /// <summary>
        /// ATTENDANCE_DUTYTYPE is a separate key from ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE
        /// further down. Similar names do not share text, so each must be maintained on its own.
        /// </summary>
        internal static string ATTENDANCE_DUTYTYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_DUTYTYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_EXTENDED_VALUE {
            get {
                return ResourceManager.GetString("ATTENDANCE_EXTENDED_VALUE", resourceCulture);
            }
        }
        /// <summary>
        /// In key order END precedes LIST_TITLE, which precedes START. As a result the
        /// GENERAL_LEAVING start and end properties are not adjacent, though they belong to the
        /// same group.
        /// </summary>
        internal static string ATTENDANCE_GENERAL_LEAVING_ABSENCE_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_GENERAL_LEAVING_ABSENCE_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_GENERAL_LEAVING_END {
            get {
                return ResourceManager.GetString("ATTENDANCE_GENERAL_LEAVING_END", resourceCulture);
            }
        }
        internal static string ATTENDANCE_GENERAL_LEAVING_LIST_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_GENERAL_LEAVING_LIST_TITLE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_GENERAL_LEAVING_START {
            get {
                return ResourceManager.GetString("ATTENDANCE_GENERAL_LEAVING_START", resourceCulture);
            }
        }
        internal static string ATTENDANCE_LEAVING_LIST_TOTAL_SUMMARY {
            get {
                return ResourceManager.GetString("ATTENDANCE_LEAVING_LIST_TOTAL_SUMMARY", resourceCulture);
            }
        }
        /// <summary>
        /// Together with ATTENDANCE_AFTERNOON_ALLOWANCETYPE near the top, this is one of two
        /// ALLOWANCETYPE keys. Both are plain lookups with no shared logic.
        /// </summary>
        internal static string ATTENDANCE_NIGHT_ALLOWANCETYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_NIGHT_ALLOWANCETYPE", resourceCulture);
            }
        }
        /// <summary>
        /// ATTENDANCE_OVERTIMETYPE comes before the ATTENDANCE_OVERTIME_AND_… keys because 'T'
        /// (0x54) is lower than '_' (0x5F) in ordinal comparison.
        /// </summary>
        internal static string ATTENDANCE_OVERTIMETYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_OVERTIMETYPE", resourceCulture);
            }
        }
        /// <summary>
        /// The four OVERTIME check keys form daily and weekly pairs, with and without WORKINGHOURS.
        /// Each is fetched on its own, and nothing here chooses between daily and weekly; that
        /// choice belongs to the caller.
        /// </summary>
        internal static string ATTENDANCE_OVERTIME_AND_WORKINGHOURS_DAILY_CHECK {
            get {
                return ResourceManager.GetString("ATTENDANCE_OVERTIME_AND_WORKINGHOURS_DAILY_CHECK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_OVERTIME_AND_WORKINGHOURS_WEEKLY_CHECK {
            get {
                return ResourceManager.GetString("ATTENDANCE_OVERTIME_AND_WORKINGHOURS_WEEKLY_CHECK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_OVERTIME_DAILY_CHECK {
            get {
                return ResourceManager.GetString("ATTENDANCE_OVERTIME_DAILY_CHECK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_OVERTIME_WEEKLY_CHECK {
            get {
                return ResourceManager.GetString("ATTENDANCE_OVERTIME_WEEKLY_CHECK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_PRINT_DELEGATION {
            get {
                return ResourceManager.GetString("ATTENDANCE_PRINT_DELEGATION", resourceCulture);
            }
        }
        /// <summary>
        /// The two PRINT_LIST sign keys differ only in their middle segment. Each print line that
        /// uses one needs its own property read.
        /// </summary>
        internal static string ATTENDANCE_PRINT_LIST_FOREMAN_SIGN {
            get {
                return ResourceManager.GetString("ATTENDANCE_PRINT_LIST_FOREMAN_SIGN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_PRINT_LIST_REGMAN_SIGN {
            get {
                return ResourceManager.GetString("ATTENDANCE_PRINT_LIST_REGMAN_SIGN", resourceCulture);
            }
        }
        /// <summary>
        /// The next eleven properties share one print-list prefix and cover due, footer, header,
        /// hours, info, leader name, leader sign, signet, sub-title, title and worker sign.
        /// Building a full printed form from them costs one GetString call per line read.
        /// </summary>
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_DUE {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_DUE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_FOOTER {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_FOOTER", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_HEADER_WORKFORCE_SUPPLIER {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_HEADER_WORKFORCE_SUPPLIER", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_HOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_INFO {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_INFO", resourceCulture);
            }
        }
        /// <summary>
        /// This key is the longest in its print-list group. The lookup matches the full key, so no
        /// shorter key such as ..._LEADER_SIGN can stand in for it, or it for that one.
        /// </summary>
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_LEADER_NAME_WITH_PRINTED_LETTER {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_LEADER_NAME_WITH_PRINTED_LETTER", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_LEADER_SIGN {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_LEADER_SIGN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_SIGNET {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_SIGNET", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_SUB_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_SUB_TITLE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_TITLE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_RANDSTAD_PRINT_LIST_WORKER_SIGN {
            get {
                return ResourceManager.GetString("ATTENDANCE_RANDSTAD_PRINT_LIST_WORKER_SIGN", resourceCulture);
            }
        }
        /// <summary>
        /// The seven ATTENDANCE_REGISTER_BTN_ keys supply button captions one per property. A
        /// button added to the register screen needs a matching key both here and in the resource
        /// data.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_BTN_APPROVE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_APPROVE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_CHECK {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_CHECK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_FRAME {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_FRAME", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_INVERSE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_INVERSE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_MODEL {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_MODEL", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_SAVE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_SAVE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_BTN_USING {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_BTN_USING", resourceCulture);
            }
        }
        /// <summary>
        /// BY_DAY, BY_HOUR, BY_INTERVAL and NEW are four separate ABSENCE_SET entries. Only their
        /// shared prefix groups them; the getter does not pick among them based on any setting.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_DAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_DAY", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_HOUR {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_HOUR", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_INTERVAL {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_BY_INTERVAL", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_NEW {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_ABSENCE_SET_NEW", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_CHK_STATUS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_CHK_STATUS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_COST_CENTER_SET_NEW {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_COST_CENTER_SET_NEW", resourceCulture);
            }
        }
        /// <summary>
        /// ..._GRI_COLUMN_DAY is a prefix of ..._GRI_COLUMN_DAY_DATE and ..._GRI_COLUMN_DAY_TYPE.
        /// Lookup uses the whole key, not a prefix match, so each of these returns its own entry.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE", resourceCulture);
            }
        }
        /// <summary>
        /// The _SHORT forms are stored entries of their own and are not computed from the long
        /// text. Changing ..._DAY_DATE leaves ..._DAY_DATE_SHORT as it was, so both need updating
        /// together.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_DATE_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_DAY_TYPE_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_ELT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_GRI_COLUMN_ELT", resourceCulture);
            }
        }
        /// <summary>
        /// The ABSENCE label keys (plain, BEGIN, FINISH, HOURS, SAVED, TYPE, TYPE_FLAG) are each
        /// read separately. A detail panel showing all seven makes seven lookups, each with the
        /// culture current at that moment.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_BEGIN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_FINISH", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_HOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_SAVED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_SAVED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_TYPE_FLAG {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ABSENCE_TYPE_FLAG", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOVANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOVANCE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOVANCE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOVANCE_SHORT", resourceCulture);
            }
        }
        /// <summary>
        /// BEGIN, FINISH, HOURS and TYPE each exist here for the afternoon allowance. Only HOURS
        /// and TYPE have _SHORT partners in this block, so a compact layout that also wants short
        /// begin and finish labels has no key for them here.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_BEGIN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_FINISH", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_HOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_HOURS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_HOURS_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_AFTERNOON_ALLOWANCE_TYPE_SHORT", resourceCulture);
            }
        }
        /// <summary>
        /// ARRIVE, ARRIVE_PLANNED and ARRIVING_TIME are three distinct keys. The second sorts right
        /// after the first because it extends it, and ARRIVING_TIME follows because 'I' is above
        /// 'E'.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVE_PLANNED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVING_TIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ARRIVING_TIME", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ATADVA {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ATADVA", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_ATTENDANCE_COPY_DATE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_ATTENDANCE_COPY_DATE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COMMENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COMMENT", resourceCulture);
            }
        }
        /// <summary>
        /// CORRECTION has three state variants after it: NOT_CORRECTED, NOT_TRANSMITTED and
        /// TRANSMITTED. Mapping a record's state to one of these properties is the caller's task;
        /// nothing here selects among them.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_NOT_CORRECTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_NOT_CORRECTED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_NOT_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_NOT_TRANSMITTED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_CORRECTION_TRANSMITTED", resourceCulture);
            }
        }
        /// <summary>
        /// The COST_CENTER labels (plain, COPY_BEGIN, COPY_END, HOURS, SAVED) are separate from
        /// ATTENDANCE_REGISTER_DETAIL_LBL_KOLTSEGHELY and from
        /// ATTENDANCE_REGISTER_DETAIL_COST_CENTER_SET_NEW, and share no text with them.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_COPY_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_COPY_BEGIN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_COPY_END {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_COPY_END", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_HOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_SAVED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_COST_CENTER_SAVED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DATE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DATE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DATE_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DATE_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DAY_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DAY_TYPE", resourceCulture);
            }
        }
        /// <summary>
        /// Each of DUTY_BEGIN, DUTY_FINISH, DUTY_HOURS and DUTY_TYPE has a _SHORT twin placed
        /// directly after it, because appending _SHORT keeps a key next to its base in ordinal
        /// order.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_BEGIN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_BEGIN_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_BEGIN_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_FINISH", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_FINISH_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_FINISH_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_HOURS", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_HOURS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_HOURS_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_DUTY_TYPE_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_FLAG_SIGNED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_FLAG_SIGNED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_HIVATALOSMUNKAORAK {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_HIVATALOSMUNKAORAK", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_KOLTSEGHELY {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_KOLTSEGHELY", resourceCulture);
            }
        }
        /// <summary>
        /// LEAVE, LEAVE_PLANNED and LEAVING_TIME mirror the arrive group above. Again each is a
        /// single lookup, with the planned and time variants stored on their own.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_LEAVE_PLANNED", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_LEAVING_TIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_LEAVING_TIME", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOVANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOVANCE", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOVANCE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOVANCE_SHORT", resourceCulture);
            }
        }
        /// <summary>
        /// The NIGHT_ALLOWANCE group pairs BEGIN and FINISH with _SHORT twins. As with the other
        /// groups, the short text must be maintained alongside the long text, since neither is
        /// derived from the other.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_BEGIN", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_BEGIN_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_BEGIN_SHORT", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_FINISH", resourceCulture);
            }
        }
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_FINISH_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_FINISH_SHORT", resourceCulture);
            }
        }
        /// <summary>
        /// This is the last property. A new key whose ordinal order places it after
        /// ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_HOURS goes below it, before the class's
        /// closing brace.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_HOURS", resourceCulture);
            }
        }
    }
}
