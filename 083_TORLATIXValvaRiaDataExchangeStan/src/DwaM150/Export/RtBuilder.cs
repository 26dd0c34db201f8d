/*
 * Fills the RT code table of the first input file in a DwaM150 export model. Each row is a DATART
 * with a three-digit list number in RT001, an item code in RT002, a caption in RT004 and a
 * description in RT999. A static built-in table, grouped once by list number, supplies the
 * starting rows, and Build copies all of them into a fresh ItemsRt list. Build then pulls entries
 * from UsrLists and SysList through UsrListMerger twice, once with a prefix chosen by IsDWA2013
 * and once with "DWA_RT_", and groups them by list name. Each list name found in the matching
 * RtDictionaries map replaces every row of its list number with its own items, skipping codes
 * already added. When the config asks for export without RT lists, the model is left as it was.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    /// <summary>
    /// Holds no instance state. The only shared data is the static table below, which Build reads
    /// but never changes: Build flattens it into a new list, so the RemoveAll calls in Build remove
    /// rows from that new list and not from the grouped lists kept here. Each Build call rebuilds
    /// ItemsRt from scratch, so calling it again on the same model gives the same result for the
    /// same inputs.
    /// </summary>
    internal class RtBuilder
    {
        /// <summary>
        /// Name argument for the first UsrListMerger.GetMergedList call when
        /// config.ConfigInfo.IsDWA2013 is false. The lists it returns are looked up in
        /// RtDictionaries.UsrlistListNameRt001Dictionary.
        /// </summary>
        private const string USR_LIST_NAME_PREFIX = "ATV-DVWK-M_150";
        /// <summary>
        /// Counterpart of the prefix above, used when IsDWA2013 is true and paired with
        /// RtDictionaries.UsrlistListNameRt001Dictionary2013. Build picks both values from the same
        /// flag, so one export never mixes the prefix of one variant with the name map of the
        /// other.
        /// </summary>
        private const string USR_LIST_NAME_PREFIX_2013 = "DWA-M150-2013";
        /// <summary>
        /// Built-in code lists keyed by the three-digit list number in RT001, each value holding
        /// that list's rows in declaration order, since GroupBy keeps source order within a group.
        /// Grouping runs before ToDictionary, so each key occurs once and ToDictionary cannot fail
        /// even though many rows share a number. Codes are unique only within one list: "B" appears
        /// under 102, 104 and 105 with different captions, so a row is identified by RT001 together
        /// with RT002. Every row here has an empty RT999. The field initializer runs once for the
        /// type.
        /// </summary>
        private static Dictionary<string, List<DATART>> _defaultRTs = new List<DATART>
        {
            new DATART { RT001 = "101", RT002 = "D", RT004 = "Digitalisiert", RT999 = string.Empty },
            new DATART { RT001 = "101", RT002 = "G", RT004 = "Geschätzt", RT999 = string.Empty },
            new DATART { RT001 = "101", RT002 = "V", RT004 = "Vermessen", RT999 = string.Empty },
            new DATART { RT001 = "102", RT002 = "B", RT004 = "Berechnet", RT999 = string.Empty },
            new DATART { RT001 = "102", RT002 = "G", RT004 = "Geschätzt", RT999 = string.Empty },
            new DATART { RT001 = "102", RT002 = "V", RT004 = "Vermessen", RT999 = string.Empty },
            new DATART { RT001 = "103", RT002 = "F", RT004 = "Offene Freispiegelleitung (Gerinne)", RT999 = string.Empty },
            new DATART { RT001 = "103", RT002 = "D", RT004 = "Druckrohrleitung", RT999 = string.Empty },
            new DATART { RT001 = "103", RT002 = "G", RT004 = "Dränageleitung", RT999 = string.Empty },
            new DATART { RT001 = "103", RT002 = "K", RT004 = "Geschlossene Freispiegelleitung", RT999 = string.Empty },
            new DATART { RT001 = "104", RT002 = "B", RT004 = "Bach (Gewässer)", RT999 = string.Empty },
            new DATART { RT001 = "104", RT002 = "M", RT004 = "Mischwasser", RT999 = string.Empty },
            new DATART { RT001 = "104", RT002 = "R", RT004 = "Regenwasser", RT999 = string.Empty },
            new DATART { RT001 = "104", RT002 = "S", RT004 = "Schmutzwasser", RT999 = string.Empty },
            new DATART { RT001 = "104", RT002 = "Z", RT004 = "Sondernutzung", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "AZ", RT004 = "Asbestzement", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "B", RT004 = "Beton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "BIT", RT004 = "Bitumen", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "BS", RT004 = "Betonsegmente", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "BSK", RT004 = "Betonsegmente kunststoffmodifiziert", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "BT", RT004 = "Bitumen", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "CN", RT004 = "Edelstahl", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "EIS", RT004 = "Nichtidentifiziertes Metall (z. B. Eisen und Stahl)", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "EPX", RT004 = "Epoxydharz", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "EPSF", RT004 = "Epoxydharz mit Synthesefaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "FZ", RT004 = "Faserzement", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "GFK", RT004 = "Glasfaserverstärkter Kunststoff", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "GG", RT004 = "Grauguß", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "GGG", RT004 = "Duktiles Gußeisen", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "KST", RT004 = "Nichtidentifizierter Kunststoff", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "MA", RT004 = "Mauerwerk", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "OB", RT004 = "Ortbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PC", RT004 = "Polymerbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PCC", RT004 = "Polymermodifizierter Zementbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PE", RT004 = "Polyethylen", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PH", RT004 = "Polyesterharz", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PHB", RT004 = "Polyesterharzbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PP", RT004 = "Polypropylen", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PUR", RT004 = "Polyurethanharz", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PVCM", RT004 = "Polyvinylchlorid modifiziert", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "PVCU", RT004 = "Polyvinylchlorid hart", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "SFB", RT004 = "Stahlfaserbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "SPB", RT004 = "Spannbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "SB", RT004 = "Stahlbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "ST", RT004 = "Stahl", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "STZ", RT004 = "Steinzeug", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "SZB", RT004 = "Spritzbeton", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "SZBK", RT004 = "Spritzbeton kunststoffmodifiziert", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "TF", RT004 = "Teerfaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "UPGF", RT004 = "Ungesättigtes Polyesterharz mit Glasfaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "UPSF", RT004 = "Ungesättigtes Polyesterharz mit Synthesefaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "VEGF", RT004 = "Vinylesterharz mit Glasfaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "VESF", RT004 = "Vinylesterharz mit Synthesefaser", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "VBK", RT004 = "Verbundrohr Beton-/Stahlbeton-Kunststoff", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "VBS", RT004 = "Verbundrohr Beton-/Stahlbeton-Steinzeug", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "W", RT004 = "Nichtidentifizierter Werkstoff", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "WPE", RT004 = "Wickelrohr (PEHD)", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "WPVC", RT004 = "Wickelrohr (PVCU)", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "Z", RT004 = "Sonstiger Werkstoff", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "ZM", RT004 = "Zementmörtel", RT999 = string.Empty },
            new DATART { RT001 = "105", RT002 = "ZG", RT004 = "Ziegelwerk", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "BO", RT004 = "Bogenförmig (kreisförmiger Scheitel und flache Sohle bei parallelen Wänden), Haubenquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "DN", RT004 = "Kreisförmig, Kreisquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "EI", RT004 = "Eiförmig, Eiquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "GR", RT004 = "Offener Graben", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "MA", RT004 = "Maulquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "OV", RT004 = "Oval (kreisförmige Sohle und Scheitel bei parallelen Wänden)", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "RE", RT004 = "Rechteckig, Rechteckquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "RI", RT004 = "Rinnenquerschnitt", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "U", RT004 = "U-förmig", RT999 = string.Empty },
            new DATART { RT001 = "106", RT002 = "Z", RT004 = "Sonstige Profilart", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "A", RT004 = "Beschichtung werkseitig", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "B", RT004 = "Auskleidung werkseitig", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "C", RT004 = "Schlauchliner", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "D", RT004 = "Close-Fit Liner", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "E", RT004 = "Liner mit Ringraumverfüllung", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "F", RT004 = "Teil-/Vollauskleidung vor Ort", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "G", RT004 = "Teil-/Vollbeschichtung vor Ort", RT999 = string.Empty },
            new DATART { RT001 = "107", RT002 = "Z", RT004 = "Sonstige Auskleidung", RT999 = string.Empty },
            new DATART { RT001 = "108", RT002 = "A", RT004 = "Kanal", RT999 = string.Empty },
            new DATART { RT001 = "108", RT002 = "B", RT004 = "Anschlussleitung", RT999 = string.Empty },
            new DATART { RT001 = "108", RT002 = "C", RT004 = "Entlastungsleitung", RT999 = string.Empty },
            new DATART { RT001 = "108", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "109", RT002 = "B", RT004 = "In Betrieb", RT999 = string.Empty },
            new DATART { RT001 = "109", RT002 = "N", RT004 = "Nicht in Betrieb", RT999 = string.Empty },
            new DATART { RT001 = "109", RT002 = "P", RT004 = "Geplant", RT999 = string.Empty },
            new DATART { RT001 = "109", RT002 = "V", RT004 = "Verschlossen", RT999 = string.Empty },
            new DATART { RT001 = "109", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "110", RT002 = "A", RT004 = "Abwasserverband", RT999 = string.Empty },
            new DATART { RT001 = "110", RT002 = "G", RT004 = "Gemeinde", RT999 = string.Empty },
            new DATART { RT001 = "110", RT002 = "P", RT004 = "Privat", RT999 = string.Empty },
            new DATART { RT001 = "110", RT002 = "S", RT004 = "Stadt", RT999 = string.Empty },
            new DATART { RT001 = "110", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "0", RT004 = "Keine Wasserschutzzone", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "I", RT004 = "Wasserschutzzone I", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "II", RT004 = "Wasserschutzzone II", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "III", RT004 = "Wasserschutzzone III", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "IIIa", RT004 = "Wasserschutzzone IIIa", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "IIIb", RT004 = "Wasserschutzzone IIIb", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "T", RT004 = "Trinkwasserschutzzone", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "Th", RT004 = "Thermal- und Heilquellenschutzzone", RT999 = string.Empty },
            new DATART { RT001 = "111", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "0", RT004 = "Unbekannt", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "A", RT004 = "Acker", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "BA", RT004 = "Baustraße", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "BG", RT004 = "Bebautes Grundstück", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "BO", RT004 = "Böschung", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "F", RT004 = "Fahrbahn", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "GL", RT004 = "Gleisanlage", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "GS", RT004 = "Grünstreifen", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "GW", RT004 = "Gehweg", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "P", RT004 = "Parkplatz", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "PS", RT004 = "Parkstreifen", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "PW", RT004 = "Privatweg", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "RW", RT004 = "Radweg", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "W", RT004 = "Wiese", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "Wb", RT004 = "Wirtschaftsweg befestigt", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "Wu", RT004 = "Wirtschaftsweg unbefestigt", RT999 = string.Empty },
            new DATART { RT001 = "112", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "113", RT002 = "A", RT004 = "Außerhalb des Grundwassers", RT999 = string.Empty },
            new DATART { RT001 = "113", RT002 = "I", RT004 = "Innerhalb des Grundwassers", RT999 = string.Empty },
            new DATART { RT001 = "113", RT002 = "W", RT004 = "Wechselzone", RT999 = string.Empty },
            new DATART { RT001 = "114", RT002 = "J", RT004 = "Im Überschwemmungsgebiet", RT999 = string.Empty },
            new DATART { RT001 = "114", RT002 = "N", RT004 = "Nicht im Überschwemmungsgebiet", RT999 = string.Empty },
            new DATART { RT001 = "115", RT002 = "B", RT004 = "Bestandsdokumentation", RT999 = string.Empty },
            new DATART { RT001 = "115", RT002 = "K", RT004 = "Aus Kanalinspektion", RT999 = string.Empty },
            new DATART { RT001 = "115", RT002 = "V", RT004 = "Vermessung vor Ort", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "A", RT004 = "Auslass", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "B", RT004 = "Bauwerk", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "E", RT004 = "Straßenablauf", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "F", RT004 = "Fiktiver Schacht", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "G", RT004 = "Gebäudeanschluss", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "I", RT004 = "Inspektionsöffnung", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "L", RT004 = "Lampenschacht", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "R", RT004 = "Reinigungsöffnung", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "S", RT004 = "Schacht", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "W", RT004 = "Sanitärgegenstand (z. B. Waschbecken)", RT999 = string.Empty },
            new DATART { RT001 = "116", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZABA", RT004 = "Absturzbauwerk mit außenliegendem Untersturz", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZABI", RT004 = "Absturzbauwerk mit innenliegendem Untersturz", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZABK", RT004 = "Absturzbauwerk mit Kaskaden", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZABS", RT004 = "Absturzbauwerk mit Schussrinne", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZABU", RT004 = "Absturzbauwerk mit Untersturz", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZAL", RT004 = "Auslaufbauwerk", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZASA", RT004 = "Abscheideranlagen", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZDUE", RT004 = "Düker", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZERD", RT004 = "Bauwerk für erdverlegte Abwasserleitungen und -kanäle", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZEL", RT004 = "Einlaufbauwerk", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZES", RT004 = "Einsteigschacht", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZFS", RT004 = "Fallschacht", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZHEB", RT004 = "Heber", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZKB", RT004 = "Kurvenbauwerk", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZMS", RT004 = "Messschächte", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZPW", RT004 = "Pumpwerke", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZRKB", RT004 = "Regenklärbecken", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZRRB", RT004 = "Regenrückhaltebecken", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZRUB", RT004 = "Regenüberlaufbecken", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZRUE", RT004 = "Regenüberlauf", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZSA", RT004 = "Straßenablauf", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZSB", RT004 = "Schieberbauwerk", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZSS", RT004 = "Spülschacht", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZVB", RT004 = "Verbindungsbauwerk", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZVT", RT004 = "Verteilerwerke", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "ZWS", RT004 = "Wirbelfallschacht", RT999 = string.Empty },
            new DATART { RT001 = "117", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "118", RT002 = "E", RT004 = "Rechteckig", RT999 = string.Empty },
            new DATART { RT001 = "118", RT002 = "Q", RT004 = "Quadratisch", RT999 = string.Empty },
            new DATART { RT001 = "118", RT002 = "R", RT004 = "Rund", RT999 = string.Empty },
            new DATART { RT001 = "118", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "0", RT004 = "Nicht bekannt", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "A", RT004 = "Klasse A", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "B", RT004 = "Klasse B", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "C", RT004 = "Klasse C", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "D", RT004 = "Klasse D", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "E", RT004 = "Klasse E", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "F", RT004 = "Klasse F", RT999 = string.Empty },
            new DATART { RT001 = "119", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "A", RT004 = "Beschichtung werkseitig", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "B", RT004 = "Auskleidung werkseitig", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "C", RT004 = "Teil-/Vollauskleidung Laminattechnik", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "D", RT004 = "Beschichtung vor Ort", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "E", RT004 = "Teil-/Vollauskleidung vor Ort", RT999 = string.Empty },
            new DATART { RT001 = "120", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "121", RT002 = "MS", RT004 = "Mobiles System", RT999 = string.Empty },
            new DATART { RT001 = "121", RT002 = "SE1", RT004 = "Steigeisen einläufig", RT999 = string.Empty },
            new DATART { RT001 = "121", RT002 = "SE2", RT004 = "Steigeisen zweiläufig", RT999 = string.Empty },
            new DATART { RT001 = "121", RT002 = "SL", RT004 = "Steigleiter", RT999 = string.Empty },
            new DATART { RT001 = "121", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "AL", RT004 = "Aluminium", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "CN", RT004 = "Edelstahl", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "EIS", RT004 = "Eisen", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "GEIS", RT004 = "Galvanisiertes Eisen", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "KM", RT004 = "Kunststoffummanteltes Metall", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "KST", RT004 = "Kunststoff", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "ST", RT004 = "Stahl", RT999 = string.Empty },
            new DATART { RT001 = "122", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "123", RT002 = "J", RT004 = "Messtechnik vorhanden", RT999 = string.Empty },
            new DATART { RT001 = "123", RT002 = "N", RT004 = "Messtechnik nicht vorhanden", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "A", RT004 = "Abdeckung und Rahmen", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "B", RT004 = "Auflagerringe", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "C", RT004 = "Schachtaufbau", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "D", RT004 = "Konus", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "E", RT004 = "Übergangsplatte", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "F", RT004 = "Untere Schachtzone", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "G", RT004 = "Podest", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "H", RT004 = "Auftritt", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "I", RT004 = "Gerinne", RT999 = string.Empty },
            new DATART { RT001 = "124", RT002 = "J", RT004 = "Sohle", RT999 = string.Empty },
            new DATART { RT001 = "125", RT002 = "K", RT004 = "Keine Angabe", RT999 = string.Empty },
            new DATART { RT001 = "125", RT002 = "J", RT004 = "Einstauhäufigkeit bei Bemessungsregen nach Arbeitsblatt DWA-A 118 eingehalten", RT999 = string.Empty },
            new DATART { RT001 = "125", RT002 = "N", RT004 = "Einstauhäufigkeit bei Bemessungsregen nach Arbeitsblatt DWA-A 118 nicht eingehalten", RT999 = string.Empty },
            new DATART { RT001 = "126", RT002 = "K", RT004 = "Keine Angabe", RT999 = string.Empty },
            new DATART { RT001 = "126", RT002 = "1", RT004 = "Bodengruppe 1: nicht bindige Böden", RT999 = string.Empty },
            new DATART { RT001 = "126", RT002 = "2", RT004 = "Bodengruppe 2: schwach bindige Böden", RT999 = string.Empty },
            new DATART { RT001 = "126", RT002 = "3", RT004 = "Bodengruppe 3: bindige Mischböden", RT999 = string.Empty },
            new DATART { RT001 = "126", RT002 = "4", RT004 = "Bodengruppe 4: bindige Böden", RT999 = string.Empty },
            new DATART { RT001 = "127", RT002 = "K", RT004 = "Keine Angabe", RT999 = string.Empty },
            new DATART { RT001 = "127", RT002 = "I", RT004 = "Lagerungsfall I: Auflager im Boden", RT999 = string.Empty },
            new DATART { RT001 = "127", RT002 = "II", RT004 = "Lagerungsfall II: festes Auflager (z. B. Beton)", RT999 = string.Empty },
            new DATART { RT001 = "127", RT002 = "III", RT004 = "Lagerungsfall III: Auflager und Einbettung im Boden", RT999 = string.Empty },
            new DATART { RT001 = "128", RT002 = "H", RT004 = "Abwasserkanal", RT999 = string.Empty },
            new DATART { RT001 = "128", RT002 = "K", RT004 = "Knoten", RT999 = string.Empty },
            new DATART { RT001 = "128", RT002 = "L", RT004 = "Abwasserleitung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "A", RT004 = "Abnahme", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "E", RT004 = "Ersterfassung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "G", RT004 = "Gewährleistung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "K", RT004 = "Eigenkontrollverordnung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "N", RT004 = "Nachuntersuchung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "S", RT004 = "Nach Sanierung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "V", RT004 = "Vor Sanierung", RT999 = string.Empty },
            new DATART { RT001 = "201", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "ATVM143", RT004 = "Merkblatt ATV-M 143-2", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "DWAM149-2:2006", RT004 = "Merkblatt DWA-M 149-2 in Verbindung mit DIN EN 13508-2", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "EN13508", RT004 = "DIN EN 13508-2", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "ISYBAU96", RT004 = "ISYBAU 1996", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "ISYBAU01", RT004 = "ISYBAU 2001", RT999 = string.Empty },
            new DATART { RT001 = "202", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "203", RT002 = "BG", RT004 = "Begehung", RT999 = string.Empty },
            new DATART { RT001 = "203", RT002 = "KTV", RT004 = "Kamera-Inspektion", RT999 = string.Empty },
            new DATART { RT001 = "203", RT002 = "SP", RT004 = "Spiegelung/von der Oberfläche inspiziert", RT999 = string.Empty },
            new DATART { RT001 = "203", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "204", RT002 = "Frost", RT004 = "Frost", RT999 = string.Empty },
            new DATART { RT001 = "204", RT002 = "Regen", RT004 = "Regen", RT999 = string.Empty },
            new DATART { RT001 = "204", RT002 = "Schnee", RT004 = "Schnee", RT999 = string.Empty },
            new DATART { RT001 = "204", RT002 = "Trocken", RT004 = "Trocken", RT999 = string.Empty },
            new DATART { RT001 = "205", RT002 = "J", RT004 = "Wurde vor Inspektion gereinigt", RT999 = string.Empty },
            new DATART { RT001 = "205", RT002 = "N", RT004 = "Wurde vor Inspektion nicht gereinigt", RT999 = string.Empty },
            new DATART { RT001 = "206", RT002 = "J", RT004 = "Untersuchung mit Vorflutsicherung wurde durchgeführt", RT999 = string.Empty },
            new DATART { RT001 = "206", RT002 = "N", RT004 = "Untersuchung ohne Vorflutsicherung", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "CD", RT004 = "Compact Disk", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "DVD", RT004 = "DVD-Medium", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "HD", RT004 = "Wechselfestplatte (HardDrive)", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "MOD", RT004 = "Magnet-optisches Laufwerk (magneto optical disk)", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "SVHS", RT004 = "SVHS Videokassette", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "ST", RT004 = "USB Stick", RT999 = string.Empty },
            new DATART { RT001 = "207", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "208", RT002 = "FOTO", RT004 = "Foto als Filmabzug", RT999 = string.Empty },
            new DATART { RT001 = "208", RT002 = "DIGFOTO", RT004 = "Digitales Bild", RT999 = string.Empty },
            new DATART { RT001 = "208", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "209", RT002 = "S", RT004 = "Sofortmaßnahme", RT999 = string.Empty },
            new DATART { RT001 = "209", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "210", RT002 = "A", RT004 = "Sohllage des niedrigsten Rohres", RT999 = string.Empty },
            new DATART { RT001 = "210", RT002 = "B", RT004 = "Überdeckung", RT999 = string.Empty },
            new DATART { RT001 = "210", RT002 = "C", RT004 = "Nationaler Bezugspunkt", RT999 = string.Empty },
            new DATART { RT001 = "210", RT002 = "D", RT004 = "Lokaler Bezugspunkt", RT999 = string.Empty },
            new DATART { RT001 = "210", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "211", RT002 = "A", RT004 = "Niedrigstes abgehendes Rohr bei 12 Uhr", RT999 = string.Empty },
            new DATART { RT001 = "211", RT002 = "B", RT004 = "Niedrigstes abgehendes Rohr bei 6 Uhr", RT999 = string.Empty },
            new DATART { RT001 = "211", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "A", RT004 = "Sauerstoffmangel", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "B", RT004 = "Schwefelwasserstoff", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "C", RT004 = "Methan", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "D", RT004 = "Andere entzündliche Gase", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "E", RT004 = "Keine gefährliche Umgebungsluft", RT999 = string.Empty },
            new DATART { RT001 = "212", RT002 = "Z", RT004 = "Sonstige", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "A", RT004 = "Gel-Injektion", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "B", RT004 = "Harz-Injektion", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "C", RT004 = "Mörtel-Injektion", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "D", RT004 = "Robotertechnik", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "E", RT004 = "Kurzliner aus Laminat", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "F", RT004 = "Innenmanschetten", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "G", RT004 = "Zulauföffnung ohne Einbindung", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "H", RT004 = "Zulaufeinbindung Verpresstechnik", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "I", RT004 = "Zulaufeinbindung Injektionstechnik", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "J", RT004 = "Zulaufeinbindung Hutprofil", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "K", RT004 = "Manuelle Technik (z. B. Spachtelung)", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "L", RT004 = "Manuelle Laminattechnik", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "M", RT004 = "Injektionstechnik Bohrpacker", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "N", RT004 = "Verbindungsabdichtung dauerelastisch", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "O", RT004 = "Rohr ausgetauscht", RT999 = string.Empty },
            new DATART { RT001 = "213", RT002 = "Z", RT004 = "Sonstige Reparaturtechnik", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "A", RT004 = "Manuelle Techniken (z. B. Spachtelung)", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "B", RT004 = "Manuelle Laminattechnik", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "C", RT004 = "Injektionstechnik Bohrpacker", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "D", RT004 = "Innenmanschetten verklebt/verspannt", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "E", RT004 = "Verbindungsabdichtung dauerelastisch", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "F", RT004 = "Anschlussöffnung, Auskleidung ohne Einbindung", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "G", RT004 = "Schachtbauteil ausgetauscht – Dichtring", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "H", RT004 = "Schachtbauteil ausgetauscht – Mörtelfuge", RT999 = string.Empty },
            new DATART { RT001 = "214", RT002 = "Z", RT004 = "Sonstige Reparaturtechnik", RT999 = string.Empty },
            new DATART { RT001 = "215", RT002 = "B", RT004 = "Beauftragt", RT999 = string.Empty },
            new DATART { RT001 = "215", RT002 = "E", RT004 = "Erledigt", RT999 = string.Empty },
            new DATART { RT001 = "215", RT002 = "NB", RT004 = "Nicht beauftragt", RT999 = string.Empty },
            new DATART { RT001 = "215", RT002 = "NE", RT004 = "Nicht erledigt", RT999 = string.Empty },
            new DATART { RT001 = "300", RT002 = "B", RT004 = "Bauwerk", RT999 = string.Empty },
            new DATART { RT001 = "300", RT002 = "D", RT004 = "Deckel", RT999 = string.Empty },
            new DATART { RT001 = "300", RT002 = "G", RT004 = "Gerinne", RT999 = string.Empty },
            new DATART { RT001 = "300", RT002 = "H", RT004 = "Haltung", RT999 = string.Empty },
            new DATART { RT001 = "301", RT002 = "Fl", RT004 = "Fläche", RT999 = string.Empty },
            new DATART { RT001 = "301", RT002 = "Kr", RT004 = "Kreis", RT999 = string.Empty },
            new DATART { RT001 = "301", RT002 = "L", RT004 = "Linie", RT999 = string.Empty },
            new DATART { RT001 = "301", RT002 = "Pkt", RT004 = "Punkt", RT999 = string.Empty },
            new DATART { RT001 = "301", RT002 = "Poly", RT004 = "Polygon", RT999 = string.Empty },
            new DATART { RT001 = "302", RT002 = "GK", RT004 = "Gauß-Krüger", RT999 = string.Empty },
            new DATART { RT001 = "302", RT002 = "UTM", RT004 = "Universal Transversal Mercator", RT999 = string.Empty },
            new DATART { RT001 = "303", RT002 = "mNN", RT004 = "m.ü.NN", RT999 = string.Empty },
            new DATART { RT001 = "303", RT002 = "NHN", RT004 = "Normalhöhennull", RT999 = string.Empty },
            new DATART { RT001 = "304", RT002 = "B", RT004 = "Bogenpunkt", RT999 = string.Empty },
            new DATART { RT001 = "304", RT002 = "M", RT004 = "Kreismittelpunkt", RT999 = string.Empty },
            new DATART { RT001 = "401", RT002 = "N", RT004 = "Neigung", RT999 = string.Empty },
            new DATART { RT001 = "401", RT002 = "T", RT004 = "Temperatur", RT999 = string.Empty },
        }.GroupBy(t => t.RT001).ToDictionary(t => t.Key, t => t.ToList());

        /// <summary>
        /// Rebuilds standardModel.InputFiles[0].ItemsRt for export; only index 0 is written, so
        /// InputFiles must hold at least one element when RT lists are exported, and other input
        /// files are not touched. The result is every built-in row, except that each list number
        /// reached by a recognised list name has its built-in rows swapped for that list's items,
        /// which are appended at the end.
        /// </summary>
        public void Build(DwaM150StandardModel standardModel, ValvariaModelExport vxExportModel, DataExchangeExportConfig config)
        {
            // With ExportWithoutRtLists set, the method does nothing at all, so any earlier value
            // of ItemsRt stays unchanged and no merger calls are made.
            if (!config.ExportWithoutRtLists)
            {
                // Maps a list name to its RT list number. The 2013 variant and the older variant
                // each have their own map, chosen by the same flag as the prefix on the next line
                // so the two always belong together. A list name missing from the chosen map is
                // ignored later, and the built-in rows for its number then stay in place.
                Dictionary<string, int> dictionary = (config.ConfigInfo.IsDWA2013 ? RtDictionaries.UsrlistListNameRt001Dictionary2013 : RtDictionaries.UsrlistListNameRt001Dictionary);
                // Name argument for the first GetMergedList call; the second call always uses
                // "DWA_RT_", whatever the flag says.
                string text = (config.ConfigInfo.IsDWA2013 ? USR_LIST_NAME_PREFIX_2013 : USR_LIST_NAME_PREFIX);
                // Starts from a new empty list and drops anything ItemsRt held before, so repeated
                // Build calls on the same model do not pile up rows.
                standardModel.InputFiles[0].ItemsRt = new List<DATART>();
                // Flattens every group of the built-in table into one sequence and adds those rows
                // to ItemsRt. Later removals in this method change ItemsRt only, so the grouped
                // lists of the static table stay whole for the next call.
                standardModel.InputFiles[0].ItemsRt.AddRange(_defaultRTs.SelectMany((KeyValuePair<string, List<DATART>> t) => t.Value));
                // Materialises the entries for the variant prefix with ToList so that the
                // "DWA_RT_" entries can be appended to the same list.
                List<USRLIST> list = UsrListMerger.GetMergedList(vxExportModel.UsrLists, vxExportModel.SysList, text).ToList();
                // Appends the "DWA_RT_" entries after the first batch. GroupBy keeps source order
                // within a group, so when both batches hold the same list name and item code, the
                // entry from the first batch is the one added and the later one is dropped by the
                // duplicate check below.
                list.AddRange(UsrListMerger.GetMergedList(vxExportModel.UsrLists, vxExportModel.SysList, "DWA_RT_"));
                // One pass per distinct LIST_Name, so entries of one list from both batches are
                // handled together and that number's rows are cleared once per name. If two
                // different names map to the same number, the later group's RemoveAll also
                // discards the rows the earlier group added, and only the items of the last such
                // group remain.
                foreach (IGrouping<string, USRLIST> item in list.GroupBy((USRLIST t) => t.LIST_Name))
                {
                    // Names absent from the chosen map contribute nothing. The built-in rows of a
                    // list number are kept unless some recognised name maps to that number.
                    if (!dictionary.TryGetValue(item.Key, out var value))
                    {
                        // Skipping before the RemoveAll below is what keeps the built-in rows of a
                        // list when its name is not recognised.
                        continue;
                    }
                    // Formats the number with at least three digits to match the RT001 strings of
                    // the table: 117 gives "117", 5 would give "005", and 1000 keeps all four
                    // digits. listKey is declared inside the loop, so the lambdas below capture
                    // this group's value and not a shared variable.
                    string listKey = value.ToString("000");
                    // Removes every row that already carries this list number, so a recognised
                    // list replaces the whole built-in list rather than being merged into it. For
                    // example, a recognised list that maps to 119 drops all eight built-in 119
                    // rows ("0", "A" to "F", "Z"), even if it supplies only two items.
                    standardModel.InputFiles[0].ItemsRt.RemoveAll((DATART t) => t.RT001 == listKey);
                    // Items come in group order, first-batch entries before "DWA_RT_" entries, and
                    // that order decides which item wins when codes repeat.
                    foreach (USRLIST item2 in item)
                    {
                        // A null LIST_Item becomes an empty code rather than null, so both the
                        // comparison below and the exported RT002 see a string. Several items with
                        // a null code therefore collapse into one row whose RT002 is empty.
                        string listItem = item2.LIST_Item ?? string.Empty;
                        // List number 205 takes its code from LIST_Internal when that is set, and
                        // otherwise falls back to LIST_Item. Example: an item with LIST_Item "x"
                        // and LIST_Internal "J" yields RT002 "J", while the same item with an
                        // empty LIST_Internal yields "x". Every other list number always uses
                        // LIST_Item.
                        if (value == 205 && !string.IsNullOrEmpty(item2.LIST_Internal))
                        {
                            // The swap happens before the duplicate check, so for 205 duplicates
                            // are judged by the internal code, not by LIST_Item.
                            listItem = item2.LIST_Internal;
                        }
                        // Adds the item only if no row with this list number and code exists yet.
                        // After the RemoveAll above, the only rows that can match are ones added
                        // earlier in this same group, so the first item with a given code wins and
                        // later ones are dropped even when their caption differs. The check uses
                        // string ==, which is ordinal and case-sensitive, so "IIIa" and "IIIA"
                        // count as different codes.
                        if (!standardModel.InputFiles[0].ItemsRt.Any((DATART t) => t.RT001 == listKey && t.RT002 == listItem))
                        {
                            // Builds the export row from the list item. A null caption becomes an
                            // empty string, while RT999 receives LIST_Description exactly as it
                            // is, null included; built-in rows carry an empty RT999 instead.
                            DATART dATART = new DATART
                            {
                                RT001 = listKey,
                                RT002 = listItem,
                                RT004 = item2.LIST_Caption ?? string.Empty,
                                RT999 = item2.LIST_Description
                            };
                            // New rows go to the end of ItemsRt, after the remaining built-in
                            // rows, so a replaced list appears after the untouched lists rather
                            // than where its built-in rows stood.
                            standardModel.InputFiles[0].ItemsRt.Add(dATART);
                        }
                    }
                }
            }
        }
    }
}
