/*
 * Maps inspection observations (SECOBS) and their media records (SECOBSMM) to PACP 4.2 export
 * rows, one output object per input record. Each exported id is read from the shared
 * PublicKeyMapping by entity type and primary key, so that mapping must already hold the
 * observation, inspection and media keys before these methods run. The private helpers normalise
 * condition rows: distance is rounded by unit system, dimensions are written with three decimals,
 * and the continuous code is joined with its second part.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators
{
    internal class PacpV4_2MediaCreator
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

        public PacpV4_2MediaCreator(Base.Infrastructure.ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_KeyMapping = keyMapping;
        }

        #endregion

        #region get methods

        public ConditionsV4_2 MapConditions(SECOBS observation)
        {
            var v = new ConditionsV4_2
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

            // Text that does not convert is returned unchanged rather than dropped. A value that
            // converts to 2.5 is written as "2.500", using the current culture's separator.
            var value = qValue.ToDecimal();
            if (!value.HasValue)
            {
                return qValue;
            }

            return string.Format("{0:0.000}", value);
        }

        private string ContinousValue(string code1, string code2)
        {
            if (string.IsNullOrEmpty(code1) || code1 != "1")
            {
                return code1;
            }

            // Only code "1" reaches here. A numeric second code is padded to two digits ("5" gives
            // "105"); other text is appended as is ("A" gives "1A"), because the "00" format does
            // not apply to strings, and a null second code leaves "1".
            return string.Format("{0}{1:00}", code1, int.TryParse(code2, out var number) ? (object)number : code2);
        }

        public PacpMediaConditions MapMediaInspection(SECOBSMM secobsmm)
        {
            // Reads the condition key through the SECOBS navigation property, whereas
            // MapMediaCondition uses the stored foreign key and keeps a null path as null.
            var observation = secobsmm.SECOBS;
            return new PacpMediaConditions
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

        #endregion
    }
}
