/*
 * Fills the ValvaRia import model in the context from an Infonet standard model, after checking
 * the standard and that at least one section exists. The job and project are created first and
 * take their keys and contractor from the first survey row only, since sections and nodes later
 * attach to the first project in the model. Sections, nodes and operators are looked up by key or
 * name in the model before being created, so survey rows that share them reuse one entity, while
 * each row always adds a new inspection. Context and config are held in fields for the helpers of
 * the current request.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ImportHandlers
{
	/// <summary>
	/// Maps an Infonet standard model into the ValvaRia import model: one job and project, then per
	/// survey row a section, operator, inspection, two condition statistics and its observations.
	/// </summary>
	internal class InfonetVxModelMappingHandler : VxModelMappingHandler
	{
		private DataExchangeImportConfigInfonet m_config;
		private MediaImportModel m_mediaImportModel;

		/// <summary>
		/// Values stored in INS_InspectionDir: an Infonet Setup of "D" in any case maps to 1, any
		/// other non-empty Setup to 0.
		/// </summary>
		private const int ValvariaInspectionDirectionAgainstTheFlow = 0;
		private const int ValvariaInspectionDirectionWithTheFlow = 1;

		private const string InfonetInspectiondirDownstream = "D";
		/// <summary>
		/// Compared case-sensitively, so only "Y" sets INS_Cleaned to 1 and "y" gives 0.
		/// </summary>
		private const string InfonetPrecleanedTrueValue = "Y";

		public InfonetVxModelMappingHandler(DataExchangeHandler successor)
			: base(successor)
		{ }

		/// <summary>
		/// Assigned first in HandleRequestInternal; CreateJobAndProject and CreateMultimedia read
		/// it, so they must run after that assignment.
		/// </summary>
		private DataExchangeContext m_context;

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			m_context = context;

			EnsureStandardIsValid(m_context, new[] { "INFONET" });

			var standardModel = m_context.GetStandardModel<InfonetStandardModel>();
			EnsureModelHasData(standardModel);

			var model = m_context.GetValvariaModel<ValvariaModelImport>();
			m_config = m_context.GetConfig<DataExchangeImportConfigInfonet>();
			m_mediaImportModel = m_context.GetMediaModel<MediaImportModel>();

			// Must precede the section loop, because MapSection and the node helpers read
			// model.Projects.FirstOrDefault() to set OBJ_Project_FK.
			CreateJobAndProject(standardModel, model);

			foreach (var import in standardModel.Sections)
			{
				// Order matters: the section and operator PKs feed the inspection, whose PK then
				// keys the statistics and the observations.
				var sectionPk = MapSection(import, model);
				var operatorId = MapOperator(model, import);
				var inspectionPk = MapInspection(import, model, sectionPk, operatorId);

				MapSecStat(import, model, sectionPk, inspectionPk);

				// Copy of the loop variable captured by the filter lambda below.
				var sectionClone = import;
				// The whole observation list is scanned once per survey row; an observation whose
				// SurveyId matches no row is never imported.
				foreach (var observation in standardModel.Observations.Where(f => f.SurveyId == sectionClone.SurveyId))
				{
					CreateObservation(observation, model, inspectionPk);
				}
			}
		}

		private void CreateJobAndProject(InfonetStandardModel standardModel, ValvariaModelImport model)
		{
			var job = CreateProjectJob(m_context, 0);
			var project = CreateProject(m_context);

			// Only the first survey row supplies project name, job number and contractor; values
			// on later rows are ignored.
			var section = standardModel.Sections.FirstOrDefault();
			if (section != null)
			{
				project.PRJ_Key = section.ProjectName;
				job.JOB_Key = section.JobNumber;

				MapParticipant(model, job, section.Contractor);
			}

			model.Jobs.Add(job);
			model.Projects.Add(project);
		}

		private void MapParticipant(ValvariaModelImport model, JOB job, string contractor)
		{
			// Without a contractor neither a participant nor a job link is added.
			if (string.IsNullOrEmpty(contractor))
			{
				return;
			}

			var participantId = Guid.NewGuid();

			model.Participants.Add(new PARTICIPANT
			{
				P_PK = participantId,
				P_Key = contractor,
				P_Name1 = contractor,
				P_Type = "CON"
			});

			// Links the job to the new participant through its PK, both typed "CON".
			model.Jobpxs.Add(new JOBPX
			{
				JPX_PK = Guid.NewGuid(),
				JPX_Job_FK = job.JOB_PK,
				JPX_Type = "CON",
				JPX_Participant_REF = participantId,
			});
		}

		private Guid MapOperator(ValvariaModelImport model, SectionInfonet section)
		{
			// Matched on OP_Name1, so rows with the same SurveyedBy share one operator across the
			// whole import.
			var op = model.Operators.FirstOrDefault(f => f.OP_Name1 == section.SurveyedBy);
			if (op != null)
			{
				return op.OP_PK;
			}

			var operatorId = new OPERATOR
			{
				OP_PK = Guid.NewGuid(),
				OP_Key = section.SurveyedBy,
				OP_Type = "UKN",
				OP_Name1 = section.SurveyedBy ?? "",
			};

			model.Operators.Add(operatorId);

			return operatorId.OP_PK;
		}

		private void MapSecStat(SectionInfonet section, ValvariaModelImport model, Guid sectionPk, Guid inspectionPk)
		{
			// Each inspection gets a "STR" statistic from the structural grades and an "OPE" one
			// from the service grades; only the operational one carries a total score.
			var structuralStat = new SECSTAT
			{
				STA_PK = Guid.NewGuid(),
				STA_Section_REF = sectionPk,
				STA_Inspection_FK = inspectionPk,
				STA_Type = "STR",
				STA_PeakScore = section.StrPeakGrade,
				STA_MeanScore = section.StrMeanGrade,
				STA_DefectCount = section.StrNoDef,
			};

			var operationalStat = new SECSTAT
			{
				STA_PK = Guid.NewGuid(),
				STA_Section_REF = sectionPk,
				STA_Inspection_FK = inspectionPk,
				STA_Type = "OPE",
				STA_PeakScore = section.SerPeakGrade,
				STA_MeanScore = section.SerMean,
				STA_TotalScore = section.SerTotal,
				STA_DefectCount = section.SerNoDef,
			};

			model.SectionStat.Add(structuralStat);
			model.SectionStat.Add(operationalStat);
		}

		private void CreateObservation(ObservationInfonet import, ValvariaModelImport model, Guid inspectionPk)
		{
			var secObsModel = new SECOBS
			{
				OBS_PK = Guid.NewGuid(),
				OBS_Inspection_FK = inspectionPk,

				OBS_SortOrder = import.ObsId,

				OBS_Distance = import.RelDistFrom,
				OBS_CD_Code1 = import.Continuity,
				OBS_OpCode = import.Condition,
				OBS_ClockPos1 = import.PositionFrom,
				OBS_ClockPos2 = import.PositionTo,
				OBS_Memo = import.Remarks,
			};

			// ExcludeMediaFiles skips photo records entirely; any other setting creates one when
			// the observation names a photo file.
			if (m_config.ImportingMediaFilesType != ImportingMediaFilesType.ExcludeMediaFiles)
			{
				CreateMultimedia(import, model, secObsModel.OBS_PK);
			}

			model.SectionObservations.Add(secObsModel);
		}

		private void CreateMultimedia(ObservationInfonet observation, ValvariaModelImport model, Guid observationPk)
		{
			if (string.IsNullOrEmpty(observation.PhotoFileName))
			{
				return;
			}

			var multi = new SECOBSMM
			{
				OMM_PK = Guid.NewGuid(),
				OMM_Observation_FK = observationPk,
				OMM_FileNo = observation.PhotoNumber,
				OMM_FileName = observation.PhotoFileName ?? String.Empty,
				OMM_Type = "PI1",
				OMM_SortOrder = observation.PhotoNumber,
			};

			model.SectionMedias.Add(multi);

			// Media paths are resolved against the folder of the import file; the SECOBSMM is
			// already in the model before this call.
			AddMediaToImport(m_context, System.IO.Path.GetDirectoryName(m_config.ImportFileName), multi);
		}

		private Guid MapSection(SectionInfonet import, ValvariaModelImport model)
		{
			// A key mapped from an earlier survey row is reused, so repeated surveys of the same
			// pipe become several inspections of one section.
			var section = model.Sections.FirstOrDefault(f => f.OBJ_Key == import.PipeAssetNo);
			if (section != null)
			{
				return section.OBJ_PK;
			}

			var newSection = new SECTION
			{
				OBJ_PK = Guid.NewGuid(),
				OBJ_Key = import.PipeAssetNo,

				OBJ_SortOrder = import.SurveyId,

				OBJ_FromNode_REF = CreateFromNode(import, model),
				OBJ_ToNode_REF = CreateToNode(import, model),

				OBJ_Material = import.Material,
				OBJ_Size1 = import.DiaHeight,
				OBJ_Size2 = import.Diameter,
				OBJ_Length = import.LineLength,
				OBJ_PipeLength = import.JointSpacing,
				OBJ_Usage = import.Use,
				OBJ_Shape = import.Shape,
				OBJ_StreetKey = import.UpStreetNum,
				OBJ_Street = import.UpLocation,
				OBJ_ConnectionName = import.LineNo,
				OBJ_Type = "SEC",
			};

			var project = model.Projects.FirstOrDefault();
			if (project != null)
			{
				newSection.OBJ_Project_FK = project.PRJ_PK;
			}

			model.Sections.Add(newSection);

			return newSection.OBJ_PK;
		}

		private Guid MapInspection(SectionInfonet import, ValvariaModelImport model, Guid sectionPk, Guid operatorId)
		{
			var inspection = new SECINSP
			{
				INS_PK = Guid.NewGuid(),
				INS_Section_FK = sectionPk,

				INS_SortOrder = import.SurveyId,

				INS_Priority = import.Criticality,
				INS_StartDate = import.DateStarted,
				INS_State = import.CompStatus,
				INS_Memo = import.Comments,

				INS_Operating = import.PipeStatus,
				INS_VideoMedia = import.VideoRecorderNo,
				INS_ContractNumber = import.ContractNo,
				INS_Weather = import.Weather,
				INS_StartTime = import.TimeStarted,
				INS_PhotoRef = import.Drawing,
				INS_Type = "TVI",

				INS_Catalog_REF = model.DefaultSecCatalogId,
				INS_Template_REF = model.DefaultSecTemplateId,
				INS_Operator_REF = operatorId,
			};

			
			// Example: Setup "d" upper-cases to "D", giving direction 1 and DsSurveyedDistance as
			// inspected length; "U" gives 0 and UsSurveyedDistance.
			if (!string.IsNullOrEmpty(import.Setup))
			{
				inspection.INS_InspectionDir = (import.Setup.ToUpperInvariant() == InfonetInspectiondirDownstream) ? ValvariaInspectionDirectionWithTheFlow : ValvariaInspectionDirectionAgainstTheFlow;
			}

			if (!string.IsNullOrEmpty(import.PreCleaned))
			{
				inspection.INS_Cleaned = (import.PreCleaned == InfonetPrecleanedTrueValue) ? 1 : 0;
			}

			// An empty Setup leaves the direction unset but still takes UsSurveyedDistance as the
			// inspected length.
			inspection.INS_InspectedLength = (string.IsNullOrEmpty(import.Setup) || import.Setup.ToUpperInvariant() != InfonetInspectiondirDownstream)
					? import.UsSurveyedDistance
					: import.DsSurveyedDistance;

			model.SectionInspections.Add(inspection);

			return inspection.INS_PK;
		}

		/// <summary>
		/// Deduplicated by UsNode key, as CreateToNode is by DsNode; a node created from one row
		/// keeps that row's depth, type and address when later rows reference it.
		/// </summary>
		private Guid CreateFromNode(SectionInfonet import, ValvariaModelImport model)
		{
			var node = model.Nodes.FirstOrDefault(f => f.OBJ_Key == import.UsNode);
			if (node != null)
			{
				return node.OBJ_PK;
			}

			var newNode = new NODE
			{
				OBJ_PK = Guid.NewGuid(),
				OBJ_Key = import.UsNode,
				OBJ_DepthToInvert = import.UpDepth,
				OBJ_NodeType = import.UpNodeType,

				OBJ_Type = "NOD",
				OBJ_StreetKey = import.UpStreetNum,
				OBJ_Street = import.UpLocation,
			};

			var project = model.Projects.FirstOrDefault();
			if (project != null)
			{
				newNode.OBJ_Project_FK = project.PRJ_PK;
			}

			model.Nodes.Add(newNode);

			return newNode.OBJ_PK;
		}

		private Guid CreateToNode(SectionInfonet import, ValvariaModelImport model)
		{
			var node = model.Nodes.FirstOrDefault(f => f.OBJ_Key == import.DsNode);
			if (node != null)
			{
				return node.OBJ_PK;
			}

			var newNode = new NODE
			{
				OBJ_PK = Guid.NewGuid(),
				OBJ_Key = import.DsNode,
				OBJ_DepthToInvert = import.DownDepth,
				OBJ_NodeType = import.DownNodeType,

				OBJ_Type = "NOD",
				OBJ_StreetKey = import.DownStreetNum,
				OBJ_Street = import.DownLocation
			};

			var project = model.Projects.FirstOrDefault();
			if (project != null)
			{
				newNode.OBJ_Project_FK = project.PRJ_PK;
			}

			model.Nodes.Add(newNode);

			return newNode.OBJ_PK;
		}

		private void EnsureModelHasData(InfonetStandardModel standardModel)
		{
			if (standardModel == null)
			{
				throw new InvalidOperationException("No data to process. There is no standard model.");
			}

			// Only sections are required; an empty observation list just yields inspections
			// without observations.
			if (standardModel.Sections == null || standardModel.Sections.Count == 0)
			{
				throw new InvalidOperationException("No data to process. There is no import section.");
			}
		}

		/// <summary>
		/// Marks the job built by the base class with "Infonet" as its default standard.
		/// </summary>
		protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
		{
			var json = base.CreateProjectJob(context, jobCount);
			json.JOB_DefStandard = "Infonet";
			return json;
		}
	}
}
