/*
 * Holds one transaction type: a numeric id, a code and a name, the sender and recipient AmEmail
 * records, a one-character mail value, and the list of transactions of this type. Each property
 * reads and writes its own backing field except AmTransactions, which is auto-implemented, and no
 * setter checks or converts its value.
 */
using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmTransactionType : EntityBase
    {
        private int _transTypeId;
        private AmEmail _amEmailFrom;
        private string _transTypeCode;
        private string _transTypeName;
        private AmEmail _emailFormTo;
        /// <summary>
        /// Starts as the null character, the default for char, until SendMail is set.
        /// </summary>
        private System.Char _sendMail;

        public AmTransactionType()
        {
            // Starts as an empty list so transactions can be added to a new type without a null
            // check; the setter can still replace it.
            this.AmTransactions = new List<AmTransaction>();
        }

        
        public virtual int TransTypeId
        {
            get { return _transTypeId; }
            set { _transTypeId = value; }
        }

        public virtual AmEmail AmEmailFrom
        {
            get { return _amEmailFrom; }
            set { _amEmailFrom = value; }
        }

        public virtual string TransTypeCode
        {
            get { return _transTypeCode; }
            set { _transTypeCode = value; }
        }

        public virtual string TransTypeName
        {
            get { return _transTypeName; }
            set { _transTypeName = value; }
        }

        public virtual AmEmail AmEmailTo
        {
            // Backed by _emailFormTo, whose name does not match the property.
            get { return _emailFormTo; }
            set { _emailFormTo = value; }
        }

        public virtual System.Char SendMail
        {
            get { return _sendMail; }
            set { _sendMail = value; }
        }

        public virtual IList<AmTransaction> AmTransactions
        {
            get;
            set;
        }
    }
}
