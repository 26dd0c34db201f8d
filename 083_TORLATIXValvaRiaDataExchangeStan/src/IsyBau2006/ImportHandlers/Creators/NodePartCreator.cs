using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators {
  /// <summary>
  /// Builds one NODPART per manhole component, gives each a new Guid key and the node's OBJ_PK as
  /// foreign key, and adds it to the shared import model as it is created. Nothing here
  /// deduplicates. Calling a method twice for the same node adds two parts.
  /// </summary>
  public class NodePartCreator {
    private readonly DataExchangeContext m_context;
    private readonly ValvariaModelImport m_valvariaModel;

    /// <summary>
    /// The import model is fetched once from the context. Every part created by this instance goes
    /// into that same NodeParts collection.
    /// </summary>
    public NodePartCreator(DataExchangeContext context) {
      m_context = context;
      // Cast to ValvariaModelImport through the context's generic accessor. All Create methods
      // depend on this field, so the context must already hold a model of that type.
      m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
    }

    /// <summary>
    /// Erstellt eine Einstieghilfe aus IsyBau
    /// </summary>
    /// <param name="schacht"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateAccess(SchachtType schacht, NODE node) {
      // Material and stairs material are both filled from MaterialSteighilfen. System and class
      // are filled from different source fields, Einstieghilfe and ArtEinstieghilfe.
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "ACC",
        NOP_Material = schacht.MaterialSteighilfen,             // Material der Steighilfen (DVA 892)
        NOP_PartType = schacht.ArtEinstieghilfe,                // Art der Einstieghilfe (DVA 885)
        NOP_System = schacht.Einstieghilfe,                     // Art der Einstieghilfe (DVA 885)
        NOP_SortOrder = GetInitialSortOrder("ACC"),             // Sortierreihenfolge
        NOP_Class = schacht.ArtEinstieghilfe,                   // Art der Einstieghilfe (DVA 885)
        NOP_StepsMaterial = schacht.MaterialSteighilfen,        // Material des Stiegenteils (DVA 893)
      };

      // Added to the model before returning. The caller must not add the returned part again.
      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Erstellt einen Schachtdeckel aus IsyBau 2006 AbdeckungType
    /// </summary>
    /// <param name="abdeckung"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateCover(AbdeckungType abdeckung, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "COV",

        // Allgemeine Angaben
        NOP_Class = abdeckung.Abdeckungsklasse,                                           // Abdeckungsklasse nach EN124
        NOP_Fender = abdeckung.Schmutzfaenger,                                            // Schmutzfaenger (Deckelschild) im Schachtabdeckung vorhanden
        NOP_Material = abdeckung.MaterialAbdeckung,                                       // angefordertem Schachtabdeckung (Deckel)
        NOP_Shape = abdeckung.Deckelform,                                                 // Deckelform
        NOP_System = abdeckung.Deckeltyp,                                                 // Deckeltyp
        NOP_Size1 = abdeckung.LaengeDeckel.ToValueWhenSpecified(specified: abdeckung.LaengeDeckelSpecified),               // Laenge des angeforderten Schachtabdeckung
        NOP_Size2 = abdeckung.BreiteDeckel.ToValueWhenSpecified(specified: abdeckung.BreiteDeckelSpecified),               // Breite des angeforderten Schachtabdeckung
        NOP_SortOrder = GetInitialSortOrder("COV"),                                       // standardmaessige Sortierreihenfolge der Bauteile
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Erstellt einen Schachtdeckel aus IsyBau 2006 DeckelType
    /// </summary>
    /// <param name="deckel"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateCover(DeckelType deckel, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "COV",

        // Allgemeine Angaben
        NOP_Class = deckel.Abdeckungsklasse,                                           // Abdeckungsklasse nach EN124
        NOP_Fender = deckel.Schmutzfaenger,                                            // Schmutzfaenger (Deckelschild) im Schachtabdeckung vorhanden
        NOP_Material = deckel.MaterialAbdeckung,                                       // angefordertem Schachtabdeckung (Deckel)
        NOP_Shape = deckel.Deckelform,                                                 // Deckelform
        NOP_Size1 = deckel.LaengeDeckel.ToValueWhenSpecified(specified: deckel.LaengeDeckelSpecified),               // Laenge des angeforderten Schachtabdeckung
        NOP_Size2 = deckel.BreiteDeckel.ToValueWhenSpecified(specified: deckel.BreiteDeckelSpecified),               // Breite des angeforderten Schachtabdeckung
        NOP_System = deckel.Deckeltyp,                                                 // Deckeltyp
        NOP_SortOrder = GetInitialSortOrder("COV"),                                    // standardmaessige Sortierreihenfolge der Bauteile
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }    

    /// <summary>
    /// Erster (oberster) Teil des Schachts
    /// </summary>
    /// <param name="aufbau"></param>
    /// <param name="abdeckung"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateTop(AufbauType aufbau, AbdeckungType abdeckung, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "TOP",
        
        // Bauteilgroesse
        NOP_Height = abdeckung?.HoeheAuflageringe.ToDecimal(),                                          // Gesamthoehe der Multifunktionalen Auflageringe
        NOP_RingCount = abdeckung?.AnzahlAuflageringe.ToInteger(),                                      // Anzahl der Auflageringe
        NOP_Size1 = aufbau.LaengeAufbau.ToValueWhenSpecified(aufbau.LaengeAufbauSpecified),             // Laenge
        NOP_Size2 = aufbau.BreiteAufbau.ToValueWhenSpecified(aufbau.BreiteAufbauSpecified),             // Breite

        NOP_SortOrder = GetInitialSortOrder("TOP"),                                                     // Sortierreihenfolge

        // Allgemeine Angaben
        NOP_Shape = aufbau.Aufbauform,                                                                  // Form des Schachtaufbauteils(DVA 850)
        NOP_Material = aufbau.MaterialAufbau,                                                           // Material des Schachtaufbauteils (DVA 851)
        NOP_Condition = 0,                                                                              // Strukturelle Zustandsklasse (DVA 800)
        V_NOP_HasCone = aufbau.KonusSpecified && aufbau.Konus == "1" ? true : false,                    // Konus (Uebergangsplatte) vorhanden
        V_NOP_HasPlate = aufbau.AbdeckplatteSpecified && aufbau.Abdeckplatte == "1" ? true : false,     // Zugangsabdeckung(Abdeckplatte) vorhanden
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Erster (oberster) Teil des Schachts
    /// </summary>
    /// <param name="aufbau"></param>
    /// <param name="auflagering"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateTop(AufbauType aufbau, AuflageringType auflagering, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "TOP",

        // Bauteilgroesse
        NOP_Height = auflagering?.HoeheAuflageringe.ToDecimal(),                               // Hoehe der Auflageringe
        NOP_RingCount = auflagering?.AnzahlAuflageringe.ToInteger(),                           // Anzahl der Auflageringe
        NOP_Size1 = aufbau.LaengeAufbau.ToValueWhenSpecified(aufbau.LaengeAufbauSpecified),     // Laenge
        NOP_Size2 = aufbau.BreiteAufbau.ToValueWhenSpecified(aufbau.BreiteAufbauSpecified),     // Breite

        NOP_SortOrder = GetInitialSortOrder("TOP"),                                             // Sortierreihenfolge

        NOP_Shape = aufbau.Aufbauform,                                                          // Form des Schachtaufbauteils(DVA 850)
        NOP_Material = aufbau.MaterialAufbau,                                                   // Material des Schachtaufbauteils (DVA 851)
        NOP_Condition = 0,                                                                      // Strukturelle Zustandsklasse (DVA 800)
        V_NOP_HasCone = aufbau.KonusSpecified && aufbau.Konus == "1" ? true : false,            // Konus (Uebergangsplatte) vorhanden (DVA 880)
        V_NOP_HasPlate = aufbau.AbdeckplatteSpecified && aufbau.Abdeckplatte == "1" ? true : false,         // Zugangsabdeckung(Abdeckplatte) vorhanden (DVA 881)
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Erster (oberster) Teil des Schachts
    /// Variante wenn in Infra-Objekt-Identifikation Abdeckungen ausgefuellt sind
    /// </summary>
    /// <param name="abdeckungen"></param>
    /// <param name="abdeckung"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateTop(AbdeckungType abdeckungen, AbdeckungType abdeckung, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "TOP",

        NOP_Height = abdeckung?.HoeheAuflageringe.ToDecimal(),    // Hoehe der Auflageringe
        NOP_RingCount = abdeckung?.AnzahlAuflageringe.ToInteger(),    // Anzahl der Auflageringe

        NOP_Size1 = abdeckungen.LaengeDeckel.ToValueWhenSpecified(specified: abdeckungen.LaengeDeckelSpecified),                 // Laenge
        NOP_Size2 = abdeckungen.BreiteDeckel.ToValueWhenSpecified(specified: abdeckungen.BreiteDeckelSpecified),                 // Breite

        NOP_SortOrder = GetInitialSortOrder("TOP"),             // Sortierreihenfolge

        NOP_Shape = abdeckungen.Deckelform,                        // Bauteilform (DVA 850)
        NOP_Material = abdeckungen.MaterialAbdeckung,                // Material (DVA 851)
        NOP_Condition = 0,                              // Zustandsklasse (DVA 800)
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Zweiter Teil des Knoten insofern vorhanden
    /// </summary>
    /// <param name="aufbau"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateSchacht(AufbauType aufbau, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "SHA",

        NOP_Material = aufbau.MaterialAufbau,                                            // Material (DVA 851)
        NOP_Height = aufbau.HoeheAufbau.ToValueWhenSpecified(aufbau.HoeheAufbauSpecified),                // Hoehe (DVA 856)
        NOP_Shape = aufbau.Aufbauform,                                                       // Form (DVA 850)
        NOP_Size1 = aufbau.LaengeAufbau.ToValueWhenSpecified(aufbau.LaengeAufbauSpecified),              // Laenge (DVA 853)
        NOP_Size2 = aufbau.BreiteAufbau.ToValueWhenSpecified(aufbau.BreiteAufbauSpecified),              // Breite (DVA 854)
        NOP_Condition = 0,                                                             // Zustandsklasse (DVA 800)
        V_NOP_HasPlate = aufbau.Abdeckplatte == "1" ? true : false,                  // Abdeckplatte (DVA 881)
        NOP_SortOrder = GetInitialSortOrder("SHA"),                                    // Soritierreihenfolge
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      // falls vorhanden

      // Konus bzw. Uebergangsplatte
      if (aufbau.KonusSpecified && aufbau.Konus == "1") {
        // The cone part is added right after the shaft and copies the shaft's length and width. It
        // needs "KonusSpecified" as well as the value "1". If Konus is not specified, no cone part
        // is added, even when a default value is present.
        var tapPart = new NODPART {
          // Idenifikation
          NOP_PK = Guid.NewGuid(),
          NOP_Node_FK = node.OBJ_PK,
          NOP_Type = "TAP",

          NOP_Size1 = nodePart.NOP_Size1,               // Laenge
          NOP_Size2 = nodePart.NOP_Size2,               // Breite

          NOP_SortOrder = GetInitialSortOrder("TAP", aufbau.Konus),     // Sortierreihenfolge
        };

        m_valvariaModel.NodeParts.Add(tapPart);
      }

      // Only the shaft record is returned. A cone part added above is reachable only through the
      // import model.
      return nodePart;
    }

    /// <summary>
    /// Dritter (letzter) Teil des Knoten insofern vorhanden 
    /// </summary>
    /// <param name="untereSchachtzone"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateLoz(UntereSchachtzoneType untereSchachtzone, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "LOZ",

        NOP_Height = untereSchachtzone.HoeheUnten.ToValueWhenSpecified(untereSchachtzone.HoeheUntenSpecified),              // Hoehe (DVA 856)
        NOP_Material = untereSchachtzone.MaterialUnten,                                         // Material (DVA 851)
        NOP_Shape = untereSchachtzone.UntereSchachtzoneForm,                                    // Bauteilform (DVA 850)
        NOP_Size1 = untereSchachtzone.LaengeUnten.ToValueWhenSpecified(untereSchachtzone.LaengeUntenSpecified),                       // Laenge
        NOP_Size2 = untereSchachtzone.BreiteUnten.ToValueWhenSpecified(untereSchachtzone.BreiteUntenSpecified),                       // Breite

        NOP_SortOrder = GetInitialSortOrder("LOZ"),                                           // Reihenfolge
        V_NOP_HasCone = untereSchachtzone.KonusSpecified && untereSchachtzone.Konus == "1" ? true : false,                     // Konus (Uebergangsplatte) vorhanden
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      // falls vorhanden

      // Zusaetzliches Podest fuer geplantes Einsteigen oder sonstiges im Schacht befindliches Podest
      if (untereSchachtzone.PodestSpecified && untereSchachtzone.Podest == "1") {
        // A landing inside the lower zone takes its length and width from the lower zone record.
        // It is created only when Podest is specified and equals "1". Any other value, or a
        // missing Podest, adds no "LAN" part.
        var landPart = new NODPART {
          // Identifikation
          NOP_PK = Guid.NewGuid(),
          NOP_Node_FK = node.OBJ_PK,
          NOP_Type = "LAN",

          NOP_Size1 = nodePart.NOP_Size1,               // Laenge
          NOP_Size2 = nodePart.NOP_Size2,               // Breite

          NOP_SortOrder = GetInitialSortOrder("LAN"),     // Sortierreihenfolge
        };

        m_valvariaModel.NodeParts.Add(landPart);
      }

      // Uebergangsplatte insofern vorhanden
      if (untereSchachtzone.UebergangsplatteSpecified && untereSchachtzone.Uebergangsplatte == "1") {
        // Same rule as the landing. The plate is created only for a specified "1" and inherits the
        // lower zone's length and width. When both flags are set, landing and plate are both
        // added, landing first.
        var resPart = new NODPART {
          // Identifikation
          NOP_PK = Guid.NewGuid(),
          NOP_Node_FK = node.OBJ_PK,
          NOP_Type = "RES",

          NOP_Size1 = nodePart.NOP_Size1,               // Laenge
          NOP_Size2 = nodePart.NOP_Size2,               // Breite

          NOP_SortOrder = GetInitialSortOrder("RES"),     // Sortierreihenfolge
        };

        m_valvariaModel.NodeParts.Add(resPart);
      }

      // Only the lower zone record is returned. Landing and plate parts are reachable only through
      // the import model.
      return nodePart;
    }

    /// <summary>
    /// Erstellt einen Einsteigschacht aus IsyBau UnterteilType
    /// </summary>
    /// <param name="unterteil"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateChamber(UnterteilType unterteil, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "CHA",

        NOP_Height = unterteil.HoeheUnterteil.ToValueWhenSpecified(unterteil.HoeheUnterteilSpecified),            // Hoehe der Gebaudeeinheit des angeforderten Bauwerks
        NOP_Material = unterteil.MaterialUnterteil,                                                  // Material der Gebaudeeinheit des angeforderten Bauwerks
        NOP_Shape = unterteil.Unterteilform,                                                         // Form der Gebaudeeinheit des angeforderten Bauwerks 
        NOP_Size1 = unterteil.LaengeUnterteil.ToValueWhenSpecified(unterteil.LaengeUnterteilSpecified),           // Laenge
        NOP_Size2 = unterteil.BreiteUnterteil.ToValueWhenSpecified(unterteil.BreiteUnterteilSpecified),           // Breite

        NOP_SortOrder = GetInitialSortOrder("CHA"),                                                  // Sortierreihenfolge
        NOP_StepsMaterial = unterteil.MaterialUnterteil,                                             // Material des Stiegenteils (DVA 893)
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Erstellt ein Gerinne aus IsyBau UnterteilType
    /// </summary>
    /// <param name="unterteil"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public NODPART CreateChannel(UnterteilType unterteil, NODE node) {
      var nodePart = new NODPART {
        // Idenfikatoin
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "CHN",

        NOP_Height = unterteil.HoeheUnterteil.ToValueWhenSpecified(unterteil.HoeheUnterteilSpecified),              // Hoehe der Gebaudeeinheit des angeforderten Bauwerks
        NOP_Material = unterteil.MaterialGerinne,                                                     // Material der Gebaudeeinheit des angeforderten Bauwerks
        NOP_Shape = unterteil.Gerinneform,                                                            // Gerinneform
        NOP_Size1 = unterteil.LaengeUnterteil.ToValueWhenSpecified(unterteil.LaengeUnterteilSpecified),             // Laenge
        NOP_Size2 = unterteil.BreiteUnterteil.ToValueWhenSpecified(unterteil.BreiteUnterteilSpecified),             // aussere Breite des Gerinnes unten

        NOP_SortOrder = GetInitialSortOrder("CHN"),                                                    // Sortierreihenfolge
        NOP_StepsMaterial = unterteil.MaterialGerinne,                                                 // Material des Stiegenteils (DVA 893)
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }

    /// <summary>
    /// Builds the same "COV" record as CreateCover(DeckelType, NODE), field for field. Either
    /// method yields an identical part.
    /// </summary>
    public NODPART CreateDeckel(DeckelType deckel, NODE node) {
      var nodePart = new NODPART {
        // Identifikation
        NOP_PK = Guid.NewGuid(),
        NOP_Node_FK = node.OBJ_PK,
        NOP_Type = "COV",

        // Allgemeine Angaben
        NOP_Class = deckel.Abdeckungsklasse,                                                         // Abdeckungsklasse nach EN124 
        NOP_Fender = deckel.Schmutzfaenger,                                                          // Schmutzfaenger (Deckelschild) im Schachtabdeckung vorhanden
        NOP_Material = deckel.MaterialAbdeckung,                                                     // angefordertem Schachtabdeckung (Deckel)
        NOP_Shape = deckel.Deckelform,                                                               // Deckelform
        NOP_Size1 = deckel.LaengeDeckel.ToValueWhenSpecified(specified: deckel.LaengeDeckelSpecified),                             // Laenge des angeforderten Schachtabdeckung
        NOP_Size2 = deckel.BreiteDeckel.ToValueWhenSpecified(specified: deckel.BreiteDeckelSpecified),                             // Breite des angeforderten Schachtabdeckung
        NOP_System = deckel.Deckeltyp,                                                               // Deckeltyp
        NOP_SortOrder = GetInitialSortOrder("COV"),                                                  // standardmaessige Soritierreihenfolge der Bauteile
      };

      m_valvariaModel.NodeParts.Add(nodePart);

      return nodePart;
    }
    /// <summary>
    /// Maps a part type code to its default position in the manhole's part list, counted from the
    /// top down. Access aid is 1, cover 2, top 3, shaft 5, chamber 6, landing 7, intermediate plate
    /// 8, lower zone 10, bench 11 and channel 12. Any code not listed falls through to 99, so a new
    /// part type sorts last until it gets its own case here.
    /// </summary>
    private int GetInitialSortOrder(string nodePartType, string konus = "", string untereSchachtzone = "") {
      switch (nodePartType) {
        case "ACC":
          return 1;
        case "COV":
          return 2;
        case "TOP":
          return 3;
        case "TAP":
          // A cone gets slot 4, between top and shaft, only when "1" is passed as konus.
          // CreateSchacht passes the shaft's Konus value; any other value gets 9 here.
          // The parameter untereSchachtzone is never read.
          if (konus == "1") return 4;
          return 9;
        case "SHA":
          return 5;
        case "CHA":
          return 6;
        case "LAN":
          return 7;
        case "RES":
          return 8;
        case "LOZ":
          return 10;
        case "BEN":
          return 11;
        case "CHN":
          return 12;
        default:
          break;
      }

      return 99;      // not known
    }
  }
}
