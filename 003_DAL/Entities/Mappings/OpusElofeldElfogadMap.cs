using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class OpusElofeldElfogadMap : ClassMap<OpusElofeldElfogad>
    {
        public OpusElofeldElfogadMap()
        {
            Table("ELOFELD_ELFOGAD");
            LazyLoad();
            // The acceptance of one ELOFELD_EXT row, keyed by that row's EFX_AZON: the callers delete it with
            // "from OpusElofeldElfogad e where e.Id = <efxAzon>" and create it with Id = EfxAzon = the ELOFELD_EXT key
            // (AttendanceExtended.RemoveElofeldElfogad / SaveElofeldElfogad), and OpusElofeldExt.OpusElofeldElfogad
            // is the one-to-one on that key. The table's own EFE_AZON (identity in DAEElofeldElfogadMap, no property
            // here) is left to the database.
            Id(x => x.Id).GeneratedBy.Assigned().Column("EFX_AZON");
            // EFX_AZON is mapped a second time, read-only, because NHibernate rejects a column
            // written by two properties. Only the Id writes it.
            Map(x => x.EfxAzon).Column("EFX_AZON").Not.Insert().Not.Update();
            Map(x => x.Elfogadva).Column("ELFOGADVA");
            Map(x => x.Mg).Column("MG").Length(12);
            Map(x => x.MgDat).Column("MG_DAT").Length(8);
        }
    }
}
