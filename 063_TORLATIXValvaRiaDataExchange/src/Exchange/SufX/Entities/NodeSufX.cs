/*
 * Maps one node record, with its inspection details and observations, onto XML elements named by
 * short codes, and each element property pairs XmlElement with a DataExchangeName of the same
 * code. Values that need a fixed text form are held in XmlIgnore properties of type decimal? or
 * DateTime?, and they reach the serializer through string wrapper properties that format on write
 * and parse on read. Every nullable int property and several wrappers have a companion
 * ...Specified property, which XmlSerializer checks so that an element with no value is left out.
 * Coordinates and coded fields go through PointSufX and FieldDescriptionSufX, and observations are
 * written as repeated ZC elements.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class NodeSufX
    {
        [XmlElement(ElementName = "CAA")]
        [DataExchangeName("CAA")]
        public string NodeName { get; set; }

        /// <summary>
        /// Serialized as a GML Point whose pos text holds both coordinates; leaving this reference
        /// null means no CAB element is written.
        /// </summary>
        [XmlElement(ElementName = "CAB")]
        [DataExchangeName("CAB")]
        public PointSufX NodeCoordinateXy { get; set; }

        [XmlElement(ElementName = "CAJ")]
        [DataExchangeName("CAJ")]
        public string StreetName { get; set; }

        /// <summary>
        /// A coded field like this one is written with the ADE and CDE codes as attributes and its
        /// Value as element text; leaving the property null drops the element.
        /// </summary>
        [XmlElement(ElementName = "CAL")]
        [DataExchangeName("CAL")]
        public FieldDescriptionSufX Situation { get; set; }

        [XmlElement(ElementName = "CAM")]
        [DataExchangeName("CAM")]
        public string ClientName { get; set; }

        [XmlElement(ElementName = "CAN")]
        [DataExchangeName("CAN")]
        public string City { get; set; }

        [XmlElement(ElementName = "CAO")]
        [DataExchangeName("CAO")]
        public string Location { get; set; }

        [XmlElement(ElementName = "CAP")]
        [DataExchangeName("CAP")]
        public string Zone { get; set; }

        [XmlElement(ElementName = "CAQ")]
        [DataExchangeName("CAQ")]
        public string LocationDetails { get; set; }

        [XmlElement(ElementName = "CAR")]
        [DataExchangeName("CAR")]
        public FieldDescriptionSufX NodeType { get; set; }

        /// <summary>
        /// The serializer sees this wrapper for AbsoluteLevelManholeCover. When there is no value,
        /// the getter yields null and no CAS element is written. On read, the text is converted
        /// with the ToDecimal extension from TORLATIX.Core.
        /// </summary>
        [XmlElement(ElementName = "CAS")]
        [DataExchangeName("CAS")]
        public string AbsoluteLevelManholeCoverString
        {
            // ToString here uses the invariant culture, so the decimal separator does not depend
            // on the machine running the export.
            get => AbsoluteLevelManholeCover?.ToString(CultureInfo.InvariantCulture); 
            set => AbsoluteLevelManholeCover = value.ToDecimal();
        }

        /// <summary>
        /// Typed value for use in code; XmlIgnore keeps it out of the XML, so only the string form
        /// above appears.
        /// </summary>
        [XmlIgnore]
        public decimal? AbsoluteLevelManholeCover { get; set; }
        public bool AbsoluteLevelManholeCoverSpecified => AbsoluteLevelManholeCover.HasValue;



        [XmlElement(ElementName = "CBA")]
        [DataExchangeName("CBA")]
        public string Norm { get; set; }


        [XmlElement(ElementName = "CBB")]
        [DataExchangeName("CBB")]
        public string OriginalCodingSystem { get; set; }



        [XmlElement(ElementName = "CBC")]
        [DataExchangeName("CBC")]
        public FieldDescriptionSufX VerticalRef { get; set; }

        [XmlElement(ElementName = "CBD")]
        [DataExchangeName("CBD")]
        public FieldDescriptionSufX AxialRef { get; set; }

        [XmlElement(ElementName = "CBE")]
        [DataExchangeName("CBE")]
        public FieldDescriptionSufX InspectionMethod { get; set; }



        /// <summary>
        /// Written as a four-digit year, two-digit month and two-digit day; the format drops any
        /// time part of InspectionDate.
        /// </summary>
        [XmlElement(ElementName = "CBF")]
        [DataExchangeName("CBF")]
        public string InspectionDateString 
        { 
            get => InspectionDate?.ToString("yyyy-MM-dd");
            set
            {
                // DateTime.TryParse uses the current culture. Text that fails to parse, null
                // included, leaves InspectionDate unchanged instead of clearing it.
                if (DateTime.TryParse(value, out var parsedDate))
                {
                    InspectionDate = parsedDate;
                }
            }
        }

        [XmlIgnore]
        public DateTime? InspectionDate { get; set; }
        /// <summary>
        /// Tells XmlSerializer to write CBF only when InspectionDate has a value, matching the null
        /// that the getter returns otherwise.
        /// </summary>
        public bool InspectionDateStringSpecified => InspectionDate.HasValue;


        /// <summary>
        /// Only the time of day of this value is exported, because the CBG getter ignores its date
        /// part.
        /// </summary>
        [XmlIgnore]
        public DateTime? InspectionStartTimeData { get; set; }

        [XmlElement(ElementName = "CBG")]
        [DataExchangeName("CBG")]
        public string InspectionStartTime
        {
            // Formats with a 24-hour clock, so a start at half past two in the afternoon gives
            // "14:30:00".
            get => InspectionStartTimeData?.ToString("HH:mm:ss");
            set
            {
                // Null becomes an empty string first; TryParse fails on that too, so the old value
                // is kept. Time-only text such as "14:30" parses to that time on the current date,
                // and the getter then writes "14:30:00".
                if (DateTime.TryParse(value ?? string.Empty, out var parsedDate))
                {
                    InspectionStartTimeData = parsedDate;
                }
            }
        }
        /// <summary>
        /// Leaves out CBG when no start time is set.
        /// </summary>
        public bool InspectionStartTimeSpecified => InspectionStartTimeData.HasValue;



        [XmlElement(ElementName = "CBH")]
        [DataExchangeName("CBH")]
        public string ContractorName { get; set; }



        [XmlElement(ElementName = "CBI")]
        [DataExchangeName("CBI")]
        public string ProjectRef2 { get; set; }
        
        [XmlElement(ElementName = "CBJ")]
        [DataExchangeName("CBJ")]
        public string ProjectRef1 { get; set; }

        [XmlElement(ElementName = "CBK")]
        [DataExchangeName("CBK")]
        public FieldDescriptionSufX VideoType { get; set; }
        
        [XmlElement(ElementName = "CBL")]
        [DataExchangeName("CBL")]
        public FieldDescriptionSufX MediaLocation { get; set; }
        
        [XmlElement(ElementName = "CBM")]
        [DataExchangeName("CBM")]
        public FieldDescriptionSufX VideoLocation { get; set; }
        
        [XmlElement(ElementName = "CBN")]
        [DataExchangeName("CBN")]
        public string MediaNumber { get; set; }
        
        [XmlElement(ElementName = "CBO")]
        [DataExchangeName("CBO")]
        public string VideoNumber { get; set; }


        [XmlElement(ElementName = "CBP")]
        [DataExchangeName("CBP")]
        public FieldDescriptionSufX ReasonOfInspection { get; set; }

        [XmlElement(ElementName = "CBR")]
        [DataExchangeName("CBR")]
        public string VideoFormat { get; set; }
        
        [XmlElement(ElementName = "CBS")]
        [DataExchangeName("CBS")]
        public string VideoOrScanFileName { get; set; }

        [XmlElement(ElementName = "CBT")]
        [DataExchangeName("CBT")]
        public FieldDescriptionSufX InspectionPhase { get; set; }


        [XmlElement(ElementName = "TALVAVAN")]
        [DataExchangeName("TALVAVAN")]
        public FieldDescriptionSufX ShaftShape { get; set; }
        
        /// <summary>
        /// Whole-number dimensions are kept as int?, and the serializer writes the element only
        /// when the matching Specified property is true; the other nullable ints below follow the
        /// same rule.
        /// </summary>
        [XmlElement(ElementName = "CCB")]
        [DataExchangeName("CCB")]
        public int? ShaftDia { get; set; }
        public bool ShaftDiaSpecified => ShaftDia.HasValue;

        [XmlElement(ElementName = "CCC")]
        [DataExchangeName("CCC")]
        public int? ShaftWidth { get; set; }
        public bool ShaftWidthSpecified => ShaftWidth.HasValue;



        [XmlElement(ElementName = "CCD")]
        [DataExchangeName("CCD")]
        public FieldDescriptionSufX ChamberMaterial { get; set; }



        [XmlElement(ElementName = "CCG")]
        [DataExchangeName("CCG")]
        public int? ShaftHeigth { get; set; }
        public bool ShaftHeigthSpecified => ShaftHeigth.HasValue;




        [XmlElement(ElementName = "CCK")]
        [DataExchangeName("CCK")]
        public FieldDescriptionSufX Use { get; set; }


        [XmlElement(ElementName = "CCL")]
        [DataExchangeName("CCL")]
        public string Strategic { get; set; }

        [XmlElement(ElementName = "CCM")]
        [DataExchangeName("CCM")]
        public string Cleaned { get; set; }

        /// <summary>
        /// Kept as plain text with no parsing, unlike the CBF inspection date.
        /// </summary>
        [XmlElement(ElementName = "CCN")]
        [DataExchangeName("CCN")]
        public string ConstructionDate { get; set; }

        /// <summary>
        /// An empty string counts as missing here, so CCN is dropped for both null and "" rather
        /// than written as an empty element.
        /// </summary>
        public bool ConstructionDateSpecified => !string.IsNullOrEmpty(ConstructionDate);

        [XmlElement(ElementName = "CDN")]
        [DataExchangeName("CDN")]
        public string ConstructionYear { get; set; }


        [XmlElement(ElementName = "CCO")]
        [DataExchangeName("CCO")]
        public FieldDescriptionSufX CoverShape { get; set; }

        [XmlElement(ElementName = "CCP")]
        [DataExchangeName("CCP")]
        public FieldDescriptionSufX CoverMaterial { get; set; }

        [XmlElement(ElementName = "CCQ")]
        [DataExchangeName("CCQ")]
        public int? CoverLength { get; set; }
        public bool CoverLengthSpecified => CoverLength.HasValue;

        [XmlElement(ElementName = "CCR")]
        [DataExchangeName("CCR")]
        public int? CoverWidth { get; set; }
        public bool CoverWidthSpecified => CoverWidth.HasValue;


        [XmlElement(ElementName = "CCS")]
        [DataExchangeName("CCS")]
        public FieldDescriptionSufX AccessAid { get; set; }

        [XmlElement(ElementName = "CCT")]
        [DataExchangeName("CCT")]
        public FieldDescriptionSufX Access { get; set; }



        [XmlElement(ElementName = "CDA")]
        [DataExchangeName("CDA")]
        public string Weather { get; set; }

        [XmlElement(ElementName = "CDB")]
        [DataExchangeName("CDB")]
        public string Temperature { get; set; }

        [XmlElement(ElementName = "CDC")]
        [DataExchangeName("CDC")]
        public FieldDescriptionSufX WaterDrainage { get; set; }

        [XmlElement(ElementName = "CDD")]
        [DataExchangeName("CDD")]
        public FieldDescriptionSufX Atmosphere { get; set; }

        [XmlElement(ElementName = "CDE")]
        [DataExchangeName("CDE")]
        public string Comment { get; set; }


        [XmlElement(ElementName = "CXA")]
        [DataExchangeName("CXA")]
        public string DrawingNumber { get; set; }

        [XmlElement(ElementName = "CXB")]
        [DataExchangeName("CXB")]
        public string NodeSurface { get; set; }

        [XmlElement(ElementName = "CXC")]
        [DataExchangeName("CXC")]
        public string NodeMissingCommand { get; set; }

        [XmlElement(ElementName = "CXD")]
        [DataExchangeName("CXD")]
        public FieldDescriptionSufX NodeUntreated { get; set; }


        [XmlElement(ElementName = "CXE")]
        [DataExchangeName("CXE")]
        public int? Thickness { get; set; }
        public bool ThicknessSpecified => Thickness.HasValue;

        /// <summary>
        /// Because XmlElement sits on the list, each observation becomes its own ZC element
        /// directly inside the node, with no wrapping list element; a null list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "ZC")]
        [DataExchangeName("ZC")]
        public List<ObservationSufX> Observations { get; set; }


    }
}
