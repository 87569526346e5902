/*
 * Maps DAEKeyTable onto KEY_TABLE with lazy loading. KtKod is an assigned key, so callers must set
 * it before saving, and both other columns are required.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyDictionaries;

namespace VTP.DAL.DataAccessMappings.PyDictionaries
{
	public class DAEKeyTableMap : ClassMap<DAEKeyTable>
	{
		public DAEKeyTableMap()
		{
			this.Table("KEY_TABLE");
			base.LazyLoad();
			base.Id(x => x.KtKod).GeneratedBy.Assigned().Column("KT_KOD");
			base.Map(x => x.KtLeiras).Column("KT_LEIRAS").Not.Nullable().Length(80);
			base.Map(x => x.KtNextKey).Column("KT_NEXT_KEY").Not.Nullable().Precision(10);
		}
	}
}
