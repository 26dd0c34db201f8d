using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
  /// <summary>
  /// TV Haltung, Schaden
  /// </summary>
  [DataExchangeName("TV Haltung, Schaden")]
  internal class ObservationWellator : ObjectWellator
  {
    /// <summary>
    /// Defaults to the observation symbol "S", but callers may pass another symbol to the
    /// constructor.
    /// </summary>
    public ObservationWellator(string observationSymbol = OBSERVATION_SYMBOL)
      : base(observationSymbol)
    {
    }

    /// <summary>
    /// Haltungsnummer
    /// Pflichtfeld
    /// </summary>
    [DataExchangeName("Haltungsnummer")]
    public string SectionName { get; set; }

    /// <summary>
    /// Beginn Schaden
    /// Numerisch: in m auf 2 Stellen im Meter-Bereich, ab Anfang TV-Daten (im Schacht definierter Nullpunkt, z. B. Auslaufschacht, nicht aufgerundete für den tatsächlichen Schaden relevante Bildlänge in mm)
    /// </summary>
    [DataExchangeName("BeginnSchaden")]
    public decimal ObservationStartDistance { get; set; }

    /// <summary>
    /// EndeSchaden
    /// Numerisch: in m auf 2 Stellen im Meter-Bereich, ab Anfang TV-Daten (im Schacht definierter Nullpunkt, z. B. Auslaufschacht, nicht aufgerundete für den längsten tatsächlichen Schaden relevante Bildlänge in mm) 
    /// Pflichtfeld Abhängig von 54
    /// </summary>
    [DataExchangeName("EndeSchaden")]
    public decimal? ObservationEndDistance { get; set; }

    /// <summary>
    /// Hauptcode 1
    /// Alphanumerisch: nach DIN EN 13508-2
    /// Pflichtfeld
    /// </summary>
    [DataExchangeName("Hauptcode 1")]
    public string MainObsCode { get; set; }

    /// <summary>
    /// Hauptcode 2
    /// Alphanumerisch: nach DIN EN 13508-2 (Pflichtfeld nach DWA-M 143-2)
    /// </summary>
    [DataExchangeName("Hauptcode 2")]
    public string MainObsCode2 { get; set; }

    /// <summary>
    /// Hauptcode 3
    /// Alphanumerisch: nach DIN EN 13508-2
    /// </summary>
    [DataExchangeName("Hauptcode 3")]
    public string MainObsCode3 { get; set; }

    /// <summary>
    /// Hauptcode 4
    /// Alphanumerisch: nach DIN EN 13508-2
    /// </summary>
    [DataExchangeName("Hauptcode 4")]
    public string Empty1 { get; set; }

    /// <summary>
    /// Quantifizierung 1
    /// Numerisch: zugehörige Quantifizierung, im Falle einer Streckenschadensquantifizierung mit Wert 0.0 eintragen => an dieser Stelle die Länge angeben!
    /// Pflichtfeld
    /// </summary>
    [DataExchangeName("Quantifizierung 1")]
    public decimal Quantification1 { get; set; }

    /// <summary>
    /// Einheit 1
    /// Alphanumerisch: nach DIN EN 13508-2, Einheit des Zahlenwerts der Quantifizierung 1
    /// Pflichtfeld
    /// </summary>
    [DataExchangeName("Einheit 1")]
    public string Quantification1Unit { get; set; }

    /// <summary>
    /// Schadensklasse S
    /// Numerisch: nach WELLATOR
    /// </summary>
    [DataExchangeName("SchadensklasseS")]
    public string Scoring { get; set; }

    /// <summary>
    /// leer2
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("leer2")]
    public int? Empty2 { get; set; }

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
    /// Vermessung
    /// 0=keine, 1=tatsächlich, 2=systemtechnisch vorgegeben
    /// </summary>  
    [DataExchangeName("Vermessung")]
    public string MeasurementDone { get; set; }

    /// <summary>
    /// Digitalisierung
    /// 0=keine, 1=zeitgleich, 2=nachträglich, 3=unklar, Wert für eine ganze Haltung anwendbar
    /// </summary>
    [DataExchangeName("Digitalisierung")]
    public string PictureAvailable { get; set; }

    /// <summary>
    /// Vermessungssystem
    /// 0=keine, 1=FA PuSys, 2=iPEK Romer, 3=Pancam DA, 4=Sonde MANHOLE_ARM_NAME=39, 5=iPEK 3D, PKT Form
    /// </summary>
    [DataExchangeName("Vermessungssystem")]
    public string MeasurementSystem { get; set; }

    /// <summary>
    /// Anmerkung1
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("Anmerkung1")]
    public string Remark1 { get; set; }

    /// <summary>
    /// leer3
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("leer3")]
    public string Empty3 { get; set; }

    /// <summary>
    /// leer4
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("leer4")]
    public string Empty4 { get; set; }

    /// <summary>
    /// leer5
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("leer5")]
    public string Empty5 { get; set; }

    /// <summary>
    /// NameBearbeiter
    /// </summary>
    [DataExchangeName("NameBearbeiter")]
    public string Editor { get; set; }

    /// <summary>
    /// DatumBearbeiter
    /// </summary>
    [DataExchangeName("DatumBearbeiter")]
    public DateTime? EditDate { get; set; }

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
    /// Freitext
    /// </summary>
    [DataExchangeName("Videozählerart")]
    public string VideoCounterType { get; set; }

    /// <summary>
    /// Videozählerkennung
    /// Freitext
    /// </summary>
    [DataExchangeName("Videozählerkennung")]
    public string VideoCounterId { get; set; }

    /// <summary>
    /// VersionSchadenskatalog
    /// Freitext
    /// </summary>
    [DataExchangeName("VersionSchadenskatalog")]
    public string DamageCatalogVersion { get; set; }

    /// <summary>
    /// Untersuchungsrichtung
    /// Numerisch: in Fahrtrichtung 0, Gegen Fahrtrichtung 1 (Richtung der Kamera vorwärts vom Unterlauf zu Oberlauf)
    /// </summary>
    [DataExchangeName("Untersuchungsrichtung")]
    public string InspectionDirection { get; set; }

    /// <summary>
    /// PanStation
    /// Numerisch: in m auf 2 Stellen im Meter-Bereich (von Anfang Haltung, z. B. Auslaufschacht)
    /// </summary>
    [DataExchangeName("PanStation")]
    public decimal? PanStation { get; set; }

    /// <summary>
    /// PanPosition
    /// Numerisch: in der Regel in ° - Winkelangabe, nach DIN EN 13508-2 in 1/1.000: hier: Schadensposition, alternativ auch Uhrzeitangabe (1/120)
    /// </summary>
    [DataExchangeName("PanPosition")]
    public int? PanPosition { get; set; }

    /// <summary>
    /// PanDrehwinkel
    /// Winkel in ° (ohne Vorzeichenangabe)
    /// </summary>
    [DataExchangeName("PanDrehwinkel")]
    public int? PanRotationAngle { get; set; }

    /// <summary>
    /// Blickwinkel
    /// Numerisch: nach DIN EN 13508-2 in 1/1.000 (ohne Vorzeichenangabe)
    /// </summary>
    [DataExchangeName("PanBlickwinkel")]
    public int? PanPerspective { get; set; }

    /// <summary>
    /// Öffnungswinkel
    /// Numerisch: nach DIN EN 13508-2, Öffnungswinkel in 1/1000 Grad, aus Fish-Eye-Optik kommend! Falles Öffnungswinkel nicht bekannt leer lassen!
    /// </summary>
    [DataExchangeName("PanÖffnungswinkel")]
    public int? PanOpeningAngle { get; set; }

    /// <summary>
    /// Charaktierisierung 1
    /// Alphanumerisch: für Abzweige nach DIN EN 13508-2
    /// </summary>
    [DataExchangeName("Charaktierisierung 1")]
    public string Char1 { get; set; }

    /// <summary>
    /// Charaktierisierung 2
    /// Alphanumerisch: für Abzweige nach DIN EN 13508-2
    /// </summary>
    [DataExchangeName("Charaktierisierung 2")]
    public string Char2 { get; set; }

    /// <summary>
    /// Quantifizierung 2
    /// Numerisch: zusätzliche Quantifizierung
    /// </summary>
    [DataExchangeName("Quantifizierung 2")]
    public decimal Quantification2 { get; set; }

    /// <summary>
    /// Einheit2
    /// Alphanumerisch: nach EN 13508-2, Einheit des Zahlenwerts der Quantifizierung 2
    /// </summary>
    [DataExchangeName("Einheit2")]
    public string QuantificationUnit2 { get; set; }

    /// <summary>
    /// Lage 1
    /// Numerisch: nach DIN EN 13508-2 in 1/1.000 (ohne Vorzeichenangabe)
    /// </summary>
    [DataExchangeName("Lage 1")]
    public string ClockPosition1 { get; set; }

    /// <summary>
    /// Lage 2
    /// Numerisch: nach DIN EN 13508-2 in 1/1.000 (ohne Vorzeichenangabe)
    /// </summary>
    [DataExchangeName("Lage 2")]
    public string ClockPosition2 { get; set; }

    /// <summary>
    /// Verbindung
    /// keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("Verbindung")]
    public string AtJoint { get; set; }

    /// <summary>
    /// Anmerkung2
    /// Anmerkung auf einer Fotoaufnahme aus dem TV-System, ausgelesen aus Pano-/Video-Kamera, frei vom AG definierbar, keine Verwendung in SewerML
    /// </summary>
    [DataExchangeName("Anmerkung2")]
    public string Remark2 { get; set; }

    /// <summary>
    /// SchadensklasseB
    /// Numerisch: nach WELLATOR
    /// </summary>
    [DataExchangeName("SchadensklasseB")]
    public string ScoreB { get; set; }

    /// <summary>
    /// SchadensklasseD
    /// Numerisch: nach WELLATOR
    /// </summary>
    [DataExchangeName("SchadensklasseD")]
    public string ScoreD { get; set; }
  }
}
