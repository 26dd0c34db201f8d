/*
 * Builds the records of an Lh inspection file: a header record, records 2 and 3 for each inspected
 * section, and record 4 lines for observations and their second pictures. Sections, inspections
 * and observations come in as parameters. End-node keys, defect grades, paired observations and
 * picture file names are looked up in the export model fetched in the constructor.
 * ValvariaModelStandardService splits observation time counters into hours, minutes and seconds.
 * CreateRecord4 needs the caller to pass the record 4 lines already built, so that lines sharing a
 * timestamp get rising screen numbers. The export config decides whether ratings are written.
 */
using System;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
{
    public class IsyBau0196RecordLhCreator : IIsyBauToRecordLhCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly IsyBauOpCodeCreator m_opCodeCreator;
        private readonly ValvariaModelExport m_model;
        private readonly ValvariaModelStandardService m_valvariaStandardService;

        public IsyBau0196RecordLhCreator(DataExchangeContext context, IsyBauOpCodeCreator opCodeCreator)
        {
            m_context = context;
            m_opCodeCreator = opCodeCreator;
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // The service is built over the same export model, so time-counter parsing and the
            // record lookups see the same data.
            m_valvariaStandardService = new ValvariaModelStandardService(m_model);
        }

        public FileLhRecord1 CreateRecord1(DateTime? insStartDate, string opKey, string locCityName)
        {
            return new FileLhRecord1
            {
                StartDate = insStartDate,
                CityName = locCityName,
                OperatorName = opKey
            };
        }

        public FileLhRecord2 CreateRecord2(SECINSP inspection, SECTION section)
        {
            return new FileLhRecord2
            {
                LateralKey = section.OBJ_Key,
                StreetName = section.OBJ_Street
            };
        }

        public FileLhRecord3 CreateRecord3(SECINSP inspection, SECTION section)
        {
            // Node keys come out null when the reference is null or matches no node. Method maps
            // only "0", "1" and "2" to numbers, and Direction maps only 1 and 2 to "O" and "U";
            // anything else yields null.
            var record3 = new FileLhRecord3
            {
                LateralKey = section.OBJ_Key,
                FromNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_FromNode_REF).Select(x => x.OBJ_Key).FirstOrDefault(),
                ToNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_ToNode_REF).Select(x => x.OBJ_Key).FirstOrDefault(),
                ProfilShape = section.OBJ_Shape.ToInteger(),
                ProfilHeight = section.OBJ_Size1.ToInteger(),
                ProfilWidth = section.OBJ_Size2.ToInteger(),
                Material = section.OBJ_Material,
                Protection = section.OBJ_Protection,
                Method = inspection.INS_Method == "0" ? 0 : (inspection.INS_Method == "1" ? 1 : (inspection.INS_Method == "2" ? 2 : default(int?))),
                Direction = inspection.INS_InspectionDir == 1 ? "O" : (inspection.INS_InspectionDir == 2 ? "U" : null)
            };
            // Both rating fields stay unset when the export config asks for output without rates.
            // Rate comes from the first section statistic tied to this inspection, if any exists.
            if (!m_context.GetConfig<DataExchangeExportConfig>().ExportWithoutRate)
            {
                record3.RateManual = inspection.INS_RateManual.ToInteger();
                var sectionStatisticTemp = m_model.SectionStatistics.FirstOrDefault(t => t.STA_Inspection_FK == inspection.INS_PK);
                if (sectionStatisticTemp != null)
                {
                    record3.Rate = sectionStatisticTemp.STA_DefectGrade.ToInteger();
                }
            }
            record3.VideoTape = inspection.INS_VideoRef;
            return record3;
        }

        public FileLhRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media1, System.Collections.Generic.List<FileLhRecord4> records)
        {
            var record4 = new FileLhRecord4
            {
                LateralKey = section.OBJ_Key,
                Distance = observation.OBS_Distance
            };

            TimeCtrModel timeCtrs = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);

            // The screen number counts the earlier lines with the same hours, minutes and seconds,
            // plus one. For example, with two earlier lines at 0:12:05, a third observation at
            // 0:12:05 gets screen 3, and the first at a new time gets 1.
            var sameTimeCtr = records.Count(t => t.TimeCtr == timeCtrs.Hours && t.TimeCtrMin == timeCtrs.Minutes 
                                            && t.TimeCtrSec == timeCtrs.Seconds) + 1;

            record4.TimeCtr = timeCtrs.Hours;
            record4.TimeCtrMin = timeCtrs.Minutes;
            record4.TimeCtrSec = timeCtrs.Seconds;
            record4.TimeCtrScreen = sameTimeCtr;

            if (media1 != null)
            {
                record4.FileName = media1.OMM_FileName;
            }

            // VideoMedia is written only when a file name was set, so lines without media carry no
            // medium.
            if (!string.IsNullOrEmpty(record4.FileName))
            {
                record4.VideoMedia = inspection.INS_VideoMedia;
            }
            record4.OpCode = observation.OBS_OpCode;
            // "II" observations keep the raw code and carry only the memo as remarks. Every other
            // code gets a rebuilt OpCode with values and clock positions.
            if(observation.OBS_OpCode != "II")
            {
                var qCode = observation.OBS_OpCode ?? string.Empty;
                var q2CodeGroup = new System.Collections.Generic.List<string>() {"V", "C", "RX", "RS", "B", "A-D", "AP", "SO", "S-D", "SP"};
                var qCodeGroup = new System.Collections.Generic.List<string>() {"QVG"};

                // Prefix match: for example "BAB" starts with "B", so its Q1 value goes into
                // Q2Value and Q1Value stays empty. The Q2 group is checked before "QVG".
                var useQ2 = q2CodeGroup.Any(qCode.StartsWith);
                var useOther = qCodeGroup.Any(qCode.StartsWith);

                if (useQ2)
                {
                    record4.Q2Value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                }
                else if (useOther)
                {
                    record4.OtherValue = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                }
                else
                {
                    record4.Q1Value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                    record4.Q2Value = observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture);
                }

                string cdCode = observation.OBS_CD_Code1;
                var grade = observation.OBS_GradeH;

                // Codes longer than two characters are cut to their first and last character, for
                // example "A12" becomes "A2".
                if (!string.IsNullOrEmpty(cdCode) && cdCode.Length > 2)
                {
                    cdCode = cdCode.First().ToString() + cdCode.Last().ToString();
                }

                // An "A" code without a grade borrows the grade of the observation in the same
                // inspection whose code is the original code with every "A" replaced by "E". The
                // grade stays null if no such observation exists.
                if (!string.IsNullOrEmpty(cdCode) && cdCode.StartsWith("A") && !grade.HasValue)
                {
                    var cdCodeEnd = observation.OBS_CD_Code1.Replace("A", "E");
                    grade = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == observation.OBS_Inspection_FK && x.OBS_CD_Code1 == cdCodeEnd)
                        .Select(x => x.OBS_GradeH).FirstOrDefault();
                }
                // This overwrites the raw code assigned above. The OpCode joins three parts: the
                // code sized to 4, the grade sized to 1 and aligned right, and the shortened code
                // sized to 2.
                record4.OpCode = $"{qCode.ToStringWithSpecificSize(4)}{grade.ToStringWithSpecificSize(1, CommonExtensions.Align.Right)}{cdCode.ToStringWithSpecificSize(2)}";
                record4.ClockPos1 = observation.OBS_ClockPos1;
                record4.ClockPos2 = observation.OBS_ClockPos2;
            }
            else
            {
                record4.Remarks = observation.OBS_Memo;
            }

            return record4;
        }

        /// <summary>
        /// Unlike CreateRecord4, the screen field takes the timestamp's milliseconds and VideoMedia
        /// is always written. The file is the first "PI2" media of the observation, and the code is
        /// fixed to "FOTO".
        /// </summary>
        public FileLhRecord4 CreateRecord4Picture2(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media)
        {
            var record4 = new FileLhRecord4
            {
                LateralKey = section.OBJ_Key,
                Distance = observation.OBS_Distance,
            };
            var timestamp = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
            record4.TimeCtr = timestamp.Hours;
            record4.TimeCtrMin = timestamp.Minutes;
            record4.TimeCtrSec = timestamp.Seconds;
            record4.TimeCtrScreen = timestamp.Miliseconds;
            record4.VideoMedia = inspection.INS_VideoMedia;
            record4.FileName = m_model.SectionObservationMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK && x.OMM_Type == "PI2").Select(x => x.OMM_FileName).FirstOrDefault();
            record4.OpCode = "FOTO";

            return record4;
        }
    }
}
