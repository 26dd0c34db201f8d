/*
 * Builds the DANDAS 2.4.6 export objects from the database entities. It creates the top model, the
 * TV inspection and manhole report groups, and one record each for a pipe inspection, pipe
 * observation, manhole report, manhole document, manhole assessment and manhole connection.
 * Lateral inspections and observations reuse the section builders, and lateral inspections then
 * add fields that only laterals have. Related records such as client, job, operator, nodes,
 * photos, videos and statistics come from helpers inherited from DanDasModelCreatingHandler.
 * Nearly every text value passes through NullIfEmptyString and nearly every code through ToInteger
 * before it is assigned.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ExportHandlers
{
    /// <summary>
    /// Resposible for creating the DANDAS 2.4.6 model class 
    /// </summary>
    /// <seealso cref="TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers.DanDasModelCreatingHandler" />
    public class DanDasModel246CreatingHandler : DanDasModelCreatingHandler
    {
        /// <summary>
        /// Holds the model made by the most recent CreateDanDasModel call.
        /// </summary>
        private DanDasModel246 _standardModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DanDasModel246CreatingHandler" /> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public DanDasModel246CreatingHandler(DataExchangeHandler successor) : base(successor) { }

        /// <summary>
        /// Gets the data exchange standard this handler is used for.
        /// </summary>
        /// <value>
        /// The data exchange standard.
        /// </value>
        public override string DataExchangeStandard => "DANDAS 2.4.6";

        /// <summary>
        /// Creates the DANDAS model object.
        /// </summary>
        /// <returns></returns>
        public override DanDasModelCommon CreateDanDasModel()
        {
            // Each call makes a new model and replaces the one held in the field.
            _standardModel = new DanDasModel246();
            return _standardModel;
        }

        /// <summary>
        /// Creates the DanDas TVInspektion group object.
        /// </summary>
        /// <returns></returns>
        public override TVInspektionGroupCommon CreateTVInspektionModel()
        {
            // Reference system and company groups come from base helpers, and the inspection list
            // starts empty for the caller to fill.
            return new TVInspektionGroup246 { Referencesys = CreateReferencesysType(), FirmaGroup = CreateFirmaGroups(), TVInspektion = new List<TVInspektionType>() };
        }

        /// <summary>
        /// Creates the DANDAS Broendrapport2010 group object
        /// </summary>
        /// <returns></returns>
        public override Broendrapport2010GroupCommon CreateBroendrapport2020Model()
        {
            // Built like the TV inspection group but with the 2.4.6 manhole report group type and
            // an empty Broendrapport2010 list.
            return new Broendrapport2010Group246 { Referencesys = CreateReferencesysType(), FirmaGroup = CreateFirmaGroups(), Broendrapport2010 = new List<Broendrapport2010Type>() };
        }

        /// <summary>
        /// Creates the Section TVInspektion object.
        /// </summary>
        /// <returns></returns>
        public override TVInspektionType CreateSectionTVInspektion(SECTION section, SECINSP inspection)
        {
            // Rapportnr keeps at most the first 30 characters. RapporttypeKode is always 15.
            // DatoUdfoert and DatoRapport both take the start date, and Bemaerkning and GenerelBem
            // both take the memo. Renset is "J" only when INS_Cleaned is neither null nor 0.
            // Medstroems is "N" only when INS_InspectionDir is 2, so null or any other value gives
            // "J". Ledningsnr uses OBJ_PLRSuffix as an integer and falls back to OBJ_Number when
            // that result is null. Tekstfil is the export file name without its directory.
            var tvinspection = new TVInspektionType
            {
                Rapportnr = inspection.INS_RapportNumber.SubstringSafe(0, 30),
                Kundenavn = GetClient(inspection)?.P_Name1.NullIfEmptyString(),
                Sagsnavn = GetJob()?.JOB_Key.NullIfEmptyString(),
                DatoUdfoert = inspection.INS_StartDate,
                Entreprenoer = GetContractor(inspection)?.P_Name1.NullIfEmptyString(),
                Operatoer = GetOperator(inspection)?.OP_Key.NullIfEmptyString(),
                VejrligKode = inspection.INS_Weather.ToInteger(),
                Bemaerkning = inspection.INS_Memo.NullIfEmptyString(),
                DatoRapport = inspection.INS_StartDate,
                RapporttypeKode = 15,
                Aarsag = inspection.INS_Purpose.NullIfEmptyString(),
                MedieNr = inspection.INS_VideoRef.NullIfEmptyString(),
                InspMetodeKode = inspection.INS_Method.ToInteger(),
                SystemKode = section.OBJ_System.ToInteger(),
                Renset = inspection.INS_Cleaned != null && inspection.INS_Cleaned != 0 ? "J" : "N",
                Medstroems = inspection.INS_InspectionDir == 2 ? "N" : "J",
                BrugKode = inspection.INS_State.ToInteger(),
                MaaltLaengde = section.OBJ_Length.Round(1),
                Tekstfil = Path.GetFileName(ExportConfig.ExportFileName),
                Ledningsnr = section.OBJ_PLRSuffix.ToInteger() ?? section.OBJ_Number.ToInteger(),
                Lokalitet = section.OBJ_Street.NullIfEmptyString(),
                Adressenr = section.OBJ_StreetKey.ToInteger(),
                GenerelBem = inspection.INS_Memo.NullIfEmptyString()
            };

            // Start and end nodes come from base helpers that take both the section and the
            // inspection. When a node is not found, its point code and point number stay null.
            var upNode = GetInspectionStartNode(section, inspection);
            tvinspection.StartpunktKode = upNode?.OBJ_Spare1.ToInteger();
            tvinspection.Startpunktnr = upNode?.OBJ_Key.NullIfEmptyString();
            var downNode = GetInspectionEndNode(section, inspection);
            tvinspection.SlutpunktKode = downNode?.OBJ_Spare1.ToInteger();
            tvinspection.Slutpunktnr = downNode?.OBJ_Key.NullIfEmptyString();
            // The from/to block and the pipe object are set only when at least one node was found;
            // with neither node both stay unset.
            if (upNode != null || downNode != null)
            {
                // FraKnudenavn and ModKnudenavn follow the inspection's start and end nodes.
                tvinspection.RapportFraTil = new RapportFraTilType
                {
                    FraKnudenavn = upNode?.OBJ_Key.NullIfEmptyString(),
                    ModKnudenavn = downNode?.OBJ_Key.NullIfEmptyString()
                };
                // Upstream and downstream names are chosen by separate helpers from the inspection
                // and the same two nodes, so they are set apart from the start/end order used
                // above.
                tvinspection.LedningObjektItems = new List<LedningObjekt>
                {
                    new LedningObjekt
                    {
                        OpstroemsKnudenavn = GetUpstreamNode(inspection, upNode, downNode)?.OBJ_Key.NullIfEmptyString(),
                        NedstroemsKnudenavn = GetDownstreamNode(inspection, upNode, downNode)?.OBJ_Key.NullIfEmptyString(),
                        DobbeltlednNr = section.OBJ_PLRSuffix.ToInteger()
                    }
                };
            }

            // FilmFil is the media file name of the inspection's video, as resolved by
            // GetMediaFilename.
            var videoFile = GetVideo(inspection);
            tvinspection.FilmFil = GetMediaFilename(videoFile);

            // FI is the statistic's highest grade rounded to one decimal, or null when the
            // inspection has no statistic.
            var stats = GetStatistic(inspection);

            tvinspection.FI = stats?.STA_HighestGrade.Round(1);
            return tvinspection;
        }

        /// <summary>
        /// Creates the section TV observation type.
        /// </summary>
        /// <returns></returns>
        public override TVObs CreateSectionTVObsType(SECTION section, SECINSP inspection, SECOBS observation)
        {
            // The operation code decides where the pipe attributes come from and how the
            // observation code, class and types are derived.
            var opCode = observation.OBS_OpCode;

            // The station is rounded to two decimals, and the position is derived from the
            // observation's video time counter.
            var tvObs = new TVObs
            {
                MaaltStationStart = observation.OBS_Distance.Round(2),
                Maaling = observation.OBS_Char1.ToInteger(),
                MaalBSTKode = observation.OBS_Char2.NullIfEmptyString(),
                Position = GetPositionFromVideoTimeCounter(observation.OBS_TimeCtr)
            };

            // For "S1" the material, shape and dimension come from the section itself. Every other
            // code takes the changes recorded on the observation instead. The shape is passed
            // twice to MapExport in both branches.
            if (opCode == "S1")
            {
                tvObs.MaterialeKode = section.OBJ_Material.ToInteger();
                tvObs.MatBSTKode = section.OBJ_MaterialBST.NullIfEmptyString();
                tvObs.LednFormKode = DanDasMappingCommon.LednFormKode.MapExport(section.OBJ_Shape, section.OBJ_Shape);
                tvObs.LednDimension = section.OBJ_Size1.ToInteger();
                tvObs.DimBSTKode = section.OBJ_DimBST.NullIfEmptyString();
            }
            else
            {
                // Here the O1 and O2 values supply the material and dimension BST codes.
                tvObs.MaterialeKode = observation.OBS_MaterialChange.ToInteger();
                tvObs.MatBSTKode = observation.OBS_O1_Value.NullIfEmptyString();
                tvObs.LednFormKode = DanDasMappingCommon.LednFormKode.MapExport(observation.OBS_ShapeChange, observation.OBS_ShapeChange);
                tvObs.LednDimension = observation.OBS_DimChange.ToInteger();
                tvObs.DimBSTKode = observation.OBS_O2_Value.NullIfEmptyString();
            }

            // S1, S2, S3 and VA are all exported as "VA", with the class read from Q1 using
            // invariant culture and 0 when that yields null. For example, "S2" with Q1 "3" gives
            // code "VA" and class 3.
            if (opCode == "S1" || opCode == "S2" || opCode == "S3" || opCode == "VA")
            {
                tvObs.TVObsKode = "VA";
                tvObs.TVObsKlasse = observation.OBS_Q1_Value.ToInteger(CultureInfo.InvariantCulture) ?? 0;
            }
            else if (opCode != "BM")
            {
                // Other codes are split by position, so "XYZ..." gives observation code "XY" and
                // class "Z". BM gets neither. A shorter code gives only the characters present.
                tvObs.TVObsKode = opCode.SubstringSafe(0, 2);
                tvObs.TVObsKlasse = opCode.SubstringSafe(2, 1).ToInteger();
            }

            // Kontinuert is taken from OBS_CD_Code1 starting at its second character, then
            // converted to an integer.
            tvObs.Kontinuert = observation.OBS_CD_Code1.SubstringSafe(1).ToInteger();

            tvObs.Ur1 = observation.OBS_ClockPos1;
            tvObs.Ur2 = observation.OBS_ClockPos2;

            // Type1 and Type2 are the fourth and fifth characters of the code, and a "-" in either
            // place becomes null. For example, "RB2A-" gives code "RB", class 2, Type1 "A" and
            // Type2 null. A null or short code leaves both null.
            tvObs.Type1 = opCode?.Length > 3 ? opCode.Substring(3, 1) : null;
            tvObs.Type1 = tvObs.Type1 == "-" ? null : tvObs.Type1;
            tvObs.Type2 = opCode?.Length > 4 ? opCode.Substring(4, 1) : null;
            tvObs.Type2 = tvObs.Type2 == "-" ? null : tvObs.Type2;

            tvObs.TVBemaerk = observation.OBS_Memo.NullIfEmptyString();

            // Foto is the photo's first number and is null when no photo is found. FotoFilnavn is
            // resolved through the same media helper used for the video.
            var photo = GetPhoto(observation);
            tvObs.Foto = photo?.V_OMM_Photo1Number;
            tvObs.FotoFilnavn = GetMediaFilename(photo);

            return tvObs;
        }

        /// <summary>
        /// Creates the lateral TV inspection object.
        /// </summary>
        /// <returns></returns>
        public override TVInspektionType CreateLateralTVInspektion(SECTION lateral, SECINSP inspection, SECTION mainline, SECINSP mainlineInspection)
        {
            // The lateral first gets every section field from its own record, then its distance
            // and clock reference.
            var tvinspection = CreateSectionTVInspektion(lateral, inspection);
            tvinspection.Stikafstand = lateral.OBJ_Distance;
            tvinspection.StikUrref = lateral.OBJ_ClockPos.ToInteger();

            // Main-line references are filled only when both the main line and its inspection are
            // given. Unlike Ledningsnr, StikLedningsnr has no fallback to OBJ_Number.
            if (mainline != null && mainlineInspection != null)
            {
                tvinspection.StikLedningsnr = mainline.OBJ_PLRSuffix.ToInteger();
                var upNode = GetInspectionStartNode(mainline, mainlineInspection);
                tvinspection.StikStartpunktnr = upNode?.OBJ_Key.NullIfEmptyString();
                var downNode = GetInspectionEndNode(mainline, mainlineInspection);
                tvinspection.StikSlutpunktnr = downNode?.OBJ_Key.NullIfEmptyString();
            }

            return tvinspection;
        }

        /// <summary>
        /// Creates the lateral TV observation type.
        /// </summary>
        /// <returns></returns>
        public override TVObs CreateLateralTVObsType(SECTION lateral, SECINSP inspection, SECOBS observation)
        {
            // A lateral observation is mapped exactly like a section observation, using the
            // lateral as the section.
            return CreateSectionTVObsType(lateral, inspection, observation);
        }

        /// <summary>
        /// Creates the manhole Broendrapport from 2010 object.
        /// </summary>
        /// <returns></returns>
        public override Broendrapport2010Type CreateManholeBroendrapport2010(NODE node, NODINSP inspection)
        {
            // The cover part is looked up once, and the three cover fields become null when the
            // node has none.
            var cover = GetCoverPart(node);

            // Rapportnr is the node key plus a fixed suffix. RapporttypeKode is always 16 and
            // InspmetKode always 1. X, Y and cover level come from the shape's X, Y and Z values.
            // Daekseldim is the cover size converted to text.
            var broendRapport = new Broendrapport2010Type
            {
                Rapportnr = node.OBJ_Key + "-14082013",
                RapporttypeKode = 16,
                Vejnavn = node.OBJ_Street.NullIfEmptyString(),
                Adressenr = node.OBJ_StreetKey.ToInteger(),
                InspmetKode = 1,
                Broendnr = node.OBJ_Key.NullIfEmptyString(),
                XKoordinat = node.V_OBJ_Shape_WKT_X,
                YKoordinat = node.V_OBJ_Shape_WKT_Y,
                Daekselkote = node.V_OBJ_Shape_WKT_Z,
                Bundkote = node.OBJ_NodeInvert,
                NedstikBund = node.OBJ_DepthToInvert,
                TypeAfloebKode = node.OBJ_Drainage.ToInteger(),
                BeliggenhedKode = node.OBJ_Situation.ToInteger(),
                BroendformKode = node.OBJ_Shape.ToInteger(),
                Broenddim = node.OBJ_Size1.ToInteger(),
                BroendmatKode = node.OBJ_Material.ToInteger(),
                DaekselKode = cover?.NOP_Shape.ToInteger(),
                DaekselmatKode = cover?.NOP_Material.ToInteger(),
                Daekseldim = cover?.NOP_Size1.ToString().NullIfEmptyString(),
                NedstigningKode = node.OBJ_Access.ToInteger()
            };

            // Without an inspection, the report holds only node and cover data. With one, Sagsnavn
            // keeps at most 30 characters and AntalDok takes the inspection's media count.
            if (inspection != null)
            {
                broendRapport.Kundenavn = GetClient(inspection)?.P_Name1.NullIfEmptyString();
                broendRapport.Sagsnavn = GetJob(inspection)?.JOB_Key.SubstringSafe(0, 30).NullIfEmptyString();
                broendRapport.DatoUdfoert = inspection.INS_StartDate;
                broendRapport.Entreprenoer = GetContractor(inspection)?.P_Name1.NullIfEmptyString();
                broendRapport.Operatoer = GetOperator(inspection)?.OP_Key.NullIfEmptyString();
                broendRapport.Bemaerkning = inspection.INS_Memo.NullIfEmptyString();
                broendRapport.DatoRapport = inspection.INS_StartDate;
                broendRapport.Projekterende = GetEngineer(inspection)?.P_Name1.NullIfEmptyString();
                broendRapport.Vognnummer = GetTruck(inspection)?.EQ_Key.NullIfEmptyString();
                broendRapport.Aarsag = inspection.INS_Purpose.NullIfEmptyString();
                broendRapport.VejrligKode = inspection.INS_Weather.ToInteger();
                broendRapport.BrugKode = inspection.INS_Operating.ToInteger();
                broendRapport.Dokumentation = inspection.INS_PhotoMedia.NullIfEmptyString();
                broendRapport.Medienr = inspection.INS_VideoMedia.NullIfEmptyString();
                broendRapport.AntalDok = inspection.V_INS_MediaCount;
            }
            return broendRapport;
        }

        /// <summary>
        /// Creates the Broendrapport dokument.
        /// </summary>
        /// <returns></returns>
        public override BRDokument CreateBRDokument(NODE node, NODINSP inspection, NODOBSMM observationMedia)
        {
            // A document is returned only when the media resolves to a file name; otherwise the
            // result is null. The name is resolved twice, once to test it and once to assign it.
            return GetMediaFilename(observationMedia) != null ? new BRDokument { Filnavn = GetMediaFilename(observationMedia) } : null;
        }

        /// <summary>
        /// Creates the Broendrapport vurdering/observation.
        /// </summary>
        /// <returns></returns>
        public override BRVurdering CreateBRVurdering(NODE node, NODINSP inspection, NODOBS observation)
        {
            // ObsKategori takes the whole code, Klasse its third character, and Type1 and Type2
            // its fourth and fifth characters. Unlike the TV observation, a "-" is kept here.
            // Stiknr is the sort order of the node entry matched to the observation, or null when
            // none matches.
            var opCode = observation.OBS_OpCode;
            return new BRVurdering
            {
                Urreference1 = observation.OBS_ClockPos1,
                Urreference2 = observation.OBS_ClockPos2,
                Bemaerkning = observation.OBS_Memo.NullIfEmptyString(),
                ElementKode = GetElementKode(observation),
                Maaling = observation.OBS_Q1_Value.ToInteger(),
                MaalingBST = observation.OBS_Q2_Value.NullIfEmptyString(),
                ObsKategori = observation.OBS_OpCode,
                Klasse = opCode.SubstringSafe(2, 1).ToInteger(),
                Type1 = opCode?.Length > 3 ? opCode.Substring(3, 1) : null,
                Type2 = opCode?.Length > 4 ? opCode.Substring(4, 1) : null,
                Stiknr = GetNodeEntry(node, observation)?.NOE_SortOrder
            };
        }

        /// <summary>
        /// Creates the Broendrapport tilslutning/connection.
        /// </summary>
        /// <returns></returns>
        public override BRTilslutning CreateBRTilslutning(NODE node, NODENTRY nodeEntry)
        {
            // Stiknr defaults to 1 when the entry has no sort order. DimBST comes from
            // NOE_SpecialCondition and MaterialeBST from NOE_PipeCondition.
            return new BRTilslutning
            {
                Stiknr = nodeEntry.NOE_SortOrder ?? 1,
                TilslutningKode = nodeEntry.NOE_SectionType.ToInteger(),
                Urreference1 = nodeEntry.NOE_ClockPosition,
                Tvaersnit = nodeEntry.NOE_Shape.NullIfEmptyString(),
                Dim = nodeEntry.NOE_Size1.ToInteger(),
                DimBST = nodeEntry.NOE_SpecialCondition.NullIfEmptyString(),
                MaterialeKode = nodeEntry.NOE_Material.ToInteger(),
                MaterialeBST = nodeEntry.NOE_PipeCondition.NullIfEmptyString(),
                Nedstik = nodeEntry.NOE_Drop
            };
        }
    }
}
