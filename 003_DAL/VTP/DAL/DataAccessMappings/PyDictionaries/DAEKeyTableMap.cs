using FluentNHibernate.Mapping;
using System;
using System.Linq.Expressions;
using VTP.DAL.DataAccessEntities.PyDictionaries;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
	public class DAEKeyTableMap : ClassMap<DAEKeyTable>
	{
		public DAEKeyTableMap()
		{
			this.Table("KEY_TABLE");
			base.LazyLoad();
			Expression<Func<DAEKeyTable, object>> expression = (DAEKeyTable x) => x.KtKod;
			base.Id(expression).GeneratedBy.Assigned().Column("KT_KOD");
			Expression<Func<DAEKeyTable, object>> expression2 = (DAEKeyTable x) => x.KtLeiras;
			base.Map(expression2).Column("KT_LEIRAS").Not.Nullable().Length(80);
			Expression<Func<DAEKeyTable, object>> expression3 = (DAEKeyTable x) => x.KtNextKey;
			base.Map(expression3).Column("KT_NEXT_KEY").Not.Nullable().Precision(10);
		}
	}
}
