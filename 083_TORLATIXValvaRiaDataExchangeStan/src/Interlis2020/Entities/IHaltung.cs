/*
 * Describes a Haltung entity as settable reference, text and Verlauf properties, with its object
 * id exposed through a method instead of a property.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Helpers;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities
{
    internal interface IHaltung
    {
        string GetObjId();
        /// <summary>
        /// Datenherr and Datenlieferant are held as ReferenceNode, while the structure, profile and
        /// point links use InterlisRef.
        /// </summary>
        ReferenceNode DatenherrRef { get; set; }
        ReferenceNode DatenlieferantRef { get; set; }
        string Bemerkung { get; set; }
        string Bezeichnung { get; set; }
        InterlisRef AbwasserbauwerkRef { get; set; }
        string Innenschutz { get; set; }
        /// <summary>
        /// LaengeEffektiv and LichteHoehe are typed as strings, not numeric types.
        /// </summary>
        string LaengeEffektiv { get; set; }
        string Lagebestimmung { get; set; }
        string LichteHoehe { get; set; }
        string Material { get; set; }
        InterlisRef RohrprofilRef { get; set; }
        /// <summary>
        /// The two Haltungspunkt references give the start and end of the Haltung.
        /// </summary>
        InterlisRef VonHaltungspunktRef { get; set; }
        InterlisRef NachHaltungspunktRef { get; set; }
        Verlauf Verlauf { get; set; }
    }
}
