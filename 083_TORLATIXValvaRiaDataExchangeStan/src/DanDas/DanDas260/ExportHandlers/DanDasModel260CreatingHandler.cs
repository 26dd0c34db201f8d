/*
 * Maps ValvaRia database entities to DANDAS 2.6 export objects. The model and group factory
 * methods create empty containers that carry a reference system and company groups. Per-record
 * methods then turn sections, laterals and manholes into TV inspection, observation and manhole
 * report objects, along with their observations, media and connections. Lateral methods reuse the
 * section methods and add the mainline link. Related records such as the client, job, nodes,
 * video, photo, statistic and cover part come from base-class lookup helpers. Most text values
 * pass through NullIfEmptyString, so empty strings become null.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ExportHandlers
{
    public class DanDasModel260CreatingHandler : DanDasModelCreatingHandler
    {

        #region Fields

        /// <summary>
        /// Set by CreateDanDasModel to the model it returns.
        /// </summary>
        private DanDasModel260 _standardModel;

        #endregion

        /// <summary>
        /// Passes the successor on to the base handler.
        /// </summary>
        public DanDasModel260CreatingHandler(Base.Infrastructure.DataExchangeHandler successor) : base(successor) { }

        #region Implementation of DanDasExportCreatingHandler

        public override string DataExchangeStandard { get { return "DANDAS 2.6"; } }

        #endregion

        #region Implementation of DanDasModelCreatingHandler

        /// <summary>
        /// Each call creates a new model and replaces whatever the field held before.
        /// </summary>
        public override DanDasModelCommon CreateDanDasModel()
        {
            _standardModel = new DanDasModel260();
            return _standardModel;
        }

        /// <summary>
        /// The TVInspektion list starts empty and gets inspection records later; each call builds a
        /// new reference system and new company groups.
        /// </summary>
        public override TVInspektionGroupCommon CreateTVInspektionModel()
        {
            return new TVInspektionGroup260()
            {
                Referencesys = CreateReferencesysType(),
                FirmaGroup = CreateFirmaGroups(),
                TVInspektion = new List<TVInspektionType>()
            };
        }

        /// <summary>
        /// Same pattern as the TV group: a fresh 2.6 manhole group with an empty Broendrapport2010
        /// list.
        /// </summary>
        public override Broendrapport2010GroupCommon CreateBroendrapport2020Model()
        {
            return new Broendrapport2010Group260()
            {
                Referencesys = CreateReferencesysType(),
                FirmaGroup = CreateFirmaGroups(),
                Broendrapport2010 = new List<Broendrapport2010Type>()
            };
        }

        #endregion

        #region Implementation of DanDasSectionCreatingHandler

        /// <summary>
        /// Builds one TV inspection record from a section and one of its inspections, then adds
        /// optional node links, the video file name and the grade.
        /// </summary>
        public override TVInspektionType CreateSectionTVInspektion(TORLATIX.ValvaRia.Data.EF.SECTION section,
            TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // Renset is "J" only when INS_Cleaned is set and non-zero, so null counts as "N".
            // Medstroems is "N" only for direction 2, and any other value, including null, gives
            // "J". Ledningsnr takes OBJ_PLRSuffix as an integer and falls back to OBJ_Number when
            // that conversion yields null. MaaltLaengde is rounded to one decimal. Tekstfil keeps
            // only the file name of the export path. Start and end node codes and keys each call
            // the node lookups again.
            var sectionTvInspekton = new TVInspektionType
            {
                #region Required fields

                #region Required fields with references into database and settings

                Rapportnr = inspection.INS_RapportNumber,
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

                #endregion

                #region Required fields without references into database or settings    
               
                Ledningsnr = section.OBJ_PLRSuffix.ToInteger() ?? section.OBJ_Number.ToInteger(), 
                StartpunktKode = GetInspectionStartNode(section, inspection)?.OBJ_Spare1.ToInteger(),
                Startpunktnr = GetInspectionStartNode(section, inspection)?.OBJ_Key.NullIfEmptyString(),
                SlutpunktKode = GetInspectionEndNode(section, inspection)?.OBJ_Spare1.ToInteger(),
                Slutpunktnr = GetInspectionEndNode(section, inspection)?.OBJ_Key.NullIfEmptyString(),
                Lokalitet = section.OBJ_Street.NullIfEmptyString(), 
                Adressenr = section.OBJ_StreetKey.ToInteger(),
                GenerelBem = inspection.INS_Memo.NullIfEmptyString()

                #endregion

                #endregion

            };

            // The nodes are fetched once more here so the same instances can feed both optional
            // link blocks below.
            var startNode = GetInspectionStartNode(section, inspection);
            var endNode = GetInspectionEndNode(section, inspection);

            // One node is enough to write the blocks; the missing side is left with a null name.
            if (startNode != null || endNode != null)
            {
                sectionTvInspekton.RapportFraTil = new RapportFraTilType
                {
                    FraKnudenavn = startNode?.OBJ_Key.NullIfEmptyString(),
                    ModKnudenavn = endNode?.OBJ_Key.NullIfEmptyString(),
                };
                sectionTvInspekton.LedningObjektItems = new List<LedningObjekt>
                {
                    new LedningObjekt
                    {
                        // Upstream and downstream are picked by base helpers from the inspection
                        // and both nodes, not copied straight from start and end.
                        OpstroemsKnudenavn = GetUpstreamNode(inspection, startNode, endNode)?.OBJ_Key.NullIfEmptyString(),
                        NedstroemsKnudenavn = GetDownstreamNode(inspection, startNode, endNode)?.OBJ_Key.NullIfEmptyString(),
                        DobbeltlednNr = section.OBJ_PLRSuffix.ToInteger()
                    }
                };
            }

            var video = GetVideo(inspection);
            // FilmFil gets the file name of the inspection's video media.
            sectionTvInspekton.FilmFil = GetMediaFilename(video);

            var statistic = GetStatistic(inspection);
            // FI is the statistic's highest grade rounded to one decimal, or null when no
            // statistic is found.
            sectionTvInspekton.FI = statistic?.STA_HighestGrade.Round(1);

            return sectionTvInspekton;
        }

        /// <summary>
        /// Builds one pipe observation. Distance is rounded to two decimals, and the position comes
        /// from the video time counter.
        /// </summary>
        public override TVObs CreateSectionTVObsType(TORLATIX.ValvaRia.Data.EF.SECTION section, TORLATIX.ValvaRia.Data.EF.SECINSP inspection,
            SECOBS observation)
        {
            string opCode = observation.OBS_OpCode;
            var sectionTvObs = new TVObs
            {
                MaaltStationStart = observation.OBS_Distance.Round(2),
                Maaling = observation.OBS_Char1.ToInteger(),
                MaalBSTKode = observation.OBS_Char2.NullIfEmptyString(),
                Position = GetPositionFromVideoTimeCounter(observation.OBS_TimeCtr)
            };


            // For S1 the material, shape and dimension come from the section itself. Every other
            // code uses the change values stored on the observation.
            if (opCode == "S1")
            {
                sectionTvObs.MaterialeKode = section.OBJ_Material.ToInteger();
                sectionTvObs.MatBSTKode = section.OBJ_MaterialBST.NullIfEmptyString();
                sectionTvObs.LednFormKode = section.OBJ_Shape.NullIfEmptyString();
                sectionTvObs.LednDimension = section.OBJ_Size1.ToInteger();
                sectionTvObs.DimBSTKode = section.OBJ_DimBST.NullIfEmptyString();
            }
            else
            {
                sectionTvObs.MaterialeKode =
                    ConversionExtensions.ToInteger(observation.OBS_MaterialChange);
                sectionTvObs.MatBSTKode =
                    ConversionExtensions.NullIfEmptyString(observation.OBS_O1_Value);
                sectionTvObs.LednFormKode =
                    ConversionExtensions.NullIfEmptyString(observation.OBS_ShapeChange);
                sectionTvObs.LednDimension =
                    ConversionExtensions.ToInteger(observation.OBS_DimChange);
                sectionTvObs.DimBSTKode =
                    TORLATIX.Core.ConversionExtensions.NullIfEmptyString(observation.OBS_O2_Value);
            }

            // S1, S2, S3 and VA are all written as code VA. The class is read from OBS_Q1_Value in
            // invariant culture, and a null result becomes 0 through GetValueOrDefault.
            if (opCode == "S1" || opCode == "S2" || opCode == "S3" || opCode == "VA")
            {
                sectionTvObs.TVObsKode = "VA";
                sectionTvObs.TVObsKlasse =
                    ConversionExtensions.ToInteger(observation.OBS_Q1_Value, CultureInfo.InvariantCulture).GetValueOrDefault();
            }
            else
            {
                // "BM" gets no code or class at all. Any other code is read with SubstringSafe,
                // so a short or missing code does not throw.
                if (opCode != "BM")
                {
                    // The first two characters give the code and the third gives the class; for
                    // example, "AB3" gives code "AB" and class ToInteger("3").
                    sectionTvObs.TVObsKode = opCode.SubstringSafe(0, 2);
                    sectionTvObs.TVObsKlasse =
                        ConversionExtensions.ToInteger(
                            opCode.SubstringSafe(2, 1));
                }
            }

            // Kontinuert is read from OBS_CD_Code1 after its first character.
            sectionTvObs.Kontinuert =
                ConversionExtensions.ToInteger(observation.OBS_CD_Code1.SubstringSafe(1));
            sectionTvObs.Ur1 = observation.OBS_ClockPos1;
            sectionTvObs.Ur2 = observation.OBS_ClockPos2;

            // Type1 and Type2 are the fourth and fifth characters of the op code when they exist,
            // and a "-" placeholder turns into null. For example, "AB3C-" gives Type1 "C" and
            // Type2 null. The ?. keeps a null op code from throwing here.
            sectionTvObs.Type1 = opCode?.Length > 3 ?
                    opCode.Substring(3, 1) :
                    null;
            sectionTvObs.Type1 = sectionTvObs.Type1 == "-" ? null : sectionTvObs.Type1;

            sectionTvObs.Type2 = opCode?.Length > 4 ?
                    opCode.Substring(4, 1) : 
                    null;
            sectionTvObs.Type2 = sectionTvObs.Type2 == "-" ? null : sectionTvObs.Type2;

            sectionTvObs.TVBemaerk = observation.OBS_Memo.NullIfEmptyString();

            // Foto and FotoFilnavn both come from the same photo record; Foto is null when no
            // photo is found.
            var photo = GetPhoto(observation);
            sectionTvObs.Foto = photo?.V_OMM_Photo1Number;
            sectionTvObs.FotoFilnavn = GetMediaFilename(photo);

            return sectionTvObs;
        }

        #endregion

        #region Implementation of DanDasLateralCreatingHandler

        /// <summary>
        /// Starts from the full section record for the lateral, then adds the lateral's distance
        /// and clock reference.
        /// </summary>
        public override TVInspektionType CreateLateralTVInspektion(TORLATIX.ValvaRia.Data.EF.SECTION lateral,
            TORLATIX.ValvaRia.Data.EF.SECINSP inspection, TORLATIX.ValvaRia.Data.EF.SECTION mainline, TORLATIX.ValvaRia.Data.EF.SECINSP mainlineInspection)
        {
            var lateralTvInspekton = CreateSectionTVInspektion(lateral, inspection);

            lateralTvInspekton.Stikafstand = lateral.OBJ_Distance;
            lateralTvInspekton.StikUrref = lateral.OBJ_ClockPos.ToInteger();

            // The mainline link is written only when both the mainline and its inspection are
            // given. Its start and end points use that mainline inspection's nodes, not the
            // lateral's.
            if (mainline != null && mainlineInspection != null)
            {
                lateralTvInspekton.StikLedningsnr = mainline.OBJ_PLRSuffix.ToInteger();
                lateralTvInspekton.StikStartpunktnr = GetInspectionStartNode(mainline, mainlineInspection)?.OBJ_Key.NullIfEmptyString();
                lateralTvInspekton.StikSlutpunktnr = GetInspectionEndNode(mainline, mainlineInspection)?.OBJ_Key.NullIfEmptyString();
            }
           
            return lateralTvInspekton;
        }

        public override TVObs CreateLateralTVObsType(TORLATIX.ValvaRia.Data.EF.SECTION lateral,
            TORLATIX.ValvaRia.Data.EF.SECINSP inspection, SECOBS observation)
        {
            // Lateral observations use the section observation mapping unchanged.
            return CreateSectionTVObsType(lateral, inspection, observation);
        }

        #endregion

        #region Implementation of DanDasManholeCreatingHandler

        /// <summary>
        /// Builds a manhole report from the node and its cover part. Inspection data is added only
        /// when an inspection is passed, so a node without one still yields a report with node and
        /// cover fields.
        /// </summary>
        public override Broendrapport2010Type CreateManholeBroendrapport2010(TORLATIX.ValvaRia.Data.EF.NODE node,
            TORLATIX.ValvaRia.Data.EF.NODINSP inspection)
        {
            var nodePart = GetCoverPart(node);

            // Rapportnr is the node key with a fixed suffix; a null key gives just the suffix. The
            // cover fields are null when no cover part is found, and Daekseldim is the cover size
            // turned into text.
            var broendrapport20210 = new Broendrapport2010Type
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
                NedstigningKode = node.OBJ_Access.ToInteger(),
                DaekselKode = nodePart?.NOP_Shape.ToInteger(),
                DaekselmatKode = nodePart?.NOP_Material.ToInteger(),
                Daekseldim = nodePart?.NOP_Size1?.ToString()?.NullIfEmptyString()
            };

            if (inspection != null)
            {
                broendrapport20210.Kundenavn = GetClient(inspection)?.P_Name1.NullIfEmptyString();
                // The job key is cut to at most 30 characters before the empty check.
                broendrapport20210.Sagsnavn = GetJob(inspection)?.JOB_Key.SubstringSafe(0, 30).NullIfEmptyString();
                broendrapport20210.DatoUdfoert = inspection.INS_StartDate;
                broendrapport20210.Entreprenoer =
                    GetContractor(inspection)?.P_Name1.NullIfEmptyString();
                broendrapport20210.Operatoer = GetOperator(inspection)?.OP_Key.NullIfEmptyString();
                broendrapport20210.Bemaerkning = inspection.INS_Memo.NullIfEmptyString();
                broendrapport20210.DatoRapport = inspection.INS_StartDate;
                broendrapport20210.Projekterende =
                    GetEngineer(inspection)?.P_Name1.NullIfEmptyString();
                broendrapport20210.Vognnummer = GetTruck(inspection)?.EQ_Key.NullIfEmptyString();
                broendrapport20210.Aarsag = inspection.INS_Purpose.NullIfEmptyString();
                broendrapport20210.VejrligKode = inspection.INS_Weather.ToInteger();
                broendrapport20210.BrugKode = inspection.INS_Operating.ToInteger();
                broendrapport20210.Dokumentation = inspection.INS_PhotoMedia.NullIfEmptyString();
                broendrapport20210.Medienr = inspection.INS_VideoMedia.NullIfEmptyString();
                broendrapport20210.AntalDok = inspection.V_INS_MediaCount;
            }

            return broendrapport20210;
        }

        /// <summary>
        /// Returns a document entry only when the media has a file name; otherwise it returns null,
        /// so this media yields no document.
        /// </summary>
        public override BRDokument CreateBRDokument(TORLATIX.ValvaRia.Data.EF.NODE node, TORLATIX.ValvaRia.Data.EF.NODINSP inspection,
            NODOBSMM observationMedia)
        {
            TORLATIX.ValvaRia.Data.EF.NODOBSMM media = observationMedia;
            if (GetMediaFilename(media) != null)
            {
                return new BRDokument
                {
                    Filnavn = GetMediaFilename(media)
                };
            }

            return null;
        }

        /// <summary>
        /// Maps one manhole observation. ObsKategori keeps the full op code, while Klasse, Type1
        /// and Type2 come from its third, fourth and fifth characters. Unlike the pipe mapping, a
        /// "-" type is kept. Stiknr is the sort order of the matching node entry, or null when
        /// there is none.
        /// </summary>
        public override BRVurdering CreateBRVurdering(TORLATIX.ValvaRia.Data.EF.NODE node, TORLATIX.ValvaRia.Data.EF.NODINSP inspection,
            NODOBS observation)
        {
            string opCode = observation.OBS_OpCode;
            return new BRVurdering
            {
                Urreference1 = observation.OBS_ClockPos1,
                Urreference2 = observation.OBS_ClockPos2,
                Bemaerkning = observation.OBS_Memo.NullIfEmptyString(),
                ElementKode = GetElementKode(observation),
                Maaling = observation.OBS_Q1_Value.ToInteger(),
                MaalingBST = observation.OBS_Q2_Value.NullIfEmptyString(),
                ObsKategori = observation.OBS_OpCode,
                Klasse = ConversionExtensions.ToInteger(opCode.SubstringSafe(2, 1)),
                Type1 = opCode?.Length > 3 ?
                    opCode.Substring(3, 1) :
                    null,
                Type2 = opCode?.Length > 4 ?
                    opCode.Substring(4, 1) :
                    null,
                Stiknr = GetNodeEntry(node, observation)?.NOE_SortOrder
            };
        }

        /// <summary>
        /// Maps one connection into the manhole; a missing sort order makes it connection number 1.
        /// </summary>
        public override BRTilslutning CreateBRTilslutning(TORLATIX.ValvaRia.Data.EF.NODE node, TORLATIX.ValvaRia.Data.EF.NODENTRY nodeEntry)
        {
            var tilslutning = new BRTilslutning
            {
                Stiknr = nodeEntry.NOE_SortOrder ?? 1,
                TilslutningKode = ConversionExtensions.ToInteger(nodeEntry.NOE_SectionType),
                Urreference1 = nodeEntry.NOE_ClockPosition,
                Tvaersnit = nodeEntry.NOE_Shape.NullIfEmptyString(),
                Dim = nodeEntry.NOE_Size1.ToInteger(),
                DimBST = nodeEntry.NOE_SpecialCondition.NullIfEmptyString(),
                MaterialeKode = nodeEntry.NOE_Material.ToInteger(),
                MaterialeBST = nodeEntry.NOE_PipeCondition.NullIfEmptyString(),
                Nedstik = nodeEntry.NOE_Drop
            };

            return tilslutning;
        }
        #endregion

    }
}
