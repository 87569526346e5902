/*
 * Maps DAEJogviszony to table JOGVISZONY with Fluent NHibernate, using a three-column composite
 * key instead of a single id. Lazy loading is on, so the entity's mapped members must be
 * overridable for proxies. Every non-key column except JOGV_TOL and JOGV_IG is declared not
 * nullable.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities.PyEmployments;

namespace VTP.DAL.DataAccessMappings.PyEmployments
{
	public class DAEJogviszonyMap : ClassMap<DAEJogviszony>
	{
		public DAEJogviszonyMap()
		{
			Table("JOGVISZONY");

			LazyLoad();
			// Identity is JOGV_AZ, TETELSZ_J and BER_AZON together. Two rows are the same entity
			// only when all three match, and NHibernate expects the entity to override Equals and
			// GetHashCode for a composite id.
			CompositeId()
				.KeyProperty(x => x.JogvAz, "JOGV_AZ")
				.KeyProperty(x => x.TetelszJ, "TETELSZ_J")
				.KeyProperty(x => x.BerAzon, "BER_AZON");
			// JOGV_TOL and JOGV_IG omit Not.Nullable, so these two columns may hold nulls.
			Map(x => x.JogvTol).Column("JOGV_TOL").Length(8);
			Map(x => x.JogvIg).Column("JOGV_IG").Length(8);
			// Precision(19) on AZON_K and Precision(10) on B_SZ_EV, FELH_NAPOK and TBIG_KIAD set
			// the digit counts used when a schema is generated from this map.
			Map(x => x.AzonK).Column("AZON_K").Not.Nullable().Precision(19);
			Map(x => x.MKod).Column("M_KOD").Not.Nullable().Length(1);
			Map(x => x.MunkKod).Column("MUNK_KOD").Not.Nullable().Length(1);
			Map(x => x.JgvfKod).Column("JGVF_KOD").Not.Nullable().Length(1);
			Map(x => x.JogvKod).Column("JOGV_KOD").Not.Nullable().Length(1);
			Map(x => x.Aktualis).Column("AKTUALIS").Not.Nullable().Length(1);
			Map(x => x.Szamf).Column("SZAMF").Not.Nullable().Length(1);
			Map(x => x.KkMost).Column("KK_MOST").Not.Nullable().Length(1);
			Map(x => x.Feor).Column("FEOR").Not.Nullable().Length(1);
			Map(x => x.BSzEv).Column("B_SZ_EV").Not.Nullable().Precision(10);
			Map(x => x.FelhNapok).Column("FELH_NAPOK").Not.Nullable().Precision(10);
			Map(x => x.TanBesz).Column("TAN_BESZ").Not.Nullable().Length(1);
			Map(x => x.JogvJelleg).Column("JOGV_JELLEG").Not.Nullable().Length(1);
			Map(x => x.Torzssz).Column("TORZSSZ").Not.Nullable().Length(1);
			Map(x => x.Javitva).Column("JAVITVA").Not.Nullable().Length(1);
			Map(x => x.TbTrsz).Column("TB_TRSZ").Not.Nullable().Length(1);
			Map(x => x.Mg).Column("MG").Not.Nullable().Length(1);
			Map(x => x.MgDat).Column("MG_DAT").Not.Nullable().Length(1);
			Map(x => x.TbigKiad).Column("TBIG_KIAD").Not.Nullable().Precision(10);
			Map(x => x.TbigDatum).Column("TBIG_DATUM").Not.Nullable().Length(1);
		}
	}
}
