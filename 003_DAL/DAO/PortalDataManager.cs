/*
 * Provides static NHibernate data access for the portal's parameter configuration and a few
 * related tables. The read methods build ICriteria queries on the caller's open session and return
 * either a whole list or the first row (or null). The single-entity write methods each open a
 * transaction on that same session, pass the entity to EntityTrace.DumpData, then save or delete
 * it and commit; on failure they roll back and rethrow. SetParameterItem and SetEditorMessageText
 * load full value, settings and text lists, match them in memory, and then call those write
 * methods one after another. Because of that, every step commits on its own, and an exception
 * partway through leaves the earlier steps committed. The settings table can also be written to a
 * binary or flat XML file, and import rows in a date range are marked deleted by setting Deleted
 * to "1".
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Linq;
using System.Web.UI.WebControls;
using NHibernate;
using NHibernate.Criterion;

using VTPortal.Parameters;
using VTPortal.Enums;
using VTPortal.DAL.Entities;
using VTPortal.DAL.Trace;
using VTPortal.DAL.DALHelper;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Every member is static and is called with an NHibernate session supplied by the caller;
    /// abstract means no instance can be created with new.
    /// </summary>
    public abstract class PortalDataManager
    {

        /// <summary>
        /// Mapped property name, not a database column: the criteria queries filter on it, and its
        /// string is matched against the VtpParameter mapping.
        /// </summary>
        private const string COLUMN_VTP_PARAMETER_GROUP_ID = "ParameterGroup";

        private const string COLUMN_VTP_PARAMETER_CONTROL_NAME = "ControlName";

        /// <summary>
        /// ControlType property of VtpParameter; GetParameterList and GetFirstVTPParameterByType
        /// filter on it.
        /// </summary>
        private const string COLUMN_VTP_PARAMETER_CONTROL_TYPE = "ControlType";

        private const string COLUMN_VTP_PARAMETER_ORDER_NUMBER = "OrderNumber";

        /// <summary>
        /// The ValueId property of VtpParameterValues. It is also the element name that
        /// ExportParametersIntoXml writes for each settings row's linked value.
        /// </summary>
        private const string COLUMN_VTP_PARAMETER_VALUES_VALUE_ID = "ValueId";

        /// <summary>
        /// The SettingsId property of VtpParameterSettings. It also names the first XML element of
        /// each exported row.
        /// </summary>
        private const string COLUMN_VTP_PARAMETER_SETTINGS_SETTINGS_ID = "SettingsId";

        /// <summary>
        /// The ParameterId property of VtpParameter, written inside the nested VtpParameter element
        /// of the XML export.
        /// </summary>
        private const string COLUMN_VTP_PARAMETER_PARAMETER_ID = "ParameterId";

        private static object lockObject = new object();

        /// <summary>
        /// Portál kezdőoldalának elérése gyakoriságának napban meghatározott idejének lekérdezése
        /// </summary>
        /// <param name="session">Acivse NHibernate connection-session</param>
        /// <returns>VtpSettings entity</returns>
        public static VtpSettings GetPortalSettings(NHibernate.ISession session)
        {
            // Any query failure is swallowed here, so callers always get a VtpSettings object and
            // never an exception or null.
            try
            {
                ICriteria crit = session.CreateCriteria(typeof(VtpSettings));
                // Only one row is read; the settings table is treated as holding a single record,
                // and with no ordering any extra rows are ignored in database order.
                crit.SetMaxResults(1);

                IList allResult = crit.List();
                if (allResult != null && allResult.Count > 0)
                {
                    return (VtpSettings)allResult[0];
                }
                // An empty table gives a freshly constructed entity, so its properties carry the
                // entity class's defaults rather than stored values.
                return new VtpSettings(); 
            }
            catch
            {
                // A failed query returns a fresh default entity as well, which callers cannot tell
                // apart from an empty table.
                return new VtpSettings(); 
            }
        }
      

        /// <summary>
        /// Az Opus adatbázisban elérhető nyelvek lekérdezése
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <returns>VtpLanguage entity list</returns>
        public static IList GetLanguages(NHibernate.ISession session)
        {
            // No restriction or ordering is applied, so the whole language table comes back in
            // database order as a non-generic IList.
            ICriteria crit = session.CreateCriteria(typeof(VtpLanguage));
            return crit.List(); 
        }

        /// <summary>
        /// Az adott csoporthoz tartozó portál paraméterek listája
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="parameterGroup">Portál paraméter csoport azonosítója</param>
        /// <returns>VtpParameter entity list</returns>
        public static IList<VtpParameter> GetParameterList(NHibernate.ISession session, int parameterGroup)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpParameter));
            // The OR means a parameter whose ControlType is "CachingDate" is returned whatever its
            // group. For example, group 3 yields all group 3 rows plus a CachingDate row stored
            // under group 5.
            crit = crit.Add(Restrictions.Or(Restrictions.Eq(COLUMN_VTP_PARAMETER_GROUP_ID, parameterGroup), Restrictions.Eq(COLUMN_VTP_PARAMETER_CONTROL_TYPE, "CachingDate")));
            //sorrend
            crit = crit.AddOrder(new Order(COLUMN_VTP_PARAMETER_ORDER_NUMBER, true));    
            // The results come back sorted by OrderNumber in ascending order, because the Order
            // constructor's second argument is true.
            return crit.List<VtpParameter>();     
        }

        /// <summary>
        /// Paraméter adatok lekérdezése név alapján
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="paramName">Paraméter neve</param>
        /// <returns>VtpParameter entity</returns>
        public static VtpParameter GetVTPParameterByName(NHibernate.ISession session, string paramName)
        {
            // Stays null when no parameter has the given ControlName, so callers must check for
            // null.
            VtpParameter retValue = null; 
            ICriteria crit = session.CreateCriteria(typeof(VtpParameter));
            // With no ordering, if several parameters share a ControlName, which one is returned
            // depends on the database.
            crit.SetMaxResults(1);
            crit = crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_CONTROL_NAME, paramName));
            IList allResult = crit.List();
            if (allResult != null && allResult.Count > 0)
            {
                retValue = (VtpParameter)allResult[0];
            }
            // GetParameterByName runs the same query and has the same null-on-miss result.
            return retValue; 
        }

        /// <summary>
        /// Paraméter adatok lekérdezése típus alapján
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="paramType">Paraméter típusa (pl. ListPicker)</param>
        /// <returns>VtpParameter entity</returns>
        public static VtpParameter GetFirstVTPParameterByType(NHibernate.ISession session, string paramType)
        {
            VtpParameter retValue = null;
            ICriteria crit = session.CreateCriteria(typeof(VtpParameter));
            crit.SetMaxResults(1);
            // Matches on ControlType, for example "ListPicker", and returns the first such
            // parameter in database order, or null if none exists.
            crit = crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_CONTROL_TYPE, paramType));
            IList allResult = crit.List();
            if (allResult != null && allResult.Count > 0)
            {
                retValue = (VtpParameter)allResult[0];
            }
            return retValue;   
        }

        /// <summary>
        /// Szerkeszthető üzenetek lekérdezése
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <returns>VtpParameterText entity list</returns>
        public static IList<VtpParameterText> GetParameterText(NHibernate.ISession session)
        {
            // Returns texts for every language; the overload below restricts them to one language.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterText));
            return crit.List<VtpParameterText>(); 
        }

        /// <summary>
        /// Szerkeszthető üzenetek lekérdezése a kiválaszott nyelv alapján
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="languageId">Opus nyelv azonosító</param>
        /// <returns>VtpParameterText entity list</returns>
        public static IList<VtpParameterText> GetParameterText(NHibernate.ISession session, int languageId)
        {
            // The restriction follows the Language association to its LanguageId, so only texts
            // linked to that language come back.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterText)).Add(Restrictions.Eq("Language.LanguageId", languageId)); 
            return crit.List<VtpParameterText>(); 
        }

        /// <summary>
        /// Paraméter adatok lekérdezése az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="canOrderByClause">Opcionális érték, üres érték esetén a találatok érték szerint rendezve</param>
        /// <returns>Találati lista</returns>
        public static IList<VtpParameterValues> GetParameterValueList(NHibernate.ISession session, string canOrderByClause)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterValues));
            // Only emptiness is tested: a null or empty argument orders by Value ascending, and
            // any other string just leaves the result unordered, with its content never used.
            // SetEditorMessageText and SetParameterItem pass "", so their lists are ordered by
            // Value.
            if (string.IsNullOrEmpty(canOrderByClause))
            {
                crit.AddOrder(new Order("Value", true));
            }
            return crit.List<VtpParameterValues>();
        }

        /// <summary>
        /// Paraméter értékek lekérdezése az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="paramId">Paraméter azonosító</param>
        /// <returns>Találati lista</returns>
        public static IList<VtpParameterValues> GetParameterValueList(NHibernate.ISession session, int paramId)
        {
            // Follows the VtpParameter association, so every value row of the parameter is
            // returned, not one row with that id.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterValues)).Add(Restrictions.Eq("VtpParameter.ParameterId", paramId)); 
            return crit.List<VtpParameterValues>(); 
        }

        /// <summary>
        /// Runs the same query as the overload above it but with no row limit, so every match is
        /// loaded and the first in database order is returned; null when the parameter has no
        /// values.
        /// </summary>
        public static VtpParameterValues GetParameterValue(NHibernate.ISession session, int paramId)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterValues)).Add(Restrictions.Eq("VtpParameter.ParameterId", paramId));
            IList list = crit.List();
            if (list != null && list.Count > 0)
            {
                return (VtpParameterValues)list[0];
            }
            return null;
        }

        /// <summary>
        /// Loads every settings row unfiltered; SetParameterItem and both export methods work
        /// through this full list.
        /// </summary>
        public static IList<VtpParameterSettings> GetParameterSettingsList(NHibernate.ISession session)
        {
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterSettings));
            return crit.List<VtpParameterSettings>();
        }

        /// <summary>
        /// Paraméter értékek lekérdezése az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="valueId">Érték azonosító</param>
        /// <returns>Találati lista</returns>
        public static IList<VtpParameterValues> GetParameterValueListByParamId(NHibernate.ISession session, int valueId)
        {
            // Despite the method name, the filter is on ValueId, so at most the rows with that
            // value id come back.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterValues));
            crit = crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_VALUES_VALUE_ID, valueId)); 
            return crit.List<VtpParameterValues>();
        }

        /// <summary>
        /// Paraméter értékek mentése
        /// </summary>
        /// <param name="userId">Bejelentkezett felhasználó azonosítója</param>
        /// <param name="session">NHibernate, nyitott kapcsolatot tartalmazó session objektum, amit a mentésre használunk</param>
        /// <param name="param">Mentendő paraméter</param>
        public static void SaveParameterValues(string userId, NHibernate.ISession session, VtpParameterValues param)
        {
            // The transaction is opened on the caller's session, so this commit covers whatever
            // else is pending in that session as well.
            ITransaction tran = session.BeginTransaction();
            try
            {
                // The trace call is inside the try, so if it throws, the save is never attempted
                // and the transaction is rolled back.
                EntityTrace.DumpData(userId, "SaveOrUpdate", param);
                session.SaveOrUpdate(param);
                tran.Commit();
            }
            catch
            {
                // The rollback comes before the bare throw, which rethrows the original exception
                // with its stack intact.
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Same transactional save pattern as SaveParameterValues, applied to a settings row;
        /// SetParameterItem calls it for each settings row it creates or updates.
        /// </summary>
        public static void SaveParameterSettings(string userId, NHibernate.ISession session, VtpParameterSettings param)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                //mentés
                EntityTrace.DumpData(userId, "SaveOrUpdate", param);
                session.SaveOrUpdate(param);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Saves a text row in its own transaction; SetEditorMessageText uses it both to update an
        /// existing text and to insert a new one.
        /// </summary>
        public static void SaveParameterText(string userId, NHibernate.ISession session, VtpParameterText paramText)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                //mentés
                EntityTrace.DumpData(userId, "SaveOrUpdate", paramText);
                session.SaveOrUpdate(paramText);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Deletes a settings row in its own transaction, tracing it as "Delete" first;
        /// SetParameterItem removes stale selections through it one row at a time.
        /// </summary>
        public static void DeleteParameterSettings(string userId, NHibernate.ISession session, VtpParameterSettings param)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(userId, "Delete", param);
                session.Delete(param);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Same delete pattern for a value row; the trace records the id of the logged-in user
        /// passed in.
        /// </summary>
        public static void DeleteParameterValues(string loggedUserId, NHibernate.ISession session, VtpParameterValues paramValue)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                EntityTrace.DumpData(loggedUserId, "Delete", paramValue);
                session.Delete(paramValue);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Paraméter settings lekérdezése az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="parId">Settings azonosító</param>
        /// <returns>Találat vagy null</returns>
        public static VtpParameterSettings GetParameterSettingsById(NHibernate.ISession session, int parId)
        {
            // SetParameterItem passes 0 here when no settings row exists for the parameter, which
            // normally finds nothing and returns null.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterSettings));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_SETTINGS_SETTINGS_ID, parId));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (VtpParameterSettings) lista[0];
            }
            return null;
        }

        /// <summary>
        /// Paraméter értékek lekérdezése az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="valueId">Érték azonosító</param>
        /// <returns>Találat vagy null</returns>
        public static VtpParameterValues GetParameterValuesById(NHibernate.ISession session, int valueId)
        {
            // Looks up one value row by its ValueId; SetParameterItem and SetEditorMessageText use
            // it to attach a value to a settings or text row.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameterValues));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_VALUES_VALUE_ID, valueId));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (VtpParameterValues)lista[0];
            }
            return null;
        }

        /// <summary>
        /// Paraméter lekérdezése név alapján az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="parName">Paraméter neve</param>
        /// <returns>Találat vagy null</returns>
        public static VtpParameter GetParameterByName(NHibernate.ISession session, string parName)
        {
            // This is the same ControlName query as GetVTPParameterByName, with the same null
            // result on a miss.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameter));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_CONTROL_NAME, parName));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (VtpParameter)lista[0];
            }
            return null;
        }

        /// <summary>
        /// Paraméter lekérdezése id alapján az adatbázisból
        /// </summary>
        /// <param name="session">NHibernate, aktív session objektum</param>
        /// <param name="parId">Paraméter azonosító</param>
        /// <returns>Találat vagy null</returns>
        public static VtpParameter GetParameterById(NHibernate.ISession session, int parId)
        {
            // Loads the parameter by its ParameterId; SetParameterItem uses it to link each new
            // settings row to its parameter.
            ICriteria crit = session.CreateCriteria(typeof(VtpParameter));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq(COLUMN_VTP_PARAMETER_PARAMETER_ID, parId));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (VtpParameter)lista[0];
            }
            return null;
        }

        /// <summary>
        ///  Nyelv lekérdezése Id alapján
        /// </summary>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="langId">Id paraméter alapján végzett lekérdezés</param>
        /// <returns>VtpLanguage entity</returns>
        public static VtpLanguage GetLanguageById(NHibernate.ISession session, int langId)
        {
            // Returns null for an unknown id; SetEditorMessageText assigns the result to a new
            // text's Language without checking it.
            ICriteria crit = session.CreateCriteria(typeof(VtpLanguage));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq("LanguageId", langId));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (VtpLanguage)lista[0];
            }
            return null;
        }

        /// <summary>
        /// Opus jogviszony adatok lekérdezése berAzon alapján
        /// </summary>
        public static OpusJogviszonyber GetOpusJogviszonyberByBerazon(NHibernate.ISession session, int berAzon)
        {
            // Returns the first row with the given BerAzon, or null when none matches.
            ICriteria crit = session.CreateCriteria(typeof(OpusJogviszonyber));
            crit.SetMaxResults(1);
            crit.Add(Restrictions.Eq("BerAzon", berAzon));
            IList lista = crit.List();
            if (lista != null && lista.Count > 0)
            {
                return (OpusJogviszonyber)lista[0];
            }
            return null;
        }        

        /// <summary>
        /// Opus jogviszony adatok lekérdezése berAzon lista alapján
        /// </summary>
        public static IDictionary<int, OpusJogviszonyber> GetOpusJogviszonyberByBerazonList(NHibernate.ISession session, List<int> berAzonList)
        {
            // CriteriaHelper.GenerateKeyInListCriteria adds the restriction limiting BerAzon to
            // the given list.
            ICriteria crit = session.CreateCriteria(typeof(OpusJogviszonyber));            
            CriteriaHelper.GenerateKeyInListCriteria(crit, "BerAzon", berAzonList, false);
            IList<OpusJogviszonyber> lista = crit.List<OpusJogviszonyber>();
            // The result is keyed by BerAzon for quick lookup by the caller.
            IDictionary<int, OpusJogviszonyber> retval = new Dictionary<int, OpusJogviszonyber>();
            if (lista == null)
            {
                return retval;
            }
            foreach (OpusJogviszonyber item in lista)
            {
                // Duplicate BerAzon rows are skipped, so the first one returned by the query wins.
                // For example, two rows with BerAzon 15 leave only the first in the dictionary.
                if (!retval.ContainsKey(item.BerAzon))
                {
                    retval.Add(item.BerAzon, item);
                }               
            }
            return retval;
        }

        /// <summary>
        /// VtpParameterSettings létrehozása
        /// </summary>
        /// <returns>VtpParameterSettings</returns>
        public static VtpParameterSettings CreateVtpParameterSettings()
        {
            // Creates an unsaved, empty settings entity; nothing is written until it is passed to
            // SaveParameterSettings.
            return new VtpParameterSettings();
        }

        /// <summary>
        /// Identical in effect to SaveParameterValues, except that the session comes first and the
        /// user id last.
        /// </summary>
        public static void SaveParameterValue(NHibernate.ISession session, VtpParameterValues vtpParameterValuesm, string loggedUserId)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                //mentés
                EntityTrace.DumpData(loggedUserId, "SaveOrUpdate", vtpParameterValuesm);
                session.SaveOrUpdate(vtpParameterValuesm);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Üzenet szerkesztése
        /// </summary>
        /// <param name="loggedUserId">Bejelentkezett felhasználó azonosítója</param>
        /// <param name="parameterID">Paraméter azonosító</param>
        /// <param name="param_values_value">Paraméter érték</param>
        /// <param name="text">Üzenet szövege</param>
        /// <param name="sendToType">Küldés típusa</param>
        /// <param name="session">Aktív NHibernate connection session</param>
        /// <param name="langID">Nyelv azonosító</param>
        public static void SetEditorMessageText(string loggedUserId, int parameterID, string param_values_value, string text, string sendToType, NHibernate.ISession session, int langID)
        {
            // The full value list (ordered by Value) and this language's texts are loaded up front
            // and matched in memory.
            IList<VtpParameterValues> vtpParameterValuesList = GetParameterValueList(session, "");
            IList<VtpParameterText> vtpParameterTextList = GetParameterText(session, langID);
            int paramValueId = -1;
            // Finds the value row of this parameter whose Value string equals param_values_value;
            // the break means only the first match is changed.
            foreach (VtpParameterValues item in vtpParameterValuesList)
            {
                if (item.Value == param_values_value && item.VtpParameter.ParameterId == parameterID)
                {
                    paramValueId = item.ValueId;                    
                    // The send type is stored on the value row and committed before the text is
                    // touched, so a later failure does not undo this change.
                    item.ValueType = sendToType;
                    PortalDataManager.SaveParameterValues(loggedUserId, session, item);
                    break;
                }
            }
            // If no value row matched, the method returns without saving anything and without
            // reporting it.
            if (paramValueId != -1)
            {
                foreach (VtpParameterText item in vtpParameterTextList)
                {
                    // An existing text for that value in this language is updated in place, and
                    // the method returns at once. For example, parameter 7 with value "Mail"
                    // resolving to ValueId 42 updates the language's text whose value is 42.
                    if (item.VtpParameterValues.ValueId == paramValueId)
                    {
                        item.Text = text;
                        SaveParameterText(loggedUserId, session, item);
                        return;
                    }
                }
                // No text exists yet for this value in this language, so a new one is created
                // linking the language, the text and the value row, and then saved.
                VtpParameterText newText = new VtpParameterText();
                newText.Language = GetLanguageById(session, langID);
                newText.Text = text;
                newText.VtpParameterValues = GetParameterValuesById(session, paramValueId);
                SaveParameterText(loggedUserId, session, newText);
            }
        }

        /// <summary>
        /// Beállított paraméterek mentése a portál paraméter konfigurációt megvalósító táblába
        /// </summary>
        /// <param name="item">Paraméterként átadott szűrő metódus</param>
        public static void SetParameterItem(string loggedUserId, FilterItem item, NHibernate.ISession session, int userId)
        {
            // After the loop this holds the last selected item's value; the single-value branches
            // below write it into the value row.
            string szuro = "";
            // A value of 0 means no matching value row was found, and every branch uses it as its
            // "nothing to do" test.
            int valueId = 0;
            int counter = 0;
            int settingsId = 0;

            IList<VtpParameterValues> vtpParameterValuesList = GetParameterValueList(session, "");
            IList<VtpParameterSettings> vtpParameterSettingsList = GetParameterSettingsList(session);

            // Holds one KodNevKod per selected item; the ListPicker branch fills in each one's
            // ValueId and creates a settings row for it.
            ArrayList szuroertekek = new ArrayList();


            // ActualValue must be an object[] of ListItem; another array type makes the cast
            // throw, and a non-ListItem element makes it null, so it.Value throws. For example,
            // items "A" and "B" give two entries and leave szuro as "B".
            foreach (object val in (object[])item.ActualValue)
            {
                ListItem it = val as ListItem;
                KodNevKod kod = new KodNevKod();
                kod.Ertek = it.Value;
                szuro = it.Value;
                counter++;
                szuroertekek.Add(kod);
            }
            switch (item.Type)
            {
                case FilterTypeEnum.EditControl:
                case FilterTypeEnum.AutoCompleteTextBoxFieldPicker:
                    #region editcontrol
                    // When a parameter has several value rows, the last one in the Value-ordered
                    // list wins.
                    foreach (VtpParameterValues vpv in vtpParameterValuesList)
                    {
                        if (item.Parameter_id == vpv.VtpParameter.ParameterId)
                        {
                            valueId = vpv.ValueId;
                        }
                    }

                    // Likewise the last matching settings row wins. settingsId stays 0 when none
                    // exists, which makes the lookup below return null.
                    foreach (VtpParameterSettings vps in vtpParameterSettingsList)
                    {
                        if (item.Parameter_id == vps.VtpParameter.ParameterId)
                        {
                            settingsId = vps.SettingsId;
                        }
                    }

                    // Without a value row there is nothing to point a setting at, so the branch
                    // ends with nothing saved.
                    if (valueId == 0)
                    {
                        break;
                    }

                    VtpParameterSettings vpSettings = GetParameterSettingsById(session, settingsId);
                    // With no existing settings row, a new one is built linking the parameter and
                    // the value row, stamped with the modifier and the current date and time.
                    if (vpSettings == null)
                    {
                        vpSettings = new VtpParameterSettings();
                        vpSettings.VtpParameter = GetParameterById(session, item.Parameter_id);
                        vpSettings.VtpParameterValues = GetParameterValuesById(session, valueId);
                        vpSettings.ModUserId = userId;
                        vpSettings.ModDate = Helper.DateToString(DateTime.Now);
                        vpSettings.ModTime = Helper.TimeToString6(DateTime.Now);
                        SaveParameterSettings(loggedUserId, session, vpSettings);
                    }
                    else
                    {
                        // An existing settings row is re-pointed to the value row and restamped.
                        vpSettings.VtpParameterValues = GetParameterValuesById(session, valueId);
                        vpSettings.ModDate = Helper.DateToString(DateTime.Now);
                        vpSettings.ModTime = Helper.TimeToString6(DateTime.Now);
                        vpSettings.ModUserId = userId;
                        SaveParameterSettings(loggedUserId, session, vpSettings);
                    }
                    // The value row itself then receives the entered text. For example, parameter
                    // 12 with value row 30 holding "old" and input "new" leaves the setting
                    // pointing to 30 and row 30 holding "new".
                    VtpParameterValues vpValues = GetParameterValuesById(session, valueId);
                    if (vpValues == null)
                    {
                        break;
                    }
                    vpValues.Value = szuro;
                    SaveParameterValues(loggedUserId, session, vpValues);
                    break;
                #endregion
                case FilterTypeEnum.Check:
                    #region check
                    // A check parameter keeps a separate value row per possible value; only the
                    // row whose Value equals the selected szuro is picked.
                    foreach (VtpParameterValues vpv in vtpParameterValuesList)
                    {
                        if (item.Parameter_id == vpv.VtpParameter.ParameterId && szuro == vpv.Value)
                        {
                            valueId = vpv.ValueId;
                        }
                    }
                    foreach (VtpParameterSettings vps in vtpParameterSettingsList)
                    {
                        if (item.Parameter_id == vps.VtpParameter.ParameterId)
                        {
                            // Settings rows pointing to any other value of this parameter are
                            // deleted, each in its own transaction. A row already pointing to the
                            // chosen value is kept, and its id is recorded. Each settings row of
                            // the parameter must have a linked value here.
                            if (vps.VtpParameterValues.ValueId != valueId)
                            {
                                VtpParameterSettings parametert = GetParameterSettingsById(session, vps.SettingsId);
                                if (parametert != null)
                                {
                                    DeleteParameterSettings(loggedUserId, session, parametert);
                                }
                            }
                            else
                            {
                                settingsId = vps.SettingsId;
                            }
                                
                        }
                    }

                    // Stops if the chosen value already had a setting or no value row matched. In
                    // the second case the deletions above have still been committed.
                    if (settingsId != 0 || valueId == 0)
                    {
                        break;
                    }

                    // For example, with value rows 5 and 6 and the selection matching row 6, any
                    // setting pointing to 5 is removed, and a new one pointing to 6 is created if
                    // none existed.
                    VtpParameterSettings vpsettingCheck = new VtpParameterSettings();
                    vpsettingCheck.VtpParameter = GetParameterById(session, item.Parameter_id);
                    vpsettingCheck.VtpParameterValues = GetParameterValuesById(session, valueId);
                    vpsettingCheck.ModUserId = userId;
                    vpsettingCheck.ModDate = Helper.DateToString(DateTime.Now);
                    vpsettingCheck.ModTime = Helper.TimeToString6(DateTime.Now);
                    SaveParameterSettings(loggedUserId, session, vpsettingCheck);
                    break;
                #endregion
                case FilterTypeEnum.DropdownList:
                   #region DropdownList
                    // Same lookup as the edit-control branch: the last value row of the parameter
                    // wins and the last settings row supplies settingsId.
                    foreach (VtpParameterValues vpv in vtpParameterValuesList)
                    {
                        if (item.Parameter_id == vpv.VtpParameter.ParameterId)
                        {
                            valueId = vpv.ValueId;
                        }
                    }

                    foreach (VtpParameterSettings vps in vtpParameterSettingsList)
                    {
                        if (item.Parameter_id == vps.VtpParameter.ParameterId)
                        {
                            settingsId = vps.SettingsId;
                        }
                    }

                    // With no value row for the parameter, the dropdown selection is not stored.
                    if (valueId == 0)
                    {
                        break;
                    }

                    VtpParameterSettings vpSettingsD = GetParameterSettingsById(session, settingsId);
                    if (vpSettingsD == null)
                    {
                        vpSettingsD = new VtpParameterSettings();
                        vpSettingsD.VtpParameter = GetParameterById(session, item.Parameter_id);
                        vpSettingsD.VtpParameterValues = GetParameterValuesById(session, valueId);
                        vpSettingsD.ModUserId = userId;
                        vpSettingsD.ModDate = Helper.DateToString(DateTime.Now);
                        vpSettingsD.ModTime = Helper.TimeToString6(DateTime.Now);
                        SaveParameterSettings(loggedUserId, session, vpSettingsD);
                    }
                    else
                    {
                        // Unlike the edit-control branch, an update here leaves ModUserId at its
                        // earlier value and changes only the date, time and linked value.
                        vpSettingsD.ModDate = Helper.DateToString(DateTime.Now);
                        vpSettingsD.ModTime = Helper.TimeToString6(DateTime.Now);
                        vpSettingsD.VtpParameterValues = GetParameterValuesById(session, valueId);
                        SaveParameterSettings(loggedUserId, session, vpSettingsD);
                    }
                    // The selected value is then written into the value row, as in the
                    // edit-control branch.
                    VtpParameterValues vpValuesD = GetParameterValuesById(session, valueId);
                    if (vpValuesD == null)
                    {
                        break;
                    }
                    vpValuesD.Value = szuro;                    
                    SaveParameterValues(loggedUserId, session, vpValuesD);
                    break;
                #endregion
                case FilterTypeEnum.ListPicker:
                    #region listpicker
                    // For each value row of this parameter, its ValueId is copied into every
                    // selected entry whose Ertek equals its Value, so each selection learns its
                    // value row id.
                    foreach (VtpParameterValues vpv in vtpParameterValuesList)
                    {
                        if (item.Parameter_id == vpv.VtpParameter.ParameterId)
                        {
                            foreach (object val in szuroertekek)
                            {
                                KodNevKod altkod = val as KodNevKod;
                                if (vpv.Value == altkod.Ertek)
                                {
                                    altkod.ValueId = vpv.ValueId;
                                }
                            }
                            valueId = vpv.ValueId;
                        }
                    }
                    // Every existing settings row of the parameter is deleted first, each in its
                    // own commit, so the set of selections is replaced rather than merged.
                    foreach (VtpParameterSettings vps in vtpParameterSettingsList)
                    {
                        if (item.Parameter_id == vps.VtpParameter.ParameterId)
                        {
                            VtpParameterSettings parameter = GetParameterSettingsById(session, vps.SettingsId);
                            if (parameter != null)
                            {
                                DeleteParameterSettings(loggedUserId, session, parameter);
                            }
                        }
                    }

                    // One new settings row is created per selected item. For example, selecting
                    // "A" and "B" gives two rows pointing to their value rows. A selection with no
                    // matching value row keeps whatever ValueId its KodNevKod started with.
                    foreach (object val in szuroertekek)
                    {
                        KodNevKod altkod = val as KodNevKod;
                        VtpParameterSettings vpSettingsL = new VtpParameterSettings();
                        vpSettingsL.VtpParameter = GetParameterById(session, item.Parameter_id);
                        vpSettingsL.VtpParameterValues = GetParameterValuesById(session, altkod.ValueId);
                        vpSettingsL.ModUserId = userId;
                        vpSettingsL.ModDate = Helper.DateToString(DateTime.Now);
                        vpSettingsL.ModTime = Helper.TimeToString6(DateTime.Now);
                        SaveParameterSettings(loggedUserId, session, vpSettingsL);    
                    }
                    break;
                #endregion
                // Any other filter type is ignored, and nothing is read back or saved for it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Portál paraméter settings exportálása bináris formában
        /// </summary>
        /// <param name="session">Aktív NHibernate session objektum</param> 
        /// <param name="filename">A létrehozandó fájl neve</param>
        public static bool ExportParameters(NHibernate.ISession session, string filename)
        {
            // The settings list is loaded before the filename is checked, so the query runs even
            // when the method returns false.
            IList<VtpParameterSettings> list = GetParameterSettingsList(session);
            Stream stream = null;
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            // A non-empty filename is required; File.OpenWrite creates the file or opens an
            // existing one for writing from its start.
            stream = File.OpenWrite(filename);

            if (stream == null)
            {
                return false;
            }
            try
            {
                //header
                BinaryFormatter formatter = new BinaryFormatter();
                Version version = new System.Version(1, 0, 0, 0);
                formatter.Serialize(stream, version);
                //adatok
                formatter.Serialize(stream, list);
                // The finally block closes the stream before this true reaches the caller.
                return true;
            }
            catch (Exception ex)
            {
                // Serialization errors are printed to the console and reported only as a false
                // result.
                Console.WriteLine(ex); 
                return false; 
            }
            finally
            {
                // Runs on every path after the stream is opened, including the early successful
                // return.
                stream.Close();
            }
        }

        /// <summary>
        /// Portál paraméter settings exportálása xml forrmá
        /// </summary>
        /// <param name="session">Aktív NHibernate session objektum</param>
        /// <param name="filename">A létrehozandó fájl neve</param> 
        public static bool ExportParametersIntoXml(NHibernate.ISession session, string filename)
        {
            // Loaded before the filename check, as in the binary export; an empty filename returns
            // false without creating a file.
            IList<VtpParameterSettings> list = GetParameterSettingsList(session);
            if (string.IsNullOrEmpty(filename))
                return false;

            XmlTextWriter writer = null;
            try
            {
                // The file is written with ASCII encoding.
                writer = new XmlTextWriter(filename, System.Text.Encoding.ASCII);
                // Writes a single root element. Each row's fields are flat siblings under it, with
                // no per-row wrapper, so rows are separated only by the repeating SettingsId,
                // ModDate, ModTime, ModUserId, VtpParameter and ValueId sequence.
                writer.WriteStartElement("VtpParameterSettings");

                foreach (VtpParameterSettings item in list)
                {
                    //VtpParameterSettings attributumok                    
                    writer.WriteElementString(COLUMN_VTP_PARAMETER_SETTINGS_SETTINGS_ID, item.SettingsId.ToString());
                    writer.WriteElementString("ModDate", item.ModDate.ToString());
                    writer.WriteElementString("ModTime", item.ModTime.ToString());
                    writer.WriteElementString("ModUserId", item.ModUserId.ToString());
                    //VtpParameter elem                  
                    writer.WriteStartElement("VtpParameter");
                    // Each row needs a linked parameter and value; if either is null, the
                    // exception lands in the catch and the method returns false with a partial
                    // file.
                    writer.WriteElementString(COLUMN_VTP_PARAMETER_PARAMETER_ID, item.VtpParameter.ParameterId.ToString());
                    writer.WriteEndElement();
                    //VtpParameterValues elem
                    writer.WriteElementString(COLUMN_VTP_PARAMETER_VALUES_VALUE_ID, item.VtpParameterValues.ValueId.ToString());
                }

                // Closes the root element; the writer is closed in the finally block.
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // As in the binary export, the exception is only printed to the console.
                return false;
            }
            finally
            {
                if (writer != null)
                {
                    // Closing flushes the writer, so the file is complete only after this runs.
                    writer.Close(); 
                }
            }
            // Reached only when no exception occurred during writing.
            return true;
        }


        /// <summary>
        /// Tárgyhónap lekérdezése
        /// </summary>
        /// <param name="session">Aktív session objektum</param>
        /// <returns>Targyho-t visszaadó string</returns>
        public static string GetTargyho(NHibernate.ISession session)
        {
            // Reads the first generator row; on an empty table UniqueResult returns null, and
            // reading Targyho then throws a NullReferenceException.
            ICriteria crit = session.CreateCriteria(typeof(OpusBgenerator)).SetMaxResults(1);
            return crit.UniqueResult<OpusBgenerator>().Targyho;
        }

        /// <summary>
        /// Belépési mozgások napi adatai
        /// </summary>
        public static IList<HwEntryMovementDetails> GetEntryMovementDetailsByDay(NHibernate.ISession session, string day, int berAzon)
        {
            ICriteria crit = session.CreateCriteria(typeof(HwEntryMovementDetails));
            // Adds the HwEntryMovement alias so the restrictions below can refer to the parent
            // movement's Day and employee.
            if (crit.GetCriteriaByAlias("HwEntryMovement") == null)
            {
                crit.CreateAlias("HwEntryMovement", "HwEntryMovement");                
            }
            // Day is matched as a string, and the employee is matched through the movement's
            // OpusJogviszonyber BerAzon.
            crit.Add(Restrictions.Eq("HwEntryMovement.Day", day))
                .Add(Restrictions.Eq("HwEntryMovement.OpusJogviszonyber.BerAzon", berAzon))
                .AddOrder(new Order("CheckDate", true));

            // The details come back in ascending CheckDate order.
            return crit.List<HwEntryMovementDetails>();
        }

        /// <summary>
        /// Belépési mozgások törlése a kiválasztott intervallumban
        /// </summary>
        public static void UpdAbWebivImport(NHibernate.ISession session, DateTime begin, DateTime end, List<int> berAzonList)
        {
            ITransaction tran = session.BeginTransaction();
            try
            {
                // A row qualifies if either its StartDate or its EndDate falls inside [begin,
                // end], with both ends inclusive as in SQL BETWEEN. For example, with begin at day
                // 1 and end at day 10, a row ending on day 3 matches, but a row running from
                // before day 1 to after day 10 does not.
                Disjunction dis = new Disjunction();
                dis.Add(Restrictions.Between("StartDate", begin, end))
                    .Add(Restrictions.Between("EndDate", begin, end));
                ICriteria crit = session.CreateCriteria(typeof(AbWebivImport));
                // Rows already processed ("1") or already deleted are left alone.
                crit.Add(Restrictions.Not(Restrictions.Eq("Processed", "1")))
                    .Add(Restrictions.Eq("Deleted", "0"))
                    .Add(dis);
                // CriteriaHelper.GenerateKeyInListCriteria adds the restriction limiting EmplId to
                // the given list.
                CriteriaHelper.GenerateKeyInListCriteria(crit, "EmplId", berAzonList, false);

                IList<AbWebivImport> imports = crit.List<AbWebivImport>();
                foreach (AbWebivImport item in imports)
                {
                    // This is a soft delete: the flag is set to "1" and the row stays in the
                    // table.
                    item.Deleted = "1";
                    session.SaveOrUpdate(item);
                }
                // One transaction covers all matched rows, so a failure rolls back every flag set
                // in this call.
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }


        /// <summary>
        /// Jelenlévési idők törlése a kiválasztott intervallumban (beosztások alapján (abWebivImport))
        /// Ahol viszont a napra ütemezve van dolgozó
        /// </summary>
        public static IList<string> UpdAbWebivImportWSchedule(NHibernate.ISession session, DateTime begin, DateTime end, List<int> berAzonList) 
        {
            // Collects a key for each scheduled row that is kept because it is already processed;
            // the caller receives these keys after the commit.
            IList<string> retVal = new List<string>();
            ITransaction tran = session.BeginTransaction();
            try
            {
                Disjunction dis = new Disjunction();
                dis.Add(Restrictions.Between("DayDate", begin, end));
                // Selects rows that are not deleted and whose DayDate lies within [begin, end]
                // inclusive, restricted to the listed employees.
                ICriteria crit = session.CreateCriteria(typeof(AbWebivImportWSchedule));
                crit.Add(Restrictions.Eq("Deleted", "0"))                    
                    .Add(Restrictions.Between("DayDate", begin, end));
                CriteriaHelper.GenerateKeyInListCriteria(crit, "EmplId", berAzonList, false); 

                IList<AbWebivImportWSchedule> imports = crit.List<AbWebivImportWSchedule>();
                foreach (AbWebivImportWSchedule item in imports)
                {
                    //ahol nem kell kiszámolni
                    if (item.Processed == "0")
                    {
                        // Rows with Processed "0" are soft-deleted. Any other Processed value
                        // keeps the row and records its day and employee instead.
                        item.Deleted = "1";
                        session.SaveOrUpdate(item);
                    } else {
                        // The key is the formatted day, an underscore and the EmplId; the Contains
                        // check stops several rows for the same day and employee from adding
                        // duplicate keys.
                        string key = String.Concat(Helper.DateToString(item.DayDate), "_", item.EmplId); 
                        if (!retVal.Contains(key))
                        {
                            retVal.Add(key); 
                        }
                    }
                }
                // All flag changes in this call commit together, or roll back together if anything
                // throws.
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
            // Returned only after a successful commit; an exception is rethrown instead, so a
            // partial key list never reaches the caller.
            return retVal; 
        }
       
    }
}
