/*
 * Maps one section of the SufX XML format, whose child elements are named by short letter codes,
 * for XmlSerializer and for DataExchangeName lookups. Several decimal and date values live in
 * typed properties marked XmlIgnore and reach the XML through string wrapper properties, which
 * format on the way out and parse on the way in. Read-only properties ending in Specified follow
 * the XmlSerializer convention where a false value drops the matching element instead of writing
 * it empty or nil. Observations nest inside the section as repeated ZC elements.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class SectionSufX
    {
        [XmlElement(ElementName = "AAA")]
        [DataExchangeName("AAA")]
        public string SectionName { get; set; }

        [XmlElement(ElementName = "AAB")]
        [DataExchangeName("AAB")]
        public string StartNodeRef { get; set; }

        [XmlElement("AAC")]
        [DataExchangeName("AAC")]
        public PointSufX StartNodeCoordinate { get; set; }

        [XmlElement(ElementName = "AAD")]
        [DataExchangeName("AAD")]
        public string StartNode { get; set; }

        [XmlElement(ElementName = "AAE")]
        [DataExchangeName("AAE")]
        public PointSufX StartNodeCoordinateXy { get; set; }

        [XmlElement(ElementName = "AAF")]
        [DataExchangeName("AAF")]
        public string EndNode { get; set; }

        [XmlElement(ElementName = "AAG")]
        [DataExchangeName("AAG")]
        public PointSufX EndNodeCoordinateXy { get; set; }

        /// <summary>
        /// Text form of AxialStartLateral: the getter formats with the invariant culture, so 1.5 is
        /// written as "1.5" whatever the machine culture, and a null value yields null, which
        /// XmlSerializer leaves out.
        /// </summary>
        [XmlElement(ElementName = "AAH")]
        [DataExchangeName("AAH")]
        public string AxialStartLateralString
        {
            get { return AxialStartLateral?.ToString(CultureInfo.InvariantCulture); }
            // Parsing is left to the ToDecimal extension; the typed property takes whatever it
            // returns.
            set { AxialStartLateral = value.ToDecimal();}

        }

        /// <summary>
        /// Kept out of the XML so the value is written once, through AxialStartLateralString.
        /// </summary>
        [XmlIgnore]
        public decimal? AxialStartLateral { get; set; }

        /// <summary>
        /// Same string wrapper pattern as AAH, for CircumferenceOfLateral.
        /// </summary>
        [XmlElement(ElementName = "AAI")]
        [DataExchangeName("AAI")]
        public string CircumferenceOfLateralString
        {
            get { return CircumferenceOfLateral?.ToString(CultureInfo.InvariantCulture); }
            set { CircumferenceOfLateral = value.ToDecimal();}
        }

        [XmlIgnore]
        public decimal? CircumferenceOfLateral { get; set; }

        [XmlElement(ElementName = "AAJ")]
        [DataExchangeName("AAJ")]
        public string StartStreet { get; set; }

        [XmlElement(ElementName = "AAK")]
        [DataExchangeName("AAK")]
        public string InspectionDir { get; set; }

        [XmlElement(ElementName = "AAL")]
        [DataExchangeName("AAL")]
        public FieldDescriptionSufX Situation { get; set; }

        [XmlElement(ElementName = "AAM")]
        [DataExchangeName("AAM")]
        public string ClientName { get; set; }

        [XmlElement(ElementName = "AAN")]
        [DataExchangeName("AAN")]
        public string City { get; set; }

        [XmlElement(ElementName = "AAO")]
        [DataExchangeName("AAO")]
        public string Location { get; set; }

        [XmlElement(ElementName = "AAP")]
        [DataExchangeName("AAP")]
        public string Zone { get; set; }

        [XmlElement(ElementName = "AAQ")]
        [DataExchangeName("AAQ")]
        public string LocationDetails { get; set; }

        [XmlElement(ElementName = "AAT")]
        [DataExchangeName("AAT")]
        public string Node3 { get; set; }

        [XmlElement(ElementName = "AAU")]
        [DataExchangeName("AAU")]
        public PointSufX NodeCoordinateXy3 { get; set; }

        [XmlElement(ElementName = "AAV")]
        [DataExchangeName("AAV")]
        public string LateralInspectionStartPoint { get; set; }

        [XmlElement(ElementName = "ABA")]
        [DataExchangeName("ABA")]
        public string Norm { get; set; }

        [XmlElement(ElementName = "ABB")]
        [DataExchangeName("ABB")]
        public string OriginalCodingSystem { get; set; }

        [XmlElement(ElementName = "ABC")]
        [DataExchangeName("ABC")]
        public FieldDescriptionSufX AxialRef { get; set; }

        [XmlElement(ElementName = "ABE")]
        [DataExchangeName("ABE")]
        public FieldDescriptionSufX InspectionMethod { get; set; }

        /// <summary>
        /// Written as yyyy-MM-dd with no time part; while InspectionDate is null,
        /// InspectionDateStringSpecified drops the element, so IsNullable never produces a nil
        /// element for it.
        /// </summary>
        [XmlElement(ElementName = "ABF", IsNullable = true)]
        [DataExchangeName("ABF")]
        public string InspectionDateString
        {
            get { return InspectionDate?.ToString("yyyy-MM-dd"); }
            set
            {
                // Text that TryParse cannot read, under the current culture, leaves the previous
                // InspectionDate in place instead of clearing it.
                if (System.DateTime.TryParse(value, out var date))
                {
                    InspectionDate = date;
                }
            }

        }

        [XmlIgnore]
        public System.DateTime? InspectionDate { get; set; }

        /// <summary>
        /// Named after InspectionDateString, so XmlSerializer uses it as that element's Specified
        /// flag; being read-only, it is not serialized itself.
        /// </summary>
        public bool InspectionDateStringSpecified => InspectionDate != null;
        
        /// <summary>
        /// Only the time of day of this value reaches ABG; when a time-only text is parsed,
        /// DateTime supplies the current date, which the getter never writes.
        /// </summary>
        [XmlIgnore]
        public System.DateTime? InspectionStartTimeData { get; set; }
        
        [XmlElement(ElementName = "ABG", IsNullable = true)]
        [DataExchangeName("ABG")]
        public string InspectionStartTime
        {
            // Uses a 24-hour hours, minutes and seconds pattern; null gives null.
            get => InspectionStartTimeData?.ToString("HH:mm:ss");
            set
            {
                // Null becomes an empty string, which TryParse rejects, so null input, like
                // unreadable text, keeps the previous value.
                if (System.DateTime.TryParse(value ?? string.Empty, out var time))
                {
                    InspectionStartTimeData = time;
                }
            }
        }

        /// <summary>
        /// Matches the InspectionStartTime name, so the ABG element is omitted while no start time
        /// is set.
        /// </summary>
        public bool InspectionStartTimeSpecified => InspectionStartTimeData != null;

        [XmlElement(ElementName = "ABH")]
        [DataExchangeName("ABH")]
        public string ContractorName { get; set; }

        [XmlElement(ElementName = "ABI")]
        [DataExchangeName("ABI")]
        public string ProjectRef2 { get; set; }

        /// <summary>
        /// XmlIgnore overrides XmlElement, so ProjectRef1 is never written to or read from the XML,
        /// though it keeps its DataExchangeName tag.
        /// </summary>
        [XmlElement(ElementName = "ABJ")]
        [DataExchangeName("ABJ")]
        [XmlIgnore]
        public string ProjectRef1 { get; set; }

        [XmlElement(ElementName = "ABK")]
        [DataExchangeName("ABK")]
        public FieldDescriptionSufX VideoType { get; set; }

        [XmlElement(ElementName = "ABL")]
        [DataExchangeName("ABL")]
        public FieldDescriptionSufX MediaLocation { get; set; }

        [XmlElement(ElementName = "ABM")]
        [DataExchangeName("ABM")]
        public FieldDescriptionSufX VideoLocation { get; set; }

        [XmlElement(ElementName = "ABN")]
        [DataExchangeName("ABN")]
        public string MediaRef { get; set; }

        [XmlElement(ElementName = "ABO")]
        [DataExchangeName("ABO")]
        public string TapeRef { get; set; }

        [XmlElement(ElementName = "ABP")]
        [DataExchangeName("ABP")]
        public FieldDescriptionSufX ReasonOfInspection { get; set; }

        /// <summary>
        /// String wrapper for SectionLength, formatted with the invariant culture and parsed
        /// through ToDecimal like AAH.
        /// </summary>
        [XmlElement(ElementName = "ABQ")]
        [DataExchangeName("ABQ")]
        public string SectionLengthString
        {
            get { return SectionLength?.ToString(CultureInfo.InvariantCulture); }
            set { SectionLength = value.ToDecimal();}
        }

        [XmlIgnore]
        public decimal? SectionLength { get; set; }

        public bool SectionLengthSpecified => (SectionLength != null );

        [XmlElement(ElementName = "ABR")]
        [DataExchangeName("ABR")]
        public FieldDescriptionSufX VideoFormat { get; set; }

        [XmlElement(ElementName = "ABS")]
        [DataExchangeName("ABS")]
        public string VideoOrScanFileName { get; set; }

        [XmlElement(ElementName = "ABT")]
        [DataExchangeName("ABT")]
        public FieldDescriptionSufX InspectionPhase { get; set; }

        [XmlElement(ElementName = "ACA")]
        [DataExchangeName("ACA")]
        public FieldDescriptionSufX SectionShape { get; set; }

        /// <summary>
        /// Nullable ints are serialized directly; SectionSize1Specified drops the element when null
        /// instead of writing a nil element.
        /// </summary>
        [XmlElement(ElementName = "ACB")]
        [DataExchangeName("ACB")]
        public int? SectionSize1 { get; set; }
        public bool SectionSize1Specified => (SectionSize1 != null );

        /// <summary>
        /// Same null handling as ACB, for the second section size.
        /// </summary>
        [XmlElement(ElementName = "ACC")]
        [DataExchangeName("ACC")]
        public int? SectionSize2 { get; set; }
        public bool SectionSize2Specified => (SectionSize2 != null );

        [XmlElement(ElementName = "ACD")]
        [DataExchangeName("ACD")]
        public FieldDescriptionSufX SectionMaterial { get; set; }

        [XmlElement(ElementName = "ACE")]
        [DataExchangeName("ACE")]
        public FieldDescriptionSufX Lining { get; set; }

        [XmlElement(ElementName = "ACF")]
        [DataExchangeName("ACF")]
        public FieldDescriptionSufX LiningMaterial { get; set; }

        /// <summary>
        /// Unlike most decimals here, PipeLength has no string wrapper and is serialized directly;
        /// PipeLengthSpecified omits it when null.
        /// </summary>
        [XmlElement(ElementName = "ACG")]
        [DataExchangeName("ACG")]
        public decimal? PipeLength { get; set; }
        public bool PipeLengthSpecified => ( PipeLength != null  );

        /// <summary>
        /// String wrapper for StartInvertAlt, invariant on output and parsed through ToDecimal; ACI
        /// below does the same for EndInvertAlt.
        /// </summary>
        [XmlElement(ElementName = "ACH")]
        [DataExchangeName("ACH")]
        public string StartInvertAltString
        {
            get { return StartInvertAlt?.ToString(CultureInfo.InvariantCulture); }
            set { StartInvertAlt = value.ToDecimal();}
        }

        [XmlIgnore]
        public decimal? StartInvertAlt { get; set; }

        public bool StartInvertAltSpecified => (StartInvertAlt != null );

        [XmlElement(ElementName = "ACI")]
        [DataExchangeName("ACI")]
        public string EndInvertAltString
        {
            get { return EndInvertAlt?.ToString(CultureInfo.InvariantCulture); }
            set { EndInvertAlt = value.ToDecimal();}
        }
        
        [XmlIgnore]
        public decimal? EndInvertAlt { get; set; }

        public bool EndInvertAltSpecified => (EndInvertAlt != null );

        
        [XmlElement(ElementName = "ACJ")]
        [DataExchangeName("ACJ")]
        public string SectionType { get; set; }

        [XmlElement(ElementName = "ACK")]
        [DataExchangeName("ACK")]
        public FieldDescriptionSufX SectionUse { get; set; }

        [XmlElement(ElementName = "ACL")]
        [DataExchangeName("ACL")]

        public string Type { get; set; }

        [XmlElement(ElementName = "ACM")]
        [DataExchangeName("ACM")]
        public string Cleaned { get; set; }

        /// <summary>
        /// ConstructionDate stays plain text with no date parsing; its Specified flag drops ACN for
        /// both null and an empty string.
        /// </summary>
        [XmlElement(ElementName = "ACN")]
        [DataExchangeName("ACN")]
        public string ConstructionDate { get; set; }
        public bool ConstructionDateSpecified => (!string.IsNullOrEmpty(ConstructionDate) );

        [XmlElement(ElementName = "ADA")]
        [DataExchangeName("ADA")]
        public string Weather { get; set; }

        [XmlElement(ElementName = "ADB")]
        [DataExchangeName("ADB")]
        public string Temperature { get; set; }

        [XmlElement(ElementName = "ADC")]
        [DataExchangeName("ADC")]
        public FieldDescriptionSufX Waterdrainage { get; set; }

        [XmlElement(ElementName = "ADE")]
        [DataExchangeName("ADE")]
        public string Comment { get; set; }

        [XmlElement(ElementName = "AXA")]
        [DataExchangeName("AXA")]
        public string DrawingNumber { get; set; }

        [XmlElement(ElementName = "AXB")]
        [DataExchangeName("AXB")]
        public FieldDescriptionSufX SectionSurface { get; set; }

        [XmlElement(ElementName = "AXC")]
        [DataExchangeName("AXC")]
        public string SectionMissingCommand { get; set; }

        [XmlElement(ElementName = "AXD")]
        [DataExchangeName("AXD")]
        public FieldDescriptionSufX SectionUntreated { get; set; }

        /// <summary>
        /// Thickness follows the nullable int pattern of ACB, omitted when null.
        /// </summary>
        [XmlElement(ElementName = "AXE")]
        [DataExchangeName("AXE")]
        public int? Thickness { get; set; }
        public bool ThicknessSpecified => (Thickness != null );

        [XmlElement(ElementName = "AXF")]
        [DataExchangeName("AXF")]
        public FieldDescriptionSufX ConnectionType { get; set; }

        /// <summary>
        /// String wrapper for PipeStartZ, invariant on output; AXH repeats the pattern for
        /// PipeEndZ.
        /// </summary>
        [XmlElement(ElementName = "AXG")]
        [DataExchangeName("AXG")]
        public string PipeStartZString
        {
            get { return PipeStartZ?.ToString(CultureInfo.InvariantCulture); }
            set { PipeStartZ = value.ToDecimal();}
        }

        [XmlIgnore]
        public decimal? PipeStartZ { get; set; }

        public bool PipeStartZSpecified => ( PipeStartZ != null  );

        [XmlElement(ElementName = "AXH")]
        [DataExchangeName("AXH")]
        public string PipeEndZString
        {
            get { return PipeEndZ?.ToString(CultureInfo.InvariantCulture); }
            set { PipeEndZ = value.ToDecimal();}
        }

        [XmlIgnore]
        public decimal? PipeEndZ { get; set; }

        public bool PipeEndZSpecified => ( PipeEndZ != null );

        [XmlElement(ElementName = "AXY")]
        [DataExchangeName("AXY")]
        public LineStringSufX SectionCurve { get; set; }

        /// <summary>
        /// XmlElement on a list writes each observation as its own ZC element directly inside the
        /// section, with no wrapping element; a null list writes none.
        /// </summary>
        [XmlElement(ElementName = "ZC")]
        [DataExchangeName("ZC")]
        public List<ObservationSufX> Observations { get; set; }

    }
}
