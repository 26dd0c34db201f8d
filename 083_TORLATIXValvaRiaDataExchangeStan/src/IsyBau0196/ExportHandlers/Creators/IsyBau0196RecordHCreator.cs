/*
 * Builds the four record types of an H-file export from the exchange model. Record 1 holds start
 * date, city and operator. Record 2 holds section key and street. Record 3 holds section profile,
 * node keys, inspection method, direction and optional rates. Record 4 is one entry per
 * observation, carrying time counter, media file and a composed op code. The model, the export
 * config and a standard service that splits time counters all come from the DataExchangeContext
 * given at construction. CreateRecord4 also relies on the caller passing the record 4 entries
 * already built, so that it can number entries sharing a timestamp.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
    {
    public class IsyBau0196RecordHCreator : IIsyBauToRecordHCreator
        {
        protected readonly DataExchangeContext m_context;
        protected readonly ValvariaModelExport m_model;

        protected readonly ValvariaModelStandardService m_valvariaStandardService;

        public IsyBau0196RecordHCreator(DataExchangeContext context)
            {
            m_context = context;
            // The model is fetched once, and the standard service wraps that same model, so
            // lookups in later methods all see one snapshot held for the creator's lifetime.
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_valvariaStandardService = new ValvariaModelStandardService(m_model);
            }

        public FileHRecord1 CreateRecord1(DateTime? insStartDate, string opKey, string locCityName)
            {
            var record = new FileHRecord1
                {
                    StartDate = insStartDate, CityName = locCityName, OperatorName = opKey
                };

            return record;
            }

        public FileHRecord2 CreateRecord2(SECINSP inspection, SECTION section)
            {
            var record = new FileHRecord2
                {
                    SectionKey = section.OBJ_Key, StreetName = section.OBJ_Street
                };

            return record;
            }

        public virtual FileHRecord3 CreateRecord3(SECINSP inspection, SECTION section)
            {
            // Node keys are resolved from the section's node references, and a key stays null when
            // no node has that PK. Direction maps 1 to "O", 2 to "U" and any other value to null.
            var record = new FileHRecord3
                {
                    SectionKey = section.OBJ_Key,
                    FromNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_FromNode_REF)
                                         .Select(x => x.OBJ_Key)
                                         .FirstOrDefault(),
                    ToNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_ToNode_REF)
                                       .Select(x => x.OBJ_Key)
                                       .FirstOrDefault(),
                    ProfilShape = section.OBJ_Shape.ToInteger(),
                    ProfilHeight = section.OBJ_Size1.ToInteger(),
                    ProfilWidth = section.OBJ_Size2.ToInteger(),
                    Material = section.OBJ_Material,
                    Protection = section.OBJ_Protection,
                    Method = inspection.INS_Method.ToInteger(),
                    Direction = inspection.INS_InspectionDir == 1 ? "O" : inspection.INS_InspectionDir == 2 ? "U" : null,
                    InspectedLength = section.OBJ_Length
                };

            // Both rates are skipped entirely when the export config asks for output without
            // rates. Otherwise Rate comes from the first statistics row tied to this inspection
            // and stays unset if there is none.
            if (!m_context.GetConfig<DataExchangeExportConfig>().ExportWithoutRate)
                {
                record.RateManual = inspection.INS_RateManual.ToInteger();

                SECSTAT sstat = m_model.SectionStatistics.FirstOrDefault(t => t.STA_Inspection_FK == inspection.INS_PK);
                if (sstat != null) record.Rate = sstat.STA_DefectGrade.ToInteger();
                }

            record.VideoTape = inspection.INS_VideoRef;

            return record;
            }

        public virtual FileHRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation,
                                                  SECOBSMM media, List<FileHRecord4> records)
            {
            var record = new FileHRecord4
                {
                    SectionKey = section.OBJ_Key, Distance = observation.OBS_Distance
                };

            TimeCtrModel timeCtrs = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);

            // Numbers entries that share the same hours, minutes and seconds. If records already
            // holds two entries at 0:01:30, this one gets screen 3. The count runs over the whole
            // list passed in, so records must not be null.
            int screenTime = records.Count(t => t.TimeCtr == timeCtrs.Hours &&
                                                t.TimeCtrMin == timeCtrs.Minutes &&
                                                t.TimeCtrSec == timeCtrs.Seconds) + 1;

            record.TimeCtr = timeCtrs.Hours;
            record.TimeCtrMin = timeCtrs.Minutes;
            record.TimeCtrSec = timeCtrs.Seconds;
            record.TimeCtrScreen = screenTime;

            if (media != null)
                {
                record.FileName = media.OMM_FileName;
                }

            // VideoMedia is filled only when a file name exists, so a null media or an empty
            // OMM_FileName leaves it unset.
            if (!string.IsNullOrEmpty(record.FileName))
                {
                record.VideoMedia = inspection.INS_VideoMedia;
                }

            // An "II" observation keeps its raw op code and takes the memo as Remarks. It gets no
            // quantities, grade or clock positions.
            if (observation.OBS_OpCode != "II")
                {
                // A null op code becomes empty so the StartsWith checks cannot throw. An empty
                // code matches no prefix and falls to the last branch.
                string op = observation.OBS_OpCode ?? string.Empty;
                var codeClassBased = new List<string> {"V", "C", "RX", "RS", "B", "A-D", "AP", "SO", "S-D", "SP"};
                var otherCode = new List<string> {"QVG"};
                // Matching is by prefix, so "BAB" counts as class based through "B". The
                // class-based list is tested before the other-code list.
                bool isClassBased = codeClassBased.Any(op.StartsWith);
                bool isOtherCode = otherCode.Any(op.StartsWith);

                if (isClassBased)
                    {
                    // Q1 is preferred and Q2 is the fallback. The single value lands in Q2Value
                    // here and in OtherValue for "QVG" codes.
                    record.Q2Value = string.IsNullOrEmpty(observation.OBS_Q1_Value)
                                         ? observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture)
                                         : observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                    }
                else if (isOtherCode)
                    {
                    record.OtherValue = string.IsNullOrEmpty(observation.OBS_Q1_Value)
                                            ? observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture)
                                            : observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                    }
                else
                    {
                    record.Q1Value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                    record.Q2Value = observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture);
                    }

                string cdCode = observation.OBS_CD_Code1;
                decimal? gradeH = observation.OBS_GradeH;

                if (!string.IsNullOrEmpty(cdCode) && cdCode.Length > 2)
                    {
                    // Codes longer than two characters are cut to their first and last character,
                    // so "ABC" becomes "AC".
                    cdCode = cdCode.First().ToString() + cdCode.Last();
                    }

                if (!string.IsNullOrEmpty(cdCode) && !gradeH.HasValue && cdCode.StartsWith("A"))
                    {
                    // Applies only to a code starting with "A" that has no grade. It turns every
                    // "A" in the unshortened code into "E" (for example "A1" becomes "E1"), then
                    // borrows GradeH from the first observation of the same inspection carrying
                    // that code, which may still be null.
                    string cdCodeEnd = observation.OBS_CD_Code1.Replace("A", "E");
                    gradeH = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == observation.OBS_Inspection_FK &&
                                                                    x.OBS_CD_Code1 == cdCodeEnd)
                                    .Select(x => x.OBS_GradeH)
                                    .FirstOrDefault();
                    }

                // Produces fixed-width text: the op code is left-aligned and space-padded to four
                // characters, then a one-character grade, then the two-character cd code. For
                // example, op "BAB" becomes "BAB " before the grade.
                record.OpCode = string.Format("{0}{1}{2}", op.ToStringWithSpecificSize(4, ' ', CommonExtensions.Align.Left),
                                              gradeH.ToStringWithSpecificSize(1, CommonExtensions.Align.Right),
                                              cdCode.ToStringWithSpecificSize(2, ' ', CommonExtensions.Align.Left));
                record.ClockPos1 = observation.OBS_ClockPos1;
                record.ClockPos2 = observation.OBS_ClockPos2;
                }
            else
                {
                record.OpCode = observation.OBS_OpCode;
                record.Remarks = observation.OBS_Memo;
                }

            return record;
            }

        /// <summary>
        /// Builds an extra record 4 for an observation's second picture. It uses the first media of
        /// type "PI2" and the fixed op code "FOTO". Unlike CreateRecord4, it sets no screen counter
        /// and sets VideoMedia even when no file name is found.
        /// </summary>
        public FileHRecord4 CreateRecord4Picture2(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media)
            {
            var record = new FileHRecord4
                {
                    SectionKey = section.OBJ_Key, Distance = observation.OBS_Distance
                };

            TimeCtrModel timeCtrs = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);

            record.TimeCtr = timeCtrs.Hours;
            record.TimeCtrMin = timeCtrs.Minutes;
            record.TimeCtrSec = timeCtrs.Seconds;
            record.VideoMedia = inspection.INS_VideoMedia;
            record.FileName = m_model.SectionObservationMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK &&
                                                                          x.OMM_Type == "PI2")
                                     .Select(x => x.OMM_FileName)
                                     .FirstOrDefault();
            record.OpCode = "FOTO";

            return record;
            }
        }
    }
