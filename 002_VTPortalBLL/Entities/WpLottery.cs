/*
 * This business-layer WpLottery wraps the DAL entity of the same name and passes every field
 * through to it. Save and Delete each open their own transaction on the given NHibernate session
 * and commit on success. On any exception they roll back and rethrow the original exception. The
 * session is passed per call rather than held by the object.
 */
using System;
using NHibernate;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities
{
    [Serializable]
    public class WpLottery
    {
        /// <summary>
        /// Fully qualified because this class has the same name as the DAL entity.
        /// </summary>
        private DAL.Entities.WpLottery m_WpLottery;

        /// <summary>
        /// There is no null check, so a null record makes every property throw.
        /// </summary>
        public WpLottery(DAL.Entities.WpLottery mWpLottery)
        {
            m_WpLottery = mWpLottery;
        }

        public virtual long LotteryId
        {
            get
            {
                return m_WpLottery.LotteryId;
            }
            set
            {
                m_WpLottery.LotteryId = value;
            }
        }

        public virtual string Code
        {
            get
            {
                return m_WpLottery.Code;
            }
            set
            {
                m_WpLottery.Code = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return m_WpLottery.Name;
            }
            set
            {
                m_WpLottery.Name = value;
            }
        }

        public virtual string Address
        {
            get
            {
                return m_WpLottery.Address;
            }
            set
            {
                m_WpLottery.Address = value;
            }
        }

        public virtual long ModUserId
        {
            get
            {
                return m_WpLottery.ModUserId;
            }
            set
            {
                m_WpLottery.ModUserId = value;
            }
        }

        /// <summary>
        /// ModDate and ModTime are plain strings. Nothing in this class fills them or ModUserId
        /// before Save.
        /// </summary>
        public virtual string ModDate
        {
            get
            {
                return m_WpLottery.ModDate;
            }
            set
            {
                m_WpLottery.ModDate = value;
            }
        }

        public virtual string ModTime
        {
            get
            {
                return m_WpLottery.ModTime;
            }
            set
            {
                m_WpLottery.ModTime = value;
            }
        }

        public void Save(ISession session)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                // SaveOrUpdate lets the session choose between insert and update for the record,
                // and Commit writes it out.
                session.SaveOrUpdate(m_WpLottery);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                // throw; rethrows the original exception with its stack trace after the rollback.
                throw;
            }
        }

        public void Delete(ISession session)
        {
            ITransaction trans = session.BeginTransaction();
            try
            {
                // Same transaction pattern as Save: delete, then commit, or roll back and rethrow
                // on any failure.
                session.Delete(m_WpLottery);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        public DAL.Entities.WpLottery GetDalObject()
        {
            return m_WpLottery;
        }
    }
}
