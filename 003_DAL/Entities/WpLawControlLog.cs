using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Equals is not overridden, so two instances are equal only when they are the same reference.
    /// </summary>
    [Serializable]
    public class WpLawControlLog : EntityBase
    {

        #region Members

        private int m_id;
        
        private IList<WpLawControlLogValues> m_WpLawControlLogValuesList;

        private WpPlan m_plan;
            
        /// <summary>
        /// PlanFrom, PlanTo and ControlDate are plain strings. This class neither parses nor checks
        /// their format or order.
        /// </summary>
        private String m_plan_from;

        private String m_plan_to;

        private String m_control_date;

        private int m_mod_user_id;

        #endregion

        #region Constructors
        /// <summary>
        /// The values list is left null and Id is 0. WpLawControlLogValuesList must be assigned
        /// before anything is added to it.
        /// </summary>
        public WpLawControlLog()
        {
        }

        /// <summary>
        /// Despite its name, plan_id takes a WpPlan object. Id and the values list are not set by
        /// this constructor.
        /// </summary>
        public WpLawControlLog (
            WpPlan plan_id,
            String plan_from,
            String plan_to,
            String control_date,
            int mod_user_id)
            : this()
        {
            m_plan = plan_id;
            m_plan_from = plan_from;
            m_plan_to = plan_to;
            m_control_date = control_date;
            m_mod_user_id = mod_user_id;
        }

        #endregion

        #region Properties

        /// <summary>
        /// the unique id
        /// </summary>
        public virtual int Id
        {
            get { return this.m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// WpLawControlLogValue kollekció, amikben az adott munkaterv időszakra levő munkavállalók listája szerepelnek
        /// </summary>
        public virtual IList<WpLawControlLogValues> WpLawControlLogValuesList
        {
            get { return this.m_WpLawControlLogValuesList; }
            set { m_WpLawControlLogValuesList = value; }
        }


        /// <summary>
        /// A Wp plan azonosítója
        /// </summary>
        public virtual WpPlan WpPlan
        {
            get { return this.m_plan; }
            set { m_plan = value; }
        }

        /// <summary>
        /// A Wp plan érvényesség kezdete, beleértve a vizsgált munkavállalók korlátozottságát
        /// </summary>
        public virtual String PlanFrom
        {
            get { return this.m_plan_from; }
            set { m_plan_from = value; }
        }

        /// <summary>
        /// A Wp plan érvényesség vége, beleértve a vizsgált munkavállalók korlátozottságát
        /// </summary>
        public virtual String PlanTo
        {
            get { return this.m_plan_to; }
            set { m_plan_to = value; }
        }

        /// <summary>
        /// Törvénysértési ellenőrzés lefutásának a dátuma
        /// </summary>
        public virtual String ControlDate
        {
            get { return this.m_control_date; }
            set { m_control_date = value; }
        }

        /// <summary>
        /// Módósíó muvelet végrehajtójának azonosítója
        /// </summary>
        public virtual int ModUserId
        {
            get { return this.m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        #endregion
    }

}
