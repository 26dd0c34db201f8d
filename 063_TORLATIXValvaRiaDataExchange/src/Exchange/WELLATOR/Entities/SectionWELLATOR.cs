/*
 * Holds one section record of the exchange model as a flat set of nullable properties, each
 * labelled with a DataExchangeName, plus child lists of observations and laterals. Export handlers
 * read and change these objects. The multiple-files handler groups sections by ExportFileName and
 * writes them in ContinuousNumber order: a start line, the observations, an end line, then each
 * lateral with its own observations. The media handlers touch only the first video slot, either
 * clearing RecordingType1 and VideoFileName1 or replacing VideoFileName1 with a renamed target. A
 * few properties are computed rather than stored, so neither an importer nor a handler can set
 * them.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
    [DataExchangeName("TV Haltung, Untersuchung")]
    internal class SectionWellator : ObjectWellator
    {
        /// <summary>
        /// Passes "H" to the base constructor and creates both child lists up front, so handlers
        /// can iterate Observations and Laterals without null checks. A caller that assigns null to
        /// either list through its setter removes that guarantee.
        /// </summary>
        public SectionWellator() : base("H")
        {
            Observations = new List<ObservationWellator>();
            Laterals = new List<LateralWellator>();
        }

        /// <summary>
        /// Both symbols are exposed only through getter-only properties below, so every section
        /// reports the same start and end symbols whatever its data.
        /// </summary>
        public const string INSPECTION_SYMBOL_START = "S";
        public const string INSPECTION_SYMBOL_END = "E";

        /// <summary>
        /// Selects which of the two section lines the export writer builds; the multiple-files
        /// handler asks for Start before the section's observations and End after them.
        /// </summary>
        public enum InspectionPosition
        {
            Start,
            End
        }

        /// <summary>
        /// Carries no DataExchangeName label; its only use shown here is as the sort key that fixes
        /// the order of sections inside one export file.
        /// </summary>
        public int ContinuousNumber { get; set; }

        [DataExchangeName("Haltungsnummer")]
        public string SectionName { get; set; }

        [DataExchangeName("Untersuchungsrichtung")]
        public string InspectionDirection { get; set; }

        [DataExchangeName("EntwArt")]
        public string SectionType { get; set; }

        [DataExchangeName("Fahrtbeginn start")]
        public string InspectionPositionSymbolStart { get { return INSPECTION_SYMBOL_START; } }

        [DataExchangeName("Fahrtbeginn ende")]
        public string InspectionPositionSymbolEnd { get { return INSPECTION_SYMBOL_END; } }

        [DataExchangeName("Werkstoff")]
        public string Material { get; set; }

        [DataExchangeName("Profilart")]
        public int? Shape { get; set; }

        [DataExchangeName("Profilhöhe")]
        public int? Diameter { get; set; }

        /// <summary>
        /// Falls back to Diameter while no width has been set. With Diameter 300 and nothing
        /// assigned, Width reads 300; after Width = 400 it reads 400; assigning null brings the
        /// fallback back.
        /// </summary>
        [DataExchangeName("Profilbreite")]
        public int? Width
        {
            get
            {
                return m_width ?? Diameter;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// Always reads 0 and has no setter, so the inspection is reported as starting at the
        /// section origin while InspectionLength holds the end value.
        /// </summary>
        [DataExchangeName("Untersuchungslänge start")]
        public decimal? InspectionStartPosition { get { return 0; } }

        [DataExchangeName("Untersuchungslänge ende")]
        public decimal? InspectionLength { get; set; }

        [DataExchangeName("Objektklasse")]
        public int? ObjectClass { get; set; }

        [DataExchangeName("leer1")]
        public decimal? Empty1 { get; set; }

        [DataExchangeName("Abbruch")]
        public string CompletedOrAbandoned { get; set; }

        [DataExchangeName("Bildqualität")]
        public string PictureQuality { get; set; }

        [DataExchangeName("Untersuchungsart")]
        public string InspectionMethod { get; set; }

        [DataExchangeName("Kassetten ID1")]
        public string CassetteId1 { get; set; }

        [DataExchangeName("Videozähler 1")]
        public string VideoCounter1 { get; set; }

        [DataExchangeName("Kassetten-ID2 (BW)")]
        public string CassetteId2 { get; set; }

        [DataExchangeName("Videozähler 2 (BW)")]
        public string VideoCounter2 { get; set; }

        [DataExchangeName("Name-Bearbeiter 1")]
        public string Editor1 { get; set; }

        [DataExchangeName("Datum-Bearbeiter 1")]
        public DateTime? EditDate1 { get; set; }

        [DataExchangeName("Name-Korrektur")]
        public string CorrectionName { get; set; }

        [DataExchangeName("Datum-Korrektur")]
        public string CorrectionDate { get; set; }

        [DataExchangeName("Bestandsplanlänge")]
        public decimal? InventoryPlanLength { get; set; }

        [DataExchangeName("Kassetten-ID3 (GGM)")]
        public string CassetteId3 { get; set; }

        [DataExchangeName("Videozähler 3 (GGM)")]
        public string VideoCounter3 { get; set; }

        [DataExchangeName("Name Bearbeiter 2 (GGM)")]
        public string Editor2 { get; set; }

        [DataExchangeName("Datum Bearbeiter 2 (GGM)")]
        public string EditDate2 { get; set; }

        [DataExchangeName("Videozählerart 1")]
        public string VideoCounterType1 { get; set; }

        [DataExchangeName("Videozählerkennung 1")]
        public string VideoCounterIdentifier1 { get; set; }

        [DataExchangeName("Videozählerart 2 (BW)")]
        public string VideoCounterType2 { get; set; }

        [DataExchangeName("Videozählerkennung 2 (BW)")]
        public string VideoCounterIdentifier2 { get; set; }

        [DataExchangeName("Videozählerart 3 (GGM)")]
        public string VideoCounterType3 { get; set; }

        [DataExchangeName("Videozählerkennung 3 (GGM)")]
        public string VideoCounterIdentifier3 { get; set; }

        [DataExchangeName("Untersuchte Länge (m)")]
        public decimal? InvestigatedLengthInMeter { get; set; }

        [DataExchangeName("Infofeld-Bearbeiter")]
        public string InfoFieldEditor { get; set; }

        [DataExchangeName("Bearbeitungskenner")]
        public string ProcessingKenner { get; set; }

        [DataExchangeName("Infofeld-Korrektur")]
        public string InfoFieldCorrection { get; set; }

        [DataExchangeName("Maßnahme")]
        public string Action { get; set; }

        [DataExchangeName("leer")]
        public string Empty2 { get; set; }

        [DataExchangeName("Rohrlänge / leer")]
        public decimal? Empty3 { get; set; }

        [DataExchangeName("Rechtswert S1")]
        public long? UpstreamPointX { get; set; }

        [DataExchangeName("Hochwert S1")]
        public long? UpstreamPointY { get; set; }

        [DataExchangeName("Rechtswert S2")]
        public long? DownstreamPointX { get; set; }

        [DataExchangeName("Hochwert S2")]
        public long? DownstreamPointY { get; set; }

        [DataExchangeName("StraßennameUnt")]
        public string Street { get; set; }

        [DataExchangeName("Videoart1")]
        public string RecordingType1 { get; set; }

        [DataExchangeName("Videodateiname1")]
        public string VideoFileName1 { get; set; }

        [DataExchangeName("Videoart2 (BW)")]
        public string RecordingType2 { get; set; }

        [DataExchangeName("Videodateiname2 (BW)")]
        public string VideoFileName2 { get; set; }

        [DataExchangeName("Videoart3 (GGM)")]
        public string RecordingType3 { get; set; }

        [DataExchangeName("Videodateiname3 (GGM)")]
        public string VideoFileName3 { get; set; }

        [DataExchangeName("ObjektID")]
        public long? GisId { get; set; }

        [DataExchangeName("DocID1")]
        public string DocId1 { get; set; }

        [DataExchangeName("DocID2")]
        public string DocId2 { get; set; }

        [DataExchangeName("DocID3")]
        public string DocId3 { get; set; }

        [DataExchangeName("Sanierungsbedarfszahl")]
        public int? RehabilitationNeedsNumber { get; set; }

        public DateTime? InspectionStartDate { get; set; }

        public DateTime? InspectionStartTime { get; set; }

        /// <summary>
        /// Laterals and their observations are written after the section's end line, apart from the
        /// section's own Observations.
        /// </summary>
        public List<LateralWellator> Laterals { get; set; }

        public List<ObservationWellator> Observations { get; set; }

        /// <summary>
        /// Name of the target file without extension; the multiple-files export puts all sections
        /// with equal values into one .dat file named after it.
        /// </summary>
        public string ExportFileName { get; set; }

        /// <summary>
        /// Backing field for Width; null means the getter returns Diameter instead.
        /// </summary>
        private int? m_width;
    }
}
