/*
 * Turns the ValvaRia export model into a GIS export model, one file model per valid mapping
 * configuration. HandleRequestInternal first indexes nodes, inspections, node entries and node
 * parts by their owner key, then collects media files into the media model before any mapping file
 * is processed. Each mapping's XML file picks section, node or observation rows, and its columns
 * come from the mapped tables plus column metadata of the default template. Observation rows are
 * written only for sections and nodes recorded as exported by an earlier section or node file, so
 * the order of the mapping files matters. Subclasses can reorder the files, add standard-specific
 * fields, and change value conversion and export paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Config;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    /// <summary>
    /// Handler in the data exchange chain; it reads config, model and media model from the context
    /// and stores the finished GisExportModel back into it.
    /// </summary>
    public class GisStandardModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// Config and source model are read from the context at the start of each request and used
        /// by every later step.
        /// </summary>
        protected ValvariaModelExport m_model;
        protected DataExchangeGisExportConfig m_config;

        /// <summary>
        /// Output collected over all mapping files; m_mediaModel gathers the input/output pairs of
        /// every media file to copy.
        /// </summary>
        protected GisExportModel m_exportModel;
        protected MediaModel m_mediaModel;

        /// <summary>
        /// Kept only so the media methods can log warnings about missing files.
        /// </summary>
        private DataExchangeContext _context;

        /// <summary>
        /// Lets sections resolve their from/to node references without scanning the node list.
        /// </summary>
        protected Dictionary<Guid, NODE> _nodesById;
        /// <summary>
        /// Each of these maps an owner key to its records. An owner with no records has no key, so
        /// every lookup goes through TryGetValue.
        /// </summary>
        protected Dictionary<Guid, List<SECINSP>> _sectionInspections;
        protected Dictionary<Guid, List<NODINSP>> _nodeInspections;
        protected Dictionary<Guid, List<NODENTRY>> _nodeEntries;
        protected Dictionary<Guid, List<NODPART>> _nodeParts;

        /// <summary>
        /// Media grouped by observation, inspection and asset key; each entry pairs the export file
        /// name with the MediaFileModel that is also added to m_mediaModel.Files.
        /// </summary>
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _observationsMedia;
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _inspectionMedia;
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _assetMedia;

        /// <summary>
        /// Filled while section and node rows are written; the observation pass exports only
        /// inspections of these ids.
        /// </summary>
        protected HashSet<Guid> _exportedSectionIds;
        protected HashSet<Guid> _exportedNodeIds;

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.FromShapeFiles.Export.GisStandardModelCreatingHandler";
        /// <summary>
        /// Matched against FileInfo.Extension, which includes the leading dot; string equality here
        /// is case-sensitive.
        /// </summary>
        protected string[] exportDocuExtensions = { ".pdf", ".txt", ".doc", ".docx", ".xls", ".xlsx" };

        /// <summary>
        /// Names and references the exported media; null (as the export chains give it) leaves that
        /// to this handler's own media dictionaries.
        /// </summary>
        protected readonly IGisMediaExportHelper _mediaExportHelper;

        /// <summary>
        /// Leaves _mediaExportHelper null.
        /// </summary>
        public GisStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor) { }

        public GisStandardModelCreatingHandler(DataExchangeHandler successor, IGisMediaExportHelper mediaExportHelper) : base(successor)
        {
            _mediaExportHelper = mediaExportHelper;
        }

        /// <summary>
        /// Order matters: the lookups and id sets are rebuilt per request, media is prepared and
        /// stored in the context before any file is built, and the standard model is set only after
        /// all files are done.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            m_config = context.GetConfig<DataExchangeGisExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Falls back to an empty media model when the context holds none.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // ToDictionary throws if two nodes share an OBJ_PK.
            _nodesById = m_model.Nodes.ToDictionary(x => x.OBJ_PK, x => x);
            _nodeInspections = m_model.NodeInspections.GroupBy(x => x.INS_Node_FK).ToDictionary(g => g.Key, g => g.ToList());
            _nodeEntries = m_model.NodeEntries.GroupBy(x => x.NOE_Node_FK).ToDictionary(g => g.Key, g => g.ToList());
            _nodeParts = m_model.NodeParts.GroupBy(x => x.NOP_Node_FK).ToDictionary(g => g.Key, g => g.ToList());
            _sectionInspections = m_model.SectionInspections.GroupBy(x => x.INS_Section_FK).ToDictionary(g => g.Key, g => g.ToList());

            // Reset per request so ids from a previous run don't enable observation export.
            _exportedSectionIds = new HashSet<Guid>();
            _exportedNodeIds = new HashSet<Guid>();

            m_exportModel = new GisExportModel();

            // Only items passing IsItemValid are exported, in the order chosen by
            // GetOrderedMappingConfigurations; the check below carries the message used when none
            // remain.
            var mappingFiles = GetOrderedMappingConfigurations(m_config.Configuration.Where(f => f.IsItemValid()));
            Ensure.CollectionMustHaveItems(mappingFiles, "Mapping relations are empty. Please fill configuration first");

            PrepareMediaDictionary();
            context.SetMediaModel(m_mediaModel);

            foreach (var item in mappingFiles)
            {
                ProceedSingleFile(item);
            }

            context.SetStandardModel(m_exportModel);
        }

        /// <summary>
        /// The order the mapping files are exported in: as configured.
        /// </summary>
        protected virtual List<MappingConfiguration> GetOrderedMappingConfigurations(IEnumerable<MappingConfiguration> mappingConfigurations)
        {
            // Default keeps configured order. An override must still place section and node files
            // before observation files, because observation rows depend on the ids those files
            // record.
            return mappingConfigurations.ToList();
        }

        /// <summary>
        /// Builds one GisFileModel from one mapping configuration and appends it to the export
        /// model.
        /// </summary>
        private void ProceedSingleFile(MappingConfiguration item)
        {
            // Mapping name plus ".xml" inside MappingDirectory, e.g. MappingFile "Pipes" gives
            // MappingDirectory\Pipes.xml.
            var mappingFile = Path.Combine(m_config.MappingDirectory, item.MappingFile + ".xml");
            // ExportFileName is treated as the output directory here, and it is created if
            // missing.
            var exportFilePath = Path.Combine(m_config.ExportFileName, item.ExportFullName);

            if (!Directory.Exists(m_config.ExportFileName))
            {
                Directory.CreateDirectory(m_config.ExportFileName);
            }

            Ensure.StringIsNotNullOrEmpty(mappingFile, "Can't find mapping file '" + mappingFile + "'");
            // A missing mapping file stops the export with a FileNotFoundException naming the
            // path.
            if (!File.Exists(mappingFile))
            {
                throw new FileNotFoundException("Can't find mapping file '" + mappingFile + "'", mappingFile);
            }
            var mapping = MappingFileModel.LoadMappingFileForExport(mappingFile);

            var fModel = new GisFileModel() { ExportFullPath = exportFilePath };

            // Coordinate system and column definitions are set before any rows are added.
            UpdateCoordinateSystem(fModel);
            AddFieldsDefinition(fModel, mapping);

            // Only the first project supplies project fields; with no project, HandleMappingField
            // skips them.
            var project = m_model.Projects.FirstOrDefault();
            // Observation files get rows from both sections and nodes; any other context produces
            // a file with columns but no rows.
            switch (mapping.FileMappingContext)
            {
                case GISMappingContext.Section:
                    HandleSections(mapping, project, fModel);
                    break;
                case GISMappingContext.Node:
                    HandleNodes(project, mapping, fModel);
                    break;
                case GISMappingContext.Observation:
                    HandleSectionObservations(mapping, fModel);
                    HandleNodeObservations(mapping, fModel);
                    break;
                default:
                    break;
            }

            m_exportModel.FileModel.Add(fModel);
        }

        /// <summary>
        /// Writes one row per filtered section with project, section, latest inspection and from/to
        /// node fields. Later writes to the same map column overwrite earlier ones in the row.
        /// </summary>
        protected virtual void HandleSections(MappingFileModel mapping, PROJECT project, GisFileModel fModel)
        {
            var sectionMapping = mapping["SECTION"];
            var sectionInspectionMapping = mapping["SECINSP"];

            foreach (var section in m_model.FilteredSections)
            {
                var row = new GisRowModel() { ShapeWKT = section.OBJ_Shape_WKT };

                HandleMappingField(project, mapping["PROJECT"], row);
                HandleMappingField(section, sectionMapping, row);

                // Uses the newest non-deleted inspection, or null when the section has none.
                var inspection = _sectionInspections.TryGetValue(section.OBJ_PK, out var inspections) ? GetLatestInspection(inspections) : null;

                // Sections without a usable inspection still get a row, but are not added to
                // _exportedSectionIds, so their observations are not exported.
                if (inspection != null)
                {
                    HandleMappingField(inspection, sectionInspectionMapping, row);

                    if (inspection?.JOB != null)
                    {
                        HandleMappingField(inspection.JOB, mapping["JOB"], row);
                    }

                    // FirstOrDefault may find no operator; HandleMappingField then returns without
                    // writing.
                    if (inspection.INS_Operator_REF.HasValue && mapping.HasMapping("OPERATOR"))
                    {
                        var @operator = m_model.Operators.FirstOrDefault(f => f.OP_PK == inspection.INS_Operator_REF.Value);
                        HandleMappingField(@operator, mapping["OPERATOR"], row);
                    }

                    if (inspection.INS_Equipment_REF.HasValue && mapping.HasMapping("EQUIPMENT"))
                    {
                        var equipment = m_model.Equipments.FirstOrDefault(f => f.EQ_PK == inspection.INS_Equipment_REF.Value);
                        HandleMappingField(equipment, mapping["EQUIPMENT"], row);
                    }

                    // Status fields are written only when the inspection has at least one
                    // observation whose code is neither GP nor REM.
                    if (inspection.Observations.Any(obs => obs.OBS_OpCode != "GP" && obs.OBS_OpCode != "REM"))
                    {
                        // Keeps only statuses whose SECINSP is this inspection object.
                        var sectionStatuses = inspection.SECSTAT.Where(f => f.SECINSP == inspection).ToList();

                        foreach (var stat in sectionStatuses)
                        {
                            // Each status writes only the fields whose SelectedType equals its
                            // STA_Type, so different status types fill different columns.
                            HandleMappingField(stat, mapping["SECSTAT"], row, (MappedField x) => x.SelectedType == stat.STA_Type);
                        }
                    }

                    SetSectionStandardSpecificFields(section, inspection, row);

                    _exportedSectionIds.Add(section.OBJ_PK);
                }

                var nodeEntryMapping = mapping["NODENTRY"].MappedFieldItems;
                // From-node fields are written only when the NODE mapping has fields of type
                // SPEC_FROM_NODE and the referenced node is in the model; the to-node block below
                // follows the same rule.
                var specRelationshipExists = mapping["NODE"].MappedFieldItems.Any(f => f.SelectedType == "SPEC_FROM_NODE");

                if (section.OBJ_FromNode_REF.HasValue && specRelationshipExists
                    && _nodesById.TryGetValue(section.OBJ_FromNode_REF.Value, out var fromNode))
                {
                    HandleMappingField(fromNode, mapping["NODE"], row, (MappedField x) => x.SelectedType == "SPEC_FROM_NODE");
                    HandleNodeEntryFromSectionMapping(section, row, nodeEntryMapping, fromNode, (MappedField x) => x.SelectedType == "SPEC_FROM_NODE");
                }

                specRelationshipExists = mapping["NODE"].MappedFieldItems.Any(f => f.SelectedType == "SPEC_TO_NODE");

                if (section.OBJ_ToNode_REF.HasValue && specRelationshipExists
                    && _nodesById.TryGetValue(section.OBJ_ToNode_REF.Value, out var toNode))
                {
                    HandleMappingField(toNode, mapping["NODE"], row, (MappedField x) => x.SelectedType == "SPEC_TO_NODE");
                    HandleNodeEntryFromSectionMapping(section, row, nodeEntryMapping, toNode, (MappedField x) => x.SelectedType == "SPEC_TO_NODE");
                }

                fModel.Rows.Add(row);
            }
        }

        /// <summary>
        /// Writes fields of the node's first entry that refers to this section, limited to fields
        /// passing mappingRestriction; nothing is written when no field passes or no such entry
        /// exists.
        /// </summary>
        protected void HandleNodeEntryFromSectionMapping(SECTION section, GisRowModel row, System.ComponentModel.BindingList<MappedField> nodeEntryMapping, NODE node, Func<MappedField, bool> mappingRestriction)
        {
            if (nodeEntryMapping.Any(mappingRestriction) && _nodeEntries.TryGetValue(node.OBJ_PK, out var nodeEntries))
            {
                var chstart = nodeEntries.FirstOrDefault(x => x.NOE_Section_REF == section.OBJ_PK);

                if (chstart != null)
                {
                    HandleMappingField(chstart, nodeEntryMapping, row, mappingRestriction);
                }
            }
        }

        /// <summary>
        /// Default exports every filtered node.
        /// </summary>
        protected virtual void HandleNodes(PROJECT project, MappingFileModel mapping, GisFileModel fModel)
        {
            HandleNodes(project, mapping, fModel, null);
        }

        /// <summary>
        /// The optional condition narrows FilteredNodes; null exports all of them.
        /// </summary>
        protected void HandleNodes(PROJECT project, MappingFileModel mapping, GisFileModel fModel, Func<NODE, bool> condition)
        {
            IEnumerable<NODE> filteredNodes = m_model.FilteredNodes;

            if (condition != null)
            {
                filteredNodes = filteredNodes.Where(condition);
            }

            foreach (var node in filteredNodes)
            {
                var row = new GisRowModel() { ShapeWKT = node.OBJ_Shape_WKT };

                HandleMappingField(project, mapping["PROJECT"], row);

                // Fields whose map column name starts with "SPEC_" are excluded, as are fields
                // without a map column name.
                HandleMappingField(node, mapping["NODE"], row, (field => field.MapColumnName != null && !field.MapColumnName.StartsWith("SPEC_")));

                // Inspection, parts and entries are written in this order; a later step overwrites
                // any column an earlier one wrote.
                HandleInspection(mapping, node, row);

                HandleNodePart(mapping, node, row);

                HandleNodeEntries(mapping, node, row);

                // Hook runs after all mapped fields, so it can override them.
                SetNodeStandardSpecificFields(node, row);

                fModel.Rows.Add(row);

                // Nodes are marked exported whether or not they have an inspection, unlike
                // sections.
                _exportedNodeIds.Add(node.OBJ_PK);
            }
        }

        /// <summary>
        /// Empty by default; subclasses fill standard-specific columns per row.
        /// </summary>
        protected virtual void SetSectionStandardSpecificFields(SECTION section, SECINSP inspection, GisRowModel row) { }
        protected virtual void SetNodeStandardSpecificFields(NODE node, GisRowModel row) { }

        /// <summary>
        /// Writes the newest node inspection by start date, then sort order. Unlike
        /// GetLatestInspection, this ordering keeps inspections with INS_Deleted set.
        /// </summary>
        private void HandleInspection(MappingFileModel mapping, NODE node, GisRowModel row)
        {
            if (!_nodeInspections.TryGetValue(node.OBJ_PK, out var inspections))
            {
                return;
            }

            var inspection = inspections
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();

            if (inspection == null)
            {
                return;
            }

            HandleMappingField(inspection, mapping["NODINSP"], row);

            if (inspection.JOB != null)
            {
                HandleMappingField(inspection.JOB, mapping["JOB"], row);
            }

            if (inspection.Observations.Any(obs => obs.OBS_OpCode != "GP" && obs.OBS_OpCode != "REM"))
            {
                // All statuses of the inspection are used, each writing only fields whose
                // SelectedType matches its STA_Type.
                var nodeStatuses = inspection.NODSTAT;

                foreach (var stat in nodeStatuses)
                {
                    HandleMappingField(stat, mapping["NODSTAT"], row, (x => x.SelectedType == stat.STA_Type));
                }
            }

            if (inspection.INS_Operator_REF.HasValue && mapping.HasMapping("OPERATOR"))
            {
                var @operator = m_model.Operators.FirstOrDefault(f => f.OP_PK == inspection.INS_Operator_REF.Value);
                HandleMappingField(@operator, mapping["OPERATOR"], row);
            }

            if (inspection.INS_Equipment_REF.HasValue && mapping.HasMapping("EQUIPMENT"))
            {
                var equipment = m_model.Equipments.FirstOrDefault(f => f.EQ_PK == inspection.INS_Equipment_REF.Value);
                HandleMappingField(equipment, mapping["EQUIPMENT"], row);
            }
        }

        /// <summary>
        /// All entries write into the same row, so for shared columns the last entry in the list
        /// wins.
        /// </summary>
        private void HandleNodeEntries(MappingFileModel mapping, NODE node, GisRowModel row)
        {
            if (_nodeEntries.TryGetValue(node.OBJ_PK, out var entries))
            {
                foreach (var entry in entries)
                {
                    HandleMappingField(entry, mapping["NODENTRY"], row);
                }
            }
        }

        /// <summary>
        /// Fields are grouped by SelectedType; a group with an empty type applies to every part,
        /// otherwise only to parts of that NOP_Type. Parts run by descending NOP_SortOrder, so with
        /// sort orders 3 and 1 the part with 1 is written last and wins shared columns.
        /// </summary>
        private void HandleNodePart(MappingFileModel mapping, NODE node, GisRowModel row)
        {
            var mappedPartsCollections = mapping["NODPART"].MappedFieldItems.GroupBy(f => f.SelectedType);

            if (_nodeParts.TryGetValue(node.OBJ_PK, out var nodeParts))
            {
                foreach (var part in nodeParts.OrderByDescending(x => x.NOP_SortOrder))
                {
                    foreach (var mappedParts in mappedPartsCollections)
                    {
                        if (string.IsNullOrEmpty(mappedParts.Key) || part.NOP_Type == mappedParts.Key)
                        {
                            HandleMappingField(part, mappedParts.ToList(), row, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Iterates all section inspection groups but writes only sections in _exportedSectionIds
        /// whose latest inspection has a section with non-blank geometry.
        /// </summary>
        protected virtual void HandleSectionObservations(MappingFileModel mapping, GisFileModel fModel)
        {
            foreach (var sectionInspections in _sectionInspections)
            {
                if (_exportedSectionIds.Contains(sectionInspections.Key))
                {
                    var lastInspection = GetLatestInspection(sectionInspections.Value);

                    if (lastInspection.SECTION != null && !string.IsNullOrWhiteSpace(lastInspection.SECTION.OBJ_Shape_WKT))
                    {
                        HandleSectionInspectionObservations(lastInspection, mapping, fModel);
                    }
                }
            }
        }

        /// <summary>
        /// One row per observation of the inspection.
        /// </summary>
        protected virtual void HandleSectionInspectionObservations(SECINSP inspection, MappingFileModel mapping, GisFileModel fModel)
        {
            foreach (var observation in inspection.SECOBS)
            {
                var observationRow = new GisRowModel();

                HandleSectionInspectionObservation(observation, observationRow, mapping);

                fModel.Rows.Add(observationRow);
            }
        }

        /// <summary>
        /// Geometry comes from the observation itself; section fields are skipped when the
        /// inspection has no section.
        /// </summary>
        protected void HandleSectionInspectionObservation(SECOBS observation, GisRowModel row, MappingFileModel mapping)
        {
            var inspection = observation.SECINSP;
            var section = inspection.SECTION;

            row.ShapeWKT = observation.OBS_Shape_WKT;

            if (section != null)
            {
                HandleMappingField(section, mapping["SECTION"], row);
            }

            HandleMappingField(inspection, mapping["SECINSP"], row);
            HandleMappingField(observation, mapping["SECOBS"], row);
        }

        /// <summary>
        /// Same gate as for sections: exported node, latest non-deleted inspection, and a node with
        /// non-blank geometry.
        /// </summary>
        private void HandleNodeObservations(MappingFileModel mapping, GisFileModel fModel)
        {
            foreach (var nodeInspections in _nodeInspections)
            {
                if (_exportedNodeIds.Contains(nodeInspections.Key))
                {
                    var lastInspection = GetLatestInspection(nodeInspections.Value);

                    if (lastInspection != null && lastInspection.NODE != null && !string.IsNullOrWhiteSpace(lastInspection.NODE.OBJ_Shape_WKT))
                    {
                        HandleNodeInspectionObservations(lastInspection, mapping, fModel);
                    }
                }
            }
        }

        protected virtual void HandleNodeInspectionObservations(NODINSP inspection, MappingFileModel mapping, GisFileModel fModel)
        {
            foreach (var observation in inspection.NODOBS)
            {
                var observationRow = new GisRowModel();

                HandleNodeObservation(mapping, inspection, observation, observationRow);

                fModel.Rows.Add(observationRow);
            }
        }

        /// <summary>
        /// Node observation rows take the node's geometry, so all observations of one node share a
        /// point; without a node the row has no shape.
        /// </summary>
        protected virtual void HandleNodeObservation(MappingFileModel mapping, NODINSP inspection, NODOBS nodobs, GisRowModel row)
        {
            var node = inspection.NODE;

            if (node != null)
            {
                row.ShapeWKT = node.OBJ_Shape_WKT;
                HandleMappingField(node, mapping["NODE"], row);
            }

            HandleMappingField(inspection, mapping["NODINSP"], row);
            HandleMappingField(nodobs, mapping["NODOBS"], row);
        }

        protected void HandleMappingField<T>(T entity, MappedTable mapping, GisRowModel row, Func<MappedField, bool> mappingRestriction)
        {
            HandleMappingField(entity, mapping.MappedFieldItems, row, mappingRestriction);
        }

        /// <summary>
        /// Core mapping step: a null entity writes nothing; each field with a map column name reads
        /// VxColumnName from the entity, passes the value through HandleMappingValue and stores it
        /// under MapColumnName.
        /// </summary>
        protected void HandleMappingField<T>(T entity, IEnumerable<MappedField> colection, GisRowModel row, Func<MappedField, bool> mappingRestriction)
        {
            if (entity == null)
            {
                return;
            }

            if (mappingRestriction != null)
            {
                colection = colection.Where(mappingRestriction);
            }

            foreach (var mappingField in colection.Where(x => x.MapColumnName != null))
            {
                var value = entity.GetValueFromObject(mappingField.VxColumnName);

                value = HandleMappingValue(mappingField, value);

                row[mappingField.MapColumnName] = value;
            }
        }

        /// <summary>
        /// Conversions in order: OBJ_ConstructionDate becomes its year as an int, EASTING and
        /// NORTHING decimals become invariant strings, then numbers are rounded.
        /// </summary>
        protected virtual object HandleMappingValue(MappedField mappingField, object value)
        {
            if (mappingField.VxColumnName == "OBJ_ConstructionDate" && value is DateTime)
            {
                value = ((DateTime)value).Year;
            }

            if(mappingField.MapColumnName == "EASTING"
                || mappingField.MapColumnName == "NORTHING")
            {
                if(value is decimal)
                {
                    // Up to three decimals without trailing zeros, e.g. 2601234.56789m becomes
                    // "2601234.568" and 12.5m becomes "12.5"; the resulting string passes the
                    // rounding step unchanged.
                    value = ((decimal?)value).ToStringInvariantCulture("0.###");
                }
            }

            value = RoundNumericValues(mappingField, value);

            return value;
        }

        /// <summary>
        /// Decimal distance and depth values keep 2 decimals, other decimals 3 unless the source
        /// column starts with V_OBJ_Shape_WKT; every double is rounded to 3. Math.Round uses
        /// banker's rounding here, so 12.345m gives 12.34.
        /// </summary>
        private static object RoundNumericValues(MappedField mappingField, object value)
        {
            if (value is decimal valueAsDecimal)
            {
                if (mappingField.VxColumnName == "OBS_Distance"
                    || mappingField.VxColumnName == "OBS_DistanceToGo"
                    || mappingField.VxColumnName == "OBS_Depth"
                    || mappingField.VxColumnName == "OBS_DepthToGo")
                {
                    value = Math.Round(valueAsDecimal, 2);
                }
                else
                {
                    if (!mappingField.VxColumnName.StartsWith("V_OBJ_Shape_WKT"))
                    {
                        value = Math.Round(valueAsDecimal, 3);
                    }
                }
            }
            else
            {
                if (value is double valueAsDouble)
                {
                    value = Math.Round(valueAsDouble, 3);
                }
            }

            return value;
        }

        protected void HandleMappingField<T>(T entity, MappedTable mapping, GisRowModel row)
            => HandleMappingField(entity, mapping, row, null);

        /// <summary>
        /// Leaves CoordinateSystem unset when there is no project or its coordinate value is empty;
        /// otherwise stores SubstringSafe(4) of it.
        /// </summary>
        private void UpdateCoordinateSystem(GisFileModel fModel)
        {
            var project = m_model.Projects.FirstOrDefault();

            if (project == null || string.IsNullOrEmpty(project.PRJ_SystemCoordinate))
            {
                return;
            }

            fModel.CoordinateSystem = project.PRJ_SystemCoordinate.SubstringSafe(4);
        }

        /// <summary>
        /// Defines one column per distinct map column name, first mapping wins. Type and length
        /// come from the template's SYSCOL row bound to the same table and column; with no match
        /// the column is TXT, length 255, precision 0, and DEC columns get precision 4.
        /// </summary>
        protected virtual void AddFieldsDefinition(GisFileModel fileModel, MappingFileModel mapping)
        {
            var usedTableKeys = mapping.MappedTableItems.Select(f => f.TablePk).ToList();
            // new Guid throws if the configured template value is not a valid GUID string.
            var templatePk = new Guid(m_config.ConfigInfo.DefaultValvaRiaVxTemplate);

            // Column metadata is limited to the default template and to tables used in this
            // mapping.
            var sysCol = m_model.SysCol.Where(f => f.COL_Template_FK == templatePk && f.COL_Bound_TableDir_REF.HasValue && usedTableKeys.Contains(f.COL_Bound_TableDir_REF.Value)).ToList();
            var addedFieldNames = new HashSet<string>();

            foreach (var table in mapping.MappedTableItems)
            {
                foreach (var column in table.MappedFieldItems)
                {
                    if (addedFieldNames.Contains(column.MapColumnName))
                    {
                        continue;
                    }

                    // Column names are compared case-sensitively.
                    var vxCol = sysCol.FirstOrDefault(f => f.COL_Bound_TableDir_REF == table.TablePk && f.COL_Bound_Column.Equals(column.VxColumnName));

                    var mapCol = new GisColumnModel()
                    {
                        MapColumnName = column.MapColumnName,
                        FieldLength = GetFieldLength(vxCol)
                    };

                    mapCol.FieldType = vxCol != null ? vxCol.COL_DataType : "TXT";

                    if (vxCol != null)
                    {
                        mapCol.Precision = vxCol.COL_DataType == "DEC" ? 4 : 0;
                    }
                    else
                    {
                        mapCol.Precision = 0;
                    }

                    fileModel.Columns.Add(mapCol);
                    addedFieldNames.Add(column.MapColumnName);
                }
            }
        }

        /// <summary>
        /// 255 when there is no metadata or no stored length.
        /// </summary>
        private int GetFieldLength(SYSCOL vxCol)
        {
            if (vxCol == null || !vxCol.COL_Length.HasValue)
            {
                return 255;
            }

            return vxCol.COL_Length.Value;
        }

        /// <summary>
        /// Returns the newest non-deleted inspection, with ties on start date broken by the higher
        /// INS_SortOrder; null when every inspection is deleted or the list is empty.
        /// </summary>
        public static SECINSP GetLatestInspection(IEnumerable<SECINSP> inspections)
        {
            return inspections
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same selection rule as the section version, for node inspections.
        /// </summary>
        protected NODINSP GetLatestInspection(IEnumerable<NODINSP> inspections)
        {
            return inspections
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
        }

        /// <summary>
        /// Replaces null observation media lists with empty ones so later queries work, then
        /// rebuilds the three media dictionaries. With media type None nothing is collected.
        /// </summary>
        protected void PrepareMediaDictionary()
        {
            if(m_model.NodeObservationMedias == null)
            {
                m_model.NodeObservationMedias = new List<NODOBSMM>();
            }

            if (m_model.SectionObservationMedias == null)
            {
                m_model.SectionObservationMedias = new List<SECOBSMM>();
            }

            _observationsMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();
            _inspectionMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();
            _assetMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();

            if(m_config.ExportingMediaFilesType == ExportingMediaFilesType.None)
            {
                return;
            }

            // Fallback photo folders under ProjectPath, used when a media's own path is missing or
            // is not an existing directory.
            var secPhotoDir = Path.Combine(m_config.ProjectPath, "Picture", "Sec");
            var nodPhotoDir = Path.Combine(m_config.ProjectPath, "Picture", "Nod");

            // Only observation media whose OMM_Type starts with "PI" are treated as photos;
            // documents need a record reference and no deletion mark.
            foreach (var media in m_model.SectionObservationMedias.Where(x => x.OMM_Type.StartsWith("PI")))
            {
                AddPhotoToDictionary(m_mediaNames, secPhotoDir, media);
            }

            foreach (var media in m_model.NodeObservationMedias.Where(x => x.OMM_Type.StartsWith("PI")))
            {
                AddPhotoToDictionary(m_mediaNames, nodPhotoDir, media);
            }

            foreach (var doc in m_model.Documents.Where(x => x.DOC_Record_REF.HasValue && !x.DOC_Deleted.HasValue))
            {
                AddDocToDictionary(doc, m_mediaNames);
            }
        }

        /// <summary>
        /// Uses the media's own folder if it exists, otherwise the given fallback folder. Only
        /// files passing IsValidImageFile are added, under the name found in mediaNames for the
        /// original file name, or that file name itself; other files are logged as missing.
        /// </summary>
        private void AddPhotoToDictionary(IDictionary<string, string> mediaNames, string secPhotoDir, IObservationMedia media)
        {
            var filePath = Path.Combine(media.OMM_FilePath != null && Directory.Exists(media.OMM_FilePath)
                ? media.OMM_FilePath
                : secPhotoDir, media.OMM_FileName);

            if (CoreLib.IsValidImageFile(filePath))
            {
                var exportFileName = string.Empty;

                if (mediaNames == null || !mediaNames.TryGetValue(media.OMM_FileName, out exportFileName))
                {
                    exportFileName = media.OMM_FileName;
                }

                AddToObservationDictionary(media.OMM_Observation_FK, filePath, exportFileName);
            }
            else
            {
                _context.LogWarning(Translation.Msg(CLASS_NAME, "MissingFile",
                    "Missing observation picture: {0}", filePath));
            }
        }

        /// <summary>
        /// Resolves the document path, keeps only listed extensions or DOC_PIC documents that exist
        /// on disk, and files them by their owning table. Nothing happens when mediaNames is null.
        /// </summary>
        private void AddDocToDictionary(DOCU doc, IDictionary<string, string> mediaNames)
        {
            if (mediaNames == null)
                return;

            var tableDir = doc.DOC_TableDir_REF ?? Guid.Empty;
            var filePath = string.Empty;

            if (doc.DOC_FilePath != null)
            {
                // DOC_FilePath may already end with the file name, in which case it is used as is.
                if (doc.DOC_FilePath.EndsWith(doc.DOC_FileName))
                    filePath = doc.DOC_FilePath;
                else
                    filePath = Path.Combine(doc.DOC_FilePath, doc.DOC_FileName);

                // A missing path containing Misc\Docu\ is rebased on ProjectPath, e.g.
                // X:\Old\Misc\Docu\plan.pdf with ProjectPath C:\Proj becomes
                // C:\Proj\Misc\Docu\plan.pdf.
                if (!File.Exists(filePath) && filePath.ContainsCaseLess("Misc\\Docu\\"))
                {
                    //maybe the full file name (i.e. with drive character) has been moved to a differnt drive
                    var startIndex = filePath.IndexOf("Misc\\Docu\\", StringComparison.OrdinalIgnoreCase);
                    var partialPathPartial = filePath.Substring(startIndex);

                    //now take the current project path and substitute it as beginning and try again
                    filePath = Path.Combine(m_config.ProjectPath, partialPathPartial);
                }
                
            }
            else
            {
                // Without a stored path the document is looked up in ProjectPath\Misc\Docu, made
                // absolute through DirectoryInfo.
                filePath = Path.Combine(new DirectoryInfo(Path.Combine(m_config.ProjectPath, "Misc", "Docu")).FullName, doc.DOC_FileName);
            }

            var exportFile = new FileInfo(filePath);

            if (!exportDocuExtensions.Contains(exportFile.Extension) && doc.DOC_Type != "DOC_PIC")
            {
                return;
            }

            // Missing files are logged and skipped, so they never reach the media model.
            if (!exportFile.Exists)
            {
                _context.LogWarning(Translation.Msg(CLASS_NAME, "MissingDcoumentFile",
                    "Missing document file: {0}", exportFile.FullName));
                return;
            }

            // The owning table key is compared in upper-case string form; a missing key becomes
            // Guid.Empty and, like any unlisted table, adds nothing. Each match files the document
            // under its record and records the path to file name pair in mediaNames.
            switch (tableDir.ToString().ToUpper())
            {
                case "8524D730-9D96-4F03-9504-FBA7C6861EEB":
                    AddToAssetDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                case "9A02C9D3-D23D-4335-B0C9-745115B73D09":
                    AddToInspectionDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                case "ECC78DFF-9638-49F1-8793-6E3C9308082B":
                    AddToObservationDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                case "DCD22357-6358-4024-96B0-2CED3ED790DB":
                    AddToAssetDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                case "484D74EF-8253-441B-986D-482D227DC080":
                    AddToInspectionDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                case "0F55C029-66AA-4118-A64E-F247FDC5F469":
                    AddToObservationDictionary((Guid)doc.DOC_Record_REF, filePath, doc.DOC_FileName);
                    mediaNames[filePath] = doc.DOC_FileName;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// No duplicate check: the same file added twice yields two entries and two copies in the
        /// media model.
        /// </summary>
        private void AddToObservationDictionary(Guid observationId, string filePath, string exportFileName)
        {
            if (!_observationsMedia.TryGetValue(observationId, out var item))
            {
                item = new List<KeyValuePair<string, MediaFileModel>>();
                _observationsMedia.Add(observationId, item);
            }

            string outputPath = PrepareExportPath(exportFileName);

            var mediaModel = new MediaFileModel()
            {
                InputFile = filePath,
                OutputFile = outputPath
            };

            m_mediaModel.Files.Add(mediaModel);
            item.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, mediaModel));
        }

        /// <summary>
        /// Unlike the observation and asset variants, a pair of input and output path already in
        /// the media model is not added again; the inspection's list is still created even then.
        /// </summary>
        private void AddToInspectionDictionary(Guid inspectionId, string filePath, string exportFileName)
        {
            if (!_inspectionMedia.TryGetValue(inspectionId, out var item))
            {
                item = new List<KeyValuePair<string, MediaFileModel>>();
                _inspectionMedia.Add(inspectionId, item);
            }

            string outputPath = PrepareExportPath(exportFileName);

            if (!m_mediaModel.Files.Any(t => t.InputFile == filePath && t.OutputFile == outputPath))
            {
                var mediaModel = new MediaFileModel()
                {
                    InputFile = filePath,
                    OutputFile = outputPath
                };

                m_mediaModel.Files.Add(mediaModel);
                item.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, mediaModel));                
            }
        }

        /// <summary>
        /// Adds every call without a duplicate check, like the observation variant.
        /// </summary>
        private void AddToAssetDictionary(Guid assetId, string filePath, string exportFileName)
        {
            if (!_assetMedia.TryGetValue(assetId, out var item))
            {
                item = new List<KeyValuePair<string, MediaFileModel>>();
                _assetMedia.Add(assetId, item);
            }

            string outputPath = PrepareExportPath(exportFileName);

            var mediaModel = new MediaFileModel()
            {
                InputFile = filePath,
                OutputFile = outputPath
            };

            m_mediaModel.Files.Add(mediaModel);
            item.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, mediaModel));
        }

        /// <summary>
        /// Places the exported file directly in the export directory; subclasses can override this
        /// to use subfolders or rename.
        /// </summary>
        protected virtual string PrepareExportPath(string fileName)
        {
            return Path.Combine(m_config.ExportFileName, fileName);
        }
    }
}
