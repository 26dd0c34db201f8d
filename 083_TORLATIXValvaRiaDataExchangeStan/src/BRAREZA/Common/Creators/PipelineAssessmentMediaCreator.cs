/*
 * Builds PACP and LACP v5 export rows from inspection observations (SECOBS) and their media
 * (SECOBSMM): condition rows, video rows linked to the inspection, and photo rows linked to the
 * condition. Every id is looked up in the shared PublicKeyMapping by entity type and primary key,
 * so the observation, inspection and media keys must be mapped beforehand. The condition methods
 * share the private helpers for distance rounding, three-decimal dimensions and continuous codes.
 * Unlike the 4.x creators, they also derive a single Grade value from the two grade columns.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators
{
   internal class PipelineAssessmentMediaCreator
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

        public PipelineAssessmentMediaCreator(Base.Infrastructure.ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_KeyMapping = keyMapping;
        }

        #endregion

        #region get methods

        /// <summary>
        /// PACP v5
        /// </summary>
        /// <param name="observation"></param>
        /// <returns></returns>
        public PacpConditions MapConditions(SECOBS observation)
        {
            // Properties are set one by one rather than in an initializer, so Grade and the time
            // fields can be added conditionally afterwards.
            var v = new PacpConditions();
            v.ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK];
            v.InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK];
            v.Distance = CheckDistancePrecision(observation);
            v.PacpCode = observation.OBS_OpCode;
            v.Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2);
            v.Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value);
            v.Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value);
            v.ValuePercent = observation.OBS_Q3_Value;
            v.Joint = observation.OBS_AtJoint;
            v.ClockAtFrom = observation.OBS_ClockPos1;
            v.ClockTo = observation.OBS_ClockPos2;
            v.Remarks = observation.OBS_Memo;


            // Grades are applied in order, S first and then O, so when both are positive O wins (S
            // 3 and O 4 give Grade 4). A null, zero or negative grade leaves Grade at its default.
            if (observation.OBS_GradeS.HasValue)
            {
                if (observation.OBS_GradeS.Value > 0)
                {
                    v.Grade = Convert.ToInt32(observation.OBS_GradeS.Value);
                }
            }

            if (observation.OBS_GradeO.HasValue)
            {
                if (observation.OBS_GradeO.Value > 0)
                {
                    v.Grade = Convert.ToInt32(observation.OBS_GradeO.Value);
                }
            }


            DateTime time = DateTime.MinValue;
            // Counter and VcrTime stay unset when the time text is blank or fails
            // DateTime.TryParse. For example, "01:02:03" gives Counter 3723 (1*3600 + 2*60 + 3)
            // and VcrTime "010203".
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out time))
            {
                v.Counter = (float)(time.Hour * 3600 + time.Minute * 60 + time.Second);
                v.VcrTime = time.ToString("HHmmss");
            }

            return v;
        }

        /// <summary>
        /// LACP v5
        /// </summary>
        /// <param name="observation"></param>
        /// <returns></returns>
        public LacpConditions MapLacpConditions(SECOBS observation)
        {
            // Mirrors MapConditions except that the operation code goes into LacpCode, so the two
            // methods must be changed together.
            var v = new LacpConditions();
            v.ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK];
            v.InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK];
            v.Distance = CheckDistancePrecision(observation);
            v.LacpCode = observation.OBS_OpCode;
            v.Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2);
            v.Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value);
            v.Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value);
            v.ValuePercent = observation.OBS_Q3_Value;
            v.Joint = observation.OBS_AtJoint;
            v.ClockAtFrom = observation.OBS_ClockPos1;
            v.ClockTo = observation.OBS_ClockPos2;
            v.Remarks = observation.OBS_Memo;


            if (observation.OBS_GradeS.HasValue)
            {
                if (observation.OBS_GradeS.Value > 0)
                {
                    v.Grade = Convert.ToInt32(observation.OBS_GradeS.Value);
                }
            }

            if (observation.OBS_GradeO.HasValue)
            {
                if (observation.OBS_GradeO.Value > 0)
                {
                    v.Grade = Convert.ToInt32(observation.OBS_GradeO.Value);
                }
            }


            DateTime time = DateTime.MinValue;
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

            // Text that does not convert is returned unchanged. A value that converts to 2.5 is
            // written as "2.500" in the current culture's format.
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
            // "105"); other text is appended as is ("A" gives "1A"), and a null second code leaves
            // "1".
            return string.Format("{0}{1:00}", code1, int.TryParse(code2, out var number) ? (object)number : code2);
        }

        /// <summary>
        /// Splits a time counter into hours, minutes, seconds and milliseconds; "12:34:56.789"
        /// yields the pieces "12", "34", "56" and "789" for ToInteger.
        /// </summary>
        private Base.Common.Entities.TimeCtrModel GetTimeCtrModel(string timeCtr)
        {
            // Blank text, or text without a colon, yields an empty model with every part left at
            // its default.
            if (string.IsNullOrWhiteSpace(timeCtr) || !timeCtr.Contains(":"))
            {
                return new Base.Common.Entities.TimeCtrModel();
            }

            // Dot and comma also split, so both "56.789" and "56,789" separate seconds from
            // milliseconds. Because a colon is required, there are always at least two parts.
            var parts = timeCtr.Split(new char[] { ':', '.', ',' });
            var retval = new Base.Common.Entities.TimeCtrModel
            {
                Hours = parts.Length == 0 ? (int?)null : parts[0].PadRight(2, '0').ToInteger(),
                Minutes = parts.Length <= 1 ? (parts.Length == 0 ? (int?)null : 0) : parts[1].PadRight(2, '0').ToInteger(),
                Seconds = parts.Length <= 2 ? (parts.Length == 0 ? (int?)null : 0) : parts[2].SubstringSafe(0, 2).PadRight(2, '0').ToInteger(),
                Miliseconds = parts.Length <= 3 ? (parts.Length == 0 ? (int?)null : 0) : parts[3].SubstringSafe(0, 3).PadRight(2, '0').ToInteger()
            };

            return retval;
        }

        /// <summary>
        /// PACP v5
        /// </summary>
        /// <param name="secobsmm"></param>
        /// <returns></returns>
        public PacpMediaInspections MapMediaInspectionVideo(SECOBSMM secobsmm)
        {
            // Links the video to the inspection through the SECOBS navigation property's
            // inspection key, and a missing path becomes an empty string.
            var observation = secobsmm.SECOBS;
            return new PacpMediaInspections
            {
                MediaId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK],
                VideoName = secobsmm.OMM_FileName,
                VideoLocation = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        /// <summary>
        /// LACP v5
        /// </summary>
        /// <param name="secobsmm"></param>
        /// <returns></returns>
        public LacpMediaInspections MapLacpMediaInspectionVideo(SECOBSMM secobsmm)
        {
            var observation = secobsmm.SECOBS;
            return new LacpMediaInspections
            {
                MediaId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK],
                VideoName = secobsmm.OMM_FileName,
                VideoLocation = secobsmm.OMM_FilePath ?? string.Empty,
            };
        }

        /// <summary>
        /// PACP v5
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public PacpMediaConditions MapMediaConditionPhoto(SECOBSMM media)
        {
            // Links the photo to its condition by the stored observation foreign key, so no
            // navigation load is needed; a null path is kept as null.
            return new PacpMediaConditions
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath
            };
        }

        /// <summary>
        /// LACP v5
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public LacpMediaConditions MapLacpMediaConditionPhoto(SECOBSMM media)
        {
            // Unlike the PACP photo method, this turns a null image path into an empty string.
            return new LacpMediaConditions
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath ?? string.Empty
            };
        }

        /// <summary>
        /// PACP v5
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public PacpMediaInspections MapMediaInspection(SECOBSMM media)
        {
            // Unlike MapMediaInspectionVideo, this reaches the inspection through
            // ParentObservation rather than SECOBS, and it passes a null file path through
            // unchanged.
            return new PacpMediaInspections
            {
                MediaId = m_KeyMapping[media.GetType(), media.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), media.ParentObservation.OBS_Inspection_FK],
                VideoName = media.OMM_FileName,
                VideoLocation = media.OMM_FilePath
            };
        }

        #endregion
    }
}
