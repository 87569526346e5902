/*
 * Wraps a WpFramePeriod data object so that callers read and edit a frame period through typed
 * properties, and then store or remove it through an NHibernate session. Nearly every property
 * passes straight through to a field of the wrapped object. A few properties convert values on the
 * way: the rule-group type becomes an enum, the rule group becomes a RuleGroup built with the
 * culture, the dates get display formatting, and the rule-group text is taken in Danish. Save and
 * Delete each run their single operation inside a transaction of their own on the session the
 * caller passes in.
 */
using System.Linq;
using System.Web;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen
    {
    public class FramePeriod
    {
        #region Local Variables

        /// <summary>
        /// The wrapped object is shared with whoever calls GetDalObject, so edits made through this
        /// class and through that reference affect the same instance.
        /// </summary>
        private WpFramePeriod m_wpFramePeriod;
        private VTPCultureInfo m_culture;
        
        
        #endregion

        public FramePeriod(VTPCultureInfo culture, WpFramePeriod wpFramePeriod)
        {
            m_culture = culture;
            m_wpFramePeriod = wpFramePeriod;
        }
        /// <summary>
        /// Starts from a new, empty WpFramePeriod, which suits building a record that Save will
        /// insert.
        /// </summary>
        public FramePeriod(VTPCultureInfo culture)
        {
            m_culture = culture;
            m_wpFramePeriod = new WpFramePeriod();
        }
        
        public int FramePeriodId
        {
            get { return m_wpFramePeriod.FramePeriodId; }
            set { m_wpFramePeriod.FramePeriodId = value; }
        }
        public virtual int LabourRelationId
        {
            get { return m_wpFramePeriod.LabourRelationId; }
            set { m_wpFramePeriod.LabourRelationId = value; }
        }
        public virtual RuleGroupTypeEnum PlanRuleGroupType
        {
            // The value is stored as an int and cast in both directions, so an int with no
            // matching enum member passes through unchanged.
            get { return (RuleGroupTypeEnum) m_wpFramePeriod.PlanRuleGroupType; }
            set { m_wpFramePeriod.PlanRuleGroupType = (int) value; }
        }
        public virtual RuleGroup WpPlanRuleGroup
        {
            // Each read builds a new RuleGroup around the current data-object rule group, so two
            // reads return different wrappers over the same data.
            get { return new RuleGroup(m_culture, m_wpFramePeriod.WpRuleGroup); }
            set
            {
                // Only the value's underlying data object is stored, and a null value throws
                // NullReferenceException here.
                m_wpFramePeriod.WpRuleGroup = value.GetDalObject(); 
            }
        }


        public string ValidFromDisplay
        {
            get
            {
                // An empty date string stays empty instead of going through the formatter.
                if (ValidFrom == "")
                    return "";
                return Helper.StrinDateToStringDateDisplay(ValidFrom);
            }
        }
        public string ValidToDisplay
        {
            get
            {
                if (ValidTo == "")
                    return "";
                return Helper.StrinDateToStringDateDisplay(ValidTo);
            }
        }

        public virtual string ValidFrom
        {
            get { return m_wpFramePeriod.ValidFrom; }
            set { m_wpFramePeriod.ValidFrom = value; }
        }
        public virtual string ValidTo
        {
            get { return m_wpFramePeriod.ValidTo; }
            set { m_wpFramePeriod.ValidTo = value; }
        }

        /// <summary>
        /// User update setting modified user and date
        /// </summary>
        public virtual int ModUserId
        {
            get { return m_wpFramePeriod.ModUserId; }
            set { m_wpFramePeriod.ModUserId = value; }
        }
        public virtual string ModDate
        {
            get { return m_wpFramePeriod.ModDate; }
            set { m_wpFramePeriod.ModDate = value; }
        }

        public WpFramePeriod GetDalObject()
        {
            return m_wpFramePeriod;
        }
        public virtual string RuleGroupText
        {
            get
            {
                // SingleOrDefault throws if more than one Danish text exists. When none exists,
                // the ?. and ?? operators yield an empty string.
                if (m_wpFramePeriod.WpRuleGroup != null)
                    return m_wpFramePeriod.WpRuleGroup.WpRulesGroupTextList.SingleOrDefault<WpRulesGroupText>(x => x.LanguageId == (int)LanguageTypeEnum.Danish)?.Text ?? string.Empty;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Lưu các giá trị ngoài DB
        /// </summary>
        public void Save(NHibernate.ISession session)
        {
            // Any exception rolls the transaction back and is then rethrown, so the caller sees
            // the original error.
            NHibernate.ITransaction tran = session.BeginTransaction();

            try
            {
                session.SaveOrUpdate(m_wpFramePeriod);
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Xóa dữ liệu ngoài DB
        /// </summary>
        public void Delete(NHibernate.ISession session)
        {
            NHibernate.ITransaction tran = session.BeginTransaction();
            try
            {
                // Uses the same commit, rollback and rethrow pattern as Save.
                session.Delete(m_wpFramePeriod);

                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }
    }
}
