/*
 * Turns the rows of imported shape-file mapping relations into an import model of nodes, sections,
 * inspections, observations, node parts, node entries, jobs, operators and equipment, reusing
 * objects that were stored earlier or already built in the same run. HandleRequestInternal reads
 * the config and both models and opens the user database. It then runs the node-context rows, the
 * section-context rows and the observation rows, and finally derives the distance-to-go and
 * depth-to-go values. The order matters because section rows and observation rows find their nodes
 * and sections in the id, key and number dictionaries that earlier passes fill. Every value
 * reaches an entity through FillEntity, which applies defaults, conversion rules, date parsing and
 * node shape coordinates. Stored rows are detached from the database context before they join the
 * model, and the virtual members let subclasses change lookups, keys, section type and
 * coordinates.
 */
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using EntityState = System.Data.Entity.EntityState;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.UpdateHandlers
{
	/// <summary>
	/// An instance keeps its lookup dictionaries between requests; they are only added to and
	/// overwritten, never cleared.
	/// </summary>
	public class UpdateFromShapeFilesVxModelMappingHandler : VxModelMappingHandler
	{
		private readonly ImportDatabaseProvider m_importDatabaseProvider;
		/// <summary>
		/// Scope name under which the warning and text translations of this class are looked up.
		/// </summary>
		protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.FromShapeFiles.ImportHandler.FromShapeFilesVxModelMappingHandler";
		private FromShapeFilesStandardModel m_standardModel;
		private ValvariaModelImport m_model;

		/// <summary>
		/// Table id an observation relation must map for its rows to be matched to sections through
		/// the OBJ_PK, OBJ_Number and OBJ_Key columns of that table.
		/// </summary>
		private readonly Guid sectionTablePk = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");
		/// <summary>
		/// Table id an observation relation must map for its rows to be matched to nodes through
		/// the OBJ_PK, OBJ_Number and OBJ_Key columns of that table.
		/// </summary>
		private readonly Guid nodeTablePk = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");

		#region Data
		/// <summary>
		/// Builds default node keys, section keys and section asset numbers when a row gives none;
		/// set at the start of each request.
		/// </summary>
		private AutoNamingBase _autoNaming;
		/// <summary>
		/// Keys are stored as GetKey returns them, and lookups upper-case their value, so the
		/// case-insensitive comparer is what lets a key stored in any case still match.
		/// </summary>
		protected Dictionary<string, NODE> _nodesByKey = new Dictionary<string, NODE>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Uses the default case-sensitive comparer, so AddNodeToDictionaries stores numbers
		/// upper-cased and every lookup upper-cases its value too.
		/// </summary>
		private Dictionary<string, NODE> _nodesByNumber = new Dictionary<string, NODE>();
		/// <summary>
		/// Holds every node met in the run, whether new or stored; at the end m_model.Nodes is
		/// rebuilt from these values.
		/// </summary>
		private Dictionary<Guid, NODE> _nodesById = new Dictionary<Guid, NODE>();

		/// <summary>
		/// The three section dictionaries compare case-sensitively and store values exactly as
		/// given; MapSection fills them only for sections it treats as new.
		/// </summary>
		private Dictionary<string, SECTION> _sectionsByKey = new Dictionary<string, SECTION>();
		private Dictionary<string, SECTION> _sectionsByNumber = new Dictionary<string, SECTION>();
		private Dictionary<Guid, SECTION> _sectionsById = new Dictionary<Guid, SECTION>();

		/// <summary>
		/// Stored node parts that MapNodePart updated, keyed by NOP_PK so that a part touched by
		/// several rows reaches the model's NodeParts only once.
		/// </summary>
		private Dictionary<Guid, NODPART> _modifiedNodeParts = new Dictionary<Guid, NODPART>();
		#endregion

		private DataExchangeImportShapeFilesConfig _config;
		/// <summary>
		/// Opened for each request in HandleRequestInternal and disposed at its end; every database
		/// lookup in the mapping passes goes through it.
		/// </summary>
		protected UserDatabase _userDatabase;
		protected DataExchangeContext _context;

		/// <summary>
		/// Sets the position of node observations from the row where the licence allows it; null
		/// when no licence provider is given, and then only their depth is set.
		/// </summary>
		private readonly FromShapeFilesNodeShapeMappingHandler _nodeShapeMapping;

		public UpdateFromShapeFilesVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
		{
			m_importDatabaseProvider = importDatabaseProvider;
		}

		/// <summary>
		/// Chains to the other constructor and adds the shape mapping, which depends on the licence
		/// provider.
		/// </summary>
		public UpdateFromShapeFilesVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider, ILincenseProvider lincenseProvider)
			: this(successor, importDatabaseProvider)
		{
			_nodeShapeMapping = new FromShapeFilesNodeShapeMappingHandler(lincenseProvider);
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			// The config, context and auto naming are read first because the mapping methods use
			// them through fields rather than parameters.
			_config = context.GetConfig<DataExchangeImportShapeFilesConfig>();
			_context = context;

			_autoNaming = _config?.AutoNamingModel != null ? new CustomAutonaming(_config.AutoNamingModel) : AutoNaming.DefaultInstance;
			m_standardModel = context.GetStandardModel<FromShapeFilesStandardModel>();
			// Throws when there is no standard model, no relation at all, or any relation without
			// rows.
			EnsureModelHasData(m_standardModel);
			m_model = context.GetValvariaModel<ValvariaModelImport>();
			EnsureValvariaModelNotNull(m_model);
			_userDatabase = m_importDatabaseProvider.GetUserDatabase(_config.DatabaseConnection);

			// Runs before the mapping because each mapper creates its new entities through
			// ObjectCreator.
			PrepareObjectCreator(_config, _context);
			MapStandardModelToValvariaModel(context);

			_userDatabase.Dispose();
		}

		/// <summary>
		/// Nodes come first, so that section rows can find from and to nodes by id. Sections come
		/// next, so that observations can find both kinds of parent. Distances come last, after all
		/// observations exist.
		/// </summary>
		private void MapStandardModelToValvariaModel(DataExchangeContext context)
		{
			HandleNodeContext(context);
			HandleSectionsContext(context);
			HandleObservationsContext();
			HandleObservationsDistance();

			// Nodes whose key is still blank after naming are left out of the model.
			m_model.Nodes = _nodesById.Values.Where(x => !String.IsNullOrWhiteSpace(x.OBJ_Key)).ToList();
			// Stored parts changed in place are added after the new parts that the mappers have
			// already put in NodeParts.
			m_model.NodeParts.AddRange(_modifiedNodeParts.Values);
		}

		/// <summary>
		/// For each row of each section-context relation, resolves the project and the job, then
		/// the section. MapSection also receives the node fields, so it can create, link and name
		/// from and to nodes. The inspection, stats, node entries, operator and equipment are then
		/// tied to that section's inspection. A row whose section cannot be mapped is skipped.
		/// </summary>
		private void HandleSectionsContext(DataExchangeContext context)
		{
			foreach (var mr in m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Section).ToList())
			{
				foreach (var currentRow in mr.Fields)
				{
					Guid? sectionInspPk = null;
					Guid projectPk = GetProject();
					// The job is resolved for every row even when the section fails, since MapJob
					// also loads the stored jobs on its first call.
					Guid jobPk = MapJob(context, currentRow, mr.Mapping.SelectMappedFieldsForTable("5CB09269-319C-4FD9-B225-B8749F0541E2"));
					SECTION section = MapSection(currentRow, mr.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB"), projectPk, mr.Mapping.SelectMappedFieldsForTable("DCD22357-6358-4024-96B0-2CED3ED790DB"));
					if (section != null)
					{
						sectionInspPk = MapSectionInspection(currentRow, mr.Mapping.SelectMappedFieldsForTable("9A02C9D3-D23D-4335-B0C9-745115B73D09"), section, jobPk);
						MapSecStat(currentRow, mr.Mapping.SelectMappedFieldsForTable("AF89134E-6730-4588-8CB7-15CA89189543"), sectionInspPk);
						MapNodeEntryBySectionContext(currentRow, mr.Mapping.SelectMappedFieldsForTable("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"), section);

						MapOperator(currentRow, mr.Mapping.SelectMappedFieldsForTable("F6E5EA71-B73C-4B04-9617-17D625A556E0"), sectionInspPk, GISMappingContext.Section);
						MapEquipment(currentRow, mr.Mapping.SelectMappedFieldsForTable("430298E6-BB22-4954-9FE6-5CA781ED3CD6"), sectionInspPk, GISMappingContext.Section);
						// Adds a default inspection only when the section has none, such as a new
						// section whose row mapped no inspection.
						EnsureHasInspection(section);
					}
				}
			}
		}

		/// <summary>
		/// Relations are processed in descending order of MappingFile. When several files describe
		/// the same node, the file processed last sets the shared fields, except OBJ_Key, which
		/// FillEntity keeps once it is set.
		/// </summary>
		private void HandleNodeContext(DataExchangeContext context)
		{
			foreach (var mr in m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Node).OrderByDescending(x => x.Mapping.MappingFile).ToList())
			{
				foreach (var currentRow in mr.Fields)
				{
					Guid projectPk = GetProject();
					Guid jobPk = MapJob(context, currentRow, mr.Mapping.SelectMappedFieldsForTable("5CB09269-319C-4FD9-B225-B8749F0541E2"));
					NODE node = MapNodeByNodeContext(currentRow, mr.Mapping.SelectMappedFieldsForTable("DCD22357-6358-4024-96B0-2CED3ED790DB"), projectPk, mr);
					if (node != null)
					{
						// No node fields are passed here, so a row with an empty section key gives
						// no section in the node context.
						SECTION section = MapSection(currentRow, mr.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB"), projectPk);
						if (section != null)
						{
							var mappedField = mr.Mapping.SelectMappedFieldsForTable("9A02C9D3-D23D-4335-B0C9-745115B73D09");
							// Unlike the section context, an inspection is made only when the
							// relation maps inspection fields.
							if (CheckMappingAvailability(mappedField))
							{
								MapSectionInspection(currentRow, mappedField, section, jobPk);
							}
						}

						// MapNodeInspection also returns an inspection when no inspection fields
						// are mapped (the node's first one or a new one), and its INS_PK then
						// links the stats, operator and equipment.
						NODINSP insp = MapNodeInspection(currentRow, mr.Mapping.SelectMappedFieldsForTable("484D74EF-8253-441B-986D-482D227DC080"), node, jobPk);
						MapNodStat(currentRow, mr.Mapping.SelectMappedFieldsForTable("080999A4-5FC6-4044-AEE8-B86B134AC5F8"), insp);
						MapNodeEntryByNodeContext(currentRow, mr.Mapping.SelectMappedFieldsForTable("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"), node);
						MapNodePart(currentRow, mr.Mapping.SelectMappedFieldsForTable("6636CAED-99C2-4E4B-9234-CB59F19B0F9B"), node);
						MapOperator(currentRow, mr.Mapping.SelectMappedFieldsForTable("F6E5EA71-B73C-4B04-9617-17D625A556E0"), insp.INS_PK, GISMappingContext.Node);
						MapEquipment(currentRow, mr.Mapping.SelectMappedFieldsForTable("430298E6-BB22-4954-9FE6-5CA781ED3CD6"), insp.INS_PK, GISMappingContext.Node);
						EnsureHasInspection(node);
					}
				}
			}
		}

		/// <summary>
		/// For each observation relation, works out which parent tables it maps. A relation with
		/// neither table is skipped whole. A row may match both a section and a node, and then gets
		/// an observation under each. A warning is logged only when neither side matched, using
		/// each side's message, or the generic message when no lookup column had a value.
		/// </summary>
		private void HandleObservationsContext()
		{
			foreach (var mr in m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Observation).ToList())
			{
				var sectionMappings = GetSectionMappingKeyForObservation(mr);
				var nodeMappings = GetNodeMappingKeyForObservation(mr);

				if (sectionMappings == null && nodeMappings == null)
					continue;

				foreach (var currentRow in mr.Fields)
				{
					MatchingResult sectionResult = null;
					MatchingResult nodeResult = null;

					if (sectionMappings != null)
					{
						sectionResult = TryHandleSectionObservation(currentRow, sectionMappings, mr);
					}
					if (nodeMappings != null)
					{
						nodeResult = TryHandleNodeObservation(currentRow, nodeMappings, mr);
					}

					if ((sectionResult == null || !sectionResult.Matched) &&
						(nodeResult == null || !nodeResult.Matched))
					{
						bool logWarning = true;
						// An empty NotMatchedValues means that side found no value in any of its
						// lookup columns, so it has nothing specific to report.
						if (sectionResult != null && sectionResult.NotMatchedValues != string.Empty)
						{
							logWarning = false;
							_context.LogWarning(sectionResult.NotMatchedValues);
						}
						if (nodeResult != null && nodeResult.NotMatchedValues != string.Empty)
						{
							logWarning = false;
							_context.LogWarning(nodeResult.NotMatchedValues);
						}

						if (logWarning)
						{
							_context.LogWarning(Translation.Msg(CLASS_NAME, "FailedToMatchObservation", "Failed to match parent for observation. Mapping columns are empty or not defined."));
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the first inspection of each tracked section and node gets its derived values.
		/// </summary>
		private void HandleObservationsDistance()
		{
			foreach (var section in _sectionsById.Values)
			{
				UpdateDistanceOnInspection(section.SECINSP.FirstOrDefault());
			}
			foreach (var node in _nodesById.Values)
			{
				UpdateDepthOnInspection(node.NODINSP.FirstOrDefault());
			}
		}

		/// <summary>
		/// Example: observation distances 0, 12.5 and 40 give a maximum of 40. A section whose
		/// length is exactly 0 takes 40, and the distances to go become 40, 27.5 and 0. A null
		/// length is not 0, so it stays null, and the observation values are still computed from
		/// the maximum.
		/// </summary>
		private void UpdateDistanceOnInspection(SECINSP inspection)
		{
			if (inspection == null)
				return;

			SECTION section = inspection.SECTION;
			var obsDistance = inspection.SECOBS.Max(x => x.OBS_Distance);

			if (section.OBJ_Length == 0)
			{
				section.OBJ_Length = obsDistance;
			}

			foreach (var obs in inspection.SECOBS)
			{
				obs.OBS_DistanceToGo = obsDistance - obs.OBS_Distance;
			}
		}

		/// <summary>
		/// Example: node depth 3.0 and observation depths 1.2 and 2.5. The node depth is the larger
		/// one, so the depths to go are 1.8 and 0.5. A node depth of exactly 0 is replaced by the
		/// observation maximum of 2.5.
		/// </summary>
		private void UpdateDepthOnInspection(NODINSP inspection)
		{
			if (inspection == null)
				return;

			NODE node = inspection.NODE;
			var nodeDepth = inspection.NODOBS.Max(x => x.OBS_Depth);

			if (node.OBJ_DepthToInvert == 0)
			{
				node.OBJ_DepthToInvert = nodeDepth;
			}
			else
			{
				nodeDepth = node.OBJ_DepthToInvert > nodeDepth ? node.OBJ_DepthToInvert : nodeDepth;
			}

			foreach (var obs in inspection.NODOBS)
			{
				obs.OBS_DepthToGo = nodeDepth - obs.OBS_Depth;
			}
		}

		/// <summary>
		/// Returns null when the relation does not map the node table. Each of the three mappings
		/// may still be null on its own when that column isn't mapped.
		/// </summary>
		private ObservationMappings GetNodeMappingKeyForObservation(MappingRelationsModel relationModel)
		{
			var mappedTableItem = relationModel.Mapping.MappedTableItems.FirstOrDefault(f => f.TablePk == nodeTablePk);
			if (mappedTableItem == null)
				return null;
			return new ObservationMappings
			{
				NumberMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_Number"),
				KeyMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_Key"),
				IdMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_PK")
			};
		}

		private ObservationMappings GetSectionMappingKeyForObservation(MappingRelationsModel relationModel)
		{
			var mappedTableItem = relationModel.Mapping.MappedTableItems.FirstOrDefault(f => f.TablePk == sectionTablePk);
			if (mappedTableItem == null)
				return null;
			return new ObservationMappings
			{
				NumberMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_Number"),
				KeyMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_Key"),
				IdMapping = mappedTableItem.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == "OBJ_PK")
			};
		}

		/// <summary>
		/// Tries the row's id first, then its number, then its key, stopping at the first hit. The
		/// id must be a GUID string, and number and key are compared upper-cased. A matched node
		/// counts as Matched even when it has no inspection and so gets no observation.
		/// </summary>
		private MatchingResult TryHandleNodeObservation(Dictionary<string, object> currentRow, ObservationMappings nodeMappings, MappingRelationsModel relationModel)
		{
			MatchingResult result = new MatchingResult();
			object tableKeyVal = null;
			object numberVal = null;
			object idVal = null;
			NODE matchedNode = null;

			if (nodeMappings.IdMapping != null && currentRow.TryGetValue(nodeMappings.IdMapping.MapColumnName, out idVal))
			{
				// A value that does not parse keeps idVal non-null, so it is still named in the
				// warning.
				if (Guid.TryParse(idVal as string, out Guid nodePk))
				{
					_nodesById.TryGetValue(nodePk, out matchedNode);
				}
			}
			if (matchedNode == null && nodeMappings.NumberMapping != null && currentRow.TryGetValue(nodeMappings.NumberMapping.MapColumnName, out numberVal))
			{
				// A number that is not a string is looked up as an empty string and matches
				// nothing.
				string numberStr = numberVal as string ?? string.Empty;
				_nodesByNumber.TryGetValue(numberStr.ToUpper(), out matchedNode);
			}
			if (matchedNode == null && nodeMappings.KeyMapping != null && currentRow.TryGetValue(nodeMappings.KeyMapping.MapColumnName, out tableKeyVal))
			{
				string tableKeyStr = tableKeyVal as string ?? string.Empty;
				_nodesByKey.TryGetValue(tableKeyStr.ToUpper(), out matchedNode);
			}
			if (matchedNode != null)
			{
				if (matchedNode.NODINSP.Any())
				{
					var obs = MapNodeObservation(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("0F55C029-66AA-4118-A64E-F247FDC5F469"), matchedNode.NODINSP.First());
					MapNodeObservationMedia(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("4B35B193-6E59-462A-A418-09F0EC05679F"), obs);
				}
				result.Matched = true;
			}
			else
			{
				result.Matched = false;
				// The TryGetValue calls leave these null both when a column is missing and when it
				// holds null.
				if (idVal == null && tableKeyVal == null && numberVal == null)
				{
					result.NotMatchedValues = string.Empty;
					return result;
				}

				// Lists the values found, in the order PK, Key, Number; for example id "abc" and
				// number "N1" give "OBJ_PK = abc, OBJ_Number = N1".
				string notMatchedValues = string.Empty;
				if (idVal != null)
					notMatchedValues = $"OBJ_PK = {idVal}";
				if (tableKeyVal != null)
					notMatchedValues = (notMatchedValues == string.Empty ? string.Empty : notMatchedValues + ", ") + $"OBJ_Key = {tableKeyVal}";
				if (numberVal != null)
					notMatchedValues = (notMatchedValues == string.Empty ? string.Empty : notMatchedValues + ", ") + $"OBJ_Number = {numberVal}";

				result.NotMatchedValues = Translation.Msg(CLASS_NAME, "CantMapNode", "Failed to match observation to node by following columns {0}", notMatchedValues);
			}
			return result;
		}

		/// <summary>
		/// Same lookup order and warning text as TryHandleNodeObservation, against the section
		/// dictionaries and the section observation and media tables.
		/// </summary>
		private MatchingResult TryHandleSectionObservation(Dictionary<string, object> currentRow, ObservationMappings sectionMappings, MappingRelationsModel relationModel)
		{
			MatchingResult result = new MatchingResult();
			object tableKeyVal = null;
			object numberVal = null;
			object idVal = null;
			SECTION matchedSection = null;

			if (sectionMappings.IdMapping != null && currentRow.TryGetValue(sectionMappings.IdMapping.MapColumnName, out idVal))
			{
				if (Guid.TryParse(idVal as string, out Guid sectionPk))
				{
					_sectionsById.TryGetValue(sectionPk, out matchedSection);
				}
			}
			if (matchedSection == null && sectionMappings.NumberMapping != null && currentRow.TryGetValue(sectionMappings.NumberMapping.MapColumnName, out numberVal))
			{
				// Section lookups are case sensitive, unlike node lookups. A number or key that is
				// not a string is looked up as an empty string and matches nothing.
				_sectionsByNumber.TryGetValue((numberVal as string ?? string.Empty), out matchedSection);
			}
			if (matchedSection == null && sectionMappings.KeyMapping != null && currentRow.TryGetValue(sectionMappings.KeyMapping.MapColumnName, out tableKeyVal))
			{
				_sectionsByKey.TryGetValue((tableKeyVal as string ?? string.Empty), out matchedSection);
			}

			if (matchedSection != null)
			{
				if (matchedSection.SECINSP.Any())
				{
					var obs = MapSectionObservation(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("ECC78DFF-9638-49F1-8793-6E3C9308082B"), matchedSection.SECINSP.First());
					MapSectionObservationMedia(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("254C3C87-6061-47BF-B8EF-D6BF9446998B"), obs);
				}
				result.Matched = true;
			}
			else
			{
				result.Matched = false;
				if (idVal == null && tableKeyVal == null && numberVal == null)
				{
					result.NotMatchedValues = string.Empty;
					return result;
				}
				string notMatchedValues = string.Empty;
				if (idVal != null)
					notMatchedValues = $"OBJ_PK = {idVal}";
				if (tableKeyVal != null)
					notMatchedValues = (notMatchedValues == string.Empty ? string.Empty : notMatchedValues + ", ") + $"OBJ_Key = {tableKeyVal}";
				if (numberVal != null)
					notMatchedValues = (notMatchedValues == string.Empty ? string.Empty : notMatchedValues + ", ") + $"OBJ_Number = {numberVal}";

				result.NotMatchedValues = Translation.Msg(CLASS_NAME, "CantMapSection", "Failed to match observation to section by following columns {0}", notMatchedValues);
			}
			return result;
		}

		/// <summary>
		/// Makes one stat record per SelectedType group. The group key becomes STA_Type, and the
		/// stat joins the model and the inspection only when the row set at least one of its
		/// fields.
		/// </summary>
		private void MapNodStat(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODINSP insp)
		{
			if (!CheckMappingAvailability(bindingList) || insp == null)
				return;

			foreach (var g in bindingList.GroupBy(f => f.SelectedType))
			{
				NODSTAT ds = ObjectCreator.New<NODSTAT>(true);
				ds.STA_Inspection_FK = insp.INS_PK;
				ds.STA_Type = g.Key;

				if (FillEntity(currentRow, g.ToList(), ds))
				{
					m_model.NodeStat.Add(ds);
					insp.NODSTAT.Add(ds);
				}
			}
		}

		/// <summary>
		/// Groups without a SelectedType are skipped. Each remaining group makes one media record
		/// for the observation, filled from all the mapped fields and not only that group's, and
		/// kept when anything was set.
		/// </summary>
		private void MapNodeObservationMedia(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODOBS nodObs)
		{
			if (!CheckMappingAvailability(mappedField) || nodObs == null)
				return;

			foreach (var g in mappedField.Where(f => !string.IsNullOrEmpty(f.SelectedType)).GroupBy(f => f.SelectedType))
			{
				NODOBSMM ds = (NODOBSMM)ObjectCreator.NewObsMultimedia(nodObs, null, g.Key);
				if (FillEntity(currentRow, mappedField, ds))
				{
					m_model.NodeObservationMedias.Add(ds);
				}
			}
		}

		/// <summary>
		/// Same grouping and filling as MapNodeObservationMedia, with the result added to
		/// SectionMedias.
		/// </summary>
		private void MapSectionObservationMedia(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECOBS secObs)
		{
			if (!CheckMappingAvailability(mappedField) || secObs == null)
				return;

			foreach (var g in mappedField.Where(f => !string.IsNullOrEmpty(f.SelectedType)).GroupBy(f => f.SelectedType))
			{
				SECOBSMM ds = (SECOBSMM)ObjectCreator.NewObsMultimedia(secObs, null, g.Key);
				if (FillEntity(currentRow, mappedField, ds))
				{
					m_model.SectionMedias.Add(ds);
				}
			}
		}

		/// <summary>
		/// The main observation is filled only from fields that have no SelectedType, and nothing
		/// is created when none of them has a value.
		/// </summary>
		private NODOBS MapNodeObservation(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODINSP inspection)
		{
			if (!CheckMappingAvailability(mappedField))
				return null;
			List<MappedField> defValues = mappedField.Where(f => string.IsNullOrEmpty(f.SelectedType)).ToList();

			NODOBS obs = ObjectCreator.NewObservation(inspection, false);
			if (!FillEntity(currentRow, defValues, obs))
				return null;

			m_model.NodeObservations.Add(obs);
			inspection.NODOBS.Add(obs);
			// The observation is added to the inspection before its depth or shape is set.
			UpdateObservationShapeAndDepth(obs, inspection, currentRow, mappedField);

			NODOBS plrObs = null;
			// A value in the column mapped to OBS_Distance with type SPEC_CD_END asks for a
			// second, ending observation at that distance.
			MappedField plrMapping = mappedField.FirstOrDefault(x => x.SelectedType == "SPEC_CD_END" && x.VxColumnName == "OBS_Distance");
			if (plrMapping != null && currentRow[plrMapping.MapColumnName] != null && currentRow[plrMapping.MapColumnName].ToString() != string.Empty)
			{
				// Ordering by SelectedType puts the untyped fields (null or empty) before
				// SPEC_CD_END. Where both map the same column the typed value is written last, so
				// the second observation takes the ending distance.
				var mappedPlrObs = mappedField.OrderBy(f => f.SelectedType).ToList();
				plrObs = ObjectCreator.NewObservation(inspection, false);
				FillEntity(currentRow, mappedPlrObs, plrObs);

				// Example: start 10 and end 25 keep the second observation, while an end of 5 or
				// 10 drops it.
				if (obs.OBS_Distance < plrObs.OBS_Distance)
				{
					m_model.NodeObservations.Add(plrObs);
					inspection.NODOBS.Add(plrObs);
					UpdateObservationShapeAndDepth(plrObs, inspection, currentRow, mappedPlrObs);
				}
				else
					plrObs = null;
			}

			// Links the start observation to its ending one through OBS_CD_Code2 only when that
			// code is still empty.
			if (plrObs != null && string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
			{
				obs.OBS_CD_Code2 = plrObs.OBS_PK.ToString();
			}

			return obs;
		}

		/// <summary>
		/// Same start and ending logic as MapNodeObservation. The new observation is removed from
		/// inspection.SECOBS and tied to the inspection through OBS_Inspection_FK alone.
		/// </summary>
		private SECOBS MapSectionObservation(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECINSP inspection)
		{
			if (!CheckMappingAvailability(mappedField))
				return null;
			List<MappedField> defValues = mappedField.Where(f => string.IsNullOrEmpty(f.SelectedType)).ToList();

			SECOBS obs = ObjectCreator.NewObservation(inspection, false);
			inspection.SECOBS.Remove(obs);
			obs.OBS_Inspection_FK = inspection.INS_PK;

			if (!FillEntity(currentRow, defValues, obs))
				return null;

			m_model.SectionObservations.Add(obs);
			UpdateObservationDistance(obs, inspection);
			// Coordinates are set only for the start observation.
			UpdateObservationCoordinates(obs, currentRow);

			SECOBS plrObs = null;
			MappedField plrMapping = mappedField.FirstOrDefault(x => x.SelectedType == "SPEC_CD_END" && x.VxColumnName == "OBS_Distance");
			if (plrMapping != null && currentRow[plrMapping.MapColumnName] != null && currentRow[plrMapping.MapColumnName].ToString() != string.Empty)
			{
				var mappedPlrObs = mappedField.OrderBy(f => f.SelectedType).ToList();
				plrObs = ObjectCreator.NewObservation(inspection, false);
				inspection.SECOBS.Remove(plrObs);
				plrObs.OBS_Inspection_FK = inspection.INS_PK;

				FillEntity(currentRow, mappedPlrObs, plrObs);

				if (obs.OBS_Distance < plrObs.OBS_Distance)
				{
					m_model.SectionObservations.Add(plrObs);
					UpdateObservationDistance(plrObs, inspection);
				}
				else
					plrObs = null;
			}

			if (plrObs != null && string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
			{
				obs.OBS_CD_Code2 = plrObs.OBS_PK.ToString();
			}

			return obs;
		}

		/// <summary>
		/// Empty hook that subclasses can override to set a start observation's coordinates from
		/// the row.
		/// </summary>
		protected virtual void UpdateObservationCoordinates(SECOBS startObservation, Dictionary<string, object> currentRow)
		{ }

		/// <summary>
		/// A missing distance becomes 0. The distance to go is the section length minus the
		/// distance, set only when it is not already set and is not negative: length 50 and
		/// distance 20 give 30, while distance 60 gives -10 and sets nothing.
		/// </summary>
		private void UpdateObservationDistance(SECOBS obs, SECINSP inspection)
		{
			if (!obs.OBS_Distance.HasValue)
				obs.OBS_Distance = 0;
			if (!obs.OBS_DistanceToGo.HasValue && inspection.SECTION != null && inspection.SECTION.OBJ_Length.HasValue)
			{
				var objLength = inspection.SECTION.OBJ_Length - obs.OBS_Distance;
				if ((objLength ?? 0) >= 0)
					obs.OBS_DistanceToGo = objLength;
			}
		}

		/// <summary>
		/// Without the shape mapping only the depth is set. With it, the node is taken from the
		/// run's id dictionary, and the fields are reduced to one map column per Vx column, the
		/// last mapping winning, which for an ending observation is its SPEC_CD_END column.
		/// </summary>
		private void UpdateObservationShapeAndDepth(NODOBS obs, NODINSP inspection, Dictionary<string, object> currentRow, IList<MappedField> mappedField)
		{
			if (_nodeShapeMapping == null)
			{
				UpdateObservationDepth(obs, inspection);
				return;
			}

			_nodesById.TryGetValue(inspection.INS_Node_FK, out NODE node);
			_nodeShapeMapping.UpdateObservationShapeAndDepth(obs, node, currentRow,
				mappedField.Where(f => f.VxColumnName != null).GroupBy(f => f.VxColumnName).ToDictionary(g => g.Key, g => g.Last().MapColumnName));
		}

		/// <summary>
		/// A missing distance becomes 0. The node is looked up in m_model.Nodes, and the depth to
		/// go is its depth to invert minus the observation's OBS_Distance: depth 4 and distance 1.5
		/// give 2.5, while a negative result sets nothing.
		/// </summary>
		private void UpdateObservationDepth(NODOBS obs, NODINSP inspection)
		{
			if (!obs.OBS_Distance.HasValue)
				obs.OBS_Distance = 0;

			NODE node = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == inspection.INS_Node_FK);
			if (!obs.OBS_DepthToGo.HasValue && node != null && node.OBJ_DepthToInvert.HasValue)
			{
				var objDepth = node.OBJ_DepthToInvert - obs.OBS_Distance;
				if ((objDepth ?? 0) >= 0)
					obs.OBS_DepthToGo = objDepth;
			}
		}

		#region Update Node
		/// <summary>
		/// Makes one pass per SelectedType group, but the key and the fill both use every mapped
		/// field, so each group resolves the same equipment. Equipment is matched by key only, and
		/// only within the model. A key that is not mapped reads as "", so such rows share one
		/// record.
		/// </summary>
		private void MapEquipment(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid? inspectionPk, GISMappingContext context)
		{
			if (!CheckMappingAvailability(mappedField))
				return;

			foreach (var g in mappedField.GroupBy(f => f.SelectedType))
			{
				// A group without a type gives new equipment the type "UKN".
				var equipmentType = string.IsNullOrEmpty(g.Key) ? "UKN" : g.Key;

				string equipmentKey = FindMapValueByVxKey(mappedField, currentRow, "EQ_Key");
				EQUIPMENT equipment = m_model.Equipments.FirstOrDefault(f => f.EQ_Key == equipmentKey);

				if (equipment == null)
				{
					equipment = ObjectCreator.New<EQUIPMENT>(false);
					equipment.EQ_Key = equipmentKey;
					equipment.EQ_Type = equipmentType;
					m_model.Equipments.Add(equipment);
				}

				FillEntity(currentRow, mappedField, equipment);

				// Only inspections already in the model's inspection lists get the reference.
				if (context == GISMappingContext.Section)
				{
					SECINSP insp = m_model.SectionInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
					if (insp != null) insp.INS_Equipment_REF = equipment.EQ_PK;
				}
				else if (context == GISMappingContext.Node)
				{
					NODINSP insp = m_model.NodeInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
					if (insp != null) insp.INS_Equipment_REF = equipment.EQ_PK;
				}
			}
		}

		/// <summary>
		/// Operators are matched on both key and type, first in the model and then in the meta
		/// database. A stored match gets a timestamp if it lacks one and is detached before it is
		/// used.
		/// </summary>
		private void MapOperator(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid? inspectionPk, GISMappingContext context)
		{
			if (!CheckMappingAvailability(mappedField))
				return;

			foreach (var g in mappedField.GroupBy(f => f.SelectedType))
			{
				var opType = string.IsNullOrEmpty(g.Key) ? "UKN" : g.Key;

				string opKey = FindMapValueByVxKey(mappedField, currentRow, "OP_Key");
				OPERATOR opOperator = m_model.Operators.FirstOrDefault(f => f.OP_Key == opKey && f.OP_Type == opType);

				if (opOperator == null)
				{
					opOperator = _userDatabase.MetaDatabase.Entity.OPERATOR.FirstOrDefault(f => f.OP_Key == opKey && f.OP_Type == opType);
					if (opOperator != null)
					{
						if (!opOperator.OP_TimeStamp.HasValue) opOperator.OP_TimeStamp = DateTime.Now;
						_userDatabase.MetaDatabase.Entity.Detach(opOperator);
					}
				}

				if (opOperator == null)
				{
					// A new operator uses its key as its first name as well, and the fill below
					// can overwrite that name.
					opOperator = ObjectCreator.New<OPERATOR>(true);
					opOperator.OP_Key = opOperator.OP_Name1 = opKey;
					opOperator.OP_Type = opType;
					m_model.Operators.Add(opOperator);
				}

				FillEntity(currentRow, mappedField, opOperator);

				if (context == GISMappingContext.Section)
				{
					SECINSP insp = m_model.SectionInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
					if (insp != null) insp.INS_Operator_REF = opOperator.OP_PK;
				}
				else if (context == GISMappingContext.Node)
				{
					NODINSP insp = m_model.NodeInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
					if (insp != null) insp.INS_Operator_REF = opOperator.OP_PK;
				}
			}
		}

		/// <summary>
		/// Loads the node's stored parts in sort order and detaches them. When there are none, the
		/// parts already on the node in memory, such as required parts created by
		/// MapNodeByNodeContext, are used instead.
		/// </summary>
		private void MapNodePart(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODE node)
		{
			if (!CheckMappingAvailability(bindingList) || node == null)
				return;

			var dbParts = _userDatabase.Entity.NODPART.Where(x => x.NOP_Node_FK == node.OBJ_PK).OrderBy(x => x.NOP_SortOrder).ToList();
			dbParts.ForEach(part => _userDatabase.Entity.NODPART.Detach(part));

			if (dbParts.Count == 0)
			{
				dbParts = node.NODPART.ToList();
			}

			foreach (var g in bindingList.GroupBy(f => f.SelectedType))
			{
				// The candidate part is used only when the row fills it. An existing part of the
				// same type takes the values instead, and the candidate is then dropped.
				NODPART nop = ObjectCreator.NewNodePart(node.OBJ_PK, g.Key);
				if (FillEntity(currentRow, g.ToList(), nop))
				{
					var partsOnSameType = dbParts.Where(x => x.NOP_Type == nop.NOP_Type);
					// When several parts share the type, the sizes narrow the choice, and parts
					// without a size always stay in. Example: type parts of sizes 600 and 800 and
					// a row size of 800 pick the 800 part. A row size of 1000 leaves none, so a
					// new part is added.
					if (partsOnSameType.Count() > 1)
					{
						partsOnSameType = partsOnSameType.Where(x => !x.NOP_Size1.HasValue || x.NOP_Size1 == nop.NOP_Size1).Where(x => !x.NOP_Size2.HasValue || x.NOP_Size2 == nop.NOP_Size2);
					}
					var exitedPart = partsOnSameType.FirstOrDefault();
					if (exitedPart != null)
					{
						FillEntity(currentRow, g.ToList(), exitedPart);
						// The stored part is recorded for the final model and given a timestamp if
						// it has none.
						_modifiedNodeParts[exitedPart.NOP_PK] = exitedPart;
						if (exitedPart.NOP_TimeStamp == null)
						{
							exitedPart.NOP_TimeStamp = DateTime.Now;
						}
					}
					else
					{
						m_model.NodeParts.Add(nop);
						node.NODPART.Add(nop);
					}
				}
			}
		}

		/// <summary>
		/// Only the SPEC_FROM_NODE and SPEC_TO_NODE groups find a node, through the section's from
		/// or to reference in the run's nodes, with directions "OUL" and "INL". Other typed groups
		/// do nothing.
		/// </summary>
		private void MapNodeEntryBySectionContext(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECTION section)
		{
			if (!CheckMappingAvailability(mappedField))
				return;

			string direction = "UKN";

			foreach (var g in mappedField.GroupBy(f => f.SelectedType).Where(f => !string.IsNullOrEmpty(f.Key)).ToList())
			{
				NODE node = null;

				switch (g.Key)
				{
					case "SPEC_FROM_NODE":
						_nodesById.TryGetValue(section.OBJ_FromNode_REF ?? Guid.Empty, out node);
						direction = "OUL";
						break;
					case "SPEC_TO_NODE":
						_nodesById.TryGetValue(section.OBJ_ToNode_REF ?? Guid.Empty, out node);
						direction = "INL";
						break;
				}

				if (node != null)
				{
					// The entry number is one more than the node's entry count at this moment, and
					// it also becomes the key when the row gives none.
					var orderNumber = node.NODENTRY.Count + 1;
					NODENTRY entry = ObjectCreator.NewNodeEntry(node.OBJ_PK, direction, orderNumber);
					entry.NOE_Section_REF = section.OBJ_PK;

					// The entry joins the model only when the row set one of its fields, but its
					// key is defaulted either way.
					if (FillEntity(currentRow, g.ToList(), entry))
					{
						m_model.NodeEntries.Add(entry);
					}

					if (string.IsNullOrWhiteSpace(entry.NOE_Key))
					{
						entry.NOE_Key = orderNumber.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Makes one entry per SelectedType group, using the group key as the direction, or "UKN"
		/// when it is blank.
		/// </summary>
		private void MapNodeEntryByNodeContext(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODE node)
		{
			if (!CheckMappingAvailability(mappedField) || node == null)
				return;

			var groups = mappedField.GroupBy(f => f.SelectedType).ToList();

			// Computed once before the loop, so every group of this row gets the same number; for
			// example, a node with 2 entries gets 3 for each group.
			int entryKeyNumber = node.NODENTRY.Count + 1;
			foreach (var g in groups)
			{
				var direction = string.IsNullOrWhiteSpace(g.Key) ? "UKN" : g.Key;

				NODENTRY entry = ObjectCreator.NewNodeEntry(node.OBJ_PK, direction, entryKeyNumber);

				if (FillEntity(currentRow, g.ToList(), entry))
				{
					m_model.NodeEntries.Add(entry);
				}

				if (string.IsNullOrWhiteSpace(entry.NOE_Key))
				{
					entry.NOE_Key = entryKeyNumber.ToString();
				}
			}
		}

		/// <summary>
		/// With inspection fields mapped, a node with a null OBJ_TimeStamp reuses its first
		/// inspection as sort order 1. FindExistingNode gives every stored node a timestamp, so
		/// this branch only runs for nodes it did not return. Any other node gets a new inspection
		/// on the row's job. Either way the inspection joins the model and is filled.
		/// </summary>
		private NODINSP MapNodeInspection(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODE node, Guid? jobId)
		{
			if (node == null)
				return null;

			NODINSP insp = null;
			if (bindingList != null && bindingList.Count != 0)
			{
				if (node.OBJ_TimeStamp == null)
				{
					insp = node.NODINSP.FirstOrDefault();
					insp.INS_SortOrder = 1;
				}
				else
				{
					insp = ObjectCreator.NewInspection(node, false) as NODINSP;
					insp.INS_Job_FK = jobId;
					// Sort order counts the in-memory and stored inspections before adding: 1 in
					// memory and 2 stored give 3.
					insp.INS_SortOrder = node.NODINSP.Count + _userDatabase.Entity.NODINSP.Count(x => x.INS_Node_FK == node.OBJ_PK);
					node.NODINSP.Add(insp);
					insp.NODE = node;
				}
				m_model.NodeInspections.Add(insp);
				FillEntity(currentRow, bindingList, insp);
			}

			// Without inspection fields, the node's first inspection is returned, or a new one
			// that is not added to the model's inspection list here.
			if (insp == null)
			{
				insp = node.NODINSP.FirstOrDefault();
				if (insp == null)
				{
					insp = ObjectCreator.NewInspection(node, false) as NODINSP;
					insp.INS_Job_FK = jobId;
					insp.INS_SortOrder = node.NODINSP.Count + _userDatabase.Entity.NODINSP.Count(x => x.INS_Node_FK == node.OBJ_PK);
					node.NODINSP.Add(insp);
					insp.NODE = node;
				}
			}

			return insp;
		}

		/// <summary>
		/// Resolves or creates a node for each SelectedType group and returns the one from the last
		/// group, which is null when that group's lookup data was empty.
		/// </summary>
		private NODE MapNodeByNodeContext(Dictionary<string, object> currentRow, IList<MappedField> bindingList, Guid projectPk, MappingRelationsModel rowImportModel)
		{
			if (!CheckMappingAvailability(bindingList))
				return null;

			var groups = bindingList.GroupBy(f => f.SelectedType);
			NODE node = null;
			foreach (var g in groups)
			{
				node = TryGetNode(currentRow, projectPk, g, rowImportModel, out var newNode);
				if (node != null)
				{
					// The X, Y and Z columns are applied before FillEntity, so mapped shape fields
					// can still override them. The Z copy to OBJ_Spare15 happens only under the
					// standard name shown.
					UpdateNodeShapeFromCSV(node, currentRow, _context.StandardName == "HADDAMS FILES");

					FillEntity(currentRow, g.ToList(), node);

					// A node with no parts gets its required parts here, and MapNodePart can later
					// match them.
					if (node.NODPART.Count == 0)
					{
						m_model.NodeParts.AddRange(ObjectCreator.CreateRequiredPartsForNode(node));
					}
					if (string.IsNullOrWhiteSpace(node.OBJ_Key))
					{
						string nodeKey = _autoNaming.GetDefaultNodeKey(PrepareNodeDataForDefault(node));
						node.OBJ_Key = nodeKey;
					}
					// Registered after naming, so the dictionaries see the final key.
					if (newNode)
					{
						node = AddNodeToDictionaries(node);
					}
				}
			}

			return node;
		}

		/// <summary>
		/// X and Y are applied only when both columns exist, starting from the current cover point
		/// or from a default point. Values are read with the invariant culture, so "12.5" gives
		/// 12.5. The cover point is written back even when the row has no coordinate column.
		/// </summary>
		private static void UpdateNodeShapeFromCSV(NODE node, Dictionary<string, object> currentRow, bool copyZCoordinateToSpare15)
		{
			Point3D p = node.V_OBJ_Shape_WKT_Cover ?? default(Point3D);
			if (currentRow.ContainsKey("X") && currentRow.ContainsKey("Y"))
			{
				p.X = System.Convert.ToDouble(currentRow["X"], CultureInfo.InvariantCulture);
				p.Y = System.Convert.ToDouble(currentRow["Y"], CultureInfo.InvariantCulture);
			}
			if (currentRow.ContainsKey("Z"))
			{
				p.Z = System.Convert.ToDouble(currentRow["Z"], CultureInfo.InvariantCulture);
			}

			node.UpdateCoverPoint(p);

			// The cover point has taken the row's Z before it is copied.
			if (currentRow.ContainsKey("Z") && copyZCoordinateToSpare15)
				node.OBJ_Spare15 = node.V_OBJ_Shape_WKT_Z;
		}

		/// <summary>
		/// Registers under id always, and under key and upper-cased number only when those are not
		/// blank. A later node with the same key or number replaces the earlier entry.
		/// </summary>
		private NODE AddNodeToDictionaries(NODE node)
		{
			_nodesById[node.OBJ_PK] = node;
			if (!String.IsNullOrWhiteSpace(node.OBJ_Key))
			{
				_nodesByKey[GetKey(node)] = node;
			}
			if (!String.IsNullOrWhiteSpace(node.OBJ_Number))
			{
				_nodesByNumber[node.OBJ_Number.ToUpper()] = node;
			}

			return node;
		}

		/// <summary>
		/// Only typed groups are handled. Each resolves or creates a node, fills it, names and
		/// registers it if new, and links it to the section as its from node, or as its to node and
		/// then sets the section type.
		/// </summary>
		private void MapNodeBySectionContext(Dictionary<string, object> currentRow, IList<MappedField> bindingList, SECTION section, Guid projectPk)
		{
			if (!CheckMappingAvailability(bindingList))
				return;

			var groups = bindingList.GroupBy(f => f.SelectedType).Where(f => !string.IsNullOrEmpty(f.Key)).ToList();
			foreach (var g in groups)
			{
				NODE node = null;
				node = TryGetNode(currentRow, projectPk, g, null, out var newNode);

				// FillEntity returns at once for a null node, which happens when the group's
				// lookup data was empty.
				FillEntity(currentRow, g.ToList(), node);

				if (newNode)
				{
					if (String.IsNullOrWhiteSpace(node.OBJ_Key))
					{
						string nodeKey = _autoNaming.GetDefaultNodeKey(PrepareNodeDataForDefault(node));
						node.OBJ_Key = nodeKey;
					}
					node = AddNodeToDictionaries(node);
				}

				if (section != null && node != null)
				{
					switch (g.Key)
					{
						case "SPEC_FROM_NODE":
							section.OBJ_FromNode_REF = node.OBJ_PK;
							break;
						case "SPEC_TO_NODE":
							section.OBJ_ToNode_REF = node.OBJ_PK;
							SetSectionType(section, node);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Default section type; called only when a to node is linked.
		/// </summary>
		protected virtual void SetSectionType(SECTION section, NODE dsNode)
		{
			section.OBJ_Type = "SEC";
		}

		/// <summary>
		/// A new node is created only when FindNode found none and the lookup data was valid;
		/// otherwise null is returned and newNode stays false.
		/// </summary>
		private NODE TryGetNode(Dictionary<string, object> currentRow, Guid projectPk, IGrouping<string, MappedField> item,
			MappingRelationsModel rowImportModel, out bool newNode)
		{
			newNode = false;

			NODE node = FindNode(currentRow, item, rowImportModel, out bool isDataValid);

			if (node == null && isDataValid)
			{
				// create new node
				node = CreateNewNode();
				newNode = true;
			}

			return node;
		}

		/// <summary>
		/// Looks up the row's number, then its key, in the run dictionaries, and then in the
		/// database. isDataValid reflects the last column read. An empty number followed by key
		/// "K1" is valid, while a mapped but empty key makes it invalid. When neither column is
		/// mapped the data counts as valid, the database search finds nothing, and TryGetNode
		/// creates a new node.
		/// </summary>
		protected virtual NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool isDataValid)
		{
			string nodeNumber = null;
			string nodeKey = null;
			NODE node = null;
			isDataValid = true;

			var objNumberMapping = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Number");
			if (objNumberMapping != null)
			{
				nodeNumber = objNumberMapping.GetMapColumnValueFromRow(currentRow);
				node = _nodesByNumber.TryGetValue(nodeNumber.ToUpper(), out NODE nodeByNumber) ? nodeByNumber : null;
				isDataValid = !String.IsNullOrEmpty(nodeNumber);
			}
			if (node == null)
			{
				var objKeyMapping = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
				if (objKeyMapping != null)
				{
					nodeKey = objKeyMapping.GetMapColumnValueFromRow(currentRow);
					node = _nodesByKey.TryGetValue(nodeKey.ToUpper(), out NODE nodeByKey) ? nodeByKey : null;
					isDataValid = !String.IsNullOrEmpty(nodeKey);
				}
			}
			if (node != null || !isDataValid)
				return node;

			return FindExistingNode(nodeNumber, nodeKey);
		}

		/// <summary>
		/// The stored node of the row's number or key, tracked from then on like the nodes found in the rows.
		/// </summary>
		protected NODE FindExistingNode(string nodeNumber, string nodeKey)
		{
			NODE node = FindExistingNode(_userDatabase.Entity.NODE, nodeNumber, nodeKey);
			// If this stored node is already tracked, the tracked instance is used, so every row
			// resolves to the same object.
			if (node != null && _nodesById.TryGetValue(node.OBJ_PK, out NODE nodeById))
			{
				node = nodeById;
			}

			if (node != null)
			{
				if (node.OBJ_TimeStamp == null)
					node.OBJ_TimeStamp = DateTime.Now;
				if (node.EntityState != EntityState.Detached)
					_userDatabase.Entity.Detach(node);
				AddNodeToDictionaries(node);
			}
			return node;
		}

		/// <summary>
		/// Queries nodes whose OBJ_Deleted is null, trying the number value and then the key value,
		/// each compared with OBJ_Key. A blank value is not searched.
		/// </summary>
		protected virtual NODE FindExistingNode(IQueryable<NODE> queryNode, string nodeNumber, string nodeKey)
		{
			NODE node = null;
			if (!String.IsNullOrWhiteSpace(nodeNumber))
			{
				node = queryNode.FirstOrDefault(f => f.OBJ_Key == nodeNumber && f.OBJ_Deleted == null);
			}
			if (node == null && !String.IsNullOrWhiteSpace(nodeKey))
			{
				node = queryNode.FirstOrDefault(f => f.OBJ_Key == nodeKey && f.OBJ_Deleted == null);
			}
			return node;
		}
		#endregion

		#region Update Section
		/// <summary>
		/// Makes one stat per SelectedType group on the inspection id. Unlike MapNodStat, each stat
		/// is added to the model whether or not the row filled it.
		/// </summary>
		private void MapSecStat(Dictionary<string, object> currentRow, IList<MappedField> bindingList, Guid? inspPk)
		{
			if (!CheckMappingAvailability(bindingList) || inspPk == null)
				return;

			foreach (var g in bindingList.GroupBy(f => f.SelectedType))
			{
				SECSTAT ds = ObjectCreator.New<SECSTAT>(false);
				ds.STA_Inspection_FK = inspPk.Value;
				ds.STA_Type = g.Key;

				FillEntity(currentRow, g.ToList(), ds);
				m_model.SectionStat.Add(ds);
			}
		}

		/// <summary>
		/// Same sort-order logic as MapNodeInspection. A section with a null OBJ_TimeStamp reuses
		/// its first inspection as sort order 1 and is not added to the model list here. Any other
		/// section gets a new inspection on the row's job, numbered by the in-memory and stored
		/// counts.
		/// </summary>
		private Guid? MapSectionInspection(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECTION section, Guid jobId)
		{
			SECINSP insp;
			if (section.OBJ_TimeStamp == null)
			{
				insp = section.SECINSP.FirstOrDefault();
				insp.INS_SortOrder = 1;
			}
			else
			{
				insp = ObjectCreator.NewInspection(section, false) as SECINSP;
				insp.INS_Job_FK = jobId;
				insp.INS_SortOrder = section.SECINSP.Count + _userDatabase.Entity.SECINSP.Count(x => x.INS_Section_FK == section.OBJ_PK);
				section.SECINSP.Add(insp);
				insp.SECTION = section;
				m_model.SectionInspections.Add(insp);
			}

			FillEntity(currentRow, mappedField, insp);
			return insp.INS_PK;
		}

		/// <summary>
		/// The default key is cleared so auto naming can set it, and the single default inspection
		/// is removed so inspections come only from rows or from EnsureHasInspection.
		/// </summary>
		private SECTION CreateNewSection()
		{
			SECTION section = ObjectCreator.NewSection(false);
			section.OBJ_Key = null;
			if (section.SECINSP?.Count == 1)
			{
				section.SECINSP.Remove(section.SECINSP.First());
			}
			return section;
		}

		private void EnsureHasInspection(SECTION section)
		{
			if (section.SECINSP?.Count == 0)
			{
				ObjectCreator.CreateDefaultInspection(section);
			}
		}

		/// <summary>
		/// Same clearing as CreateNewSection, for nodes.
		/// </summary>
		private NODE CreateNewNode()
		{
			NODE node = ObjectCreator.NewNode(null, false);
			node.OBJ_Key = null;
			if (node.NODINSP?.Count == 1)
			{
				node.NODINSP.Remove(node.NODINSP.First());
			}
			return node;
		}

		private void EnsureHasInspection(NODE node)
		{
			if (node.NODINSP?.Count == 0)
			{
				ObjectCreator.CreateDefaultInspection(node);
			}
		}

		/// <summary>
		/// Returns null when the relation maps no section fields, when the row fills nothing, or
		/// when no key can be set.
		/// </summary>
		private SECTION MapSection(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid projectPk, IList<MappedField> nodeMappedFields = null)
		{
			if (!CheckMappingAvailability(mappedField))
				return null;
			bool newSection = false;

			string sectionKey = GetKey(currentRow, mappedField);
			SECTION section = null;
			// An empty key is allowed only in the section context, where a new section is created
			// and named later. Without node fields nothing can name it.
			if (String.IsNullOrEmpty(sectionKey))
			{
				if (nodeMappedFields == null)
					return null; // Cannot create the Section.

				section = CreateNewSection();
				newSection = true;
			}
			else
			{
				// Looks in the run's dictionary first and then in the database. A stored section
				// is detached and handled as new, so that it is registered and added to the model
				// below.
				_sectionsByKey.TryGetValue(sectionKey, out section);
				if (section == null)
				{
					section = FindExistingSection(_userDatabase.Entity.SECTION, currentRow, mappedField);
				}

				if (section != null && section.EntityState != EntityState.Detached)
				{
					_userDatabase.Entity.Detach(section);
					newSection = true;
				}
				else if (section == null)
				{
					section = CreateNewSection();
					newSection = true;
				}
			}

			if (!FillEntity(currentRow, mappedField, section))
			{
				return null;
			}

			// Nodes are linked after the fill and before naming, so auto naming can use the from
			// and to node keys.
			if (nodeMappedFields != null)
			{
				MapNodeBySectionContext(currentRow, nodeMappedFields, section, projectPk);
			}
			// With no key, the asset number is defaulted first if blank, then the key. With a key,
			// only the PLR suffix is derived from it.
			if (String.IsNullOrEmpty(section.OBJ_Key))
			{
				if (String.IsNullOrWhiteSpace(section.OBJ_AssetNumber))
				{
					string assetNumber = _autoNaming.GetDefaultSectionAssetNumber(PrepareSectionDataForDefault(section), section.V_OBJ_IsLateral);
					section.OBJ_AssetNumber = assetNumber;
				}

				string sectionKeyDefault = _autoNaming.GetDefaultSectionKey(PrepareSectionDataForDefault(section), section.V_OBJ_IsLateral);
				section.OBJ_Key = sectionKeyDefault;
			}
			else
			{
				SetPlrSuffix(section);
			}

			if (String.IsNullOrWhiteSpace(section.OBJ_Key))
				return null;

			// Sections found in the run's dictionary are not registered or added again, so each
			// section reaches the model once. Sections with an empty row key are new on every row.
			if (newSection)
			{
				_sectionsByKey[GetKey(section)] = section;
				_sectionsById[section.OBJ_PK] = section;
				if (!string.IsNullOrWhiteSpace(section.OBJ_Number))
				{
					_sectionsByNumber[section.OBJ_Number] = section;
				}
				m_model.Sections.Add(section);
			}

			return section;
		}

		/// <summary>
		/// Uses the key's last character regardless of case: a key ending in "x" gives "X", and any
		/// letter other than x, y or z leaves the suffix as it is. The key must not be empty.
		/// </summary>
		private void SetPlrSuffix(SECTION section)
		{
			var plrSuffix = section.OBJ_Key.ToLower().Last();
			switch (plrSuffix)
			{
				case 'x':
					section.OBJ_PLRSuffix = "X";
					break;
				case 'y':
					section.OBJ_PLRSuffix = "Y";
					break;
				case 'z':
					section.OBJ_PLRSuffix = "Z";
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The first call loads every stored job whose JOB_Deleted is null and whose JOB_Type is
		/// "TVI", detached, into the model.
		/// </summary>
		private Guid MapJob(DataExchangeContext context, Dictionary<string, object> currentRow, IList<MappedField> mappedField)
		{
			if (m_model.Jobs.Count == 0)
			{
				_userDatabase.Entity.JOB.Where(dbJob => dbJob.JOB_Deleted == null && dbJob.JOB_Type == "TVI").ForEach(dbJob =>
				{
					_userDatabase.Entity.Detach(dbJob);
					m_model.Jobs.Add(dbJob);
				});
			}

			bool keyColumnHasValue = false;
			// When no job matches and the row gave no job number or key, the default job is used,
			// or else the first job. If the row named a job that doesn't exist, a new job is
			// created, numbered from the job count.
			var job = mappedField != null ? FindJob(currentRow, mappedField, out keyColumnHasValue) : m_model.Jobs.FirstOrDefault(f => f.JOB_IsDefault == true) ?? m_model.Jobs.First();
			if (job == null && !keyColumnHasValue)
			{
				job = m_model.Jobs.FirstOrDefault(f => f.JOB_IsDefault == true) ?? m_model.Jobs.First();
			}
			if (job == null)
			{
				job = CreateProjectJob(context, m_model.Jobs.Count);
				m_model.Jobs.Add(job);
			}

			// The row's job fields are also written onto an existing job.
			FillEntity(currentRow, mappedField, job);

			return job.JOB_PK;
		}

		/// <summary>
		/// Searches the model's jobs by exact number and then by exact key. keyColumnHasValue is
		/// set only when neither matched, telling MapJob whether the row asked for a specific job.
		/// </summary>
		private JOB FindJob(Dictionary<string, object> currentRow, IList<MappedField> item, out bool keyColumnHasValue)
		{
			keyColumnHasValue = false;
			if (item == null)
				return null;

			JOB job = null;
			string jobNumber = null;
			string jobKey = null;
			var objNumberMapping = item.FirstOrDefault(f => f.VxColumnName == "JOB_Number");
			if (objNumberMapping != null)
			{
				jobNumber = objNumberMapping.GetMapColumnValueFromRow(currentRow);
				job = m_model.Jobs.FirstOrDefault(f => f.JOB_Number == jobNumber);
			}
			if (job == null)
			{
				var objKeyMapping = item.FirstOrDefault(f => f.VxColumnName == "JOB_Key");
				if (objKeyMapping != null)
				{
					jobKey = objKeyMapping.GetMapColumnValueFromRow(currentRow);
					job = m_model.Jobs.FirstOrDefault(f => f.JOB_Key == jobKey);
				}
			}
			if (job == null)
			{
				keyColumnHasValue = !String.IsNullOrWhiteSpace(jobKey) || !String.IsNullOrWhiteSpace(jobNumber);
			}
			return job;
		}

		/// <summary>
		/// Uses the first project in the model, and on the first call takes the first stored
		/// project, detached, into the model.
		/// </summary>
		private Guid GetProject()
		{
			PROJECT project = m_model.Projects.FirstOrDefault();
			if (project == null)
			{
				project = _userDatabase.Entity.PROJECT.First();
				_userDatabase.Entity.Detach(project);
				m_model.Projects.Add(project);
			}

			return project.PRJ_PK;
		}

		/// <summary>
		/// Gives a created project the translated description for shape-file imports.
		/// </summary>
		protected override PROJECT CreateProject(DataExchangeContext context)
		{
			var project = base.CreateProject(context);
			project.PRJ_Description = Translation.Txt(CLASS_NAME, "ProjectDescription_ImportedFromGIS", "Project imported from shape files");
			return project;
		}

		#endregion

		#region Common methods
		/// <returns>Returns true if any field was changed</returns>
		private bool FillEntity<T>(Dictionary<string, object> currentRow, IList<MappedField> mappedField, T entity)
					where T : EntityObject
		{
			// Entities are filled field by field in mapping order, so when two mappings write the
			// same column the later one wins.
			if (!CheckMappingAvailability(mappedField) || entity == null)
				return false;

			// Collects the X, Y and Z values of the node shape fields during the loop, so the
			// cover point can be rebuilt from them.
			var nodeShapeFieldValues = new Dictionary<string, double?>();
			bool valueChanged = false;
			foreach (MappedField field in mappedField)
			{
				// A non-blank OBJ_Key is never overwritten, which keeps a found or auto-named key.
				if (field.VxColumnName == "OBJ_Key" && !string.IsNullOrWhiteSpace((entity.GetValueFromObject(field.VxColumnName) as string)))
				{
					continue;
				}
				object mapVal = null;
				if (field.MapColumnName != null && currentRow.ContainsKey(field.MapColumnName))
				{
					mapVal = currentRow[field.MapColumnName];
				}

				// A missing column or a null cell falls back to the field's DefaultValue. Null and
				// empty string are skipped, but whitespace is not.
				if (mapVal == null)
				{
					mapVal = field.DefaultValue;
				}
				if ((mapVal == null) || (string.Empty.Equals(mapVal)))
				{
					continue;
				}

				// Conversion rules apply only when the config allows them and the field has some.
				if (_config.CanConvert)
				{
					if (field.ImportConvert?.Count > 0)
					{
						mapVal = HandleConversion(mapVal, field.ImportConvert);
					}
				}

				mapVal = HandleMappingValue(field, mapVal, currentRow);

				// Shape coordinate fields are only collected, not set on the entity, and do not
				// count as a change.
				if (HandleNodeShapeMappingValue(field, mapVal, nodeShapeFieldValues))
				{
					continue;
				}

				// Counts as a change even when the new value equals the old one.
				valueChanged = true;
				entity.SetValue(field.VxColumnName, mapVal);

				// For nodes with collected coordinates or a POINT shape, the cover point is
				// rebuilt after each set field. A coordinate that was not collected keeps its
				// current value: collecting X = 100.5 alone gives (100.5, old Y, old Z).
				if (entity is NODE node && ShouldUpdateNodeShape(node, nodeShapeFieldValues))
				{
					node.UpdateCoverPoint(point =>
					{
						return new Point3D
						{
							X = nodeShapeFieldValues.GetValueOrDefault(nameof(node.V_OBJ_Shape_WKT_X)) ?? point.X,
							Y = nodeShapeFieldValues.GetValueOrDefault(nameof(node.V_OBJ_Shape_WKT_Y)) ?? point.Y,
							Z = nodeShapeFieldValues.GetValueOrDefault(nameof(node.V_OBJ_Shape_WKT_Z)) ?? point.Z,
						};
					});
				}
			}

			return valueChanged;
		}

		/// <summary>
		/// Names of the virtual node properties that carry cover point coordinates instead of
		/// stored columns.
		/// </summary>
		private static readonly string[] _nodeVirtualShapeFields = new[] {
			nameof(NODE.V_OBJ_Shape_WKT_X), nameof(NODE.V_OBJ_Shape_WKT_Y), nameof(NODE.V_OBJ_Shape_WKT_Z)
		};
		private bool ShouldUpdateNodeShape(NODE node, Dictionary<string, double?> virtualShapeFieldsValues)
			=> virtualShapeFieldsValues?.Count > 0 || (node.OBJ_Shape_WKT?.StartsWith(WKTType.POINT.ToString()) ?? false);

		/// <summary>
		/// Returns true for any of the three shape fields, so FillEntity never sets them directly.
		/// A value that doesn't convert returns double.MinValue and is dropped.
		/// </summary>
		protected virtual bool HandleNodeShapeMappingValue(MappedField mappingField, object value, Dictionary<string, double?> shapeValues)
		{
			if (!_nodeVirtualShapeFields.Contains(mappingField.VxColumnName))
				return false;

			var doubleValue = CoreLib.ToDouble(value, 4, double.MinValue);
			if (doubleValue != double.MinValue)
			{
				shapeValues[mappingField.VxColumnName] = doubleValue;
			}

			return true;
		}

		/// <summary>
		/// Compares lower-case and returns the To value of the first matching rule. A '*' at the
		/// start of From means "ends with", at the end "starts with", at both ends "contains", and
		/// none means equal. Example: "*pipe" matches "Main PIPE". Each From must be non-empty, and
		/// an unmatched value is returned unchanged.
		/// </summary>
		private object HandleConversion(object mapValue, List<Convert> importConvert)
		{
			string mapValueLower = mapValue.ToString().ToLower();

			foreach (var convert in importConvert)
			{
				bool mapTablesFromStart = convert.From[0] == '*';
				bool mapTablesFromEnd = convert.From[convert.From.Length - 1] == '*';

				var conv = convert.From.ToLower().Trim(new char[] { '*' });

				if (mapTablesFromStart && mapTablesFromEnd)
				{
					if (mapValueLower.Contains(conv))
						return convert.To;
					continue;
				}

				if (mapTablesFromStart)
				{
					if (mapValueLower.EndsWith(conv))
						return convert.To;
					continue;
				}

				if (mapTablesFromEnd)
				{
					if (mapValueLower.StartsWith(conv))
						return convert.To;
					continue;
				}

				if (mapValueLower == conv)
					return convert.To;
			}
			return mapValue;
		}

		/// <summary>
		/// The construction date has its own rule. Other columns ending in "Date" turn string
		/// values into dates, and any other value passes unchanged.
		/// </summary>
		protected virtual object HandleMappingValue(MappedField mappingField, object value, Dictionary<string, object> currentRow)
		{
			if (mappingField.VxColumnName == nameof(SECTION.OBJ_ConstructionDate))
				return HandleConstructionDate(value);

			if (mappingField.VxColumnName.EndsWith("Date")
				&& value is string strDate)
				return strDate.ToDateTime();

			return value;
		}

		/// <summary>
		/// A four-digit string becomes 1 January of that year, other strings are parsed as dates, a
		/// DateTime passes through, and any other type becomes null.
		/// </summary>
		private object HandleConstructionDate(object value)
		{
			if (value == null)
				return null;

			if (value is DateTime)
			{
				return value;
			}

			if (value is string str)
			{
				// input example is "2024"
				if (str.Length == 4 && int.TryParse(str, out var year))
				{
					return new DateTime(year, 1, 1);
				}

				return str.ToDateTime();
			}

			return null;
		}

		/// <summary>
		/// The key a row's section is looked up by in this run, and the key its section is kept under.
		/// </summary>
		protected virtual string GetKey(Dictionary<string, object> currentRow, IList<MappedField> mappedField)
		{
			// Returns an empty string when OBJ_Key isn't mapped or the row lacks its column.
			return FindMapValueByVxKey(mappedField, currentRow, "OBJ_Key");
		}

		protected virtual string GetKey(IMainSewerObject obj)
		{
			// Returns OBJ_Key unchanged; used as the key of both the node and the section
			// dictionaries.
			return obj?.OBJ_Key;
		}

		/// <summary>
		/// The stored section of the row, deleted ones left aside.
		/// </summary>
		protected virtual SECTION FindExistingSection(IQueryable<SECTION> querySection, Dictionary<string, object> currentRow, IList<MappedField> mappedField)
		{
			// Compares the key exactly.
			string sectionKey = FindMapValueByVxKey(mappedField, currentRow, "OBJ_Key");
			return querySection.FirstOrDefault(f => f.OBJ_Key == sectionKey && f.OBJ_Deleted == null);
		}

		/// <summary>
		/// Uses the first mapping of the given column and returns its row value as text, or an
		/// empty string when it isn't mapped or the row lacks the column.
		/// </summary>
		protected static string FindMapValueByVxKey(IList<MappedField> mappedField, Dictionary<string, object> currentRow, String key)
		{
			var matchedMapping = mappedField.FirstOrDefault(f => f.VxColumnName == key);
			//take into account that vx key value might not be mapped with OBJ_Key column, but with another one
			var mapColumnName = matchedMapping?.MapColumnName;
			if (mapColumnName == null || !currentRow.ContainsKey(mapColumnName))
				return string.Empty;

			return currentRow[mapColumnName].ToString();
		}

		private bool CheckMappingAvailability(IList<MappedField> mappedField)
		{
			return mappedField != null && mappedField.Count > 0;
		}

		/// <summary>
		/// Throws when any relation has no rows, not only when all of them are empty.
		/// </summary>
		private void EnsureModelHasData(FromShapeFilesStandardModel standardModel)
		{
			if (standardModel == null)
				throw new ArgumentNullException(nameof(standardModel));

			if (standardModel.MappingRelationsModels.Count == 0 ||
				standardModel.MappingRelationsModels.Any(f => f.Fields.Count == 0))
				throw new InvalidOperationException("No data to process. There is no data to import.");
		}

		/// <summary>
		/// Values auto naming uses to build a default node key.
		/// </summary>
		private Dictionary<string, string> PrepareNodeDataForDefault(NODE node)
		{
			return new Dictionary<string, string> {
				{ "OBJ_Group" , node.OBJ_Group },
				{ "OBJ_AssetNumber" , node.OBJ_AssetNumber },
				{ "OBJ_GroupNo" , node.OBJ_GroupNo }
			};
		}

		/// <summary>
		/// Resolves the from and to nodes through the run's id dictionary, so only nodes met in
		/// this run give their keys and asset numbers.
		/// </summary>
		private Dictionary<string, string> PrepareSectionDataForDefault(SECTION section)
		{
			_nodesById.TryGetValue(section.OBJ_FromNode_REF ?? Guid.Empty, out NODE fromNode);
			_nodesById.TryGetValue(section.OBJ_ToNode_REF ?? Guid.Empty, out NODE toNode);

			// try to set default value for OBJ_PLRSuffix
			if (_autoNaming.GetAutonamingFormat() == AutoNaming.AutoNameFormat.PlrSuffix
				&& string.IsNullOrWhiteSpace(section.OBJ_PLRSuffix))
			{
				// Under a PLR suffix format with no suffix yet, the key's last character is tried
				// first, and then the helper's default from the from node key and the sections
				// known so far.
				if (!string.IsNullOrWhiteSpace(section.OBJ_Key))
					SetPlrSuffix(section);

				if (string.IsNullOrWhiteSpace(section.OBJ_PLRSuffix))
					section.OBJ_PLRSuffix = AutoNamingHelper.DefaultPlrSuffix(section.OBJ_PLRSuffix, fromNode?.OBJ_Key, this._sectionsByKey);
			}

			var defaultData = new Dictionary<string, string>
			{
				{nameof(section.OBJ_FromNode_REF), fromNode?.OBJ_Key },
				{nameof(section.OBJ_ToNode_REF), toNode?.OBJ_Key },
				{nameof(section.OBJ_FromNode_REF) + "." + nameof(section.OBJ_AssetNumber), fromNode?.OBJ_AssetNumber },
				{nameof(section.OBJ_ToNode_REF) + "." + nameof(section.OBJ_AssetNumber), toNode?.OBJ_AssetNumber },
				{nameof(section.OBJ_PLRSuffix) , section.OBJ_PLRSuffix },
				{ "OBJ_GroupNo" , section.OBJ_GroupNo },
				{ "OBJ_Group" , section.OBJ_Group },
				{ "OBJ_AssetNumber" , section.OBJ_AssetNumber }
			};

			// Start and end node references are added only when the naming format uses them for
			// this lateral setting.
			if (_autoNaming.HasStartEndNodeReference(section.V_OBJ_IsLateral))
			{
				InspectionDirectionAutonamingExtensions.AddStartEndNodeReferences(defaultData, section, fromNode?.OBJ_Key, toNode?.OBJ_Key);
			}

			return defaultData;
		}
		#endregion
	}

}
