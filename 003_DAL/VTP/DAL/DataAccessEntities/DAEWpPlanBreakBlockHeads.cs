/*
 * Plain data holder for one row: plan and type values, a validity span and create, modify and
 * delete audit fields. Every member is a virtual auto-property, which NHibernate needs in order to
 * build lazy-loading proxies.
 */
using System;
using VTP.DAL.DataAccessEntities;
using System.Runtime.CompilerServices;
using FluentNHibernate.Mapping;

namespace VTP.DAL.DataAccessEntities
{
	[Serializable]
	public class DAEWpPlanBreakBlockHeads
	{
		public virtual int Id { get; set; }
		public virtual int PlanId { get; set; }
		public virtual string Type { get; set; }
		public virtual string ShiftType { get; set; }
        /// <summary>
        /// The validity bounds are strings, not DateTime, so any parsing or comparison is left to
        /// the callers.
        /// </summary>
        public virtual string ValidFrom { get; set; }
        public virtual string ValidTo { get; set; }
        public virtual int Deleted { get; set; }
        public virtual int CreatedBy { get; set; }
        public virtual string CreatedDate { get; set; }
		public virtual int? ModifiedBy { get; set; }
		public virtual string ModifiedDate { get; set; }
		public virtual int? DeletedBy { get; set; }
		public virtual string DeletedDate { get; set; }
	}
}
