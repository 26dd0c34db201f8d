/*
 * Turns the rows of imported shape files into the entities of the import model: projects, jobs,
 * nodes, sections, their inspections, statistics, entries, parts, operators, equipment,
 * observations and observation media. The model holds the rows grouped per mapped file.
 * HandleRequestInternal reads the config, picks the autonaming and checks both models. It then
 * maps node files, section files and observation files in that order, because sections link to
 * nodes already read, and observations find their parent node or section through lookups. Those
 * lookups by id, number and key, each key record carrying its job and file, are shared state
 * filled during mapping and dropped afterwards. A final pass derives lengths, depths and remaining
 * distances, and keeps each clip file on one observation only. Mapped row values reach entities
 * through FillEntity, which applies conversions, date handling and node coordinate fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    /// <summary>
    /// Derived classes can change, through the virtual members below, how keys are built and which
    /// copy is picked when a key exists in several jobs. They can also change how jobs are matched
    /// and nodes found, how section types are set, and how observation coordinates and mapped
    /// values are handled.
    /// </summary>
    public class FromShapeFilesVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Passed as the first argument of every Translation call here, for both warnings and
        /// project descriptions.
        /// </summary>
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.FromShapeFiles.ImportHandler.FromShapeFilesVxModelMappingHandler";
        /// <summary>
        /// Table ids searched for in an observation file's mapped tables, to learn which section or
        /// node columns identify an observation's parent. The same ids appear as string arguments
        /// when section and node fields are selected for a row.
        /// </summary>
        private readonly Guid sectionTablePk = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");
        private readonly Guid nodeTablePk = new Guid("DCD22357-6358-4024-96B0-2CED3ED790DB");
        /// <summary>
        /// Virtual node coordinate columns. FillEntity does not set them on the entity; it collects
        /// their numeric values and applies them together to the node's cover point once all fields
        /// are written. The X, Y, Z order is read by index there.
        /// </summary>
        private readonly string[] _nodeVirtualShapeFields = new[] { "V_OBJ_Shape_WKT_X", "V_OBJ_Shape_WKT_Y", "V_OBJ_Shape_WKT_Z" };
        protected FromShapeFilesStandardModel m_standardModel;
        private ValvariaModelImport m_model;
        private MediaImportModel m_mediaModel;
        private DataExchangeImportShapeFilesConfig m_config;
        /// <summary>
        /// Node lookups shared by all mapping steps and filled by AddNodeToDictionaries. The key
        /// lookup keeps a list per key, because the same key may come from several jobs or files.
        /// The id and number lookups keep only the last node written under a value. All three are
        /// set to null once the model is built.
        /// </summary>
        protected Dictionary<string, List<ImportedAsset>> _nodesByJobAndKey = new Dictionary<string, List<ImportedAsset>>();
        private Dictionary<string, NODE> _nodesByNumber = new Dictionary<string, NODE>();
        private Dictionary<Guid, NODE> _nodesById = new Dictionary<Guid, NODE>();

        /// <summary>
        /// Section lookups with the same layout as the node ones. They are filled only by
        /// MapSection, for sections it creates, and read when sections, node entries and
        /// observations are matched.
        /// </summary>
        private Dictionary<string, List<ImportedAsset>> _sectionsByJobAndKey =new Dictionary<string, List<ImportedAsset>>();
        private Dictionary<string, SECTION> _sectionsByNumber =new Dictionary<string, SECTION>();
        private Dictionary<Guid, SECTION> _sectionsById = new Dictionary<Guid, SECTION>();

        /// <summary>
        /// Read access for derived classes to the section lookups. The dictionaries returned are
        /// the live ones, so changes through them affect matching here.
        /// </summary>
        protected Dictionary<string, List<ImportedAsset>> SectionsByJobAndKey => _sectionsByJobAndKey;
        protected Dictionary<string, SECTION> SectionsByNumber => _sectionsByNumber;

        /// <summary>
        /// When false, the bool default, a key lookup takes the first asset registered under the
        /// key, whatever its job. When true, the choice goes to the virtual selectors, which get
        /// the current job and file.
        /// </summary>
        protected bool _allowDuplicatesForDifferentJobs;
        /// <summary>
        /// Job and file of the row being mapped. Each row sets the job before its sections and
        /// nodes are looked up or registered, so lookups and new ImportedAsset records carry it.
        /// The job goes back to Guid.Empty after each node or section loop, so in the base order
        /// observation rows see Guid.Empty.
        /// </summary>
        protected Guid _currentMappingJobId;
        protected string _currentMappingFileName;

        /// <summary>
        /// Chosen per request in HandleRequestInternal. It supplies default node keys, section keys
        /// and asset numbers, and the naming format that is checked for PLR suffixes.
        /// </summary>
        private AutoNamingBase _autoNaming;
        protected DataExchangeContext _context;

        /// <summary>
        /// Sets the position of node observations from the row where the licence allows it; null
        /// when no licence provider is given, and then only their depth is set.
        /// </summary>
        private readonly FromShapeFilesNodeShapeMappingHandler _nodeShapeMapping;

        public FromShapeFilesVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// The licence provider is handed only to the node shape mapping; nothing else in this
        /// class uses it.
        /// </summary>
        public FromShapeFilesVxModelMappingHandler(DataExchangeHandler successor, ILincenseProvider lincenseProvider) : base(successor)
        {
            _nodeShapeMapping = new FromShapeFilesNodeShapeMappingHandler(lincenseProvider);
        }

        /// <summary>
        /// The config is read first because autonaming, value conversion and media paths depend on
        /// it. Both models are checked before ObjectCreator is prepared, so a missing or empty
        /// input throws before any entity exists. ReleaseNotNeededData runs last because the final
        /// pass still reads the lookups.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeImportShapeFilesConfig>();

            _context = context;
            // A custom autonaming model from the config wins; otherwise the shared default
            // instance is used. The as cast yields the instance only when it is an AutoNamingBase.
            _autoNaming = (m_config?.AutoNamingModel != null
                ? new CustomAutonaming(m_config.AutoNamingModel)
                : AutoNaming.DefaultInstance) as AutoNamingBase;

            m_standardModel = context.GetStandardModel<FromShapeFilesStandardModel>();

            // Throws for a missing standard model, for no mapped file, or for any mapped file
            // without rows.
            EnsureModelHasData(m_standardModel);
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_mediaModel = context.GetMediaModel<MediaImportModel>();
            EnsureValvariaModelNotNull(m_model);

            // Runs before mapping, because every node, section, inspection, observation, part,
            // entry and statistic below is created through ObjectCreator.
            PrepareObjectCreator(m_config, _context);

            MapStandardModelToValvariaModel(context);
            ReleaseNotNeededData();
        }

        /// <summary>
        /// Drops the lookups once the import model holds its entities. No step after
        /// MapStandardModelToValvariaModel reads them.
        /// </summary>
        private void ReleaseNotNeededData()
        {
            _nodesByJobAndKey = null;
            _nodesByNumber = null;
            _nodesById = null;
            _sectionsByJobAndKey = null;
            _sectionsByNumber = null;
            _sectionsById = null;
        }

        /// <summary>
        /// The order is needed: node files come first so that section rows can link to existing
        /// nodes, section files next so that observations can find both kinds of parent, and the
        /// final pass runs only once all observations are attached.
        /// </summary>
        protected virtual void MapStandardModelToValvariaModel(DataExchangeContext context)
        {
            HandleNodeContext(context);

            HandleSectionsContext(context);

            HandleObservationsContext();

            HandleObservationsMeidaAndDistance();

            // Nodes come from the id lookup, so each appears once, including nodes created from
            // section rows. Nodes whose key stayed blank after autonaming are left out of the
            // model.
            m_model.Nodes = _nodesById.Values.Where(x => !string.IsNullOrWhiteSpace(x.OBJ_Key)).ToList();
        }

        protected virtual void HandleSectionsContext(DataExchangeContext context)
        {
            // Only files whose mapping context is Section are mapped here; the node fields of
            // those files are passed on so their rows can also create end nodes.
            HandleSectionRegularContext(context, m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Section).ToList());
        }

        protected void HandleSectionRegularContext(DataExchangeContext context, List<MappingRelationsModel> relationModels)
        {
            // For each row, the project and job come first, so that the section is looked up and
            // registered under this row's job. Statistics, operator and equipment then hang off
            // the section's first inspection, and node entries off its end nodes.
            foreach (var relationModel in relationModels)
            {
                _currentMappingFileName = relationModel.ImportedFile;

                foreach (var dictionaryRow in relationModel.Fields)
                {
                    Guid? secinsp = null;
                    Guid projectPk = MapProject(context, dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("05C88654-22B8-49E1-A63A-6E52C5F2833E"));
                    Guid jobPk = MapJob(context, dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("5CB09269-319C-4FD9-B225-B8749F0541E2"));

                    _currentMappingJobId = jobPk;

                    // The section table id here has the value of sectionTablePk and the node id
                    // that of nodeTablePk. Passing node fields lets MapSection find or create the
                    // end nodes before the section is named, and lets it create a section for a
                    // row without a key.
                    SECTION section = MapSection(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB"),
                            projectPk, jobPk, relationModel.Mapping.SelectMappedFieldsForTable("DCD22357-6358-4024-96B0-2CED3ED790DB"));

                    // A null section means the row had no usable section data or no key could be
                    // made, so the rest of the row is skipped.
                    if (section != null)
                    {
                        secinsp = MapSectionInspection(dictionaryRow,
                                relationModel.Mapping.SelectMappedFieldsForTable("9A02C9D3-D23D-4335-B0C9-745115B73D09"), section, jobPk);
                        MapSecStat(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("AF89134E-6730-4588-8CB7-15CA89189543"), secinsp);

                        MapNodeEntryBySectionContext(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"), section);

                        MapOperator(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("F6E5EA71-B73C-4B04-9617-17D625A556E0"), secinsp, GISMappingContext.Section);
                        MapEquipment(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("430298E6-BB22-4954-9FE6-5CA781ED3CD6"), secinsp, GISMappingContext.Section);
                    }
                }
            }
            _currentMappingJobId = Guid.Empty;
        }

        /// <summary>
        /// Maps rows of node files in descending MappingFile order. Each row yields at most one
        /// node. A section is mapped only when the row carries a section key, since no node fields
        /// are passed to MapSection. The node's first inspection then takes the job, statistics,
        /// entries, parts, operator and equipment.
        /// </summary>
        private void HandleNodeContext(DataExchangeContext context)
        {
            // FillEntity keeps the first key written on a node, so the file order decides whose
            // key a node keeps when several files describe it.
            foreach (var relationModel in m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Node).OrderByDescending(x=>x.Mapping.MappingFile).ToList())
            {
                _currentMappingFileName = relationModel.ImportedFile;

                foreach (var dictionaryRow in relationModel.Fields)
                {
                    Guid projectPk = MapProject(context, dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("05C88654-22B8-49E1-A63A-6E52C5F2833E"));
                    Guid jobPk = MapJob(context, dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("5CB09269-319C-4FD9-B225-B8749F0541E2"));

                    _currentMappingJobId = jobPk;

                    NODE node = MapNodeByNodeContext(dictionaryRow,
                        relationModel.Mapping.SelectMappedFieldsForTable("DCD22357-6358-4024-96B0-2CED3ED790DB"), projectPk, relationModel);

                    if (node != null)
                    {
                        SECTION section = MapSection(dictionaryRow,
                            relationModel.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB"), projectPk, jobPk, null);

                        if (section != null)
                        {
                            var sectionInspectionMappedFields = relationModel.Mapping.SelectMappedFieldsForTable("9A02C9D3-D23D-4335-B0C9-745115B73D09");
                            // The section inspection is touched only when its fields are mapped,
                            // because MapSectionInspection fills it and adds it to the model
                            // without checking.
                            if (CheckMappingAvailability(sectionInspectionMappedFields))
                                MapSectionInspection(dictionaryRow,
                                    sectionInspectionMappedFields, section, jobPk);
                        }

                        var nodinsp = MapNodeInspection(dictionaryRow,
                            relationModel.Mapping.SelectMappedFieldsForTable("484D74EF-8253-441B-986D-482D227DC080"), node, jobPk);

                        
                        MapNodStat(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("080999A4-5FC6-4044-AEE8-B86B134AC5F8"), nodinsp);

                        MapNodeEntryByNodeContext(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"), node);

                        MapNodePart(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("6636CAED-99C2-4E4B-9234-CB59F19B0F9B"), node);

                        MapOperator(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("F6E5EA71-B73C-4B04-9617-17D625A556E0"), nodinsp?.INS_PK, GISMappingContext.Node);
                        MapEquipment(dictionaryRow, relationModel.Mapping.SelectMappedFieldsForTable("430298E6-BB22-4954-9FE6-5CA781ED3CD6"), nodinsp?.INS_PK, GISMappingContext.Node);
                    }
                }
            }
            _currentMappingJobId = Guid.Empty;
        }

        private void HandleObservationsContext()
        {
            // Only Observation files are handled. Each row is tried against sections and nodes
            // independently, so a row that matches both gets an observation under each parent.
            foreach (var relationModel in m_standardModel.MappingRelationsModels.Where(f => f.Mapping.FileMappingContext == GISMappingContext.Observation).ToList())
            {
                // Each side is null when the file maps no table of that kind, and that side is
                // then not tried for any row of the file.
                ObservationMappings sectionMappings = GetSectionMappingKeyForObservation(relationModel);
                ObservationMappings nodeMappings = GetNodeMappingKeyForObservation(relationModel);

                // When an observation file maps neither a section nor a node table, it is skipped
                // and the next observation file is processed.
                if (sectionMappings == null && nodeMappings == null)
                {
                    continue;
                }

                _currentMappingFileName = relationModel.ImportedFile;

                foreach (var dictionaryRow in relationModel.Fields)
                {
                    MatchingResult sectionResult = null;
                    MatchingResult nodeResult = null;

                    if (sectionMappings != null)
                    {
                        sectionResult = TryHandleSectionObservation(dictionaryRow, sectionMappings, relationModel);
                    }

                    if (nodeMappings != null)
                    {
                        nodeResult = TryHandleNodeObservation(dictionaryRow, nodeMappings, relationModel);
                    }

                    // Warnings are logged only when neither side matched. Each side that read
                    // identifying cells logs its own message; the general message appears only
                    // when no side read any.
                    if (sectionResult == null || !sectionResult.Matched)
                    {
                        if (nodeResult == null || !nodeResult.Matched)
                        {
                            bool cantMatchWarning = true;

                            if (sectionResult != null && sectionResult.NotMatchedValues != string.Empty)
                            {
                                cantMatchWarning = false;
                                _context.LogWarning(sectionResult.NotMatchedValues);
                            }

                            if (nodeResult != null && nodeResult.NotMatchedValues != string.Empty)
                            {
                                cantMatchWarning = false;
                                _context.LogWarning(nodeResult.NotMatchedValues);
                            }

                            if (cantMatchWarning)
                            {
                                _context.LogWarning(Translation.Msg(CLASS_NAME, "FailedToMatchObservation", "Failed to match parent for observation. Mapping columns are empty or not defined."));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Final pass over every registered section and node. It works on the first inspection
        /// only, derives the remaining distances and depths, and then filters clip media and hands
        /// the rest to the model and the media import.
        /// </summary>
        private void HandleObservationsMeidaAndDistance()
        {
            foreach (var section in _sectionsById.Values)
            {
                SECINSP inspection = section.SECINSP.FirstOrDefault();

                UpdateDistanceOnInspection(inspection);

                CleanUpAndAttachMediaData(inspection);
            }

            foreach (var node in _nodesById.Values)
            {
                NODINSP inspection = node.NODINSP.FirstOrDefault();

                UpdateDepthOnInspection(inspection);

                CleanUpAndAttachMediaData(inspection);
            }
        }

        /// <summary>
        /// Uses the largest observation distance as the end of the inspection. Example: distances
        /// 0, 12.5 and 40 give a length of 40 when the section has none, and remaining distances of
        /// 40, 27.5 and 0. These replace any remaining distance set earlier from the inspected
        /// length. A section with a non-zero length keeps it, but remaining distances are still
        /// measured from the largest observation.
        /// </summary>
        private void UpdateDistanceOnInspection(SECINSP inspection)
        {
            if (inspection == null)
            {
                return;
            }

            var section = inspection.SECTION;
            var maxDistance = inspection.SECOBS.Max(x => x.OBS_Distance);

            if (section.OBJ_Length == 0)
            {
                section.OBJ_Length = maxDistance;
            }

            foreach (var obs in inspection.SECOBS)
            {
                obs.OBS_DistanceToGo = maxDistance - obs.OBS_Distance;
            }
        }

        /// <summary>
        /// Example: depths 1.2 and 2.5 on a node with depth 0 set the depth to 2.5 and give 1.3 and
        /// 0 to go. With a stored depth of 3.0, the larger stored value is used instead, giving 1.8
        /// and 0.5. A stored depth below the deepest observation stays, while remaining depths use
        /// the observation maximum.
        /// </summary>
        private void UpdateDepthOnInspection(NODINSP inspection)
        {
            if (inspection == null)
            {
                return;
            }

            var node = inspection.NODE;
            var maxDepth = inspection.NODOBS.Max(x => x.OBS_Depth);

            if (node.OBJ_DepthToInvert == 0)
            {
                node.OBJ_DepthToInvert = maxDepth;
            }
            else if (node.OBJ_DepthToInvert > maxDepth)
            {
                maxDepth = node.OBJ_DepthToInvert;
            }

            foreach (var obs in inspection.NODOBS)
            {
                obs.OBS_DepthToGo = maxDepth - obs.OBS_Depth;
            }
        }

        /// <summary>
        /// Returns null when the observation file maps no node table. Otherwise any of the three
        /// identifying fields is null when that column is not mapped, and that step of the matching
        /// is skipped.
        /// </summary>
        private ObservationMappings GetNodeMappingKeyForObservation(MappingRelationsModel relationModel)
        {
            var nodeTable = relationModel.Mapping.MappedTableItems.FirstOrDefault(f => f.TablePk == nodeTablePk);

            if (nodeTable == null)
            {
                return null;
            }

            return new ObservationMappings()
            {
                NumberMapping = nodeTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(NODE.OBJ_Number)),
                KeyMapping = nodeTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(NODE.OBJ_Key)),
                IdMapping = nodeTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(NODE.OBJ_PK))
            };
        }

        /// <summary>
        /// Section counterpart of GetNodeMappingKeyForObservation, looking for the table with
        /// sectionTablePk.
        /// </summary>
        private ObservationMappings GetSectionMappingKeyForObservation(MappingRelationsModel relationModel)
        {
            var sectionTable = relationModel.Mapping.MappedTableItems.FirstOrDefault(f => f.TablePk == sectionTablePk);

            if (sectionTable == null)
            {
                return null;
            }

            return new ObservationMappings()
            {
                NumberMapping = sectionTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(SECTION.OBJ_Number)),
                KeyMapping = sectionTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(SECTION.OBJ_Key)),
                IdMapping = sectionTable.MappedFieldItems.FirstOrDefault(f => f.VxColumnName == nameof(SECTION.OBJ_PK))
            };
        }

        /// <summary>
        /// Looks for the parent node by id, then by number, then by key, stopping at the first hit.
        /// The id cell must be text holding a Guid, and the number cell must be a string. A matched
        /// node without an inspection still counts as matched, but no observation is created. On
        /// failure, the message lists the cells read, in PK, Key, Number order, e.g. "OBJ_PK = x,
        /// OBJ_Key = MH1".
        /// </summary>
        private MatchingResult TryHandleNodeObservation(Dictionary<string, object> currentRow, ObservationMappings nodeMappings, MappingRelationsModel relationModel)
        {
            var result = new MatchingResult();
            object tempKeyValue = null;
            object tempNumberValue = null;
            object tempIdValue = null;
            NODE matchedNode = null;

            if (nodeMappings.IdMapping != null && currentRow.TryGetValue(nodeMappings.IdMapping.MapColumnName, out tempIdValue) && Guid.TryParse(tempIdValue as string, out Guid nodePk))
            {
                _nodesById.TryGetValue(nodePk, out matchedNode);
            }

            if (matchedNode == null && nodeMappings.NumberMapping != null && currentRow.TryGetValue(nodeMappings.NumberMapping.MapColumnName, out tempNumberValue) && tempNumberValue is string nodeNumber)
            {
                // The number must be a string. Non-string cells are never matched by number.
                _nodesByNumber.TryGetValue(nodeNumber, out matchedNode);
            }

            // When duplicates across jobs are allowed, the key lookup uses _currentMappingJobId,
            // which observation rows never set.
            if (matchedNode == null && nodeMappings.KeyMapping != null && currentRow.TryGetValue(nodeMappings.KeyMapping.MapColumnName, out tempKeyValue))
            {
                matchedNode = GetNodeByKey(tempKeyValue as string);
            }

            if (matchedNode != null)
            {
                if (matchedNode.NODINSP.Any())
                {
                    var nodeObs = MapNodeObservation(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("0F55C029-66AA-4118-A64E-F247FDC5F469"), matchedNode.NODINSP.First());
                    MapNodeObservationMedia(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("4B35B193-6E59-462A-A418-09F0EC05679F"), nodeObs);
                }

                result.Matched = true;
            }
            else
            {
                result.Matched = false;
                // Empty text tells HandleObservationsContext that nothing identifying was read, so
                // that it can fall back to its general warning.
                if (tempIdValue == null && tempNumberValue == null && tempKeyValue == null)
                {
                    result.NotMatchedValues = string.Empty;
                    return result;
                }

                string values = string.Empty;

                if (tempIdValue != null)
                {
                    // A number cell that is not a string was still read, so it appears in the
                    // message even though it could not be used for matching.
                    values = $"OBJ_PK = {tempIdValue}";
                }

                if (tempKeyValue != null)
                {
                    values = (values == string.Empty ? string.Empty : values + ", ") + $"OBJ_Key = {tempKeyValue}";
                }

                if (tempNumberValue != null)
                {
                    values = (values == string.Empty ? string.Empty : values + ", ") + $"OBJ_Number = {tempNumberValue}";
                }

                result.NotMatchedValues = Translation.Msg(CLASS_NAME, "CantMapNode", "Failed to match observation to node by following columns {0}", values);
            }

            return result;
        }

        /// <summary>
        /// Gathers the current job's sections registered under the from node key plus ".1" and ".2"
        /// as input for the default PLR suffix; for from node MH10 the keys are MH10.1 and MH10.2.
        /// They are keyed by their own OBJ_Key. Returns null for a null key or when neither key is
        /// registered. The result can still be empty after the job filter.
        /// </summary>
        Dictionary<string, SECTION> PrepareDictionaryForDefaultPlr(string fromNodeKey)
        {
            if (fromNodeKey == null)
            {
                return null;
            }

            List<ImportedAsset> list = new List<ImportedAsset>();
            if(_sectionsByJobAndKey.TryGetValue(fromNodeKey + ".1", out List<ImportedAsset> list1))
            {
                list.AddRange(list1);
            }
            if (_sectionsByJobAndKey.TryGetValue(fromNodeKey + ".2", out List<ImportedAsset> list2))
            {
                list.AddRange(list2);
            }

            if (list.Count == 0)
            {
                return null;
            }

            return list.Where(x=>x.JobId == _currentMappingJobId).Select(x=>(SECTION)x.Asset).ToDictionary(x=>x.OBJ_Key, x=>x);
        }

        /// <summary>
        /// Returns null for an unknown key. Without duplicates across jobs, the first node
        /// registered under the key wins; otherwise the virtual selector decides.
        /// </summary>
        protected NODE GetNodeByKey(string key)
        {
            if (!_nodesByJobAndKey.TryGetValue(key, out List<ImportedAsset> nodes))
            {
                return null;
            }

            if (!_allowDuplicatesForDifferentJobs)
            {
                return nodes.FirstOrDefault()?.Asset as NODE;
            }

            return GetNodeForCurrnetMapping(nodes, _currentMappingJobId, _currentMappingFileName);
        }

        /// <summary>
        /// Default choice: the first node registered under the key for the given job, or null when
        /// that job has none, even if other jobs have one. The file name reaches overrides but is
        /// unused here.
        /// </summary>
        protected virtual NODE GetNodeForCurrnetMapping(List<ImportedAsset> nodes, Guid currentMappingJobId, string currentMappingFileName)
        {
            return nodes.FirstOrDefault(x => x.JobId == currentMappingJobId)?.Asset as NODE;
        }

        /// <summary>
        /// Section counterpart of GetNodeByKey, with the same rules for unknown keys and
        /// duplicates.
        /// </summary>
        private SECTION GetSectionByKey(string key)
        {
            if (!_sectionsByJobAndKey.TryGetValue(key, out List<ImportedAsset> sections))
            {
                return null;
            }

            if (!_allowDuplicatesForDifferentJobs)
            {
                return sections.FirstOrDefault()?.Asset as SECTION;
            }

            return GetSectionForCurrnetMapping(sections, _currentMappingJobId, _currentMappingFileName);
        }

        /// <summary>
        /// Default choice: the first section of the given job under the key, or null; the file name
        /// is unused here.
        /// </summary>
        protected virtual SECTION GetSectionForCurrnetMapping(List<ImportedAsset> sections, Guid currentMappingJobId, string currentMappingFileName)
        {
            return sections.FirstOrDefault(x => x.JobId == currentMappingJobId)?.Asset as SECTION;
        }

        /// <summary>
        /// Section counterpart of TryHandleNodeObservation. It uses the same id, number, key order
        /// and the same message rules, and a matched section without an inspection gets no
        /// observation.
        /// </summary>
        private MatchingResult TryHandleSectionObservation(Dictionary<string, object> currentRow, ObservationMappings sectionMappings, MappingRelationsModel relationModel)
        {
            MatchingResult result = new MatchingResult();
            object tempKeyValue = null;
            object tempNumberValue = null;
            object tempIdValue = null;
            SECTION matchedSection = null;

            if (sectionMappings.IdMapping != null && currentRow.TryGetValue(sectionMappings.IdMapping.MapColumnName, out tempIdValue) && Guid.TryParse(tempIdValue as string, out Guid sectionPk))
            {
                _sectionsById.TryGetValue(sectionPk, out matchedSection);
            }

            if (matchedSection == null && sectionMappings.NumberMapping != null && currentRow.TryGetValue(sectionMappings.NumberMapping.MapColumnName, out tempNumberValue) && tempNumberValue is string sectionNumber)
            {
                _sectionsByNumber.TryGetValue(sectionNumber, out matchedSection);
            }

            if (matchedSection == null && sectionMappings.KeyMapping != null && currentRow.TryGetValue(sectionMappings.KeyMapping.MapColumnName, out tempKeyValue))
            {
                matchedSection = GetSectionByKey(tempKeyValue as string);
            }

            if (matchedSection != null)
            {
                if (matchedSection.SECINSP.Any())
                {
                    var secObs = MapSectionObservation(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("ECC78DFF-9638-49F1-8793-6E3C9308082B"), matchedSection.SECINSP.First());
                    MapSectionObservationMedia(currentRow, relationModel.Mapping.SelectMappedFieldsForTable("254C3C87-6061-47BF-B8EF-D6BF9446998B"), secObs);
                }

                result.Matched = true;
            }
            else
            {
                result.Matched = false;
                if (tempIdValue == null && tempNumberValue == null && tempKeyValue == null)
                {
                    result.NotMatchedValues = string.Empty;
                    return result;
                }

                string values = string.Empty;

                if (tempIdValue != null)
                {
                    values = $"OBJ_PK = {tempIdValue}";
                }

                if (tempKeyValue != null)
                {
                    values = (values == string.Empty ? string.Empty : values + ", ") + $"OBJ_Key = {tempKeyValue}";
                }

                if (tempNumberValue != null)
                {
                    values = (values == string.Empty ? string.Empty : values + ", ") + $"OBJ_Number = {tempNumberValue}";
                }

                result.NotMatchedValues = Translation.Msg(CLASS_NAME, "CantMapSection", "Failed to match observation to section by following columns {0}", values);
            }

            return result;
        }

        /// <summary>
        /// Sorts observations by the text of their time counter, a blank counter sorting as
        /// 00:00:00, then by distance, with WL codes after others at the same spot because false
        /// sorts before true. In that order, the first observation that references a clip file
        /// keeps it; later references to the same file name are removed and their clip flag
        /// cleared. Every remaining item goes to the model and is queued for import relative to the
        /// directory part of ImportSourceDirectory.
        /// </summary>
        private void CleanUpAndAttachMediaData(SECINSP inspection)
        {
            var sortedObsByTimeAndDistance = inspection.SECOBS
                                      .OrderBy(x => string.IsNullOrWhiteSpace(x.OBS_TimeCtr) ? "00:00:00" : x.OBS_TimeCtr)
                                      .ThenBy(x => x.OBS_Distance)
                                      .ThenBy(x => x.OBS_OpCode == "WL").ToList();

            HashSet<string> addedVideoFilesNames = new HashSet<string>();

            foreach (var obs in sortedObsByTimeAndDistance)
            {
                // ToList copies the media so that items can be removed from the collection during
                // the loop.
                foreach (var mm in obs.SECOBSMM.ToList())
                {
                    if (mm.OMM_Type == "CLI")
                    {
                        if (addedVideoFilesNames.Contains(mm.OMM_FileName))
                        {
                            obs.V_OBS_Clip = false;
                            obs.SECOBSMM.Remove(mm);
                            continue;
                        }
                        else
                        {
                            addedVideoFilesNames.Add(mm.OMM_FileName);
                        }
                    }

                    m_model.SectionMedias.Add(mm);
                    AddMediaToImport(_context, Path.GetDirectoryName(m_config.ImportSourceDirectory), mm);
                }
            }
        }

        /// <summary>
        /// Node variant of the clip rule, without the WL ordering. Media go to
        /// NodeObservationMedias and are queued on the media model rather than on the context.
        /// </summary>
        private void CleanUpAndAttachMediaData(NODINSP inspection)
        {
            var sortedObsByTimeAndDistance = inspection.NODOBS
                                      .OrderBy(x => string.IsNullOrWhiteSpace(x.OBS_TimeCtr) ? "00:00:00" : x.OBS_TimeCtr)
                                      .ThenBy(x => x.OBS_Distance).ToList();

            HashSet<string> addedVideoFilesNames = new HashSet<string>();

            foreach (var obs in sortedObsByTimeAndDistance)
            {
                foreach (var mm in obs.NODOBSMM.ToList())
                {
                    if (mm.OMM_Type == "CLI")
                    {
                        if (addedVideoFilesNames.Contains(mm.OMM_FileName))
                        {
                            obs.V_OBS_Clip = false;
                            obs.NODOBSMM.Remove(mm);
                            continue;
                        }
                        else
                        {
                            addedVideoFilesNames.Add(mm.OMM_FileName);
                        }
                    }

                    m_model.NodeObservationMedias.Add(mm);
                    AddMediaToImport(m_mediaModel, Path.GetDirectoryName(m_config.ImportSourceDirectory), mm);
                }
            }
        }

        /// <summary>
        /// Makes one statistics record per SelectedType group, tagged with the group's type. A
        /// record is kept and linked to the inspection only when at least one value was stored.
        /// Nothing happens without an inspection.
        /// </summary>
        private void MapNodStat(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODINSP insp)
        {
            if (!CheckMappingAvailability(bindingList) || insp == null)
            {
                return;
            }

            foreach (var stats in bindingList.GroupBy(f => f.SelectedType))
            {
                NODSTAT stat = ObjectCreator.New<NODSTAT>(true);
                stat.STA_Inspection_FK = insp.INS_PK;
                stat.STA_Type = stats.Key;

                if (FillEntity(currentRow, stats.ToList(), stat))
                {
                    m_model.NodeStat.Add(stat);
                    insp.NODSTAT.Add(stat);
                }
            }
        }

        /// <summary>
        /// SelectedType groups decide how many media items a row yields and their type key. Untyped
        /// fields do not form a group unless no field has a type; then a single untyped item is
        /// made. Each item is filled from the whole field list, not only its group, and is kept
        /// only when SetObservationMediaFlag accepts its type.
        /// </summary>
        private void MapNodeObservationMedia(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODOBS nodObs)
        {
            if (!CheckMappingAvailability(mappedField) || nodObs == null)
            {
                return;
            }

            IEnumerable<IGrouping<string, MappedField>> mmGroup = mappedField.Where(f => !string.IsNullOrEmpty(f.SelectedType)).GroupBy(f => f.SelectedType);

            if (mmGroup.Count() == 0)
            {
                mmGroup = mappedField.GroupBy(x => string.Empty);
            }

            foreach (var mm in mmGroup)
            {
                NODOBSMM obs = (NODOBSMM)ObjectCreator.NewObsMultimedia(nodObs, "temp.png", mm.Key);

                if (FillEntity(currentRow, mappedField, obs))
                {
                    if (SetObservationMediaFlag(obs, nodObs))
                    {
                        nodObs.NODOBSMM.Add(obs);
                    }
                }
            }
        }

        private void MapSectionObservationMedia(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECOBS secObs)
        {
            if (!CheckMappingAvailability(mappedField) || secObs == null)
            {
                return;
            }

            IEnumerable<IGrouping<string, MappedField>> mmGroup = mappedField.Where(f => !string.IsNullOrEmpty(f.SelectedType)).GroupBy(f => f.SelectedType);

            if (mmGroup.Count() == 0)
            {
                mmGroup = mappedField.GroupBy(x => string.Empty);
            }

            foreach (var mm in mmGroup)
            {
                SECOBSMM omm = (SECOBSMM)ObjectCreator.NewObsMultimedia(secObs, "tmp.png", mm.Key);

                if (FillEntity(currentRow, mappedField, omm))
                {
                    if (SetObservationMediaFlag(omm, secObs))
                    {
                        secObs.SECOBSMM.Add(omm);
                    }
                }
            }
        }

        /// <summary>
        /// A missing type is derived from the file name before the observation's flag is set. Only
        /// PI1, PI2 and CLI are accepted; any other type, or none, returns false, and the caller
        /// drops the item. Example: "Video.MPG" is lowercased to "video.mpg", and when EndsWithAny
        /// finds mpg at its end, the type is CLI and the clip flag is set; "photo.jpg" gives PI1.
        /// </summary>
        private bool SetObservationMediaFlag(IObservationMedia mm, IObservation observation)
        {
            if (string.IsNullOrWhiteSpace(mm.OMM_Type))
            {
                mm.OMM_Type = GetMediaTypeFromFileName(mm.OMM_FileName);
            }

            if (mm.OMM_Type == null)
            {
                return false;
            }

            switch (mm.OMM_Type)
            {
                case "PI1":
                    observation.V_OBS_Picture1 = true;
                    break;

                case "PI2":
                    observation.V_OBS_Picture2 = true;
                    break;

                case "CLI":
                    observation.V_OBS_Clip = true;
                    break;

                default: return false;
            }
            return true;
        }

        private string GetMediaTypeFromFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            if (fileName.ToLowerInvariant().EndsWithAny(new string[] { "avi", "mpg", "mpeg" }, StringComparison.CurrentCulture))
            {
                return "CLI";
            }
            else
            {
                return "PI1";
            }
        }

        /// <summary>
        /// Untyped fields fill the main observation, and if none stores a value, no observation is
        /// made. A field typed SPEC_CD_END for OBS_Distance with a non-empty cell adds a second
        /// observation. That one is filled from all fields ordered by type, so typed values are
        /// written last and replace untyped ones for the same column. Example: start 10 and end 25
        /// keep a second observation at 25; an end of 10 or less discards it.
        /// </summary>
        private NODOBS MapNodeObservation(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODINSP inspection)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return null;
            }

            var uncheckedfields = mappedField.Where(f => string.IsNullOrEmpty(f.SelectedType)).ToList();
            var obs = ObjectCreator.NewObservation(inspection, false);
            if (!FillEntity(currentRow, uncheckedfields, obs))
            {
                return null;
            }

            m_model.NodeObservations.Add(obs);
            inspection.NODOBS.Add(obs);

            UpdateObservationShapeAndDepth(obs, inspection, currentRow, mappedField);

            NODOBS secondaryObs = null;

            var endDistanceMap = mappedField.FirstOrDefault(x => x.SelectedType == "SPEC_CD_END" && x.VxColumnName == nameof(NODOBS.OBS_Distance));

            if (endDistanceMap != null && currentRow[endDistanceMap.MapColumnName] != null && currentRow[endDistanceMap.MapColumnName].ToString() != string.Empty)
            {
                var secondary = mappedField.OrderBy(f => f.SelectedType).ToList();
                secondaryObs = ObjectCreator.NewObservation(inspection, false);

                FillEntity(currentRow, secondary, secondaryObs);

                if (obs.OBS_Distance < secondaryObs.OBS_Distance)
                {
                    m_model.NodeObservations.Add(secondaryObs);
                    inspection.NODOBS.Add(secondaryObs);

                    UpdateObservationShapeAndDepth(secondaryObs, inspection, currentRow, secondary);
                }
                else
                {
                    secondaryObs = null;
                }
            }

            // The main observation records the second one's PK as its second code only when that
            // code is still blank.
            if (secondaryObs != null && string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
            {
                obs.OBS_CD_Code2 = secondaryObs.OBS_PK.ToString();
            }

            return obs;
        }

        /// <summary>
        /// Section counterpart of MapNodeObservation. It sets distances instead of depth, and only
        /// the main observation is passed to the coordinate hook.
        /// </summary>
        private SECOBS MapSectionObservation(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECINSP inspection)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return null;
            }

            var uncheckedfields = mappedField.Where(f => string.IsNullOrEmpty(f.SelectedType)).ToList();
            var obs = ObjectCreator.NewObservation(inspection, false);
            if (!FillEntity(currentRow, uncheckedfields, obs))
            {
                return null;
            }

            m_model.SectionObservations.Add(obs);
            inspection.SECOBS.Add(obs);

            UpdateObservationDistance(obs, inspection);

            UpdateObservationCoordinates(obs, currentRow);

            SECOBS secondaryObs = null;

            var endDistanceMap = mappedField.FirstOrDefault(x => x.SelectedType == "SPEC_CD_END" && x.VxColumnName == nameof(SECOBS.OBS_Distance));

            if (endDistanceMap != null && currentRow[endDistanceMap.MapColumnName] != null && currentRow[endDistanceMap.MapColumnName].ToString() != string.Empty)
            {
                var secondary = mappedField.OrderBy(f => f.SelectedType).ToList();
                secondaryObs = ObjectCreator.NewObservation(inspection, false);

                FillEntity(currentRow, secondary, secondaryObs);

                if (obs.OBS_Distance < secondaryObs.OBS_Distance)
                {
                    m_model.SectionObservations.Add(secondaryObs);
                    inspection.SECOBS.Add(secondaryObs);

                    UpdateObservationDistance(secondaryObs, inspection);
                }
                else
                {
                    secondaryObs = null;
                }
            }

            if (secondaryObs != null && string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
            {
                obs.OBS_CD_Code2 = secondaryObs.OBS_PK.ToString();
            }

            return obs;
        }

        /// <summary>
        /// Hook for derived classes; here a section observation gets no coordinates from the row.
        /// </summary>
        protected virtual void UpdateObservationCoordinates(SECOBS startObservation, Dictionary<string, object> currentRow)
        {
        }

        /// <summary>
        /// A blank distance becomes 0. Example: inspected length 50 and distance 12 give 38 to go;
        /// a distance of 60 would give a negative value, so the field is left untouched. The final
        /// pass in UpdateDistanceOnInspection later overwrites this value.
        /// </summary>
        private void UpdateObservationDistance(SECOBS obs, SECINSP inspection)
        {
            obs.OBS_Distance = obs.OBS_Distance ?? 0;

            if (inspection.INS_InspectedLength != null)
            {
                var toGo = inspection.INS_InspectedLength - obs.OBS_Distance;

                if (toGo >= 0)
                {
                    obs.OBS_DistanceToGo = toGo;
                }
            }
        }

        /// <summary>
        /// With the licence handler, fields are passed as a map from target column to row column;
        /// duplicate targets keep the last row column. The node comes from the id lookup and can be
        /// null there.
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
        /// Used when no licence handler exists. The node is looked up in the model's node list by
        /// the inspection's node reference. The remaining depth is the node's depth to invert minus
        /// the observation's OBS_Distance, set only when no value exists and the result is not
        /// negative; e.g. depth 3.2 and distance 1.0 give 2.2.
        /// </summary>
        private void UpdateObservationDepth(NODOBS obs, NODINSP inspection)
        {
            var node = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == inspection.INS_Node_FK);

            obs.OBS_Distance = obs.OBS_Distance ?? 0;

            if (obs.OBS_DepthToGo == null)
            {
                if (node != null && node.OBJ_DepthToInvert != null)
                {
                    var toGo = node.OBJ_DepthToInvert - obs.OBS_Distance;

                    if (toGo >= 0)
                    {
                        obs.OBS_DepthToGo = toGo;
                    }
                }
            }
        }

        /// <summary>
        /// Each SelectedType group picks a type, UKN when blank, but the key is read from the whole
        /// field list, so all groups of a row resolve to the same equipment. An equipment with that
        /// key is reused and refilled; a new one gets the key and the first group's type. Its PK
        /// then becomes the equipment reference of the matching section or node inspection in the
        /// model.
        /// </summary>
        private void MapEquipment(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid? inspectionPk, GISMappingContext context)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return;
            }

            foreach (var item in mappedField.GroupBy(f => f.SelectedType))
            {
                string eqType = string.IsNullOrEmpty(item.Key) ? "UKN" : item.Key;
                string eqKey = FindMapValueByVxKey(mappedField, currentRow, nameof(EQUIPMENT.EQ_Key));
                EQUIPMENT equipment = m_model.Equipments.FirstOrDefault(f => f.EQ_Key == eqKey);

                if (equipment == null)
                {
                    equipment = ObjectCreator.New<EQUIPMENT>(false);
                    equipment.EQ_Key = eqKey;
                    equipment.EQ_Type = eqType;
                    m_model.Equipments.Add(equipment);
                }

                FillEntity(currentRow, mappedField, equipment);

                if (context == GISMappingContext.Section)
                {
                    SECINSP inspToAssign = m_model.SectionInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
                    if (inspToAssign != null)
                    {
                        inspToAssign.INS_Equipment_REF = equipment.EQ_PK;
                    }
                }
                else if (context == GISMappingContext.Node)
                {
                    NODINSP inspToAssign = m_model.NodeInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
                    if (inspToAssign != null)
                    {
                        inspToAssign.INS_Equipment_REF = equipment.EQ_PK;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same rules as MapEquipment, for operators; a new operator also takes the key
        /// as its first name.
        /// </summary>
        private void MapOperator(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid? inspectionPk, GISMappingContext context)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return;
            }

            foreach (var item in mappedField.GroupBy(f => f.SelectedType))
            {
                string opType = string.IsNullOrEmpty(item.Key) ? "UKN" : item.Key;
                string opKey = FindMapValueByVxKey(mappedField, currentRow, nameof(OPERATOR.OP_Key));
                OPERATOR op = m_model.Operators.FirstOrDefault(f => f.OP_Key == opKey);

                if (op == null)
                {
                    op = ObjectCreator.New<OPERATOR>(true);
                    op.OP_Key = op.OP_Name1 = opKey;
                    op.OP_Type = opType;
                    m_model.Operators.Add(op);
                }

                FillEntity(currentRow, mappedField, op);

                if (context == GISMappingContext.Section)
                {
                    SECINSP inspToAssign = m_model.SectionInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
                    if (inspToAssign != null)
                    {
                        inspToAssign.INS_Operator_REF = op.OP_PK;
                    }
                }
                else if (context == GISMappingContext.Node)
                {
                    NODINSP inspToAssign = m_model.NodeInspections.FirstOrDefault(f => f.INS_PK == inspectionPk);
                    if (inspToAssign != null)
                    {
                        inspToAssign.INS_Operator_REF = op.OP_PK;
                    }
                }
            }
        }

        /// <summary>
        /// Node types listed in ObjectCreator.NodeTypesWithoutNodeParts get no parts. Each
        /// SelectedType group updates the node's part of that type, searched only when the node had
        /// parts before this row, or creates a part numbered after the existing ones. Example: a
        /// node with two parts and two new types gets parts 3 and 4. A new part is added only when
        /// a value was stored, but its number is used either way.
        /// </summary>
        private void MapNodePart(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODE node)
        {
            if (!CheckMappingAvailability(bindingList) || node == null)
            {
                return;
            }

            if (ObjectCreator.NodeTypesWithoutNodeParts.Contains(node.OBJ_Type))
            {
                return;
            }

            IEnumerable<IGrouping<string, MappedField>> partsGroup = bindingList.GroupBy(f => f.SelectedType);

            int numberOfParts = node.NODPART.Count;

            int partKeyNumber = numberOfParts + 1;

            foreach (var part in partsGroup)
            {
                bool isNew = false;
                NODPART nodePart = null;

                if (numberOfParts > 0)
                {
                    nodePart = node.NODPART.FirstOrDefault(x => x.NOP_Type == part.Key);
                }

                if (nodePart == null)
                {
                    nodePart = ObjectCreator.NewNodePart(node.OBJ_PK, part.Key, partKeyNumber++);
                    isNew = true;
                }

                if (FillEntity(currentRow, part.ToList(), nodePart) && isNew)
                {
                    m_model.NodeParts.Add(nodePart);
                    node.NODPART.Add(nodePart);
                }
            }
        }

        /// <summary>
        /// Only groups typed SPEC_FROM_NODE or SPEC_TO_NODE make entries, on the section's from
        /// node (type OUL) or to node (type INL) as found in the id lookup. Other types and missing
        /// nodes are skipped. Each entry refers back to the section and is numbered one past the
        /// node's entries; a blank key takes that number, e.g. a third entry gets key 3, even when
        /// the entry is not added.
        /// </summary>
        protected void MapNodeEntryBySectionContext(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECTION section)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return;
            }

            foreach (var items in mappedField.GroupBy(f => f.SelectedType).Where(f => !string.IsNullOrEmpty(f.Key)).ToList())
            {
                string type = "UKN";
                NODE node = null;

                switch (items.Key)
                {
                    case "SPEC_FROM_NODE":
                        _nodesById.TryGetValue(section.OBJ_FromNode_REF ?? Guid.Empty, out node);
                        type = "OUL";
                        break;

                    case "SPEC_TO_NODE":
                        _nodesById.TryGetValue(section.OBJ_ToNode_REF ?? Guid.Empty, out node);
                        type = "INL";
                        break;
                }

                if (node != null)
                {
                    int keyToAssing = node.NODENTRY.Count + 1;

                    NODENTRY nodeEntry = ObjectCreator.NewNodeEntry(node.OBJ_PK, type, keyToAssing);

                    nodeEntry.NOE_Section_REF = section.OBJ_PK;

                    if (FillEntity(currentRow, items.ToList(), nodeEntry))
                    {
                        m_model.NodeEntries.Add(nodeEntry);

                        node.NODENTRY.Add(nodeEntry);
                    }

                    if (string.IsNullOrWhiteSpace(nodeEntry.NOE_Key))
                    {
                        nodeEntry.NOE_Key = keyToAssing.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Every SelectedType group, including the untyped one, becomes an entry of that type, UKN
        /// when blank, numbered in order after the node's existing entries. Numbers advance even
        /// for entries not added; e.g. one existing entry and groups A and B give numbers 2 and 3.
        /// </summary>
        private void MapNodeEntryByNodeContext(Dictionary<string, object> currentRow, IList<MappedField> mappedField, NODE node)
        {
            if (!CheckMappingAvailability(mappedField) || node == null)
            {
                return;
            }

            var mappedDataItems = mappedField.GroupBy(f => f.SelectedType).ToList();

            int keyToAssing = node.NODENTRY.Count + 1;

            foreach (var items in mappedDataItems)
            {
                string entryType = string.IsNullOrWhiteSpace(items.Key) ? "UKN" : items.Key;
                NODENTRY nodeEntry = ObjectCreator.NewNodeEntry(node.OBJ_PK, items.Key, keyToAssing);
                nodeEntry.NOE_Type = entryType;

                if (FillEntity(currentRow, items.ToList(), nodeEntry))
                {
                    m_model.NodeEntries.Add(nodeEntry);
                    node.NODENTRY.Add(nodeEntry);
                }

                if (string.IsNullOrWhiteSpace(nodeEntry.NOE_Key))
                {
                    nodeEntry.NOE_Key = keyToAssing.ToString();
                }

                keyToAssing++;
            }
        }

        /// <summary>
        /// Reuses the node's first inspection instead of creating one. It takes the row's job, is
        /// added to the model's list on each call, and is filled only when inspection fields are
        /// mapped.
        /// </summary>
        private NODINSP MapNodeInspection(Dictionary<string, object> currentRow, IList<MappedField> bindingList, NODE node, Guid? jobId)
        {
            if (node == null)
            {
                return null;
            }

            var nodInsp = node.NODINSP.FirstOrDefault();
            nodInsp.INS_Job_FK = jobId;

            m_model.NodeInspections.Add(nodInsp);

            if (bindingList != null && bindingList.Count > 0)
            {
                FillEntity(currentRow, bindingList, nodInsp);
            }

            return nodInsp;
        }

        /// <summary>
        /// Each SelectedType group finds or creates a node of its own, and the node of the last
        /// group is returned. X, Y, Z columns are applied before the mapped fields, so mapped
        /// values written afterwards win. Required parts are added to the model for nodes without
        /// parts, a blank key is autonamed from group, asset number and group number, and only then
        /// is a new node registered, so that the key lookup sees its key.
        /// </summary>
        private NODE MapNodeByNodeContext(Dictionary<string, object> currentRow, IList<MappedField> bindingList, Guid projectPk, MappingRelationsModel rowImportModel)
        {
            if (!CheckMappingAvailability(bindingList))
            {
                return null;
            }

            IEnumerable<IGrouping<string, MappedField>> groupNode = bindingList.GroupBy(f => f.SelectedType);

            NODE node = null;

            foreach (var item in groupNode)
            {
                node = TryGetNode(currentRow, projectPk, item, rowImportModel, out bool isNewObject);

                if (node != null)
                {
                    // The Z copy into OBJ_Spare15 happens only for the HADDAMS FILES standard.
                    UpdateNodeShapeFromCSV(node, currentRow, _context.StandardName == "HADDAMS FILES");

                    FillEntity(currentRow, item.ToList(), node);

                    if (node.NODPART.Count == 0)
                    {
                        m_model.NodeParts.AddRange(ObjectCreator.CreateRequiredPartsForNode(node));
                    }

                    if (string.IsNullOrWhiteSpace(node.OBJ_Key))
                    {
                        node.OBJ_Key = _autoNaming.GetDefaultNodeKey(PrepareNodeDataForDefault(node));
                    }

                    if (isNewObject)
                    {
                        node = AddNodeToDictionaries(node);
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Reads the fixed row columns X and Y, only when both are present, and Z, as
        /// invariant-culture numbers over the current cover point, so "12.5" is 12.5 whatever the
        /// system culture. Without those columns the point is written back unchanged.
        /// </summary>
        private static void UpdateNodeShapeFromCSV(NODE node, Dictionary<string, object> currentRow, bool copyZCoordinateToSpare15)
        {
            var coverPoint = node.V_OBJ_Shape_WKT_Cover.GetValueOrDefault();

            if (currentRow.ContainsKey("X") && currentRow.ContainsKey("Y"))
            {
                coverPoint.X = System.Convert.ToDouble(currentRow["X"], CultureInfo.InvariantCulture);
                coverPoint.Y = System.Convert.ToDouble(currentRow["Y"], CultureInfo.InvariantCulture);
            }

            if (currentRow.ContainsKey("Z"))
            {
                coverPoint.Z = System.Convert.ToDouble(currentRow["Z"], CultureInfo.InvariantCulture);
            }

            node.UpdateCoverPoint(coverPoint);

            if (currentRow.ContainsKey("Z") && copyZCoordinateToSpare15)
            {
                // The Z value is copied from the node's virtual Z property after the cover point
                // has taken the row's Z.
                node.OBJ_Spare15 = node.V_OBJ_Shape_WKT_Z;
            }
        }

        /// <summary>
        /// Registers a node once its key is final. The id entry is overwritten. The key entry gains
        /// a record with the current file and job, so the same key can be held by several jobs. The
        /// number entry keeps the latest node. A blank key or number keeps the node out of that
        /// lookup.
        /// </summary>
        private NODE AddNodeToDictionaries(NODE node)
        {
            _nodesById[node.OBJ_PK] = node;

            if (!string.IsNullOrWhiteSpace(node.OBJ_Key))
            {
                if(!_nodesByJobAndKey.TryGetValue(GetKey(node),out List<ImportedAsset> nodesList))
                {
                    nodesList = new List<ImportedAsset>();
                    _nodesByJobAndKey[GetKey(node)] = nodesList;
                }
               
                nodesList.Add(new ImportedAsset() { Asset = node, ImportFileName = _currentMappingFileName, JobId = _currentMappingJobId });
            }

            if (!string.IsNullOrWhiteSpace(node.OBJ_Number))
            {
                _nodesByNumber[node.OBJ_Number] = node;
            }

            return node;
        }

        /// <summary>
        /// Wraps a registered node or section with the file and job it came from, so that key
        /// lookups can choose the copy of the current job.
        /// </summary>
        protected class ImportedAsset
        {
            public object Asset { get; set; }
            public string ImportFileName { get; set; }
            public Guid JobId { get; set; }
        }

        /// <summary>
        /// Finds or creates the end nodes named by the typed field groups of a section row. A new
        /// node gets an autonamed key when blank and is registered, and its first inspection and
        /// required parts go to the model. SPEC_FROM_NODE and SPEC_TO_NODE set the section's
        /// references, and the to node is also passed to SetSectionType. When no node results, the
        /// section keeps its references.
        /// </summary>
        private void MapNodeBySectionContext(Dictionary<string, object> currentRow, IList<MappedField> bindingList, SECTION section, Guid projectPk, Guid jobId)
        {
            if (!CheckMappingAvailability(bindingList))
            {
                return;
            }

            var groupNode = bindingList.Where(f => !string.IsNullOrEmpty(f.SelectedType)).GroupBy(f => f.SelectedType);

            foreach (var item in groupNode)
            {
                var node = TryGetNode(currentRow, projectPk, item, null, out bool isNewNode);

                FillEntity(currentRow, item.ToList(), node);

                if (isNewNode)
                {
                    if (string.IsNullOrWhiteSpace(node.OBJ_Key))
                    {
                        node.OBJ_Key = _autoNaming.GetDefaultNodeKey(PrepareNodeDataForDefault(node));
                    }

                    node = AddNodeToDictionaries(node);

                    m_model.NodeInspections.Add(node.NODINSP.First());
                    m_model.NodeParts.AddRange(ObjectCreator.CreateRequiredPartsForNode(node));
                }

                if (section != null && node != null)
                {
                    switch (item.Key)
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
        /// Hook for derived classes, called with the to node of a section; it does nothing here.
        /// </summary>
        protected virtual void SetSectionType(SECTION section, NODE dsNode)
        {
            //do nothing
        }

        /// <summary>
        /// A new node is created only when none was found and the identifying value was not empty;
        /// its key is cleared so that naming happens after the fields are filled. An empty
        /// identifier yields null.
        /// </summary>
        private NODE TryGetNode(Dictionary<string, object> currentRow, Guid projectPk, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool newNode)
        {
            newNode = false;
            var node = FindNode(currentRow, item, rowImportModel, out bool isDataValid);

            if (node == null & isDataValid)
            {
                node = ObjectCreator.NewNode(null, false, false);
                node.OBJ_Key = null;
                newNode = true;
            }

            return node;
        }

        /// <summary>
        /// Looks by number first, then by key. isDataValid reflects the last value read: an unknown
        /// number followed by a key field takes the key's emptiness. With neither field in the
        /// group, isDataValid stays true and the caller creates a node.
        /// </summary>
        protected virtual NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool isDataValid)
        {
            NODE node = null;
            isDataValid = true;
            MappedField field = item.FirstOrDefault(f => f.VxColumnName == nameof(NODE.OBJ_Number));

            if (field != null)
            {
                string numberValue = field.GetMapColumnValueFromRow(currentRow);

                _nodesByNumber.TryGetValue(numberValue, out node);
                isDataValid = !String.IsNullOrEmpty(numberValue);
            }

            if (node == null)
            {
                field = item.FirstOrDefault(f => f.VxColumnName == nameof(NODE.OBJ_Key));

                if (field != null)
                {
                    string keyValue = field.GetMapColumnValueFromRow(currentRow);

                    node = GetNodeByKey(keyValue);
                    isDataValid = !String.IsNullOrEmpty(keyValue);
                }
            }

            return node;
        }

        /// <summary>
        /// Makes one section statistics record per SelectedType group. Unlike node statistics, each
        /// record is added to the model even when no value was stored, and it is linked only
        /// through its inspection key.
        /// </summary>
        private void MapSecStat(Dictionary<string, object> currentRow, IList<MappedField> bindingList, Guid? inspPk)
        {
            if (!CheckMappingAvailability(bindingList) || inspPk == null)
            {
                return;
            }

            IEnumerable<IGrouping<string, MappedField>> statGroup = bindingList.GroupBy(f => f.SelectedType);

            foreach (var item in statGroup)
            {
                SECSTAT stat = ObjectCreator.New<SECSTAT>(false);
                stat.STA_Inspection_FK = inspPk.Value;
                stat.STA_Type = item.Key;

                FillEntity(currentRow, item.ToList(), stat);

                m_model.SectionStat.Add(stat);
            }
        }

        /// <summary>
        /// Maps section inspection
        /// </summary>
        /// <param name="currentRow">Current data row.</param>
        /// <param name="mappedField">Mapped field data for inspection.</param>
        /// <param name="section">EF section.</param>
        /// <param name="jobId">Job primary key.</param>
        /// <returns>Nullable inspection primary key.</returns>
        private Guid? MapSectionInspection(Dictionary<string, object> currentRow, IList<MappedField> mappedField, SECTION section, Guid jobId)
        {
            // Uses the section's first inspection. The job is set before filling, so a mapped
            // value for the same column replaces it.
            SECINSP insp = section.SECINSP.FirstOrDefault();
            insp.INS_Job_FK = jobId;
            FillEntity(currentRow, mappedField, insp);
            m_model.SectionInspections.Add(insp);

            return insp.INS_PK;
        }

        /// <summary>
        /// Returns null when section fields are not mapped, when the key is empty and no node
        /// fields were passed, when no value was stored, or when no key results. A non-empty key
        /// updates the section already registered under it or creates a new one. An empty key
        /// creates a section only in section files. A mapped OBJ_Type of LAT makes a new section
        /// lateral.
        /// </summary>
        private SECTION MapSection(Dictionary<string, object> currentRow, IList<MappedField> mappedField, Guid projectPk, Guid jobId, IList<MappedField> nodeMappedFields = null)
        {
            if (!CheckMappingAvailability(mappedField))
            {
                return null;
            }

            bool isNew = false;

            string key = GetKey(currentRow, mappedField);
            bool isLateral = FindMapValueByVxKey(mappedField, currentRow, nameof(SECTION.OBJ_Type)) == "LAT";
            SECTION section = null;

            if (String.IsNullOrEmpty(key))
            {
                if (nodeMappedFields == null)
                {
                    return null;
                }
                else
                {
                    section = ObjectCreator.NewSection(isLateral, false);
                    section.OBJ_Key = null;
                    isNew = true;
                }
            }
            else
            {
                section = GetSectionByKey(key);

                if (section == null)
                {
                    section = ObjectCreator.NewSection(isLateral, false);
                    section.OBJ_Key = null;
                    isNew = true;
                }
            }

            if (!FillEntity(currentRow, mappedField, section))
            {
                return null;
            }

            // End nodes are resolved before naming, so that the default key and asset number can
            // use their keys.
            if (nodeMappedFields != null)
            {
                MapNodeBySectionContext(currentRow, nodeMappedFields, section, projectPk, jobId);
            }

            // A blank key is autonamed, with the asset number filled first when blank. A given key
            // sets the PLR suffix from its last letter only when that naming format is active.
            if (string.IsNullOrEmpty(section.OBJ_Key))
            {
                if (string.IsNullOrWhiteSpace(section.OBJ_AssetNumber))
                {
                    section.OBJ_AssetNumber = _autoNaming.GetDefaultSectionAssetNumber(PrepareSectionDataForDefault(section), section.V_OBJ_IsLateral);
                }

                section.OBJ_Key = _autoNaming.GetDefaultSectionKey(PrepareSectionDataForDefault(section), section.V_OBJ_IsLateral);
            }
            else if (_autoNaming.GetAutonamingFormat() == AutoNaming.AutoNameFormat.PlrSuffix)
            {
                SetPlrSuffix(section);
            }

            // Sections still without a key are discarded and never reach the lookups or the model.
            if (string.IsNullOrWhiteSpace(section.OBJ_Key))
            {
                return null;
            }

            // Only new sections are registered; updated ones already are.
            if (isNew)
            {
                if (!_sectionsByJobAndKey.TryGetValue(GetKey(section), out List<ImportedAsset> sectionsList))
                {
                    sectionsList = new List<ImportedAsset>();
                    _sectionsByJobAndKey[GetKey(section)] = sectionsList;
                }

                sectionsList.Add(new ImportedAsset() { Asset = section, ImportFileName = _currentMappingFileName, JobId = _currentMappingJobId});
                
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
        /// Takes the last character of the key, case-insensitively; e.g. "S12x" gives X. Keys not
        /// ending in x, y or z leave the suffix as it is.
        /// </summary>
        private void SetPlrSuffix(SECTION section)
        {
            var suffix = section.OBJ_Key.ToLower().Last();

            switch (suffix)
            {
                case 'x': section.OBJ_PLRSuffix = "X"; break;
                case 'y': section.OBJ_PLRSuffix = "Y"; break;
                case 'z': section.OBJ_PLRSuffix = "Z"; break;
            }
        }

        /// <summary>
        /// A null field list uses the first job typed TVI. Otherwise the job is searched by number
        /// or key, and an empty field list falls back to any existing job. When nothing is found, a
        /// new job is created with the current job count passed to CreateProjectJob. The job is
        /// then filled from the row and its PK returned.
        /// </summary>
        protected Guid MapJob(DataExchangeContext context, Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            var result = !CanMapJob(mappedField) ? m_model.Jobs.FirstOrDefault(f => f.JOB_Type == "TVI") : FindJob(currentRow, mappedField);

            if (result == null && mappedField != null && mappedField.Count == 0)
            {
                result = m_model.Jobs.FirstOrDefault(); //just select any job, if there is no mapping for it.
            }

            if (result == null)
            {
                result = CreateProjectJob(context, m_model.Jobs.Count);
                m_model.Jobs.Add(result);
            }

            FillEntity(currentRow, mappedField, result);

            return result.JOB_PK;
        }

        /// <summary>
        /// Whether the row's job mapping can find or create its job; otherwise the "TVI" job is used.
        /// </summary>
        protected virtual bool CanMapJob(IList<MappedField> mappedField)
        {
            return mappedField != null;
        }

        /// <summary>
        /// A mapped job number takes precedence. The key is tried only when no number field is
        /// mapped, so a mapped but unknown number finds no job.
        /// </summary>
        private JOB FindJob(Dictionary<string, object> currentRow, IList<MappedField> item)
        {
            if (item == null)
            {
                return null;
            }

            JOB job = null;

            MappedField field = item.FirstOrDefault(f => f.VxColumnName == nameof(JOB.JOB_Number));

            if (field != null)
            {
                var searchValue = field.GetMapColumnValueFromRow(currentRow);
                job = m_model.Jobs.FirstOrDefault(f => f.JOB_Number == searchValue);
            }
            else
            {
                field = item.FirstOrDefault(f => f.VxColumnName == nameof(JOB.JOB_Key));
                if (field != null)
                {
                    var searchValue = field.GetMapColumnValueFromRow(currentRow);
                    job = m_model.Jobs.FirstOrDefault(f => f.JOB_Key == searchValue);
                }
            }
            return job;
        }

        /// <summary>
        /// All rows share one project: the first one in the model, or a new one carrying the
        /// standard model's coordinate system. The project fields of each row are written onto it.
        /// </summary>
        private Guid MapProject(DataExchangeContext context,  Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            var project = m_model.Projects.FirstOrDefault();

            if (project == null)
            {
                project = CreateProject(context);
                project.PRJ_SystemCoordinate = m_standardModel.ProjectCoordinateSystem;
                m_model.Projects.Add(project);
            }

            FillEntity(currentRow, mappedField, project);

            return project.PRJ_PK;
        }

        /// <summary>
        /// The description depends only on whether the import reads from a geo database.
        /// </summary>
        protected override PROJECT CreateProject(DataExchangeContext context)
        {
            var project = base.CreateProject(context);

            if (m_config.ImportFromGeoDB)
            {
                project.PRJ_Description = Translation.Txt(CLASS_NAME, "ProjectDescription_ImportedFromGeoDb", "Project imported from geo database");
            }
            else
            {
                project.PRJ_Description = Translation.Txt(CLASS_NAME, "ProjectDescription_ImportedFromGIS", "Project imported from shape files");
            }

            return project;
        }

        /// <summary>
        /// Writes each mapped field from the row onto the entity. A key already set is kept. A
        /// missing or null cell takes the field's default. Null and empty-string values are
        /// skipped. Values may be converted by the import rules and then by HandleMappingValue.
        /// Node coordinate fields are only collected. A failing set is logged but still counts as
        /// stored. Returns false for no fields or a null entity.
        /// </summary>
        protected bool FillEntity<T>(Dictionary<string, object> currentRow, IList<MappedField> mappedField, T entity) where T : EntityObject
        {
            if (!CheckMappingAvailability(mappedField) || entity == null)
            {
                return false;
            }

            bool atListOneValueStored = false;

            var nodeShapeFieldValues = new Dictionary<string, double?>();

            foreach (var item in mappedField)
            {
                if (item.VxColumnName == nameof(NODE.OBJ_Key) && !string.IsNullOrWhiteSpace(entity.GetValueFromObject(item.VxColumnName) as string))
                {
                    continue; //objects might be filled multiple times and should keep first assigned key
                }

                object mapValue = item.MapColumnName != null && currentRow.ContainsKey(item.MapColumnName) ? currentRow[item.MapColumnName] : null;

                if (mapValue == null)
                {
                    mapValue = item.DefaultValue;
                }

                // Only an exact empty string is skipped here; whitespace text is still written.
                if (mapValue != null && !string.Empty.Equals(mapValue))
                {
                    if (m_config.CanConvert)
                    {
                        if (item.ImportConvert?.Count > 0)
                        {
                            mapValue = HandleConversion(mapValue, item.ImportConvert);
                        }
                    }

                    mapValue = HandleMappingValue(item, mapValue, currentRow);

                    if (HandleNodeShapeMappingValue(item, mapValue, nodeShapeFieldValues))
                        continue;

                    atListOneValueStored = true;

                    try
                    {
                        entity.SetValue(item.VxColumnName, mapValue);
                    }
                    catch (Exception ex)
                    {
                        string error = Translation.Msg(CLASS_NAME, "FillEntity_ErrorSetValue", "Can't store value \"{0}\" from \"{1}\" into \"{2}\". Error: {3}",
                            mapValue, item.MapColumnName, item.VxColumnName, ex.Message);

                        _context.LogWarning(error);
                    }
                }
            }

            // Collected coordinates replace only the axes given; e.g. an X value alone keeps the
            // point's Y and Z. Point-shaped nodes get their cover point rewritten even without new
            // values.
            if (entity is NODE node && ShouldUpdateNodeShape(node, nodeShapeFieldValues))
            {
                node.UpdateCoverPoint(point => new Point3D()
                {
                    X = nodeShapeFieldValues.GetValueOrDefault(_nodeVirtualShapeFields[0]) ?? point.X,
                    Y = nodeShapeFieldValues.GetValueOrDefault(_nodeVirtualShapeFields[1]) ?? point.Y,
                    Z = nodeShapeFieldValues.GetValueOrDefault(_nodeVirtualShapeFields[2]) ?? point.Z,
                });
            }

            return atListOneValueStored;
        }

        /// <summary>
        /// True when any virtual coordinate was collected, or when the node's WKT shape starts with
        /// the POINT type name.
        /// </summary>
        private bool ShouldUpdateNodeShape(NODE node, Dictionary<string, double?> virtualShapeFieldsValues)
        {
            if (virtualShapeFieldsValues?.Count > 0)
            {
                return true;
            }

            return node.OBJ_Shape_WKT?.StartsWith(WKTType.POINT.ToString()) ?? false;
        }

        /// <summary>
        /// Applies the first matching rule, case-insensitively, with * at either end as a wildcard:
        /// *abc* means contains, *abc ends with, abc* starts with, and no star an exact match.
        /// Example: From "PVC*" with To "PV" turns "pvc-u" into "PV". Without a match, the original
        /// value is returned unchanged, not lowercased.
        /// </summary>
        private object HandleConversion(object mapValue, List<Convert> importConvert)
        {
            var mapStringValue = mapValue.ToString().ToLower();
            foreach (var convert in importConvert)
            {
                bool starAtBeginning = convert.From[0] == '*';
                bool starAtEnd = convert.From[convert.From.Length - 1] == '*';
                string fromValue = convert.From.ToLower().Trim(new char[] { '*' });

                if (starAtBeginning && starAtEnd)
                {
                    if (!mapStringValue.Contains(fromValue))
                    {
                        continue;
                    }

                    return convert.To;
                }
                else if (starAtBeginning)
                {
                    if (!mapStringValue.EndsWith(fromValue))
                    {
                        continue;
                    }

                    return convert.To;
                }
                else if (starAtEnd)
                {
                    if (!mapStringValue.StartsWith(fromValue))
                    {
                        continue;
                    }

                    return convert.To;
                }
                else if (mapStringValue == fromValue)
                {
                    return convert.To;
                }
            }

            return mapValue;
        }

        /// <summary>
        /// OBJ_ConstructionDate goes through HandleConstructionDate. Other columns whose name ends
        /// in Date convert string values with ToDateTime, and everything else passes through.
        /// </summary>
        protected virtual object HandleMappingValue(MappedField mappingField, object value, Dictionary<string, object> currentRow)
        {
            if (mappingField.VxColumnName == "OBJ_ConstructionDate")
            {
                return HandleConstructionDate(value);
            }

            if (mappingField.VxColumnName.EndsWith("Date") && value is string stringDate)
            {
                return stringDate.ToDateTime();
            }

            return value;
        }

        protected virtual bool HandleNodeShapeMappingValue(MappedField mappingField, object value, Dictionary<string, double?> shapeValues)
        {
            if (!_nodeVirtualShapeFields.Contains(mappingField.VxColumnName))
            {
                return false;
            }

            var doubleValue = CoreLib.ToDouble(value, 4, double.MinValue);

            if (doubleValue != double.MinValue) shapeValues[mappingField.VxColumnName] = doubleValue;

            return true;
        }

        /// <summary>
        /// A four-digit string is read as a year and becomes 1 January of that year, for example
        /// "1987" becomes 1987-01-01. A DateTime passes through unchanged. Any other parsable
        /// string yields its parsed date. Anything else yields null.
        /// </summary>
        private object HandleConstructionDate(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is DateTime dateTime)
            {
                return value;
            }

            if (value is string stringValue)
            {
                if (stringValue.Length == 4 && int.TryParse(stringValue, out var year))
                {
                    return new DateTime(year, 1, 1);
                }

                return stringValue.ToDateTime();
            }

            return null;
        }

        /// <summary>
        /// The key a section row is looked up by, and the key its section is kept under.
        /// </summary>
        protected virtual string GetKey(Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            return FindMapValueByVxKey(mappedField, currentRow, nameof(SECTION.OBJ_Key));
        }

        protected virtual string GetKey(IMainSewerObject obj)
        {
            return obj?.OBJ_Key;
        }

        /// <summary>
        /// Returns, as text, the row's cell for the field mapped to the given target column. It
        /// returns an empty string when no such field is mapped or the row lacks that column, and
        /// callers treat empty as missing.
        /// </summary>
        protected string FindMapValueByVxKey(IList<MappedField> mappedField, Dictionary<string, object> currentRow, string key)
        {
            var mapKey = mappedField.FirstOrDefault(f => f.VxColumnName == key)?.MapColumnName;

            if (mapKey == null || !currentRow.ContainsKey(mapKey))
            {
                return string.Empty;
            }

            return currentRow[mapKey].ToString();
        }

        private bool CheckMappingAvailability(IList<MappedField> mappedField)
        {
            if (mappedField == null || mappedField.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An import with no mapped file, or with any mapped file lacking rows, stops here with an
        /// exception instead of importing the rest.
        /// </summary>
        protected virtual void EnsureModelHasData(FromShapeFilesStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new ArgumentNullException("standardModel");
            }

            if (standardModel.MappingRelationsModels.Count == 0 || standardModel.MappingRelationsModels.Any(f => f.Fields.Count == 0))
            {
                throw new InvalidOperationException("No data to process. There is no data to import.");
            }
        }

        /// <summary>
        /// Values the autonaming reads when it builds a default node key.
        /// </summary>
        private Dictionary<string, string> PrepareNodeDataForDefault(NODE node)
        {
            return new Dictionary<string, string>
            {
                { "OBJ_Group", node.OBJ_Group },
                { "OBJ_AssetNumber", node.OBJ_AssetNumber },
                { "OBJ_GroupNo", node.OBJ_GroupNo }
            };
        }

        /// <summary>
        /// Builds the values for default section names from the end nodes found in the id lookup.
        /// In the PLR suffix format, a section without a suffix first takes one from the last
        /// letter of its key. Failing that, AutoNamingHelper derives one from the current job's
        /// sections registered under the from node key. Start and end references are added when the
        /// autonaming asks for them for this kind of section.
        /// </summary>
        private Dictionary<string, string> PrepareSectionDataForDefault(SECTION section)
        {
            _nodesById.TryGetValue(section.OBJ_FromNode_REF ?? Guid.Empty, out NODE fromNode);
            _nodesById.TryGetValue(section.OBJ_ToNode_REF ?? Guid.Empty, out NODE toNode);

            if (_autoNaming.GetAutonamingFormat() == AutoNaming.AutoNameFormat.PlrSuffix && string.IsNullOrWhiteSpace(section.OBJ_PLRSuffix))
            {
                if (!string.IsNullOrWhiteSpace(section.OBJ_Key))
                {
                    SetPlrSuffix(section);
                }

                if (string.IsNullOrWhiteSpace(section.OBJ_PLRSuffix))
                {
                    var nodesForPlr = PrepareDictionaryForDefaultPlr(fromNode?.OBJ_Key);
                    if (nodesForPlr != null)
                    {
                        section.OBJ_PLRSuffix = AutoNamingHelper.DefaultPlrSuffix(section.OBJ_PLRSuffix, fromNode?.OBJ_Key, nodesForPlr);
                    }
                }
            }

            var result = new Dictionary<string, string>
            {
                { "OBJ_FromNode_REF", fromNode?.OBJ_Key },
                { "OBJ_ToNode_REF", toNode?.OBJ_Key },
                { "OBJ_FromNode_REF.OBJ_AssetNumber", fromNode?.OBJ_AssetNumber },
                { "OBJ_ToNode_REF.OBJ_AssetNumber", toNode?.OBJ_AssetNumber },
                { "OBJ_PLRSuffix", section.OBJ_PLRSuffix },
                { nameof(SECTION.OBJ_GroupNo), section.OBJ_GroupNo },
                { nameof(SECTION.OBJ_Group), section.OBJ_Group },
                { nameof(SECTION.OBJ_AssetNumber), section.OBJ_AssetNumber }
            };

            if (_autoNaming.HasStartEndNodeReference(section.V_OBJ_IsLateral))
            {
                result.AddStartEndNodeReferences(section, fromNode.OBJ_Key, toNode.OBJ_Key);
            }

            return result;
        }
    }
}
