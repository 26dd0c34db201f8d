/*
 * Builds the DANDAS 2.5.2 export objects from the database entities: sections, section inspections
 * and observations, nodes, node inspections, node entries and media. The overrides create the root
 * model and the two kinds of group. They then map each section or lateral inspection, each
 * observation, and each manhole report, document, assessment and connection into the standard's
 * types. Related records such as client, job, nodes, media and statistics come from lookup helpers
 * inherited from DanDasModelCreatingHandler. Lateral inspections and lateral observations reuse
 * the section builders and add only the lateral fields. Text values pass through
 * NullIfEmptyString, ToInteger or Round, so empty text exports as null and numeric codes become
 * nullable integers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ExportHandlers
{
    public class DanDasModel252CreatingHandler : DanDasModelCreatingHandler
    {
        /// <summary>
        /// Holds the model made by the most recent CreateDanDasModel call; each call replaces it.
        /// </summary>
        DanDasModel252 _standardModel;
        public override string DataExchangeStandard
        {
            get { return "DANDAS 2.5.2"; }
        }

        public DanDasModel252CreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #region DanDasModelCreatingHandlerBase implementation

        /// <summary>
        /// Returns an empty 2.5.2 root model with no groups set.
        /// </summary>
        public override DanDasModelCommon CreateDanDasModel()
        {
            _standardModel = new DanDasModel252();
            return _standardModel;
        }
        
        /// <summary>
        /// The TV inspection group gets the reference system and firm groups from the base helpers
        /// and an empty inspection list. Unlike the manhole group below, its coordinate and level
        /// system codes are not defaulted.
        /// </summary>
        public override TVInspektionGroupCommon CreateTVInspektionModel()
        {
            return new TVInspektionGroup252
            {
                Referencesys = CreateReferencesysType(),
                FirmaGroup = CreateFirmaGroups(),
                TVInspektion = new List<TVInspektionType>()
            };
        }

        public override Broendrapport2010GroupCommon CreateBroendrapport2020Model()
        {
            var broendrapport2010Group = new Broendrapport2010Group252
            {
                Referencesys = CreateReferencesysType(),
                FirmaGroup = CreateFirmaGroups(),
                Broendrapport2010 = new List<Broendrapport2010Type>()
            };
            // A null coordinate or level system code from CreateReferencesysType is replaced with
            // "0", so the manhole group never exports these two codes as null. A code that is
            // already set is kept.
            broendrapport2010Group.Referencesys.KoordinatsysKode = broendrapport2010Group.Referencesys.KoordinatsysKode ?? "0";
            broendrapport2010Group.Referencesys.KotesysKode = broendrapport2010Group.Referencesys.KotesysKode ?? "0";
            return broendrapport2010Group;
        }

        /// <summary>
        /// Maps one section inspection to a TVInspektionType. Inspection fields and section fields
        /// are filled directly. Start/end nodes, video and grading statistic are then looked up
        /// through the base helpers, and any of them may be null, leaving the matching fields null.
        /// </summary>
        public override TVInspektionType CreateSectionTVInspektion(SECTION section, SECINSP inspection)
        {
            // RapporttypeKode is fixed at 15. DatoRapport is the inspection start date, the same
            // as DatoUdfoert. Renset is "J" only when INS_Cleaned has a non-zero value. Medstroems
            // is "N" only when INS_InspectionDir equals 2, so null or any other value gives "J".
            // Ledningsnr prefers OBJ_PLRSuffix and falls back to OBJ_Number when that converts to
            // null. Tekstfil holds just the file name part of the export path.
            var mainlineInspection = new TVInspektionType
            {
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
                Renset = inspection.INS_Cleaned.HasValue && inspection.INS_Cleaned.Value != 0 ? "J" : "N",
                Medstroems = inspection.INS_InspectionDir == 2 ? "N" : "J",
                BrugKode = inspection.INS_State.ToInteger(),
                MaaltLaengde = section.OBJ_Length.Round(1),
                Tekstfil = Path.GetFileName(ExportConfig.ExportFileName),
                Ledningsnr = section.OBJ_PLRSuffix.ToInteger() ?? section.OBJ_Number.ToInteger(),
                Lokalitet = section.OBJ_Street.NullIfEmptyString(),
                Adressenr = section.OBJ_StreetKey.ToInteger(),
                GenerelBem = inspection.INS_Memo.NullIfEmptyString(),
            };

            // Start and end node codes come from each node's OBJ_Spare1 and their numbers from
            // OBJ_Key. With no node found, both fields stay null.
            var startNode = GetInspectionStartNode(section, inspection);
            mainlineInspection.StartpunktKode = startNode?.OBJ_Spare1.ToInteger();
            mainlineInspection.Startpunktnr = startNode?.OBJ_Key.NullIfEmptyString();

            var endNode = GetInspectionEndNode(section, inspection);
            mainlineInspection.SlutpunktKode = endNode?.OBJ_Spare1.ToInteger();
            mainlineInspection.Slutpunktnr = endNode?.OBJ_Key.NullIfEmptyString();

            // The from/to block and the single pipe object are added only when at least one end
            // node is known. Otherwise both properties keep their defaults. Upstream and
            // downstream are resolved by the base helpers from the inspection and both nodes, so
            // they can differ from start and end.
            if (startNode != null || endNode != null)
            {
                mainlineInspection.RapportFraTil = new RapportFraTilType
                {
                    FraKnudenavn = startNode?.OBJ_Key.NullIfEmptyString(),
                    ModKnudenavn = endNode?.OBJ_Key.NullIfEmptyString()
                };

                mainlineInspection.LedningObjektItems = new List<LedningObjekt>
                {
                    new LedningObjekt
                    {
                        OpstroemsKnudenavn = GetUpstreamNode(inspection, startNode, endNode)?.OBJ_Key.NullIfEmptyString(),
                        NedstroemsKnudenavn = GetDownstreamNode(inspection, startNode, endNode)?.OBJ_Key.NullIfEmptyString(),
                        DobbeltlednNr = section.OBJ_PLRSuffix.ToInteger()
                    }
                };
            }

            var video = GetVideo(inspection);
            mainlineInspection.FilmFil = GetMediaFilename(video);

            // FI is the highest grade from the inspection statistic, rounded to one decimal, or
            // null when there is no statistic.
            var statistic = GetStatistic(inspection);
            mainlineInspection.FI = statistic?.STA_HighestGrade.Round(1);

            return mainlineInspection;
        }

        /// <summary>
        /// Maps one section observation to a TVObs. The observation code is split by character
        /// position: the first two characters give the observation code, the third gives the class,
        /// and the fourth and fifth give the two type letters.
        /// </summary>
        public override TVObs CreateSectionTVObsType(SECTION section, SECINSP inspection, SECOBS observation)
        {
            string code = observation.OBS_OpCode;

            var obsType = new TVObs
            {
                MaaltStationStart = observation.OBS_Distance.Round(2),
                Maaling = observation.OBS_Char1.ToInteger(),
                MaalBSTKode = observation.OBS_Char2.NullIfEmptyString(),
                Position = GetPositionFromVideoTimeCounter(observation.OBS_TimeCtr)
            };


            // IH: Change of material, see page 25 of standard (section 8.1.6: TAGET AF Materiale og Materialebeskrivelse
            // RENOVERING (og UDSKIFTNING: IH 706/707) - Vi bruger LØBENDE registrering
            // af pågældende informationer, så længe strømningen i ledningen iagttages eller de respektive informationer ikke
            // kan ændres
            if (code == "S1") // IH:706 - Ledningen renoveres
            {
                // Only code "S1" takes material, shape and dimension from the section itself.
                // Every other code, whatever it is, takes them from the observation's change
                // fields.
                obsType.MaterialeKode = section.OBJ_Material.ToInteger();
                obsType.MatBSTKode = section.OBJ_MaterialBST.NullIfEmptyString();
                obsType.LednFormKode = section.OBJ_Shape.NullIfEmptyString();
                obsType.LednDimension = section.OBJ_Size1.ToInteger();
                obsType.DimBSTKode = section.OBJ_DimBST.NullIfEmptyString();
            }
            else // IH:707 - udskiftes med rør af nævnte dimension, form, og materiale.
            {
                obsType.MaterialeKode = observation.OBS_MaterialChange.ToInteger();
                obsType.MatBSTKode = observation.OBS_O1_Value.NullIfEmptyString();
                obsType.LednFormKode = observation.OBS_ShapeChange.NullIfEmptyString();
                obsType.LednDimension = observation.OBS_DimChange.ToInteger();
                obsType.DimBSTKode = observation.OBS_O2_Value.NullIfEmptyString();
            }


            // Codes S1, S2, S3 and VA are all exported as "VA", with the class read from
            // OBS_Q1_Value using invariant culture and set to 0 when that gives null. "BM" matches
            // neither branch, so its code and class stay unset.
            if (code == "S1" || code == "S2" || code == "S3" || code == "VA")
            {
                obsType.TVObsKode = "VA";
                obsType.TVObsKlasse = observation.OBS_Q1_Value.ToInteger(CultureInfo.InvariantCulture) ?? 0;
            }
            else if (code != "BM")
            {
                // Example: code "AB2C-" gives TVObsKode "AB" and TVObsKlasse 2.
                obsType.TVObsKode        = code.SubstringSafe(0, 2);
                obsType.TVObsKlasse      = code.SubstringSafe(2, 1).ToInteger();
            }

            // Kontinuert is OBS_CD_Code1 without its first character, converted to an integer.
            obsType.Kontinuert       = observation.OBS_CD_Code1.SubstringSafe(1).ToInteger();
            obsType.Ur1              = observation.OBS_ClockPos1;
            obsType.Ur2              = observation.OBS_ClockPos2;
            // A null code or one of three characters or fewer leaves Type1 null, because the
            // lifted comparison is false. For "AB2C-", Type1 is "C", and Type2 is "-", which the
            // next lines turn into null.
            obsType.Type1            = code?.Length > 3 ? code.Substring(3, 1) : null;
            obsType.Type1            = obsType.Type1 == "-" ? null : obsType.Type1;
            obsType.Type2            = code?.Length > 4 ? code.Substring(4, 1) : null;
            obsType.Type2            = obsType.Type2 == "-" ? null : obsType.Type2;
            obsType.TVBemaerk        = observation.OBS_Memo.NullIfEmptyString();
            // The photo number and file name both come from the one photo record found for the
            // observation, and both are null when none is found.
            var photo                = GetPhoto(observation);
            obsType.Foto             = photo?.V_OMM_Photo1Number;
            obsType.FotoFilnavn      = GetMediaFilename(photo);

            return obsType;
        }

        /// <summary>
        /// Builds the lateral with the section builder, then adds its distance and clock reference.
        /// Mainline number and mainline start/end node numbers are set only when both the mainline
        /// and its inspection are given. StikLedningsnr uses only OBJ_PLRSuffix, without the
        /// OBJ_Number fallback that Ledningsnr has.
        /// </summary>
        public override TVInspektionType CreateLateralTVInspektion(SECTION lateral, SECINSP inspection, SECTION mainline, SECINSP mainlineInspection)
        {
            var tvInspektionType = CreateSectionTVInspektion(lateral, inspection);
            tvInspektionType.Stikafstand = lateral.OBJ_Distance;
            tvInspektionType.StikUrref   = lateral.OBJ_ClockPos.ToInteger();
            if (mainline != null && mainlineInspection != null)
            {
                tvInspektionType.StikLedningsnr = mainline.OBJ_PLRSuffix.ToInteger();
                var startNode = GetInspectionStartNode(mainline, mainlineInspection);
                tvInspektionType.StikStartpunktnr = startNode?.OBJ_Key.NullIfEmptyString();
                var endNode = GetInspectionEndNode(mainline, mainlineInspection);
                tvInspektionType.StikSlutpunktnr = endNode?.OBJ_Key.NullIfEmptyString();
            }

            return tvInspektionType;
        }

        /// <summary>
        /// Lateral observations are mapped exactly like section observations.
        /// </summary>
        public override TVObs CreateLateralTVObsType(SECTION lateral, SECINSP inspection, SECOBS observation)
        {
            return CreateSectionTVObsType(lateral, inspection, observation);
        }

        /// <summary>
        /// Maps a node to a manhole report. Node and cover fields are always filled. Inspection
        /// fields are filled only when an inspection is given, so a node without one still yields a
        /// report with node data only.
        /// </summary>
        public override Broendrapport2010Type CreateManholeBroendrapport2010(NODE node, NODINSP inspection)
        {
            // The cover part may be null, and then the cover shape, material and dimension are
            // null.
            var cover       = GetCoverPart(node);

            // Rapportnr is the node key with a fixed suffix appended, RapporttypeKode is fixed at
            // 16 and InspmetKode at 1. X, Y and cover level come from the node's shape
            // coordinates, with Z as Daekselkote.
            var broendrapport2010Type = new Broendrapport2010Type
            {
                Rapportnr       = node.OBJ_Key + "-14082013",
                RapporttypeKode = 16,
                Vejnavn         = node.OBJ_Street.NullIfEmptyString(),
                Adressenr       = node.OBJ_StreetKey.ToInteger(),
                InspmetKode     = 1,
                Broendnr        = node.OBJ_Key.NullIfEmptyString(),
                XKoordinat      = node.V_OBJ_Shape_WKT_X,
                YKoordinat      = node.V_OBJ_Shape_WKT_Y,
                Daekselkote     = node.V_OBJ_Shape_WKT_Z,
                Bundkote        = node.OBJ_NodeInvert,
                NedstikBund     = node.OBJ_DepthToInvert,
                TypeAfloebKode  = node.OBJ_Drainage.ToInteger(),
                BeliggenhedKode = node.OBJ_Situation.ToInteger(),
                BroendformKode  = node.OBJ_Shape.ToInteger(),
                Broenddim       = node.OBJ_Size1.ToInteger(),
                BroendmatKode   = node.OBJ_Material.ToInteger(),
                NedstigningKode = node.OBJ_Access.ToInteger(),
                DaekselKode     = cover?.NOP_Shape.ToInteger(),
                DaekselmatKode  = cover?.NOP_Material.ToInteger(),
                Daekseldim      = cover?.NOP_Size1?.ToString()
            };

            if (inspection != null)
            {
                broendrapport2010Type.Kundenavn   = GetClient(inspection)?.P_Name1.NullIfEmptyString();
                // Sagsnavn is cut to the first 30 characters of the job key. The job is looked up
                // through the inspection here, whereas the section builder calls GetJob without
                // arguments and does not cut it.
                broendrapport2010Type.Sagsnavn    = GetJob(inspection)?.JOB_Key.SubstringSafe(0, 30).NullIfEmptyString();
                broendrapport2010Type.DatoUdfoert = inspection.INS_StartDate;
                broendrapport2010Type.Entreprenoer= GetContractor(inspection)?.P_Name1.NullIfEmptyString();
                broendrapport2010Type.Operatoer   = GetOperator(inspection)?.OP_Key.NullIfEmptyString();
                broendrapport2010Type.Bemaerkning = inspection.INS_Memo.NullIfEmptyString();
                broendrapport2010Type.DatoRapport = inspection.INS_StartDate;
                broendrapport2010Type.Projekterende = GetEngineer(inspection)?.P_Name1.NullIfEmptyString();
                broendrapport2010Type.Vognnummer  = GetTruck(inspection)?.EQ_Key.NullIfEmptyString();
                broendrapport2010Type.Aarsag      = inspection.INS_Purpose.NullIfEmptyString();
                broendrapport2010Type.VejrligKode = inspection.INS_Weather.ToInteger();
                broendrapport2010Type.BrugKode    = inspection.INS_Operating.ToInteger();
                broendrapport2010Type.Dokumentation= inspection.INS_PhotoMedia.NullIfEmptyString();
                broendrapport2010Type.Medienr     = inspection.INS_VideoMedia.NullIfEmptyString();
                broendrapport2010Type.AntalDok    = inspection.V_INS_MediaCount;
            }

            return broendrapport2010Type;
        }

        /// <summary>
        /// Returns null instead of a document with no file name when the media record yields no
        /// file name.
        /// </summary>
        public override BRDokument CreateBRDokument(NODE node, NODINSP inspection, NODOBSMM observationMedia)
        {
            var filename = GetMediaFilename(observationMedia);

            return filename != null ? new BRDokument {Filnavn = filename} : null;
        }

        /// <summary>
        /// Maps a node observation to an assessment. The third character of the code is the class,
        /// and the fourth and fifth are the types. Unlike section observations, a "-" in the type
        /// positions is kept as is. ObsKategori holds the whole code.
        /// </summary>
        public override BRVurdering CreateBRVurdering(NODE node, NODINSP inspection, NODOBS observation)
        {
            string code = observation.OBS_OpCode;
                
            // Stiknr is the sort order of the node entry that the base helper finds for the
            // observation, or null when none is found.
            return new BRVurdering
            {
                Urreference1 = observation.OBS_ClockPos1,
                Urreference2 = observation.OBS_ClockPos2,
                Bemaerkning  = observation.OBS_Memo.NullIfEmptyString(),

                ElementKode = GetElementKode(observation),
                Maaling = observation.OBS_Q1_Value.ToInteger(),
                MaalingBST = observation.OBS_Q2_Value.NullIfEmptyString(),
                ObsKategori = observation.OBS_OpCode,
                Klasse = code.SubstringSafe(2, 1).ToInteger(),
                Type1 = code?.Length > 3 ? code.Substring(3, 1) : null,
                Type2 = code?.Length > 4 ? code.Substring(4, 1) : null,
                Stiknr = GetNodeEntry(node, observation)?.NOE_SortOrder
            };
        }

        /// <summary>
        /// Maps a node entry to a connection. Stiknr defaults to 1 when the entry has no sort
        /// order. DimBST and MaterialeBST are read from NOE_SpecialCondition and NOE_PipeCondition.
        /// </summary>
        public override BRTilslutning CreateBRTilslutning(NODE node, NODENTRY nodeEntry)
        {
            var brTilslutning = new BRTilslutning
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

            return brTilslutning;
        }
        #endregion
    }
}
