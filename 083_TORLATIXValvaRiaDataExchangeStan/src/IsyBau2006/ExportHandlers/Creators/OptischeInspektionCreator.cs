/*
 * Turns inspection data from the export model into IsyBau 2006 export objects for optical
 * inspections of sections, laterals and nodes: the inspection header, pipe and node data, ratings,
 * per-observation condition records with photo locations, and PDF report copies. The
 * per-observation builders run once per media picture and may hold back a continuous observation's
 * second picture in a field, which the next call for the same object kind appends. Renovation
 * labels ("SAN" numbers) are counted per section or node across all calls on one instance, so the
 * order of calls changes the numbers. Report lookups are built once in the constructor, and only
 * when PDF export is configured.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    /// <summary>
    /// Builds the inspection parts of the export from the shared model and configuration that the
    /// base creator exposes (m_config, m_mediaModel); one instance keeps counters and held-back
    /// pictures between calls, so it is meant to serve a whole export run.
    /// </summary>
    internal class OptischeInspektionCreator : IsyBau2006BaseCreator
    {
        /// <summary>
        /// Model the whole export reads from; all jobs, observations, media, statistics, sections
        /// and documents are looked up here by key.
        /// </summary>
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Used here only to parse observation time counters into hours, minutes, seconds and a
        /// TimeSpan.
        /// </summary>
        private readonly ValvariaModelStandardService m_valvariaStandardService;

        /// <summary>
        /// Converts whole seconds of a time counter into frame numbers for section records, and is
        /// also the one-second step that moves a second picture off the first; node records use
        /// their stored frame instead.
        /// </summary>
        private const int FramesPerSecond = 25;

        /// <summary>
        /// Folder names joined under the export file's directory to place photos and reports, e.g.
        /// SECTIONS/FOTO or PDF.
        /// </summary>
        private const string SECTIONS = "SECTIONS";
        private const string LATERALS = "LATERALS";
        private const string NODES = "NODES";
        private const string FOTO = "FOTO";
        private const string PDF = "PDF";

        /// <summary>
        /// Per node key, every node condition record that got a renovation method, kept so they can
        /// be renumbered SAN1..n by depth each time one is added.
        /// </summary>
        private Dictionary<Guid, List<KZustandType>> _sanCounterByNode = new Dictionary<Guid, List<KZustandType>>();
        /// <summary>
        /// Per section key, the last SAN number handed out; numbers increase in call order and are
        /// never resorted.
        /// </summary>
        private Dictionary<Guid, int> _sanCounterBySection = new Dictionary<Guid, int>();

        /// <summary>
        /// Second picture of a continuous node observation, held back by one GetKZustand call and
        /// appended by the next call that has no picture of its own to hold.
        /// </summary>
        private KZustandType SecondNodeObservationPicture;
        /// <summary>
        /// Section counterpart of SecondNodeObservationPicture, filled and emptied by GetRZustand.
        /// </summary>
        private RZustandType SecondSectionObservationPicture;

        /// <summary>
        /// Report documents grouped by the node inspection key they point to; a missing key yields
        /// an empty sequence, not an error.
        /// </summary>
        private ILookup<Guid, DOCU> nodeInspReportsByInspPk;
        private ILookup<Guid, DOCU> secInspReportsByInspPk;

        /// <summary>
        /// False unless the export config is the IsyBau XML config and asks for PDF files; gates
        /// both the report lookups and the Dokumente lists.
        /// </summary>
        private readonly bool exportPdfs;

        /// <summary>
        /// Reads the model and config from the context; when PDF export is off, the two report
        /// lookups are left null.
        /// </summary>
        public OptischeInspektionCreator(DataExchangeContext context):
            base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_valvariaStandardService = new ValvariaModelStandardService(null);

            // The cast yields null for any other config type, so exportPdfs keeps its default
            // false.
            var customConfig = context.GetConfig<DataExchangeExportConfig>() as DataExchangeExportConfigIsyBauXml;
            if (customConfig != null)
            {
                exportPdfs = customConfig.ExportPdfFiles;
            }

            // Only documents of type "REP" whose table reference is the inspection table and whose
            // record reference is set are kept, so each can be keyed by the inspection it belongs
            // to.
            if (exportPdfs)
            {
                var nodeInspectionTableId = Data.Descriptor.DataDescriptor.Instance.GetTableId("NODINSP");
                var sectionInspectionTableId = Data.Descriptor.DataDescriptor.Instance.GetTableId("SECINSP");

                var sectionInspectionReports = m_model.Documents.Where(x => x.DOC_Type == "REP")
                                                           .Where(x => x.DOC_TableDir_REF == sectionInspectionTableId
                                                                   && x.DOC_Record_REF != null);

                var nodeInspectionReport = m_model.Documents.Where(x => x.DOC_Type == "REP")
                                                           .Where(x => x.DOC_TableDir_REF == nodeInspectionTableId
                                                                   && x.DOC_Record_REF != null);
                // DOC_Record_REF.Value is safe here because the filter above dropped null
                // references; several reports per inspection end up under one key.
                nodeInspReportsByInspPk = nodeInspectionReport.ToLookup(x => x.DOC_Record_REF.Value, x => x);
                secInspReportsByInspPk = sectionInspectionReports.ToLookup(x => x.DOC_Record_REF.Value, x => x);
            }
        }

        /// <summary>
        /// Fills the node inspection header field by field from the inspection and its job;
        /// optional dates, times and cleaning flags set their matching Specified flag only when a
        /// value exists.
        /// </summary>
        internal OptischeInspektionType GetOptischeInspektion(NODINSP inspection, NODE section)
        {
            var result = new OptischeInspektionType();

            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == inspection.INS_Job_FK);
            // Falls back to "000001" when the job is missing or has no contract number.
            result.Auftragskennung = job == null || string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;

            if (inspection.INS_StartDate.HasValue)
            {
                result.Inspektionsdatum = inspection.INS_StartDate.Value;
                result.InspektionsdatumSpecified = true;
            }
            result.Inspektionsverfahren = inspection.INS_Method;
            result.NameUntersucher = GetOperatorName(inspection.INS_Operator_REF);
            if (inspection.INS_StartTime.HasValue)
            {
                // 24-hour format, so 2:05:09 pm becomes "14:05:09".
                result.Uhrzeit = inspection.INS_StartTime.Value.ToString("HH:mm:ss");
                result.UhrzeitSpecified = true;
            }
            result.Wetter = inspection.INS_Weather;
            if (!string.IsNullOrEmpty(inspection.INS_Temperature))
            {
                // The parsed temperature is cast to int, which drops the fraction toward zero:
                // "12.7" gives "12" and "-3.9" gives "-3"; unparsable text leaves Temperatur
                // unset.
                var temp = inspection.INS_Temperature.ToDecimal();
                if (temp != null)
                {
                    result.Temperatur = ((int)temp.Value).ToString();
                }
            }
            if (inspection.INS_Cleaned.HasValue)
            {
                result.Reinigung = inspection.INS_Cleaned.ToString();
                result.ReinigungSpecified = true;
            }
            result.Wasserhaltung = inspection.INS_Drainage;
            result.VideoSpeichermedium = inspection.INS_VideoMedia;
            result.Videoablagereferenz = inspection.INS_VideoRef;
            result.Bemerkung = inspection.INS_Memo;

            // Each report linked to this inspection becomes one document entry; the name falls
            // back to the file name and a missing source becomes an empty string.
            if (exportPdfs)
            {
                result.Dokumente = nodeInspReportsByInspPk[inspection.INS_PK].Select(x => new DokumentenType
                {
                    Dateiname = x.DOC_FileName,
                    DocumentPk = x.DOC_PK,
                    Dokumentname = x.DOC_Key ?? x.DOC_FileName,
                    Dokumentquelle = x.DOC_Source ?? string.Empty,
                    Kommentar = x.DOC_Memo
                }).ToList();

                // An empty list is replaced by null here, so no empty document block is written
                // for the node.
                if (!result.Dokumente.Any())
                {
                    result.Dokumente = null;
                }
            }

            return result;
        }


        /// <summary>
        /// Same mapping as the node version, with two differences in the code: an empty method
        /// becomes "0", and the document list is kept even when it has no entries.
        /// </summary>
        internal OptischeInspektionType GetOptischeInspektion(SECINSP inspection, SECTION section)
        {
            var result = new OptischeInspektionType();

            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == inspection.INS_Job_FK);
            result.Auftragskennung = job == null || string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;

            if (inspection.INS_StartDate.HasValue)
            {
                result.Inspektionsdatum = inspection.INS_StartDate.Value;
                result.InspektionsdatumSpecified = true;
            }
            // Empty or null INS_Method is written as "0".
            result.Inspektionsverfahren = string.IsNullOrEmpty(inspection.INS_Method) ? "0" : inspection.INS_Method;
            result.NameUntersucher = GetOperatorName(inspection.INS_Operator_REF);
            if (inspection.INS_StartTime.HasValue)
            {
                result.Uhrzeit = inspection.INS_StartTime.Value.ToString("HH:mm:ss");
                result.UhrzeitSpecified = true;
            }
            result.Wetter = inspection.INS_Weather;
            if (!string.IsNullOrEmpty(inspection.INS_Temperature))
            {
                var temp = inspection.INS_Temperature.ToDecimal();
                if (temp != null)
                {
                    result.Temperatur = ((int)temp.Value).ToString();
                }
            }
            if (inspection.INS_Cleaned.HasValue)
            {
                result.Reinigung = inspection.INS_Cleaned.ToString();
                result.ReinigungSpecified = true;
            }
            result.Wasserhaltung = inspection.INS_Drainage;
            result.VideoSpeichermedium = inspection.INS_VideoMedia;
            result.Videoablagereferenz = inspection.INS_VideoRef;
            result.Bemerkung = inspection.INS_Memo;

            if (exportPdfs)
            {
                // Here Dokumentquelle takes DOC_Source as it is, without the empty-string fallback
                // used for nodes.
                result.Dokumente = secInspReportsByInspPk[inspection.INS_PK].Select(x => new DokumentenType
                {
                    Dateiname = x.DOC_FileName,
                    DocumentPk = x.DOC_PK,
                    Dokumentname = x.DOC_Key ?? x.DOC_FileName,
                    Dokumentquelle = x.DOC_Source,
                    Kommentar = x.DOC_Memo
                }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Copies the node inspection's vertical and horizontal reference points and video
        /// reference type; nothing else is read.
        /// </summary>
        internal KnotenType GetKnoten(NODINSP inspection, NODE node)
        {
            var result = new KnotenType()
            {
                BezugspunktVertikal = inspection.INS_AxialRef,
                BezugspunktHorizontal = inspection.INS_RadialRef,
                ArtVideoreferenz = inspection.INS_VideoType,
            };
            return result;
        }

        /// <summary>
        /// Maps section inspection fields to the pipe block, with fixed codes standing in for empty
        /// values.
        /// </summary>
        internal RohrType GetRohrleitung(SECINSP inspection, SECTION section)
        {
            var result = new RohrType();
            // Only object type "LAT" maps to "1"; every other type, including "SEC" and "MLP",
            // maps to "0".
            result.Rohrleitungstyp = section.OBJ_Type == "LAT" /*SEC, LAT, MLP*/ ? "1" : "0"; //Type.Rohrleitungstyp = 0 ist Typ SEC
            // Direction 1 gives "O", 2 gives "U", and any other value, including null, gives an
            // empty string.
            result.Inspektionsrichtung = inspection.INS_InspectionDir == 1 ? "O" : inspection.INS_InspectionDir == 2 ? "U" : string.Empty;
            result.BezugspunktLage = inspection.INS_AxialRef;
            if (inspection.INS_InspectedLength.HasValue)
            {
                result.Inspektionslaenge = inspection.INS_InspectedLength.Value;
                result.InspektionslaengeSpecified = true;
            }
            // Empty purpose defaults to "2" and empty video type to "1", but only in this block;
            // GetSingleRZustand checks the raw INS_VideoType.
            result.Inspektionsart = string.IsNullOrEmpty(inspection.INS_Purpose) ? "2" : inspection.INS_Purpose; //Optische Inspektion
            result.ArtVideoreferenz = string.IsNullOrEmpty(inspection.INS_VideoType) ? "1" : inspection.INS_VideoType; //Wegabhängig
            return result;
        }

        /// <summary>
        /// Assembles a rating block from already-resolved values and returns null when the block
        /// reports itself empty, so callers get either a filled block or nothing.
        /// </summary>
        private BewertungType GetBewertung(DateTime? valuationDate, string significantQuant, string significantOpCode, decimal? interimGradeAuto, decimal? additionalScore, decimal? finalScore, decimal? finalGrade, decimal? manualRating)
        {
            var result = new BewertungType();
            // Always writes the enum value of Isybau2006, i.e. "1".
            result.Bewertungsverfahren = Convert.ToString((int)BewertungsVerfahrenType.Isybau2006);
            if (valuationDate.HasValue)
            {
                result.Bewertungsdatum = valuationDate.Value;
                result.BewertungsdatumSpecified = true;
            }
            // Quantification arrives as text; it is written only if it converts to a decimal,
            // otherwise the field and its Specified flag stay unset.
            var significantQuantValue = significantQuant.ToDecimal();
            if (significantQuantValue != null)
            {
                result.MassgebendeQuantifizierung = significantQuantValue.Value;
                result.MassgebendeQuantifizierungSpecified = true;
            }
            result.MassgebenderSchaden = significantOpCode;
            if (interimGradeAuto != null)
            {
                result.ZahlVorlaeufig = interimGradeAuto.ToString();
            }
            result.Zusatzpunkte = additionalScore.ToNullableString();
            if (finalScore != null)
            {
                result.ZahlEndgueltig = finalScore.ToString();
            }
            if (finalGrade != null)
            {
                // "F0" rounds to a whole class number, e.g. 2.6 becomes "3".
                result.KlasseAutomatisch = finalGrade.Value.ToString("F0");
            }
            result.KlasseManuell = manualRating.ToNullableString();

            // Depends on IsEmpty of the result type, so even the fixed Bewertungsverfahren alone
            // does not force a block out unless IsEmpty says so.
            if (!result.IsEmpty)
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Combines the section inspection's statistic record with its worst-graded observation and
        /// the section's manual rating.
        /// </summary>
        internal BewertungType GetBewertung(SECINSP inspection)
        {
            // Takes the first statistic for this inspection; any further ones are ignored.
            var statistic = m_model.SectionStatistics.FirstOrDefault(t => t.STA_Inspection_FK == inspection.INS_PK);
            // Keeps observations with at least one grade and picks the one with the highest of its
            // three grades, nulls counting as 0; grades S=2, O=null, H=4 score 4. Ties keep the
            // first in model order.
            var observation =
                  m_model.SectionObservations
                  .Where(t => t.OBS_Inspection_FK == inspection.INS_PK && (t.OBS_GradeH != null || t.OBS_GradeO != null || t.OBS_GradeS != null))
                  .OrderByDescending(t => Math.Max(Math.Max(t.OBS_GradeS != null ? t.OBS_GradeS.Value : 0,
                                                    t.OBS_GradeO != null ? t.OBS_GradeO.Value : 0),
                                                    t.OBS_GradeH != null ? t.OBS_GradeH.Value : 0))
                  .FirstOrDefault();

            // Returns null only when the statistic or the graded observation is missing and there
            // is no manual rating either; with a rating, missing parts just pass null.
            if ((statistic == null || observation == null) && inspection.SECTION?.OBJ_Rating == null)
            {
                return null;
            }
            return GetBewertung(statistic?.STA_ValuationDate,
                                observation?.OBS_Q1_Value,
                                observation?.OBS_OpCode,
                                statistic?.STA_InterimGradeAuto,
                                statistic?.STA_AdditionScore,
                                statistic?.STA_FinalScoreAuto,
                                statistic?.STA_FinalGradeAuto,
                                inspection.SECTION?.OBJ_Rating);
        }

        /// <summary>
        /// Node counterpart of the section rating, reading node statistics, node observations and
        /// the node's manual rating in the same way.
        /// </summary>
        internal BewertungType GetBewertung(NODINSP inspection)
        {
            var statistic = m_model.NodeStatistics.FirstOrDefault(t => t.STA_Inspection_FK == inspection.INS_PK);
            var observation =
                  m_model.NodeObservations
                  .Where(t => t.OBS_Inspection_FK == inspection.INS_PK && (t.OBS_GradeH != null || t.OBS_GradeO != null || t.OBS_GradeS != null))
                  .OrderByDescending(t => Math.Max(Math.Max(t.OBS_GradeS != null ? t.OBS_GradeS.Value : 0,
                                                    t.OBS_GradeO != null ? t.OBS_GradeO.Value : 0),
                                                    t.OBS_GradeH != null ? t.OBS_GradeH.Value : 0))
                  .FirstOrDefault();

            // Same null rule as for sections: no block unless both statistic and graded
            // observation exist or the node has a manual rating.
            if ((statistic == null || observation == null) && inspection.NODE?.OBJ_Rating == null)
            {
                return null;
            }
            return GetBewertung(statistic?.STA_ValuationDate,
                                observation?.OBS_Q1_Value,
                                observation?.OBS_OpCode,
                                statistic?.STA_InterimGradeAuto,
                                statistic?.STA_AdditionScore,
                                statistic?.STA_FinalScoreAuto,
                                statistic?.STA_FinalGradeAuto,
                                inspection.NODE?.OBJ_Rating);
        }

        /// <summary>
        /// Produces the section condition records for one observation: one per PI1/PI2 picture, or
        /// one without media. Pictures share one generated key, and a continuous observation's
        /// second picture is held in SecondSectionObservationPicture for a later call.
        /// </summary>
        internal List<RZustandType> GetRZustand(SECINSP inspection, SECOBS observation,
            bool exportRating,
            int kodierSystem, Action<SECOBSMM, Action<string>, string, string> prepareMediaModel)
        {
            List<RZustandType> positions = new List<RZustandType>();
            bool createOnlyFirstPhotoInPositions = false;
            // Only picture media types PI1 and PI2 count, sorted so PI1 comes first.
            var listOfMedias = m_model.SectionObservationMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK &&
            (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")).OrderBy(o => o.OMM_Type)
                .ToList();
            // For "BCEXP" and codes starting "BDC" the order is reversed below when there are two
            // or more pictures, so PI2 is built first.
            bool hideFirstPictureAndKeepOnlySecondInSwi = observation.OBS_OpCode == "BCEXP"
                || observation.OBS_OpCode.StartsWith("BDC");
            if (listOfMedias.Any())
            {
                if (hideFirstPictureAndKeepOnlySecondInSwi && listOfMedias.Count > 1)
                {
                    listOfMedias = listOfMedias.OrderByDescending(t => t.OMM_Type).ToList();
                }
                // One key shared by every record built from this observation, so the picture
                // records can be matched to each other.
                Guid rZustandGuid = Guid.NewGuid();
                for (int i = 0; i < listOfMedias.Count; i++)
                {
                    var singleMedia = listOfMedias[i];
                    // True only for the PI2 picture when exactly two pictures exist; with a single
                    // PI2 picture this stays false and it is built as a normal record.
                    bool lastObservation = listOfMedias.Count == 2 && singleMedia.OMM_Type == "PI2";
                    var rZustand = GetSingleRZustand(inspection, observation, exportRating, kodierSystem, prepareMediaModel, rZustandGuid, singleMedia, lastObservation, hideFirstPictureAndKeepOnlySecondInSwi);
                    // For a continuous observation (code starting "BDCYY" or "DCA") the PI2 record
                    // is not returned now but stored, and this call must not flush it, hence the
                    // flag.
                    if (lastObservation && CheckIfContinuousObservation(observation))
                    {
                        SecondSectionObservationPicture = rZustand;
                        createOnlyFirstPhotoInPositions = true;
                    }
                    else
                    {
                        positions.Add(rZustand);
                    }
                }
            }
            else
            {
                positions.Add(GetSingleRZustand(inspection, observation, exportRating, kodierSystem, prepareMediaModel, null, null));
            }

            // Flushes a picture held back by an earlier call into this call's result; because the
            // field lives on the instance, the record appears after the records of the next
            // observation processed.
            if (SecondSectionObservationPicture != null && !createOnlyFirstPhotoInPositions)
            {
                positions.Add(SecondSectionObservationPicture);
                SecondSectionObservationPicture = null;
            }

            return positions;
        }

        /// <summary>
        /// Returns O3 unchanged when it parses as an integer, otherwise null; "07" stays "07", "7a"
        /// gives null.
        /// </summary>
        private string MapQZustandSanierung(SECOBS obs)
        {
            if (string.IsNullOrEmpty(obs.OBS_O3_Value))
            {
                return null;
            }

            if (!int.TryParse(obs.OBS_O3_Value, out int parsedQZustandSanierung))
            {
                return null;
            }

            return obs.OBS_O3_Value;
        }

        /// <summary>
        /// Node version of the same check, which also returns null for any code starting "DCG".
        /// </summary>
        private string MapQZustandSanierung(NODOBS obs)
        {
            if (string.IsNullOrEmpty(obs.OBS_O3_Value))
            {
                return null;
            }

            if ((obs.OBS_OpCode?.StartsWith("DCG") ?? false) || (!int.TryParse(obs.OBS_O3_Value, out int parsedQZustandSanierung)))
            {
                return null;
            }

            return obs.OBS_O3_Value;
        }


        /// <summary>
        /// Builds one section condition record. secondObservationPicture marks the held-back PI2
        /// picture, which gets code "BDA", no classification and a shifted frame; otherwise the
        /// code, characterisations, quantities and stretch data come from the observation code and
        /// values.
        /// </summary>
        private RZustandType GetSingleRZustand(SECINSP inspection, SECOBS observation,
            bool exportRating, int kodierSystem, Action<SECOBSMM, Action<string>, string, string> prepareMediaModel, Guid? rZustandGuid,
            SECOBSMM singleMedia, bool secondObservationPicture = false, bool lastObservation = false)
        {
            var rzustand = new RZustandType();
            if (rZustandGuid.HasValue)
            {
                rzustand.ObservationPk = rZustandGuid.Value;
            }
            if (observation.OBS_Distance.HasValue)
            {
                rzustand.Station = observation.OBS_Distance.Value;
            }
            // The classification block is built only for a first picture, and only when ratings
            // are exported.
            if (exportRating && !secondObservationPicture)
            {
                rzustand.Klassifizierung = GetKlassifizierung(observation);
            }
            // Video type "1" writes a timecode and leaves the frame unflagged; any other value,
            // including empty, goes the frame route.
            if (inspection.INS_VideoType == "1")
            {
                rzustand.FrameSpecified = false;
                if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr))
                {
                    var timeCtr = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
                    // Hours, minutes, seconds and the Miliseconds part, each padded to at least
                    // two digits, e.g. 1, 2, 3, 4 give "01020304".
                    rzustand.Timecode = string.Format("{0:D2}{1:D2}{2:D2}{3:D2}", timeCtr.Hours, timeCtr.Minutes, timeCtr.Seconds, timeCtr.Miliseconds);
                    if (rzustand.Timecode == string.Empty)
                    {
                        rzustand.Timecode = observation.OBS_TimeCtr;
                    }
                }
            }
            else
            {
                rzustand.FrameSpecified = true;
                if (!string.IsNullOrEmpty(observation.OBS_TimeCtr))
                {
                    var timeCtr = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
                    // Whole seconds only: a counter of 12.7 s gives 12 × 25 = 300.
                    rzustand.Frame = ((int)timeCtr.TimeSpan.TotalSeconds) * FramesPerSecond;
                    // A second picture is moved one second off the first: 300 becomes 275 when
                    // lastObservation is set and 325 otherwise.
                    if (secondObservationPicture)
                    {
                        if (lastObservation)
                        {
                            rzustand.Frame = rzustand.Frame - FramesPerSecond;
                        }
                        else
                        {
                            rzustand.Frame = rzustand.Frame + FramesPerSecond;
                        }
                    }
                }
                else
                {
                    // Without a counter, a second picture gets frame 25 unless lastObservation is
                    // set; every other case gets 0.
                    rzustand.Frame = secondObservationPicture ? (lastObservation ? 0 : 1) * FramesPerSecond : 0;
                }
            }
            // The held-back second picture only carries code "BDA" plus station, clock positions
            // and photo; all code-based detail below is skipped for it.
            if (secondObservationPicture)
            {
                rzustand.InspektionsKode = "BDA";
            }
            else
            {
                // Coding systems 4, 5 and 6 write the full code; all others write only its first
                // three characters.
                if (kodierSystem == 4 || kodierSystem == 5 || kodierSystem == 6)
                {
                    rzustand.InspektionsKode = observation.OBS_OpCode;
                }
                else
                {
                    rzustand.InspektionsKode = observation.OBS_OpCode.SubstringSafe(0, 3);
                }
                string op3 = observation.OBS_OpCode.SubstringSafe(0, 3);
                rzustand.BezeichnungSanierung = observation.OBS_Demand;
                // Characterisation, joint, BAK/BAL and Q fields are filled only for coding systems
                // below 4 and for 9 and 10.
                if (kodierSystem < 4 || kodierSystem == 9 || kodierSystem == 10)
                {
                    string dist3 = observation.OBS_OpCode.SubstringSafe(3, 1);

                    // The fourth character is characterisation 1, except that "X" or an
                    // "AED"/"AEC" prefix takes the whole rest: "BCEXP" gives "XP", "BABAC" gives
                    // "A".
                    if (!string.IsNullOrEmpty(dist3))
                    {
                        if ((dist3 == "X") || op3 == "AED" || op3 == "AEC")
                        {
                            rzustand.Charakterisierung1 = observation.OBS_OpCode.SubstringSafe(3);
                        }
                        else
                        {
                            rzustand.Charakterisierung1 = dist3;
                        }
                    }

                    // dist1 is characters 4–5 and dist2 character 5, so "BABAC" gives
                    // Charakterisierung2 "C"; "XP" and the AED/AEC codes get none because the rest
                    // already went into characterisation 1.
                    string dist1 = observation.OBS_OpCode.SubstringSafe(3, 2);
                    string dist2 = observation.OBS_OpCode.SubstringSafe(4, 1);

                    if (!string.IsNullOrEmpty(dist2) && op3 != "AED" && op3 != "AEC" && dist1 != "XP")
                    {
                        // Under coding system 2, a code containing "BDCZ" gets no second
                        // characterisation.
                        if (!(observation.OBS_OpCode.Contains("BDCZ") && kodierSystem == 2))
                        {
                            rzustand.Charakterisierung2 = dist2;
                        }
                    }

                    if (observation.OBS_AtJoint != null)
                    {
                        rzustand.Verbindung = observation.OBS_AtJoint == true ? "1" : "0";
                        rzustand.VerbindungSpecified = true;
                    }

                    // BAK and BAL codes copy O1 into their own renovation field, with an empty
                    // string when O1 is null.
                    if (observation.OBS_OpCode.StartWithSafe("BAK"))
                    {
                        rzustand.BAKZustandSanierung = observation.OBS_O1_Value ?? string.Empty;
                    }
                    if (observation.OBS_OpCode.StartWithSafe("BAL"))
                    {
                        rzustand.BALZustandSanierung = observation.OBS_O1_Value ?? string.Empty;
                    }
                    rzustand.QZustandSanierung = MapQZustandSanierung(observation);
                }

                // For "BCBZ" codes under those coding systems, O1 becomes the method and the label
                // is blanked, though the O1 step at the end may set both again.
                if (observation.OBS_OpCode.StartWithSafe("BCBZ"))
                {
                    if (kodierSystem < 4 || kodierSystem == 9 || kodierSystem == 10)
                    {
                        rzustand.RVerfahrenSanierung = observation.OBS_O1_Value ?? string.Empty;
                        rzustand.BezeichnungSanierung = string.Empty;
                    }
                }

                // Parsed with the invariant culture, so "12.5" is numeric 12.5; text that does not
                // parse, even null, is written as text instead.
                var quant1 = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                if (quant1 != null)
                {
                    rzustand.Quantifizierung1Numerisch = quant1.Value;
                    rzustand.Quantifizierung1NumerischSpecified = true;
                }
                else
                {
                    rzustand.Quantifizierung1Text = observation.OBS_Q1_Value;
                }

                // Codes starting "BCA" get no second quantification; a blank Q2 is left out
                // entirely.
                if (op3 != "BCA")
                {
                    var quant2 = observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture);
                    if (quant2 != null)
                    {
                        rzustand.Quantifizierung2Numerisch = quant2.Value;
                        rzustand.Quantifizierung2NumerischSpecified = true;
                    }
                    else if (!string.IsNullOrWhiteSpace(observation.OBS_Q2_Value))
                    {
                        rzustand.Quantifizierung2Text = observation.OBS_Q2_Value;
                    }
                }

                // First character is the stretch damage marker; characters 2–3 become the running
                // number if they convert to an integer, so "A01" gives "A" and "1".
                if (!string.IsNullOrEmpty(observation.OBS_CD_Code1))
                {

                    rzustand.Streckenschaden = observation.OBS_CD_Code1.SubstringSafe(0, 1);
                    var lfdNo = observation.OBS_CD_Code1.SubstringSafe(1, 2).ToInteger();
                    if (lfdNo != null)
                    {
                        rzustand.StreckenschadenLfdNr = lfdNo.ToString();
                    }
                }
                if (!string.IsNullOrEmpty(observation.OBS_Memo))
                {
                    rzustand.Kommentar = observation.OBS_Memo;
                }

                // "BCDZ" takes the abort reason from the inspection, while "BDCZ" takes characters
                // 5–6 of the code itself.
                if (observation.OBS_OpCode.StartWithSafe("BCDZ"))
                {
                    rzustand.GrundAbbruch = inspection.INS_AbortReason;
                }
                else if (observation.OBS_OpCode.StartWithSafe("BDCZ"))
                {
                    rzustand.GrundAbbruch = observation.OBS_OpCode.SubstringSafe(4, 2);
                }
            }
            // Clock positions are written as two digits, so 3 becomes "03".
            if (observation.OBS_ClockPos1.HasValue)
            {
                rzustand.PositionVon = observation.OBS_ClockPos1.Value.ToString("D2");
            }
            if (observation.OBS_ClockPos2.HasValue)
            {
                rzustand.PositionBis = observation.OBS_ClockPos2.Value.ToString("D2");
            }
            // A photo is attached only if a target folder is found for the current export limit;
            // the callback gets the media, a setter for Fotodatei, the folder and null, and
            // decides the final file name.
            if (singleMedia != null)
            {
                string fileLocation = SetMediaFileLocation(inspection);
                if (!string.IsNullOrEmpty(fileLocation))
                {
                    prepareMediaModel(singleMedia, x => rzustand.Fotodatei = x, fileLocation, null);
                    if (!string.IsNullOrEmpty(inspection.INS_PhotoMedia))
                    {
                        rzustand.FotoSpeichermedium = inspection.INS_PhotoMedia;
                    }
                    rzustand.Fotonummer = singleMedia.OMM_FileType;
                }
            }
            // Runs last, so a non-blank O1 overrides any method or label set above and draws the
            // next SAN number for this section.
            if (!string.IsNullOrWhiteSpace(observation.OBS_O1_Value))
            {
                rzustand.RVerfahrenSanierung = observation.OBS_O1_Value;
                rzustand.BezeichnungSanierung = GetRZustandBezeichnungSanierung(inspection);
            }
            return rzustand;
        }

        /// <summary>
        /// Picks the photo folder for a section record from the export limit: "SEC" objects go
        /// under SECTIONS, all other types under LATERALS, and None puts photos directly in FOTO.
        /// </summary>
        private string SetMediaFileLocation(SECINSP inspection)
        {
            string fileLocation = string.Empty;
            // A limit that excludes this object kind, or that is not listed, returns an empty
            // string, and the caller then attaches no photo.
            bool isSection = inspection.SECTION.OBJ_Type == "SEC";
            switch (m_config.ConfigInfo.LimitExportedData)
            {
                case LimitExportedData.Sections:
                case LimitExportedData.SectionsAndNodes:
                    if (isSection)
                        fileLocation = PrepareFileName(SECTIONS, FOTO);
                    break;
                case LimitExportedData.Laterals:
                case LimitExportedData.LateralsAndNodes:
                    if (!isSection)
                        fileLocation = PrepareFileName(LATERALS, FOTO);
                    break;
                case LimitExportedData.SectionsAndLaterals:
                case LimitExportedData.SectionsLateralsAndNodes:
                    fileLocation = PrepareFileName(isSection ? SECTIONS : LATERALS, FOTO);
                    break;
                case LimitExportedData.None:
                    fileLocation = PrepareFileName(FOTO);
                    break;
                default:
                    break;
            }
            return fileLocation;
        }

        /// <summary>
        /// Joins the export file's directory with one folder, e.g. export file in D gives D/FOTO.
        /// </summary>
        private string PrepareFileName(string fotos)
        {
            return Path.Combine(
                                Path.GetDirectoryName(m_config.ExportFileName),
                                fotos);
        }

        /// <summary>
        /// Joins the export file's directory with two folders, e.g. D/SECTIONS/FOTO.
        /// </summary>
        private string PrepareFileName(string secs, string fotos)
        {
            return Path.Combine(
                                Path.GetDirectoryName(m_config.ExportFileName),
                                secs,
                                fotos);
        }

        /// <summary>
        /// Produces the node condition records for one observation in the same picture-by-picture
        /// way as GetRZustand, holding a continuous observation's PI2 record in
        /// SecondNodeObservationPicture; it first works out the vertical position the records
        /// carry.
        /// </summary>
        internal List<KZustandType> GetKZustand(NODINSP inspection, NODOBS observation,
            bool exportRating,
            int kodierSystem, Action<NODOBSMM, Action<string>, string, string> prepareMediaModel)
        {
            // An observation without a code yields no records and leaves any held-back picture
            // untouched.
            if (string.IsNullOrEmpty(observation.OBS_OpCode))
            {
                return new List<KZustandType>();
            }

            List<KZustandType> positions = new List<KZustandType>();
            bool createOnlyFirstPhotoInPositions = false;
            var listOfMedias = m_model.NodeObservationMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK &&
            (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")).OrderBy(o => o.OMM_Type).ToList();
            // Only codes starting "DDC" reverse the picture order for nodes.
            bool hideFirstPictureAndKeepOnlySecondInSwi = observation.OBS_OpCode.StartsWith("DDC");
            var topDownDistance = observation.OBS_Depth;
            // For direction 2 without distance reversal, the depth is taken from the node floor:
            // DepthToInvert 3.50 minus OBS_Depth 1.20 gives 2.30.
            if (inspection.INS_InspectionDir == 2 && !m_config.ReverseNodeDistances)
            {
                var floorLevel = inspection.NODE?.OBJ_DepthToInvert;
                var invertLevel = observation.OBS_Depth;
                // If either value is missing, the result is null and OBS_DepthToGo is used
                // instead.
                var invertDepth = (floorLevel != null && invertLevel != null) ? floorLevel - invertLevel : null;
                topDownDistance = invertDepth ?? observation.OBS_DepthToGo;
            }
            if (listOfMedias.Any())
            {
                if (hideFirstPictureAndKeepOnlySecondInSwi && listOfMedias.Count > 1)
                {
                    listOfMedias = listOfMedias.OrderByDescending(t => t.OMM_Type).ToList();
                }
                Guid rZustandGuid = Guid.NewGuid();
                for (int i = 0; i < listOfMedias.Count; i++)
                {
                    var singleMedia = listOfMedias[i];
                    // Same rule as for sections: only the PI2 picture of exactly two counts as the
                    // second picture.
                    bool lastObservation = listOfMedias.Count == 2 && singleMedia.OMM_Type == "PI2";
                    var kZustand = GetSingleKZustand(inspection, observation, exportRating, kodierSystem,
                        prepareMediaModel, topDownDistance, rZustandGuid, singleMedia, lastObservation, hideFirstPictureAndKeepOnlySecondInSwi);
                    if (lastObservation && CheckIfContinuousObservation(observation))
                    {
                        SecondNodeObservationPicture = kZustand;
                        createOnlyFirstPhotoInPositions = true;
                    }
                    else
                    {
                        positions.Add(kZustand);
                    }
                }
            }
            else
            {
                positions.Add(GetSingleKZustand(inspection, observation, exportRating, kodierSystem,
                    prepareMediaModel, topDownDistance, null, null));
            }

            // Flushes a node picture held back by an earlier call, after this call's own records.
            if (SecondNodeObservationPicture != null && !createOnlyFirstPhotoInPositions)
            {
                positions.Add(SecondNodeObservationPicture);
                SecondNodeObservationPicture = null;
            }

            return positions;
        }

        /// <summary>
        /// A code starting "BDCYY" or "DCA" marks an observation whose second picture is carried
        /// over to the next call.
        /// </summary>
        private bool CheckIfContinuousObservation(IObservation observation)
        {
            return new string[]
            {
                "BDCYY",
                "DCA"
            }.Any(op => observation.OBS_OpCode.StartsWith(op));
        }

        /// <summary>
        /// Builds one node condition record; the second picture of a pair gets code "DDA" and a
        /// summary comment, while a normal record gets code-derived detail, quantities and
        /// renovation data. Position, frame, clock positions and photo apply to both.
        /// </summary>
        private KZustandType GetSingleKZustand(NODINSP inspection, NODOBS observation,
            bool exportRating,
            int kodierSystem, Action<NODOBSMM, Action<string>, string, string> prepareMediaModel,
            decimal? topDownDistance, Guid? rZustandGuid, NODOBSMM singleMedia,
            bool secondObservationPicture = false, bool lastObservation = false)
        {
            var kzustand = new KZustandType();
            // Classification is left out for second pictures and when ratings are not exported.
            if (exportRating && !secondObservationPicture)
            {
                kzustand.Klassifizierung = GetKlassifizierung(observation);
            }
            if (topDownDistance != null)
            {
                kzustand.VertikaleLage = topDownDistance.Value;
                kzustand.VertikaleLageSpecified = true;
            }
            // Unlike sections, nodes write the timecode whenever a counter exists, independent of
            // the video type.
            if (!string.IsNullOrEmpty(observation.OBS_TimeCtr))
            {
                var timeCtr = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
                kzustand.Timecode = string.Format("{0:D2}{1:D2}{2:D2}{3:D2}", timeCtr.Hours, timeCtr.Minutes, timeCtr.Seconds, timeCtr.Miliseconds);
                if (kzustand.Timecode == string.Empty)
                {
                    kzustand.Timecode = observation.OBS_TimeCtr;
                }
            }
            // A second picture's frame is one frame off the stored one, −1 when lastObservation is
            // set and +1 otherwise, and FrameSpecified stays false for it.
            if (observation.OBS_TimeFrame != null)
            {
                if (secondObservationPicture)
                {
                    if (lastObservation)
                    {
                        kzustand.Frame = observation.OBS_TimeFrame.Value - 1;
                    }
                    else
                    {
                        kzustand.Frame = observation.OBS_TimeFrame.Value + 1;
                    }
                }
                else
                {
                    kzustand.Frame = observation.OBS_TimeFrame.Value;
                    kzustand.FrameSpecified = true;
                }

            }
            // Falls back to the video counter only when there is no timecode and no flagged frame,
            // which includes second pictures without a time counter.
            if (kzustand.Timecode == null && !kzustand.FrameSpecified)
            {
                if (observation.OBS_VideoCtr != null)
                {
                    kzustand.Videozaehler = observation.OBS_VideoCtr.Value;
                    kzustand.VideozaehlerSpecified = true;
                }
            }
            if (secondObservationPicture)
            {
                kzustand.InspektionsKode = "DDA";
                // Joins depth with two decimals, code and observation text, e.g. "2.30, <code>,
                // <text>"; an unset depth prints as "0.00".
                kzustand.Kommentar = string.Join(", ", string.Format("{0:0.00}", kzustand.VertikaleLage), observation.OBS_OpCode, observation.OBS_Observation);
            }
            else
            {
                if (kodierSystem == 4 || kodierSystem == 5 || kodierSystem == 6)
                {
                    kzustand.InspektionsKode = observation.OBS_OpCode;
                }
                else
                {
                    kzustand.InspektionsKode = observation.OBS_OpCode.SubstringSafe(0, 3);
                }
                // For coding systems below 4 and 9 and 10, the fourth character drives
                // characterisation 1; "DDB" codes instead use it as the stretch damage marker with
                // running number "1".
                string op3 = observation.OBS_OpCode.SubstringSafe(0, 3);
                if (kodierSystem < 4 || kodierSystem == 9 || kodierSystem == 10)
                {
                    string dist3 = observation.OBS_OpCode.SubstringSafe(3, 1);
                    if (!string.IsNullOrEmpty(dist3))
                    {
                        if ((dist3 == "X") || op3 == "AED" || op3 == "AEC")
                        {
                            kzustand.Charakterisierung1 = observation.OBS_OpCode.SubstringSafe(3);
                        }
                        else if (op3 == "DDB")
                        {
                            kzustand.Streckenschaden = dist3;
                            kzustand.StreckenschadenLfdNr = "1";
                        }
                        else
                        {
                            kzustand.Charakterisierung1 = dist3;
                        }

                        string dist1 = observation.OBS_OpCode.SubstringSafe(3, 2);
                        string dist2 = observation.OBS_OpCode.SubstringSafe(4, 1);

                        if (!string.IsNullOrEmpty(dist2) && op3 != "AED" && op3 != "AEC" && dist1 != "XP")
                        {
                            kzustand.Charakterisierung2 = dist2;
                        }
                    }

                    // "DDB" codes get no joint value, and unlike sections no Specified flag is set
                    // here.
                    if (observation.OBS_AtJoint != null && op3 != "DDB")
                    {
                        kzustand.Verbindung = observation.OBS_AtJoint == true ? "1" : "0";
                    }
                }

                if (kodierSystem < 4 || kodierSystem == 9 || kodierSystem == 10)
                {
                    // DAK and DAL take the fifth character of the code, or "Z" when the code is
                    // shorter.
                    if (observation.OBS_OpCode.StartWithSafe("DAK"))
                    {
                        string dak = observation.OBS_OpCode.SubstringSafe(4, 1);
                        kzustand.DAKZustandSanierung = string.IsNullOrEmpty(dak) ? "Z" : dak;
                    }

                    if (observation.OBS_OpCode.StartWithSafe("DAL"))
                    {
                        string dal = observation.OBS_OpCode.SubstringSafe(4, 1);
                        kzustand.DALZustandSanierung = string.IsNullOrEmpty(dal) ? "Z" : dal;
                    }
                    kzustand.QZustandSanierung = MapQZustandSanierung(observation);
                }

                // Quantities are parsed with the ToDecimal overload without an explicit culture;
                // unlike sections, unparsable text is not kept as text.
                var quant1 = observation.OBS_Q1_Value.ToDecimal();
                if (quant1 != null)
                {
                    kzustand.Quantifizierung1Numerisch = quant1.Value;
                    kzustand.Quantifizierung1NumerischSpecified = true;
                }
                var quant2 = observation.OBS_Q2_Value.ToDecimal();
                if (quant2 != null)
                {
                    kzustand.Quantifizierung2Numerisch = quant2.Value;
                    kzustand.Quantifizierung2NumerischSpecified = true;
                }
                // Runs after the "DDB" branch, so a stretch code in CD_Code1 overrides the marker
                // and number set there.
                if (!string.IsNullOrEmpty(observation.OBS_CD_Code1))
                {
                    kzustand.Streckenschaden = observation.OBS_CD_Code1.SubstringSafe(0, 1);
                    var lfdNo = observation.OBS_CD_Code1.SubstringSafe(1, 2).ToInteger();
                    if (lfdNo != null)
                    {
                        kzustand.StreckenschadenLfdNr = lfdNo.ToString();
                    }
                }
                // Codes starting "SK" label the renovation with O1, all others with the demand
                // text; a non-blank O1 later replaces this with a SAN number.
                kzustand.BezeichnungSanierung = observation.OBS_OpCode.StartWithSafe("SK")
                    ? observation.OBS_O1_Value
                    : observation.OBS_Demand;

                kzustand.Kommentar = observation.OBS_Memo;
            }
            // Part type wins; O3 is used only when part type is empty.
            kzustand.Schachtbereich = !string.IsNullOrEmpty(observation.OBS_PartType)
                ? observation.OBS_PartType
                : observation.OBS_O3_Value;
            if (observation.OBS_ClockPos1.HasValue)
            {
                kzustand.PositionVon = observation.OBS_ClockPos1.Value.ToString("D2");
            }
            if (observation.OBS_ClockPos2.HasValue)
            {
                kzustand.PositionBis = observation.OBS_ClockPos2.Value.ToString("D2");
            }

            // Node photos are attached only under export limits that include nodes.
            var limit = m_config.ConfigInfo.LimitExportedData;
            if (limit == LimitExportedData.None || limit == LimitExportedData.Nodes
                || limit == LimitExportedData.SectionsAndNodes || limit == LimitExportedData.LateralsAndNodes
                || limit == LimitExportedData.SectionsLateralsAndNodes)
            {
                if (singleMedia != null)
                {
                    string fileLocation = SetNodeMediaFileLocation(inspection, singleMedia);
                    if (!string.IsNullOrEmpty(fileLocation))
                    {
                        // The stored file name is set first so the record has a name even if the
                        // callback below does not replace it.
                        kzustand.Fotodatei = singleMedia.OMM_FileName;

                        if (!string.IsNullOrEmpty(inspection.INS_PhotoMedia))
                        {
                            kzustand.FotoSpeichermedium = inspection.INS_PhotoMedia;
                        }
                        kzustand.Fotonummer = singleMedia.OMM_FileType;
                        prepareMediaModel(singleMedia, x => kzustand.Fotodatei = x, fileLocation, null);
                    }
                }
            }
            // A non-blank O1 makes the record a renovation entry and renumbers every such record
            // of this node by depth.
            if (!string.IsNullOrWhiteSpace(observation.OBS_O1_Value))
            {
                kzustand.KVerfahrenSanierung = observation.OBS_O1_Value;
                RecountKZustandTypeBezeichnungSanierung(inspection, kzustand);
            }

            return kzustand;
        }

        /// <summary>
        /// Returns NODES/FOTO, or FOTO alone under limit None, for "NOD" objects with PI1/PI2
        /// media; anything else gets an empty string and no photo.
        /// </summary>
        private string SetNodeMediaFileLocation(NODINSP inspection, NODOBSMM media)
        {
            string fileLocation = string.Empty;
            bool isNodes = inspection.NODE.OBJ_Type == "NOD";
            bool isPhotoOrVideo = media.OMM_Type == "PI1" || media.OMM_Type == "PI2";
            switch (m_config.ConfigInfo.LimitExportedData)
            {
                case LimitExportedData.None:
                    if (isNodes && isPhotoOrVideo)
                        fileLocation = PrepareFileName(FOTO);
                    break;
                case LimitExportedData.Nodes:
                case LimitExportedData.SectionsAndNodes:
                case LimitExportedData.LateralsAndNodes:
                case LimitExportedData.SectionsLateralsAndNodes:
                    if (isNodes && isPhotoOrVideo)
                        fileLocation = PrepareFileName(NODES, FOTO);
                    break;
                default:
                    break;
            }
            return fileLocation;
        }

        /// <summary>
        /// Builds the section base data: both end nodes, profile, material, lining and the
        /// tributary connection.
        /// </summary>
        internal RGrunddatenType GetRGrunddaten(SECINSP inspection, SECTION section)
        {
            var result = new RGrunddatenType();

            var node1 = GetNode(section.OBJ_FromNode_REF);
            if (node1 != null)
            {
                result.KnotenZulauf = GetObjectName(node1);
                result.KnotenZulaufTyp = GetNodeType(node1);
                // The group name of each node is written only for Austrian projects, with an empty
                // string for a missing group.
                if (m_config.IsAustrianProject)
                {
                    result.KnotenZulaufStrang = node1.OBJ_Group ?? string.Empty;
                }
            }
            var node2 = GetNode(section.OBJ_ToNode_REF);
            if (node2 != null)
            {
                result.KnotenAblauf = GetObjectName(node2);
                result.KnotenAblaufTyp = GetNodeType(node2);
                if (m_config.IsAustrianProject)
                {
                    result.KnotenAblaufStrang = node2.OBJ_Group ?? string.Empty;
                }
            }
            if (inspection.INS_ShapeOrigin.HasValue)
            {
                result.HerkunftProfilmasse = inspection.INS_ShapeOrigin.ToString();
            }
            if (inspection.INS_MaterialOrigin.HasValue)
            {
                result.HerkunftMaterial = inspection.INS_MaterialOrigin.ToString();
            }
            if (section.OBJ_Size1.HasValue)
            {
                // "F0" writes sizes as whole numbers, e.g. 299.6 becomes "300".
                result.Profilhoehe = section.OBJ_Size1.ToNullableString("F0");
            }
            if (section.OBJ_Size2.HasValue)
            {
                result.Profilbreite = section.OBJ_Size2.ToNullableString("F0");
            }

            result.Material = section.OBJ_Material;
            result.Profilart = section.OBJ_Shape;

            if (!string.IsNullOrEmpty(section.OBJ_Protection))
            {
                result.Innenschutz = section.OBJ_Protection;
            }
            if (section.OBJ_PipeLength.HasValue)
            {
                result.Regeleinzelrohrlaenge = section.OBJ_PipeLength.Value;
                result.RegeleinzelrohrlaengeSpecified = true;
            }
            result.ArtAuskleidung = section.OBJ_Lining;
            result.ArtAuskleidungSpecified = !string.IsNullOrEmpty(section.OBJ_Lining);
            result.Kanalart = section.OBJ_Drainage;

            // Connection data is skipped only when the export is limited to laterals alone.
            if (m_config.ConfigInfo.LimitExportedData != LimitExportedData.Laterals)
            {
                result.Anschlussdaten = GetAnschlussdaten(section);
            }

            return result;
        }

        /// <summary>
        /// Only protection and protection material are taken from the node; the block is dropped
        /// when both leave it empty.
        /// </summary>
        internal KGrunddatenType GetKGrunddaten(NODINSP inspection, NODE section)
        {
            var result = new KGrunddatenType()
            {
                Innenschutz = section.OBJ_Protection,
                ArtAuskleidung = section.OBJ_ProtectionMaterial,
            };

            if (result.IsEmpty)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Describes the section referenced by OBJ_Section_REF as the connected section, with this
        /// section's distance, connection type, clock position and memo.
        /// </summary>
        private AnschlussType GetAnschlussdaten(SECTION section)
        {
            if (section.OBJ_Section_REF == null)
            {
                return null;
            }
            // A reference to a section not in the model gives null, just like no reference at all.
            var tributarySection = m_model.Sections.FirstOrDefault(x => x.OBJ_PK == section.OBJ_Section_REF.Value);
            if (tributarySection == null)
            {
                return null;
            }
            AnschlussType tributaryAttachment = new AnschlussType();
            tributaryAttachment.Objektbezeichnung = GetObjectName(tributarySection);
            tributaryAttachment.Kantentyp = GetKantenTyp(tributarySection);
            // The group is written only for Austrian projects, else left null.
            tributaryAttachment.Strang = m_config.IsAustrianProject ? tributarySection.OBJ_Group : null;
            if (section.OBJ_Distance.HasValue)
            {
                tributaryAttachment.Entfernung = section.OBJ_Distance.Value;
                tributaryAttachment.EntfernungSpecified = true;
            }
            tributaryAttachment.AnschlussArt = section.OBJ_ConnectionType;
            if (section.OBJ_ClockPos.HasValue)
            {
                // Format "00" pads the clock position, so 3 becomes "03".
                tributaryAttachment.Fixierung = section.OBJ_ClockPos.Value.ToString("00");
            }
            tributaryAttachment.Kommentar = section.OBJ_Memo;

            return tributaryAttachment;
        }

        /// <summary>
        /// Groups the three node sub-ratings; returns null when none of tightness, stability or
        /// operation has both grade and score.
        /// </summary>
        private KlassifizierungType GetKlassifizierung(NODOBS observation)
        {
            var result = new KlassifizierungType();
            result.Dichtheit = GetDichtheit(observation);
            result.Standsicherheit = GetStandsicherheit(observation);
            result.Betriebssicherheit = GetBetriebssicherheit(observation);
            if (result.Dichtheit == null && result.Betriebssicherheit == null && result.Standsicherheit == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Section version of the same grouping, with the same null rule.
        /// </summary>
        private KlassifizierungType GetKlassifizierung(SECOBS observation)
        {
            var result = new KlassifizierungType();
            result.Dichtheit = GetDichtheit(observation);
            result.Standsicherheit = GetStandsicherheit(observation);
            result.Betriebssicherheit = GetBetriebssicherheit(observation);
            if (result.Dichtheit == null && result.Betriebssicherheit == null && result.Standsicherheit == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// With a manual rating present a missing grade or score becomes 0, so the sub-rating is
        /// still written; without one, null passes through and suppresses it.
        /// </summary>
        private decimal? GetGradeOrScore(decimal? gradeOrScore, decimal? rateManual)
        {
            if (rateManual != null)
            {
                return gradeOrScore.GetValueOrDefault();
            }
            return gradeOrScore;
        }

        /// <summary>
        /// Writes grade and score as whole numbers via ToInteger, adds the manual rating if any,
        /// and copies the v values into the e fields.
        /// </summary>
        private KDichtheitType GetDichtheit(SECOBS observation)
        {
            var gradeH = GetGradeOrScore(observation.OBS_GradeH, observation.OBS_RateValue);
            var scoreH = GetGradeOrScore(observation.OBS_ScoreH, observation.OBS_RateValue);
            if (gradeH == null || scoreH == null)
            {
                return null;
            }
            var result = new KDichtheitType()
            {
                SKDvAuto = Convert.ToString(gradeH.ToInteger()),
                SZDvAuto = Convert.ToString(scoreH.ToInteger()),
            };
            // The manual value comes from the single OBS_RateValue, so the same number appears in
            // all three sub-ratings.
            if (observation.OBS_RateValue != null)
            {
                result.SKDvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKDeAuto = result.SKDvAuto;
            result.SZDeAuto = result.SZDvAuto;

            return result;
        }
        /// <summary>
        /// Stability counterpart of GetDichtheit, built the same way from the S grade and score.
        /// </summary>
        private KStandsicherheitType GetStandsicherheit(SECOBS observation)
        {
            var gradeS = GetGradeOrScore(observation.OBS_GradeS, observation.OBS_RateValue);
            var scoreS = GetGradeOrScore(observation.OBS_ScoreS, observation.OBS_RateValue);
            if (gradeS == null || scoreS == null)
            {
                return null;
            }
            var result = new KStandsicherheitType()
            {
                SKSvAuto = Convert.ToString(gradeS.ToInteger()),
                SZSvAuto = Convert.ToString(scoreS.ToInteger()),
            };
            if (observation.OBS_RateValue != null)
            {
                result.SKSvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKSeAuto = result.SKSvAuto;
            result.SZSeAuto = result.SZSvAuto;

            return result;
        }
        /// <summary>
        /// Operating counterpart, built the same way from the O grade and score.
        /// </summary>
        private KBetriebssicherheitType GetBetriebssicherheit(SECOBS observation)
        {
            var gradeO = GetGradeOrScore(observation.OBS_GradeO, observation.OBS_RateValue);
            var scoreO = GetGradeOrScore(observation.OBS_ScoreO, observation.OBS_RateValue);
            if (gradeO == null || scoreO == null)
            {
                return null;
            }
            var result = new KBetriebssicherheitType()
            {
                SKBvAuto = Convert.ToString(gradeO.ToInteger()),
                SZBvAuto = Convert.ToString(scoreO.ToInteger()),
            };
            if (observation.OBS_RateValue != null)
            {
                result.SKBvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKBeAuto = result.SKBvAuto;
            result.SZBeAuto = result.SZBvAuto;

            return result;
        }

        /// <summary>
        /// Node version of the tightness rating, identical to the section one.
        /// </summary>
        private KDichtheitType GetDichtheit(NODOBS observation)
        {
            var gradeH = GetGradeOrScore(observation.OBS_GradeH, observation.OBS_RateValue);
            var scoreH = GetGradeOrScore(observation.OBS_ScoreH, observation.OBS_RateValue);
            if (gradeH == null || scoreH == null)
            {
                return null;
            }
            var result = new KDichtheitType()
            {
                SKDvAuto = Convert.ToString(gradeH.ToInteger()),
                SZDvAuto = Convert.ToString(scoreH.ToInteger()),
            };
            if (observation.OBS_RateValue != null)
            {
                result.SKDvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKDeAuto = result.SKDvAuto;
            result.SZDeAuto = result.SZDvAuto;
            return result;
        }
        private KStandsicherheitType GetStandsicherheit(NODOBS observation)
        {
            var gradeS = GetGradeOrScore(observation.OBS_GradeS, observation.OBS_RateValue);
            var scoreS = GetGradeOrScore(observation.OBS_ScoreS, observation.OBS_RateValue);
            if (gradeS == null || scoreS == null)
            {
                return null;
            }
            var result = new KStandsicherheitType()
            {
                SKSvAuto = Convert.ToString(gradeS.ToInteger()),
                SZSvAuto = Convert.ToString(scoreS.ToInteger()),
            };
            if (observation.OBS_RateValue != null)
            {
                result.SKSvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKSeAuto = result.SKSvAuto;
            result.SZSeAuto = result.SZSvAuto;

            return result;
        }
        private KBetriebssicherheitType GetBetriebssicherheit(NODOBS observation)
        {
            var gradeO = GetGradeOrScore(observation.OBS_GradeO, observation.OBS_RateValue);
            var scoreO = GetGradeOrScore(observation.OBS_ScoreO, observation.OBS_RateValue);
            if (gradeO == null || scoreO == null)
            {
                return null;
            }
            var result = new KBetriebssicherheitType()
            {
                SKBvAuto = Convert.ToString(gradeO.ToInteger()),
                SZBvAuto = Convert.ToString(scoreO.ToInteger()),
            };
            if (observation.OBS_RateValue != null)
            {
                result.SKBvManu = Convert.ToString(observation.OBS_RateValue.ToInteger());
            }
            result.SKBeAuto = result.SKBvAuto;
            result.SZBeAuto = result.SZBvAuto;

            return result;
        }

        #region Helpers

        /// <summary>
        /// Adds the record to its node's list, then numbers every record in the list by ascending
        /// depth. Records already returned to callers are changed too: depths 2.0 then 0.5 end up
        /// as SAN2 and SAN1.
        /// </summary>
        private void RecountKZustandTypeBezeichnungSanierung(NODINSP inspection, KZustandType kZustandType)
        {
            if (!_sanCounterByNode.ContainsKey(inspection.INS_Node_FK))
            {
                _sanCounterByNode.Add(inspection.INS_Node_FK, new List<KZustandType>());
            }
            _sanCounterByNode[inspection.INS_Node_FK].Add(kZustandType);
            int sanCounter = 1;
            // OrderBy keeps insertion order for equal depths, so ties are numbered in the order
            // they were added.
            _sanCounterByNode[inspection.INS_Node_FK].OrderBy(i => i.VertikaleLage).ToList().ForEach(i => i.BezeichnungSanierung = $"SAN{sanCounter++}");
        }

        /// <summary>
        /// Hands out the next SAN number for the inspection's section, starting at SAN1; numbers
        /// follow call order, not station.
        /// </summary>
        private string GetRZustandBezeichnungSanierung(SECINSP inspection)
        {
            if (!_sanCounterBySection.ContainsKey(inspection.INS_Section_FK))
            {
                _sanCounterBySection.Add(inspection.INS_Section_FK, 0);
            }
            // Pre-increment, so the first call stores 1 and returns "SAN1".
            return $"SAN{++_sanCounterBySection[inspection.INS_Section_FK]}";
        }
        #endregion

        /// <summary>
        /// Uses the lookup from the constructor, which exists only when PDF export is enabled.
        /// </summary>
        internal void PrepareReports(SECINSP inspection)
        {
            PrepareReports(secInspReportsByInspPk[inspection.INS_PK]);
        }

        internal void PrepareReports(NODINSP inspection)
        {
            PrepareReports(nodeInspReportsByInspPk[inspection.INS_PK]);
        }

        /// <summary>
        /// Queues each report file to be copied from its stored path into the PDF folder under the
        /// export directory, keeping its file name.
        /// </summary>
        private void PrepareReports(IEnumerable<DOCU> reports)
        {
            foreach (var report in reports)
            {
                m_mediaModel.Files.Add(new ReportFileModel
                {
                    InputFile = report.DOC_FilePath,
                    OutputFile = Path.Combine(PrepareFileName(PDF), report.DOC_FileName)
                });
            }
        }

        /// <summary>
        /// Numeric codes for the rating method; GetBewertung writes the value of Isybau2006 as
        /// text.
        /// </summary>
        public enum BewertungsVerfahrenType : int
        {
            Unknown = 0,
            Isybau2006 = 1,
            Isybau2001 = 2,
            Isybau1996 = 3,
            Other = 4,
        }
    }
}
