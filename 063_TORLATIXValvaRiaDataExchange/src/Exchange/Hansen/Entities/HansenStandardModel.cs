/*
 * Gathers the exchanged lists into one object: sections, laterals, extended and new sections,
 * observations and their media, operators, and info and return records. It also holds the code
 * tables and two scalar project values. Each list property carries the exchange name of the
 * records it holds.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal class HansenStandardModel
    {
        /// <summary>
        /// Creates eight of the collections empty; NewLaterals, Operators, Infos and ReturnInfos
        /// are not created and stay null until assigned.
        /// </summary>
        public HansenStandardModel()
        {
            this.Sections = new List<SectionHansen>();
            this.Laterals = new List<SectionHansen>();
            this.CodeTables = new CodeLookupCollection();
            this.SectionsExtended = new List<SectionExtendedHansen>();
            this.NewSections = new List<NewSectionExtendedHansen>();
            this.SectionObservations = new List<SectionObservationHansen>();
            this.NewSectionObservations = new List<NewSectionObservationHansen>();
            this.ObservationMediaFiles = new List<MediaHansen>();
        }

        [DataExchangeName("CCTVFLEX")]
        public List<SectionHansen> Sections { get; set; }

        [DataExchangeName("SRCESCTV")]
        public List<SectionExtendedHansen> SectionsExtended { get; set; }

        [DataExchangeName("NEWSCTV")]
        public List<NewSectionExtendedHansen> NewSections { get; set; }

        /// <summary>
        /// Laterals uses the same exchange name as Sections, and NewLaterals the same as
        /// NewSections, so each pair differs only by property.
        /// </summary>
        [DataExchangeName("CCTVFLEX")]
        public List<SectionHansen> Laterals { get; set; }

        [DataExchangeName("NEWSCTV")]
        public List<NewSectionExtendedHansen> NewLaterals { get; set; }

        [DataExchangeName("SRCESMFO")]
        public List<SectionObservationHansen> SectionObservations { get; set; }

        [DataExchangeName("NEWSMFO")]
        public List<NewSectionObservationHansen> NewSectionObservations { get; set; }

        [DataExchangeName("SRCEIMAG")]
        public List<MediaHansen> ObservationMediaFiles { get; set; }

        [DataExchangeName("OPERATOR")]
        public List<Operator> Operators { get; set; }

        [DataExchangeName("INFO")]
        public List<HansenInfo> Infos { get; set; }

        [DataExchangeName("RETURNINFO")]
        public List<HansenReturnInfo> ReturnInfos { get; set; }

        /// <summary>
        /// Has no exchange name, because it is a dictionary of lookup lists keyed by table name
        /// rather than one table.
        /// </summary>
        public CodeLookupCollection CodeTables { get; set; }

        [DataExchangeName("PROJECT")]
        public string ProjectNumber { get; set; }

        [DataExchangeName("COUNTRY")]
        public string Country { get; set; }
    }
}
