/*
 * Holds the header of one section survey, all as strings, so depths, dimensions, lengths and the
 * construction year pass through as preformatted text with no numeric check. Unlike the node
 * header it has no grid reference and names both end nodes instead. The export handler fills one
 * per section inspection through CreateSurveyHeader, and it becomes the Header of a SurveyV4.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;

public class SurveyHeaderV4
{
    public string Client { get; set; }
    public string NameOfSurveyor { get; set; }
    public string ClientsJobRef { get; set; }
    public string ContractorsJobRef { get; set; }
    public string DrainageArea { get; set; }
    public string DivisionDistrict { get; set; }
    public string PipelineLengthRef { get; set; }
    public string Date { get; set; }
    public string Time { get; set; }
    public string LocationStreet { get; set; }
    public string LocationTown { get; set; }
    public string LocationTypeCode { get; set; }
    /// <summary>
    /// StartNodeRef and FinishNodeRef are plain text; nothing here ties them to NodeSurvey entries
    /// in the same group, so a mismatch is written out unchanged.
    /// </summary>
    public string StartNodeRef { get; set; }
    public string DepthAtStartNode { get; set; }
    public string FinishNodeRef { get; set; }
    public string DepthAtFinishNode { get; set; }
    public string UseOfDrainSewer { get; set; }
    public string TypeOfDrainSewer { get; set; }
    public string Direction { get; set; }
    public string HeightDiameter { get; set; }
    public string Width { get; set; }
    public string Shape { get; set; }
    public string Material { get; set; }
    public string LiningMaterial { get; set; }
    public string LiningType { get; set; }
    public string Precleaned { get; set; }
    public string GeneralRemarks { get; set; }
    public string CriticalDrainSewer { get; set; }
    public string PurposeOfInspection { get; set; }
    public string FlowControlMeasures { get; set; }
    public string Weather { get; set; }
    public string Temperature { get; set; }
    public string PipeUnitLength { get; set; }
    /// <summary>
    /// ExpectedLength is stored as given, not computed from the observations, so the two can
    /// disagree.
    /// </summary>
    public string ExpectedLength { get; set; }
    public string YearConstructed { get; set; }
    public string MethodOfInspection { get; set; }
    public string Standard { get; set; }
    public string VideoImageStorage { get; set; }
    public string VideoImageLocationSystem { get; set; }
    public string VideoImageVolume { get; set; }
    public string PhotographicStorage { get; set; }
    public string PhotographicVolume { get; set; }
    public string ClientDefined1 { get; set; }
    public string ClientDefined2 { get; set; }
    public string ClientDefined3 { get; set; }
}
