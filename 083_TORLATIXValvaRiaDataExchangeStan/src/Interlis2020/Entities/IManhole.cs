/*
 * Describes a public manhole entity with an object id method, two ReferenceNode links, and string
 * properties for all of its other attributes.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities
{
    public interface IManhole
    {
        string GetObjId();
        ReferenceNode DatenherrRef { get; set; }
        ReferenceNode DatenlieferantRef { get; set; }
        string Bemerkung { get; set; }
        string Bezeichnung { get; set; }
        string Baujahr { get; set; }
        string BaulicherZustand { get; set; }
        string Baulos { get; set; }
        string Standortname { get; set; }
        string Status { get; set; }
        string Zugaenglichkeit { get; set; }
        /// <summary>
        /// Dimension1 and Dimension2 are strings, not numeric types.
        /// </summary>
        string Dimension1 { get; set; }
        string Dimension2 { get; set; }
        string Funktion { get; set; }
        string Material { get; set; }
        string NutzungsartIst { get; set; }
        string FunktionHierarchisch { get; set; }
    }
}
