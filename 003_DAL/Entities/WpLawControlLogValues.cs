/*
 * Holds one value row for a law control log. It links the log and an error code, with a from/to
 * date pair kept as strings and the id of the modifying user.
 */
using System;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class WpLawControlLogValues : EntityBase
    {
	    #region Constructors

	    /// <summary>
	    /// This constructor sets nothing, so both date strings and both links start null and the
	    /// two int fields start at 0.
	    /// </summary>
	    public WpLawControlLogValues()
	    {
	    }

	    /// <summary>
	    /// Parameters named law_control_log_id and error_code_id take the linked objects
	    /// themselves, not ids. Id is not set here and stays 0.
	    /// </summary>
	    public WpLawControlLogValues(WpLawControlLog law_control_log_id, WpErrorCode error_code_id, 
            string date_from, string date_to, int mod_user_id)
            : this()
	    {
		    m_law_control_log = law_control_log_id;
		    m_error_code = error_code_id;
		    m_date_from = date_from;
		    m_date_to = date_to; 
		    m_mod_user_id = mod_user_id;
	    }

	    public virtual int Id
	    {
		    get { return m_id; }
		    set { m_id = value; }
	    }
 
	    public virtual WpLawControlLog WpLawControlLog
	    {
		    get { return m_law_control_log; }
		    set { m_law_control_log = value; }
	    }

	    public virtual WpErrorCode WpErrorCode
	    {
		    get { return m_error_code; }
		    set { m_error_code = value;}
	    }

	    public virtual string DateFrom
	    {
		    get { return m_date_from; }
		    set { m_date_from = value; }
	    }

        public virtual string DateTo
        {
            get { return m_date_to; }
            set { m_date_to = value; }
        }

        public virtual int ModUserId
	    {
		    get { return m_mod_user_id; }
		    set { m_mod_user_id = value; }
	    }

	    #endregion
		
	    #region Private fields

	    private int m_id;
	    private WpLawControlLog m_law_control_log;
	    private WpErrorCode m_error_code;
	    private string m_date_from;
	    private string m_date_to; 
	    private int m_mod_user_id;

	    #endregion
    }

}
