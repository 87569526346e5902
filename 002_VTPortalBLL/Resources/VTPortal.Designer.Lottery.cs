/*
 * Exposes localized text entries as static read-only string properties on the internal partial
 * class VTPortal, so calling code gets a typed member instead of a raw key. Each getter passes a
 * literal key, identical to its own property name, along with the class-wide resourceCulture to
 * ResourceManager.GetString and returns whatever comes back, unchanged. Nothing is cached or
 * stored here, so every read performs a fresh lookup. The properties share only those two members
 * and need no call order among themselves. They are internal, so any code in the same assembly can
 * read them.
 */
namespace Resources {
    internal partial class VTPortal {
        
        /// <summary>
        /// The entry is found by the key string "LOTTERY_CHARITY_FINISH_HEADER", not by the
        /// property name. Renaming this property leaves the lookup unchanged. Editing the literal
        /// points the getter at a different entry, and the compiler cannot catch a mismatch, so a
        /// wrong key only shows up at run time.
        /// </summary>
        internal static string LOTTERY_CHARITY_FINISH_HEADER {
            get {
                // resourceCulture is read on every call rather than captured once. Changing it
                // later changes the text that every property in this class returns from then on.
                // The standard ResourceManager falls back through parent cultures to the neutral
                // resources when a culture has no entry for the key.
                return ResourceManager.GetString("LOTTERY_CHARITY_FINISH_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of four weekday entries here, along with LOTTERY_THURSDAY, LOTTERY_TUESDAY
        /// and LOTTERY_WEDNESDAY. They are spread apart because members follow ordinal key order,
        /// not calendar order. Each is a separate lookup, so translating one does not affect the
        /// others.
        /// </summary>
        internal static string LOTTERY_SUNDAY {
            get {
                return ResourceManager.GetString("LOTTERY_SUNDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal keys, from LOTTERY_TERMINALCHANGED to LOTTERY_TERMINALWILLBEDELETED, mirror
        /// the trainee keys further down. Both sets have CHANGED, DATEEARLIERTHANUNIT,
        /// DATEOVERLAPSCLOSEDPERIOD, the plural, ASSIGMENTDATEINVALID, ASSIGMENTMISSING and
        /// WILLBEDELETED. A new suffix added to one set has no counterpart in the other unless it
        /// is added there too.
        /// </summary>
        internal static string LOTTERY_TERMINALCHANGED {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALCHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text stored under "LOTTERY_TERMINALDATEEARLIERTHANUNIT". The value comes
        /// straight from GetString, so if the entry is absent from both the chosen culture and the
        /// neutral resources, the property yields null. The empty string is not substituted.
        /// </summary>
        internal static string LOTTERY_TERMINALDATEEARLIERTHANUNIT {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALDATEEARLIERTHANUNIT", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TERMINALDATEOVERLAPSCLOSEDPERIOD {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALDATEOVERLAPSCLOSEDPERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        /// LOTTERY_TERMINALINVALIDVALUE and LOTTERY_TERMINALMUSTBIGGERTHANZERO have no trainee
        /// counterparts in this file. Code that handles terminals and trainees with shared message
        /// logic cannot simply swap the prefix for these two keys.
        /// </summary>
        internal static string LOTTERY_TERMINALINVALIDVALUE {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALINVALIDVALUE", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TERMINALMUSTBIGGERTHANZERO {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALMUSTBIGGERTHANZERO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural key "LOTTERY_TERMINALS" is a separate entry from every singular
        /// LOTTERY_TERMINAL key. Changing its text leaves the singular messages untouched.
        /// </summary>
        internal static string LOTTERY_TERMINALS {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal must match the resource entry character for character, including its
        /// spelling and case. If the entry were renamed to another form, this getter would no
        /// longer find it.
        /// </summary>
        internal static string LOTTERY_TERMINALSASSIGMENTDATEINVALID {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALSASSIGMENTDATEINVALID", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TERMINALSASSIGMENTMISSING {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALSASSIGMENTMISSING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every read calls GetString again. Code that shows this text for many rows can read the
        /// property once into a local variable rather than look it up on each row.
        /// </summary>
        internal static string LOTTERY_TERMINALWILLBEDELETED {
            get {
                return ResourceManager.GetString("LOTTERY_TERMINALWILLBEDELETED", resourceCulture);
            }
        }
        
        internal static string LOTTERY_THURSDAY {
            get {
                return ResourceManager.GetString("LOTTERY_THURSDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts the trainee counterpart set, which runs through
        /// LOTTERY_TRAINEEWILLBEDELETED. Its keys follow the terminal set suffix for suffix, apart
        /// from the two terminal-only validation keys noted above.
        /// </summary>
        internal static string LOTTERY_TRAINEECHANGED {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEECHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up "LOTTERY_TRAINEEDATEEARLIERTHANUNIT" under resourceCulture. Because the key is
        /// a string literal, a search for the property name in code finds its callers, and a search
        /// for the literal finds this lookup and the resource entry itself.
        /// </summary>
        internal static string LOTTERY_TRAINEEDATEEARLIERTHANUNIT {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEEDATEEARLIERTHANUNIT", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TRAINEEDATEOVERLAPSCLOSEDPERIOD {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEEDATEOVERLAPSCLOSEDPERIOD", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TRAINEES {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like its terminal counterpart, this key keeps the ASSIGMENT spelling. It must stay
        /// identical to the entry name, or the lookup returns null.
        /// </summary>
        internal static string LOTTERY_TRAINEESASSIGMENTDATEINVALID {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEESASSIGMENTDATEINVALID", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TRAINEESASSIGMENTMISSING {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEESASSIGMENTMISSING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the entry for "LOTTERY_TRAINEEWILLBEDELETED". Any placeholders inside the stored
        /// text are returned as is, because the getter applies no formatting.
        /// </summary>
        internal static string LOTTERY_TRAINEEWILLBEDELETED {
            get {
                return ResourceManager.GetString("LOTTERY_TRAINEEWILLBEDELETED", resourceCulture);
            }
        }
        
        internal static string LOTTERY_TUESDAY {
            get {
                return ResourceManager.GetString("LOTTERY_TUESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// LOTTERY_UNITCODE and LOTTERY_UNITNAME are separate entries, each fetched with its own
        /// GetString call. Changing one does not change the other.
        /// </summary>
        internal static string LOTTERY_UNITCODE {
            get {
                return ResourceManager.GetString("LOTTERY_UNITCODE", resourceCulture);
            }
        }
        
        internal static string LOTTERY_UNITNAME {
            get {
                return ResourceManager.GetString("LOTTERY_UNITNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text stored under "LOTTERY_UPLOADPERIOD". This is the last LOTTERY-prefixed
        /// key before the WEDNESDAY weekday entry.
        /// </summary>
        internal static string LOTTERY_UPLOADPERIOD {
            get {
                return ResourceManager.GetString("LOTTERY_UPLOADPERIOD", resourceCulture);
            }
        }
        
        internal static string LOTTERY_WEDNESDAY {
            get {
                return ResourceManager.GetString("LOTTERY_WEDNESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on, keys without the LOTTERY prefix follow. They stay in ordinal order:
        /// "MANAGER" sorts after every "LOTTERY_" key because 'M' comes after 'L'.
        /// </summary>
        internal static string MANAGER {
            get {
                return ResourceManager.GetString("MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        /// MASTERTIME_BEGIN and MASTERTIME_END sort ahead of MASTER_EDGE_TIME. Under ordinal
        /// comparison the character 'T' (0x54) comes before '_' (0x5F), so a new key should be
        /// placed the same way to keep the ordering.
        /// </summary>
        internal static string MASTERTIME_BEGIN {
            get {
                return ResourceManager.GetString("MASTERTIME_BEGIN", resourceCulture);
            }
        }
        
        internal static string MASTERTIME_END {
            get {
                return ResourceManager.GetString("MASTERTIME_END", resourceCulture);
            }
        }
        
        internal static string MASTER_EDGE_TIME {
            get {
                return ResourceManager.GetString("MASTER_EDGE_TIME", resourceCulture);
            }
        }
        
        internal static string MEANING {
            get {
                return ResourceManager.GetString("MEANING", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_BODY and MESSAGE_SUBJECT, further down, are separate lookups. Editing one entry
        /// leaves the other unchanged.
        /// </summary>
        internal static string MESSAGE_BODY {
            get {
                return ResourceManager.GetString("MESSAGE_BODY", resourceCulture);
            }
        }
        
        internal static string MESSAGE_BTN_SEND {
            get {
                return ResourceManager.GetString("MESSAGE_BTN_SEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins nine MESSAGE_HISTORY_ keys: three EMAIL_ entries, MESSAGE_TYPE, SCHEDULED,
        /// and four SEND_ entries. All go through the same GetString call with the same culture, so
        /// they switch language together whenever resourceCulture changes.
        /// </summary>
        internal static string MESSAGE_HISTORY_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_EMAIL_MESSAGE {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_EMAIL_MESSAGE", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_EMAIL_SUBJECT {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_EMAIL_SUBJECT", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_MESSAGE_TYPE {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_MESSAGE_TYPE", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_SCHEDULED {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_SCHEDULED", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_HISTORY_SEND_DATE and MESSAGE_HISTORY_SEND_TIME are distinct keys, so their
        /// texts can be translated independently of each other.
        /// </summary>
        internal static string MESSAGE_HISTORY_SEND_DATE {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_SEND_DATE", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_SEND_TIME {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_SEND_TIME", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_SEND_TYPE {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_SEND_TYPE", resourceCulture);
            }
        }
        
        internal static string MESSAGE_HISTORY_SEND_USER_ID {
            get {
                return ResourceManager.GetString("MESSAGE_HISTORY_SEND_USER_ID", resourceCulture);
            }
        }
        
        internal static string MESSAGE_MAIL_ADDRESS {
            get {
                return ResourceManager.GetString("MESSAGE_MAIL_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_MAIL_AND_SMS_SENT, MESSAGE_MAIL_SENT_NO_PHONE and MESSAGE_SMS_SENT_NO_MAIL are
        /// three independent entries. Choosing which one to show happens outside this class, since
        /// each getter only returns its own text.
        /// </summary>
        internal static string MESSAGE_MAIL_AND_SMS_SENT {
            get {
                return ResourceManager.GetString("MESSAGE_MAIL_AND_SMS_SENT", resourceCulture);
            }
        }
        
        internal static string MESSAGE_MAIL_SENT_NO_PHONE {
            get {
                return ResourceManager.GetString("MESSAGE_MAIL_SENT_NO_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_NO_ADDRESS and MESSAGE_NO_DATA are fetched separately under their own keys. A
        /// missing entry for one does not affect the other.
        /// </summary>
        internal static string MESSAGE_NO_ADDRESS {
            get {
                return ResourceManager.GetString("MESSAGE_NO_ADDRESS", resourceCulture);
            }
        }
        
        internal static string MESSAGE_NO_DATA {
            get {
                return ResourceManager.GetString("MESSAGE_NO_DATA", resourceCulture);
            }
        }
        
        internal static string MESSAGE_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("MESSAGE_PHONE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal "MESSAGE_RECEIPENTS" is matched exactly as written against the resource
        /// entry name. Changing it in one place but not the other makes the lookup fail.
        /// </summary>
        internal static string MESSAGE_RECEIPENTS {
            get {
                return ResourceManager.GetString("MESSAGE_RECEIPENTS", resourceCulture);
            }
        }
        
        internal static string MESSAGE_SEND {
            get {
                return ResourceManager.GetString("MESSAGE_SEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// MESSAGE_SEND_BY_MAIL and MESSAGE_SEND_BY_SMS sort after MESSAGE_SEND, because a shorter
        /// key that is a prefix of a longer one comes first in ordinal order.
        /// </summary>
        internal static string MESSAGE_SEND_BY_MAIL {
            get {
                return ResourceManager.GetString("MESSAGE_SEND_BY_MAIL", resourceCulture);
            }
        }
        
        internal static string MESSAGE_SEND_BY_SMS {
            get {
                return ResourceManager.GetString("MESSAGE_SEND_BY_SMS", resourceCulture);
            }
        }
        
        internal static string MESSAGE_SENT {
            get {
                return ResourceManager.GetString("MESSAGE_SENT", resourceCulture);
            }
        }
        
        internal static string MESSAGE_SMS_SENT_NO_MAIL {
            get {
                return ResourceManager.GetString("MESSAGE_SMS_SENT_NO_MAIL", resourceCulture);
            }
        }
        
        internal static string MESSAGE_SUBJECT {
            get {
                return ResourceManager.GetString("MESSAGE_SUBJECT", resourceCulture);
            }
        }
        
        internal static string MIND {
            get {
                return ResourceManager.GetString("MIND", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four MODULE_ADMIN_LBL_ keys follow. MOD_DATE sorts after all of them because 'U' (0x55)
        /// comes before '_' (0x5F).
        /// </summary>
        internal static string MODULE_ADMIN_LBL_DESCRIPTION {
            get {
                return ResourceManager.GetString("MODULE_ADMIN_LBL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string MODULE_ADMIN_LBL_ID {
            get {
                return ResourceManager.GetString("MODULE_ADMIN_LBL_ID", resourceCulture);
            }
        }
        
        internal static string MODULE_ADMIN_LBL_MODULE_TITLE {
            get {
                return ResourceManager.GetString("MODULE_ADMIN_LBL_MODULE_TITLE", resourceCulture);
            }
        }
        
        internal static string MODULE_ADMIN_LBL_SELECTED_MODULE {
            get {
                return ResourceManager.GetString("MODULE_ADMIN_LBL_SELECTED_MODULE", resourceCulture);
            }
        }
        
        internal static string MOD_DATE {
            get {
                return ResourceManager.GetString("MOD_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under "MONTHLY_ATTENDANCE_SAVE_CONCURRENCE_ERROR". As with every member
        /// here, the getter only reads text and does not detect or raise any error itself.
        /// </summary>
        internal static string MONTHLY_ATTENDANCE_SAVE_CONCURRENCE_ERROR {
            get {
                return ResourceManager.GetString("MONTHLY_ATTENDANCE_SAVE_CONCURRENCE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the key "MT_2013" exactly as written. The number inside the name is part of the
        /// key and is passed through unchanged.
        /// </summary>
        internal static string MT_2013 {
            get {
                return ResourceManager.GetString("MT_2013", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns GetString for the key "MU" under resourceCulture. Like every other member, it
        /// does nothing beyond this lookup.
        /// </summary>
        internal static string MU {
            get {
                return ResourceManager.GetString("MU", resourceCulture);
            }
        }
        
        internal static string MUNKASZAM {
            get {
                return ResourceManager.GetString("MUNKASZAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// MUNKAVISZONY_ALLAPOT_KILEPETT and MUNKAVISZONY_ALLAPOT_MUNKAVISZONYBAN_VAN are paired
        /// keys with a shared prefix. Each is still a separate lookup, so both entries need to
        /// exist in the resources.
        /// </summary>
        internal static string MUNKAVISZONY_ALLAPOT_KILEPETT {
            get {
                return ResourceManager.GetString("MUNKAVISZONY_ALLAPOT_KILEPETT", resourceCulture);
            }
        }
        
        internal static string MUNKAVISZONY_ALLAPOT_MUNKAVISZONYBAN_VAN {
            get {
                return ResourceManager.GetString("MUNKAVISZONY_ALLAPOT_MUNKAVISZONYBAN_VAN", resourceCulture);
            }
        }
        
        internal static string MUSZAKPOTLEK {
            get {
                return ResourceManager.GetString("MUSZAKPOTLEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// NO and NONE are distinct keys. NO sorts first because it is a prefix of NONE.
        /// </summary>
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        internal static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// NOTATION_ICON and the NOT_ keys all come before NO_DATA_FOUND_FOR_PARAMETERS and
        /// NO_PERMISSION, because 'T' sorts before '_' in ordinal order.
        /// </summary>
        internal static string NOTATION_ICON {
            get {
                return ResourceManager.GetString("NOTATION_ICON", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts eight NOT_ keys, ending with NOT_USED. Each one is returned independently,
        /// so a status label that has no entry in the current culture falls back to the neutral
        /// text or to null on its own, without affecting the others.
        /// </summary>
        internal static string NOT_APPROVABLE_DAYS {
            get {
                return ResourceManager.GetString("NOT_APPROVABLE_DAYS", resourceCulture);
            }
        }
        
        internal static string NOT_APPROVED {
            get {
                return ResourceManager.GetString("NOT_APPROVED", resourceCulture);
            }
        }
        
        internal static string NOT_DOWNLOADED {
            get {
                return ResourceManager.GetString("NOT_DOWNLOADED", resourceCulture);
            }
        }
        
        internal static string NOT_FILLED {
            get {
                return ResourceManager.GetString("NOT_FILLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal "NOT_PLANED" must match its entry name exactly. PLANED further down is a
        /// separate key with its own lookup.
        /// </summary>
        internal static string NOT_PLANED {
            get {
                return ResourceManager.GetString("NOT_PLANED", resourceCulture);
            }
        }
        
        internal static string NOT_SIGNED {
            get {
                return ResourceManager.GetString("NOT_SIGNED", resourceCulture);
            }
        }
        
        internal static string NOT_TAKEN {
            get {
                return ResourceManager.GetString("NOT_TAKEN", resourceCulture);
            }
        }
        
        internal static string NOT_USED {
            get {
                return ResourceManager.GetString("NOT_USED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under "NO_DATA_FOUND_FOR_PARAMETERS". The getter takes no arguments, so
        /// any parameter values a caller wants to show must be combined with this text by the
        /// caller.
        /// </summary>
        internal static string NO_DATA_FOUND_FOR_PARAMETERS {
            get {
                return ResourceManager.GetString("NO_DATA_FOUND_FOR_PARAMETERS", resourceCulture);
            }
        }
        
        internal static string NO_PERMISSION {
            get {
                return ResourceManager.GetString("NO_PERMISSION", resourceCulture);
            }
        }
        
        internal static string OLD_MT {
            get {
                return ResourceManager.GetString("OLD_MT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up "ONLY_ONE_YEAR_CAN_RECORDED" with resourceCulture. The getter returns the text
        /// only, so the check the message describes is not enforced here.
        /// </summary>
        internal static string ONLY_ONE_YEAR_CAN_RECORDED {
            get {
                return ResourceManager.GetString("ONLY_ONE_YEAR_CAN_RECORDED", resourceCulture);
            }
        }
        
        internal static string OPENACCOUNTING_OPEN_WEEK {
            get {
                return ResourceManager.GetString("OPENACCOUNTING_OPEN_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// OPENING_PLANS and OPENING_PLANS_CONFIRM are independent entries. The longer key sorts
        /// after the shorter one because the shorter key is its prefix.
        /// </summary>
        internal static string OPENING_PLANS {
            get {
                return ResourceManager.GetString("OPENING_PLANS", resourceCulture);
            }
        }
        
        internal static string OPENING_PLANS_CONFIRM {
            get {
                return ResourceManager.GetString("OPENING_PLANS_CONFIRM", resourceCulture);
            }
        }
        
        internal static string OTHER_ERROR {
            get {
                return ResourceManager.GetString("OTHER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// This begins twenty-two OTOSBONTASCONTROL_LBL_ keys, ending with
        /// OTOSBONTASCONTROL_LBL_UTK_KOD. They share the prefix but nothing else. Each getter makes
        /// its own lookup, and adding one means adding a matching resource entry under the
        /// identical key.
        /// </summary>
        internal static string OTOSBONTASCONTROL_LBL_ADOTT_NAPIG_KILEPETTEK {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_ADOTT_NAPIG_KILEPETTEK", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_ALLOMANY {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_ALLOMANY", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_APPROVAL {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// OTOSBONTASCONTROL_LBL_DATUMIG sorts before OTOSBONTASCONTROL_LBL_DATUMTOL only because
        /// 'I' comes before 'T' in ordinal order. Their position says nothing about how they are
        /// used.
        /// </summary>
        internal static string OTOSBONTASCONTROL_LBL_DATUMIG {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_DATUMIG", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_DATUMTOL {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_DATUMTOL", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_EV {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_EV", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_FILL {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_FILL", resourceCulture);
            }
        }
        
        /// <summary>
        /// OTOSBONTASCONTROL_LBL_KOLTSEGHELY and its _SHORT variant are two separate entries.
        /// Shortening the longer text does not update the short one, and the other way round.
        /// </summary>
        internal static string OTOSBONTASCONTROL_LBL_KOLTSEGHELY {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_KOLTSEGHELY", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_KOLTSEGHELY_SHORT {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_KOLTSEGHELY_SHORT", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_KORREKCIO {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_KORREKCIO", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_LETOLTETLEN_DOKUMENTUM {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_LETOLTETLEN_DOKUMENTUM", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_MUNKAKOR {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_MUNKAKOR", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_MUNKAVISZONY_ALLAPOTA {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_MUNKAVISZONY_ALLAPOTA", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_SIGNED {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_SIGNED", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_SZABADSAG {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_SZABADSAG", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_SZEMELYRE_KERES", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_SZERVEZETIEGYSEG", resourceCulture);
            }
        }
        
        /// <summary>
        /// OTOSBONTASCONTROL_LBL_TARGYHONAPIG and OTOSBONTASCONTROL_LBL_TARGYHONAPTOL are paired
        /// keys. Each resolves independently under the same culture.
        /// </summary>
        internal static string OTOSBONTASCONTROL_LBL_TARGYHONAPIG {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_TARGYHONAPIG", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_TARGYHONAPTOL {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_TARGYHONAPTOL", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_TAVOLLET_JELLEGE {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_TAVOLLET_JELLEGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under "OTOSBONTASCONTROL_LBL_USERGROUP". The PERMISSION_LBL_USERGROUPS
        /// keys further down are separate entries with their own texts.
        /// </summary>
        internal static string OTOSBONTASCONTROL_LBL_USERGROUP {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_USERGROUP", resourceCulture);
            }
        }
        
        internal static string OTOSBONTASCONTROL_LBL_UTK_KOD {
            get {
                return ResourceManager.GetString("OTOSBONTASCONTROL_LBL_UTK_KOD", resourceCulture);
            }
        }
        
        internal static string OUT {
            get {
                return ResourceManager.GetString("OUT", resourceCulture);
            }
        }
        
        internal static string OVERTIME {
            get {
                return ResourceManager.GetString("OVERTIME", resourceCulture);
            }
        }
        
        internal static string OVERWRITE {
            get {
                return ResourceManager.GetString("OVERWRITE", resourceCulture);
            }
        }
        
        /// <summary>
        /// PARAMETER1 and PARAMETER2 are plain lookups keyed by their own names. Nothing in the
        /// getters ties them to any particular parameter value.
        /// </summary>
        internal static string PARAMETER1 {
            get {
                return ResourceManager.GetString("PARAMETER1", resourceCulture);
            }
        }
        
        internal static string PARAMETER2 {
            get {
                return ResourceManager.GetString("PARAMETER2", resourceCulture);
            }
        }
        
        internal static string PARAMETERS_LBL_SEND_TO {
            get {
                return ResourceManager.GetString("PARAMETERS_LBL_SEND_TO", resourceCulture);
            }
        }
        
        internal static string PARAMETER_BTN_CLEAR_CACHE {
            get {
                return ResourceManager.GetString("PARAMETER_BTN_CLEAR_CACHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Five PASSWORD_CHANGE_ keys follow. PASSWORD_CHANGE_CONFIRMNEWPASSWORD sorts before the
        /// LBL_ entries because 'C' comes before 'L'.
        /// </summary>
        internal static string PASSWORD_CHANGE_CONFIRMNEWPASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_CONFIRMNEWPASSWORD", resourceCulture);
            }
        }
        
        internal static string PASSWORD_CHANGE_LBL_CURRENTPASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_LBL_CURRENTPASSWORD", resourceCulture);
            }
        }
        
        internal static string PASSWORD_CHANGE_LBL_TITLE {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_LBL_TITLE", resourceCulture);
            }
        }
        
        internal static string PASSWORD_CHANGE_LBL_USERNAME {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_LBL_USERNAME", resourceCulture);
            }
        }
        
        internal static string PASSWORD_CHANGE_NEWPASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_NEWPASSWORD", resourceCulture);
            }
        }
        
        internal static string PASSWORD_MAIL_ADDRESS_MISSING {
            get {
                return ResourceManager.GetString("PASSWORD_MAIL_ADDRESS_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        /// PASSWORD_NOT_SENDED and PASSWORD_SENDED are separate entries. The caller picks which one
        /// to show, since the getters carry no outcome logic.
        /// </summary>
        internal static string PASSWORD_NOT_SENDED {
            get {
                return ResourceManager.GetString("PASSWORD_NOT_SENDED", resourceCulture);
            }
        }
        
        internal static string PASSWORD_SENDED {
            get {
                return ResourceManager.GetString("PASSWORD_SENDED", resourceCulture);
            }
        }
        
        internal static string PASSWORD_USER_NOT_EXIST {
            get {
                return ResourceManager.GetString("PASSWORD_USER_NOT_EXIST", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_BTN_REFRESH {
            get {
                return ResourceManager.GetString("PAYSLIP_BTN_REFRESH", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_DATA_FOLDER_NOT_ACCESSIBLE {
            get {
                return ResourceManager.GetString("PAYSLIP_DATA_FOLDER_NOT_ACCESSIBLE", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_DOWNLOAD_HEADER {
            get {
                return ResourceManager.GetString("PAYSLIP_DOWNLOAD_HEADER", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_PASSWORD_ERROR {
            get {
                return ResourceManager.GetString("PAYSLIP_PASSWORD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// PAYSLIP_PASSWORD_MANDATORY and PAYSLIP_PWD_MUST_PROVIDE are different keys with separate
        /// lookups. Updating the text of one does not change the other.
        /// </summary>
        internal static string PAYSLIP_PASSWORD_MANDATORY {
            get {
                return ResourceManager.GetString("PAYSLIP_PASSWORD_MANDATORY", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_PWD_MUST_PROVIDE {
            get {
                return ResourceManager.GetString("PAYSLIP_PWD_MUST_PROVIDE", resourceCulture);
            }
        }
        
        internal static string PAYSLIP_UNKNOWN_FILENAME {
            get {
                return ResourceManager.GetString("PAYSLIP_UNKNOWN_FILENAME", resourceCulture);
            }
        }
        
        internal static string PERIOD {
            get {
                return ResourceManager.GetString("PERIOD", resourceCulture);
            }
        }
        
        internal static string PERIOD_TYPE {
            get {
                return ResourceManager.GetString("PERIOD_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three PERMISSION_ADMIN_ keys and three PERMISSION_LBL_USERGROUPS keys follow. All six
        /// use the same culture, so they switch language together.
        /// </summary>
        internal static string PERMISSION_ADMIN_ADDED_MODULES {
            get {
                return ResourceManager.GetString("PERMISSION_ADMIN_ADDED_MODULES", resourceCulture);
            }
        }
        
        internal static string PERMISSION_ADMIN_MODULES {
            get {
                return ResourceManager.GetString("PERMISSION_ADMIN_MODULES", resourceCulture);
            }
        }
        
        internal static string PERMISSION_ADMIN_PERMISSION_TITLE {
            get {
                return ResourceManager.GetString("PERMISSION_ADMIN_PERMISSION_TITLE", resourceCulture);
            }
        }
        
        internal static string PERMISSION_LBL_USERGROUPS_DETAILS {
            get {
                return ResourceManager.GetString("PERMISSION_LBL_USERGROUPS_DETAILS", resourceCulture);
            }
        }
        
        internal static string PERMISSION_LBL_USERGROUPS_LBL_GROUPDETAILS {
            get {
                return ResourceManager.GetString("PERMISSION_LBL_USERGROUPS_LBL_GROUPDETAILS", resourceCulture);
            }
        }
        
        internal static string PERMISSION_LBL_USERGROUPS_LBL_GROUPTEXT {
            get {
                return ResourceManager.GetString("PERMISSION_LBL_USERGROUPS_LBL_GROUPTEXT", resourceCulture);
            }
        }
        
        internal static string PERSON_DATE_OF_BIRTH {
            get {
                return ResourceManager.GetString("PERSON_DATE_OF_BIRTH", resourceCulture);
            }
        }
        
        internal static string PERSON_ERROR_DELETE {
            get {
                return ResourceManager.GetString("PERSON_ERROR_DELETE", resourceCulture);
            }
        }
        
        internal static string PERSON_HEADER_EDIT {
            get {
                return ResourceManager.GetString("PERSON_HEADER_EDIT", resourceCulture);
            }
        }
        
        internal static string PERSON_HEADER_NEW {
            get {
                return ResourceManager.GetString("PERSON_HEADER_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under "PERSON_TAJ_ALREADY_EXIST". The getter only supplies the message
        /// and performs no duplicate check.
        /// </summary>
        internal static string PERSON_TAJ_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("PERSON_TAJ_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// PER_MONTH, PER_TWO_WEEK and PER_WEEK sort after every PERSON_ key because 'S' comes
        /// before '_'. Among themselves, "M" comes before "T", which comes before "W".
        /// </summary>
        internal static string PER_MONTH {
            get {
                return ResourceManager.GetString("PER_MONTH", resourceCulture);
            }
        }
        
        internal static string PER_TWO_WEEK {
            get {
                return ResourceManager.GetString("PER_TWO_WEEK", resourceCulture);
            }
        }
        
        internal static string PER_WEEK {
            get {
                return ResourceManager.GetString("PER_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns GetString for the key "PF". As with PI below, the getter is a plain lookup by
        /// its own name.
        /// </summary>
        internal static string PF {
            get {
                return ResourceManager.GetString("PF", resourceCulture);
            }
        }
        
        internal static string PI {
            get {
                return ResourceManager.GetString("PI", resourceCulture);
            }
        }
        
        internal static string PLAN {
            get {
                return ResourceManager.GetString("PLAN", resourceCulture);
            }
        }
        
        internal static string PLANED {
            get {
                return ResourceManager.GetString("PLANED", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_SHOP {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_SHOP", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_SHOP_CODE {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_SHOP_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This starts seven PLANNED_HOURS_SALES_STATUS keys: the base entry and six suffixed ones.
        /// Each status text is fetched separately, so every suffix needs its own resource entry.
        /// </summary>
        internal static string PLANNED_HOURS_SALES_STATUS {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_ASSIGNED_TO_SHOP {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_ASSIGNED_TO_SHOP", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_ERROR {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_ERROR", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_REFCLOSED {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_REFCLOSED", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_REFOPEN {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_REFOPEN", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_SHOP_CLOSED {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_SHOP_CLOSED", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_STATUS_UNLOAD {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_STATUS_UNLOAD", resourceCulture);
            }
        }
        
        internal static string PLANNED_HOURS_SALES_YEARMONTH {
            get {
                return ResourceManager.GetString("PLANNED_HOURS_SALES_YEARMONTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PLANNER_ keys come before PLAN_KODOLO_J_COPY and the other PLAN_ keys because 'N'
        /// (0x4E) sorts before '_' (0x5F).
        /// </summary>
        internal static string PLANNER_ALREADY_RED {
            get {
                return ResourceManager.GetString("PLANNER_ALREADY_RED", resourceCulture);
            }
        }
        
        internal static string PLANNER_ERR_OCCURED {
            get {
                return ResourceManager.GetString("PLANNER_ERR_OCCURED", resourceCulture);
            }
        }
        
        internal static string PLANNER_OPN_EXISTS {
            get {
                return ResourceManager.GetString("PLANNER_OPN_EXISTS", resourceCulture);
            }
        }
        
        internal static string PLANNER_REST_DAY {
            get {
                return ResourceManager.GetString("PLANNER_REST_DAY", resourceCulture);
            }
        }
        
        internal static string PLANNER_SUC_READ {
            get {
                return ResourceManager.GetString("PLANNER_SUC_READ", resourceCulture);
            }
        }
        
        internal static string PLANNER_UPLOAD_SUC {
            get {
                return ResourceManager.GetString("PLANNER_UPLOAD_SUC", resourceCulture);
            }
        }
        
        internal static string PLAN_KODOLO_J_COPY {
            get {
                return ResourceManager.GetString("PLAN_KODOLO_J_COPY", resourceCulture);
            }
        }
        
        internal static string PLAN_RULE {
            get {
                return ResourceManager.GetString("PLAN_RULE", resourceCulture);
            }
        }
        
        /// <summary>
        /// PLAN_VALUE_COMPENSATE_HOUR, PLAN_VALUE_DAY_TYPE and PLAN_VALUE_TYPE are three distinct
        /// lookups. The shared prefix does not make them depend on one another.
        /// </summary>
        internal static string PLAN_VALUE_COMPENSATE_HOUR {
            get {
                return ResourceManager.GetString("PLAN_VALUE_COMPENSATE_HOUR", resourceCulture);
            }
        }
        
        internal static string PLAN_VALUE_DAY_TYPE {
            get {
                return ResourceManager.GetString("PLAN_VALUE_DAY_TYPE", resourceCulture);
            }
        }
        
        internal static string PLAN_VALUE_TYPE {
            get {
                return ResourceManager.GetString("PLAN_VALUE_TYPE", resourceCulture);
            }
        }
        
        internal static string PLUS_MINUS {
            get {
                return ResourceManager.GetString("PLUS_MINUS", resourceCulture);
            }
        }
        
        internal static string POWER_HOUR {
            get {
                return ResourceManager.GetString("POWER_HOUR", resourceCulture);
            }
        }
        
        internal static string PREVIOUS_TEMPLATE {
            get {
                return ResourceManager.GetString("PREVIOUS_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// PRINT_HTML_HOURS, PRINT_HTML_HOURS_WORKED and PRINT_HTML_HOURS_WORKED_WEEK each get
        /// their own entry. Each longer key sorts after the shorter key that is its prefix.
        /// </summary>
        internal static string PRINT_HTML_HOURS {
            get {
                return ResourceManager.GetString("PRINT_HTML_HOURS", resourceCulture);
            }
        }
        
        internal static string PRINT_HTML_HOURS_WORKED {
            get {
                return ResourceManager.GetString("PRINT_HTML_HOURS_WORKED", resourceCulture);
            }
        }
        
        internal static string PRINT_HTML_HOURS_WORKED_WEEK {
            get {
                return ResourceManager.GetString("PRINT_HTML_HOURS_WORKED_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three REVISED_ keys return their stored texts unchanged, like every other getter
        /// here.
        /// </summary>
        internal static string REVISED_DAILY_SALES {
            get {
                return ResourceManager.GetString("REVISED_DAILY_SALES", resourceCulture);
            }
        }
        
        internal static string REVISED_HOURS {
            get {
                return ResourceManager.GetString("REVISED_HOURS", resourceCulture);
            }
        }
        
        internal static string REVISED_SALES {
            get {
                return ResourceManager.GetString("REVISED_SALES", resourceCulture);
            }
        }
        
        internal static string SALARY {
            get {
                return ResourceManager.GetString("SALARY", resourceCulture);
            }
        }
        
        internal static string SALES_PLANNER {
            get {
                return ResourceManager.GetString("SALES_PLANNER", resourceCulture);
            }
        }
        
        internal static string SUMMARY {
            get {
                return ResourceManager.GetString("SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        /// TORZSADATOK_LBL_NEV and TORZSADATOK_LBL_TORZSSZAM are separate keys, resolved with the
        /// same resourceCulture as the rest.
        /// </summary>
        internal static string TORZSADATOK_LBL_NEV {
            get {
                return ResourceManager.GetString("TORZSADATOK_LBL_NEV", resourceCulture);
            }
        }
        
        internal static string TORZSADATOK_LBL_TORZSSZAM {
            get {
                return ResourceManager.GetString("TORZSADATOK_LBL_TORZSSZAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under "USER_CONTRACT_DATELINE", the last key in ordinal order here. A
        /// new key that sorts later belongs after this member to keep the ordering.
        /// </summary>
        internal static string USER_CONTRACT_DATELINE {
            get {
                return ResourceManager.GetString("USER_CONTRACT_DATELINE", resourceCulture);
            }
        }
    }
}
