/*
 * Plain property holder for a scheduler-user binding row. The numeric ids and the binding type are
 * doubles, the scheduler id is a string, and the validity bounds are strings. It has no logic and
 * no equality override.
 */
using System;

namespace VTP.DAL.DataAccessEntities.VtpScheduler
{
    /// <summary>
    /// VTP_SCHEDULER_USER_BINDING tábla mapping osztálya 
    /// </summary>
    public class DAEVtpSchedulerUserBinding
    {
        public virtual double SchedulerUserBindingId { get; set; }

        public virtual string SchedulerId { get; set; }

        public virtual double BindingType { get; set; }

        public virtual double BindingId { get; set; }

        public virtual String ValidFrom { get; set; }

        public virtual String ValidTo { get; set; }
    }
}
