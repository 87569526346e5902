/*
 * Maps DAEKodoloJWebiv onto the kodolo_j_webiv table with lazy loading, keyed by Sorszam, with a
 * length or precision given for each column.
 */
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.VtpSystem.Parameters;

namespace VTP.DAL.DataAccessMappings.VtpSystem.Parameters
{
	public class DAEKodoloJWebivMap : ClassMap<DAEKodoloJWebiv>
	{
		public DAEKodoloJWebivMap()
		{
			this.Table("kodolo_j_webiv");
			base.LazyLoad();
			base.Id(x => x.Sorszam).Column("SORSZAM").Not.Nullable().Precision(10);
			base.Map(x => x.Tipus).Column("TIPUS").Not.Nullable().Length(10);
			// JogcimKod is the only non-key column mapped without Not.Nullable, so it is the one
			// value that may be left null; every other column here is required.
			base.Map(x => x.JogcimKod).Column("JOGCIM_KOD").Length(5);
			base.Map(x => x.AlkMod).Column("ALK_MOD").Not.Nullable().Length(3);
			base.Map(x => x.Kezd).Column("KEZD").Not.Nullable().Length(8);
			base.Map(x => x.Vege).Column("VEGE").Not.Nullable().Length(8);
			base.Map(x => x.Ertek).Column("ERTEK").Not.Nullable().Precision(53);
			base.Map(x => x.Csoport1).Column("CSOPORT1").Not.Nullable().Length(20);
			base.Map(x => x.Csoport2).Column("CSOPORT2").Not.Nullable().Length(20);
			base.Map(x => x.Csoport3).Column("CSOPORT3").Not.Nullable().Length(20);
			base.Map(x => x.Szoveg).Column("SZOVEG").Not.Nullable().Length(50);
		}
	}
}
