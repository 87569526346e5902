/*
 * Links two WpPlan records, WpPlan and WpPlan2 (exposed as WpPlanTemplate), through one
 * WpPlanFromPlan row that also holds validity strings and a modifying user id. The Plan getters
 * wrap the current DAL plan in a new Plan on every call, and the setters store only that Plan's
 * DAL object. Save and Delete each begin their own transaction on the given session. They commit
 * on success, and on failure they roll back and rethrow.
 */
using VTPortal.DAL.Entities;
using NHibernate;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class PlanFromPlan
    {
        WpPlanFromPlan m_wpPlanFromPlan;
        VTPCultureInfo m_culture;



        public PlanFromPlan(VTPCultureInfo culture, WpPlanFromPlan wpPlanFromPlan)
        {
            this.m_culture = culture;
            this.m_wpPlanFromPlan = wpPlanFromPlan;
        }

        
        /// <summary>
        /// Creates a new, empty record.
        /// </summary>
        /// <param name="culture"></param>
        public PlanFromPlan(VTPCultureInfo culture)
        {
            this.m_culture = culture;

            // An empty data object not yet known to NHibernate, so Save's SaveOrUpdate will treat
            // it as new.
            this.m_wpPlanFromPlan = new WpPlanFromPlan();
        }


        public int Id
        {
            get { return this.m_wpPlanFromPlan.Id; }
            set { this.m_wpPlanFromPlan.Id = value; }
        }

        public Plan WpPlan
        {
            get
            {
                // A new wrapper is made on each read, so holding on to it does not keep a link to
                // this object.
                return new Plan(this.m_culture, this.m_wpPlanFromPlan.WpPlan);
            }
            set
            {
                // Calls GetDalObject on the value, so setting null throws NullReferenceException.
                this.m_wpPlanFromPlan.WpPlan = value.GetDalObject();
            }
        }

        public virtual  Plan WpPlanTemplate
        {
            get
            {
                return new Plan(this.m_culture, this.m_wpPlanFromPlan.WpPlan2);
            }
            set
            {
                this.m_wpPlanFromPlan.WpPlan2 = value.GetDalObject();
            }
        }


        //convert from string format to display format
        public string ValidFromDisplay
        {
            get
            {
                // Only an exact empty string short-circuits. A null ValidFrom is not equal to ""
                // and goes on to the helper.
                if (this.ValidFrom == "")
                {
                    return "";
                }
                return Helper.StrinDateToStringDateDisplay(this.ValidFrom);
            }
        }

        public string ValidToDisplay
        {
            get
            {
                if (this.ValidTo == "")
                {
                    return "";
                }
                return Helper.StrinDateToStringDateDisplay(this.ValidTo);
            }
        }

        public virtual string ValidFrom
        {
            get { return this.m_wpPlanFromPlan.ValidFrom; }
            set { this.m_wpPlanFromPlan.ValidFrom = value; }
        }
        public virtual string ValidTo
        {
            get { return this.m_wpPlanFromPlan.ValidTo; }
            set { this.m_wpPlanFromPlan.ValidTo = value; }
        }

        public string TemplatPlanText
        {
            // Each read builds a throwaway Plan around WpPlan2 just to get its Text.
            get { return this.WpPlanTemplate.Text; }
        }

        public virtual int ModUserId 
        {
            get { return this.m_wpPlanFromPlan.ModUserId; }
            set { this.m_wpPlanFromPlan.ModUserId = value; }
        }


        /// <summary>
        /// Returns the underlying data object.
        /// </summary>
        /// <returns></returns>
        public WpPlanFromPlan GetDalObject()
        {
            return this.m_wpPlanFromPlan;
        }

        public void Save(ISession session)
        {
            ITransaction tx = session.BeginTransaction();

            try
            {
                // SaveOrUpdate lets NHibernate pick insert or update for the row, and the commit
                // flushes it.
                session.SaveOrUpdate(this.m_wpPlanFromPlan);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                // The bare throw keeps the original exception and its stack trace after the
                // rollback.
                throw;
            }
        }

        public void Delete(ISession session)
        {
            ITransaction tx = session.BeginTransaction();

            try
            {
                // Removes the row itself, unlike RuleGroup.Delete, which first sets a Deleted
                // flag.
                session.Delete(this.m_wpPlanFromPlan);

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }




    }
}
