/*
 * Holds the header of one node survey as text properties: every member but NationalGridRef is a
 * string, so values arrive as already-formatted text and nothing here converts or range-checks
 * them. The export handler builds one for each node inspection through CreateNodeSurveyHeader and
 * sets it as the Header of a NodeSurveyV4. XmlSerializer writes each public property as a child
 * element named after it, since no attribute renames them.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Exntities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;

public class NodeSurveyHeaderV4
{
    public string Client { get; set; }
    public string NameOfSurveyor { get; set; }
    public string ClientsJobRef { get; set; }
    public string ContractorsJobRef { get; set; }
    public string DrainageArea { get; set; }
    public string DivisionDistrict { get; set; }
    public string ManholeRef { get; set; }
    /// <summary>
    /// Date and Time are separate strings, so their format is whatever the creator writes; nothing
    /// here checks or combines them.
    /// </summary>
    public string Date { get; set; }
    public string Time { get; set; }
    /// <summary>
    /// The only non-string member: it serializes as a nested element with its own X and Y text
    /// values, and is left out of the output when null.
    /// </summary>
    public NationalGridRef NationalGridRef { get; set; }
    public string LocationStreet { get; set; }
    public string LocationTown { get; set; }
    public string LocationTypeCode { get; set; }
    public string LandOwnership { get; set; }
    public string VerticalRef { get; set; }
    public string CircumferentialRef { get; set; }
    public string UseOfManhole { get; set; }
    public string GeneralRemarks { get; set; }
    public string ShapeOfCover { get; set; }
    public string MaterialOfCover { get; set; }
    public string WidthOfCover { get; set; }
    public string BreadthOfCover { get; set; }
    public string ShapeOfAccess { get; set; }
    public string WidthOfAccess { get; set; }
    public string BreadthOfAccess { get; set; }
    public string Material { get; set; }
    public string TypeOfSteps { get; set; }
    public string MaterialOfSteps { get; set; }
    public string Precleaned { get; set; }
    public string Critical {get;set;}
    public string PurposeOfInspection {get;set;}
    public string FlowControlMeasures {get;set;}
    public string Weather {get;set;}
    public string Temperature {get;set;}
    public string ChamberUnitLength {get;set;}
    public string YearConstructed {get;set;}
    public string MethodOfInspection {get;set;} 
    public string Standard { get; set; }
    public string VideoImageStorage { get; set; }
    public string VideoImageLocationSystem { get; set; }
    public string VideoImageVolume { get; set; }
    public string PhotographicStorage { get; set; }
    public string PhotographicVolume { get; set; }
    public string ClientDefined1 { get; set; }
    public string ClientDefined2 { get; set; }
    public string ClientDefined3 { get; set; }
    public string NodeType { get; set; }
    public string LocationPlanImageFileName { get; set; }
}
