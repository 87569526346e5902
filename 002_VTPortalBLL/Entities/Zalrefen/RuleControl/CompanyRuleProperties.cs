/*
 * Holds a set of company rule settings as independent read-write properties with no logic or
 * validation of its own: optional begin and end dates, collective agreement flags with an optional
 * expiry date and an expiry method, two further flags and several integer values.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.RuleControl
{
    public class CompanyRuleProperties
    {
        /// <summary>
        /// Null means no begin date is set; nothing checks that CRBegin comes before CREnd.
        /// </summary>
        private DateTime? m_CRBegin;
        public DateTime? CRBegin
        {
            set { m_CRBegin = value; }
            get { return m_CRBegin; }
        }

        private DateTime? m_CREnd;
        public DateTime? CREnd
        {
            set { m_CREnd = value; }
            get { return m_CREnd; }
        }
        
        private bool m_CRCollectiveAgreementIs;
        public bool CRCollectiveAgreementIs
        {
            set { m_CRCollectiveAgreementIs = value; }
            get { return m_CRCollectiveAgreementIs; }
        }

        private bool m_CRCollectiveAgreementExpires;
        public bool CRCollectiveAgreementExpires
        {
            set { m_CRCollectiveAgreementExpires = value; }
            get { return m_CRCollectiveAgreementExpires; }
        }

        /// <summary>
        /// Kept apart from CRCollectiveAgreementExpires: a date may be set while that flag is
        /// false, and the flag may be true while this stays null.
        /// </summary>
        private DateTime? m_CRCollectiveAgreementExpiresDate;
        public DateTime? CRCollectiveAgreementExpiresDate
        {
            set { m_CRCollectiveAgreementExpiresDate = value; }
            get { return m_CRCollectiveAgreementExpiresDate; }
        }

        /// <summary>
        /// Starts at the enum's zero value, which the default constructor does not change.
        /// </summary>
        private CollectiveAgreementExpiresMethodEnum m_CRCollectiveAgreementExpiresMethod;
        public CollectiveAgreementExpiresMethodEnum CRCollectiveAgreementExpiresMethod
        {
            set { m_CRCollectiveAgreementExpiresMethod = value; }
            get { return m_CRCollectiveAgreementExpiresMethod; }
        }

        private bool m_CRSundayIsWorking;
        public bool CRSundayIsWorking
        {
            set { m_CRSundayIsWorking = value; }
            get { return m_CRSundayIsWorking; }
        }

        private bool m_CRkHolidayInOperation;
        public bool CRkHolidayInOperation
        {
            set { m_CRkHolidayInOperation = value; }
            get { return m_CRkHolidayInOperation; }
        }

        /// <summary>
        /// Like the other int settings below, defaults to 0 and accepts any value, negative ones
        /// included.
        /// </summary>
        private int m_CROrderedAnnualNumberOfHours;
        public int CROrderedAnnualNumberOfHours
        {
            set { m_CROrderedAnnualNumberOfHours = value; }
            get { return m_CROrderedAnnualNumberOfHours; }
        }

        private int m_CRDayBeforeGrantingTheSubject;
        public int CRDayBeforeGrantingTheSubject
        {
            set { m_CRDayBeforeGrantingTheSubject = value; }
            get { return m_CRDayBeforeGrantingTheSubject; }
        }

        private int m_CRRelevantPeriodPriorTo;
        public int CRRelevantPeriodPriorTo
        {
            set { m_CRRelevantPeriodPriorTo = value; }
            get { return m_CRRelevantPeriodPriorTo; }
        }

        private int m_CRRedirecHosting;
        public int CRRedirecHosting
        {
            set { m_CRRedirecHosting = value; }
            get { return m_CRRedirecHosting; }
        }

        private int m_CRRedirecHostingMaxDay;
        public int CRRedirecHostingMaxDay
        {
            set { m_CRRedirecHostingMaxDay = value; }
            get { return m_CRRedirecHostingMaxDay; }
        }

        /// <summary>
        /// Leaves every setting at its type default: null dates, false flags, 0 integers and the
        /// zero value of the enum.
        /// </summary>
        public CompanyRuleProperties()
        {
        }
    }
}
