namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities
{
    /// <summary>
    /// Header fields for a pipe survey. All values are strings and are written as given, so any
    /// formatting of dates, lengths and codes must happen before they are assigned.
    /// </summary>
    public class SurveyHeaderV5
    {
        /// <summary>
        /// DE-14: Client Name
        /// The client.
        /// </summary>
        public string Client { get; set; }
        /// <summary>
        /// DE-15: Surveyor’s Name
        /// The name of surveyor.
        /// </summary>
        public string NameOfSurveyor { get; set; }
        /// <summary>
        /// DE-16: Client’s Job Ref.
        /// The clients job ref.
        /// </summary>
        public string ClientsJobRef { get; set; }
        /// <summary>
        /// DE-17: Contractor’s Job Ref.
        /// The contractors job ref.
        /// </summary>
        public string ContractorsJobRef { get; set; }
        /// <summary>
        /// DE-18: Drainage Area Ref.
        /// The drainage area.
        /// </summary>
        public string DrainageArea { get; set; }
        /// <summary>
        /// DE-19: Division/ District Ref.
        /// The division district.
        /// </summary>
        public string DivisionDistrict { get; set; }
        /// <summary>
        /// DE-28: Pipeline Length Ref
        /// The pipeline length ref.
        /// </summary>
        public string PipelineLengthRef { get; set; }
        /// <summary>
        /// DE-20: Date
        /// The date.
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// DE-21: Time
        /// The time.
        /// </summary>
        public string Time { get; set; }
        /// <summary>
        /// DE-22: Location Street
        /// The location street.
        /// </summary>
        public string LocationStreet { get; set; }
        /// <summary>
        /// DE-23: Location Town
        /// The location town.
        /// </summary>
        public string LocationTown { get; set; }
        /// <summary>
        /// DE-24: Location Type Code
        /// The type of the location code.
        /// </summary>
        public string LocationTypeCode { get; set; }
        /// <summary>
        /// DE-25: Start Node Ref.
        /// The start node ref.
        /// </summary>
        public string StartNodeRef { get; set; }
        /// <summary>
        /// DE-26: Depth at Start Node
        /// The depth at start node.
        /// </summary>
        public string DepthAtStartNode { get; set; }
        /// <summary>
        /// DE-27: Finish Node Ref.
        /// The finish node ref.
        /// </summary>
        public string FinishNodeRef { get; set; }
        /// <summary>
        /// DE-29: Depth At Finish Node.
        /// The depth at finish node.
        /// </summary>
        public string DepthAtFinishNode { get; set; }
        /// <summary>
        /// DE-30: Use of Drain/Sewer
        /// The use of drain sewer.
        /// </summary>
        public string UseOfDrainSewer { get; set; }
        /// <summary>
        /// DE-31: Type of Drain/Sewer
        /// The type of drain sewer.
        /// </summary>
        public string TypeOfDrainSewer { get; set; }
        /// <summary>
        /// DE-32: Direction
        /// The direction.
        /// </summary>
        public string Direction { get; set; }
        /// <summary>
        /// DE-33: Height/Diameter
        /// The height diameter.
        /// </summary>
        public string HeightDiameter { get; set; }
        /// <summary>
        /// DE-34: Width
        /// The width.
        /// </summary>
        public string Width { get; set; }
        /// <summary>
        /// DE-35: Shape
        /// The shape.
        /// </summary>
        public string Shape { get; set; }
        /// <summary>
        /// DE-36: Material
        /// The material.
        /// </summary>
        public string Material { get; set; }
        /// <summary>
        /// DE-37: Lining Material
        /// The lining material.
        /// </summary>
        public string LiningMaterial { get; set; }
        /// <summary>
        /// DE-38: Lining Type
        /// The lining type.
        /// </summary>
        public string LiningType { get; set; }
        /// <summary>
        /// DE-39: Precleaned
        /// The precleaned.
        /// </summary>
        public string Precleaned { get; set; }
        /// <summary>
        /// DE-40: General Remarks
        /// The general remarks.
        /// </summary>
        public string GeneralRemarks { get; set; }
        /// <summary>
        /// DE-41: Critical Drain/Sewer
        /// The critical drain sewer.
        /// </summary>
        public string CriticalDrainSewer { get; set; }
        /// <summary>
        /// DE-42: Purpose of Inspection
        /// The purpose of inspection.
        /// </summary>
        public string PurposeOfInspection { get; set; }
        /// <summary>
        /// DE-43: Flow Control Measures
        /// The flow control measures.
        /// </summary>
        public string FlowControlMeasures { get; set; }
        /// <summary>
        /// DE-44: Weather
        /// The weather.
        /// </summary>
        public string Weather { get; set; }
        /// <summary>
        /// DE-45: Temperature
        /// The temperature.
        /// </summary>
        public string Temperature { get; set; }
        /// <summary>
        /// DE3-52: Pipe Unit Length
        /// The length of the pipe unit.
        /// </summary>
        public string PipeUnitLength { get; set; }
        /// <summary>
        /// DE3-53: Expected Length
        /// The expected length.
        /// </summary>
        public string ExpectedLength { get; set; }
        /// <summary>
        /// DE-46: Year Constructed
        /// The year constructed.
        /// </summary>
        public string YearConstructed { get; set; }
        /// <summary>
        /// DE-47: Method of Inspection
        /// The method of inspection.
        /// </summary>
        public string MethodOfInspection { get; set; }
        /// <summary>
        /// DE-48: Standard
        /// The standard.
        /// </summary>
        public string Standard { get; set; }
        /// <summary>
        /// DE-49: Video/Image Storage
        /// The video image storage.
        /// </summary>
        public string VideoImageStorage { get; set; }
        /// <summary>
        /// DE-50: Video/Image Location/System
        /// The location of the video image word system.
        /// </summary>
        public string VideoImageLocationSystem { get; set; }
        /// <summary>
        /// DE-51: Video/Image Volume
        /// The volume of the video image.
        /// </summary>
        public string VideoImageVolume { get; set; }
        /// <summary>
        /// DE-54: Photographic Storage
        /// The of the photographic storage.
        /// </summary>
        public string PhotographicStorage { get; set; }
        /// <summary>
        /// DE-55: Photographic Volume
        /// The volume of the photographic.
        /// </summary>
        public string PhotographicVolume { get; set; }
        /// <summary>
        /// DE-88: Land Ownership
        /// The land ownership.
        /// </summary>
        public string LandOwnership { get; set; }
        /// <summary>
        /// DE-95: Inspection Stage
        /// The inspection stage.
        /// </summary>
        public string InspectionStage { get; set; }
        /// <summary>
        /// DE-89: Client Defined1
        /// The client defined1.
        /// </summary>
        public string ClientDefined1 { get; set; }
        /// <summary>
        /// DE-90: Client Defined2
        /// The client defined2.
        /// </summary>
        public string ClientDefined2 { get; set; }
        /// <summary>
        /// DE-91: Client Defined3
        /// The client defined3.
        /// </summary>
        public string ClientDefined3 { get; set; }
        /// <summary>
        /// DE-92: Client Defined4
        /// The client defined4.
        /// </summary>
        public string ClientDefined4 { get; set; }
        /// <summary>
        /// DE-93: Client Defined5
        /// The client defined5.
        /// </summary>
        public string ClientDefined5 { get; set; }
    }
}
