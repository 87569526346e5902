/*
 * Exposes a block of localized attendance, balance, campaign and company-rules labels as static
 * read-only string properties. Each getter passes a literal key, spelled the same as its own
 * property name, to ResourceManager.GetString together with resourceCulture. It returns the
 * looked-up text without storing it, so every read performs a fresh lookup. No call order is
 * required. The only state shared by the getters is the ResourceManager and resourceCulture they
 * all read.
 */
namespace Resources {
    internal partial class VTPortal {
        
        /// <summary>
        /// Every getter has this shape: a literal key matching the property name is passed to
        /// GetString. Renaming the property alone leaves the lookup unchanged. Editing only the
        /// literal makes it search for an entry that may not exist.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_HOURS_SHORT {
            get {
                // The text is fetched on every read and never kept in a field. If resourceCulture
                // changes between two reads, the second read returns text for the new culture.
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_HOURS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// NIGHT_ALLOWANCE_TYPE and its _SHORT partner are separate keys with separate lookups. A
        /// missing short entry does not fall back to the long text; it comes back as null.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_TYPE {
            get {
                // If no culture in the fallback chain holds this key, GetString returns null
                // instead of throwing. Callers that format, concatenate or measure the result must
                // allow for null.
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_TYPE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_NIGHT_ALLOWANCE_TYPE_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback example: the culture in effect is de-AT and only the neutral resources contain
        /// OVERTIME_HOURS. GetString tries de-AT, then de, then the neutral set, and returns the
        /// neutral text.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_HOURS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, GetString uses the calling thread's CurrentUICulture. The
        /// same property can then yield different languages on threads with different UI cultures.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_OVERTIME_TYPE_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// PEREM_BEGIN, PEREM_FINISH and PEREM_HOURS are three independent lookups. Nothing here
        /// links them, so a resource file must contain all three to localize the whole group.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_BEGIN", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_FINISH", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SHORT key is matched as a whole name, like every other key. It is not derived from
        /// PEREM_HOURS, so the two texts can differ freely per culture.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_HOURS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PEREM_HOURS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString returns the entry only if it is stored as a string. An entry with this name
        /// but a non-string value makes the call throw InvalidOperationException instead of
        /// returning text.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PLANNED_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PLANNED_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PLANT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PLANT", resourceCulture);
            }
        }
        
        /// <summary>
        /// PLANT_COPY_BEGIN and PLANT_COPY_END are read separately. A caller showing both makes two
        /// lookups and can get one null and one text if only one entry exists in the chain.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PLANT_COPY_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PLANT_COPY_BEGIN", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PLANT_COPY_END {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PLANT_COPY_END", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unless IgnoreCase is set on the manager, key matching is case-sensitive. The resource
        /// entry must therefore be named in the same capitals as the literal here.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_PLAN_GENERATED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_PLAN_GENERATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are listed alphabetically, which is why REAL_WORK_END comes before
        /// REAL_WORK_START. Their order has no effect on lookup, and a new getter works the same
        /// wherever it is placed.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REAL_WORK_END {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REAL_WORK_END", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REAL_WORK_START {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REAL_WORK_START", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property has no side effect beyond ResourceManager's own loading. The first
        /// read for a culture loads that culture's resource set, and later reads reuse the cached
        /// set.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the property is static, its value depends only on the key and the culture in
        /// effect, never on any instance. All callers in the assembly share it.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_TYPE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REMUNERATION_TYPE_SHORT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_REST_DAYS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_REST_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STANDBY_BEGIN, STANDBY_FINISH and STANDBY_HOURS follow the same begin, finish and hours
        /// pattern as the PEREM keys. Each one falls back through cultures, or returns null, on its
        /// own.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_BEGIN {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_BEGIN", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_FINISH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_FINISH", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STANDBY_TYPE and STANDBY_TYPE_SHORT need their own entries in each localized file. A
        /// culture that supplies only one of them gets the other from a parent culture or the
        /// neutral set.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_TYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_TYPE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_TYPE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STANDBY_TYPE_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has no setter, so the label cannot be replaced at run time through this
        /// class. Changing it means changing the resource entry.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STATUS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STATUS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_STATUS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_STATUS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// If neither the requested cultures nor the neutral resources can be located, GetString
        /// throws MissingManifestResourceException. A packaging error therefore surfaces on the
        /// first read of any getter, this one included.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The base TRANSMITTED label and the five TRANSMITTED_ keys after it are six separate
        /// lookups. No code here maps a status value to one of them; choosing the label is left to
        /// the caller.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_FACT_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_FACT_TRANSMITTED", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_NOT_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_NOT_TRANSMITTED", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_OPUS_CORRECTION {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_OPUS_CORRECTION", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_PLAN_TRANSMITTED {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_PLAN_TRANSMITTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// SI_CORRECTION is matched as an exact key like its neighbours. Sharing the TRANSMITTED_
        /// prefix gives no fallback to the base TRANSMITTED text when this entry is missing.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_SI_CORRECTION {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_TRANSMITTED_SI_CORRECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKING_DIFFERENCE returns only a label. Any difference value shown beside it is
        /// computed elsewhere, not in this getter.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_DIFFERENCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_DIFFERENCE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_DIFFERENCE_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_DIFFERENCE_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKING_HOURS and WORKING_HOURS_SHORT are resolved independently. A culture may localize
        /// the long form while the short form still comes from the neutral resources.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKING_HOURS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKTIME_BREAK and its short partner follow the same pattern: two keys, two lookups, and
        /// no link between them beyond the shared prefix in their names.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK_SHORT {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_BREAK_SHORT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_FRAME {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LBL_WORKTIME_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// LOGS_ITEM_CHANGE and LOGS_ITEM_FIELDS return the resource text exactly as stored. No
        /// formatting is applied here, so filling in any values is up to the caller.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DETAIL_LOGS_ITEM_CHANGE {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LOGS_ITEM_CHANGE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_DETAIL_LOGS_ITEM_FIELDS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DETAIL_LOGS_ITEM_FIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key does not carry the ATTENDANCE_REGISTER_DETAIL prefix. Prefixes are only part of
        /// the key text and play no part in how GetString picks the resource set.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_DISPARATE_PAYROLL_DATA {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_DISPARATE_PAYROLL_DATA", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_LBL_MONTH {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_LBL_MONTH", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_REGISTER_LIST_OF_USERS {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_LIST_OF_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// NO_DATA_ERROR only returns message text; reading it raises nothing. Signalling the error
        /// condition is left to whoever displays the message.
        /// </summary>
        internal static string ATTENDANCE_REGISTER_NO_DATA_ERROR {
            get {
                return ResourceManager.GetString("ATTENDANCE_REGISTER_NO_DATA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// ATTENDANCE_SAVED is read like any other label. A missing entry yields null rather than a
        /// default confirmation, so callers should not assume non-empty text.
        /// </summary>
        internal static string ATTENDANCE_SAVED {
            get {
                return ResourceManager.GetString("ATTENDANCE_SAVED", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_STANDBYTYPE {
            get {
                return ResourceManager.GetString("ATTENDANCE_STANDBYTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ATTENDANCE_TEMPLATE_DETAIL keys go through the same ResourceManager and
        /// resourceCulture as the register labels above. One culture setting therefore governs both
        /// groups.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ABSENCE_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ABSENCE_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ARRIVE_TIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ARRIVE_TIME", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_BENEFIT_ENTITLEMENTS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_BENEFIT_ENTITLEMENTS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_DAILY_HOURS_AMOUNT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_DAILY_HOURS_AMOUNT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_DATE {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_DATE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// ENTITLEMENT_LEGAL_HOLIDAY and ENTITLEMENT_LEGAL_HOLIDAY_ON_WORKING_DAY share a prefix
        /// but are distinct keys. GetString matches the whole name, never a prefix, so one cannot
        /// stand in for the other.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_LEGAL_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_LEGAL_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_LEGAL_HOLIDAY_ON_WORKING_DAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_LEGAL_HOLIDAY_ON_WORKING_DAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_REST_DAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_REST_DAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_WORK {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ENTITLEMENT_WORK", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_LEAVE_TIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_LEAVE_TIME", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_MONTHLY_HOURS_AMOUNT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_MONTHLY_HOURS_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are just characters in its name; nothing here computes with them.
        /// Changing the percentage in a label means editing the resource entry, not this getter.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_NIGHT_BENEFIT_15_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_NIGHT_BENEFIT_15_PERCENT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_ONDUTY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_ONDUTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The listing is alphabetical by character, not by number, so OVERTIME_100_PERCENT appears
        /// before OVERTIME_50_PERCENT. The order has no effect on which text is returned.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_100_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_100_PERCENT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_50_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_50_PERCENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// OVERTIME_OTHER is a plain label key. It is not computed from the two percentage keys
        /// above and does not fall back to them.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_OTHER {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_OVERTIME_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        /// SHIFT_BENEFIT_30_PERCENT, _40_PERCENT and _50_PERCENT are three separate entries. Each
        /// needs its own translation for a culture to localize all three.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_30_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_30_PERCENT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_40_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_40_PERCENT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_50_PERCENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_50_PERCENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// SHIFT_BENEFIT_AFTERNOON and SHIFT_BENEFIT_NIGHT are fixed labels. They take no argument
        /// and do not vary with the time of day or the date.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_AFTERNOON {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_AFTERNOON", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_NIGHT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHIFT_BENEFIT_NIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        /// SHORT_DAY_NAME takes no day argument and returns one string for its key. Any per-day
        /// text must come from that value itself or from the caller.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_SHORT_DAY_NAME {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_SHORT_DAY_NAME", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_STANDBY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_STANDBY", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKED_HOURS and WORKED_HOURS_WO_OVERTIME are distinct keys. The second is not built
        /// from the first, so the two entries must be kept consistent by hand.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_DETAIL_WORKED_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_WORKED_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_DETAIL_WORKED_HOURS_WO_OVERTIME {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_DETAIL_WORKED_HOURS_WO_OVERTIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ATTENDANCE_TEMPLATE_SUMMARY keys start here. Adding a summary label needs only a
        /// matching resource entry and a getter of this same shape.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_ACCOUNTING_PERIOD_BALANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_ACCOUNTING_PERIOD_BALANCE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_CARRIABLE_NEXT_MONTH_AMOUNT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_CARRIABLE_NEXT_MONTH_AMOUNT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_CURRENT_MONTH_AMOUNT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_CURRENT_MONTH_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The HEADER_ keys for ABSENCE_HOLIDAY, CHANCE, HOURS and NAME each resolve alone. A
        /// header row built from them can mix cultures if only some entries are translated.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_HEADER_ABSENCE_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_HEADER_ABSENCE_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_HEADER_CHANCE {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_HEADER_CHANCE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_HEADER_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_HEADER_HOURS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_HEADER_NAME {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_HEADER_NAME", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_HOLIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// LEGAL_HOLIDAY here and the TEMPLATE_DETAIL entitlement keys above are different entries.
        /// Editing one text does not change the other.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_LEGAL_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_LEGAL_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_ONDUTY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_ONDUTY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_OTHER_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_OTHER_HOLIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// OVERTIME_ON_RESTDAYS and OVERTIME_ON_WORKDAYS are matched exactly and independently.
        /// Neither supplies a default when the other's entry is missing.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_ON_RESTDAYS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_ON_RESTDAYS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_ON_WORKDAYS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_ON_WORKDAYS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_OTHER {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_OVERTIME_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        /// PREVIOUS_MONTH_AMOUNT, CURRENT_MONTH_AMOUNT and CARRIABLE_NEXT_MONTH_AMOUNT are only
        /// labels. Any amounts shown with them are produced outside these getters.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_PREVIOUS_MONTH_AMOUNT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_PREVIOUS_MONTH_AMOUNT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_SHIFT_BENEFIT_AFTERNOON {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_SHIFT_BENEFIT_AFTERNOON", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_SHIFT_BENEFIT_NIGHTN_WORKDAYS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_SHIFT_BENEFIT_NIGHTN_WORKDAYS", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_STANDBY {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_STANDBY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORK {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORK", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three WORKED_HOURS_..._PERCENT_SHIFT_BENEFIT keys work like the detail percentage
        /// keys. The numbers are name text only, and each entry is looked up by its full key.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_15_PERCENT_SHIFT_BENEFIT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_15_PERCENT_SHIFT_BENEFIT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_30_PERCENT_SHIFT_BENEFIT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_30_PERCENT_SHIFT_BENEFIT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_40_PERCENT_SHIFT_BENEFIT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_40_PERCENT_SHIFT_BENEFIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKED_HOURS_AFTERNOON, _EVENING and _MORNING are in alphabetical order, not time-of-day
        /// order. Lookup does not depend on this order.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_AFTERNOON {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_AFTERNOON", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_EVENING {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_EVENING", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_MORNING {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKED_HOURS_MORNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// WORKING_HOURS_BY_ASSIGNMENT and WORKING_HOURS_BY_LAW are separate keys returning fixed
        /// label text. No hour value is calculated here.
        /// </summary>
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKING_HOURS_BY_ASSIGNMENT {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKING_HOURS_BY_ASSIGNMENT", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_TEMPLATE_SUMMARY_WORKING_HOURS_BY_LAW {
            get {
                return ResourceManager.GetString("ATTENDANCE_TEMPLATE_SUMMARY_WORKING_HOURS_BY_LAW", resourceCulture);
            }
        }
        
        /// <summary>
        /// UNIT_PERMISSION_MISSING only returns message text. It performs no permission check and
        /// has no effect on access.
        /// </summary>
        internal static string ATTENDANCE_UNIT_PERMISSION_MISSING {
            get {
                return ResourceManager.GetString("ATTENDANCE_UNIT_PERMISSION_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are internal, so only code in this assembly can read them. Other
        /// assemblies need their own access path to these texts.
        /// </summary>
        internal static string ATTENDANCE_USER_PRINT_LIST_TITLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_USER_PRINT_LIST_TITLE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_USE_LBL_DAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_LBL_DAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_USE_LBL_PLANED_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_LBL_PLANED_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_USE_LBL_PLANED_REMAINS {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_LBL_PLANED_REMAINS", resourceCulture);
            }
        }
        
        /// <summary>
        /// OPUS_HOLIDAY, OPUS_HOLIDAY_USABLE and OPUS_HOLIDAY_USED are three exact keys. None falls
        /// back to another when its entry is absent.
        /// </summary>
        internal static string ATTENDANCE_USE_OPUS_HOLIDAY {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_OPUS_HOLIDAY", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_USE_OPUS_HOLIDAY_USABLE {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_OPUS_HOLIDAY_USABLE", resourceCulture);
            }
        }
        
        internal static string ATTENDANCE_USE_OPUS_HOLIDAY_USED {
            get {
                return ResourceManager.GetString("ATTENDANCE_USE_OPUS_HOLIDAY_USED", resourceCulture);
            }
        }
        
        /// <summary>
        /// AUT_MUSZAK_FELISM has no ATTENDANCE prefix, yet it is read through the same manager and
        /// culture. Key prefixes do not select a different resource set.
        /// </summary>
        internal static string AUT_MUSZAK_FELISM {
            get {
                return ResourceManager.GetString("AUT_MUSZAK_FELISM", resourceCulture);
            }
        }
        
        internal static string AVAILABLE_HOURS {
            get {
                return ResourceManager.GetString("AVAILABLE_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        /// BALANCE, BALANCE_AT_END_OF_PERIOD and BALANCE_FOR_THE_PERIOD match only as whole names.
        /// A lookup for one never returns text stored under another.
        /// </summary>
        internal static string BALANCE {
            get {
                return ResourceManager.GetString("BALANCE", resourceCulture);
            }
        }
        
        internal static string BALANCE_AT_END_OF_PERIOD {
            get {
                return ResourceManager.GetString("BALANCE_AT_END_OF_PERIOD", resourceCulture);
            }
        }
        
        internal static string BALANCE_FOR_THE_PERIOD {
            get {
                return ResourceManager.GetString("BALANCE_FOR_THE_PERIOD", resourceCulture);
            }
        }
        
        internal static string CAMPAIGN {
            get {
                return ResourceManager.GetString("CAMPAIGN", resourceCulture);
            }
        }
        
        /// <summary>
        /// COMPANY_RULES_DRAFT_DATA and COMPANY_RULES_LIVE_DATA are two plain labels. Which one to
        /// show is decided by the caller, not by any state in this class.
        /// </summary>
        internal static string COMPANY_RULES_DRAFT_DATA {
            get {
                return ResourceManager.GetString("COMPANY_RULES_DRAFT_DATA", resourceCulture);
            }
        }
        
        internal static string COMPANY_RULES_LIVE_DATA {
            get {
                return ResourceManager.GetString("COMPANY_RULES_LIVE_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        /// DAILY_SALES_IN_PERCENT is a label only; the word percent is part of the key and no value
        /// is formatted here. Like every getter above, it returns null when no culture in the chain
        /// holds the key.
        /// </summary>
        internal static string DAILY_SALES_IN_PERCENT {
            get {
                return ResourceManager.GetString("DAILY_SALES_IN_PERCENT", resourceCulture);
            }
        }
    }
}
