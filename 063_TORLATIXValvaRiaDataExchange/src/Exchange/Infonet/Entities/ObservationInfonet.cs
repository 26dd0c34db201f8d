namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities
{
    /// <summary>
    /// Observation Infonet model.
    /// </summary>
    public class ObservationInfonet
    {
        /// <summary>
        /// Convention Number - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("ObsID", 0)]
        public int ObsId { get; set; }

        /// <summary>
        /// Survey Number - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("SurveyID", 1)]
        public int SurveyId { get; set; }

        /// <summary>
        /// Video camera digital short memory/label used for the inspection. Refer to VideoCount field in the Observation Table. For 375 only. - For S2-DA
        /// </summary>
        [InfonetDataExchangeAttribute("VideoCount", 2)]
        public string VideoCount { get; set; }

        /// <summary>
        /// Photo Number
        /// </summary>
        [InfonetDataExchangeAttribute("PhotoNumber", 3)]
        public int? PhotoNumber { get; set; }

        /// <summary>
        /// Photo File Name - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("PhotoFileName", 4)]
        public string PhotoFileName { get; set; }

        /// <summary>
        /// The distance from which the observation occurred, up to 1 decimal place (units: metres). For CC = 1, distance = 0. It is mandatory only for CONs that mention Relative Distances. - For DA and CN
        /// Required for 375 when MeasFrom = ‘D’
        /// </summary>
        [InfonetDataExchangeAttribute("RelDistFrom", 5)]
        public decimal? RelDistFrom { get; set; }

        /// <summary>
        /// Continuity Code. It field pre-populates the correct continuity code and value (11/12/13/14) when inspectors assign the continuity characteristics ("Point fault", "Intermittent", "Partial Cross Section", "Full Cross Section) - For DA and CN
        /// For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("Continuity", 6)]
        public string Continuity { get; set; }

        /// <summary>
        /// Operation CONSTANT Code - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("Condition", 7)]
        public string Condition { get; set; }

        /// <summary>
        /// Describes the size of the defect.Units include: distances in m or ft  and angles in RAD or DEG. DIMENSIONS if distances, are subject to scaling as per the UNITSYS field - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("DiaDim", 8)]
        public string DiaDim { get; set; }

        /// <summary>
        ///  Position reading.Where relevant, the clock reading from which the interval begins. Units: CLOCK posns (23 to 02), XX to XX, % (0 to 99), NOT(not applicable) etc Required for 375 when code CEJ or CLJ is entered
        /// </summary>
        [InfonetDataExchangeAttribute("PositionFrom", 9)]
        public int? PositionFrom { get; set; }

        /// <summary>
        /// Position reading (TO).Where relevant, the clock reading from which the interval ends. Units: CLOCK POSNS (23 to 02), XX to XX, % (0 to 99), NOT (not applicable) etc
        /// </summary>
        [InfonetDataExchangeAttribute("PositionTo", 10)]
        public int? PositionTo { get; set; }

        /// <summary>
        /// Deviation reading, for OJL.The % deviated from the normal grade, but given a positive sign (e. g. +50%)
        /// </summary>
        [InfonetDataExchangeAttribute("Percent", 11)]
        public string Percent { get; set; }

        /// <summary>
        /// Intrusion. For OJL only, though it can be used where deemed appropriate for OJW and JAW for info sharing purposes
        /// </summary>
        [InfonetDataExchangeAttribute("Intrusion", 12)]
        public string Intrusion { get; set; }

        /// <summary>
        ///  Memo field Extra info provided by inspector. - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("Remarks", 13)]
        public string Remarks { get; set; }

        /// <summary>
        /// Photo Attached  A flag used to identify whether a CN has a photo attachment or not. Usually, only TP1, WL1, and SA1 codes and WL3 all require a photo attachment. Enabling this flag assists with the report card system. - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("PhotoAttached", 14)]
        public string PhotoAttached { get; set; }

        /// <summary>
        /// Direction of Pan: 'U' (upstream) or 'D' (downstream) - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("MeasureFrom", 15)]
        public string MeasureFrom { get; set; }

        /// <summary>
        /// The distance from which the observation terminates, up to 1 decimal place (units: metres). For CC = 1, distance = 0. It is mandatory only for CONs which mention Relative Distances.
        /// For 375 only. It should be sent for OGG/LL end position, otherwise compliance rejected.When MeasFrom = ‘D’
        /// </summary>
        [InfonetDataExchangeAttribute("RelDistTo", 16)]
        public string RelDistTo { get; set; }

        /// <summary>
        /// Distance of the event from a known location Used alongside the upstream or downstream field in order to analyse location within the pipe. - For DA and CN
        /// </summary>
        [InfonetDataExchangeAttribute("DistFrom", 17)]
        public string DistFrom { get; set; }

        /// <summary>
        /// Distance to change - For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("DistTo", 18)]
        public string DistTo { get; set; }

        /// <summary>
        /// Severity. Level of severity of the defect.
        /// </summary>
        [InfonetDataExchangeAttribute("Severity", 19)]
        public string Severity { get; set; }

        /// <summary>
        /// Continuity Code. Specific to some defect types. E.g. Loose deposits and hard deposits can both be defined as Transverse or Longitudinal, meaning they are either spread across the whole pipe or solely at 6 o'clock. - For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("Continuity2", 20)]
        public string Continuity2 { get; set; }

        /// <summary>
        /// Numerical value somewhere between 0 and 1000 that depicts the combined grade of all attributes, that representing overall severity. It does not take overall structural grade into account. -For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("TotalScore", 21)]
        public string TotalScore { get; set; }

        /// <summary>
        /// MPEG, MPEG 1, MPEG 2,  AVI, WMV, DX50 - video, PRESETO  - Not Video
        /// </summary>
        [InfonetDataExchangeAttribute("MediaType", 22)]
        public string MediaType { get; set; }

        /// <summary>
        /// Real time frames running from start to end.Should be provided if Media Type is not PRESETO  with interval 0.5 sec. - For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("VideoFrameTime", 23)]
        public string VideoFrameTime { get; set; }

        /// <summary>
        /// Path to video segment file - For 375 only
        /// </summary>
        [InfonetDataExchangeAttribute("VideoFileName", 24)]
        public string VideoFileName { get; set; }
    }
}
