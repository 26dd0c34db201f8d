using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
  /// <summary>
  /// TV Haltung, UNTERSUCHUNGSVORGABE
  /// </summary>
  [DataExchangeName("TV Haltung, UNTERSUCHUNGSVORGABE")]
  internal class SectionTvWellator : ObjectWellator
  {
    /// <summary>
    /// The record type symbol is passed in by the caller; LateralWellator and ObservationWellator
    /// supply their own.
    /// </summary>
    public SectionTvWellator(string objectSymbol)
      : base(objectSymbol)
    {
    }

    /// <summary>
    /// Haltungsnummer
    /// Pflichtfeld Format gemäß 3.14
    /// </summary>
    [DataExchangeName("Haltungsnummer")]
    public string SectionName { get; set; }

    /// <summary>
    /// Straßenname
    /// </summary>
    [DataExchangeName("Straßenname")]
    public string StreetName { get; set; }

    /// <summary>
    /// Straßenschlüssel
    /// Gemäß SewerML, mit Kontrolliffer
    /// </summary>
    [DataExchangeName("Straßenschlüssel")]
    public decimal? StreetKey { get; set; }

    /// <summary>
    /// Bezirksschlüssel
    /// </summary>
    [DataExchangeName("Bezirksschlüssel")]
    public decimal? CommunityKey { get; set; }

    /// <summary>
    /// Ortsteilschlüssel
    /// </summary>
    [DataExchangeName("Ortsteilschlüssel")]
    public decimal? DistrictKey { get; set; }

    /// <summary>
    /// Betriebstelle
    /// Numerisch: Unterscheidung nach Eigentümer, siehe Anhang A
    /// </summary>
    [DataExchangeName("Betriebstelle")]
    public decimal? Owner { get; set; }

    /// <summary>
    /// Maßnahme
    /// </summary>
    [DataExchangeName("Maßnahme")]
    public string Purpose { get; set; }

    /// <summary>
    /// Wasserschutzzone
    /// Numerisch: Unterscheidung nach Wasserschutzzone, siehe Anhang A
    /// </summary>
    [DataExchangeName("Wasserschutzzone")]
    public decimal? ProtectionArea { get; set; }

    /// <summary>
    /// leer
    /// </summary>
    [DataExchangeName("leer")]
    public decimal? Empty1 { get; set; }

    /// <summary>
    /// Rechtswert Schachtmitte Zulauf (S1)
    /// Numerisch: Schachtmitte falls kein Koordinatenfeld für einzelne Schächte in der 
    /// Datenbank, ansonsten leer => an Schacht bzw. Leitungen und Anschlüsse angeben!
    /// </summary>
    [DataExchangeName("Rechtswert S1")]
    public long? UpstreamPointX { get; set; }

    /// <summary>
    /// Hochwert Schachtmitte Zulauf (S1)
    /// Siehe auch Feld 10
    /// </summary>
    [DataExchangeName("Hochwert S1")]
    public long? UpstreamPointY { get; set; }

    /// <summary>
    /// Rechtswert Schachtmitte Ablauf (S2)
    /// </summary>
    [DataExchangeName("Rechtswert S2")]
    public long? DownstreamPointX { get; set; }

    /// <summary>
    /// Hochwert Schachtmitte Ablauf (S2)
    /// </summary>
    [DataExchangeName("Hochwert S2")]
    public long? DownstreamPointY { get; set; }

    /// <summary>
    /// Bildlänge / leer
    /// Numerisch: Aufgerundete für die Haltung relevante Bildlänge in mm, falls als TV vorhanden, sonst leer lassen.
    /// </summary>
    [DataExchangeName("Bildlänge / leer")]
    public decimal? Empty2 { get; set; }

    /// <summary>
    /// Objekt-ID
    /// Numerisch 
    /// </summary>
    [DataExchangeName("Objekt-ID")]
    public long? Number { get; set; }

    /// <summary>
    /// ASS-ID
    /// Alphanumerisch 
    /// </summary>
    [DataExchangeName("ASS-ID")]
    public string AssetNumber { get; set; }

    /// <summary>
    /// ASS-Veranlasser
    /// </summary>
    [DataExchangeName("ASS-Veranlasser")]
    public string Demand { get; set; }

    /// <summary>
    /// Version Datenschnittstelle
    /// </summary>
    [DataExchangeName("Version Datenschnittstelle")]
    public string Version { get; set; }
  }
}
