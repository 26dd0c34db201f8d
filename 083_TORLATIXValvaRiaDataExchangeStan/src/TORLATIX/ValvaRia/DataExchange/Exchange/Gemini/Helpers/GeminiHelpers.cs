/*
 * Extension and static helpers for Gemini export and import. On the export side, they look up
 * related rows from the lists held in ValvariaModelExport: participants (joined through jobpx and
 * job), operator, job, nodes and photo media. They also map defect codes to S, E or P markers, and
 * queue photo copies in a MediaModel while returning the file name to write. On the import side,
 * they check that the first line starts with "[Inspection", then scan later lines for CodeSystem
 * and 2018-only field prefixes to choose a standard constant. Only GetDamageScore reaches the
 * entity context, by loading the SECSTAT collection on demand.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers
{
	public static class GeminiHelpers
	{
		/// <summary>
		/// Joins participants to jobpx rows on the participant key, then jobpx rows to jobs. It
		/// keeps pairs whose participant has the given type and whose job is the inspection's job,
		/// then projects the requested field. It returns null when nothing matches.
		/// </summary>
		public static string GetParticipantField(
		this ValvariaModelExport exportModel,
		SECINSP inspection,
		string type,
		Func<PARTICIPANT, string> participantField) =>
		exportModel.Participants
			.Join(exportModel.Jobpxs, participant => participant.P_PK, jobpx => jobpx.JPX_Participant_REF, (participant, jobpx) => new { participant, jobpx })
			.Join(exportModel.Jobs, a => a.jobpx.JPX_Job_FK, job => job.JOB_PK, (a, job) => new { a, job })
			.Where(a => a.a.participant.P_Type == type
					&& a.job.JOB_PK == inspection.INS_Job_FK)
			.Select(a => participantField(a.a.participant))
			.FirstOrDefault();

		public static OPERATOR GetRelatedOperator(this ValvariaModelExport exportModel, SECINSP inspection)
		{
			// A null reference returns null without scanning the list; a reference with no
			// matching operator also yields null.
			return inspection.INS_Operator_REF == null
				? null
				: exportModel.Operators.FirstOrDefault(f => f.OP_PK == inspection.INS_Operator_REF);
		}

		public static JOB GetRelatedJob(this ValvariaModelExport exportModel, SECINSP inspection)
		{
			return inspection.INS_Job_FK == null
				? null
				: exportModel.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
		}

		/// <summary>
		/// For a downstream inspection, "from" is the section's from node; otherwise the ends swap.
		/// GetToNodeKey mirrors this, so the two always return opposite ends.
		/// </summary>
		public static string GetFromNodeKey(this ValvariaModelExport exportModel, SECTION section, bool isDownStreamInspection)
		{
			return exportModel.GetNodeKey(isDownStreamInspection ? section.OBJ_FromNode_REF : section.OBJ_ToNode_REF);
		}

		public static string GetToNodeKey(this ValvariaModelExport exportModel, SECTION section, bool isDownStreamInspection)
		{
			return exportModel.GetNodeKey(isDownStreamInspection ? section.OBJ_ToNode_REF : section.OBJ_FromNode_REF);
		}

		/// <summary>
		/// A null reference, a missing node, and an empty or whitespace key all collapse to null,
		/// so callers test for a single "no key" value.
		/// </summary>
		private static string GetNodeKey(this ValvariaModelExport exportModel, Guid? nodePk)
		{
			if (nodePk != null)
			{
				var node = exportModel.Nodes.FirstOrDefault(f => f.OBJ_PK == nodePk);
				if (node != null && !string.IsNullOrWhiteSpace(node.OBJ_Key))
				{
					return node.OBJ_Key;
				}
			}
			return null;
		}

		/// <summary>
		/// Code2 "1" maps to S and "9" maps to E. Every other value, including null, maps to P.
		/// </summary>
		public static string GetContDefectValue(SECOBS observation)
			=> observation.OBS_CD_Code2 switch
			{
				"1" => "S",
				"9" => "E",
				_ => "P"
			};

		/// <summary>
		/// Keeps only characters matched by \d, so "AB-12c3" becomes "123". A null input makes
		/// Regex.Replace throw.
		/// </summary>
		public static string RemoveNonDigits(string str) => Regex.Replace(str, @"[^\d]", string.Empty);

		public static string GetContDefectValueWithDefectNumber(SECOBS observation)
		{
			// Leading zeros are trimmed from the SubstringSafe(1) part of Code1 before it is
			// appended. A part of "007" with Code2 "1" gives "S7". P never carries the number.
			var defectType = string.IsNullOrEmpty(observation.OBS_CD_Code1) ? string.Empty : observation.OBS_CD_Code1.SubstringSafe(1);
			defectType = defectType.TrimStart('0');
			return observation.OBS_CD_Code2 switch
			{
				"1" => $"S{defectType}",
				"9" => $"E{defectType}",
				_ => "P"
			};
		}

		public static decimal? GetDamageScore(SECINSP insp)
		{
			// A detached entity has no context to load SECSTAT from, so no score is reported
			// instead of calling Load.
			if (insp.EntityState == System.Data.Entity.EntityState.Detached) return null;
			if (!insp.SECSTAT.IsLoaded) insp.SECSTAT.Load();
			// Returns the first status row that is not deleted and has a total score, or null if
			// there is none.
			return insp.SECSTAT.FirstOrDefault(t => t.STA_Deleted == null && t.STA_TotalScore != null)?.STA_TotalScore;
		}

		public static bool TryGetGeminiVersion(StreamReader sr, out string dataExchangeStandardConst)
		{
			dataExchangeStandardConst = null;
			bool contains2018OnlyFields = false;
			bool noCodeSystemField = true;

			// If the first line does not start with "[Inspection", the stream is not a Gemini file
			// and the out value stays null.
			if (sr.ReadLine()?.StartsWith("[Inspection") != true)
			{
				return false;
			}

			string line = null;
			while ((line = sr.ReadLine()) != null)
			{
				// A CodeSystem=252 line decides the result at once, whatever fields have been seen
				// before it.
				if (line.Trim().StartsWith("CodeSystem=252"))
				{
					dataExchangeStandardConst = "GEMINI 252/2020";
					return true;
				}
				if (line.Trim().StartsWith("CodeSystem="))
					noCodeSystemField = false;
				// Matching is by prefix on the trimmed line, so "InspectedDate=..." counts.
				if (InspectionFieldsThatExistInGemini2018ButDoesntInGemini.Any(f => line.Trim().StartsWith(f)))
					contains2018OnlyFields = true;

				// Both a CodeSystem line and a 2018-only field must have appeared, in either
				// order, before 2018 is reported. The check runs after each line, so the scan
				// stops at the line that completes the pair. For example, a file with
				// InspectedDate but no CodeSystem line reaches the end and returns false.
				if (contains2018OnlyFields && !noCodeSystemField)
				{
					dataExchangeStandardConst = "GEMINI 235/2018";
					return true;
				}
			}

			return false;
		}

		public static bool IsGeminiFile(string fileName)
		{
			// FileShare.ReadWrite allows reading a file that another handle has open for writing.
			using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (var sr = new StreamReader(fs, Encoding.Default))
				{
					return sr.ReadLine()?.StartsWith("[Inspection") == true;
				}
			}
		}

		/// <summary>
		/// Unlike TryGetGeminiVersion, one 2018-only field is enough here; CodeSystem is not
		/// required.
		/// </summary>
		public static bool IsGemini2018File(string fileName)
		{
			using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (var sr = new StreamReader(fs, Encoding.Default))
				{
					if (sr.ReadLine()?.StartsWith("[Inspection") != true)
					{
						return false;
					}

					string line = null;
					while ((line = sr.ReadLine()) != null)
					{
						if (InspectionFieldsThatExistInGemini2018ButDoesntInGemini.Any(f => line.Trim().StartsWith(f))) 
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Used by both detectors as line prefixes, so the order of entries does not affect the
		/// result.
		/// </summary>
		private static string[] InspectionFieldsThatExistInGemini2018ButDoesntInGemini = new[]{
			"InspectionMethod", "FromPointID", "ToPointID", "PipeSlopeMeasuring", "InspectedDate",
			"OperatorName", "InspectionCompany", "OperatorWorkorder", "Precipitation", "Temperature",
			"FlowControlAction", "PipeStatus", "RenovateMethod", "LiningMaterial"
		};

		private const string PhotoSubDirectory = "Photo";

		public static string GetSecobsPhotoName(this ValvariaModelExport exportModel, Guid obsPk)
		{
			// Only media rows of type "PI1" count. An empty string instead of null lets
			// AttachPhotoMedia test with IsNullOrEmpty.
			return exportModel.SectionObservationMedias.FirstOrDefault(f => f.OMM_Observation_FK == obsPk && f.OMM_Type == "PI1")?.OMM_FileName ?? string.Empty;
		}

		public static string GetNodobsPhotoName(this ValvariaModelExport exportModel, Guid obsPk)
		{
			return exportModel.NodeObservationMedias.FirstOrDefault(f => f.OMM_Observation_FK == obsPk && f.OMM_Type == "PI1")?.OMM_FileName ?? string.Empty;
		}

		public static string AttachPhotoMedia(MediaModel mediaModel, ValvariaModelExport exportModel, DataExchangeExportConfig config, SECOBS observation)
		{
			return AttachPhotoMedia(mediaModel, exportModel, config, observation.OBS_PK, "Picture\\Sec", GetSecobsPhotoName);
		}

		public static string AttachPhotoMedia(MediaModel mediaModel, ValvariaModelExport exportModel, DataExchangeExportConfig config, NODOBS observation)
		{
			return AttachPhotoMedia(mediaModel, exportModel, config, observation.OBS_PK, "Picture\\Nod", GetNodobsPhotoName);
		}

		private static string AttachPhotoMedia(MediaModel mediaModel, ValvariaModelExport exportModel, DataExchangeExportConfig config, Guid observationPK, string pictureSubdir, Func<ValvariaModelExport, Guid, string> GetPhotoName)
		{
			// When export is off or there is no photo, nothing is queued and an empty name is
			// returned.
			if (config.ExportingMediaFilesType == ExportingMediaFilesType.DoNotExport) return string.Empty;

			var sourceName = GetPhotoName(exportModel, observationPK);
			if (string.IsNullOrEmpty(sourceName)) return string.Empty;

			// The source lies under the project's picture subfolder; the target goes into a Photo
			// folder beside the export file. Only a copy job is added here; no file is touched.
			var targetName = GetTargetFileName(mediaModel, sourceName);
			var outdir = Path.GetDirectoryName(config.ExportFileName);
			var fileModel = new MediaFileModel
			{
				InputFile = Path.Combine(config.ProjectPath, pictureSubdir, sourceName),
				OutputFile = Path.Combine(outdir, PhotoSubDirectory, targetName)
			};
			mediaModel.Files.Add(fileModel);
			return targetName;
		}

		private static string GetTargetFileName(MediaModel mediaModel, string sourceName)
		{
			// Renamings are matched on the bare file name, but the replacement is applied to the
			// whole source string, so any directory part is kept. For example, "a\x.jpg" with
			// x.jpg renamed to y.jpg gives "a\y.jpg".
			var oldName = Path.GetFileName(sourceName);
			var renamings = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == oldName);
			if (renamings == null || string.IsNullOrEmpty(renamings.TargetName))
			{
				return sourceName;
			}
			return sourceName.Replace(oldName, renamings.TargetName);
		}
	}
}
