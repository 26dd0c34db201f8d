/*
 * Maps inspection observations (SECOBS) and their media records (SECOBSMM) onto PACP and LACP
 * version 8 entities. Both condition mappers use the same helpers: grades come from BrarezaHelper
 * only when the inspection has a catalog reference, distances are rounded to three decimals, and
 * dimension values are reformatted to three decimals. The continuous code is built from two code
 * parts, and a time counter text becomes seconds plus an HHmmss string. The media mappers copy
 * keys, file names and paths, and differ only in how they reach the inspection key and whether a
 * missing path becomes empty text.
 */
using JetBrains.Annotations;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators
{
    /// <summary>
    /// class for mapping 
    /// </summary>
    // Mapping Entities creator. Private PACP data model should be always converted to BRAREZA V8
    internal class PipelineAssessmentMediaCreatorV8
    {
        [NotNull]
        private readonly PublicKeyMapping m_KeyMapping;
        private ValvariaModelExport m_model;

        public PipelineAssessmentMediaCreatorV8([NotNull]ValvariaModelExport mModel, [NotNull]PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_KeyMapping = keyMapping;
        }

        public Pacp8Conditions MapConditions(SECOBS observation)
        {
            // Without a catalog reference there is no grade, and the value stays null.
            var grade = observation.SECINSP.INS_Catalog_REF.HasValue
                ? BrarezaHelper.GetObservationGrade(observation.SECINSP.INS_Catalog_REF.Value, observation).ToInteger()
                : null;

            var condition = new Pacp8Conditions
            {
                ConditionId = observation.OBS_PK,
                InspectionId = observation.OBS_Inspection_FK,
                Distance = CheckDistancePrecision(observation),
                PacpCode = observation.OBS_OpCode,
                Continuous = ContinuousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2),
                Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value),
                Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value),
                ValuePercent = observation.OBS_Q3_Value,
                Joint = observation.OBS_AtJoint,
                ClockAtFrom = observation.OBS_ClockPos1,
                ClockTo = observation.OBS_ClockPos2,
                Remarks = observation.OBS_Memo,
                Grade = grade,
            };

            // check if time is valid -> pacp saved as duration, na / na has it as second of minute    
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out var counter))
            {
                // Example: "00:01:30" parses to 1 minute 30 seconds, giving Counter 90 and VcrTime
                // "000130". Text that does not parse with the current culture leaves both unset.
                condition.Counter = counter.Hour * 60 * 60 + counter.Minute * 60 + counter.Second;
                condition.VcrTime = counter.ToString("HHmmss");
            }

            return condition;
        }

        public Lacp8Conditions MapLacpConditions(SECOBS observation)
        {
            var grade = observation.SECINSP.INS_Catalog_REF.HasValue
               ? BrarezaHelper.GetObservationGrade(observation.SECINSP.INS_Catalog_REF.Value, observation).ToInteger()
               : null;

            var condition = new Lacp8Conditions
            {
                ConditionId = observation.OBS_PK,
                InspectionId = observation.OBS_Inspection_FK,
                Distance = CheckDistancePrecision(observation) ?? new decimal(),
                LacpCode = observation.OBS_OpCode,
                Continuous = ContinuousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2),
                Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value),
                Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value),
                ValuePercent = observation.OBS_Q3_Value,
                Joint = observation.OBS_AtJoint,
                ClockAtFrom = observation.OBS_ClockPos1,
                ClockTo = observation.OBS_ClockPos2,
                Remarks = observation.OBS_Memo,
                Grade = grade,
            };

            // check if time is valid -> pacp saved as duration, na / na has it as second of minute    
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out var counter))
            {
                condition.Counter = counter.Hour * 60 * 60 + counter.Minute * 60 + counter.Second;
                condition.VcrTime = counter.ToString("HHmmss");
            }

            return condition;
        }

        private static decimal? CheckDistancePrecision(SECOBS obs)
        {
            // Distance Precision requirement in PACP 8.0 is greater than or equal to 2 or under 4
            // need parameter constraints 'decimal(precision, scale)' in DB

            if (!obs.OBS_Distance.HasValue)
                return null;

            // decimal.Round uses banker's rounding by default: 1.2345 gives 1.234, and 1.2355
            // gives 1.236.
            return decimal.Round(obs.OBS_Distance.Value, 3);
        }

        private string MapDimensionValue(string qValue)
        {
            if (string.IsNullOrEmpty(qValue))
            {
                return string.Empty;
            }

            // Text for which ToDecimal gives no value is returned unchanged.
            var value = qValue.ToDecimal();
            if (!value.HasValue)
            {
                return qValue;
            }

            // Example: "12" becomes "12.000"; the decimal separator follows the current culture.
            return $"{value:0.000}";
        }

        private string ContinuousValue(string code1, string code2)
        {
            // needs to be formated wirh leading 0 if counter value below 10
            if (string.IsNullOrEmpty(code1) || code1 != "1")
            {
                return code1;
            }

            if (int.TryParse(code2, out var number))
            {
                // Example: "1" with "5" gives "105" and with "12" gives "112". A non-numeric code2
                // such as "A" is appended as it is, giving "1A", and a null code2 leaves just "1".
                return $"{code1}{number:00}";
            }

            return $"{code1}{code2}";
        }


        public PacpInspectionMedia MapMediaInspectionVideo(SECOBSMM secobsmm)
        {
            // The inspection key is taken through the observation linked as SECOBS, and a null
            // path becomes empty text.
            var obs = secobsmm.SECOBS;
            return new PacpInspectionMedia()
            {
                MediaId = secobsmm.OMM_PK,
                InspectionId = obs.OBS_Inspection_FK,
                FileName = secobsmm.OMM_FileName,
                FileLocation = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        /// <summary>
        /// Produces the same PACP media entity as MapMediaInspectionVideo, field for field.
        /// </summary>
        public PacpInspectionMedia MapLacpMediaInspectionVideo(SECOBSMM secobsmm)
        {
            var obs = secobsmm.SECOBS;
            return new PacpInspectionMedia()
            {
                MediaId = secobsmm.OMM_PK,
                InspectionId = obs.OBS_Inspection_FK,
                FileName = secobsmm.OMM_FileName,
                FileLocation = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        public ConditionMedia MapMediaConditionPhoto(SECOBSMM media)
        {
            // The path is copied as it is, null included.
            return new ConditionMedia
            {
                MediaCondId = media.OMM_PK,
                ConditionId = media.OMM_Observation_FK,
                FileName = media.OMM_FileName,
                FilePath = media.OMM_FilePath,
            };
        }

        /// <summary>
        /// Same as MapMediaConditionPhoto, except that a null path becomes empty text.
        /// </summary>
        public ConditionMedia MapLacpMediaConditionPhoto(SECOBSMM media)
        {
            return new ConditionMedia()
            {
                MediaCondId = media.OMM_PK,
                ConditionId = media.OMM_Observation_FK,
                FileName = media.OMM_FileName,
                FilePath = media.OMM_FilePath ?? string.Empty,
            };
        }


        public PacpInspectionMedia MapMediaInspection(SECOBSMM media)
        {
            // Reaches the inspection through ParentObservation rather than SECOBS, and keeps a
            // null path as null.
            return new PacpInspectionMedia()
            {
                MediaId = media.OMM_PK,
                InspectionId = media.ParentObservation.OBS_Inspection_FK,
                FileName = media.OMM_FileName,
                FileLocation = media.OMM_FilePath,
            };
        }
    }
}
