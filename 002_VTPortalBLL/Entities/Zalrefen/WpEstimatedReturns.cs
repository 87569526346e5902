/*
 * Wraps a DAL WpEstimatedReturns record as a business-layer entity. Every property reads and
 * writes the wrapped record directly, so this class keeps no field values of its own. GetDalObject
 * hands out that same record, and Save passes it to an NHibernate session. Equality and hashing
 * depend on EstimatedReturnsId alone.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Exceptions;
using VTPortal.BLL;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities.Zalrefen
{
    [Serializable]
    public class WpEstimatedReturns : DAL.Entities.EntityBase
    {
        private DAL.Entities.WpEstimatedReturns m_WpEstimatedReturns;

        /// <summary>
        /// The reference is stored as given. A null record is accepted here, but any property
        /// access afterwards throws a NullReferenceException.
        /// </summary>
        public WpEstimatedReturns(DAL.Entities.WpEstimatedReturns mWpEstimatedReturns)
        {
            m_WpEstimatedReturns = mWpEstimatedReturns;
        }

        public virtual int EstimatedReturnsId { get { return m_WpEstimatedReturns.EstimatedReturnsId; } set { m_WpEstimatedReturns.EstimatedReturnsId = value; } }
        public virtual string EstimatedMonth { get { return m_WpEstimatedReturns.EstimatedMonth; } set { m_WpEstimatedReturns.EstimatedMonth = value; } }
        public virtual long BasicReturn { get { return m_WpEstimatedReturns.BasicReturn; } set { m_WpEstimatedReturns.BasicReturn = value; } }
        public virtual int BasicEfficiency { get { return m_WpEstimatedReturns.BasicEfficiency; } set { m_WpEstimatedReturns.BasicEfficiency = value; } }
        public virtual int BasicHours { get { return m_WpEstimatedReturns.BasicHours; } set { m_WpEstimatedReturns.BasicHours = value; } }

        public virtual long RevisedReturn { get { return m_WpEstimatedReturns.RevisedReturn; } set { m_WpEstimatedReturns.RevisedReturn = value; } }
        public virtual int RevisedEfficiency { get { return m_WpEstimatedReturns.RevisedEfficiency; } set {  m_WpEstimatedReturns.RevisedEfficiency = value; } }
        public virtual int RevisedHours { get { return m_WpEstimatedReturns.RevisedHours; } set { m_WpEstimatedReturns.RevisedHours = value; } }

        public virtual int Margin { get { return m_WpEstimatedReturns.Margin; } set { m_WpEstimatedReturns.Margin = value; } }
        public virtual int DimType { get { return m_WpEstimatedReturns.DimType; } set { m_WpEstimatedReturns.DimType = value; } }
        public virtual string DimCode { get { return m_WpEstimatedReturns.DimCode; } set { m_WpEstimatedReturns.DimCode = value; } }
        public virtual string ModDate { get { return m_WpEstimatedReturns.ModDate; } set { m_WpEstimatedReturns.ModDate = value; } }
        public virtual string ModTime { get { return m_WpEstimatedReturns.ModTime; } set { m_WpEstimatedReturns.ModTime = value; } }
        public virtual double ModUserId { get { return m_WpEstimatedReturns.ModUserId; } set { m_WpEstimatedReturns.ModUserId = value; } }
        public virtual double Status { get { return m_WpEstimatedReturns.Status; } set { m_WpEstimatedReturns.Status = value; } }
        
        public DAL.Entities.WpEstimatedReturns GetDalObject()
        {
            return m_WpEstimatedReturns;
        }

        public void Save(ISession session)
        {
            // SaveOrUpdate either inserts or updates the record, depending on how NHibernate
            // judges its identifier. The write reaches the database when the caller's session
            // flushes or its transaction commits.
            session.SaveOrUpdate(m_WpEstimatedReturns);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            // The exact type must match, so an instance of a subclass never equals an instance of
            // this class.
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            WpEstimatedReturns other = (WpEstimatedReturns)obj;
            // Two wrappers with the same id are equal even if their other fields differ. This
            // includes two records that both still carry the same default id.
            return (other != null) && (EstimatedReturnsId == other.EstimatedReturnsId);
        }

        public override int GetHashCode()
        {
            int result = 57;
            // The result is 27 * 57 * id, so id 3 gives 4617 and id 0 gives 0. It stays consistent
            // with Equals because it uses only the id.
            result = 27 * result * EstimatedReturnsId.GetHashCode();
            return result;
        }
    }
}
