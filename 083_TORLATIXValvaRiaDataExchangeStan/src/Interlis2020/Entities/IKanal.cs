/*
 * Describes an internal Kanal entity with a read-only Tid, an object id method, two ReferenceNode
 * links and settable string attributes.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities
{
    internal interface IKanal
    {
        /// <summary>
        /// Tid has only a getter, unlike every other property in this interface.
        /// </summary>
        string Tid { get; }
        string GetObjId();


        ReferenceNode DatenherrRef { get; set; }
        ReferenceNode DatenlieferantRef { get; set; }
        string Bemerkung { get; set; }
        string Bezeichnung { get; set; }
        /// <summary>
        /// Baujahr and Rohrlaenge are strings like the other attributes, so they carry no numeric
        /// type here.
        /// </summary>
        string Baujahr { get; set; }
        string BaulicherZustand { get; set; }
        string Baulos { get; set; }
        string Standortname { get; set; }
        string Status { get; set; }
        string FunktionHierarchisch { get; set; }
        string FunktionHydraulisch { get; set; }
        string NutzungsartGeplant { get; set; }
        string NutzungsartIst { get; set; }
        string Rohrlaenge { get; set; }
    }
}
