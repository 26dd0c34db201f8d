/*
 * Describes a public Knoten entity with an object id method, a Bezeichnung, an InterlisRef link, a
 * Lage value and a Sohlenkote string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities
{
    public interface IKnoten
    {
        string GetObjId();
        string Bezeichnung { get; set; }
        InterlisRef AbwasserbauwerkRef { get; set; }
        Lage Lage { get; set; }
        string Sohlenkote { get; set; }
    }
}
