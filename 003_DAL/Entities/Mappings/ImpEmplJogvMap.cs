/*
 * Maps ImpEmplJogv onto IMP_EMPL_JOGV as a flat row of plain values, with no associations to other
 * entities.
 */
using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class ImpEmplJogvMap : ClassMap<ImpEmplJogv>
    {
        public ImpEmplJogvMap()
        {
            Table("IMP_EMPL_JOGV");
            LazyLoad();
            // Native leaves the choice of generator to the database dialect, and an ImeId of 0
            // marks a row that is not yet saved.
            Id(x => x.ImeId).GeneratedBy.Native().UnsavedValue(0).Column("IME_ID");
            Map(x => x.ImpEmplId).Column("IMP_EMPL_ID");
            Map(x => x.ImpPersId).Column("IMP_PERS_ID");
            Map(x => x.PersCode).Column("PERS_CODE");
            // BER_AZON is held here as a plain value, not as a reference to OpusJogviszonyber.
            Map(x => x.BerAzon).Column("BER_AZON");
            Map(x => x.Mg).Column("MG");
            Map(x => x.MgDat).Column("MG_DAT");
            Map(x => x.TorDat).Column("TOR_DAT");
            Map(x => x.Torolt).Column("TOROLT");
            // MgDatDate and TorDatDate convert MgDat / TorDat: not persisted.
        }
    }
}
