/*
 * Reads portal parameters (parameter, value, text and settings rows fetched through
 * PortalDataManager) and turns them into FilterItem, ListItem and MessageData objects for the user
 * interface, and writes edits back. The static constructor creates one shared instance, reached
 * through I. Its instance methods forward to static methods, passing the instance's NHibernate
 * session, culture and logged user. Current values come from a settings array held in the ASP.NET
 * HttpRuntime cache, which ClearCache drops. GetParameterActualValueByParameterName also keeps its
 * own name-keyed Hashtable under a shared static lock. The file also holds a DTO for wage
 * supplement time ranges and a small collector of plan rule violations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using System.Web;
using System.Web.UI.WebControls;
using VTPortal.Enums;
using VTPortal.BLL.Parameters;
using VTPortal.Parameters;
using NHibernate;
using NHibernate.Criterion;
using System.Web.SessionState;
using VTPortal.BLL.Entities.Zalrefen;
using PlanGeneration = VTPortal.BLL.Entities.Zalrefen.PlanGeneration;
using System.Linq.Expressions;


namespace VTPortal.BLL.Management
{
    public class ParameterManager : ManagerBase
    {
        /// <summary>
        /// Static, so one lock serializes access to the name cache across every ParameterManager
        /// instance, not just the shared one.
        /// </summary>
        private static object lockObject = new object();

        private static ParameterManager m_instance;
        /// <summary>
        /// Maps a ParameterEnum name to the first actual value string found for it.
        /// ResetAllParameters can set it to null, and GetParameterActualValueByParameterName then
        /// recreates it on its next call.
        /// </summary>
        private Hashtable m_parameterCache = new Hashtable();
        /// <summary>
        /// ClearCache resets this field together with the HttpRuntime cache entry keyed
        /// "VTP_cacheParSettings".
        /// </summary>
        static VTPortal.Parameters.ParSettings[] cacheParSettings = null;
        /// <summary>
        /// Static and shared by all instances. GetParSetting sets it to the current time when it
        /// rebuilds the settings array from at least one settings row.
        /// </summary>
        static DateTime m_ClientParameterCacheDate;

        public static void Create()
        {
            m_instance = new ParameterManager();
        }

        /// <summary>
        /// Closes the session this object already holds and takes over the portal manager's session
        /// and culture, so both managers read and write through the same NHibernate session.
        /// </summary>
        public ParameterManager(PortalManager portalManager)
        {
            this.m_session.Close();
            this.m_session = portalManager.ISession;
            this.m_culture = portalManager.Culture;
        }

        public ParameterManager()
        {
        }

        static ParameterManager()
        {
            Create();
        }

        public System.DateTime ClientParameterCacheDate
        {
            get { return m_ClientParameterCacheDate; }
            set { m_ClientParameterCacheDate = value; }
        }

        public override void Initialize()
        {

        }

        /// <summary>
        /// Returns the instance stored by Create. Static helpers such as
        /// GetParameterValueByParameterName use its session and culture.
        /// </summary>
        public static ParameterManager I
        {
            get { return m_instance; }
        }

        public static void SetEditorMessageText(string loggedUserID, int parameterID, string param_values_value, string text, string sendToType, int langID, ISession session)
        {
            PortalDataManager.SetEditorMessageText(loggedUserID, parameterID, param_values_value, text, sendToType, session, langID);
        }

        /// <summary>
        /// Paramaterek beállítása
        /// </summary>
        /// <param name="session"></param>
        /// <param name="culture"></param>
        /// <param name="paramGroup"></param>
        /// <param name="item"></param>
        public static void SetParameter(string loggedUserID, ISession session, VTPCultureInfo culture, int paramGroup, IDictionary<int, FilterItem> item, int userId)
        {
            // Each filter item is saved by its own PortalDataManager call, in the dictionary's
            // enumeration order, all in the caller's session.
            foreach (FilterItem filter in item.Values)
            {
                PortalDataManager.SetParameterItem(loggedUserID, filter, session, userId);
            }
        }

        /// <summary>
        /// Loads the whole group that the named parameter belongs to, then keeps the item whose
        /// Parameter_id matches. There is no break, so the last match wins. If the name is unknown
        /// or nothing matches, an empty FilterItem is returned, not null.
        /// </summary>
        public static FilterItem GetParameterByName(ISession session, VTPCultureInfo culture, string paramName, IDictionary<int, string> langIDList)
        {
            FilterItem retVal = new FilterItem();
            VtpParameter vtpParameter = PortalDataManager.GetVTPParameterByName(session, paramName);
            if (vtpParameter != null)
            {
                IDictionary<int, FilterItem> filterItems = GetParametersByGroup(session, culture, vtpParameter.ParameterGroup, langIDList);
                foreach (FilterItem filter in filterItems.Values)
                {
                    if (filter.Parameter_id == vtpParameter.ParameterId)
                        retVal = filter;
                }

            }
            return retVal;
        }

        /// <summary>
        /// Builds a map from language id to culture name. An empty or null language list gives an
        /// empty map; a repeated LanguageId makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static IDictionary<int, string> GetParametersLanguageList(ISession session)
        {
            IDictionary<int, string> retVal = new Dictionary<int, string>();
            IList langList = PortalDataManager.GetLanguages(session);


            if (langList != null && langList.Count > 0)
                foreach (VtpLanguage item in langList)
                {
                    retVal.Add(item.LanguageId, item.CultureName);
                }

            return retVal;
        }

        public static MessageData GetParametersMessageData(ISession session, VTPCultureInfo culture, MailType mailType)
        {
            IDictionary<int, string> langIDList = GetParametersLanguageList(session);

            //Nyelv id-jának lekérése
            int ParamLangID = 0;
            // Finds the language id whose culture name equals the two-letter ISO code, for example
            // "en". If none matches, ParamLangID stays 0 and the text query runs with 0.
            foreach (KeyValuePair<int, string> fi in langIDList)
            {
                if (fi.Value == culture.TwoLetterISOLanguageName.Trim()) //TwoLetterISOLanguageName
                {
                    ParamLangID = fi.Key;
                    break;
                }
            }

            // Placeholder returned when no value of the Editor parameter matches the mail type.
            MessageData retMsgData = new MessageData();
            retMsgData.Text = "Message text is not available.";
            // Only the first parameter of type "Editor" is used, and its values are compared by
            // the mail type's numeric value as a string; a MailType member with value 3 matches a
            // value row "3".
            VtpParameter vtpParameter = PortalDataManager.GetFirstVTPParameterByType(session, "Editor");
            IList<VtpParameterText> lstVtpParameterText = PortalDataManager.GetParameterText(session, ParamLangID);
            IList<VtpParameterValues> lstVtpParameterValues = PortalDataManager.GetParameterValueList(session, "");
            if (lstVtpParameterText != null)
            {
                foreach (VtpParameterValues vtpValue in lstVtpParameterValues)
                {
                    if (vtpValue.VtpParameter.ParameterId == vtpParameter.ParameterId)
                    {
                        if (vtpValue.Value == ((int)mailType).ToString())
                        {
                            // Once a value matches, the placeholder is replaced by a fresh object.
                            // If no text row matches that value, the loop goes on, and the last
                            // such object is returned with only RecepientType set.
                            retMsgData = new MessageData();
                            MessageRecepientTypeEnum recipientType = MessageRecepientTypeEnum.ForAll;

                            // "W" maps to workers, "L" to leaders and "S" to system; any other
                            // ValueType keeps ForAll.
                            if (vtpValue.ValueType == "W") { recipientType = MessageRecepientTypeEnum.ForWorkers; }
                            else if (vtpValue.ValueType == "L") { recipientType = MessageRecepientTypeEnum.ForLeaders; }
                            else if (vtpValue.ValueType == "S") { recipientType = MessageRecepientTypeEnum.ForSystem; }
                            retMsgData.RecepientType = recipientType;
                            foreach (VtpParameterText vtpText in lstVtpParameterText)
                            {
                                if (vtpText.VtpParameterValues.ValueId == vtpValue.ValueId)
                                {
                                    retMsgData.Text = vtpText.Text;
                                    return retMsgData;
                                }
                            }

                        }
                    }
                }
            }
            return retMsgData;

        }

        /// <summary>
        /// Opens its own session for the reads and copies each value of the first "LockingDates"
        /// parameter into a new ParameterValue built on the instance session. If that parameter
        /// does not exist, the result is an empty list.
        /// </summary>
        public List<ParameterValue> GetParametersLockingData()
        {
            List<ParameterValue> retVal = new List<ParameterValue>();
            ISession session = Configurator.CreateSession();
            ParameterValue retParVal = new ParameterValue(session, m_culture);
            VtpParameter vtpParameter = PortalDataManager.GetFirstVTPParameterByType(session, "LockingDates");
            IList<VtpParameterValues> lstVtpParameterValues = PortalDataManager.GetParameterValueList(session, "");
            foreach (VtpParameterValues item in lstVtpParameterValues)
            {
                if (vtpParameter != null && item.VtpParameter.ParameterId == vtpParameter.ParameterId)
                {
                    retParVal = new ParameterValue(m_session, m_culture);
                    retParVal.ValueType = item.ValueType;
                    retParVal.ValueId = item.ValueId;
                    retParVal.Value = item.Value;
                    retParVal.VtpParameter = item.VtpParameter;
                    retParVal.VtpParameterSettings = item.VtpParameterSettings;
                    retVal.Add(retParVal);
                }
            }

            // The temporary session is disposed only after all fields have been copied into the
            // returned objects.
            session.Dispose();
            return retVal;
        }

        public ParameterValue GetParameterValueById(int valueId)
        {
            VtpParameterValues vtpValue = PortalDataManager.GetParameterValuesById(m_session, valueId);
            ParameterValue retVal = new ParameterValue(this.m_session, this.m_culture, vtpValue);
            return retVal;
        }

        /// <summary>
        /// Reads through a short-lived session, which is disposed before the ParameterValue built
        /// from it is returned.
        /// </summary>
        public ParameterValue GetParameterValueByParameterId(int parameterId)
        {
            ISession session = Configurator.CreateSession();
            VtpParameterValues vtpValue = PortalDataManager.GetParameterValue(session, parameterId);
            ParameterValue retVal = new ParameterValue(session, this.m_culture, vtpValue);
            session.Dispose();
            return retVal;
        }

        /// <summary>
        /// Paramaterek lekérése csoportonként
        /// </summary>
        /// <param name="session"></param>
        /// <param name="culture"></param>
        /// <param name="paramGroup"></param>
        /// <param name="langIDList"></param>
        /// <returns></returns>
        public static IDictionary<int, FilterItem> GetParametersByGroup(ISession session, VTPCultureInfo culture, int paramGroup, IDictionary<int, string> langIDList)
        {
            // Same culture-to-language lookup as in GetParametersMessageData; without a match,
            // texts are read for language id 0.
            int ParamLangID = 0;
            string cultureName = culture.TwoLetterISOLanguageName.Trim();
            foreach (KeyValuePair<int, string> kvP in langIDList)
            {
                if (kvP.Value == cultureName)
                {
                    ParamLangID = kvP.Key;
                    break;
                }
            }

            // Items are keyed by OrderNumber minus one, so OrderNumber 1 gives key 0. Two
            // parameters with the same OrderNumber share one FilterItem: for example, a Label and
            // a dropdown both at order 2 end up as one item that carries both the label and the
            // control data.
            IDictionary<int, FilterItem> retFilterItems = new Dictionary<int, FilterItem>();

            IList<VtpParameter> lstVtpParameter = PortalDataManager.GetParameterList(session, paramGroup);
            IList<VtpParameterText> lstVtpParameterText = PortalDataManager.GetParameterText(session, ParamLangID);
            IList<VtpParameterValues> lstVtpParameterValues = PortalDataManager.GetParameterValueList(session, "");
            foreach (VtpParameter item in lstVtpParameter)
            {
                int index = item.OrderNumber - 1;
                FilterItem filterItem = new FilterItem();
                if (retFilterItems.ContainsKey(index))
                    retFilterItems.TryGetValue(index, out filterItem);
                else
                    retFilterItems.Add(index, filterItem);

                filterItem.ParameterGroup = paramGroup;
                filterItem.ParameterGroupE = (ParameterGroupEnum)paramGroup;

                // A Label row reads its text from the first value attached to the parameter, so it
                // needs at least one value. If no text in the current language matches, Label
                // keeps ControlName.
                if (item.ControlType == "Label")
                {
                    IList<VtpParameterValues> lstVtpParameterValuesByParamId = PortalDataManager.GetParameterValueListByParamId(session, item.VtpParameterValues[0].ValueId);
                    int valueId = lstVtpParameterValuesByParamId.Count > 0 ? lstVtpParameterValuesByParamId[0].ValueId : 0;

                    filterItem.Label = item.ControlName;
                    foreach (VtpParameterText itemText in lstVtpParameterText)
                    {
                        if (valueId == itemText.VtpParameterValues.ValueId)
                        {
                            filterItem.Label = itemText.Text;
                            break;
                        }
                    }
                }
                else
                {
                    filterItem.Nev = item.ControlName;
                    filterItem.Parameter_id = item.ParameterId;
                    filterItem.Ertek = item.ControlName;
                    filterItem.Parameter_id = item.ParameterId;
                    // TEXTBOXPASSWORD is set directly. Other control types are parsed
                    // case-insensitively into FilterTypeEnum, and an unknown name makes Enum.Parse
                    // throw ArgumentException.
                    if (item.ControlType.ToUpper() == "TEXTBOXPASSWORD")
                    {
                        filterItem.Type = FilterTypeEnum.TEXTBOXPASSWORD;
                    }
                    else
                    {
                        filterItem.Type = (FilterTypeEnum)Enum.Parse(typeof(FilterTypeEnum), item.ControlType.ToUpper(), true);
                    }



                    // The actual value comes from the cached settings, the options are built for
                    // every language in langIDList, and the value-type list is built for the same
                    // parameter.
                    filterItem.ActualValue = GetActualValue(session, culture, item.ParameterId);
                    filterItem.OptionalValue = GetOptionalValue(session, langIDList, item.ParameterId);
                    filterItem.ValueTypeList = GetValueTypeList(session, culture, item.ParameterId);
                }

                // Set for both Label and control rows; it is the language id resolved above, or 0.
                filterItem.LanguageId = ParamLangID;
            }
            return retFilterItems;
        }

        /// <summary>
        /// Returns one entry per value row of the parameter. Nev starts as the raw value and is
        /// replaced by the text for that value in langID, the last matching text winning. An empty
        /// value list gives an empty array.
        /// </summary>
        public static KodNevKod[] GetParameterValuesAndText(ISession session, int paramId, int langID)
        {
            IList<VtpParameterText> lstVtpParameterText = PortalDataManager.GetParameterText(session, langID);
            IList<VtpParameterValues> lstVtpParameterValues = PortalDataManager.GetParameterValueList(session, paramId);
            KodNevKod[] retListItem;
            int i = 0;
            retListItem = new KodNevKod[lstVtpParameterValues.Count];
            foreach (VtpParameterValues item in lstVtpParameterValues)
            {
                retListItem[i] = new KodNevKod();
                retListItem[i].ParamId = item.VtpParameter.ParameterId;
                retListItem[i].ValueId = item.ValueId;
                retListItem[i].AktValue = item.Value;
                retListItem[i].ValueType = item.ValueType;
                retListItem[i].Nev = item.Value;
                foreach (VtpParameterText itemText in lstVtpParameterText)
                {
                    if (itemText.VtpParameterValues.ValueId == item.ValueId)
                        retListItem[i].Nev = itemText.Text;
                }
                i++;
            }

            return retListItem;
        }

        /// <summary>
        /// Paraméterérték lista DataTable-ként exportálása  
        /// </summary>
        /// <param name="filename">kimeneti fájl helye</param>
        /// <returns>Eredmény boolean-ban</returns>
        public static bool ExportParameters(ISession session, string filename)
        {
            return PortalDataManager.ExportParameters(session, filename);
        }

        /// <summary>
        /// Clears only the settings cache; the name cache used by
        /// GetParameterActualValueByParameterName is not touched.
        /// </summary>
        public void ResetParameters()
        {
            ClearCache();
        }

        /// <summary>
        /// Also nulls the shared instance's name cache. The next
        /// GetParameterActualValueByParameterName call on that instance rebuilds it and reads
        /// through a freshly created session.
        /// </summary>
        public void ResetAllParameters()
        {
            ResetParameters();
            m_instance.m_parameterCache = null;
        }

        public void SetEditorMessageText(int parameterID, string param_values_value, string text, string sendToType, int langID)
        {
            // Fills in the logged user and the instance session, then calls the static overload.
            SetEditorMessageText(m_loggedUserID, parameterID, param_values_value, text, sendToType, langID, this.m_session);
        }

        /// <summary>
        /// Paramaterek beállítása
        /// </summary>
        /// <param name="paramGroup"></param>
        /// <param name="item"></param>
        public virtual void SetParameter(int paramGroup, IDictionary<int, FilterItem> item, int userId)
        {
            ParameterManager.SetParameter(this.m_loggedUserID, this.m_session, this.m_culture, paramGroup, item, userId);
        }

        /// <summary>
        /// Paraméter módosításának dátumát rögzíti a rendszer
        /// </summary>
        /// <param name="parameterID"></param>
        public virtual void SetParametersChange(int parameterID)
        {
            // Looks up the parameter, then its value row, stores the current local time formatted
            // by Helper.DateTimeToString, and saves it under LoggedUseId.
            VtpParameter vtpParameter = PortalDataManager.GetParameterById(this.m_session, parameterID);
            VtpParameterValues vtpValue = PortalDataManager.GetParameterValue(this.m_session, vtpParameter.ParameterId);
            vtpValue.Value = Helper.DateTimeToString(System.DateTime.Now);
            PortalDataManager.SaveParameterValues(this.LoggedUseId, this.m_session, vtpValue);
        }

        public ParameterValue CreateParameterValues(int parameterId)
        {
            // Creates an unsaved value entity bound to the parameter; nothing is persisted here.
            VtpParameter vtpParameter = PortalDataManager.GetParameterById(m_session, parameterId);
            VtpParameterValues vtpValue = new VtpParameterValues();
            ParameterValue retVal = new ParameterValue(m_session, m_culture, vtpValue, vtpParameter);
            return retVal;
        }

        internal static int GetParameterIdByName(ISession session, VTPCultureInfo culture, string paramName)
        {
            // -1 stands for an unknown name, and callers test for it instead of null.
            VtpParameter vtpParameter = PortalDataManager.GetParameterByName(session, paramName);
            if (vtpParameter == null)
                return -1;
            return vtpParameter.ParameterId;
        }

        /// <summary>
        /// Törli a cache-ben tárolt paramétereket.
        /// </summary>
        public static void ClearCache()
        {
            // After this, the next GetParSetting call reloads every setting from the database.
            cacheParSettings = null;
            HttpRuntime.Cache.Remove("VTP_cacheParSettings");
        }

        /// <summary>
        /// Read-through cache: it returns the array stored under "VTP_cacheParSettings" if present,
        /// and otherwise builds one ParSettings per settings row, holding parameter id, settings
        /// id, value id and value text.
        /// </summary>
        private static VTPortal.Parameters.ParSettings[] GetParSetting(ISession session)
        {
            VTPortal.Parameters.ParSettings[] settings = (VTPortal.Parameters.ParSettings[])HttpRuntime.Cache.Get("VTP_cacheParSettings");
            if (settings == null)
            {
                IList<VtpParameterSettings> vtpParameterSettingsList = PortalDataManager.GetParameterSettingsList(session);
                IList<VtpParameterValues> lstVtpParameterValues = PortalDataManager.GetParameterValueList(session, "");

                settings = new VTPortal.Parameters.ParSettings[vtpParameterSettingsList.Count];

                int i = 0;
                foreach (VtpParameterSettings item in vtpParameterSettingsList)
                {
                    if (i == 0)
                    {
                        m_ClientParameterCacheDate = System.DateTime.Now;
                    }
                    settings[i] = new ParSettings();
                    settings[i].ParameterId = item.VtpParameter.ParameterId;
                    settings[i].SettingsId = item.SettingsId;
                    settings[i].ValueId = item.VtpParameterValues.ValueId;
                    settings[i].Ertek = item.VtpParameterValues.Value;
                    i++;
                }
                // Inserted without expiration or dependency, so the entry stays until ClearCache
                // removes it or the runtime evicts it. An empty array is non-null and is cached
                // too, so it is not reloaded on each call.
                HttpRuntime.Cache.Insert("VTP_cacheParSettings", settings);
            }
            return settings;
        }

        /// <summary>
        /// Returns one ListItem per cached setting of paramId. Value is the setting's stored text,
        /// and Text is the display name of the matching value read for language id 1. Both have "/"
        /// replaced by "\", so "a/b" becomes "a\b". If no value id matches, Text is not assigned.
        /// </summary>
        public static object[] GetActualValue(ISession session, VTPCultureInfo culture, int paramId)
        {
            ArrayList retListItem = new ArrayList();
            VTPortal.Parameters.ParSettings[] cacheParSettings = GetParSetting(session);
            VTPortal.Parameters.KodNevKod[] lstVtpParameterValues = GetParameterValuesAndText(session, paramId, 1);
            foreach (VTPortal.Parameters.ParSettings itemPS in cacheParSettings)
            {
                if (itemPS.ParameterId == paramId)
                {
                    ListItem retDdl = new ListItem();
                    foreach (VTPortal.Parameters.KodNevKod item in lstVtpParameterValues)
                    {
                        if (itemPS.ValueId == item.ValueId)
                            retDdl.Text = item.Nev.Replace("/", "\\");
                    }
                    retDdl.Value = itemPS.Ertek.Replace("/", "\\");
                    retListItem.Add(retDdl);
                }
            }
            return retListItem.ToArray();
        }

        /// <summary>
        /// For each language id in langIDList, builds the option list for the parameter: Value is
        /// the raw value and Text is its name in that language, falling back to the raw value.
        /// </summary>
        private static IDictionary<int, object[]> GetOptionalValue(ISession session, IDictionary<int, string> langIDList, int paramId)
        {
            IDictionary<int, object[]> retFilterItems = new Dictionary<int, object[]>();
            foreach (int ParamLangId in langIDList.Keys)
            {
                ArrayList retListItem = new ArrayList();
                KodNevKod[] lstVtpParameterValues = GetParameterValuesAndText(session, paramId, ParamLangId);
                foreach (VTPortal.Parameters.KodNevKod item in lstVtpParameterValues)
                {
                    if (item.ParamId == paramId)
                    {
                        ListItem retDdl = new ListItem();
                        retDdl.Value = item.AktValue;
                        retDdl.Text = item.Nev;
                        retListItem.Add(retDdl);
                    }
                }
                retFilterItems.Add(ParamLangId, retListItem.ToArray());
            }
            return retFilterItems;
        }

        /// <summary>
        /// Like the option list, but Text holds each value's ValueType instead of its display name.
        /// </summary>
        private static object[] GetValueTypeList(ISession session, VTPCultureInfo culture, int paramId)
        {
            ArrayList retListItem = new ArrayList();
            KodNevKod[] lstVtpParameterValues = GetParameterValuesAndText(session, paramId, 1);
            foreach (VTPortal.Parameters.KodNevKod item in lstVtpParameterValues)
            {
                if (item.ParamId == paramId)
                {
                    ListItem retDdl = new ListItem();
                    retDdl.Value = item.AktValue;
                    retDdl.Text = item.ValueType;
                    retListItem.Add(retDdl);
                }
            }
            return retListItem.ToArray();
        }

        public virtual IDictionary<int, FilterItem> GetParametersByGroup(ParameterGroupEnum param, IDictionary<int, string> langIDList)
        {
            // Uses the instance session and culture and passes the enum as its integer group
            // number.
            return GetParametersByGroup(m_session, m_culture, (int)param, langIDList);
        }

        /// <summary>
        /// Looks the name up in the name cache under the shared lock. On a miss, it resolves the
        /// parameter id and caches the Value of the first actual value. An unknown name, or a
        /// parameter with no actual value, yields "" without caching, so the next call asks the
        /// database again. T must accept a string, or the final cast throws InvalidCastException.
        /// </summary>
        internal T GetParameterActualValueByParameterName<T>(ParameterEnum parameterEnum)
        {
            object value = null;
            object defaultValue = "";
            ISession tmpSession = this.m_session;

            lock (lockObject)
            {
                // A null cache means ResetAllParameters ran. The cache is rebuilt, and this call
                // reads through a new session instead of the instance one.
                if (m_parameterCache == null)
                {
                    m_parameterCache = new Hashtable();
                    tmpSession = Configurator.CreateSession();
                }

                if (m_parameterCache.ContainsKey(parameterEnum.ToString()))
                {
                    value = m_parameterCache[parameterEnum.ToString()];
                }
                else
                {

                    int paramId = GetParameterIdByName(tmpSession, this.m_culture, parameterEnum.ToString());
                    if (paramId == -1)
                    {
                        value = defaultValue;
                        return (T)value;
                    }

                    object[] lstVtpParameterValues = GetActualValue(tmpSession, this.m_culture, paramId);
                    if (lstVtpParameterValues != null && lstVtpParameterValues.Length > 0)
                    {
                        ListItem li = lstVtpParameterValues[0] as ListItem;
                        if (li != null && li.Value != null)
                        {
                            value = li.Value;
                            m_parameterCache[parameterEnum.ToString()] = value;
                        }
                    }
                }
            }

            if (value == null)
                value = defaultValue;

            // Only a session opened by this call is disposed; the instance session stays open for
            // its owner.
            if (tmpSession != this.m_session)
                tmpSession.Dispose();

            return (T)value;
        }

        /// <summary>
        /// Paraméterek értékeinek visszaadása paraméter azonosító (enum type) alapján
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterEnum"></param>
        /// <returns></returns>
        internal static T GetParameterValueByParameterName<T>(ParameterEnum parameterEnum)
        {
            // Uses the shared instance's session and culture and reads the stored parameter value
            // directly, without any cache. An unknown name passes -1 on to the value query.
            int paramId = GetParameterIdByName(m_instance.m_session, m_instance.m_culture, parameterEnum.ToString());
            object retVal = PortalDataManager.GetParameterValue(m_instance.m_session, paramId).Value;
            return (T)retVal;
        }

        public virtual IDictionary<int, string> GetParametersLanguageList()
        {
            return GetParametersLanguageList(this.m_session);
        }

        /// <summary>
        /// email ertesites formai
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="mailType"></param>
        /// <returns></returns>
        public MessageData GetParametersMessageData(MailType mailType, VTPCultureInfo culture)
        {
            return GetParametersMessageData(this.m_session, culture, mailType);
        }

        public MessageData GetParametersMessageData(MailType mailType)
        {
            return GetParametersMessageData(this.m_session, this.m_culture, mailType);
        }

        /// <summary>
        /// annak meghatarozasa hogy szerepkortipusok (mintha fejlecsorok lennenek) alatt levo sorok
        /// legyenek megjelenithetoek azon felhasznalo szamara aki bejelentkezett a rendszerbe
        /// </summary>
        /// <param name="messageData"></param>
        /// <param name="loggedUser"></param>
        /// <returns></returns>
        public static bool GetMessageIsEnabledByMessageData(MessageData messageData, User loggedUser)
        {
            // System messages are never shown and ForAll messages always are. ForLeaders messages
            // are shown only to Admin and PlanLeader roles, ForWorkers messages only to the Worker
            // role, and any other recipient type is shown.
            if (messageData.RecepientType == MessageRecepientTypeEnum.ForSystem)
                return false;
            if (messageData.RecepientType == MessageRecepientTypeEnum.ForAll)
                return true;
            if (messageData.RecepientType == MessageRecepientTypeEnum.ForLeaders)
            {
                if (loggedUser.UserRights.RoleType == RoleTypeEnum.Admin || loggedUser.UserRights.RoleType == RoleTypeEnum.PlanLeader)
                    return true;
                else return false;
            }
            if (messageData.RecepientType == MessageRecepientTypeEnum.ForWorkers)
            {
                if (loggedUser.UserRights.RoleType == RoleTypeEnum.Worker)
                    return true;
                else return false;
            }
            return true;
        }

        internal bool CheckSystemIsLockedNow()
        {
            // Local time, compared against local locking ranges.
            DateTime now = DateTime.Now;
            // Reloads the locking values from the database on every call; nothing is cached.
            List<ParameterValue> rules = GetParametersLockingData();

            foreach (ParameterValue rule in rules)
            {
                // Only rules whose ValueType is "1" take part. The range is inclusive at both
                // ends, so a rule from 08:00 to 10:00 reports locked at exactly 10:00.
                if(rule.ValueType == "1")
                {
                    if (now >= rule.LockingDateFrom && now <= rule.LockingDateTo)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static IList<PasswordForbidden> GetForbiddenPasswordList(ISession session, VTPCultureInfo culture)
        {
            // Each row is wrapped in a PasswordForbidden built with the caller's culture.
            IList<PasswordForbidden> retVal = new List<PasswordForbidden>();

            IList lstVtpParameterValues = PortalRightsManager.GetOpusKodoloJListPasswordForbidden(session);
            foreach (OpusKodoloJ item in lstVtpParameterValues)
            {
                retVal.Add(new PasswordForbidden(culture, item));
            }

            return retVal;
        }

        public static IList<PlanParameter> GetPlanParameterList(ISession session, VTPCultureInfo culture, Plan tmplPlan)
        {
            // A null template plan gives null, not an empty list, so callers must check for null.
            if (tmplPlan != null)
            {
                IList<PlanParameter> retVal = new List<PlanParameter>();
                IList lstOpusKodoloJ = PortalRightsManager.GetOpusKodoloJListByTemplatePlanID(session, tmplPlan.Id);
                foreach (OpusKodoloJ item in lstOpusKodoloJ)
                    retVal.Add(new PlanParameter(culture, item));

                return retVal;
            }
            else
                return null;
        }

        public static List<BerPotlekIdoTartamDto> GetBerPotlekIdoTartamList(ISession session, VTPCultureInfo culture, int planId)
        {
            // Cast throws InvalidCastException if a returned element is not an OpusKodoloJ.
            List<OpusKodoloJ> berPotlekidoTartamList = PortalRightsManager.GetOpusKodoloJBerPotlekidoTartamListByTemplatePlanID(session, planId)
                .Cast<OpusKodoloJ>().ToList();

            List<Tuple<int, string, string, string, string, string>> lista = berPotlekidoTartamList.Select(x =>
            new Tuple<int, string, string, string, string, string>(x.Sorszam, x.JogcimKod, x.Csoport3, x.Szoveg, x.Kezd, x.Vege)
                ).ToList();

            var retVal = new List<BerPotlekIdoTartamDto>();
            // Csoport3 becomes HHmmfrom, Szoveg becomes HHmmto, and Kezd and Vege become BKezd and
            // BVege. Mxx, PKezd and PVege are left null here.
            foreach (var item in berPotlekidoTartamList)
                retVal.Add(new BerPotlekIdoTartamDto() { HHmmfrom = item.Csoport3, HHmmto = item.Szoveg, BKezd = item.Kezd, BVege = item.Vege, JogcimKod = item.JogcimKod });

            return retVal;
        }
    }

    /// <summary>
    /// Plain field-only container; only GetBerPotlekIdoTartamList in this file fills it, and it
    /// sets just five of its fields.
    /// </summary>
    public class BerPotlekIdoTartamDto
    {
        /// <summary>
        /// A4 ben (BerPotlekIdoTartam.Sor_01.HHmmfrom) ami 4
        /// </summary>
        public string HHmmfrom;
        /// <summary>
        /// A4 ben (BerPotlekIdoTartam.Sor_01.HHmmto) amik 4
        /// </summary>
        public string HHmmto;
        public string BKezd;

        public string BVege;
        public string Mxx;

        public string PKezd;
        public string PVege;

        // OpusKodoloJ-hez Jogcimkod tartozik
        public string JogcimKod;
    }

    /// <summary>
    /// Collects plan rule violations in creation order. The list is created in the constructor and
    /// its setter is private, so it is never null.
    /// </summary>
    public class PlanValueRuleViolationService
    {
        /// <summary> Kuralsertes objektumok listaja </summary>
        public IList<PlanGeneration.RuleViolation> RuleViolations { get; private set; }

        public PlanValueRuleViolationService()
        {
            RuleViolations = new List<PlanGeneration.RuleViolation>();
        }

        public void AddViolation(PlanGeneration.RuleViolation violation)
        {
            // Adds to the list as given, without checking for null or duplicates.
            RuleViolations.Add(violation);
        }

        /// <param name="planValues"> Kuralsertesbe szeppen belerakjuk paramba kapott PlanValue-kat. </param>
        public void AddViolation(string violationmessage, User usr, IList<PlanValue> planValues)
        {
            // Builds a violation that carries the message, the user and the affected plan values,
            // then stores it through the overload above.
            var viol = new PlanGeneration.RuleViolation(violationmessage, usr, planValues);
            AddViolation(viol);
        }

        public void AddViolation(string violationmessage)
        {
            var viol = new PlanGeneration.RuleViolation(violationmessage);
            RuleViolations.Add(viol);
        }

        public bool IsRuleViolationOccured()
        {
            // True as soon as any violation of any kind has been added; nothing here removes
            // entries.
            return RuleViolations.Count > 0;
        }
    }

}
