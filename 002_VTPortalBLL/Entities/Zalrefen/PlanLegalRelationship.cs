/*
 * Wraps a WpPlanLegalRelationship data object, exposes its fields as properties and saves it
 * through an NHibernate session. Each property reads or writes the wrapped object directly, except
 * Modified, which lives only in this wrapper. Plan converts between the Plan business object and
 * its data object on every access.
 */
using VTPortal.DAL.Entities;
using NHibernate;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class PlanLegalRelationship
    {
        private WpPlanLegalRelationship m_planLegalRelationship;
        private VTPCultureInfo m_culture;

        private VtpList<PlanFromPlan> m_planFromPlanList;
         
        private bool m_modified;

        /// <summary>
        /// Writes berazon into the given data object, replacing whatever LegalRelationshipId it
        /// held.
        /// </summary>
        public PlanLegalRelationship(WpPlanLegalRelationship planLegalRelationship, int berazon, VTPCultureInfo culture)
        {
            m_planLegalRelationship = planLegalRelationship;
            m_culture = culture;
            m_planLegalRelationship.LegalRelationshipId = berazon;
        }

        public PlanLegalRelationship(VTPCultureInfo culture)
        {
            m_culture = culture;
            m_planLegalRelationship = new WpPlanLegalRelationship();
        }

        public virtual int Id
        {
            get { return m_planLegalRelationship.Id; }
        }

        public virtual int LegalRelationshipId
        {
            get { return m_planLegalRelationship.LegalRelationshipId; }
            set { m_planLegalRelationship.LegalRelationshipId = value; }
        }

        public virtual Plan Plan
        {
            // Builds a new Plan around the stored data object on every read, so two reads return
            // distinct instances.
            get { return new Plan(m_culture, m_planLegalRelationship.WpPlan); }
            // value must be non-null, since GetDalObject is called on it.
            set { m_planLegalRelationship.WpPlan = value.GetDalObject(); }
        }

        public virtual int ModUserId
        {
            get { return m_planLegalRelationship.ModUserId; }
            set { m_planLegalRelationship.ModUserId = value; }
        }

        /// <summary>
        /// Commits its own transaction, and on any exception rolls back and rethrows the original
        /// exception. Modified is neither read nor reset here.
        /// </summary>
        public void Save(ISession session)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.SaveOrUpdate(m_planLegalRelationship);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        public virtual bool Modified
        {
            get { return m_modified; }
            set { m_modified = value; }
        }
    }
}
