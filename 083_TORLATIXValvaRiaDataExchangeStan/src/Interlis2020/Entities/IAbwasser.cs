/*
 * Groups eight SIA405 object lists, each an InterlisList of one object type, behind one contract.
 * HasData is its only method and returns a bool that implementers compute.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities
{
    public interface IAbwasser
    {
        InterlisList<Kanal> Kanal { get; set; }
        InterlisList<Haltung> Haltung { get; set; }
        InterlisList<Haltungspunkt> Haltungspunkt { get; set; }
        InterlisList<Normschacht> Normschacht { get; set; }
        InterlisList<Abwasserknoten> Abwasserknoten { get; set; }
        InterlisList<Deckel> Deckel { get; set; }
        InterlisList<Rohrprofil> Rohrprofil { get; set; }
        InterlisList<Einleitstelle> Einleitstelle { get; set; }
        bool HasData();
    }
}
