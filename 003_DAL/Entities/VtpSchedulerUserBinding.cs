/*
 * Stores one binding between a scheduler, identified by a string, and a target given by a numeric
 * type and id, with string validity bounds. Equality and the hash code rest on Id alone, using the
 * same pattern as the other keyed entities here.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class VtpSchedulerUserBinding : EntityBase
    {
        public VtpSchedulerUserBinding() 
	    {
		    // The string fields also have "" initializers, so they are empty both before and after
		    // this body runs; the numeric fields start at 0.
		    m_id = 0;
		    m_scheduler_id = string.Empty;
		    m_binding_type = 0;
		    m_binding_id = 0;
		    m_valid_from = string.Empty;
		    m_valid_to = string.Empty;
	    }

	    public virtual int Id
	    {
		    get { return m_id; }
		    set { m_id = value; }
	    }

	    public virtual string SchedulerId
	    {
		    get { return m_scheduler_id; }
		    set { m_scheduler_id = value; }
	    }
 	    
	    public virtual int BindingType
	    {
		    get { return m_binding_type; }
		    set { m_binding_type = value; }
	    }
 	    
	    public virtual int BindingId
	    {
		    get { return m_binding_id; }
		    set { m_binding_id = value; }
	    }
 	    
	    public virtual string ValidFrom
	    {
		    get { return m_valid_from; }
		    set { m_valid_from = value; }
	    }

        public virtual string ValidTo
        {
            get { return m_valid_to; }
            set { m_valid_to = value; }
        }

        /// <summary>
        /// Overridable function to compare two Entites.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            VtpSchedulerUserBinding vtpSchedulerUserBindings = (VtpSchedulerUserBinding)obj;

            // Two bindings are equal when their exact types and their Ids match. Two new bindings,
            // both with Id 0, therefore compare equal.
            return (vtpSchedulerUserBindings != null) &&
                this.m_id == vtpSchedulerUserBindings.Id;
        }

        /// <summary>
        /// Overridable hash function. 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // The hash is 1539 * Id, so every binding with Id 0 hashes to 0; for example, Id 3
            // gives 4617.
            hash = 27 * hash * m_id.GetHashCode();
            return hash;
        }

        #region Private fields

        private int m_id;
	    private string m_scheduler_id = "";
	    private int m_binding_type;
	    private int m_binding_id;
	    private string m_valid_from = "";
	    private string m_valid_to = "";

        #endregion
    }
}
