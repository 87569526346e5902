/*
 * Wraps a DAL VtpParameterValues record, together with an NHibernate session and a culture, so
 * that business code can read, edit, save and delete one parameter value. Most properties pass
 * straight through to the wrapped record. ParameterId goes one level further, through the record's
 * VtpParameter. LockingDateFrom and LockingDateTo read the stored Value as a range split on '-'.
 * Save and Delete hand the wrapped record and the session to PortalDataManager, so the session
 * given at construction must still be usable when they run.
 */
using System;
using System.Collections.Generic;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using Resources;
using NHibernate;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class ParameterValue
    {
        private VtpParameterValues m_VtpParameterValues;
        private VTPCultureInfo m_culture;
        private readonly ISession m_session;

        public DateTime? LockingDateFrom
        {
            get
            {
                try
                {
                    // The split cuts at every '-', so periods[0] is the text before the first
                    // dash. Any exception here, such as one from a null Value or an unparseable
                    // part, is caught and yields null.
                    string[] periods = m_VtpParameterValues.Value.Split(new char[] { '-' });
                    return Helper.StringToDateTime(periods[0]);
                }
                catch
                {
                    return null;
                }
            }
        }

        public DateTime? LockingDateTo
        {
            get
            {
                try
                {
                    // periods[1] is the text between the first and second dash. A Value with no
                    // dash throws IndexOutOfRangeException, and the catch turns that into null.
                    string[] periods = m_VtpParameterValues.Value.Split(new char[] { '-' });
                    return Helper.StringToDateTime(periods[1]);
                }
                catch
                {
                    return null;
                }
            }
        }

        #region POCO PROPERTIES
        public Int32 ParameterId
        {
            // Reads and writes go through VtpParameter, so both throw when the wrapped record has
            // no parameter attached.
            get { return VtpParameter.ParameterId; }
            set { VtpParameter.ParameterId = value; }
        }

        public String Value
        {
            get { return m_VtpParameterValues.Value; }
            set { m_VtpParameterValues.Value = value; }
        }

        public Int32 ValueId
        {
            get { return m_VtpParameterValues.ValueId; }
            set { m_VtpParameterValues.ValueId = value; }
        }

        public String ValueType
        {
            get { return m_VtpParameterValues.ValueType; }
            set { m_VtpParameterValues.ValueType = value; }
        }

        public VtpParameter VtpParameter
        {
            get { return m_VtpParameterValues.VtpParameter; }
            set { m_VtpParameterValues.VtpParameter = value; }
        }

        public IList<VtpParameterSettings> VtpParameterSettings
        {
            get { return m_VtpParameterValues.VtpParameterSettings; }
            set { m_VtpParameterValues.VtpParameterSettings = value; }
        }

        /// <summary>
        /// There are no null checks, so a null vtpParameterValues makes every pass-through property
        /// throw.
        /// </summary>
        public ParameterValue(ISession session, VTPCultureInfo culture, VtpParameterValues vtpParameterValues)
        {
            m_session = session;
            m_culture = culture;
            m_VtpParameterValues = vtpParameterValues;
        }

        public ParameterValue(ISession session, VTPCultureInfo culture, VtpParameterValues vtpParameterValues, VtpParameter vtpParameter)
        {
            m_session = session;
            m_culture = culture;
            m_VtpParameterValues = vtpParameterValues;
            // Goes through the VtpParameter property, so the parameter is set on the wrapped
            // record itself rather than kept in a field here.
            VtpParameter = vtpParameter;
        }
        #endregion

        /// <summary>
        /// CTOR  OF NEW OBJECT
        /// </summary>
        /// <param name="session"></param>
        /// <param name="culture"></param>
        public ParameterValue(ISession session, VTPCultureInfo culture)
        {
            m_session = session;
            m_culture = culture;
            // Starts from an empty record, which is filled through the properties before Save.
            m_VtpParameterValues = new VtpParameterValues();
        }

        /// <summary>
        /// Torlese
        /// </summary>
        /// <param name="loggedUserId"></param>
        /// <param name="AreYouSure"></param>
        public void Delete(String loggedUserId, Boolean AreYouSure)
        {
            // Nothing is deleted unless the caller passes true.
            if (AreYouSure)
            {
                PortalDataManager.DeleteParameterValues(loggedUserId, m_session, m_VtpParameterValues);
            }
        }

        /// <summary>
        /// Mentese
        /// </summary>
        /// <param name="loggedUserId"></param>
        public void Save(String loggedUserId)
        {
            // SaveParameterValue takes the session first and the user id last, the reverse of
            // DeleteParameterValues.
            PortalDataManager.SaveParameterValue(m_session, m_VtpParameterValues, loggedUserId);
        }


    }
}
