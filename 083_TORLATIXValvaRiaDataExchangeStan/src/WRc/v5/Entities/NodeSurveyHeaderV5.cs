namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities
{
    /// <summary>
    /// Header fields for a manhole survey. Every value is a string, so the caller is responsible
    /// for all formatting and codes. The grid reference is the only nested element.
    /// </summary>
    public class NodeSurveyHeaderV5
    {
        /// <summary>
        /// The client.
        /// 
        /// DE-40 Client Name 
        /// 
        /// </summary>
        public string Client { get; set; }
        /// <summary>
        /// The name of surveyor.
        /// 
        /// DE-41 Surveyor's Name 
        /// 
        /// </summary>
        public string NameOfSurveyor { get; set; }
        /// <summary>
        /// The clients job ref.
        /// 
        /// DE-42 Client's Job Ref. 
        /// 
        /// </summary>
        public string ClientsJobRef { get; set; }
        /// <summary>
        /// The contractors job ref.
        /// 
        /// DE-43 Contractor's Job Ref. 
        /// 
        /// </summary>
        public string ContractorsJobRef { get; set; }
        /// <summary>
        /// The drainage area.
        /// 
        /// DE-44 Drainage Area Ref. 
        /// 
        /// </summary>
        public string DrainageArea { get; set; }
        /// <summary>
        /// The division district.
        /// 
        /// DE-45 Division/District Ref. 
        /// 
        /// </summary>
        public string DivisionDistrict { get; set; }
        /// <summary>
        /// The manhole ref.
        /// 
        /// DE-47 Manhole Reference 
        /// 
        /// </summary>
        public string ManholeRef { get; set; }
        /// <summary>
        /// The date.
        /// 
        /// DE-48 Date 
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// The time.
        /// 
        /// DE-49 Time 
        /// </summary>
        public string Time { get; set; }
        /// <summary>
        /// The manhole grid ref.
        /// 
        /// DE-50 Manhole Grid Ref 
        /// 
        /// </summary>
        public ManholeGridRef ManholeGridRef { get; set; }
        /// <summary>
        /// The location street.
        /// 
        /// DE-51 Location Street 
        /// 
        /// </summary>
        public string LocationStreet { get; set; }
        /// <summary>
        /// The location town.
        /// 
        /// DE-52 Location Town 
        /// 
        /// </summary>
        public string LocationTown { get; set; }
        /// <summary>
        /// The type of the location code.
        /// 
        /// DE-53 Location Type Code 
        /// 
        /// </summary>
        public string LocationTypeCode { get; set; }
        /// <summary>
        /// The land ownership.
        /// 
        /// DE-54 Land Ownership 
        /// 
        /// </summary>
        public string LandOwnership { get; set; }
        /// <summary>
        /// The vertical reference.
        /// 
        /// DE-56 Vertical Reference 
        /// 
        /// </summary>
        public string VerticalRef { get; set; }
        /// <summary>
        /// The circumferential reference.
        /// 
        /// DE-57 Circumferential Reference 
        /// 
        /// </summary>
        public string CircumferentialRef { get; set; }
        /// <summary>
        /// The use of manhole.
        /// 
        /// DE-58 Use of Manhole 
        /// 
        /// </summary>
        public string UseOfManhole { get; set; }
        /// <summary>
        /// The general remarks.
        /// 
        /// DE-59 General Remarks 
        /// 
        /// </summary>
        public string GeneralRemarks { get; set; }
        /// <summary>
        /// The shape of cover.
        /// 
        /// DE-60 Shape of Cover 
        /// 
        /// </summary>
        public string ShapeOfCover { get; set; }
        /// <summary>
        /// The material of cover.
        /// 
        /// DE-61 Material of Cover 
        /// 
        /// </summary>
        public string MaterialOfCover { get; set; }
        /// <summary>
        /// The width of cover.
        /// 
        /// DE-62 Width of Cover 
        /// 
        /// </summary>
        public string WidthOfCover { get; set; }
        /// <summary>
        /// The breadth of cover.
        /// 
        /// DE-63 Breadth of Cover 
        /// 
        /// </summary>
        public string BreadthOfCover { get; set; }
        /// <summary>
        /// The shape of access.
        /// 
        /// DE-64 Shape of Access 
        /// 
        /// </summary>
        public string ShapeOfAccess { get; set; }
        /// <summary>
        /// The width of access.
        /// 
        /// DE-65 Width of Access 
        /// 
        /// </summary>
        public string WidthOfAccess { get; set; }
        /// <summary>
        /// The breadth of access.
        /// 
        /// DE-66 Breadth of Access 
        /// 
        /// </summary>
        public string BreadthOfAccess { get; set; }
        /// <summary>
        /// The material.
        /// 
        /// DE-68 Material 
        /// 
        /// </summary>
        public string Material { get; set; }
        /// <summary>
        /// The type of steps.
        /// 
        /// DE-69 Type of Steps 
        /// 
        /// </summary>
        public string TypeOfSteps { get; set; }
        /// <summary>
        /// The material of steps.
        /// 
        /// DE-70 Material of Steps 
        /// 
        /// </summary>
        public string MaterialOfSteps { get; set; }
        /// <summary>
        /// The precleaned.
        /// 
        /// DE-71 Precleaned 
        /// 
        /// </summary>
        public string Precleaned { get; set; }
        /// <summary>
        /// The critical.
        /// 
        /// DE-72 Critical 
        /// 
        /// </summary>
        public string Critical { get; set; }
        /// <summary>
        /// The purpose of inspection.
        /// 
        /// DE-73 Purpose of Inspection 
        /// 
        /// </summary>
        public string PurposeOfInspection { get; set; }
        /// <summary>
        /// The flow control measures.
        /// 
        /// DE-74 Flow Control Measures 
        /// 
        /// </summary>
        public string FlowControlMeasures { get; set; }
        /// <summary>
        /// The weather.
        /// 
        /// DE-75 Weather 
        /// 
        /// </summary>
        public string Weather { get; set; }
        /// <summary>
        /// The temperature.
        /// 
        /// DE-76 Temperature 
        /// 
        /// </summary>
        public string Temperature { get; set; }
        /// <summary>
        /// The length of the chamber unit.
        /// 
        /// DE-3a Chamber Unit Length 
        /// 
        /// </summary>
        public string ChamberUnitLength { get; set; }
        /// <summary>
        /// The year constructed.
        /// 
        /// DE-77 Year Constructed 
        /// 
        /// </summary>
        public string YearConstructed { get; set; }
        /// <summary>
        /// The method of inspection.
        /// 
        /// DE-78 Method of Inspection 
        /// 
        /// </summary>
        public string MethodOfInspection { get; set; }
        /// <summary>
        /// The standard.
        /// 
        /// DE-79 Standard 
        /// 
        /// </summary>
        public string Standard { get; set; }
        /// <summary>
        /// The video image storage.
        /// 
        /// DE-80 Video/Image Storage 
        /// 
        /// </summary>
        public string VideoImageStorage { get; set; }
        /// <summary>
        /// The location of the video image word system.
        /// 
        /// DE-81 Video/Image Location/System 
        /// 
        /// </summary>
        public string VideoImageLocationSystem { get; set; }
        /// <summary>
        /// The volume of the video image.
        /// 
        /// DE-82 Video/Image Volume 
        /// </summary>
        public string VideoImageVolume { get; set; }
        /// <summary>
        /// The of the photographic storage.
        /// 
        /// DE-83 Photographic Storage 
        /// </summary>
        public string PhotographicStorage { get; set; }
        /// <summary>
        /// The volume of the photographic.
        /// 
        /// DE-84 Photographic Volume 
        /// </summary>
        public string PhotographicVolume { get; set; }
        /// <summary>
        /// The client defined1.
        /// 
        /// DE-85 Client Defined 1 
        /// </summary>
        public string ClientDefined1 { get; set; }
        /// <summary>
        /// The client defined2.
        /// 
        /// DE-86 Client Defined 2 
        /// </summary>
        public string ClientDefined2 { get; set; }
        /// <summary>
        /// The client defined3.
        /// 
        /// DE-87 Client Defined 3 
        /// </summary>
        public string ClientDefined3 { get; set; }
        /// <summary>
        /// The type of the node.
        /// 
        /// DE-55 Node Type 
        /// </summary>
        public string NodeType { get; set; }
        /// <summary>
        /// The name of the location plan image file.
        /// 
        /// DE-94 Location Plan Image File Name 
        /// </summary>
        public string LocationPlanImageFileName { get; set; }
    }
}
