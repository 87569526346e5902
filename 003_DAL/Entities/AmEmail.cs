/*
 * Holds one email definition (form id, name and content) as a serializable entity, together with
 * two lists of AmTransactionType entities kept under separate From and To properties.
 */
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [System.Serializable]
    public class AmEmail : EntityBase
    {
        private int _emailFormId;
        private string _emailName;
        private string _emailContent;

        public AmEmail()
        {
            // Both lists start empty rather than null, so code can add to them or iterate them on
            // a new instance before any list has been assigned.
            AmTransactionTypeFrom = new List<AmTransactionType>();
            AmTransactionTypeTo = new List<AmTransactionType>();
        }

        #region Properties
        public virtual int EmailFormId
        {
            get { return _emailFormId; }
            set { _emailFormId = value; }
        }

        public virtual string EmailName
        {
            get { return _emailName; }
            set { _emailName = value; }
        }

        public virtual string EmailContent
        {
            get { return _emailContent; }
            set { _emailContent = value; }
        }

        public virtual IList<AmTransactionType> AmTransactionTypeFrom { get; set; }

        public virtual IList<AmTransactionType> AmTransactionTypeTo { get; set; }
        #endregion Properties
    }
}
