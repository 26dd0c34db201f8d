/*
 * Fills a GEMINI 2018 inspection record from the ValvaRia export model by overriding the mapping
 * hooks of GeminiStandardModelCreatingHandler. Each override writes string values into
 * inspection.Data under the field names the text export looks up. MapObservations adds one
 * ObservationsData row per observation to inspection.Observations. Several overrides read the
 * shared _exportModel through GeminiHelpers, and MapSection runs the base mapping before adding
 * its own fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using TORLATIX.ValvaRia.Template;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    public class Gemini2018StandardModelCreatingExportHandler : GeminiStandardModelCreatingHandler
    {
        /// <summary>
        /// Only observation op codes of exactly this length produce a characterization; any other
        /// length yields an empty string.
        /// </summary>
        private readonly int CHARACTERIZATION_OP_CODE_LENGTH = 5;

        public Gemini2018StandardModelCreatingExportHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void MapProject(InspectionData inspection, PROJECT project)
        {
            // A null memo becomes an empty string, so the key is present but blank.
            inspection.Data["EmployerComment"] = project.PRJ_Memo ?? string.Empty;
        }

        protected override void MapParticipant(SECINSP secinsp, InspectionData inspection)
        {
            // Participants are picked by role code, "CLI" for the employer and "CON" for the
            // inspection company; if no participant is found, the field is stored as an empty
            // string.
            inspection.Data["Employer"] =
                GeminiHelpers.GetParticipantField(_exportModel, secinsp, "CLI", p => p.P_Name1)
                ?? string.Empty;

            inspection.Data["InspectionCompany"] =
                GeminiHelpers.GetParticipantField(_exportModel, secinsp, "CON", p => p.P_Name1)
                ?? string.Empty;
        }

        protected override void MapNodesFromSection(SECTION section, InspectionData inspection)
        {
			// The downstream flag is passed on so the helper can choose which end of the section
			// is the start point; an empty key leaves FromPointID unset rather than blank.
			var nodeFromKey = GeminiHelpers.GetFromNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            if (!string.IsNullOrEmpty(nodeFromKey))
            {
                inspection.Data["FromPointID"] = nodeFromKey;
            }

			var nodeToKey = GeminiHelpers.GetToNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            if (!string.IsNullOrEmpty(nodeToKey))
            {
                inspection.Data["ToPointID"] = nodeToKey;
            }
		}

		protected override void MapSection(SECTION section, InspectionData inspection)
        {
            // The base mapping runs first, so these three fields are added after, or overwrite,
            // whatever the base wrote.
            base.MapSection(section, inspection);
            inspection.Data["PipeStatus"] = section.OBJ_State;
            inspection.Data["RenovateMethod"] = section.OBJ_LiningType;
            inspection.Data["LiningMaterial"] = section.OBJ_Lining;
        }

        protected override void MapInspection(InspectionData inspection, SECINSP secinsp)
        {
            inspection.Data["Workorder"] = secinsp.INS_OrderNumber;
            inspection.Data["Purpose"] = secinsp.INS_Purpose;
            inspection.Data["InspectionMethod"] = secinsp.INS_Method;
            inspection.Data["CodeSystem"] = "234";
            inspection.Data["PipeSlopeMeasuring"] = secinsp.INS_HeightQuality;
            // Without a start date, InspectedDate is left out entirely; otherwise it is written
            // invariantly, e.g. 7 March 2018 becomes "2018.03.07".
            if (secinsp.INS_StartDate != null)
            {
                inspection.Data["InspectedDate"] = secinsp.INS_StartDate.Value.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
            }
            inspection.Data["Precipitation"] = secinsp.INS_Weather;
            inspection.Data["Temperature"] = secinsp.INS_Temperature;
            inspection.Data["FlowControlAction"] = secinsp.INS_Drainage;
            // A missing cleaned flag is exported as "0" rather than left empty.
            inspection.Data["PreWashed"] = secinsp.INS_Cleaned?.ToString() ?? "0";
            inspection.Data["Comment"] = secinsp.INS_Memo;

            var damageScore = GeminiHelpers.GetDamageScore(secinsp);

            // A missing score becomes 0, and the "0" format drops the decimals with rounding, e.g.
            // 3.6 is written as "4".
            inspection.Data["DamageScore"] = $"{damageScore ?? 0:0}";
        }

        protected override void MapJob(JOB job, InspectionData inspection)
        {
            inspection.Data["OrderID"] = job.JOB_Number;
            inspection.Data["ArchiveRef"] = job.JOB_ContractNumber;
        }

        protected override void MapOperator(SECINSP secinsp, InspectionData inspection)
        {
            var dataOperator = GeminiHelpers.GetRelatedOperator(_exportModel, secinsp);
            // Without a related operator, OperatorName is not set at all.
            if (dataOperator == null)
            {
                return;
            }
            inspection.Data["OperatorName"] = dataOperator.OP_Key;
        }

        /// <summary>
        /// Builds the characterization from the letters of a 5-character op code plus OBS_Char2.
        /// For example, op code "ABC12" with an empty Char2 gives "ABC"; with Char2 "D" it gives
        /// "ABC,ABD", i.e. the letters, a comma, then the letters with the last one replaced by
        /// Char2. Hyphens in the result become underscores.
        /// </summary>
        private string GetCharacterization(SECOBS obs)
        {
            var characterization = string.Empty;
            if (string.IsNullOrWhiteSpace(obs.OBS_OpCode))
            {
                return characterization;
            }
            if (obs.OBS_OpCode.Length == CHARACTERIZATION_OP_CODE_LENGTH)
            {
                string obsCodeLetters = Regex.Replace(obs.OBS_OpCode, @"\d", string.Empty);
                string characterization2 = obs.OBS_Char2;

                if (string.IsNullOrWhiteSpace(characterization2))
                {
                    characterization = (obsCodeLetters ?? "");
                }
                else
                {
                    characterization = (obsCodeLetters + "," + obsCodeLetters.Remove(obsCodeLetters.Length - 1, 1) + characterization2);
                }
            }
            return characterization.Replace("-", "_");
        }

        /// <summary>
        /// For "VN" observations the water level is the rank value; for all other observations the
        /// rate value is used. If there is no value, or ToInteger returns null, the rank is empty;
        /// otherwise it is written as a plain integer, e.g. 7 gives "7".
        /// </summary>
        private string GetRank(SECOBS obs)
        {
            string rank = String.Empty;
            decimal? values = (obs.OBS_OpCode == "VN") ? obs.OBS_WaterLevel : obs.OBS_RateValue;
            if (values != null)
            {
                int? rn = values.Value.ToInteger();
                if (rn != null)
                {
                    rank = rn.Value.ToString("##0", CultureInfo.InvariantCulture);
                }
            }
            return rank;
        }

        /// <summary>
        /// Only the first two characters of the op code are exported, e.g. "ABC12" becomes "AB"; a
        /// null code becomes an empty string.
        /// </summary>
        private string GetObservationCodeToExport(SECOBS obs)
        {
            if (obs.OBS_OpCode?.Length > 2)
            {
                return obs.OBS_OpCode.Substring(0, 2);
            }
            return obs.OBS_OpCode ?? string.Empty;
        }

        protected override void MapObservations(ValvariaModelExport exportModel, SECINSP secinsp, InspectionData inspection)
        {
            // Keeps only observations of this inspection that have no deletion mark, in sort
            // order, because the row order here becomes the Obs1, Obs2, … numbering in the text
            // file.
            List<SECOBS> observations =
                exportModel
                .SectionObservations
                .Where(f => f.OBS_Inspection_FK == secinsp.INS_PK && !f.OBS_Deleted.HasValue)
                .OrderBy(t => t.OBS_SortOrder)
                .ToList();

            foreach (SECOBS obs in observations)
            {
                //if TIME_CENTRAL is unparsable, assume it is empty
                string positionVideo =
                    (!string.IsNullOrEmpty(obs.OBS_TimeCtr) && DateTime.TryParse(obs.OBS_TimeCtr, out DateTime timeCentral)) ?
                    timeCentral.ToString("HH:mm:ss", CultureInfo.InvariantCulture) : null;

                // Every row is built with the same set of keys, which matters because the text
                // writer takes the column header from the first observation only.
                ObservationsData observationsData = new ObservationsData
                {
                    ["Distance"] = ConversionExtensions.ToString(obs.OBS_Distance, "0.00", CultureInfo.InvariantCulture),
                    ["Observation"] = GetObservationCodeToExport(obs),
                    ["Type"] = GeminiHelpers.GetContDefectValueWithDefectNumber(obs),
                    ["MeasuredValue"] = obs.OBS_Q2_Value,
                    ["MeasuredAccuracy"] = obs.OBS_O3_Value,
                    ["Characterization"] = GetCharacterization(obs),
                    ["ClockPos"] = GeminiIniHelper.GetObsClockString(obs),
                    ["Rank"] = GetRank(obs),
                    ["Photo"] = GeminiHelpers.AttachPhotoMedia(m_mediaModel, exportModel, m_config, obs),
                    ["VideoPos"] = positionVideo,
                    ["Comment"] = obs.OBS_Observation + (string.IsNullOrEmpty(obs.OBS_Memo) ? string.Empty : " " + obs.OBS_Memo)
                };

                inspection.Observations.Add(observationsData);
            }
        }
    }
}
