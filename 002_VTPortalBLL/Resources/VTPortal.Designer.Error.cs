/*
 * Exposes a block of localized texts as read-only static string properties, each of which fetches
 * one entry by key from ResourceManager, using resourceCulture, whenever it is read. None of these
 * getters caches its result, so every read repeats the lookup and a change to resourceCulture
 * takes effect on the next read of any property. The getters share only those two members and need
 * no call order or setup from callers. The key literal in each getter equals the property name
 * character for character. The entries are laid out in ordinal order of those keys, an order that
 * has no effect on lookup.
 */
namespace Resources {
    /// <summary>
    ///   A class for looking up localized strings, etc.
    /// </summary>
    internal partial class VTPortal {

        /// <summary>
        /// Returns the text stored under ERROR_MESSAGE_HAVE_NO_DATA_OPUS_CALENDAR. With the
        /// standard ResourceManager.GetString, a key missing for resourceCulture is looked up in
        /// the parent cultures and then the neutral resources. Null comes back when the key exists
        /// nowhere, so callers that concatenate or format the value should allow for null. This key
        /// precedes the ERR_ keys because 'O' (0x4F) is lower than '_' (0x5F) at the fourth
        /// character.
        /// </summary>
        internal static string ERROR_MESSAGE_HAVE_NO_DATA_OPUS_CALENDAR {
            get {
                // The key is a plain string literal that the compiler does not check against the
                // resource file. Renaming the property alone leaves the lookup working, but
                // editing this literal without renaming the resource entry makes the getter return
                // null for every culture.
                return ResourceManager.GetString("ERROR_MESSAGE_HAVE_NO_DATA_OPUS_CALENDAR", resourceCulture);
            }
        }

        /// <summary>
        /// Sits before ERR_DATE3 because the keys are ordered by character code, not by numeric
        /// value. Comparing ERR_DATE24 with ERR_DATE3, the first difference is '2' (0x32) against
        /// '3' (0x33), so 24 sorts first. Lookup is by key only, so moving an entry within the
        /// class changes nothing at run time.
        /// </summary>
        internal static string ERR_DATE24 {
            get {
                return ResourceManager.GetString("ERR_DATE24", resourceCulture);
            }
        }

        internal static string ERR_DATE25 {
            get {
                return ResourceManager.GetString("ERR_DATE25", resourceCulture);
            }
        }

        internal static string ERR_DATE26 {
            get {
                return ResourceManager.GetString("ERR_DATE26", resourceCulture);
            }
        }

        internal static string ERR_DATE27 {
            get {
                return ResourceManager.GetString("ERR_DATE27", resourceCulture);
            }
        }

        /// <summary>
        /// Starts the single-digit run of ERR_DATE keys. Each getter names exactly one key and
        /// returns only that entry; reading ERR_DATE3 gives no access to the text of any
        /// neighbouring key.
        /// </summary>
        internal static string ERR_DATE3 {
            get {
                return ResourceManager.GetString("ERR_DATE3", resourceCulture);
            }
        }

        internal static string ERR_DATE4 {
            get {
                return ResourceManager.GetString("ERR_DATE4", resourceCulture);
            }
        }

        internal static string ERR_DATE5 {
            get {
                return ResourceManager.GetString("ERR_DATE5", resourceCulture);
            }
        }

        internal static string ERR_DATE6 {
            get {
                return ResourceManager.GetString("ERR_DATE6", resourceCulture);
            }
        }

        internal static string ERR_DATE7 {
            get {
                return ResourceManager.GetString("ERR_DATE7", resourceCulture);
            }
        }

        internal static string ERR_DATE8 {
            get {
                return ResourceManager.GetString("ERR_DATE8", resourceCulture);
            }
        }

        internal static string ERR_DATE9 {
            get {
                return ResourceManager.GetString("ERR_DATE9", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up ERR_LEZAR1 exactly as spelled. ResourceManager matches keys case-sensitively
        /// unless its IgnoreCase flag is set, so a literal differing only in letter case would not
        /// find this entry.
        /// </summary>
        internal static string ERR_LEZAR1 {
            get {
                return ResourceManager.GetString("ERR_LEZAR1", resourceCulture);
            }
        }

        /// <summary>
        /// The ERR_MESSAGE_ keys return session and save messages. The value is read at access
        /// time, so a caller that stores the text once keeps the wording of the culture in effect
        /// then; after resourceCulture changes, the property must be read again to get the new
        /// text.
        /// </summary>
        internal static string ERR_MESSAGE_LOGOUT {
            get {
                return ResourceManager.GetString("ERR_MESSAGE_LOGOUT", resourceCulture);
            }
        }

        internal static string ERR_MESSAGE_SESSION_DELETED {
            get {
                return ResourceManager.GetString("ERR_MESSAGE_SESSION_DELETED", resourceCulture);
            }
        }

        /// <summary>
        /// SESSION_DELETED precedes SESSION_TIMEOUT by 'D' against 'T' at the first differing
        /// letter. Neither getter does anything beyond returning its text.
        /// </summary>
        internal static string ERR_MESSAGE_SESSION_TIMEOUT {
            get {
                return ResourceManager.GetString("ERR_MESSAGE_SESSION_TIMEOUT", resourceCulture);
            }
        }

        internal static string ERR_MESSAGE_SOME_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("ERR_MESSAGE_SOME_ERROR_OCCURRED", resourceCulture);
            }
        }

        /// <summary>
        /// Supplies only the message for ERR_MESSAGE_USER_SAVE_FORBIDDEN_PASSWORD_REUSE; the
        /// property performs no check of its own and is read by whatever code detects the
        /// condition.
        /// </summary>
        internal static string ERR_MESSAGE_USER_SAVE_FORBIDDEN_PASSWORD_REUSE {
            get {
                return ResourceManager.GetString("ERR_MESSAGE_USER_SAVE_FORBIDDEN_PASSWORD_REUSE", resourceCulture);
            }
        }

        /// <summary>
        /// The key is used verbatim. Like every getter here it takes no arguments, so inserting any
        /// values into the returned text is left to the caller.
        /// </summary>
        internal static string ERR_NYIT1 {
            get {
                return ResourceManager.GetString("ERR_NYIT1", resourceCulture);
            }
        }

        /// <summary>
        /// Begins the ERR_PERIOD entries. ERR_PERIOD6 is placed before ERR_PERIOD_FRAME1 because
        /// the digit '6' (0x36) has a lower code than the underscore (0x5F) at the position where
        /// the two keys first differ.
        /// </summary>
        internal static string ERR_PERIOD1 {
            get {
                return ResourceManager.GetString("ERR_PERIOD1", resourceCulture);
            }
        }

        internal static string ERR_PERIOD2 {
            get {
                return ResourceManager.GetString("ERR_PERIOD2", resourceCulture);
            }
        }

        internal static string ERR_PERIOD3 {
            get {
                return ResourceManager.GetString("ERR_PERIOD3", resourceCulture);
            }
        }

        internal static string ERR_PERIOD4 {
            get {
                return ResourceManager.GetString("ERR_PERIOD4", resourceCulture);
            }
        }

        internal static string ERR_PERIOD6 {
            get {
                return ResourceManager.GetString("ERR_PERIOD6", resourceCulture);
            }
        }

        /// <summary>
        /// Under ordinal ordering, FRAME10 through FRAME14 follow FRAME1 and precede FRAME2. FRAME1
        /// is a prefix of FRAME10, so it comes first. FRAME10 and FRAME2 already differ at their
        /// first digit, '1' against '2', so FRAME10 sorts ahead.
        /// </summary>
        internal static string ERR_PERIOD_FRAME1 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME1", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME10 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME10", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME11 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME11", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME12 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME12", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME13 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME13", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME14 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME14", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME2 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME2", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME3 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME3", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME4 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME4", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME5 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME5", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME6 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME6", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME7 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME7", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME8 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME8", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_FRAME9 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_FRAME9", resourceCulture);
            }
        }

        /// <summary>
        /// The NOFRAME entries follow all FRAME entries because, where ERR_PERIOD_FRAME and
        /// ERR_PERIOD_NOFRAME first differ, 'N' (0x4E) sorts after 'F' (0x46).
        /// </summary>
        internal static string ERR_PERIOD_NOFRAME1 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_NOFRAME1", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_NOFRAME2 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_NOFRAME2", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_NOFRAME3 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_NOFRAME3", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_NOFRAME4 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_NOFRAME4", resourceCulture);
            }
        }

        internal static string ERR_PERIOD_NOFRAME5 {
            get {
                return ResourceManager.GetString("ERR_PERIOD_NOFRAME5", resourceCulture);
            }
        }

        /// <summary>
        /// From here the list continues with labels, captions and headings as well as messages.
        /// Retrieval is identical, so nothing in a getter distinguishes an error text from a
        /// caption.
        /// </summary>
        internal static string ESTIMATED_DAILY_HOURS {
            get {
                return ResourceManager.GetString("ESTIMATED_DAILY_HOURS", resourceCulture);
            }
        }

        internal static string ESTIMATED_DAILY_RETURNS {
            get {
                return ResourceManager.GetString("ESTIMATED_DAILY_RETURNS", resourceCulture);
            }
        }

        internal static string EVULATION {
            get {
                return ResourceManager.GetString("EVULATION", resourceCulture);
            }
        }

        /// <summary>
        /// EXPORT precedes EXPORT_FAILED and the other EXPORT_ keys because a key that is a prefix
        /// of another sorts first in ordinal order.
        /// </summary>
        internal static string EXPORT {
            get {
                return ResourceManager.GetString("EXPORT", resourceCulture);
            }
        }

        internal static string EXPORT_FAILED {
            get {
                return ResourceManager.GetString("EXPORT_FAILED", resourceCulture);
            }
        }

        internal static string EXPORT_FAILED_NOT_APPROVED {
            get {
                return ResourceManager.GetString("EXPORT_FAILED_NOT_APPROVED", resourceCulture);
            }
        }

        /// <summary>
        /// The literal must stay identical to the resource entry name character for character.
        /// Changing it only here would break the lookup for every culture, since all cultures share
        /// the same key.
        /// </summary>
        internal static string EXPORT_FILE_EXIS {
            get {
                return ResourceManager.GetString("EXPORT_FILE_EXIS", resourceCulture);
            }
        }

        internal static string EXPORT_NO_PROCESSED_DATA {
            get {
                return ResourceManager.GetString("EXPORT_NO_PROCESSED_DATA", resourceCulture);
            }
        }

        internal static string EXPORT_SUCCESFULL {
            get {
                return ResourceManager.GetString("EXPORT_SUCCESFULL", resourceCulture);
            }
        }

        internal static string FACT {
            get {
                return ResourceManager.GetString("FACT", resourceCulture);
            }
        }

        /// <summary>
        /// Reads the entry whose key is the two letters FI. As with the other getters, the culture
        /// comes from resourceCulture and not from the caller.
        /// </summary>
        internal static string FI {
            get {
                return ResourceManager.GetString("FI", resourceCulture);
            }
        }

        /// <summary>
        /// The FILE_ERROR_ getters return message texts only. They do not inspect any file or
        /// handle any exception themselves.
        /// </summary>
        internal static string FILE_ERROR_MISSING {
            get {
                return ResourceManager.GetString("FILE_ERROR_MISSING", resourceCulture);
            }
        }

        internal static string FILE_ERROR_NOACCESS {
            get {
                return ResourceManager.GetString("FILE_ERROR_NOACCESS", resourceCulture);
            }
        }

        internal static string FILE_ERROR_SCRIPT_ERRROR {
            get {
                return ResourceManager.GetString("FILE_ERROR_SCRIPT_ERRROR", resourceCulture);
            }
        }

        /// <summary>
        /// FILLED comes after FILE_ERROR_SCRIPT_ERRROR because at the fourth character 'L' (0x4C)
        /// is greater than 'E' (0x45).
        /// </summary>
        internal static string FILLED {
            get {
                return ResourceManager.GetString("FILLED", resourceCulture);
            }
        }

        internal static string FRAME_BALANCE {
            get {
                return ResourceManager.GetString("FRAME_BALANCE", resourceCulture);
            }
        }

        internal static string GENERAL_EXCEL {
            get {
                return ResourceManager.GetString("GENERAL_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        /// HOLIDAYS is placed ahead of every HOLIDAY_ key because, at the eighth character, 'S'
        /// (0x53) is lower than '_' (0x5F).
        /// </summary>
        internal static string HOLIDAYS {
            get {
                return ResourceManager.GetString("HOLIDAYS", resourceCulture);
            }
        }

        /// <summary>
        /// The HOLIDAY_CHART_ keys come in a DAYS set and a PERCENTAGE set, each with TITLE,
        /// XAXIS_LABEL and YAXIS_LABEL. Each text is a separate lookup, so code that needs all
        /// three reads three properties.
        /// </summary>
        internal static string HOLIDAY_CHART_DAYS_TITLE {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_DAYS_TITLE", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_DAYS_XAXIS_LABEL {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_DAYS_XAXIS_LABEL", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_DAYS_YAXIS_LABEL {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_DAYS_YAXIS_LABEL", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_PERCENTAGE_TITLE {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_PERCENTAGE_TITLE", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_PERCENTAGE_XAXIS_LABEL {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_PERCENTAGE_XAXIS_LABEL", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_PERCENTAGE_YAXIS_LABEL {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_PERCENTAGE_YAXIS_LABEL", resourceCulture);
            }
        }

        /// <summary>
        /// USABLE precedes USED because, after the shared 'US', 'A' (0x41) is lower than 'E'
        /// (0x45).
        /// </summary>
        internal static string HOLIDAY_CHART_USABLE_HOLIDAYS {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_USABLE_HOLIDAYS", resourceCulture);
            }
        }

        internal static string HOLIDAY_CHART_USED_HOLIDAYS {
            get {
                return ResourceManager.GetString("HOLIDAY_CHART_USED_HOLIDAYS", resourceCulture);
            }
        }

        /// <summary>
        /// The HOLIDAY_GROUP_APPROVE_ keys sort before the HOLIDAY_GROUP_APROVE_ ones because, at
        /// the first difference, 'P' (0x50) is lower than 'R' (0x52). The two spellings are
        /// distinct keys, and each literal must match its own resource entry exactly.
        /// </summary>
        internal static string HOLIDAY_GROUP_APPROVE_BTN_APROVE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APPROVE_BTN_APROVE", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APPROVE_BTN_REFUSE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APPROVE_BTN_REFUSE", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APPROVE_BTN_SAVE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APPROVE_BTN_SAVE", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APPROVE_BTN_SIGNED_ALL {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APPROVE_BTN_SIGNED_ALL", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APPROVE_BTN_SIGNED_ALL_NOT {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APPROVE_BTN_SIGNED_ALL_NOT", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APROVE_BLOCK_DAYS {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APROVE_BLOCK_DAYS", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APROVE_BLOCK_END {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APROVE_BLOCK_END", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_APROVE_BLOCK_START {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_APROVE_BLOCK_START", resourceCulture);
            }
        }

        /// <summary>
        /// ISSUE, ISSUE_DATE and ISSUE_NAME are three separate keys. The shorter key is not a
        /// fallback for the longer ones, so a missing ISSUE_DATE entry yields null, not the ISSUE
        /// text.
        /// </summary>
        internal static string HOLIDAY_GROUP_PASS_BLOCK_ISSUE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_PASS_BLOCK_ISSUE", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_PASS_BLOCK_ISSUE_DATE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_PASS_BLOCK_ISSUE_DATE", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_PASS_BLOCK_ISSUE_NAME {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_PASS_BLOCK_ISSUE_NAME", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_PASS_BLOCK_PRINT {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_PASS_BLOCK_PRINT", resourceCulture);
            }
        }

        internal static string HOLIDAY_GROUP_PASS_BLOCK_REVOKE {
            get {
                return ResourceManager.GetString("HOLIDAY_GROUP_PASS_BLOCK_REVOKE", resourceCulture);
            }
        }

        /// <summary>
        /// Key names are used as they stand. The getter returns the stored text unchanged, adding
        /// no prefix and doing no trimming.
        /// </summary>
        internal static string HOLIDAY_HEADER_DOLG {
            get {
                return ResourceManager.GetString("HOLIDAY_HEADER_DOLG", resourceCulture);
            }
        }

        internal static string HOLIDAY_HEADER_MUNK {
            get {
                return ResourceManager.GetString("HOLIDAY_HEADER_MUNK", resourceCulture);
            }
        }

        internal static string HOLIDAY_HEADER_OSSZ {
            get {
                return ResourceManager.GetString("HOLIDAY_HEADER_OSSZ", resourceCulture);
            }
        }

        /// <summary>
        /// HOLIDAY_HISTORY_BERAZON and its _SHORT variant are separate entries. A culture can
        /// provide one without the other, and each is resolved through the culture fallback on its
        /// own.
        /// </summary>
        internal static string HOLIDAY_HISTORY_BERAZON {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_BERAZON", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_BERAZON_SHORT {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_BERAZON_SHORT", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_DAY {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_DAY", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_MOD_DATE {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_MOD_DATE", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_REMARK {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_REMARK", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_STATE {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_STATE", resourceCulture);
            }
        }

        internal static string HOLIDAY_HISTORY_USERNAME {
            get {
                return ResourceManager.GetString("HOLIDAY_HISTORY_USERNAME", resourceCulture);
            }
        }

        internal static string HOLIDAY_MATRIX_MAIN_LBL_APPROVED_HOLIDAY {
            get {
                return ResourceManager.GetString("HOLIDAY_MATRIX_MAIN_LBL_APPROVED_HOLIDAY", resourceCulture);
            }
        }

        /// <summary>
        /// Button texts are fetched anew on every read. A page that uses the same caption in many
        /// controls performs one lookup per read unless it keeps the value itself.
        /// </summary>
        internal static string HOLIDAY_PASS_BTN_PRINT {
            get {
                return ResourceManager.GetString("HOLIDAY_PASS_BTN_PRINT", resourceCulture);
            }
        }

        internal static string HOLIDAY_PASS_BTN_SAVE {
            get {
                return ResourceManager.GetString("HOLIDAY_PASS_BTN_SAVE", resourceCulture);
            }
        }

        internal static string HOLIDAY_PASS_BTN_SEARCH {
            get {
                return ResourceManager.GetString("HOLIDAY_PASS_BTN_SEARCH", resourceCulture);
            }
        }

        /// <summary>
        /// The HOLIDAY_REGISTER_ keys run in ordinal order: AVAILABLE, then the BTN_ keys, ERROR,
        /// the LBL_ keys, the STATE_ keys, SUMMARY, TITLE and WARNING, each placed by its first
        /// differing character.
        /// </summary>
        internal static string HOLIDAY_REGISTER_AVAILABLE_BOX_LABEL {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_AVAILABLE_BOX_LABEL", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_BTN_CHECK {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_BTN_CHECK", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_BTN_HISTORY {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_BTN_HISTORY", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_BTN_HOLIDAY {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_BTN_HOLIDAY", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_BTN_PASS {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_BTN_PASS", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_ERROR_MISSING_DATA {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_ERROR_MISSING_DATA", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_LBL_DATE_ERROR {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_LBL_DATE_ERROR", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_LBL_NO_RADIOBUTTON_SELECTED_ERROR {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_LBL_NO_RADIOBUTTON_SELECTED_ERROR", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_LBL_REMARK {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_LBL_REMARK", resourceCulture);
            }
        }

        /// <summary>
        /// Follows HOLIDAY_REGISTER_LBL_REMARK because that key is a prefix of this one. The two
        /// texts are looked up independently, and neither falls back to the other.
        /// </summary>
        internal static string HOLIDAY_REGISTER_LBL_REMARK_ERROR {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_LBL_REMARK_ERROR", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_STATE_PNL_BTN_CANCEL {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_STATE_PNL_BTN_CANCEL", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_STATE_PNL_BTN_OK {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_STATE_PNL_BTN_OK", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_SUMMARY {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_SUMMARY", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_TITLE {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_TITLE", resourceCulture);
            }
        }

        internal static string HOLIDAY_REGISTER_WARNING_NO_BERAZON {
            get {
                return ResourceManager.GetString("HOLIDAY_REGISTER_WARNING_NO_BERAZON", resourceCulture);
            }
        }

        /// <summary>
        /// Only the message text is returned. Detecting the condition this key names is left to the
        /// caller.
        /// </summary>
        internal static string HOLIDAY_SAVE_CONCURRENCE_ERROR {
            get {
                return ResourceManager.GetString("HOLIDAY_SAVE_CONCURRENCE_ERROR", resourceCulture);
            }
        }

        /// <summary>
        /// The HOLIDAY_USING_ literals are kept as they stand. The DOLGOZO keys precede the LIST,
        /// MUNKALTATO, NEM, NOT and YEARLY keys by their first letters D, L, M, N and Y.
        /// </summary>
        internal static string HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_JOVAHAGYOTT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_JOVAHAGYOTT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_KIVETT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_KIVETT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_DOLGOZO_ALTAL_TERVEZETT_NEM_VELEMENYEZETT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_LIST_LBL_CREATOR {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_LIST_LBL_CREATOR", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_LIST_LBL_INTERVALLUM {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_LIST_LBL_INTERVALLUM", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_LIST_TITLE {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_LIST_TITLE", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT_JOVAHAGYOTT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT_JOVAHAGYOTT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT_KIVETT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_MUNKALTATO_ALTAL_TERVEZETT_KIVETT", resourceCulture);
            }
        }

        /// <summary>
        /// NEM precedes NOT_PLANNED and NOT_USED because 'E' (0x45) is lower than 'O' (0x4F) at the
        /// second letter of that segment.
        /// </summary>
        internal static string HOLIDAY_USING_NEM_TERVEZETT_KIVETT {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_NEM_TERVEZETT_KIVETT", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_NOT_PLANNED {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_NOT_PLANNED", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_NOT_USED {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_NOT_USED", resourceCulture);
            }
        }

        internal static string HOLIDAY_USING_YEARLY_HOLIDAY {
            get {
                return ResourceManager.GetString("HOLIDAY_USING_YEARLY_HOLIDAY", resourceCulture);
            }
        }

        /// <summary>
        /// HOURS_FAILD follows all HOLIDAY keys because, at the third character, 'U' (0x55) is
        /// greater than 'L' (0x4C).
        /// </summary>
        internal static string HOURS_FAILD {
            get {
                return ResourceManager.GetString("HOURS_FAILD", resourceCulture);
            }
        }

        internal static string IDOBANK_SABLON {
            get {
                return ResourceManager.GetString("IDOBANK_SABLON", resourceCulture);
            }
        }

        /// <summary>
        /// Begins the IMM_ entries. A key ending in _2 is separate from its base key, so
        /// IMM_ALREADY_IMPORTED and IMM_ALREADY_IMPORTED_2 can hold different texts, and each
        /// resolves or comes back null on its own.
        /// </summary>
        internal static string IMM_ALREADY_IMPORTED {
            get {
                return ResourceManager.GetString("IMM_ALREADY_IMPORTED", resourceCulture);
            }
        }

        internal static string IMM_ALREADY_IMPORTED_2 {
            get {
                return ResourceManager.GetString("IMM_ALREADY_IMPORTED_2", resourceCulture);
            }
        }

        internal static string IMM_CANNOT_MOVE_FILE {
            get {
                return ResourceManager.GetString("IMM_CANNOT_MOVE_FILE", resourceCulture);
            }
        }

        internal static string IMM_DATABASE_ERROR {
            get {
                return ResourceManager.GetString("IMM_DATABASE_ERROR", resourceCulture);
            }
        }

        internal static string IMM_DATABASE_ERROR_2 {
            get {
                return ResourceManager.GetString("IMM_DATABASE_ERROR_2", resourceCulture);
            }
        }

        internal static string IMM_DOLGOZO_TORZSSZAMA {
            get {
                return ResourceManager.GetString("IMM_DOLGOZO_TORZSSZAMA", resourceCulture);
            }
        }

        internal static string IMM_EMPTY_FIELD {
            get {
                return ResourceManager.GetString("IMM_EMPTY_FIELD", resourceCulture);
            }
        }

        internal static string IMM_EMPTY_LINE {
            get {
                return ResourceManager.GetString("IMM_EMPTY_LINE", resourceCulture);
            }
        }

        internal static string IMM_END_OF_PROCESS {
            get {
                return ResourceManager.GetString("IMM_END_OF_PROCESS", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_FIRST_PHASE and IMM_SECOND_PHASE are read through separate getters. They sit far
        /// apart only because 'F' and 'S' place them there in ordinal order.
        /// </summary>
        internal static string IMM_FIRST_PHASE {
            get {
                return ResourceManager.GetString("IMM_FIRST_PHASE", resourceCulture);
            }
        }

        /// <summary>
        /// Both keys in this pair carry a numeric suffix, IMM_INIT_FAILED_1 and IMM_INIT_FAILED_2.
        /// Each getter returns only its own entry.
        /// </summary>
        internal static string IMM_INIT_FAILED_1 {
            get {
                return ResourceManager.GetString("IMM_INIT_FAILED_1", resourceCulture);
            }
        }

        internal static string IMM_INIT_FAILED_2 {
            get {
                return ResourceManager.GetString("IMM_INIT_FAILED_2", resourceCulture);
            }
        }

        internal static string IMM_INVALID_CONFIG {
            get {
                return ResourceManager.GetString("IMM_INVALID_CONFIG", resourceCulture);
            }
        }

        internal static string IMM_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("IMM_INVALID_FORMAT", resourceCulture);
            }
        }

        internal static string IMM_KEY_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("IMM_KEY_DOES_NOT_EXIST", resourceCulture);
            }
        }

        internal static string IMM_KEY_INVALID {
            get {
                return ResourceManager.GetString("IMM_KEY_INVALID", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_LOG_FIELD and IMM_LOG_LINE hold separate texts. Which one applies is decided by the
        /// caller, not by these getters.
        /// </summary>
        internal static string IMM_LOG_FIELD {
            get {
                return ResourceManager.GetString("IMM_LOG_FIELD", resourceCulture);
            }
        }

        internal static string IMM_LOG_LINE {
            get {
                return ResourceManager.GetString("IMM_LOG_LINE", resourceCulture);
            }
        }

        internal static string IMM_MISSING_CONFIG_FILE {
            get {
                return ResourceManager.GetString("IMM_MISSING_CONFIG_FILE", resourceCulture);
            }
        }

        internal static string IMM_MOZGAS_IDOPONTJA {
            get {
                return ResourceManager.GetString("IMM_MOZGAS_IDOPONTJA", resourceCulture);
            }
        }

        internal static string IMM_MOZGAS_TIPUSA {
            get {
                return ResourceManager.GetString("IMM_MOZGAS_TIPUSA", resourceCulture);
            }
        }

        internal static string IMM_NAME_OF_DATAFILE {
            get {
                return ResourceManager.GetString("IMM_NAME_OF_DATAFILE", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_NOT_ENOUGH_FIELDS is placed before IMM_NO_ARCHIVE_DIR because, right after the
        /// shared IMM_NO, 'T' (0x54) meets '_' (0x5F) and the lower code sorts first.
        /// </summary>
        internal static string IMM_NOT_ENOUGH_FIELDS {
            get {
                return ResourceManager.GetString("IMM_NOT_ENOUGH_FIELDS", resourceCulture);
            }
        }

        internal static string IMM_NO_ARCHIVE_DIR {
            get {
                return ResourceManager.GetString("IMM_NO_ARCHIVE_DIR", resourceCulture);
            }
        }

        internal static string IMM_NO_DATA_DIR {
            get {
                return ResourceManager.GetString("IMM_NO_DATA_DIR", resourceCulture);
            }
        }

        internal static string IMM_NO_FILES {
            get {
                return ResourceManager.GetString("IMM_NO_FILES", resourceCulture);
            }
        }

        internal static string IMM_NO_LOG_DIR {
            get {
                return ResourceManager.GetString("IMM_NO_LOG_DIR", resourceCulture);
            }
        }

        internal static string IMM_NO_LOG_FILE {
            get {
                return ResourceManager.GetString("IMM_NO_LOG_FILE", resourceCulture);
            }
        }

        internal static string IMM_OPEN_ERROR {
            get {
                return ResourceManager.GetString("IMM_OPEN_ERROR", resourceCulture);
            }
        }

        internal static string IMM_OPEN_ERROR_2 {
            get {
                return ResourceManager.GetString("IMM_OPEN_ERROR_2", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_PROCESSED_LINES_WITH_SERVICE, IMM_PROCESSED_SUCCESSFULLY and
        /// IMM_PROCESSED_WITH_ERRORS follow this key. IMM_PROCESSING comes after all of them
        /// because, where PROCESSED and PROCESSING first differ, 'E' (0x45) is lower than 'I'
        /// (0x49).
        /// </summary>
        internal static string IMM_PROCESSED_LINES {
            get {
                return ResourceManager.GetString("IMM_PROCESSED_LINES", resourceCulture);
            }
        }

        internal static string IMM_PROCESSED_LINES_WITH_SERVICE {
            get {
                return ResourceManager.GetString("IMM_PROCESSED_LINES_WITH_SERVICE", resourceCulture);
            }
        }

        internal static string IMM_PROCESSED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("IMM_PROCESSED_SUCCESSFULLY", resourceCulture);
            }
        }

        internal static string IMM_PROCESSED_WITH_ERRORS {
            get {
                return ResourceManager.GetString("IMM_PROCESSED_WITH_ERRORS", resourceCulture);
            }
        }

        internal static string IMM_PROCESSING {
            get {
                return ResourceManager.GetString("IMM_PROCESSING", resourceCulture);
            }
        }

        internal static string IMM_READY {
            get {
                return ResourceManager.GetString("IMM_READY", resourceCulture);
            }
        }

        internal static string IMM_SAVED_DATA {
            get {
                return ResourceManager.GetString("IMM_SAVED_DATA", resourceCulture);
            }
        }

        internal static string IMM_SECOND_PHASE {
            get {
                return ResourceManager.GetString("IMM_SECOND_PHASE", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_STARTED precedes IMM_START_OF_PROCESS because, right after the shared IMM_START, 'E'
        /// (0x45) is lower than '_' (0x5F).
        /// </summary>
        internal static string IMM_STARTED {
            get {
                return ResourceManager.GetString("IMM_STARTED", resourceCulture);
            }
        }

        internal static string IMM_START_OF_PROCESS {
            get {
                return ResourceManager.GetString("IMM_START_OF_PROCESS", resourceCulture);
            }
        }

        internal static string IMM_STOPPED {
            get {
                return ResourceManager.GetString("IMM_STOPPED", resourceCulture);
            }
        }

        internal static string IMM_TERMINAL_AZONOSITOJA {
            get {
                return ResourceManager.GetString("IMM_TERMINAL_AZONOSITOJA", resourceCulture);
            }
        }

        /// <summary>
        /// IMM_TOO_LONG_VALUE precedes IMM_TOO_MUCH_FIELDS by 'L' against 'M'. Like its neighbours,
        /// it returns a message and enforces no length itself.
        /// </summary>
        internal static string IMM_TOO_LONG_VALUE {
            get {
                return ResourceManager.GetString("IMM_TOO_LONG_VALUE", resourceCulture);
            }
        }

        internal static string IMM_TOO_MUCH_FIELDS {
            get {
                return ResourceManager.GetString("IMM_TOO_MUCH_FIELDS", resourceCulture);
            }
        }

        internal static string IMM_WRONG_CONFIG {
            get {
                return ResourceManager.GetString("IMM_WRONG_CONFIG", resourceCulture);
            }
        }

        /// <summary>
        /// IMPORT_ASSIGNMENT_ALREADY_EXIST closes the list after every IMM_ key because, at the
        /// third character, 'P' (0x50) is greater than 'M' (0x4D).
        /// </summary>
        internal static string IMPORT_ASSIGNMENT_ALREADY_EXIST {
            get {
                // Like all getters in the class, this one returns whatever GetString yields. No
                // default text is substituted when the lookup finds nothing.
                return ResourceManager.GetString("IMPORT_ASSIGNMENT_ALREADY_EXIST", resourceCulture);
            }
        }
    }
}
