/*
 * Exposes a group of localized text entries as static read-only properties, each of which asks the
 * class's ResourceManager for the string stored under a key identical to the property name. Every
 * getter passes resourceCulture, so all of them share one culture setting, and when it is null the
 * ResourceManager uses the current thread's UI culture instead. No values are held here: each read
 * performs a fresh lookup, so changing resourceCulture between two reads changes what the second
 * read returns.
 */
namespace Resources {
    internal partial class VTPortal {

        /// <summary>
        /// The quoted key must match the resource entry exactly; on a mismatch GetString returns
        /// null rather than throwing, so a misspelling shows up only as missing text wherever the
        /// property is used.
        /// </summary>
        internal static string WORKTIME_PLAN_EDIT_SHIFT_TIME {
            get {
                // Lookup walks the culture's parent chain: a request for a specific regional
                // culture tries that culture, then its neutral language, then the neutral
                // resources, and yields null only if none of them holds the key.
                return ResourceManager.GetString("WORKTIME_PLAN_EDIT_SHIFT_TIME", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_EDIT_UPLOAD_ORDER {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_EDIT_UPLOAD_ORDER", resourceCulture);
            }
        }

        /// <summary>
        /// Keys with the ERROR infix are ordinary strings to this class; the getter returns the
        /// stored text unformatted, so any substitution into it is left to the code that reads the
        /// property.
        /// </summary>
        internal static string WORKTIME_PLAN_ERROR_DAILY_HOURS_STANDBY {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_DAILY_HOURS_STANDBY", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_DAILY_PARTTIME_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_DAILY_PARTTIME_HOURS", resourceCulture);
            }
        }

        /// <summary>
        /// The _4 suffix makes this a separate key from WORKTIME_PLAN_ERROR_DAILY_PARTTIME_HOURS;
        /// the two are looked up independently, so editing one entry in the resource file leaves
        /// the other unchanged.
        /// </summary>
        internal static string WORKTIME_PLAN_ERROR_DAILY_PARTTIME_HOURS_4 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_DAILY_PARTTIME_HOURS_4", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_DAILY_WORKING_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_DAILY_WORKING_HOURS", resourceCulture);
            }
        }

        /// <summary>
        /// STANDBY_1 and the STANDBY_2 entry below are two unrelated lookups as far as this class
        /// is concerned; nothing here ties them together or orders them.
        /// </summary>
        internal static string WORKTIME_PLAN_ERROR_STANDBY_1 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_STANDBY_1", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_STANDBY_2 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_STANDBY_2", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_WEEKLY_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_WEEKLY_HOURS", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_WEEKLY_HOURS_STANDBY {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_WEEKLY_HOURS_STANDBY", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_WEEKLY_PARTTIME_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_WEEKLY_PARTTIME_HOURS", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_WEEKLY_PARTTIME_HOURS_4 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_WEEKLY_PARTTIME_HOURS_4", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_ERROR_WEEKLY_WORKING_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_ERROR_WEEKLY_WORKING_HOURS", resourceCulture);
            }
        }

        /// <summary>
        /// Digits inside a key, as with 300 here, are only part of the name; the getter passes them
        /// to GetString as plain characters and computes nothing from them.
        /// </summary>
        internal static string WORKTIME_PLAN_EXTRA_300_HOURS_OF_WORK {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_EXTRA_300_HOURS_OF_WORK", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_EXTRA_WORK {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_EXTRA_WORK", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_FEMALE_CHILD_AN_AGE {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_FEMALE_CHILD_AN_AGE", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_HARMFUL_FACTORS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_HARMFUL_FACTORS", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_PART_TIME_HOURS_OF_WORK_LESS_4_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_PART_TIME_HOURS_OF_WORK_LESS_4_HOURS", resourceCulture);
            }
        }

        /// <summary>
        /// Renaming this property does not rename the resource: the getter keeps using the quoted
        /// key, so the property name and the string literal must be changed together to stay in
        /// step.
        /// </summary>
        internal static string WORKTIME_PLAN_PLAN_NAME {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_PLAN_NAME", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_POSTING_REDIRECT {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_POSTING_REDIRECT", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_PREGNANT_TO_YEAR3 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_PREGNANT_TO_YEAR3", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_PREGNANT_WOMAN {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_PREGNANT_WOMAN", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_RESTRICTIONS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_RESTRICTIONS", resourceCulture);
            }
        }

        /// <summary>
        /// GetString throws MissingManifestResourceException when no usable resource set exists for
        /// the neutral culture at all, which is distinct from the null returned when a single key
        /// is absent.
        /// </summary>
        internal static string WORKTIME_PLAN_REST_DAY_PER_MONTH_CONSOLIDATION {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_REST_DAY_PER_MONTH_CONSOLIDATION", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_SEASONAL_REST_DAY_PER_2_MONTH {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SEASONAL_REST_DAY_PER_2_MONTH", resourceCulture);
            }
        }

        /// <summary>
        /// ResourceManager compares names case-sensitively unless its IgnoreCase flag is set, so
        /// the mixed-case 2013MT segment must match the stored name character for character.
        /// </summary>
        internal static string WORKTIME_PLAN_SHIFT_ALLOWANCE_BY_2013MT {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SHIFT_ALLOWANCE_BY_2013MT", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_SINGLE_PARENT {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SINGLE_PARENT", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_SINGLE_PARENT_FROM3_TO_4 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SINGLE_PARENT_FROM3_TO_4", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_SINGLE_TO_YEAR3 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SINGLE_TO_YEAR3", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_SPLIT_TIME_WORK {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_SPLIT_TIME_WORK", resourceCulture);
            }
        }

        /// <summary>
        /// There is no setter, so the text can only be changed through the resource files, not at
        /// run time through this class.
        /// </summary>
        internal static string WORKTIME_PLAN_TYPE_ASSIGNMENT {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_TYPE_ASSIGNMENT", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_TYPE_TEMPLATE {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_TYPE_TEMPLATE", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_UNEQUAL_WORK {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_UNEQUAL_WORK", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_UNIQUE {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_UNIQUE", resourceCulture);
            }
        }

        /// <summary>
        /// If the entry stored under this key is not a string, GetString throws
        /// InvalidOperationException instead of returning it.
        /// </summary>
        internal static string WORKTIME_PLAN_UNIQUE_MAN_WITH_A_CHILD_AGE {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_UNIQUE_MAN_WITH_A_CHILD_AGE", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WEEKLY_REST_DAY_CONSOLIDATION {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WEEKLY_REST_DAY_CONSOLIDATION", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WEEKLY_WORKING_HOURS {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WEEKLY_WORKING_HOURS", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WORKING_DAY_DEFINITION {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WORKING_DAY_DEFINITION", resourceCulture);
            }
        }

        /// <summary>
        /// BREAK1 and BREAK2 are resolved one key at a time: if a satellite set for the current
        /// culture holds only one of them, the other falls back to the neutral resources on its
        /// own, so the pair can come back in different languages.
        /// </summary>
        internal static string WORKTIME_PLAN_WORKTIME_BREAK1 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WORKTIME_BREAK1", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WORKTIME_BREAK2 {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WORKTIME_BREAK2", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WORKTIME_TYPE {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WORKTIME_TYPE", resourceCulture);
            }
        }

        internal static string WORKTIME_PLAN_WORK_SCHEDULES {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_WORK_SCHEDULES", resourceCulture);
            }
        }

        /// <summary>
        /// No getter depends on another having been read first; properties may be accessed in any
        /// order and any number of times.
        /// </summary>
        internal static string WORKTIME_PLAN_YOUNG {
            get {
                return ResourceManager.GetString("WORKTIME_PLAN_YOUNG", resourceCulture);
            }
        }

        /// <summary>
        /// WORK_TIME and the entry below lack the WORKTIME_PLAN prefix but use the same lookup;
        /// grouping in this class has no effect on how a key is resolved.
        /// </summary>
        internal static string WORK_TIME {
            get {
                return ResourceManager.GetString("WORK_TIME", resourceCulture);
            }
        }

        internal static string WORK_TIME_FRAME_HOURS_WORKED_BALANCE {
            get {
                return ResourceManager.GetString("WORK_TIME_FRAME_HOURS_WORKED_BALANCE", resourceCulture);
            }
        }

        /// <summary>
        /// As with every getter here, null comes back when no resource set in the fallback chain
        /// holds this key, so callers that concatenate or measure the text need to allow for it.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
