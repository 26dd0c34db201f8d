/*
 * Converts stored observation and observation-media records into PACP and LACP export rows in the
 * V6 layout, one output row per input record. Every identifier on an output row comes from the
 * shared PublicKeyMapping, looked up by entity type and internal key, so the same key maps to the
 * same value across all rows. Condition rows and their LACP counterparts are filled in the same
 * way. They share private helpers that round the distance, normalise dimension values, build the
 * continuous code and turn the time counter into seconds. The media methods differ in which parent
 * link they follow and in how they treat a null file path.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators
{
    class PacpV6MediaCreator
    {
        #region ********************** FIELDS *****************************
        private ValvariaModelExport m_model;
        /// <summary>
        /// Shared lookup from (entity type, internal key) to the identifier written into the
        /// export; each Map method reads from it.
        /// </summary>
        private readonly PublicKeyMapping m_KeyMapping;
        #endregion ==================== FIELDS ==============================

        #region ********************** CONSTRUCTORS ***********************
        public PacpV6MediaCreator(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            m_model = mModel;
            m_KeyMapping = keyMapping;
        }
        #endregion ==================== CONSTRUCTORS ========================

        #region ************************* METHODS *************************
        /// <summary>
        /// Builds a PACP condition row from one observation. The row is linked to its inspection
        /// through the inspection foreign key, translated with the same key mapping.
        /// </summary>
        public ConditionsV6 MapConditions(SECOBS observation)
        {
            var con = new ConditionsV6();

            // The condition is keyed by the observation's runtime type, while media rows point
            // back to it through typeof(SECOBS).
            con.ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK];
            con.InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK];
            con.Distance = CheckDistancePrecision(observation);
            con.PacpCode = observation.OBS_OpCode;
            con.Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2);
            con.Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value);
            con.Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value);
            con.ValuePercent = observation.OBS_Q3_Value;
            con.Joint = observation.OBS_AtJoint;
            con.ClockAtFrom = observation.OBS_ClockPos1;
            con.ClockTo = observation.OBS_ClockPos2;
            con.Remarks = observation.OBS_Memo;
            DateTime time;
            // Counter and VcrTime are set only when the time text parses as a DateTime; otherwise
            // both keep their defaults.
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out time))
            {
                // The parsed time of day becomes a number of seconds, e.g. "01:02:03" gives 3600 +
                // 120 + 3 = 3723 and VcrTime "010203".
                con.Counter = time.Hour * 60 * 60 + time.Minute * 60 + time.Second;
                con.VcrTime = time.ToString("HHmmss");
            }

            return con;
        }

        /// <summary>
        /// LACP counterpart of MapConditions that fills the same fields by the same rules, so a
        /// change to one usually belongs in both.
        /// </summary>
        public LacpConditionsV6 MapLacpConditions(SECOBS observation)
        {
            var con = new LacpConditionsV6();

            con.ConditionId = m_KeyMapping[observation.GetType(), observation.OBS_PK];
            con.InspectionId = m_KeyMapping[typeof(SECINSP), observation.OBS_Inspection_FK];
            con.Distance = CheckDistancePrecision(observation);
            con.PacpCode = observation.OBS_OpCode;
            con.Continuous = ContinousValue(observation.OBS_CD_Code1, observation.OBS_CD_Code2);
            con.Value1StDimension = MapDimensionValue(observation.OBS_Q1_Value);
            con.Value2NdDimension = MapDimensionValue(observation.OBS_Q2_Value);
            con.ValuePercent = observation.OBS_Q3_Value;
            con.Joint = observation.OBS_AtJoint;
            con.ClockAtFrom = observation.OBS_ClockPos1;
            con.ClockTo = observation.OBS_ClockPos2;
            con.Remarks = observation.OBS_Memo;
            DateTime time;
            if (!string.IsNullOrWhiteSpace(observation.OBS_TimeCtr) && DateTime.TryParse(observation.OBS_TimeCtr, out time))
            {
                con.Counter = time.Hour * 60 * 60 + time.Minute * 60 + time.Second;
                con.VcrTime = time.ToString("HHmmss");
            }

            return con;
        }

        /// <summary>
        /// Returns null when the observation has no distance. Otherwise it rounds with
        /// decimal.Round's default banker's rounding: 1 place for imperial inspections (10.25
        /// becomes 10.2) and 2 places otherwise (12.345 becomes 12.34).
        /// </summary>
        private decimal? CheckDistancePrecision(SECOBS obs)
        {
            decimal? value = obs.OBS_Distance;
            if (!value.HasValue)
            {
                value = null;
                return value;
            }

            // Reads the inspection through obs.SECINSP, so that navigation must be loaded whenever
            // a distance is present.
            if (obs.SECINSP.INS_IsImperial == true)
            {
                value = obs.OBS_Distance;
                return decimal.Round((decimal)value, 1);
            }
            else
            {
                value = obs.OBS_Distance;
                return decimal.Round((decimal)value, 2);
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string. Text that ToDecimal cannot turn into a number
        /// is passed through unchanged.
        /// </summary>
        private string MapDimensionValue(string qValue)
        {
            if (String.IsNullOrEmpty(qValue))
                return String.Empty;

            decimal? result = qValue.ToDecimal();
            if (result == null)
                return qValue;

            // A parsed value gets exactly three decimals, e.g. 12.5 becomes "12.500", with the
            // decimal separator of the current culture.
            return String.Format("{0:0.000}", result);
        }

        private string ContinousValue(string code1, string code2)
        {
            // Any code other than "1", including null or empty, is returned as is. For "1", code2
            // is appended: a numeric "5" is padded to "105", and non-numeric text is appended
            // unpadded, e.g. "1A".
            if (string.IsNullOrEmpty(code1) || code1 != "1")
                return code1;
            else
                return string.Format("{0}{1:00}", code1, int.TryParse(code2, out var number) ? (object)number : code2);
        }

        /// <summary>
        /// Builds an inspection media row from a media record. It finds the inspection through the
        /// record's SECOBS link and writes an empty location when the file path is null.
        /// </summary>
        public PacpMediaInspections MapMediaInspectionVideo(SECOBSMM secobsmm)
        {
            SECOBS obs = secobsmm.SECOBS;

            return new PacpMediaInspections()
            {
                MediaId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), obs.OBS_Inspection_FK],
                VideoName = secobsmm.OMM_FileName,
                VideoLocation = secobsmm.OMM_FilePath ?? string.Empty
            };
        }

        /// <summary>
        /// LACP counterpart of MapMediaInspectionVideo with the same key lookups and the same
        /// empty-string path default.
        /// </summary>
        public LacpMediaInspections MapLacpMediaInspectionVideo(SECOBSMM secobsmm)
        {
            SECOBS obs = secobsmm.SECOBS;

            return new LacpMediaInspections()
            {
                MediaId = m_KeyMapping[secobsmm.GetType(), secobsmm.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), obs.OBS_Inspection_FK],
                VideoName = secobsmm.OMM_FileName,
                VideoLocation = secobsmm.OMM_FilePath ?? string.Empty
            };
        }

        /// <summary>
        /// Links a media record to its condition through the observation foreign key. The path is
        /// copied as is, so a null path stays null here.
        /// </summary>
        public PacpMediaConditions MapMediaConditionPhoto(SECOBSMM media)
        {
            return new PacpMediaConditions
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath
            };
        }

        /// <summary>
        /// LACP counterpart of MapMediaConditionPhoto, except that a null path becomes an empty
        /// string.
        /// </summary>
        public LacpMediaConditions MapLacpMediaCondition(SECOBSMM media)
        {
            return new LacpMediaConditions()
            {
                MediaCondId = m_KeyMapping[media.GetType(), media.OMM_PK],
                ConditionId = m_KeyMapping[typeof(SECOBS), media.OMM_Observation_FK],
                ImageReference = media.OMM_FileName,
                ImagePath = media.OMM_FilePath ?? string.Empty
            };
        }

        /// <summary>
        /// Like MapMediaInspectionVideo but follows ParentObservation. For type "SCA" with a path,
        /// the path is placed under Module\ScanEx, e.g. "a.scn" becomes "Module\ScanEx\a.scn",
        /// unless the path is rooted, in which case Path.Combine keeps it as is. Other types keep
        /// the raw path, null included.
        /// </summary>
        public PacpMediaInspections MapMediaInspection(SECOBSMM media)
        {
            return new PacpMediaInspections()
            {
                MediaId = m_KeyMapping[media.GetType(), media.OMM_PK],
                InspectionId = m_KeyMapping[typeof(SECINSP), media.ParentObservation.OBS_Inspection_FK],
                VideoName = media.OMM_FileName,
                VideoLocation = media.OMM_Type.Equals("SCA") && media.OMM_FilePath != null
                    ? Path.Combine("Module\\ScanEx", media.OMM_FilePath)
                    : media.OMM_FilePath,
            };
        }

        #endregion ==================== METHODS =============================
    }
}
