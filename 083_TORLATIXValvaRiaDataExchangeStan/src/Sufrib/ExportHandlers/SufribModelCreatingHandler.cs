/*
 * Builds a SUFRIB standard model from the ValvaRia export data held in the context, turning each
 * export group into a GroupSufrib with header data, section (Rioo) records and node (Put) records.
 * HandleRequestInternal stores the context, export model and user database in fields. CreateModel
 * then caches the inspections and the filtered sections and nodes, and FillGroup reads those
 * caches for every group. FillPutNode runs its own user-database queries for each node's parts,
 * entries and observations, passing each loaded entity to Detach once its values are copied.
 * Groups with no matching records are dropped, and the finished model is handed back through
 * SetStandardModel.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers
{
	using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
	using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
	using Entities;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.IO;
	using System.Linq; 

	using ValvaRia.Data.EF;
	using Models;
	using  TORLATIX.Data;
	using Base.Common;
	/// Convert EF ValvaRia data to Sufrib export entities
	public partial class SufribModelCreatingHandler : ModelCreatingHandler
	{
		#region Observation properties translation tables

		private static List<NEN3399_EN13508_ObsTranslation> _nen3399_en13508_translations = null;

		#endregion

		#region Sufrib Model Creating Handler

		public SufribModelCreatingHandler(DataExchangeHandler successor)
		: base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			// These fields must be set before CreateModel runs, because every Fill method reads
			// them instead of taking parameters.
			m_context = context;
			m_model = context.GetValvariaModel<ValvariaModelExport>();
			m_userDb = context.GetDatabaseContext<ExportDatabase>().UserDatabase.Entity;

			CreateModel();
		}

		private WCUSEREntities m_userDb;
		private DataExchangeContext m_context;
		private ValvariaModelExport m_model; 
		private List<SECINSP> m_sectionInspections;
		private List<NODINSP> m_nodeInspections;
		private Dictionary<Guid, SECTION> m_filteredSectionAndLaterals;
		private Dictionary<Guid, NODE> m_filteredNodes;
		/// <summary>
		/// Overwritten by each FillGroup call, so it only holds the directory of the group
		/// currently being filled.
		/// </summary>
		private string _exportGroupPath;


		private void CreateModel()
		{
			var sufribModel = new SufribStandardModel();
			sufribModel.Groups = new List<GroupSufrib>();

			var exportGroupQuery = MakeExportGroupQuery();

			// Materialized once so each group filters an in-memory snapshot. The dictionaries give
			// constant-time lookup per inspection, and ToDictionary throws if two filtered objects
			// share an OBJ_PK.
			m_sectionInspections = m_model.SectionInspections.ToList();
			m_nodeInspections = m_model.NodeInspections.ToList();
			m_filteredSectionAndLaterals = m_model.FilteredSections.ToDictionary(x => x.OBJ_PK, x => x);
			m_filteredNodes = m_model.FilteredNodes.ToDictionary(x => x.OBJ_PK, x => x);

			// The counter only advances when a group is kept, so numbers stay consecutive. For
			// groups A (empty), B and C, A and B are both tried with 0, A is dropped, B keeps 0
			// and C gets 1.
			var groupNumber = 0;
			foreach (var exportedGroup in exportGroupQuery)
			{
				var groupSufrib = FillGroup(exportedGroup, groupNumber);

				if (groupSufrib != null)
				{
					groupNumber += 1;
					sufribModel.Groups.Add(groupSufrib);
				}
			}

			m_context.SetStandardModel(sufribModel);
		}

		private GroupSufrib FillGroup(ExprotedGroupModel exportedGroup, int number)
		{
			// First throws when the model has no project, and this single project fills the header
			// of every group.
			var project = m_model.Projects.First();
			var client = m_model.Participants.Where(p => p.P_PK == exportedGroup.ClientRef).Select(p => p.P_Name1).FirstOrDefault();
			// An unknown contractor becomes "-", while an unknown client stays null.
			var contractor = m_model.Participants.Where(p => p.P_PK == exportedGroup.ContractoRef).Select(p => p.P_Name1).FirstOrDefault() ?? "-";
			var fileName = m_context.GetConfig<DataExchangeExportConfig>().ExportFileName;
			var dbName = Path.GetFileNameWithoutExtension(fileName);
			// The export file name is used as the parent folder. For "out\export.db" and number 2
			// this gives folder "out\export.db\2" and files "export_2.rib" and "export_2.rmb"
			// inside it.
			_exportGroupPath = Path.Combine(fileName, number.ToString());
			var ribFilePath = Path.Combine(_exportGroupPath, $"{dbName}_{number}.rib");
			var rmbFilePath = Path.Combine(_exportGroupPath, $"{dbName}_{number}.rmb");
			var group = new GroupSufrib()
			{
				HeaderInformation = new AlgeSufrib()
				{
					City = exportedGroup.City,
					ClientName = client,
					ContractorName = contractor,
					InspectionMethod = exportedGroup.InspectionMethod,
					ReasonOfInspection = exportedGroup.ReasonOfInspection,
					Norm = "SUFRIB2.1",
					ProjectRef1 = project.PRJ_ID,
					ProjectRef2 = project.PRJ_OfficeId,
					Comment = project.PRJ_Memo,
					RibFilePath = ribFilePath,
					RmbFilePath = rmbFilePath
				},
				Sections = new List<RiooSufrib>(),
				Nodes = new List<PutSufrib>(),
				DirectoryPath = _exportGroupPath
			};

			var sectionInspections = m_sectionInspections
				.Where(x => IsInGroup(exportedGroup, x.INS_Job_FK, x.INS_Purpose, x.INS_Method))
				.ToList();

			foreach (var si in sectionInspections)
			{
				// Inspections whose section is not among the filtered sections or laterals are
				// silently skipped. The same applies to node inspections below.
				if (m_filteredSectionAndLaterals.TryGetValue(si.INS_Section_FK, out var section))
				{
					var sufribSection = FillRiooSection(si, section);

					group.Sections.Add(sufribSection);
				}
			}

			var nodeInspections = m_nodeInspections
				.Where(x => IsInGroup(exportedGroup, x.INS_Job_FK, x.INS_Purpose, x.INS_Method))
				.ToList();

			foreach (var ni in nodeInspections)
			{
				if (m_filteredNodes.TryGetValue(ni.INS_Node_FK, out var node))
				{
					var sufribPutSection = FillPutNode(ni, node);

					group.Nodes.Add(sufribPutSection);
				}
			}
			// Returning before the directory step means empty groups leave no folder on disk.
			if (group.Nodes.Count == 0 && group.Sections.Count == 0)
			{
				return null;
			}

			if (!Directory.Exists(_exportGroupPath))
			{
				Directory.CreateDirectory(_exportGroupPath);
			}

			return group;
		}
		private PutSufrib FillPutNode(NODINSP inspection, NODE node)
		{
			// The X/Y text is only built when both values exist, otherwise it is an empty string.
			// Z is passed through even when null.
			var coordX = ShapeWKTHelper.GetX(node.OBJ_Shape_WKT);
			var coordY = ShapeWKTHelper.GetY(node.OBJ_Shape_WKT);
			var coordZ = ShapeWKTHelper.GetZ(node.OBJ_Shape_WKT);


			var putNode = new PutSufrib()
			{
				NodeName = node.OBJ_Key,
				NodeCoordinateXy = coordX != null && coordY != null ? FormatCoordinateXY((decimal)coordX, (decimal)coordY) : string.Empty,
				NodeCoordinateZ = coordZ,
				StreetName = node.OBJ_Street,
				Situation = node.OBJ_Situation,
				Location = node.OBJ_District,
				Zone = node.OBJ_AssetNumber,
				LocationDetails = node.OBJ_Ownership,
				NodeType = node.OBJ_NodeType,
				DrawingNumber = inspection.INS_MapNumber,
				VerticalRef = inspection.INS_RadialRef,
				AxialRef = inspection.INS_AxialRef,
				InspectionDate = inspection.INS_StartDate,
				InspectionStartTime = inspection.INS_StartTime,
				TapeLocation = inspection.INS_VideoType,
				MediaLocation = inspection.INS_PhotoMedia,
				VideoLocation = "A",
				MediaNumber = GetMediaNumber(inspection),
				VideoNumber = GetVideoNumber(inspection)
			}; 
			// Materialized so the parts can be searched by type several times and detached
			// afterwards.
			var nodeParts = m_userDb.NODPART
				.Where(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Deleted == null)
				.ToList();

			// Only the first part of each type is used. Diameter, width, chamber material and
			// access aid fall back to node fields when the part or its value is missing. The cover
			// fields have no fallback.
			var topPart = nodeParts.FirstOrDefault(x => x.NOP_Type == "TOP");
			putNode.ShaftShape = topPart?.NOP_Shape;
			putNode.ShaftDia = topPart?.NOP_Size1 ?? node.OBJ_Size1;

			var shaftPart = nodeParts.FirstOrDefault(x => x.NOP_Type == "SHA");
			putNode.ShaftWidth = shaftPart?.NOP_Size2 ?? node.OBJ_Size2;
			putNode.ShaftHeigth = shaftPart?.NOP_Height;

			var chamberPart = nodeParts.FirstOrDefault(x => x.NOP_Type == "CHA");
			putNode.ChamberMaterial = !string.IsNullOrEmpty(chamberPart?.NOP_Material) ? chamberPart.NOP_Material : node.OBJ_Material;

			var coverPart = nodeParts.FirstOrDefault(x => x.NOP_Type == "COV");
			putNode.CoverShape = coverPart?.NOP_Shape;
			putNode.CoverMaterial = coverPart?.NOP_Material;
			putNode.CoverWidth = coverPart?.NOP_Size2;

			var accessPart = nodeParts.FirstOrDefault(x => x.NOP_Type == "ACC");
			putNode.AccessAid = !string.IsNullOrEmpty(accessPart?.NOP_PartType) ? accessPart.NOP_PartType : node.OBJ_Access;


			putNode.Access = node.OBJ_Benching;  
			// Each part is passed to Detach only after all of its values have been copied into
			// putNode.
			nodeParts.ForEach(x =>
			{
				m_userDb.Detach(x);
			});
			putNode.Use = node.OBJ_Usage;
			putNode.Strategic = node.OBJ_Importance;
			// Only 1 maps to "A"; null or any other value maps to "B".
			putNode.Cleaned = (inspection.INS_Cleaned == 1) ? "A" : "B";
			putNode.ConstructionDate = node.OBJ_ConstructionDate;
			putNode.Weather = inspection.INS_Weather;
			putNode.Temperature = inspection.INS_Temperature;
			putNode.WaterDrainage = inspection.INS_Drainage;
			putNode.Atmosphere = inspection.INS_Atmosphere;
			// The memos are joined without trimming, so two null memos give a single space, unlike
			// observation comments, which are trimmed.
			putNode.Comment = $"{node.OBJ_Memo} {inspection.INS_Memo}";

			/// entries aka connections
			putNode.Manholes = new List<ManholeSufrib>();

			var nodeEntryQuery = m_userDb.NODENTRY
				.Where(x => x.NOE_Node_FK == node.OBJ_PK && x.NOE_Deleted == null);

			// Each entry becomes one ManholeSufrib holding two records, a DCA record and a DCG
			// record.
			foreach (var nodeEntry in nodeEntryQuery)
			{
				var manhole = new ManholeSufrib();

				manhole.DcaNodeEntry = FillDcaNodeEntry(nodeEntry, node, inspection);
				manhole.DcgNodeEntry = FillDcgNodeEntry(nodeEntry, node, inspection);

				putNode.Manholes.Add(manhole);
				m_userDb.Detach(nodeEntry);
			}


			/// observations
			var waarNodeQuery = m_userDb.NODOBS
				.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && x.OBS_Deleted == null);

			// Count runs as a separate query before enumeration and is only a capacity hint. It
			// includes observations with op code "C", which the loop skips.
			putNode.NodeObservations = new List<WaarSufrib>(waarNodeQuery.Count());
			string lastVideoFileName = null;

			foreach (var observation in waarNodeQuery)
			{
				// Op code "C" observations produce no record but are still detached below.
				if (observation.OBS_OpCode != "C")
				{
					var waarNode = FillWaarNodeObservation(inspection, node, observation, lastVideoFileName);

					putNode.NodeObservations.Add(waarNode);

					// Carries the previous record's media number forward. If observation 1 has
					// media "V1" and observation 2 has none, observation 2 also gets "V1".
					lastVideoFileName = waarNode.MediaNumber;
				}
				m_userDb.Detach(observation);
			}

			return putNode; 
		}

		/// <summary>
		/// Builds the DCA record of an entry from its drop, fixing, clock position and memo, with
		/// the inspection's photo reference as its media number.
		/// </summary>
		private WaarSufrib FillDcaNodeEntry(NODENTRY nodeEntry, NODE node, NODINSP inspection)
		{
			return new WaarSufrib()
			{
				Position = nodeEntry.NOE_Drop,
				InspectionDir = inspection.INS_RadialRef,
				SectionName = node.OBJ_Key,
				OpCode = "DCA",
				Char1 = nodeEntry.NOE_Fixing,
				ClockPosition1 = nodeEntry.NOE_ClockPosition,
				Comments = nodeEntry.NOE_Memo,
				MediaNumber = inspection.INS_PhotoRef, 
			};
		}

		/// <summary>
		/// Builds the DCG record of the same entry, carrying shape, type and both sizes as text.
		/// </summary>
		private WaarSufrib FillDcgNodeEntry(NODENTRY nodeEntry, NODE node, NODINSP inspection)
		{
			return new WaarSufrib()
			{
				Position = nodeEntry.NOE_Drop,
				InspectionDir = inspection.INS_RadialRef,
				SectionName = node.OBJ_Key,
				OpCode = "DCG",
				Char1 = nodeEntry.NOE_Shape,
				Char2 = nodeEntry.NOE_Type,
				Quantification = nodeEntry.NOE_Size1.ToString(),
				Quantification2 = nodeEntry.NOE_Size2.ToString(),
				ClockPosition1 = nodeEntry.NOE_ClockPosition,
				Comments = nodeEntry.NOE_Memo,
				MediaNumber = inspection.INS_PhotoRef,
			};
		}
		/// <summary>
		/// Maps one node observation to a SUFRIB record. videoFileName supplies the media number
		/// when the observation has none of its own.
		/// </summary>
		private WaarSufrib FillWaarNodeObservation(NODINSP inspection, NODE node, NODOBS observation, string videoFileName)
		{
			var waarNode = new WaarSufrib();

			waarNode.Position = observation.OBS_Depth;
			waarNode.InspectionDir = inspection.INS_RadialRef;
			waarNode.ContinousDefect = GetContinousDefect(observation);
			waarNode.ContinousDefectNumber = GetContinousDefectNumber(observation);
			waarNode.SectionName = node.OBJ_Key;
			waarNode.OpCode = observation.OBS_OpCode;
			waarNode.Char1 = GetChar1ForNode(observation.OBS_Char1);
			waarNode.Char2 = GetChar2ForNode(observation.OBS_Char2);
			// Char3 is derived from OBS_Char2, the same source as Char2, just through a different
			// helper.
			waarNode.Char3 = GetChar3ForNode(observation.OBS_Char2);
			waarNode.Quantification = observation.OBS_Q1_Value;
			waarNode.Quantification2 = observation.OBS_Q2_Value;
			waarNode.ClockPosition1 = observation.OBS_ClockPos1;
			waarNode.ClockPosition2 = observation.OBS_ClockPos2;
			// The time counter is cut to at most its first 8 characters.
			waarNode.VideoPosition = observation.OBS_TimeCtr.SubstringSafe(0, 8);
			waarNode.PhotoFileName = GetNodePhotoFileName(observation);
			waarNode.Comments = $"{observation.OBS_Memo} {observation.OBS_O1_Value}".Trim();
			waarNode.MediaNumber = GetNodeMediaNumber(observation) ?? videoFileName;
			// The NEN/EN translation runs last, so it sees the fully filled record.
			MapNodeObservationTranslateNEN_EN(waarNode, observation);


			return waarNode;
		}

		#endregion
	}
} 
