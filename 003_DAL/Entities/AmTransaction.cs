/*
 * Serializable record of one transaction: its type, the acting VtpUser, the asset, a source and
 * target AmStock, a source and target OpusJogviszonyber, and a date kept as text. There is no
 * constructor, so every reference starts null and TransId starts at 0 until assigned. The From/To
 * pairs are set independently, and nothing here requires either side of a pair to be filled.
 */
using System;
namespace VTPortal.DAL.Entities
{
    [Serializable]
    public class AmTransaction : EntityBase
    {
        private int _transId;
        private AmTransactionType _amTransactionType;
        private VtpUser _vtpUser;
        private AmStock _amStockFrom;
        private AmStock _amStockTo;
        private AmAsset _amAsset;
        /// <summary>
        /// Despite the Id in their names, EmpIdFrom and EmpIdTo hold full OpusJogviszonyber
        /// objects, not numeric keys.
        /// </summary>
        private OpusJogviszonyber _empIdFrom;
        private OpusJogviszonyber _empIdTo;
        /// <summary>
        /// Kept as a plain string; no date format is parsed or checked here.
        /// </summary>
        private string _transDate;

        public virtual int TransId
        {
            get { return _transId; }
            set { _transId = value; }
        }

        public virtual string TransDate
        {
            get { return _transDate; }
            set { _transDate = value; }
        }

        public virtual AmTransactionType AmTransactionType
        {
            get { return _amTransactionType; }
            set { _amTransactionType = value; }
        }

        public virtual VtpUser VtpUser
        {
            get { return _vtpUser; }
            set { _vtpUser = value; }
        }

        public virtual AmStock AmStockFrom
        {
            get { return _amStockFrom; }
            set { _amStockFrom = value; }
        }

        public virtual AmStock AmStockTo
        {
            get { return _amStockTo; }
            set { _amStockTo = value; }
        }

        public virtual AmAsset AmAsset
        {
            get { return _amAsset; }
            set { _amAsset = value; }
        }


        public virtual OpusJogviszonyber EmpIdFrom
        {
            get { return _empIdFrom; }
            set { _empIdFrom = value; }
        }

        public virtual OpusJogviszonyber EmpIdTo
        {
            get { return _empIdTo; }
            set { _empIdTo = value; }
        }
    }
}
