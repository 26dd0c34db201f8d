using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
  /// <summary>
  /// TV Haltung, Stutzen/Abzweig
  /// </summary>
  [DataExchangeName("TV Haltung, Stutzen/Abzweig")]
  internal class LateralWellator : ObjectWellator
  {
    /// <summary>
    /// Always written with the lateral record symbol "A". Observations starts as an empty list and
    /// cannot be replaced from outside.
    /// </summary>
    public LateralWellator()
      : base(LATERAL_SYMBOL)
    {
      Observations = new List<ObservationWellator>();
    }

    /// <summary>
    /// Has no DataExchangeName attribute, unlike the format fields, so it is not one of the named
    /// fields in the record.
    /// </summary>
    public int ContinuousNumber { get; set; }

    /// <summary>
    /// Haltungsnummer
    /// Pflichtfeld Format gemäß 3.14
    /// </summary>
    [DataExchangeName("Haltungsnummer")]
    public string SectionName { get; set; }

    /// <summary>
    /// Station Abzweig
    /// Numerisch: in m auf 2 Stellen im Meter-Bereich (von Anfang NN Abschnitt, z. B. Auslaufschacht, aufgerundet)
    /// Pflichtfeld Abhängig von 54
    /// </summary>
    [DataExchangeName("Sation")]
    public decimal? ConnectionToMain { get; set; }

    /// <summary>
    /// Bauform
    /// Numerisch: nach DIN EN 13508-2, siehe Anhang A
    /// </summary>
    [DataExchangeName("Bauform")]
    public string Shape { get; set; }

    /// <summary>
    /// Belegung
    /// Numerisch: nach DIN EN 13508-2, siehe Anhang A: 0 gleichgroßes Profil, 1 oben, 2 unten, 3 links, 4 rechts
    /// </summary>
    [DataExchangeName("Belegung")]
    public string Occupancy { get; set; }

    /// <summary>
    /// Richtung
    /// Numerisch: nach DIN EN 13508-2, siehe Anhang A
    /// </summary>
    [DataExchangeName("Richtung")]
    public string ClockPosition { get; set; }

    /// <summary>
    /// KassettenID
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("KassettenID")]
    public string CassetteId { get; set; }

    /// <summary>
    /// Videozähler
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("Videozähler")]
    public string VideoCounter { get; set; }

    /// <summary>
    /// Abzweignummer
    /// Numerisch: systemtechnisch vorgegeben, die Nummer der geschlossenen Abzweige und vermessungstechnisch nicht erfassten Abzweige sind nicht bekannt
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("Abzweignummer")]
    public int? LateralNumber { get; set; }

    /// <summary>
    /// NameBearbeiter
    /// </summary>
    [DataExchangeName("NameBearbeiter")]
    public string Editor { get; set; }

    /// <summary>
    /// DatumBearbeiter
    /// </summary>
    [DataExchangeName("DatumBearbeiter")]
    public string EditorDate { get; set; }

    /// <summary>
    /// NameKorrektur
    /// </summary>
    [DataExchangeName("NameKorrektur")]
    public string CorrectionName { get; set; }

    /// <summary>
    /// DatumKorrektur
    /// </summary>
    [DataExchangeName("DatumKorrektur")]
    public string CorrectionDate { get; set; }

    /// <summary>
    /// Videozählerart
    /// </summary>
    [DataExchangeName("Videozählerart")]
    public string VideoCounterType { get; set; }

    /// <summary>
    /// Videozählerkennung
    /// </summary>
    [DataExchangeName("Videozählerkennung")]
    public string SystemCheck { get; set; }

    /// <summary>
    /// VersionSchadenskatalog
    /// </summary>
    [DataExchangeName("VersionSchadenskatalog")]
    public string DamageCatalog { get; set; }

    /// <summary>
    /// Untersuchungsrichtung
    /// </summary>
    [DataExchangeName("Untersuchungsrichtung")]
    public string InspectionDirection { get; set; }

    /// <summary>
    /// PanStation
    /// </summary>
    [DataExchangeName("PanStation")]
    public decimal? PanStation { get; set; }

    /// <summary>
    /// PanPosition
    /// </summary>
    [DataExchangeName("PanPosition")]
    public int? PanPosition { get; set; }

    /// <summary>
    /// PanDrehwinkel
    /// </summary>
    [DataExchangeName("PanDrehwinkel")]
    public int? PanAngleOfRotation { get; set; }

    /// <summary>
    /// PanBlickwinkel
    /// </summary>
    [DataExchangeName("PanBlickwinkel")]
    public int? PanPerspective { get; set; }

    /// <summary>
    /// PanÖffnungswinkel
    /// </summary>
    [DataExchangeName("PanÖffnungswinkel")]
    public int? PanOpeningAngle { get; set; }

    /// <summary>
    /// The setter is private, so callers add items to this list but cannot swap the list itself.
    /// </summary>
    public List<ObservationWellator> Observations { get; private set; }
  }
}
