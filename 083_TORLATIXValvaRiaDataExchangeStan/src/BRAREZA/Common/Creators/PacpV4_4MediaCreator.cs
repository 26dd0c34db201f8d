/*
 * Maps inspection observations and their media records to PACP and LACP 4.4 export rows, with a
 * PACP method and a LACP method filling the same fields from the same sources. Each exported id
 * comes from the shared PublicKeyMapping by entity type and primary key, so every referenced
 * observation, inspection and media key must already be mapped. The private helpers round distance
 * by unit system, write dimensions with three decimals and join the continuous codes. Unlike the
 * 4.2 creator, the dimension and second-code parsing here is given the invariant culture.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators
{
    internal class PacpV4_4MediaCreator
    {
        #region fields

        private Base.Infrastructure.ValvariaModelExport m_model;
        /// <summary>
        /// Id lookup indexed by (entity type, primary key); every mapping method reads it, and it
        /// is fixed at construction.
        /// </summary>
        private readonly PublicKeyMapping m_KeyMapping;

        #endregion

        #region ctor

        public PacpV4_4MediaCreator(Base.Infrastructure.ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_KeyMapping = keyMapping;
        }

        #endregion

        #region get methods

        public ConditionsV4_4 MapConditions(SECOBS observation)
        {
            // MapLacpConditions builds LacpConditionsV4_4 with exactly these assignments, so PACP
            // and LACP rows stay consistent only if both methods change together.
            var v = new ConditionsV4_4
            {
                ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK],
                Distance = CheckDistancePrecision(observation),
                PacpCode = observation.OBS_OpCode,
                Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2),
                Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value),
                Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value),
                ValuePercent = observation.OBS_Q3_Value,
                Joint = observation.OBS_AtJoint,
                ClockAtFrom = observation.OBS_ClockPos1,
                ClockTo = observation.OBS_ClockPos2,
                Remarks = observation.OBS_Memo
            };

            DateTime time;
            // Counter and VcrTime stay unset when the time text is blank or fails
            // DateTime.TryParse under the current culture. For example, "01:02:03" gives Counter
            // 3723 (1*3600 + 2*60 + 3) and VcrTime "010203"; any date part is dropped.
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out time))
            {
                v.Counter = (float)(time.Hour * 3600 + time.Minute * 60 + time.Second);
                v.VcrTime = time.ToString("HHmmss");
            }
            return v;
        }

        public LacpConditionsV4_4 MapLacpConditions(SECOBS observation)
        {
            var v = new LacpConditionsV4_4
            {
                ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK],
                Distance = CheckDistancePrecision(observation),
                PacpCode = observation.OBS_OpCode,
                Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2),
                Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value),
                Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value),
                ValuePercent = observation.OBS_Q3_Value,
                Joint = observation.OBS_AtJoint,
                ClockAtFrom = observation.OBS_ClockPos1,
                ClockTo = observation.OBS_ClockPos2,
                Remarks = observation.OBS_Memo
            };

            DateTime time;
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out time))
            {
                v.Counter = (float)(time.Hour * 3600 + time.Minute * 60 + time.Second);
                v.VcrTime = time.ToString("HHmmss");
            }
            return v;
        }

        /// <summary>
        /// According to BRAREZA Model V5.0 we have to export 2 decimals for distance if unit is SI
        /// and 1 decimal for distance if unit is Imperial
        /// so we need to round distance to 2 digits after comma if unit is SI and round to 1 digit after comma if  unit is Imperial
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        private decimal? CheckDistancePrecision(SECOBS obs)
        {
            if (!obs.OBS_Distance.HasValue)
                return null;

            // Needs the SECINSP navigation loaded, and a null or false flag counts as SI. Decimal
            // Math.Round rounds halves to even, so 12.345 becomes 12.34 (SI) and 12.25 becomes
            // 12.2 (imperial).
            if (obs.SECINSP.INS_IsImperial == true)
                return Math.Round(obs.OBS_Distance.Value, 1);
            else return Math.Round(obs.OBS_Distance.Value, 2);
        }

        private string MapDimensionValue(string qValue)
        {
            if (string.IsNullOrEmpty(qValue))
            {
                return string.Empty;
            }

            // The invariant culture is passed to the conversion, but the "0.000" output below
            // still uses the current culture's separator. Text that does not convert is returned
            // unchanged.
            var value = qValue.ToDecimal(CultureInfo.InvariantCulture);
            if (!value.HasValue)
            {
                return qValue;
            }

            return string.Format("{0:0.000}", value);
        }

        private string ContinousValue(string code1, string code2)
        {
            // Only a code of exactly "1" is combined with the second code; null, empty and other
            // codes are returned as given.
            if (string.IsNullOrEmpty(code1) || code1 != "1")
            {
                return code1;
            }

            int number;
            // A numeric second code is zero-padded to two digits ("1" and "5" give "105"), and a
            // non-numeric one is appended as is ("1" and "A" give "1A"). Parsing uses integer
            // style with the invariant culture.
            return string.Format("{0}{1:00}", code1, int.TryParse(code2, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? (object)number : code2);
        }

        public PacpMediaConditions MapMediaInspection(SECOBSMM secobsmm)
        {
            // Reads the condition key through the SECOBS navigation property, so that property
            // must be loaded; the media-condition methods below use the stored foreign key
            // instead.
            var observation = secobsmm.SECOBS;
            return new PacpMediaConditions
            {
                MediaCondId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), observation.OBS_PK],
                VideoFile = secobsmm.OMM_FileName,
                VideoFilePath = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        public LacpMediaConditions MapLacpMediaInspection(SECOBSMM secobsmm)
        {
            var observation = secobsmm.SECOBS;
            return new LacpMediaConditions
            {
                MediaCondId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), observation.OBS_PK],
                VideoFile = secobsmm.OMM_FileName,
                VideoFilePath = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        public PacpMediaConditions MapMediaCondition(SECOBSMM media)
        {
            return new PacpMediaConditions
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath
            };
        }

        public LacpMediaConditions MapLacpMediaCondition(SECOBSMM media)
        {
            // Unlike MapMediaCondition, which keeps a null image path, this LACP variant turns a
            // null path into an empty string.
            return new LacpMediaConditions
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath ?? string.Empty
            };
        }

        #endregion
    }
}
