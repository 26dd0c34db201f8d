/*
 * Contract for a geometry point record whose thirteen GP fields are all strings, so any numeric
 * meaning must be parsed by the code that uses them.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    public interface IGeometryPoint
    {
        string GP001 { get; set; }
        string GP002 { get; set; }
        string GP003 { get; set; }
        string GP004 { get; set; }
        string GP005 { get; set; }
        string GP006 { get; set; }
        string GP007 { get; set; }
        string GP008 { get; set; }
        string GP009 { get; set; }
        string GP010 { get; set; }
        string GP101 { get; set; }
        string GP102 { get; set; }
        string GP999 { get; set; }
    }
}
