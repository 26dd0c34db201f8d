/*
 * Groups the SIA405 records gathered under one OBJ_PK, which is fixed at construction: a Haltung,
 * a Kanal, two Haltungspunkt ends and a Rohrprofil.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    class SectionData
    {
        public SectionData(System.Guid objPk)
        {
            OBJ_PK = objPk;
        }

        public System.Guid OBJ_PK { get; private set; }
        public Haltung Section { get; set; }
        public Kanal Pipeline { get; set; }
        public Haltungspunkt FromSectionPoint { get; set; }
        public Haltungspunkt ToSectionPoint { get; set; }
        public Rohrprofil PipeProfile { get; set; }
    }
}
