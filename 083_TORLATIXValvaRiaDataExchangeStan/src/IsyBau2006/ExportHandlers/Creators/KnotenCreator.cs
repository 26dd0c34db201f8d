/*
 * Builds the IsyBau 2006 node record (StammKnotenType) for one NODE entity, drawing on the node's
 * own columns and on the node parts, buildings, participants and equipment held in the export
 * model. GetKnoten reads the node type and fills at most one branch: a shaft record assembled from
 * node parts looked up by type code, a connection point, or a building record. The building branch
 * fetches the node's building row, turns its NOB_Type code into a numeric type and hands off to
 * exactly one sub-builder for that code. Optional numeric values are written together with a
 * matching Specified flag that is true only when the source value was not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
  /// <summary>
  /// Each Get method builds new objects on every call and reads only the export model and the
  /// base-class configuration, so calls for different nodes do not affect each other and may run in
  /// any order.
  /// </summary>
  internal class KnotenCreator : IsyBau2006BaseCreator
  {
    /// <summary>
    /// Export model fetched once in the constructor; every participant, equipment and node-part
    /// lookup in this class queries its collections, so it has to be loaded before GetKnoten is
    /// called.
    /// </summary>
    private readonly ValvariaModelExport m_model;

    public KnotenCreator(DataExchangeContext context)
      : base(context)
    {
      m_model = context.GetValvariaModel<ValvariaModelExport>();
    }

    /// <summary>
    /// Builds the node record. Only KnotenTyp "0" gets a manhole record, "1" gets a connection
    /// point record and "2" gets a building record. Any other type yields a record with just KnotenTyp set.
    /// </summary>
    internal StammKnotenType GetKnoten(NODE node)
    {
      // KnotenTyp is set first because the switch below branches on it; the match is an exact
      // string comparison, so a value such as " 0" or "00" reaches no case.
      var result = new StammKnotenType
      {
        KnotenTyp = GetKnotenTyp(node)
      };

      // Nur bei 0 = Schacht, 1 = Anschlußpunkt, 2 = Q-Stelle
      switch (result.KnotenTyp)
      {
        case "0":
          result.Schacht = GetSchacht(node);
          break;
        case "1":
          result.Anschlusspunkt = GetAnschlusspunkt(node);
          break;
        case "2":
          result.Bauwerk = GetBauwerk(node);
          break;
      }

      return result;
    }

    /// <summary>
    /// A null connection type becomes an empty string, so Punktkennung is never null in the output.
    /// </summary>
    private AnschlusspunktType GetAnschlusspunkt(NODE node)
    {
      return new AnschlusspunktType
      {
        Punktkennung = node.OBJ_ConnectionType ?? string.Empty
      };
    }

    /// <summary>
    /// Copies only the optional node columns that have values, so absent data leaves the element
    /// unset instead of writing a default. For example OBJ_DepthToInvert 2.35 gives Schachttiefe
    /// 2.35 with SchachttiefeSpecified true, while null leaves Schachttiefe at 0 with the flag
    /// false.
    /// </summary>
    private SchachtType GetSchacht(NODE node)
    {
      var result = new SchachtType();

      // An empty node type leaves SchachtFunktion null rather than writing an empty string.
      if (!string.IsNullOrEmpty(node.OBJ_NodeType))
      {
        result.SchachtFunktion = node.OBJ_NodeType;
      }

      result.Innenschutz = node.OBJ_Protection;

      if (node.OBJ_DepthToInvert.HasValue)
      {
        result.Schachttiefe = node.OBJ_DepthToInvert.GetValueOrDefault();
        result.SchachttiefeSpecified = true;
      }

      if (node.OBJ_EntryCount.HasValue)
      {
        // Guarded by HasValue, so the count is written as its plain digits (3 becomes "3") and
        // never as an empty string.
        result.AnzahlAnschluesse = node.OBJ_EntryCount.ToString();
      }

      if (node.OBJ_Transfer.HasValue)
      {
        result.Uebergabeschacht = node.OBJ_Transfer.Value.ToIsyBauBooleanString();
        result.UebergabeschachtSpecified = true;
      }

      if (node.OBJ_AccessCount.HasValue)
      {
        result.AnzahlDeckel = node.OBJ_AccessCount.ToString();
      }

      // Once an ACC part exists, EinstieghilfeSpecified is always true and the Einstieghilfe value
      // comes from the part's NOP_System; without the part, all three climbing-aid fields stay
      // unset.
      NODPART accessPart = GetNodePart(node.OBJ_PK, "ACC");
      if (accessPart != null)
      {
        result.MaterialSteighilfen = accessPart.NOP_Material;
        result.ArtEinstieghilfe = accessPart.NOP_PartType;
        result.Einstieghilfe = accessPart.NOP_System.ToIsyBauBooleanString();
        result.EinstieghilfeSpecified = true;
      }

      // Each of these sub-builders returns null when the parts it needs are missing, which leaves
      // that sub-element empty in the shaft record.
      result.Abdeckung = GetAbdeckung(node);
      result.Aufbau = GetAufbau(node);
      result.UntereSchachtzone = GetUntereSchachtzone(node);
      result.Unterteil = GetUnterteil(node);

      return result;
    }

    /// <summary>
    /// Returns null when the node has no building row, so GetKnoten then yields a record whose
    /// Bauwerk is null even though KnotenTyp is "2".
    /// </summary>
    private BauwerkType GetBauwerk(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK);
      if (nodeBuilding == null)
      {
        return null;
      }

      // An NOB_Type that GetBauwerkType does not know gives a null Bauwerkstyp, and the switch
      // further down then sets no sub-element, leaving only the common fields.
      var result = new BauwerkType
      {
        Bauwerkstyp = GetBauwerkType(nodeBuilding)
      };

      if (nodeBuilding.NOB_Manufacturer_REF != null)
      {
        // First throws InvalidOperationException when no participant has a matching key, so a
        // manufacturer reference must point at a participant loaded in the model.
        PARTICIPANT manufacturer = m_model.Participants.First(x => x.P_PK == nodeBuilding.NOB_Manufacturer_REF);
        result.AdresseHersteller = manufacturer.P_Address1;

        // Equipment is matched on the manufacturer's participant key, not on the building; when
        // several equipment rows share that key, the first in collection order supplies the brand.
        // Nullable.Equals compares the two nullable keys by value.
        EQUIPMENT equipment = m_model.Equipments.FirstOrDefault(x => Nullable.Equals(x.EQ_Participant_REF, nodeBuilding.NOB_Manufacturer_REF));
        if (equipment != null)
        {
          result.Hersteller_Typ = equipment.EQ_Brand;
        }
      }

      result.UFIS_Baunummer = nodeBuilding.NOB_Number;
      result.Uebergabebauwerk = nodeBuilding.NOB_InventoryNumber;
      // The inventory number is copied as is, but its Specified flag is true only for a non-empty
      // string, so an empty value is not emitted.
      result.UebergabebauwerkSpecified = !string.IsNullOrEmpty(nodeBuilding.NOB_InventoryNumber);
      result.Kommentar = nodeBuilding.NOB_Memo;

      // Each code fills exactly one sub-element, and it must line up with the number
      // GetBauwerkType returns for the same code: for example "PUM" gives Bauwerkstyp "6" and a
      // Pumpe element. Any code added here needs a matching case there.
      switch (nodeBuilding.NOB_Type)
      {
        case "PST":
          result.Pumpwerk = GetPumpwerk(nodeBuilding, node);
          break;
        case "FDB":
          result.Becken = GetBecken(nodeBuilding, node);
          break;
        case "CES":
          result.Behandlungsanlage = GetBehandlungsanlage(nodeBuilding, node);
          break;
        case "SET":
          result.Klaeranlage = GetKlaeranlage(nodeBuilding, node);
          break;
        case "SOS":
          result.Auslaufbauwerk = GetAuslaufbauwerk(nodeBuilding, node);
          break;
        case "PUM":
          result.Pumpe = GetPumpe(nodeBuilding, node);
          break;
        case "BSO":
          result.Wehr_Ueberlauf = GetWehrUeberlauf(nodeBuilding, node);
          break;
        case "REG":
          result.Drossel = GetDrossel(nodeBuilding, node);
          break;
        case "VAP":
          result.Schieber = GetSchieber(nodeBuilding, node);
          break;
        case "SRA":
          result.Rechen = GetRechen(nodeBuilding, node);
          break;
        case "SCR":
          result.Sieb = GetSieb(nodeBuilding, node);
          break;
        case "SDT":
          result.Versickerungsanlage = GetVersickerungsanlage(nodeBuilding, node);
          break;
        case "REC":
          result.Zisterne = GetZisterne(nodeBuilding, node);
          break;
      }

      return result;
    }

    /// <summary>
    /// Maps the thirteen building codes, in the same order as the dispatch switch, to the strings
    /// "1" through "13". The comparison is case sensitive, so "pst" falls to the default and
    /// returns null.
    /// </summary>
    private string GetBauwerkType(NODBLDG nodeBuilding)
    {
      switch (nodeBuilding.NOB_Type)
      {
        case "PST":
          return "1";
        case "FDB":
          return "2";
        case "CES":
          return "3";
        case "SET":
          return "4";
        case "SOS":
          return "5";
        case "PUM":
          return "6";
        case "BSO":
          return "7";
        case "REG":
          return "8";
        case "VAP":
          return "9";
        case "SRA":
          return "10";
        case "SCR":
          return "11";
        case "SDT":
          return "12";
        case "REC":
          return "13";
        default:
          return null;
      }
    }

    /// <summary>
    /// Merges the CHA and CHN parts into one lower-part record and returns null only when both are
    /// missing. The CHA part takes precedence for height, length and width, while shape and
    /// material come from each part into their own fields.
    /// </summary>
    private UnterteilType GetUnterteil(NODE node)
    {
      NODPART chamberPart = GetNodePart(node.OBJ_PK, "CHA");
      NODPART channelPart = GetNodePart(node.OBJ_PK, "CHN");

      if (chamberPart == null && channelPart == null)
      {
        return null;
      }

      var result = new UnterteilType();

      if (chamberPart != null)
      {
        // Size1 feeds the length and Size2 the width, each flagged only when present.
        if (chamberPart.NOP_Height.HasValue)
        {
          result.HoeheUnterteil = chamberPart.NOP_Height.GetValueOrDefault();
          result.HoeheUnterteilSpecified = true;
        }
        result.MaterialUnterteil = chamberPart.NOP_Material;
        result.Unterteilform = chamberPart.NOP_Shape;
        if (chamberPart.NOP_Size1.HasValue)
        {
          result.LaengeUnterteil = chamberPart.NOP_Size1.GetValueOrDefault();
          result.LaengeUnterteilSpecified = true;
        }
        if (chamberPart.NOP_Size2.HasValue)
        {
          result.BreiteUnterteil = chamberPart.NOP_Size2.GetValueOrDefault();
          result.BreiteUnterteilSpecified = true;
        }
      }

      if (channelPart != null)
      {
        result.Gerinneform = channelPart.NOP_Shape;
        result.MaterialGerinne = channelPart.NOP_Material;
        // The channel only fills measurements the chamber left unspecified. For example, chamber
        // height 0.8 and channel height 0.5 keep 0.8; with no chamber height, 0.5 is used and
        // flagged.
        if (channelPart.NOP_Height.HasValue && !result.HoeheUnterteilSpecified)
        {
          result.HoeheUnterteil = channelPart.NOP_Height.GetValueOrDefault();
          result.HoeheUnterteilSpecified = true;
        }
        if (channelPart.NOP_Size1.HasValue && !result.LaengeUnterteilSpecified)
        {
          result.LaengeUnterteil = channelPart.NOP_Size1.GetValueOrDefault();
          result.LaengeUnterteilSpecified = true;
        }
        if (channelPart.NOP_Size2.HasValue && !result.BreiteUnterteilSpecified)
        {
          result.BreiteUnterteil = channelPart.NOP_Size2.GetValueOrDefault();
          result.BreiteUnterteilSpecified = true;
        }
      }
  

      return result;
    }

    /// <summary>
    /// Requires a LOZ part and returns null without it; the RES and LAN parts are looked up only
    /// after that, so they never produce a record on their own.
    /// </summary>
    private UntereSchachtzoneType GetUntereSchachtzone(NODE node)
    {
      var result = new UntereSchachtzoneType();

      NODPART lozPart = GetNodePart(node.OBJ_PK, "LOZ");
      if (lozPart == null)
      {
        return null;
      }

      if (lozPart.NOP_Height.HasValue)
      {
        result.HoeheUnten = lozPart.NOP_Height.GetValueOrDefault();
        result.HoeheUntenSpecified = true;
      }

      result.MaterialUnten = lozPart.NOP_Material;
      result.UntereSchachtzoneForm = lozPart.NOP_Shape;

      if (lozPart.NOP_Size1.HasValue)
      {
        result.LaengeUnten = lozPart.NOP_Size1.GetValueOrDefault();
        result.LaengeUntenSpecified = true;
      }
      if (lozPart.NOP_Size2.HasValue)
      {
        result.BreiteUnten = lozPart.NOP_Size2.GetValueOrDefault();
        result.BreiteUntenSpecified = true;
      }
      // The cone flag is written only when V_NOP_HasCone has a value; null leaves Konus unset and
      // KonusSpecified false.
      if (lozPart.V_NOP_HasCone != null)
      {
        result.Konus = lozPart.V_NOP_HasCone.ToIsyBauBooleanString();
        result.KonusSpecified = true;
      }
      else
      {
        result.KonusSpecified = false;
      }

      // A RES part sets Uebergangsplatte to the boolean string for true; when the part is absent
      // the field stays unset rather than being written as false.
      NODPART resPart = GetNodePart(node.OBJ_PK, "RES");
      if (resPart != null)
      {
        result.Uebergangsplatte = (resPart != null).ToIsyBauBooleanString();
        result.UebergangsplatteSpecified = true;
      }

      // Same presence rule as the RES part: a LAN part sets Podest to the true string, and absence
      // leaves Podest unspecified.
      NODPART lanPart = GetNodePart(node.OBJ_PK, "LAN");
      if (lanPart != null)
      {
        result.Podest = (lanPart != null).ToIsyBauBooleanString();
        result.PodestSpecified = true;
      }

      return result;
    }

    /// <summary>
    /// Builds the superstructure record and requires a SHA part; a node with only TOP or TAP parts
    /// yields null. The TAP part can add to the height and force the cone flag, and the TOP part
    /// fills whatever the shaft left empty.
    /// </summary>
    private AufbauType GetAufbau(NODE node)
    {
      NODPART topPart = GetNodePart(node.OBJ_PK, "TOP");
      NODPART shaftPart = GetNodePart(node.OBJ_PK, "SHA");
      NODPART taperPart = GetNodePart(node.OBJ_PK, "TAP");

      if (shaftPart == null)
      {
        return null;
      }

      var result = new AufbauType();
      if (shaftPart != null)
      {
        result.MaterialAufbau = shaftPart.NOP_Material;
        // The GetValueOrDefault and null-check pairs give 0 with the flag false when a column is
        // null, so the flag, not the value, tells whether a measurement exists.
        result.HoeheAufbau = shaftPart.NOP_Height.GetValueOrDefault();
        result.HoeheAufbauSpecified = shaftPart.NOP_Height != null;
        result.Aufbauform = shaftPart.NOP_Shape;
        result.LaengeAufbau = shaftPart.NOP_Size1.GetValueOrDefault();
        result.LaengeAufbauSpecified = shaftPart.NOP_Size1 != null;
        result.BreiteAufbau = shaftPart.NOP_Size2.GetValueOrDefault();
        result.BreiteAufbauSpecified = shaftPart.NOP_Size2 != null;
        result.Abdeckplatte = shaftPart.V_NOP_HasPlate.ToIsyBauBooleanString();
        result.AbdeckplatteSpecified = shaftPart.V_NOP_HasPlate != null;

        // The cone value is chosen in priority order: a TAP part means true, otherwise the shaft's
        // own V_NOP_HasCone, otherwise nothing. The empty string marks the case where no value was
        // found.
        var konusResult = string.Empty;
        if (taperPart != null)
        {
          konusResult = true.ToIsyBauBooleanString();
        }
        else if (shaftPart.V_NOP_HasCone != null)
        {
          konusResult = shaftPart.V_NOP_HasCone.ToIsyBauBooleanString();
        }
        if (konusResult != string.Empty)
        {
          result.Konus = konusResult;
        }
        result.KonusSpecified = konusResult != string.Empty;

        // Whenever a TAP part exists, KonusSpecified is already true here, so the taper height is
        // always added. For example, shaft 1.50 plus taper 0.60 gives HoeheAufbau 2.10. With no
        // shaft height, the taper's 0.60 alone becomes the height and is flagged.
        if (taperPart != null && result.KonusSpecified)
        {
          result.HoeheAufbau += taperPart.NOP_Height.GetValueOrDefault();
          result.HoeheAufbauSpecified = result.HoeheAufbauSpecified || taperPart.NOP_Height != null;
        }
      }

      // The TOP part only fills gaps: length and width when not flagged, shape and material when
      // null, and plate and cone when still unspecified. Values already taken from the shaft or
      // taper are never overwritten.
      if (topPart != null)
      {
        if (!result.LaengeAufbauSpecified)
        {
          result.LaengeAufbau = topPart.NOP_Size1.GetValueOrDefault();
          result.LaengeAufbauSpecified = topPart.NOP_Size1 != null;
        }
        if (!result.BreiteAufbauSpecified)
        {
          result.BreiteAufbau = topPart.NOP_Size2.GetValueOrDefault();
          result.BreiteAufbauSpecified = topPart.NOP_Size2 != null;
        }
        if (result.Aufbauform == null)
        {
          result.Aufbauform = topPart.NOP_Shape;
        }
        if (result.MaterialAufbau == null)
        {
          result.MaterialAufbau = topPart.NOP_Material;
        }
        if (topPart.V_NOP_HasPlate != null && !result.AbdeckplatteSpecified)
        {
          result.Abdeckplatte = topPart.V_NOP_HasPlate.ToIsyBauBooleanString();
          result.AbdeckplatteSpecified = true;
        }
        if (topPart.V_NOP_HasCone != null && !result.KonusSpecified)
        {
          result.Konus = topPart.V_NOP_HasCone.ToIsyBauBooleanString();
          result.KonusSpecified = true;
        }
      }

      return result;
    }

    /// <summary>
    /// Combines the COV part, which supplies class, material, shape and size, with the TOP part,
    /// which supplies the support-ring data. Returns null only when both are missing, so a TOP part
    /// alone yields a cover record with only ring fields set.
    /// </summary>
    private AbdeckungType GetAbdeckung(NODE node)
    {
      NODPART coverPart = GetNodePart(node.OBJ_PK, "COV");
      NODPART topPart = GetNodePart(node.OBJ_PK, "TOP");

      if (coverPart == null && topPart == null)
      {
        return null;
      }

      var result = new AbdeckungType();
      if (coverPart != null)
      {
        result.Abdeckungsklasse = coverPart.NOP_Class;
        result.Schmutzfaenger = coverPart.NOP_Fender;
        // The fender value is always copied, but it is flagged only when non-empty.
        result.SchmutzfaengerSpecified = !string.IsNullOrEmpty(coverPart.NOP_Fender);
        result.MaterialAbdeckung = coverPart.NOP_Material;
        result.Deckelform = coverPart.NOP_Shape;
        result.Deckeltyp = coverPart.NOP_System;
        result.LaengeDeckel = coverPart.NOP_Size1.GetValueOrDefault();
        result.LaengeDeckelSpecified = coverPart.NOP_Size1 != null;
        result.BreiteDeckel = coverPart.NOP_Size2.GetValueOrDefault();
        result.BreiteDeckelSpecified = coverPart.NOP_Size2 != null;
      }
      if (topPart != null)
      {
        result.AnzahlAuflageringe = topPart.NOP_RingCount.ToNullableString();
        if (topPart.NOP_Height != null)
        {
          // Heights below 2 are multiplied by 100 before conversion, and larger values pass
          // unchanged. For example, 0.24 becomes 24 and 12 stays 12, after which ToInteger and
          // ToNullableString produce the string.
          result.HoeheAuflageringe = (topPart.NOP_Height.Value < 2 ? topPart.NOP_Height.Value * 100 : topPart.NOP_Height.Value).ToInteger().ToNullableString();
        }
      }

      return result;
    }

    /// <summary>
    /// Maps building columns straight onto the basin record. Here TopCoverSize1 feeds MaxBreite and
    /// TopCoverSize2 feeds MaxLaenge, the reverse of GetPumpwerk. Several count and code fields are
    /// taken from differently named decimal columns and passed the "F0" format, and the covers come
    /// from every COV part of the node.
    /// </summary>
    private BeckenType GetBecken(NODBLDG nodeBuilding, NODE node)
    {
      return new BeckenType
      {
        BeckenForm = nodeBuilding.NOB_BuildingType,
        BeckenBauart = nodeBuilding.NOB_BuildingClass,
        BeckenFunktion = nodeBuilding.NOB_Function,
        Filtermaterial = nodeBuilding.NOB_Material,
        MaxBreite = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        MaxBreiteSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        MaxLaenge = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        MaxLaengeSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        MaxHoehe = nodeBuilding.NOB_TopCoverHeight.GetValueOrDefault(),
        MaxHoeheSpecified = nodeBuilding.NOB_TopCoverHeight != null,
        RaumHochbau = nodeBuilding.NOB_BottomSize1.GetValueOrDefault(),
        RaumHochbauSpecified = nodeBuilding.NOB_BottomSize1 != null,
        RaumTiefbau = nodeBuilding.NOB_BottomSize2.GetValueOrDefault(),
        RaumTiefbauSpecified = nodeBuilding.NOB_BottomSize2 != null,
        Filterschicht = nodeBuilding.NOB_SensorPosition.GetValueOrDefault(),
        FilterschichtSpecified = nodeBuilding.NOB_SensorPosition != null,
        Grundflaeche = nodeBuilding.NOB_Surface.GetValueOrDefault(),
        GrundflaecheSpecified = nodeBuilding.NOB_Surface != null,
        Boeschungsneigung = nodeBuilding.NOB_SurfaceSensor.GetValueOrDefault(),
        BoeschungsneigungSpecified = nodeBuilding.NOB_SurfaceSensor != null,
        NutzVolumen = nodeBuilding.NOB_Volume.GetValueOrDefault(),
        NutzVolumenSpecified = nodeBuilding.NOB_Volume != null,
        AnzahlDeckel = nodeBuilding.NOB_NumberOfCones.ToNullableString(),
        AnzahlZulaeufe = nodeBuilding.NOB_InletBranches.ToNullableString(),
        AnzahlAblaeufe = nodeBuilding.NOB_InflowHeight.ToNullableString("F0"),
        Beckenart = nodeBuilding.NOB_SurfaceTank.ToNullableString("F0"),
        Bepflanzung = nodeBuilding.NOB_SurfaceExtra.ToNullableString("F0"),
        Anordnung = nodeBuilding.NOB_SurfaceOther.ToNullableString("F0"),
        AnzahlKammern = nodeBuilding.NOB_VolumeExtra.ToNullableString("F0"),
        BeckenAusfuehrung = nodeBuilding.NOB_VolumnOther.ToNullableString("F0"),

        Deckel = GetDeckels(node)
      };
    }

    /// <summary>
    /// Takes the same dimension columns as GetBecken, but with TopCoverSize1 as MaxLaenge and
    /// TopCoverSize2 as MaxBreite, and attaches all COV parts of the node as covers.
    /// </summary>
    private PumpwerkType GetPumpwerk(NODBLDG nodeBuilding, NODE node)
    {
      return new PumpwerkType
      {
        MaxLaenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        MaxLaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        MaxBreite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        MaxBreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        MaxHoehe = nodeBuilding.NOB_TopCoverHeight.GetValueOrDefault(),
        MaxHoeheSpecified = nodeBuilding.NOB_TopCoverHeight != null,
        RaumHochbau = nodeBuilding.NOB_BottomSize1.GetValueOrDefault(),
        RaumHochbauSpecified = nodeBuilding.NOB_BottomSize1 != null,
        RaumTiefbau = nodeBuilding.NOB_BottomSize2.GetValueOrDefault(),
        RaumTiefbauSpecified = nodeBuilding.NOB_BottomSize2 != null,
        AnzahlDeckel = nodeBuilding.NOB_NumberOfCones.ToNullableString(),
        Grundflaeche = nodeBuilding.NOB_Surface.GetValueOrDefault(),
        GrundflaecheSpecified = nodeBuilding.NOB_Surface != null,

        Deckel = GetDeckels(node)
      };
    }

    /// <summary>
    /// Decimal columns are converted with ToInteger before ToNullableString, so Siebkoerper and
    /// Siebflaeche are written as whole-number strings.
    /// </summary>
    private SiebType GetSieb(NODBLDG nodeBuilding, NODE node)
    {
      return new SiebType
      {
        Siebtyp = nodeBuilding.NOB_BuildingType,
        Material = nodeBuilding.NOB_Material,
        Einbauart = nodeBuilding.NOB_Protection,
        Aufstellungsart = nodeBuilding.NOB_Sealing,
        Siebkoerper = nodeBuilding.NOB_SensorPosition.ToInteger().ToNullableString(),
        Siebflaeche = nodeBuilding.NOB_Surface.ToInteger().ToNullableString(),

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Dimensions come from the bottom columns (BottomSize1 and BottomSize2 for length and width,
    /// BottomHeight for height), each flagged only when not null.
    /// </summary>
    private RechenType GetRechen(NODBLDG nodeBuilding, NODE node)
    {
      return new RechenType
      {
        Rechentyp = nodeBuilding.NOB_BuildingType,
        Material = nodeBuilding.NOB_Material,
        Reinigereingriff = nodeBuilding.NOB_Protection,
        Aufstellungsart = nodeBuilding.NOB_Sealing,
        Rechenrost = nodeBuilding.NOB_SensorPosition.ToInteger().ToNullableString(),
        Laenge = nodeBuilding.NOB_BottomSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_BottomSize1 != null,
        Breite = nodeBuilding.NOB_BottomSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_BottomSize2 != null,
        Hoehe = nodeBuilding.NOB_BottomHeight.GetValueOrDefault(),
        HoeheSpecified = nodeBuilding.NOB_BottomHeight != null,

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Width uses BottomSize2 only; BottomSize1 is not read for this type.
    /// </summary>
    private SchieberType GetSchieber(NODBLDG nodeBuilding, NODE node)
    {
      return new SchieberType
      {
        Schieberart = nodeBuilding.NOB_BuildingType,
        SchieberFunktion = nodeBuilding.NOB_Function,
        Schieberbreite = nodeBuilding.NOB_BottomSize2.GetValueOrDefault(),
        SchieberbreiteSpecified = nodeBuilding.NOB_BottomSize2 != null,
        SchieberNulllage = nodeBuilding.NOB_BottomHeight.GetValueOrDefault(),
        SchieberNulllageSpecified = nodeBuilding.NOB_BottomHeight != null,
        Verfahrgeschwindigkeit = nodeBuilding.NOB_SensorPosition.GetValueOrDefault(),
        VerfahrgeschwindigkeitSpecified = nodeBuilding.NOB_SensorPosition != null,
        HubhoeheMax = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        HubhoeheMaxSpecified = nodeBuilding.NOB_TopHeight != null,

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Only the outflow type and the nominal value are mapped, plus the parent-structure link.
    /// </summary>
    private DrosselType GetDrossel(NODBLDG nodeBuilding, NODE node)
    {
      return new DrosselType
      {
        Ablaufart = nodeBuilding.NOB_Function,
        Nennleistung = nodeBuilding.NOB_OutflowHeight.GetValueOrDefault(),
        NennleistungSpecified = nodeBuilding.NOB_OutflowHeight != null,

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// ArtWehrkrone goes through ToInteger to become a whole-number string, while the other
    /// measurements stay decimals with Specified flags.
    /// </summary>
    private WehrUeberlaufType GetWehrUeberlauf(NODBLDG nodeBuilding, NODE node)
    {
      return new WehrUeberlaufType
      {
        Wehrtyp = nodeBuilding.NOB_BuildingType,
        WehrFunktion = nodeBuilding.NOB_Function,
        ArtWehrkrone = nodeBuilding.NOB_SurfaceExtra.ToInteger().ToNullableString(),
        Oeffnungsweite = nodeBuilding.NOB_Surface.GetValueOrDefault(),
        OeffnungsweiteSpecified = nodeBuilding.NOB_Surface != null,
        LaengeWehrschwelle = nodeBuilding.NOB_SurfaceTank.GetValueOrDefault(),
        LaengeWehrschwelleSpecified = nodeBuilding.NOB_SurfaceTank != null,
        Verfahrgeschwindigkeit = nodeBuilding.NOB_SurfaceOther.GetValueOrDefault(),
        VerfahrgeschwindigkeitSpecified = nodeBuilding.NOB_SurfaceOther != null,
        SchwellenhoeheMin = nodeBuilding.NOB_BottomHeight.GetValueOrDefault(),
        SchwellenhoeheMinSpecified = nodeBuilding.NOB_BottomHeight != null,
        SchwellenhoeheMax = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        SchwellenhoeheMaxSpecified = nodeBuilding.NOB_TopHeight != null,

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Pump heads and powers come from the volume and inflow/outflow columns, each with its own
    /// Specified flag.
    /// </summary>
    private PumpeType GetPumpe(NODBLDG nodeBuilding, NODE node)
    {
      return new PumpeType
      {
        Pumpenart = nodeBuilding.NOB_Function,
        FoerderhoeheGesamt = nodeBuilding.NOB_Volume.GetValueOrDefault(),
        FoerderhoeheGesamtSpecified = nodeBuilding.NOB_Volume != null,
        FoerderhoeheManometrisch = nodeBuilding.NOB_VolumeExtra.GetValueOrDefault(),
        FoerderhoeheManometrischSpecified = nodeBuilding.NOB_VolumeExtra != null,
        Leistungsaufnahme = nodeBuilding.NOB_InflowHeight.GetValueOrDefault(),
        LeistungsaufnahmeSpecified = nodeBuilding.NOB_InflowHeight != null,
        Leistung = nodeBuilding.NOB_OutflowHeight.GetValueOrDefault(),
        LeistungSpecified = nodeBuilding.NOB_OutflowHeight != null,

        UebergeordnetesBauwerk = GetUebergeordnetesBauwerk(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Returns null when both NOB_Object and NOB_ObjectType are null or empty, so the
    /// parent-structure element is written only if at least one of them has text.
    /// </summary>
    private UeberBauwerkType GetUebergeordnetesBauwerk(NODBLDG nodeBuilding, NODE node)
    {
      if (string.IsNullOrEmpty(nodeBuilding.NOB_Object) && string.IsNullOrEmpty(nodeBuilding.NOB_ObjectType))
      {
        return null;
      }
      return new UeberBauwerkType
      {
        Objektbezeichnung = nodeBuilding.NOB_Object,
        Strang = m_config.IsAustrianProject ? node.OBJ_Group : null,
        Anlagentyp = nodeBuilding.NOB_ObjectType
      };
    }

    /// <summary>
    /// Several text fields reuse generic building columns (protection, sealing), and the slope
    /// protection is written as an integer string.
    /// </summary>
    private AuslaufbauwerkType GetAuslaufbauwerk(NODBLDG nodeBuilding, NODE node)
    {
      return new AuslaufbauwerkType
      {
        ArtAuslaufbauwerk = nodeBuilding.NOB_Function,
        Einleitungsart = nodeBuilding.NOB_ObjectType,
        Material = nodeBuilding.NOB_Material,
        Schutzgitter = nodeBuilding.NOB_Protection,
        Sohlsicherung = nodeBuilding.NOB_Sealing,
        Boeschungssicherung = nodeBuilding.NOB_SensorPosition.ToInteger().ToNullableString(),
        Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        Hoehe = nodeBuilding.NOB_TopCoverHeight.GetValueOrDefault(),
        HoeheSpecified = nodeBuilding.NOB_TopCoverHeight != null,
        Neigung = nodeBuilding.NOB_Surface.GetValueOrDefault(),
        NeigungSpecified = nodeBuilding.NOB_Surface != null
      };
    }

    /// <summary>
    /// Only the function and the NOB_SensorPosition value, written as a string, are exported for
    /// this type.
    /// </summary>
    private KlaeranlageType GetKlaeranlage(NODBLDG nodeBuilding, NODE node)
    {
      return new KlaeranlageType
      {
        KlaeranlageFunktion = nodeBuilding.NOB_Function,
        Einwohnerwerte = nodeBuilding.NOB_SensorPosition.ToNullableString()
      };
    }

    /// <summary>
    /// NOB_Object, a string column, is turned into the IsyBau boolean string for
    /// Kombinationsanlage, and the bypass is flagged only when it is non-empty.
    /// </summary>
    private BehandlungsanlageType GetBehandlungsanlage(NODBLDG nodeBuilding, NODE node)
    {
      return new BehandlungsanlageType
      {
        Kombinationsart = nodeBuilding.NOB_Function,
        Kombinationsanlage = nodeBuilding.NOB_Object.ToIsyBauBooleanString(),
        Bypass = nodeBuilding.NOB_Bypass,
        BypassSpecified = !string.IsNullOrEmpty(nodeBuilding.NOB_Bypass),
        Anlagen = GetAnlagens(nodeBuilding, node)
      };
    }

    /// <summary>
    /// Always returns a list with exactly one entry, built from the same building row that
    /// GetBauwerk found, so a node never exports more than one plant here.
    /// </summary>
    private List<AnlageType> GetAnlagens(NODBLDG nodeBuilding, NODE node)
    {
      var anlage = new AnlageType();
      var result = new List<AnlageType> {anlage};

      anlage.Aufstellungsart = nodeBuilding.NOB_BuildingType;
      anlage.Behandlungsart = nodeBuilding.NOB_ObjectType;
      anlage.MaterialAnlage = nodeBuilding.NOB_Material;
      anlage.AnzahlDeckel = nodeBuilding.NOB_NumberOfCones.ToNullableString();
      anlage.Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault();
      anlage.LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null;
      anlage.Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault();
      anlage.BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null;
      anlage.Hoehe = nodeBuilding.NOB_TopCoverHeight.GetValueOrDefault();
      anlage.HoeheSpecified = nodeBuilding.NOB_TopCoverHeight != null;
      anlage.HoeheZulauf = nodeBuilding.NOB_InflowHeight.GetValueOrDefault();
      anlage.HoeheZulaufSpecified = nodeBuilding.NOB_InflowHeight != null;
      anlage.HoeheAblauf = nodeBuilding.NOB_OutflowHeight.GetValueOrDefault();
      anlage.HoeheAblaufSpecified = nodeBuilding.NOB_OutflowHeight != null;

      // Each component builder below does its own building lookup by type code, so any combination
      // of them, including none, can be set on the same plant.
      anlage.Deckel = GetDeckels(node);
      anlage.Schlammfang = GetSchlammfang(node);
      anlage.Fettabscheider = GetFettabscheider(node);
      anlage.Staerkeabscheider = GetStaerkeabscheider(node);
      anlage.Stapelbecken = GetStapelbecken(node);
      anlage.Emulsionspaltanlage = GetEmulsionspaltanlage(node);
      anlage.Neutralisationsanlage = GetNeutralisationsanlage(node);
      anlage.LfAbscheider = GetLfAbscheider(node);

      return result;
    }

    /// <summary>
    /// Like the other component builders, this looks up a separate building row for the node by its
    /// type code ("SEP" here) and returns null when none exists, leaving the element out.
    /// </summary>
    private LfAbscheiderType GetLfAbscheider(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "SEP");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new LfAbscheiderType
      {
        AbscheiderKlasse = nodeBuilding.NOB_BuildingClass,
        KommentarWarnanlage = nodeBuilding.NOB_InletLists,
        Schichtdicke = nodeBuilding.NOB_BottomHeight.ToNullableString(),
        Schwimmerabschluss = nodeBuilding.NOB_SensorPosition.ToNullableString(),
        Warnanlage = nodeBuilding.NOB_SurfaceSensor.ToNullableString(),
        GesamtSpeicher = nodeBuilding.NOB_Volume.ToNullableString(),
        Nenngroesse = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        NenngroesseSpecified = nodeBuilding.NOB_TopHeight != null
      };
    }

    /// <summary>
    /// Three of the values are stored in decimal columns but written with the "F0" format, so no
    /// decimal places appear in the output.
    /// </summary>
    private NeutralisationsanlageType GetNeutralisationsanlage(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "NEP");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new NeutralisationsanlageType
      {
        GesamtVolumen = nodeBuilding.NOB_Volume.ToNullableString("F0"),
        Neutralisationsart = nodeBuilding.NOB_VolumeExtra.ToNullableString("F0"),
        Neutralisationsmittel = nodeBuilding.NOB_VolumnOther.ToNullableString("F0"),
        pHWert = nodeBuilding.NOB_SurfaceSensor.GetValueOrDefault(),
        pHWertSpecified = nodeBuilding.NOB_SurfaceSensor != null,
        Ablaufleistung = nodeBuilding.NOB_SensorPosition.GetValueOrDefault(),
        AblaufleistungSpecified = nodeBuilding.NOB_SensorPosition != null
      };
    }

    /// <summary>
    /// The flocculant text is taken from the building's memo field.
    /// </summary>
    private EmulsionsspaltanlageType GetEmulsionspaltanlage(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "ESP");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new EmulsionsspaltanlageType
      {
        Flockungsmittel = nodeBuilding.NOB_Memo,
        Einwohnerwerte = nodeBuilding.NOB_SensorPosition.ToNullableString(),
        Leistung = nodeBuilding.NOB_InflowHeight.GetValueOrDefault(),
        LeistungSpecified = nodeBuilding.NOB_InflowHeight != null
      };
    }

    /// <summary>
    /// ExistenzPumpe is flagged whenever NOB_InletBranches is not null, whatever its value.
    /// </summary>
    private StapelbeckenType GetStapelbecken(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "PTA");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new StapelbeckenType
      {
        GesamtSpeicher = nodeBuilding.NOB_Volume.ToNullableString("F0"),
        LfSpeicher = nodeBuilding.NOB_VolumeExtra.ToNullableString("F0"),
        ExistenzPumpe = nodeBuilding.NOB_InletBranches.ToNullableString(),
        ExistenzPumpeSpecified = nodeBuilding.NOB_InletBranches != null,
        DurchflussLeistung = nodeBuilding.NOB_InflowHeight.GetValueOrDefault(),
        DurchflussLeistungSpecified = nodeBuilding.NOB_InflowHeight != null
      };
    }

    /// <summary>
    /// Looks up the "FSP" building row and maps fresh water, total storage and nominal size.
    /// </summary>
    private StaerkeabscheiderType GetStaerkeabscheider(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "FSP");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new StaerkeabscheiderType
      {
        Frischwasser = nodeBuilding.NOB_InletBranches.ToNullableString(),
        GesamtSpeicher = nodeBuilding.NOB_Volume.ToNullableString("F0"),
        Nenngroesse = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        NenngroesseSpecified = nodeBuilding.NOB_TopHeight != null
      };
    }

    /// <summary>
    /// Looks up the "FSE" building row; the storage value is written with the "F0" format.
    /// </summary>
    private FettabscheiderType GetFettabscheider(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "FSE");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new FettabscheiderType
      {
        Nenngroesse = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        NenngroesseSpecified = nodeBuilding.NOB_TopHeight != null,
        GesamtSpeicher = nodeBuilding.NOB_Volume.ToNullableString("F0")
      };
    }

    /// <summary>
    /// Looks up the "SLT" building row and exports only its total storage.
    /// </summary>
    private SchlammfangType GetSchlammfang(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "SLT");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new SchlammfangType
      {
        GesamtSpeicher = nodeBuilding.NOB_Volume.ToNullableString("F0")
      };
    }

    /// <summary>
    /// Collects every COV part of the node in the model's order and returns null, not an empty
    /// list, when there are none. This lets callers assign the result directly and have no cover
    /// elements written.
    /// </summary>
    private List<DeckelType> GetDeckels(NODE node)
    {
      List<NODPART> coverParts = m_model.NodeParts.Where(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "COV").ToList();
      if (!coverParts.Any())
      {
        return null;
      }

      var result = new List<DeckelType>();
      foreach (NODPART coverPart in coverParts)
      {
        DeckelType deckel = GetDeckel(coverPart);
        result.Add(deckel);
      }

      return result;
    }

    /// <summary>
    /// Static because it reads only the given part. NOP_Size2 goes to LaengeDeckel and NOP_Size1 to
    /// BreiteDeckel here, the reverse of GetAbdeckung, and each is flagged only when it has a
    /// value.
    /// </summary>
    private static DeckelType GetDeckel(NODPART nodePart)
    {
      var result = new DeckelType();
      result.Abdeckungsklasse = nodePart.NOP_Class;

      if (!string.IsNullOrEmpty(nodePart.NOP_Fender))
      {
        result.Schmutzfaenger = nodePart.NOP_Fender;
        result.SchmutzfaengerSpecified = true;
      }

      result.MaterialAbdeckung = nodePart.NOP_Material;
      result.Deckelform = nodePart.NOP_Shape;

      if (nodePart.NOP_Size2.HasValue)
      {
        result.LaengeDeckel = nodePart.NOP_Size2.GetValueOrDefault();
        result.LaengeDeckelSpecified = true;
      }
      if (nodePart.NOP_Size1.HasValue)
      {
        result.BreiteDeckel = nodePart.NOP_Size1.GetValueOrDefault();
        result.BreiteDeckelSpecified = true;
      }

      result.Deckeltyp = nodePart.NOP_System;

      return result;
    }

    /// <summary>
    /// Most fields come from the building row, but Bauart is read from the node's own OBJ_Sealing
    /// column, and the area-connection values pass through ToInteger.
    /// </summary>
    private ZisterneType GetZisterne(NODBLDG nodeBuilding, NODE node)
    {
      var result = new ZisterneType
      {
        RegenwassernutzungFunktion = nodeBuilding.NOB_Function,
        Filterart = nodeBuilding.NOB_Bypass,
        MaterialRn = nodeBuilding.NOB_Material,
        Bauart = node.OBJ_Sealing,
        ArtFlaechenanschluss = nodeBuilding.NOB_Surface.ToInteger().ToNullableString(),
        AngeschlosseneFlaeche = nodeBuilding.NOB_SurfaceTank.ToInteger().ToNullableString(),
        AnzahlDeckel = nodeBuilding.NOB_NumberOfCones.ToNullableString(),
        Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        Tiefe = nodeBuilding.NOB_BottomHeight.GetValueOrDefault(),
        TiefeSpecified = nodeBuilding.NOB_BottomHeight != null,
        Hoehe = nodeBuilding.NOB_TopCoverHeight.GetValueOrDefault(),
        HoeheSpecified = nodeBuilding.NOB_TopCoverHeight != null,
        Durchmesser = nodeBuilding.NOB_InflowHeight.GetValueOrDefault(),
        DurchmesserSpecified = nodeBuilding.NOB_InflowHeight != null,
        Rueckhaltevolumen = nodeBuilding.NOB_SurfaceExtra.GetValueOrDefault(),
        RueckhaltevolumenSpecified = nodeBuilding.NOB_SurfaceExtra != null,
        GrundflaecheRn = nodeBuilding.NOB_Volume.GetValueOrDefault(),
        GrundflaecheRnSpecified = nodeBuilding.NOB_Volume != null,
        Volumennutzbar = nodeBuilding.NOB_VolumeExtra.GetValueOrDefault(),
        VolumennutzbarSpecified = nodeBuilding.NOB_VolumeExtra != null,
        Drosselabfluss = nodeBuilding.NOB_VolumnOther.GetValueOrDefault(),
        DrosselabflussSpecified = nodeBuilding.NOB_VolumnOther != null,

        Deckel = GetDeckels(node)
      };
      return result;
    }

    /// <summary>
    /// Four sub-elements are each filled by their own building lookup (CAT, IND, ASW, INA), so
    /// several infiltration forms may appear together or none at all.
    /// </summary>
    private VersickerungsanlageType GetVersickerungsanlage(NODBLDG nodeBuilding, NODE node)
    {
      return new VersickerungsanlageType
      {
        Versickerungsanlagetyp = nodeBuilding.NOB_ObjectType,
        Umfeld = nodeBuilding.NOB_Certifiacte,
        ArtFlaechenanschluss = nodeBuilding.NOB_SurfaceSensor.ToInteger().ToNullableString(),
        DatumInbetriebnahme = nodeBuilding.NOB_StartupDate.GetValueOrDefault(),
        DatumInbetriebnahmeSpecified = nodeBuilding.NOB_StartupDate != null,
        Bemessungshaeufigkeit = nodeBuilding.NOB_SurfaceOther.GetValueOrDefault(),
        BemessungshaeufigkeitSpecified = nodeBuilding.NOB_SurfaceOther != null,
        MaxVersickerungsleistung = nodeBuilding.NOB_InflowHeight.GetValueOrDefault(),
        MaxVersickerungsleistungSpecified = nodeBuilding.NOB_InflowHeight != null,

        Mulde_Teich = GetMuldeTeich(node),
        Rohr_Rigole = GetRohrRigole(node),
        Versickerungsschacht = GetVersickerungsschachtAsw(node),
        Versickerungsflaeche = GetVersickerungsschachtIna(node)
      };
    }

    /// <summary>
    /// Looks up the "INA" building row; the overflow-existence value is flagged only when
    /// non-empty.
    /// </summary>
    private VersickerungsflaecheType GetVersickerungsschachtIna(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "INA");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new VersickerungsflaecheType
      {
        Ueberlauf = nodeBuilding.NOB_Bypass,
        ExistenzUeberlauf = nodeBuilding.NOB_Certifiacte,
        ExistenzUeberlaufSpecified = !string.IsNullOrEmpty(nodeBuilding.NOB_Certifiacte),
        Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null
      };
    }

    /// <summary>
    /// Unlike the record types that take all covers through GetDeckels, this takes only the first
    /// COV part of the node as its single Abdeckung.
    /// </summary>
    private VersickerungsschachtType GetVersickerungsschachtAsw(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "ASW");
      if (nodeBuilding == null)
      {
        return null;
      }

      var result = new VersickerungsschachtType();
      result.VSchachtTyp = nodeBuilding.NOB_Key;
      result.Ueberlauf = nodeBuilding.NOB_Bypass;
      result.Fuellmaterial = nodeBuilding.NOB_Material;
      // The maximum impoundment height is truncated through ToInteger to a whole-number string,
      // while the depth below keeps NOB_TopHeight as a decimal.
      result.MaxEinstauhoehe = nodeBuilding.NOB_TopCoverHeight.ToInteger().ToNullableString();
      result.ExistenzUeberlauf = nodeBuilding.NOB_Certifiacte;
      result.ExistenzUeberlaufSpecified = !string.IsNullOrEmpty(nodeBuilding.NOB_Certifiacte);
      result.ExistenzFiltersack = nodeBuilding.NOB_Sealing;
      result.ExistenzFiltersackSpecified = !string.IsNullOrEmpty(nodeBuilding.NOB_Sealing);
      result.Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault();
      result.LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null;
      result.Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault();
      result.BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null;
      result.Tiefe = nodeBuilding.NOB_TopHeight.GetValueOrDefault();
      result.TiefeSpecified = nodeBuilding.NOB_TopHeight != null;
      result.GrundflaecheVa = nodeBuilding.NOB_Surface.GetValueOrDefault();
      result.GrundflaecheVaSpecified = nodeBuilding.NOB_Surface != null;
      result.Speichervolumen = nodeBuilding.NOB_Volume.GetValueOrDefault();
      result.SpeichervolumenSpecified = nodeBuilding.NOB_Volume != null;
      result.Drosselabfluss = nodeBuilding.NOB_VolumnOther.GetValueOrDefault();
      result.DrosselabflussSpecified = nodeBuilding.NOB_VolumnOther != null;

      // The cover search uses the node key, not the building, so any COV part of the node
      // qualifies; the first in model order wins.
      NODPART coverPart = m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "COV");
      if (coverPart != null)
      {
        result.Abdeckung = GetDeckel(coverPart);
      }

      return result;
    }

    /// <summary>
    /// Looks up the "IND" building row; the pipe and throttle-shaft existence values pass through
    /// ToInteger before being written as strings.
    /// </summary>
    private RohrRigoleType GetRohrRigole(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "IND");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new RohrRigoleType
      {
        Ueberlauf = nodeBuilding.NOB_Bypass,
        Rohrmaterial = nodeBuilding.NOB_Material,
        Fuellmaterial = nodeBuilding.NOB_Protection,
        Drosselschacht = nodeBuilding.NOB_Sealing,
        ExistenzUeberlauf = nodeBuilding.NOB_Certifiacte,
        AnzahlRohre = nodeBuilding.NOB_NumberOfCones.ToNullableString(),
        RohrVa = nodeBuilding.NOB_Surface.ToInteger().ToNullableString(),
        ExistenzDrosselschacht = nodeBuilding.NOB_SurfaceExtra.ToInteger().ToNullableString(),
        Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        Tiefe = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        TiefeSpecified = nodeBuilding.NOB_TopHeight != null,
        Speichervolumen = nodeBuilding.NOB_Volume.GetValueOrDefault(),
        SpeichervolumenSpecified = nodeBuilding.NOB_Volume != null,
        Speicherkoeffizient = nodeBuilding.NOB_VolumnOther.GetValueOrDefault(),
        SpeicherkoeffizientSpecified = nodeBuilding.NOB_VolumnOther != null,
        Drosselabfluss = nodeBuilding.NOB_VolumeExtra.GetValueOrDefault(),
        DrosselabflussSpecified = nodeBuilding.NOB_VolumeExtra != null
      };
    }

    /// <summary>
    /// NOB_TopHeight feeds both MaxEinstauhoehe, as an integer string, and Tiefe, as a flagged
    /// decimal. ExistenzUeberlaufSpecified tracks NOB_VolumnOther being non-null, independent of
    /// the integer conversion.
    /// </summary>
    private MuldeTeichType GetMuldeTeich(NODE node)
    {
      NODBLDG nodeBuilding = GetNodeBuilding(node.OBJ_PK, "CAT");
      if (nodeBuilding == null)
      {
        return null;
      }

      return new MuldeTeichType
      {
        StaerkeBodenschicht = nodeBuilding.NOB_SensorPosition.ToInteger().ToNullableString(),
        MaxEinstauhoehe = nodeBuilding.NOB_TopHeight.ToInteger().ToNullableString(),
        HoeheDauerstau = nodeBuilding.NOB_OutflowHeight.ToInteger().ToNullableString(),
        Ueberlauf = nodeBuilding.NOB_VolumeExtra.ToNullableString(),
        Laenge = nodeBuilding.NOB_TopCoverSize1.GetValueOrDefault(),
        LaengeSpecified = nodeBuilding.NOB_TopCoverSize1 != null,
        Breite = nodeBuilding.NOB_TopCoverSize2.GetValueOrDefault(),
        BreiteSpecified = nodeBuilding.NOB_TopCoverSize2 != null,
        Tiefe = nodeBuilding.NOB_TopHeight.GetValueOrDefault(),
        TiefeSpecified = nodeBuilding.NOB_TopHeight != null,
        GrundflaecheVa = nodeBuilding.NOB_Surface.GetValueOrDefault(),
        GrundflaecheVaSpecified = nodeBuilding.NOB_Surface != null,
        FlaecheDauerstau = nodeBuilding.NOB_SurfaceTank.GetValueOrDefault(),
        FlaecheDauerstauSpecified = nodeBuilding.NOB_SurfaceTank != null,
        BoeschungVa = nodeBuilding.NOB_SurfaceExtra.GetValueOrDefault(),
        BoeschungVaSpecified = nodeBuilding.NOB_SurfaceExtra!= null,
        Speichervolumen = nodeBuilding.NOB_Volume.GetValueOrDefault(),
        SpeichervolumenSpecified = nodeBuilding.NOB_Volume != null,
        ExistenzUeberlauf = nodeBuilding.NOB_VolumnOther.ToInteger().ToNullableString(),
        ExistenzUeberlaufSpecified = nodeBuilding.NOB_VolumnOther != null
      };
    }

    private bool CheckNodePartSequence(string firstType, string secondType, Guid nodePk)
    {
      IOrderedEnumerable<NODPART> sorted = m_model.NodeParts.Where(x => x.NOP_Node_FK == nodePk).OrderBy(x => x.NOP_SortOrder);
      var first = false;
      foreach (NODPART nodePart in sorted)
      {
        if (first && nodePart.NOP_Type == secondType)
        {
          return true;
        }
        first = nodePart.NOP_Type == firstType;
      }

      return false;
    }
  }
}
