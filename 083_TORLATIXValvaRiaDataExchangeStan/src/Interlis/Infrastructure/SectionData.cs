/*
 * Groups the Interlis objects built for one section under OBJ_PK, which only the constructor sets:
 * the section itself, its pipeline, its start and end points and its pipe profile, all null until
 * assigned.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal class SectionData
    {
        public SectionData(Guid objPk)
        {
            this.OBJ_PK = objPk;
        }

        public Guid OBJ_PK { get; private set; }

        public Haltung Section { get; set; }

        public Kanal Pipeline { get; set; }

        public Haltungspunkt FromSectionPoint { get; set; }

        public Haltungspunkt ToSectionPoint { get; set; }

        public Rohrprofil PipeProfile { get; set; }
    }
}
