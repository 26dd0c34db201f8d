/*
 * Models a node record tagged "*PUT". Its scalar properties each carry a DataExchangeName code.
 * Sizes and the Z coordinate use nullable decimals and dates use nullable DateTime, so an absent
 * value stays null instead of becoming zero. Three lists hang child records under the node:
 * ManholeSufrib pairs, WaarSufrib observations and MputSufrib records. GroupSufrib.Nodes collects
 * these nodes for each folder.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class PutSufrib : ObjectSufrib
    {
        private const string RECORD_TYPE = "*PUT";
        public override string RecordType => RECORD_TYPE;

        [DataExchangeName("CAA")] public string NodeName { get; set; }
        [DataExchangeName("CAB")] public string NodeCoordinateXy { get; set; }
        [DataExchangeName("CAJ")] public string StreetName { get; set; }
        [DataExchangeName("CAL")] public string Situation { get; set; }
        [DataExchangeName("CAO")] public string Location { get; set; }
        [DataExchangeName("CAP")] public string Zone { get; set; }
        [DataExchangeName("CAQ")] public string LocationDetails { get; set; }
        [DataExchangeName("CAR")] public string NodeType { get; set; }
        [DataExchangeName("CAS")] public string DrawingNumber { get; set; }
        [DataExchangeName("CBC")] public string VerticalRef { get; set; }
        [DataExchangeName("CBD")] public string AxialRef { get; set; }
        /// <summary>
        /// Date and start time are kept as two separate nullable DateTime values, and nothing here
        /// combines them.
        /// </summary>
        [DataExchangeName("CBF")] public DateTime? InspectionDate { get; set; }
        [DataExchangeName("CBG")] public DateTime? InspectionStartTime { get; set; }
        [DataExchangeName("CBK")] public string TapeLocation { get; set; }
        [DataExchangeName("CBL")] public string MediaLocation { get; set; }
        [DataExchangeName("CBM")] public string VideoLocation { get; set; }
        [DataExchangeName("CBN")] public string MediaNumber { get; set; }
        [DataExchangeName("CBO")] public string VideoNumber { get; set; }
        [DataExchangeName("TALVAVAN")] public string ShaftShape { get; set; }
        /// <summary>
        /// Shaft and cover dimensions are nullable decimals, so an unset size reads as null, not 0.
        /// </summary>
        [DataExchangeName("CCB")] public decimal? ShaftDia { get; set; }
        [DataExchangeName("CCC")] public decimal? ShaftWidth { get; set; }
        [DataExchangeName("CCD")] public string ChamberMaterial { get; set; }
        [DataExchangeName("CCG")] public decimal? ShaftHeigth { get; set; }
        [DataExchangeName("CCK")] public string Use { get; set; }
        [DataExchangeName("CCL")] public string Strategic { get; set; }
        [DataExchangeName("CCM")] public string Cleaned { get; set; }
        [DataExchangeName("CCN")] public DateTime? ConstructionDate { get; set; }
        [DataExchangeName("CCO")] public string CoverShape { get; set; }
        [DataExchangeName("CCP")] public string CoverMaterial { get; set; }
        [DataExchangeName("CCQ")] public decimal? CoverLength { get; set; }
        [DataExchangeName("CCR")] public decimal? CoverWidth { get; set; }
        [DataExchangeName("CCS")] public string AccessAid { get; set; }
        [DataExchangeName("CCT")] public string Access { get; set; }
        [DataExchangeName("CDA")] public string Weather { get; set; }
        [DataExchangeName("CDB")] public string Temperature { get; set; }
        [DataExchangeName("CDC")] public string WaterDrainage { get; set; }
        [DataExchangeName("CDD")] public string Atmosphere { get; set; }
        [DataExchangeName("CDE")] public string Comment { get; set; }
        /// <summary>
        /// The Z coordinate is numeric, while the XY pair is held as a single string in
        /// NodeCoordinateXy.
        /// </summary>
        [DataExchangeName("CCU")] public decimal? NodeCoordinateZ { get; set; }

        // Lists
        public List<ManholeSufrib> Manholes { get; set; }
        /// <summary>
        /// These lists have no initializer, so each is null until a caller assigns one. Code that
        /// adds items must create the list first.
        /// </summary>
        public List<WaarSufrib> NodeObservations { get; set; }
        /// <summary>
        /// Inclinations hold MputSufrib items, which share the MeetSufrib layout but report "*MPUT"
        /// as RecordType.
        /// </summary>
        public List<MputSufrib> Inclinations { get; set; }
    }
}
