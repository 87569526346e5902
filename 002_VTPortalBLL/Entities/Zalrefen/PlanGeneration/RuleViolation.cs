/*
 * Describes one rule violation: a message plus, optionally, the User, the PlanValue list and the
 * plan date it concerns. The constructor guards only skip the assignment, so a null or empty
 * message leaves Violation null. A null usr or planValues likewise leaves that property null.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.BLL.Entities.Zalrefen.PlanGeneration
{
    public class RuleViolation
    {
        /// <summary>
        /// PlanDateTime stays default(DateTime) with this overload and the next; only the
        /// four-argument overload sets it.
        /// </summary>
        public RuleViolation(string violation)
        {
            if (!String.IsNullOrEmpty(violation)) this.Violation = violation;
        }
        public RuleViolation(string violation, User usr, IList<PlanValue> planValues)
        {
            if (!String.IsNullOrEmpty(violation)) this.Violation = violation;
            if (usr != null) this.Usr = usr;
            if (planValues != null) this.PlanValues = planValues;
        }
        public RuleViolation(string violation, User usr, DateTime planDateTime, IList<PlanValue> planValues)
        {
            if (!String.IsNullOrEmpty(violation)) this.Violation = violation;
            PlanDateTime = planDateTime;
            if (usr != null) this.Usr = usr;
            if (planValues != null) this.PlanValues = planValues;
        }

        #region Properties
        public string Violation
        {
            set;
            get;
        }

        public User Usr
        {
            set;
            get;
        }

        public IList<PlanValue> PlanValues
        {
            set;
            get;
        }
        public DateTime PlanDateTime { get; set; }
        #endregion

    }
}
