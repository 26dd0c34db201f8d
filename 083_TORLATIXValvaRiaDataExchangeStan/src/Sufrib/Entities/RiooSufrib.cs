/*
 * Models a section record tagged "*RIOO", with start and end node names held as strings. Its
 * scalar properties each carry a DataExchangeName code. Strings hold codes and free text, nullable
 * decimals hold lengths, sizes and Z values, and nullable DateTime holds dates. Two lists attach
 * WaarSufrib observations and MrioSufrib records to the section, and GroupSufrib.Sections collects
 * these sections for each folder.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class RiooSufrib : ObjectSufrib
    {
        private const string RECORD_TYPE = "*RIOO";
        public override string RecordType => RECORD_TYPE;

        [DataExchangeName("AAA")] public string SectionName { get; set; }
        [DataExchangeName("AAB")] public string StartNodeRef { get; set; }
        [DataExchangeName("AAC")] public string StartNodeCoordinate { get; set; }
        /// <summary>
        /// StartNode and EndNode are plain strings. Nothing in this class checks that they match a
        /// PutSufrib.NodeName in the same group.
        /// </summary>
        [DataExchangeName("AAD")] public string StartNode { get; set; }
        [DataExchangeName("AAE")] public string StartNodeCoordinateXy { get; set; }
        [DataExchangeName("AAF")] public string EndNode { get; set; }
        [DataExchangeName("AAG")] public string EndNodeCoordinateXy { get; set; }
        [DataExchangeName("AAH")] public string AxialStartLateral { get; set; }
        [DataExchangeName("AAI")] public string CircumferenceOfLateral { get; set; }
        [DataExchangeName("AAJ")] public string StartStreet { get; set; }
        [DataExchangeName("AAK")] public string InspectionDir { get; set; }
        [DataExchangeName("AAL")] public string Situation { get; set; }
        [DataExchangeName("AAO")] public string Location { get; set; }
        [DataExchangeName("AAP")] public string Zone { get; set; }
        [DataExchangeName("AAQ")] public string LocationDetails { get; set; }
        [DataExchangeName("AAS")] public string DrawingNumber { get; set; }
        [DataExchangeName("ABC")] public string AxialRef { get; set; }
        /// <summary>
        /// Date and start time are separate nullable DateTime values, as in PutSufrib and
        /// MeetSufrib.
        /// </summary>
        [DataExchangeName("ABF")] public DateTime? InspectionDate { get; set; }
        [DataExchangeName("ABG")] public DateTime? InspectionStartTime { get; set; }
        [DataExchangeName("ABK")] public string TapeLocation { get; set; }
        [DataExchangeName("ABL")] public string MediaLocation { get; set; }
        [DataExchangeName("ABM")] public string VideoLocation { get; set; }
        [DataExchangeName("ABN")] public string MediaRef { get; set; }
        [DataExchangeName("ABO")] public string TapeRef { get; set; }
        /// <summary>
        /// SectionLength and PipeLength are both nullable decimals and are not tied to each other
        /// in this class.
        /// </summary>
        [DataExchangeName("ABQ")] public decimal? SectionLength { get; set; }
        [DataExchangeName("ACA")] public string SectionShape { get; set; }
        /// <summary>
        /// SectionSize1 and SectionSize2 are two independent nullable decimals with no rule between
        /// them here.
        /// </summary>
        [DataExchangeName("ACB")] public decimal? SectionSize1 { get; set; }
        [DataExchangeName("ACC")] public decimal? SectionSize2 { get; set; }
        [DataExchangeName("ACD")] public string SectionMaterial { get; set; }
        [DataExchangeName("ACE")] public string Lining { get; set; }
        [DataExchangeName("ACF")] public string LiningMaterial { get; set; }
        [DataExchangeName("ACG")] public decimal? PipeLength { get; set; }
        /// <summary>
        /// Unlike the nullable decimals around them, these two values are plain decimal. An unset
        /// value therefore reads as 0 rather than null and cannot be told apart from a real 0.
        /// </summary>
        [DataExchangeName("ACH")] public decimal StartInvertAlt { get; set; }
        [DataExchangeName("ACI")] public decimal EndInvertAlt { get; set; }
        [DataExchangeName("ACJ")] public string SectionType { get; set; }
        [DataExchangeName("ACK")] public string SectionUse { get; set; }
        [DataExchangeName("ACL")] public string Type { get; set; }
        [DataExchangeName("ACM")] public string Cleaned { get; set; }
        [DataExchangeName("ACN")] public DateTime? ConstructionDate { get; set; }
        [DataExchangeName("ACO")] public string ConnectionType { get; set; }
        [DataExchangeName("ACP")] public string Thickness { get; set; }
        [DataExchangeName("ACQ")] public string SectionSurface { get; set; }
        [DataExchangeName("ADA")] public string Weather { get; set; }
        [DataExchangeName("ADB")] public string Temperature { get; set; }
        [DataExchangeName("ADC")] public string Waterdrainage { get; set; }
        [DataExchangeName("ADE")] public string Comment { get; set; }
        /// <summary>
        /// These Z values are nullable, so they can stay unset even while StartInvertAlt and
        /// EndInvertAlt report 0.
        /// </summary>
        [DataExchangeName("ACR")] public decimal? PipeStartZ { get; set; }
        [DataExchangeName("ACS")] public decimal? PipeEndZ { get; set; }

        // Lists
        public List<WaarSufrib> SectionObservations { get; set; }

        /// <summary>
        /// Both lists start as null. MrioSufrib items share the MeetSufrib layout but report
        /// "*MRIO" as RecordType.
        /// </summary>
        public List<MrioSufrib> Measurements { get; set; }
    }
}
