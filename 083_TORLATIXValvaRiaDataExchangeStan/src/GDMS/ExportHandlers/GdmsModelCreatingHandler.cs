/*
 * Builds the rows and column definitions for a GDMS shapefile and DBF export by specializing the
 * HADDMS model-creating handler. On entry it loads the export model and config. For objects whose
 * activity type is round trip, it reads rows back from existing Continuous, Point, Component,
 * Observation and Region files and removes the objects it found there from the filtered sets, so
 * base processing does not regenerate them. The Handle* overrides then put those preloaded rows
 * ahead of the generated rows of the matching file. Component files are ordered first because
 * component processing stores a helper per inspection and tags each observation with its component
 * name, which the later observation output reads. Upstream inspections are reordered and mirrored
 * once, tracked by a set, and abandoned inspections get an extra BLOS row.
 */
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Types;
using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ExportHandlers
{
    /// <summary>
    /// Overrides column definitions, row creation and observation handling of the HADDMS export,
    /// and keeps per-run state in instance fields, so one instance serves one export request.
    /// </summary>
    public class GdmsModelCreatingHandler : HADDMSModelCreatingHandler
    {
        /// <summary>
        /// Default width for text columns; AddFileModelMissingColumns falls back to it when a
        /// property type is not in _typeFieldLengthMapping or the property is not found.
        /// </summary>
        private const int TEXT_FIELD_LENGTH = 254;
        /// <summary>
        /// Width for integer-like values; also used for the HEIGHT, WIDTH, PIPE_DIA and PIPE_U_LEN
        /// text columns of Component files.
        /// </summary>
        private const int INTEGER_FIELD_LENGTH = 30;
        /// <summary>
        /// Width for floating-point values and for the EASTING and NORTHING columns of Point files.
        /// </summary>
        private const int NUMBER_FIELD_LENGTH = 20;
        private const int BOOLEAN_FIELD_LENGTH = 1;
        /// <summary>
        /// Width of date columns, paired with DATE_FIELD_TYPE in the fixed column lists.
        /// </summary>
        private const int DATE_FIELD_LENGTH = 8;
        /// <summary>
        /// Field type code written for the DATE_MAINT and ACTIV_DATE columns.
        /// </summary>
        private const string DATE_FIELD_TYPE = "DAT";
        /// <summary>
        /// Field type code used only for EASTING and NORTHING of Point files, together with
        /// NUMBER_FIELD_LENGTH and a precision of 6.
        /// </summary>
        private const string NUMBER_FIELD_TYPE = "INT";

        /// <summary>
        /// Value list of SECTION.OBJ_ActivityType from the project's default template, loaded at
        /// the start of HandleRequestInternal and searched by TranslateActivityTypeValue for every
        /// ACTIV_TYPE value.
        /// </summary>
        private TemplateValueList _activityTypeTemplateValueList;
        /// <summary>
        /// Process logger taken from the context; used for round-trip load errors and handed to the
        /// round-trip data provider.
        /// </summary>
        private IExchangeLogger _logger;

        /// <summary>
        /// Pairs of bend codes that are exchanged with each other when an upstream inspection is
        /// mirrored; each key maps to its partner, so applying the lookup twice gives back the
        /// original code. Codes not listed keep their value.
        /// </summary>
        private readonly Dictionary<string, string> _bendCodesToFlip = new Dictionary<string, string>()
        {
            {"LR", "LL"},
            {"LL", "LR"},
            {"LRU", "LLU"},
            {"LLU", "LRU"},
            {"LRD", "LLD"},
            {"LLD", "LRD"},
        };

        /// <summary>
        /// Entity types keyed by their class name, for example "SECTION" to typeof(SECTION).
        /// AddFileModelMissingColumns matches mapped table names against these keys to reflect
        /// property types, and skips any table whose name is not a key here.
        /// </summary>
        private readonly Dictionary<string, Type> _mappingTableTypes = new Type[]
        {
            typeof(SECTION),
            typeof(SECINSP),
            typeof(SECOBS),
            typeof(SECOBSMM),
            typeof(NODE),
            typeof(NODINSP),
            typeof(NODOBS),
            typeof(NODENTRY),
            typeof(OPERATOR),
            typeof(SECSTAT),
            typeof(NODSTAT),
            typeof(JOB)
        }.ToDictionary(t => t.Name, t => t);

        /// <summary>
        /// Maps an exact CLR property type to a column width. A property typed int? or decimal is
        /// not a key here, so it falls back to TEXT_FIELD_LENGTH.
        /// </summary>
        private readonly Dictionary<Type, int> _typeFieldLengthMapping = new Dictionary<Type, int>()
        {
            { typeof(string), TEXT_FIELD_LENGTH },
            { typeof(int), INTEGER_FIELD_LENGTH },
            { typeof(double), NUMBER_FIELD_LENGTH },
            { typeof(DateTime), DATE_FIELD_LENGTH },
            { typeof(bool), BOOLEAN_FIELD_LENGTH },
        };

        /// <summary>
        /// Primary keys of inspections already passed through GetOrderedAndAdjustedObservations.
        /// The upstream mirroring changes the observation entities in place, so this set keeps it
        /// from running a second time and flipping them back.
        /// </summary>
        private readonly HashSet<Guid> _inspectionObservationsOrderAdjusted = new HashSet<Guid>();

        /// <summary>
        /// Component helper per inspection key, filled by HandleSectionComponents and read by
        /// GenerateSectionInspectionObservationModel so observation rows follow the component
        /// grouping. Entries are added with Add, which throws if the same inspection key arrives
        /// twice.
        /// </summary>
        private readonly Dictionary<Guid, ComponentObservationsHelper> _inspectionComponentHelpers = new Dictionary<Guid, ComponentObservationsHelper>();

        /// <summary>
        /// Rows read back from existing export files, keyed by file name with extension such as
        /// "Point.shp". It is replaced by an empty dictionary when loading fails, so no file gets
        /// partly loaded rows.
        /// </summary>
        private Dictionary<string, List<GisRowModel>> _roundTrippingData = new Dictionary<string, List<GisRowModel>>();

        /// <summary>
        /// Inspections that need a BLOS row. Keys are added in HandleSectionInspectionObservations,
        /// read by DoAddSoundAndCleanObservations, and removed by ConvertToBlosObservation once it
        /// has built the row.
        /// </summary>
        private readonly HashSet<Guid> _inspectionIdsRequiresBlosCode = new HashSet<Guid>();

        /// <summary>
        /// Passes null as the base handler's second constructor argument; only the successor is
        /// taken from the caller.
        /// </summary>
        public GdmsModelCreatingHandler(DataExchangeHandler successor) : base(successor, null) { }


        /// <summary>
        /// Prepares model, config, logger and round-trip data, then hands over to the base
        /// pipeline. Every later override depends on the state set here.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // m_model and m_config must be set before LoadRoundTrippingData, which reads the
            // filtered sets and the project path from them.
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_config = context.GetConfig<DataExchangeGisExportConfig>();
            _logger = context.ProcessLogger;

            // The template comes from the first project only; with no project or no template
            // reference, Guid.Empty is passed to the catalog lookup.
            var templateId = m_model.Projects.FirstOrDefault()?.PRJ_DefTemplate_REF;
            LoadActivityTypeValueList(templateId ?? Guid.Empty);

            // A failure while reading any round-trip file is logged and the export continues. In
            // that case the filtered sets are left unchanged, so round-trip objects are exported
            // from the model like any other.
            try
            {
                var (roundTrippingSectionsAssetRefs, roundTrippingNodesAssetRefs) = LoadRoundTrippingData();
                // Only asset numbers that were actually found in the Continuous file are removed.
                // A round-trip section with no row there stays in the filtered set and is
                // generated from the model.
                m_model.FilteredSections = m_model.FilteredSections.Where(s => !roundTrippingSectionsAssetRefs.Contains(s.OBJ_Number));
                m_model.FilteredNodes = m_model.FilteredNodes.Where(s => !roundTrippingNodesAssetRefs.Contains(s.OBJ_Number));
            }
            catch (Exception ex)
            {
                // Discards any files already loaded before the exception, so no Handle* override
                // adds rows from an incomplete load.
                _roundTrippingData = new Dictionary<string, List<GisRowModel>>();
                _logger.WriteErrorLine($"Error during round trip data loading. Error: {ex.ToString()}");
            }

            // The base handler runs the mapping configurations, which leads into the overrides
            // below with round-trip rows and filtered sets already in place.
            base.HandleRequestInternal(context);
        }

        /// <summary>
        /// Loads round-trip rows per file and returns the asset numbers of sections and nodes that
        /// were found in the Continuous and Point files. Later files are keyed by those found
        /// numbers rather than by the requested ones.
        /// </summary>
        private (HashSet<string>, HashSet<string>) LoadRoundTrippingData()
        {
            // Sections count as round trip when their activity type equals ActivityType.RoundTrip;
            // a null activity type reads as 0.
            var roundTrippingSectionsAssetRefs = new HashSet<string>(m_model.FilteredSections.Where(s => s.OBJ_ActivityType.GetValueOrDefault() == (int)ActivityType.RoundTrip).Select(s => s.OBJ_Number));
            // Nodes use the same test, and region objects (see IsNotRegionObject) are excluded
            // from the requested node set.
            var roundTrippingNodesAssetRefs = new HashSet<string>(m_model.FilteredNodes.Where(s => s.OBJ_ActivityType.GetValueOrDefault() == (int)ActivityType.RoundTrip && IsNotRegionObject(s)).Select(s => s.OBJ_Number));

            // Continuous must be read first, because its returned ASSET_REF values select the rows
            // of Component.dbf and Observation.dbf.
            _roundTrippingData["Continuous.shp"] = HandleRoundTrippingData("Continuous.shp", roundTrippingSectionsAssetRefs);
            // Uses the rows returned from the file, so an asset number requested but absent from
            // the file is dropped from the set.
            var containerAssetRefs = new HashSet<string>(_roundTrippingData["Continuous.shp"].Select(t => t["ASSET_REF"].ToString()));
            // The ASSET_REF values of the Point rows select the rows of Observation.dbf and
            // Region.shp.
            _roundTrippingData["Point.shp"] = HandleRoundTrippingData("Point.shp", roundTrippingNodesAssetRefs);
            var pipeAssetRefs = new HashSet<string>(_roundTrippingData["Point.shp"].Select(t => t["ASSET_REF"].ToString()));

            // Component rows belong to sections, so only section asset numbers are passed.
            _roundTrippingData["Component.dbf"] = HandleRoundTrippingData("Component.dbf", containerAssetRefs);
            // Observation rows can belong to sections or nodes, so both sets are merged into one
            // filter.
            _roundTrippingData["Observation.dbf"] = HandleRoundTrippingData("Observation.dbf", containerAssetRefs.Concat(pipeAssetRefs).ToHashSet());

            // Region rows are selected by the asset numbers found in Point.shp.
            _roundTrippingData["Region.shp"] = HandleRoundTrippingData("Region.shp", pipeAssetRefs);

            foreach (var rtd in _roundTrippingData.Values)
            {
                foreach (var row in rtd)
                {
                    // Names are collected first and set to null afterwards, because changing a
                    // row's values while enumerating it would break the enumeration.
                    var nullStrings = new HashSet<string>();
                    foreach (var attribute in row)
                    {
                        // Only empty strings become null, so non-string values and whitespace-only
                        // strings are written back as they were read.
                        if (attribute.Value is string && string.IsNullOrEmpty((string)attribute.Value))
                        {
                            nullStrings.Add(attribute.Key);
                        }
                    }

                    foreach (var nullString in nullStrings)
                    {
                        row[nullString] = null;
                    }

                }
            }

            // The caller removes these numbers from the filtered sets so base processing does not
            // export the same objects a second time.
            return (containerAssetRefs, pipeAssetRefs);
        }

        /// <summary>
        /// Looks up the template through the catalog singleton and keeps the SECTION activity type
        /// value list for ACTIV_TYPE translation.
        /// </summary>
        internal void LoadActivityTypeValueList(Guid templateId)
        {
            var template = TemplateCatalogProvider.Instance.GetWCTemplate(templateId);
            _activityTypeTemplateValueList = template.GetValueList("SECTION", "OBJ_ActivityType", "");
        }

        /// <summary>
        /// Gives key 0 to configurations whose export file name contains "component" in any letter
        /// case and key 1 to all others. OrderBy is stable, so [Observation.dbf, Component.dbf,
        /// Continuous.shp] becomes [Component.dbf, Observation.dbf, Continuous.shp]. Components
        /// must come first because HandleSectionComponents tags observations and fills
        /// _inspectionComponentHelpers before observation rows are written.
        /// </summary>
        protected override List<MappingConfiguration> GetOrderedMappingConfigurations(
            IEnumerable<MappingConfiguration> mappingConfigurations)
        {
            return mappingConfigurations.OrderBy(t => t.ExportFileName.IndexOf("component", StringComparison.OrdinalIgnoreCase) <= -1 ? 1 : 0).ToList();
        }

        //if the mapping is FromNode (from extra column) export should gets the activity type text value via the mapped TemplateValueList
        internal bool TranslateActivityTypeValue(MappedField mappingField, object value, out object translatedValue)
        {
            // The input value is passed through unchanged unless a matching value list item is
            // found.
            translatedValue = value;

            // Returns true for every ACTIV_TYPE field, translated or not, so HandleMappingValue
            // never forwards that column to the base mapping.
            if (mappingField?.MapColumnName == "ACTIV_TYPE")
            {
                if (value != null)
                {
                    // Matches the stored value's string form against InternalKey and outputs the
                    // item's Key. A stored 3, for example, is compared as "3", and the value is
                    // kept as it is when no item matches.
                    var valueListItem = _activityTypeTemplateValueList.Items.FirstOrDefault(t => t.InternalKey == value.ToString());
                    if (valueListItem != null)
                    {
                        translatedValue = valueListItem?.Key;
                    }
                }

                return true;

            }

            return false;
        }

        /// <summary>
        /// Routes ACTIV_TYPE through the template value list and leaves every other field to the
        /// base handler.
        /// </summary>
        protected override object HandleMappingValue(MappedField mappingField, object value)
        {
            object translatedValue;

            if (TranslateActivityTypeValue(mappingField, value, out translatedValue))
            {
                return translatedValue;
            }

            return base.HandleMappingValue(mappingField, value);
        }

        /// <summary>
        /// Chooses the fixed column set by mapping context or by export file name. Known shape
        /// files also get extra TXT columns for mapped fields that the fixed set does not define.
        /// </summary>
        protected override void AddFieldsDefinition(GisFileModel fileModel, MappingFileModel mapping)
        {
            // Observation files get only the fixed observation columns; mapped columns missing
            // from that list are not added.
            if (mapping.FileMappingContext == GISMappingContext.Observation)
            {
                AddObservationFields(fileModel);
                return;
            }

            // The name without extension is parsed case-insensitively to ShapeFileType, so
            // "C:\out\point.SHP" gives "point" and matches Point.
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileModel.ExportFullPath);

            if (mapping.FileMappingContext != GISMappingContext.Observation &&
                Enum.TryParse(fileNameWithoutExtension, true, out ShapeFileType shapeFileType))
            {
                // Each branch adds the fixed columns first, because AddFileModelMissingColumns
                // skips names that are already defined.
                switch (shapeFileType)
                {
                    case ShapeFileType.Component:
                        AddComponentFields(fileModel, mapping);
                        AddFileModelMissingColumns(fileModel, mapping);
                        return;
                    case ShapeFileType.Continuous:
                        AddContinousFields(fileModel);
                        AddFileModelMissingColumns(fileModel, mapping);
                        return;
                    case ShapeFileType.Region:
                        AddRegionFields(fileModel);
                        AddFileModelMissingColumns(fileModel, mapping);
                        return;
                    case ShapeFileType.Point:
                        AddPointFields(fileModel);
                        AddFileModelMissingColumns(fileModel, mapping);
                        return;
                    // File names that parse to another ShapeFileType, or that do not parse at all,
                    // get no columns from this override.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a TXT column for each mapped column not already defined, sized by the entity
        /// property type, with 254 as the default. Unknown tables are skipped.
        /// </summary>
        private void AddFileModelMissingColumns(GisFileModel fileModel, MappingFileModel mapping)
        {
            // Snapshot of the column names defined before this call; it is not updated as columns
            // are added in the loop below.
            var fileModelColumns = new HashSet<string>(fileModel.Columns.Select(c => c.MapColumnName));

            foreach (var mappedTable in mapping.MappedTableItems)
            {
                // Table names not in _mappingTableTypes give a null type and are skipped entirely.
                var type = _mappingTableTypes.GetValueOrDefault(mappedTable.TableName, null);
                var properties = type?.GetProperties().ToDictionary(p => p.Name, p => p);
                if (properties != null)
                {
                    // Fields with an empty map column name or an already defined name are left
                    // out. Every added column is "TXT", whatever the property type.
                    mappedTable.MappedFieldItems.Where(column => !string.IsNullOrEmpty(column.MapColumnName) && !fileModelColumns.Contains(column.MapColumnName)).ForEach(column =>
                    {
                        // The property is found by the field's VxColumnName. A double property
                        // gets width 20, a DateTime property 8, and an unknown property name 254.
                        var propertyType = properties.GetValueOrDefault(column.VxColumnName, null)?.PropertyType;
                        var length = propertyType != null && _typeFieldLengthMapping.TryGetValue(propertyType, out int fieldLength) ? fieldLength : TEXT_FIELD_LENGTH;
                        fileModel.Columns.Add(new GisColumnModel() { MapColumnName = column.MapColumnName, FieldType = "TXT", FieldLength = length });
                    });
                }
            }

        }

        /// <summary>
        /// Builds a new provider per file, resolves the input file under the configured project
        /// path, and returns only rows whose asset reference is in the given set.
        /// </summary>
        private List<GisRowModel> HandleRoundTrippingData(string filename, HashSet<string> roundTrippingAssetRefs)
        {
            var provider = new GdmsRoundTripDataProvider(new HaddmsSourceFileReaderService(), _logger);
            return provider.GetRoundTripData(provider.GetInputFile(filename, m_config.ProjectPath), roundTrippingAssetRefs);
        }

        /// <summary>
        /// Adds round-trip rows ahead of generated ones, then sends Component mappings to component
        /// output instead of section output.
        /// </summary>
        protected override void HandleSections(MappingFileModel mapping, PROJECT project, GisFileModel fModel)
        {
            // The lookup uses the file name with extension, so an export named "Continuous.shp"
            // receives the rows loaded under that key.
            if (_roundTrippingData.TryGetValue(Path.GetFileName(fModel.ExportFullPath), out var roundTripRows))
            {
                fModel.Rows.AddRange(roundTripRows);
            }

            // The Contains check on the mapping file name is case-sensitive, so only names with
            // "Component" in that exact case take this route; those files get no base section
            // rows.
            if (mapping.MappingFile.Contains(ShapeFileType.Component.ToString()))
            {
                HandleComponents(mapping, fModel);
                return;
            }

            base.HandleSections(mapping, project, fModel);
        }

        /// <summary>
        /// Same round-trip prepend as HandleSections, here for the Observation file, before base
        /// observation handling.
        /// </summary>
        protected override void HandleSectionObservations(MappingFileModel mapping, GisFileModel fModel)
        {
            if (_roundTrippingData.TryGetValue(Path.GetFileName(fModel.ExportFullPath), out var roundTripRows))
            {
                fModel.Rows.AddRange(roundTripRows);
            }

            base.HandleSectionObservations(mapping, fModel);
        }

        /// <summary>
        /// Same round-trip prepend for node files such as Point.shp and Region.shp, before base
        /// node rows are added.
        /// </summary>
        protected override void HandleNodes(PROJECT project, MappingFileModel mapping, GisFileModel fModel)
        {
            if (_roundTrippingData.TryGetValue(Path.GetFileName(fModel.ExportFullPath), out var roundTripRows))
            {
                fModel.Rows.AddRange(roundTripRows);
            }

            base.HandleNodes(project, mapping, fModel);
        }

        /// <summary>
        /// Writes component rows for each filtered section; round-trip sections removed earlier get
        /// none here, since their rows were read back from the file.
        /// </summary>
        private void HandleComponents(MappingFileModel mapping, GisFileModel fModel)
        {
            var sectionMapping = mapping["SECTION"];
            // nodeEntryMapping can be null, and SetComponent then skips the from-node fields.
            var nodeEntryMapping = mapping[nameof(NODENTRY)];
            foreach (var section in m_model.FilteredSections)
            {
                HandleSectionComponents(sectionMapping, nodeEntryMapping, section, fModel);
            }
        }

        /// <summary>
        /// Splits the latest inspection of a section into components, writes one row per component,
        /// and records the helper so later observation output uses the same grouping.
        /// </summary>
        internal void HandleSectionComponents(MappedTable sectionMapping, MappedTable nodeEntryMapping, SECTION section, GisFileModel fModel)
        {
            // Sections without any inspection produce no component rows and no helper entry.
            var sectionInspections = _sectionInspections.GetValueOrDefault(section.OBJ_PK, null);
            if (sectionInspections == null)
            {
                return;
            }

            var inspection = GisStandardModelCreatingHandler.GetLatestInspection(sectionInspections);

            // For an upstream inspection this call also mirrors the observations in place and
            // marks the inspection as adjusted, before the helper reads their distances.
            var observations = GetOrderedAndAdjustedObservations(inspection);

            if (observations == null)
            {
                return;
            }
            // The final argument is true when the inspection direction is set and is not 0.
            var componentHelper = ComponentObservationsHelper.New(section.OBJ_Key, section.OBJ_Material, section.OBJ_Shape, section.OBJ_Size1?.ToString(), section.OBJ_Size2?.ToString(),
                section.OBJ_Lining, section.OBJ_LiningType, section.OBJ_LiningMaterial, section.OBJ_Length, inspection.INS_InspectionDir != null && inspection.INS_InspectionDir != 0, observations);

            // Stores each observation's component name on the observation itself;
            // SetObservationData later writes it to COMP_REF and HandleWaterLevelObservation
            // copies it to generated observations.
            foreach (var item in componentHelper.Components.SelectMany(x => x.Observations.Select(y => new { SECOBS = y.SECOBS, Name = x.Name })))
            {
                item.SECOBS.SetGdmsComponentName(item.Name);
            }

            foreach (var component in componentHelper.Components)
            {
                SetComponent(sectionMapping, nodeEntryMapping, section, fModel, component);
            }

            //set secinsp for continuous participates (section dropout case)
            componentHelper.Components.SelectMany(x => x.Observations).Where(t => t.SECOBS.SECINSP == null).ForEach(t => t.SECOBS.SECINSP = inspection);

            // Registers the helper under the inspection key so
            // GenerateSectionInspectionObservationModel takes its observation order instead of
            // sorting again.
            _inspectionComponentHelpers.Add(inspection.INS_PK, componentHelper);
        }

        /// <summary>
        /// Builds one Component row: identifiers and chainage first, then mapped section fields,
        /// then component attributes, media references and from-node entry fields.
        /// </summary>
        private void SetComponent(MappedTable sectionMapping, MappedTable nodeEntryMapping, SECTION section,
            GisFileModel fModel, Component component)
        {
            var row = new GisRowModel();

            row["COMP_REF"] = component.Name;
            row["SUPP_REF"] = section.OBJ_Key;
            row["ASSET_REF"] = section.OBJ_Number;
            row["START_CH"] = component.StartDistance;
            row["END_CH"] = component.EndDistance;
            // Mapped section fields are applied after the first five keys, so a mapping that
            // targets COMP_REF, SUPP_REF, ASSET_REF, START_CH or END_CH overwrites them.
            HandleMappingField(section, sectionMapping, row);

            // These assignments come after the mapping call, so the component's values win over
            // any mapped field with the same column name.
            row["HEIGHT"] = component.DimensionHeight;
            row["WIDTH"] = component.DimensionWidth;
            row["SHAPE_1"] = component.ShapeCode;
            row["PIPE_DIA"] = component.PipeDia;
            row["MATERIAL"] = component.MaterialCode;

            row["LINED"] = component.Lining;
            row["LINING_TY"] = component.LiningTY;
            row["LINING_MA"] = component.LiningMA;


            // Media references are gathered only from this component's observations, and ATT_DOCS
            // is written only when the result is not empty.
            var attDocs = GetObservationMediaReferences(component.Observations.Select(t => t.SECOBS));
            if (!string.IsNullOrEmpty(attDocs))
            {
                var atts = new StringBuilder();
                atts.Append(attDocs);
                HADDMSModelCreatingHandler.SetAttDocs(row, atts);
            }

            // From-node entry fields need both a from-node reference and a NODENTRY mapping. The
            // node must be in _nodesById, and only fields whose SelectedType is "SPEC_FROM_NODE"
            // are applied.
            if (section.OBJ_FromNode_REF != null && nodeEntryMapping != null)
            {
                if (_nodesById.TryGetValue(section.OBJ_FromNode_REF.Value, out var node))
                {
                    HandleNodeEntryFromSectionMapping(section, row, nodeEntryMapping.MappedFieldItems, node, x => x.SelectedType == "SPEC_FROM_NODE");
                }
            }

            fModel.Rows.Add(row);
        }

        /// <summary>
        /// Builds the observation model for one inspection, preferring the component helper's order
        /// so observation rows line up with the component rows.
        /// </summary>
        internal override HandleSectionInspectionObservationModel GenerateSectionInspectionObservationModel(SECINSP inspection, MappingFileModel mapping)
        {
            List<SECOBS> observations;
            // Helper present: observations are flattened component by component, in the order the
            // helper holds them.
            if (_inspectionComponentHelpers.TryGetValue(inspection.INS_PK, out var componentHelper))
            {
                observations = componentHelper.Components.SelectMany(c => c.Observations.Select(t => t.SECOBS)).ToList();
            }
            else
            {
                // No helper, for example when the Component file was not exported: falls back to
                // the sorted, and for upstream mirrored, list.
                observations = GetOrderedAndAdjustedObservations(inspection);
            }

            // A missing catalog reference is passed as Guid.Empty to the catalog helper lookup.
            return new HandleSectionInspectionObservationModel
            {
                Observations = observations,
                CatalogHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty),
                Inspection = inspection,
                Mapping = mapping
            };
        }

        /// <summary>
        /// Returns the non-deleted observations in export order. The first time an upstream
        /// inspection is seen, it renumbers and mirrors them in place so they read as if recorded
        /// downstream.
        /// </summary>
        internal List<SECOBS> GetOrderedAndAdjustedObservations(SECINSP inspection)
        {
            List<SECOBS> observations;
            // Mirroring runs only once per inspection. On a later call the else branch sorts by
            // the already renumbered order and the swapped distances, which gives the same
            // mirrored sequence again.
            if (!_inspectionObservationsOrderAdjusted.Contains(inspection.INS_PK) &&
                inspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Upstream)
            {
                // Without a catalog reference, codes and texts are not regenerated after
                // mirroring.
                var catalogHelper = inspection.INS_Catalog_REF != null
                    ? CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF.Value)
                    : null;

                // Observations with any OBS_Deleted value are dropped. The rest are ordered by
                // descending sort order, with ties broken by ascending distance-to-go.
                observations = inspection
                    .SECOBS.Where(x => !x.OBS_Deleted.HasValue)
                    .OrderByDescending(x => x.OBS_SortOrder)
                    .ThenBy(x => x.OBS_DistanceToGo)
                    .ToList();

                // Sort orders restart at 1 in the new order; the existing comment below explains
                // why this order matters for local ids.
                int newSortOrder = 0;
                foreach (var observation in observations)
                {
                    // After renumbering, distance and distance-to-go are swapped. An observation
                    // at 2.0 with 48.0 to go ends up at 48.0 with 2.0 to go.
                    observation.OBS_SortOrder = ++newSortOrder;
                    (observation.OBS_DistanceToGo, observation.OBS_Distance) = (observation.OBS_Distance, observation.OBS_DistanceToGo);

                    // Only codes listed in _bendCodesToFlip change; the lookup fails on a null
                    // OBS_OpCode.
                    if (_bendCodesToFlip.TryGetValue(observation.OBS_OpCode, out var flippedObsCode))
                    {
                        observation.OBS_OpCode = flippedObsCode;
                    }

                    // Both clock positions are mirrored, for example 3 becomes 9; see
                    // FlipClockPosition.
                    observation.OBS_ClockPos1 = FlipClockPosition(observation.OBS_ClockPos1);
                    observation.OBS_ClockPos2 = FlipClockPosition(observation.OBS_ClockPos2);

                    // Continuous defect markers "1" and "9" are swapped; any other value is kept.
                    if (observation.OBS_CD_Code2 == "1")
                    {
                        observation.OBS_CD_Code2 = "9";
                    }
                    else if (observation.OBS_CD_Code2 == "9")
                    {
                        observation.OBS_CD_Code2 = "1";
                    }

                    // Uses the first catalog entry for the possibly swapped code as the code
                    // reference, and rebuilds the observation text from the updated fields.
                    if (catalogHelper != null)
                    {
                        var codes = catalogHelper.Catalog?.CharExtListByCode(observation.OBS_OpCode);
                        if (codes?.Count >= 1)
                        {
                            observation.OBS_Code_REF = codes[0].Key;
                            observation.OBS_Observation =
                                catalogHelper.Catalog.GenerateObservationText(observation.OBS_OpCode, observation, null);
                        }
                    }

                    // Removes the ", start", ", finish" and ", end" parts of the text when a
                    // continuous defect marker is set, because the marker is swapped.
                    if (!string.IsNullOrEmpty(observation.OBS_CD_Code2))
                    {
                        observation.OBS_Observation = observation.OBS_Observation
                            .Replace(", start", "")
                            .Replace(", finish", "")
                            .Replace(", end", "");
                    }

                }
            }
            else
            {
                // Downstream or already adjusted inspections: ascending sort order, with ties
                // broken by distance.
                observations = inspection
                    .SECOBS.Where(x => !x.OBS_Deleted.HasValue)
                    .OrderBy(x => x.OBS_SortOrder)
                    .ThenBy(x => x.OBS_Distance)
                    .ToList();
            }


            //the inverse engineering can create new observations in this inspection
            //these new observations will be created with the default ordering logic for the catalog
            //therefeore we do not know how the next inspection will order 
            //it is important because the local ids of the inspection's observations are determined by the observations' order
            _inspectionObservationsOrderAdjusted.Add(inspection.INS_PK);
            // Callers get a new list each time, but the entities in it are shared and were already
            // changed by the first upstream call.
            return observations;
        }

        /// <summary>
        /// Flags the inspection for a BLOS row before base processing runs, so the
        /// DoAddSoundAndCleanObservations and ConvertToBlosObservation overrides see the flag.
        /// </summary>
        protected override void HandleSectionInspectionObservations(SECINSP inspection, MappingFileModel mapping, GisFileModel fModel)
        {
            if (RequiresBlosCode(inspection))
            {
                _inspectionIdsRequiresBlosCode.Add(inspection.INS_PK);
            }

            base.HandleSectionInspectionObservations(inspection, mapping, fModel);
        }

        /// <summary>
        /// True only for an abandoned inspection that has a result observation located before the
        /// end of its section.
        /// </summary>
        private static bool RequiresBlosCode(SECINSP inspection)
        {
            if (inspection?.SECOBS != null && inspection.V_INS_Abandoned)
            {
                // Each observation's own SECINSP link is used to reach the section length, not the
                // inspection passed in.
                var dists = inspection.SECOBS.Select(t => new { distance = t.OBS_Distance, flags = t.OBS_CodeTypeFlags, inspection = t.SECINSP }).ToList();
                foreach (var t in dists)
                {
                    // A null flag value counts as no flags.
                    var flags = (CodeTypeFlag)(t.flags ?? 0);
                    if (flags.HasFlag(CodeTypeFlag.IS_RESULT_OBSERVATION))
                    {
                        // With a section length of 50, a result observation at 32.5 gives true and
                        // one at 50 does not. A null distance or length compares as false.
                        if (t.distance < t.inspection.SECTION.OBJ_Length)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the row or rows for one observation: it skips water levels recorded from the
        /// other side, handles water level and BLOS output, sends continuous defects to their own
        /// row builder, and otherwise writes a regular row.
        /// </summary>
        internal override void HandleSectionInspectionObservation(HandleSectionInspectionObservationModel secObsModel, int index, GisFileModel fModel)
        {
            var obs = secObsModel.Observations[index];
            var codeTypeFlags = (CodeTypeFlag)(obs.OBS_CodeTypeFlags ?? 0);

            //skip water level observations on the other side
            if (IsWLCodeFromOtherSide(secObsModel.Inspection, obs))
            {
                return;
            }

            // The list of water level observations returned here is not used in this method.
            HandleWaterLevelObservation(secObsModel, obs, index, new HaddmsInclinationDataHelper());

            AddBlosOnAbandonedType(obs, secObsModel, codeTypeFlags, index);

            // A continuous defect gives at most one row, from the builder, and never a regular
            // row; any pending BLOS row is not added on this path.
            if (ContinuousDefectHelper.IsContinuousDefect(obs))
            {
                if (TryCreateContinuousDefectObservation(obs, secObsModel.Observations, index, secObsModel.Mapping, out var fromExtraColumnContDefRow))
                {
                    fModel.Rows.Add(fromExtraColumnContDefRow);
                }

                return;
            }

            var row = new GisRowModel();

            // Mapped fields are applied first; SetObservationData then overwrites the shared
            // columns and clears the END and DEPTH values.
            HandleSectionInspectionObservation(obs, row, secObsModel.Mapping);

            //this will override any byproducts of the previous operations
            SetObservationData(obs, null, row);

            fModel.Rows.Add(row);

            // The pending BLOS row is added once per inspection, right after the first regular row
            // written for it, and never for round-trip sections.
            if (secObsModel.Inspection.SECTION.OBJ_ActivityType != (int) ActivityType.RoundTrip && secObsModel.Blos != null && !secObsModel.IsBlosAdded)
            {
                fModel.Rows.Add(secObsModel.Blos);
                secObsModel.IsBlosAdded = true;
            }
        }
        /// <summary>
        /// Round-trip nodes get their observations written directly in ascending order. Other nodes
        /// use the base handling.
        /// </summary>
        protected override void HandleNodeInspectionObservations(NODINSP inspection, MappingFileModel mapping, GisFileModel fModel)
        {
            if (inspection.NODE.OBJ_ActivityType == (int)ActivityType.RoundTrip)
            {
                var observations = inspection
                    .NODOBS.Where(x => !x.OBS_Deleted.HasValue)
                    .OrderBy(x => x.OBS_SortOrder)
                    .ThenBy(x => x.OBS_Distance)
                    .ToList();

                for (int i = 0; i < observations.Count; i++)
                {
                    var nodObs = observations[i];

                    // Continuous defects go through the builder, which can return null, and then
                    // no row is added for that observation.
                    if (ContinuousDefectHelper.IsContinuousDefect(nodObs))
                    {
                        var continuousDefectRow = CreateContinousDefectObservation(nodObs, observations, i, mapping);
                        if (continuousDefectRow != null)
                        {
                            fModel.Rows.Add(continuousDefectRow);
                        }
                    }
                    else
                    {
                        // Every other observation gets one row filled by HandleNodeObservation.
                        var nodeObsOutput = new GisRowModel();
                        HandleNodeObservation(mapping, inspection, nodObs, nodeObsOutput);
                        fModel.Rows.Add(nodeObsOutput);
                    }
                }
            }
            else
            {
                base.HandleNodeInspectionObservations(inspection, mapping, fModel);
            }
        }

        /// <summary>
        /// Generated water level observations inherit the source's component name, only when it is
        /// not empty, and its shape WKT, so their COMP_REF and coordinates match the observation
        /// they come from.
        /// </summary>
        internal override List<SECOBS> HandleWaterLevelObservation(HandleSectionInspectionObservationModel model, SECOBS secobs, int index, IHaddmsInclinationDataHelper haddmsInclinationDataHelper)
        {
            var newObs = base.HandleWaterLevelObservation(model, secobs, index, haddmsInclinationDataHelper);
            var compName = secobs.GetGdmsComponentName();
            foreach (var obs in newObs)
            {
                if (!string.IsNullOrEmpty(compName)) { obs.SetGdmsComponentName(compName); }
                obs.OBS_Shape_WKT = secobs.OBS_Shape_WKT;
            }
            return newObs;
        }

        /// <summary>
        /// True only when the inspection is not flagged for BLOS and its first observation is
        /// START, or END on an upstream inspection. The section must also not be round trip and no
        /// SOUND or CLEAN code may already be present.
        /// </summary>
        internal override bool DoAddSoundAndCleanObservations(HandleSectionInspectionObservationModel model)
        {
            if (!_inspectionIdsRequiresBlosCode.Contains(model.Inspection.INS_PK))
            {
                var firstObs = model.Observations[0];
                if (firstObs.OBS_OpCode == "START" ||
                    (firstObs.OBS_OpCode == "END" && firstObs.SECINSP.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Upstream))
                {
                    // A null SECTION makes the comparison true, so such an inspection is not
                    // excluded as round trip.
                    if (model.Inspection.SECTION?.OBJ_ActivityType != (int)ActivityType.RoundTrip)
                    {
                        if (!model.Observations.Any(t => t.OBS_OpCode == "SOUND" || t.OBS_OpCode == "CLEAN"))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Node inspections only need the absence of SOUND and CLEAN codes; there is no start or
        /// BLOS condition.
        /// </summary>
        internal override bool DoAddSoundAndCleanObservations(NODINSP inspection)
        {
            return !inspection.Observations.Any(t => t.OBS_OpCode == "SOUND" ||
                                                     t.OBS_OpCode == "CLEAN");
        }

        /// <summary>
        /// Builds the BLOS row for a flagged inspection. It starts at the first result observation
        /// and ends at the second result observation, or at the far end of the section when there
        /// is only one.
        /// </summary>
        internal override GisRowModel ConvertToBlosObservation(SECOBS secobs, GisRowModel blos, List<SECOBS> observations, int i)
        {
            if (_inspectionIdsRequiresBlosCode.Contains(secobs.OBS_Inspection_FK))
            {
                // Result observations are taken in the order of the list passed in, so
                // resultObs[0] is the first one there.
                var resultObs = observations.Where(t => t.OBS_CodeTypeFlags != null && ((CodeTypeFlag)t.OBS_CodeTypeFlags.Value).HasFlag(CodeTypeFlag.IS_RESULT_OBSERVATION)).ToArray();
                // With two or more result observations, only the first of them builds the row; a
                // call for any other observation returns null.
                if (resultObs.Length > 1 && resultObs[0] != secobs)
                {
                    return null;
                }

                var nextObs = i + 1 < observations.Count ? observations[i + 1] : null;

                var nextObsDistance = nextObs?.OBS_Distance;
                // A next observation at the same distance is not used as the end, so
                // SetObservationData leaves END_EAST, END_NOR and END_CH unset.
                if (secobs.OBS_Distance == nextObsDistance)
                {
                    nextObs = null;
                }

                SetObservationData(secobs, nextObs, blos);
                // The observation's own code is replaced by BLOS after the data is copied.
                blos["OBS_CODE"] = "BLOS";

                // Results at 12 and 30 give START_CH "12" and END_CH "30", with the end
                // coordinates taken from the second result.
                if (resultObs.Length > 1)
                {
                    var secondBreakDist = resultObs[0].OBS_Distance;
                    var secondBreakEndDist = resultObs[1].OBS_Distance;

                    // Two results at the same distance return null before the flag is removed, so
                    // the inspection stays flagged.
                    if (secondBreakDist == secondBreakEndDist)
                    {
                        return null;
                    }

                    blos["END_CH"] = resultObs[1].OBS_Distance.ToString();
                    blos["END_EAST"] = resultObs[1].V_OBS_Shape_WKT_X;
                    blos["END_NOR"] = resultObs[1].V_OBS_Shape_WKT_Y;
                }
                else
                {
                    // With one result, the row runs to the section length and ends at the node not
                    // reached: the from node when upstream, otherwise the to node.
                    blos["END_CH"] = secobs.SECINSP.SECTION.OBJ_Length.ToString();

                    var unreachedEndNodeId = secobs.SECINSP.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Upstream
                        ? secobs.SECINSP.SECTION.OBJ_FromNode_REF
                        : secobs.SECINSP.SECTION.OBJ_ToNode_REF;

                    if (unreachedEndNodeId != null)
                    {
                        // The node is searched in the full m_model.Nodes collection, not the
                        // filtered set; if it is not found, the end coordinates stay unset.
                        var node = m_model.Nodes.FirstOrDefault(t => t.OBJ_PK == unreachedEndNodeId.Value);

                        if (node != null)
                        {
                            blos["END_EAST"] = node.V_OBJ_Shape_WKT_X;
                            blos["END_NOR"] = node.V_OBJ_Shape_WKT_Y;
                        }
                    }
                }

                // Removing the flag means later observations of this inspection return null, so at
                // most one BLOS row is built.
                _inspectionIdsRequiresBlosCode.Remove(secobs.OBS_Inspection_FK);

                return blos;
            }
            return null;
        }

        /// <summary>
        /// False only for REG objects whose node type is in the region code list; Point and region
        /// handling use it to leave those nodes out.
        /// </summary>
        private static readonly Func<NODE, bool> IsNotRegionObject = node =>
            !(node.OBJ_Type == OBJType.REG && HaddmsHelper._regionTyCoCodes.Contains(node.OBJ_NodeType));

        /// <summary>
        /// Mirrors a clock position with (12 - n) % 12 and maps 0 to 12. So 1 becomes 11, 3 becomes
        /// 9, 6 stays 6 and 12 stays 12. Null or values outside 1 to 12 are returned unchanged.
        /// </summary>
        private static int? FlipClockPosition(int? number)
        {
            if (number == null || number < 1 || number > 12)
            {
                return number;
            }

            var inverted = (12 - number) % 12;

            return inverted == 0 ? 12 : inverted;
        }

        /// <summary>
        /// Writes the shared observation columns, clearing END_CH and both DEPTH values. End
        /// coordinates and chainage are filled only when an end observation is given.
        /// </summary>
        protected override void SetObservationData(SECOBS secobs, SECOBS endObs, GisRowModel obs)
        {
            // Chainage uses invariant culture with up to two decimals, so 12.5 gives "12.5" and 3
            // gives "3".
            obs["START_CH"] = secobs.OBS_Distance.ToStringInvariantCulture("0.##");
            obs["END_CH"] = null;
            obs["OBS_CODE"] = secobs.OBS_OpCode;
            obs["DEPTH_FROM"] = null;
            obs["DEPTH_TO"] = null;
            obs["REMARKS"] = secobs.OBS_Observation;
            // The S score is preferred and the O score is used when it is null; the value is
            // formatted with no decimals.
            obs["SCORE"] = (secobs.OBS_ScoreS ?? secobs.OBS_ScoreO).ToStringInvariantCulture("F0");
            // Video reference and time are written only when the time counter has non-blank text;
            // otherwise both keep any earlier values.
            if (!string.IsNullOrWhiteSpace(secobs.OBS_TimeCtr))
            {
                obs["VIDEO_REF"] = HADDMSModelCreatingHandler.GetVideoRef(secobs);
                obs["VIDEO_TIME"] = secobs.OBS_TimeCtr;
            }

            obs["COMP_REF"] = secobs.GetGdmsComponentName();

            // Start coordinates are rounded to three decimals and stay null when the observation
            // has no shape coordinate.
            obs["START_EAST"] = secobs.V_OBS_Shape_WKT_X.HasValue ? Math.Round(secobs.V_OBS_Shape_WKT_X.Value, 3) : (decimal?)null;
            obs["START_NOR"] = secobs.V_OBS_Shape_WKT_Y.HasValue ? Math.Round(secobs.V_OBS_Shape_WKT_Y.Value, 3) : (decimal?)null;

            if (endObs != null)
            {
                obs["END_EAST"] = endObs.V_OBS_Shape_WKT_X.HasValue ? Math.Round(endObs.V_OBS_Shape_WKT_X.Value, 3) : (decimal?)null;
                obs["END_NOR"] = endObs.V_OBS_Shape_WKT_Y.HasValue ? Math.Round(endObs.V_OBS_Shape_WKT_Y.Value, 3) : (decimal?)null;
                // END_CH from the end observation is stored as a number rounded to two places, not
                // as a formatted string like START_CH.
                obs["END_CH"] = endObs.OBS_Distance.HasValue ? Math.Round(endObs.OBS_Distance.Value, 2) : (decimal?)null;
            }
        }

        /// <summary>
        /// Fixed Component.dbf columns. The chainage columns are decimal with width 23 and
        /// precision 15, and the dimension columns are text with INTEGER_FIELD_LENGTH.
        /// </summary>
        private void AddComponentFields(GisFileModel fileModel, MappingFileModel mappingFile)
        {
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel {MapColumnName = "COMP_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel {MapColumnName = "SUPP_REF", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel {MapColumnName = "START_CH", FieldType = "DEC", FieldLength = 23, Precision = 15},
                new GisColumnModel {MapColumnName = "END_CH", FieldType = "DEC", FieldLength = 23, Precision = 15},
                new GisColumnModel {MapColumnName = "HEIGHT", FieldType = "TXT", FieldLength = INTEGER_FIELD_LENGTH},
                new GisColumnModel {MapColumnName = "WIDTH", FieldType = "TXT", FieldLength = INTEGER_FIELD_LENGTH},
                new GisColumnModel {MapColumnName = "PIPE_DIA", FieldType = "TXT", FieldLength = INTEGER_FIELD_LENGTH},
                new GisColumnModel {MapColumnName = "SHAPE_1", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "PIPE_U_LEN", FieldType = "TXT", FieldLength = INTEGER_FIELD_LENGTH},
                new GisColumnModel {MapColumnName = "MATERIAL", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "SURFACE_MA", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "POROUS", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel {MapColumnName = "PERFORATED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel {MapColumnName = "LINED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel {MapColumnName = "LINING_MA", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "LINING_TY", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel {MapColumnName = "ATT_DOCS", FieldType = "TXT", FieldLength = 254},
            });
        }

        /// <summary>
        /// Fixed Point.shp columns. Coordinates use NUMBER_FIELD_TYPE with precision 6, date
        /// columns use DATE_FIELD_TYPE, and flag-like columns are one-character text.
        /// </summary>
        private void AddPointFields(GisFileModel fileModel)
        {
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel{MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SYSTEM_ID", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUBCAT_ID", FieldType = "TXT", FieldLength = 25},
                new GisColumnModel{MapColumnName = "ASSET_CONN", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_CONN", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "EASTING", FieldType = NUMBER_FIELD_TYPE, FieldLength = NUMBER_FIELD_LENGTH, Precision = 6},
                new GisColumnModel{MapColumnName = "NORTHING", FieldType = NUMBER_FIELD_TYPE, FieldLength = NUMBER_FIELD_LENGTH, Precision = 6},                
                new GisColumnModel{MapColumnName = "ITEM_TY_CO", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STATUS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SYSTEM_TYP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_TY_CO", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STRATEGIC", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OWNER", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTR_YR", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "CONSTR_TYP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "DNSTR_WATR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "COVER_LEV", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DEPTH", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "INVERT_LEV", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "COVER_WIDT", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "COVER_HLEN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SHAFT_WIDT", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SHAFT_HLEN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "CHAM_WIDT", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "CHAM_HLEN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "COVER_SHAP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OTHER_SHAP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CHAM_SHAP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "GRATING", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "REM_BARS", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "COVER_DUTY", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "COVER_MFR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "COVER_HING", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "HEADWALL", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "LADDER", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "STEPIRONS", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SIDEENTRY", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "NO_OF_LAND", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "THROTTLE", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SIGN", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "MATERIAL", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LINED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "LINING_MA", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LINING_TY", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "GUARDRAIL", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SAFETY_CHA", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SAFETY_BAR", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SUMP", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "TRAPPED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "VORTEX", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "VENT_PIPE", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "BENCHING", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "CHANNEL", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "FLAP_VALVE", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "ORIFICE", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SLUICE_GAT", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "WEIR", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "SCREENS", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "PENSTOCK", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "FLUME", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "HYDRO_FLOW", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "BAFFLE", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "HANG_WALL", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "HANDSTOP", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "ORIGIN_DAT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OTHER_SOU", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTRAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "DATE_MAINT", FieldType = DATE_FIELD_TYPE, FieldLength = 8},
                new GisColumnModel{MapColumnName = "RESP_MAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SERV_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "REMARKS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "REVIEW_REQ", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "DISTRICT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_ST", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_TOWN", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "ATT_DOCS", FieldType = "TXT", FieldLength = 80},
                new GisColumnModel{MapColumnName = "INSTRUMENT", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "ACTIV_DATE", FieldType = DATE_FIELD_TYPE, FieldLength = 8},
                new GisColumnModel{MapColumnName = "ACTIV_TYPE", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "INSPECTOR", FieldType = "TXT", FieldLength = 200},
                new GisColumnModel{MapColumnName = "ACTIV_TIME", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "PRECLEANED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "PURPOSE", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "FLOW_CTRL", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "PRECIPITAT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "TEMPERATUR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "METHOD", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STANDARD", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "VIDEO_STOR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "VIDEO_TIME", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "VIDEO_VOL", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "PHOTO_STOR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "PHOTO_VOL", FieldType = "TXT", FieldLength = 200},
            });
        }

        /// <summary>
        /// Fixed Region.shp columns, a smaller set than Point.shp with no coordinate, date or
        /// activity columns.
        /// </summary>
        private void AddRegionFields(GisFileModel fileModel)
        {
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel{MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SYSTEM_ID", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUBCAT_ID", FieldType = "TXT", FieldLength = 25},
                new GisColumnModel{MapColumnName = "ITEM_TY_CO", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SYSTEM_TYP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OWNER", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTR_YR", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "CAPACITY", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "RAISED_BA", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "INUND_PLAN", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "DNSTR_WATR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LINED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "LINING_MA", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LINING_TY", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "ORIGIN_DAT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OTHER_SOU", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTRAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "RESP_MAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SERV_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "REMARKS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "REVIEW_REQ", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "ATT_DOCS", FieldType = "TXT", FieldLength = 80},
                new GisColumnModel{MapColumnName = "INSTRUMENT", FieldType = "TXT", FieldLength = 1},
            });
        }

        /// <summary>
        /// Fixed Continuous.shp columns, covering connectivity, depths, grades, activity and media
        /// fields. Mapped columns not listed here are added afterwards by
        /// AddFileModelMissingColumns.
        /// </summary>
        private void AddContinousFields(GisFileModel fileModel)
        {
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel{MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REF", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SYSTEM_ID", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "UPSTR_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "DNSTR_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REFUP", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REFDN", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUBCAT_ID", FieldType = "TXT", FieldLength = 25},
                new GisColumnModel{MapColumnName = "CERT_CONN", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "FLOW_DIR", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "ITEM_TY_CO", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SYSTEM_TYP", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_TY_CO", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STRATEGIC", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OWNER", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTR_YR", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DNSTR_WATR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "UPSTR_DEPT", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "UPSTR_INVE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DNSTR_DEPT", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DNSTR_INVE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "UPSTR_BACK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DNSTR_BACK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "LENGTH", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "ORIGIN_DAT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "OTHER_SOU", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "CONSTRAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "DATE_MAINT", FieldType = DATE_FIELD_TYPE, FieldLength = 8},
                new GisColumnModel{MapColumnName = "RESP_MAINT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SERV_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SERV_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_GRADE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_PEAK", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_MEAN", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "STRU_TOTAL", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "REMARKS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "REVIEW_REQ", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "DISTRICT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_ST", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "LOC_TOWN", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STRUC_ID", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "ATT_DOCS", FieldType = "TXT", FieldLength = 80},
                new GisColumnModel{MapColumnName = "INSTRUMENT", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "ACTIV_DATE", FieldType = DATE_FIELD_TYPE, FieldLength = 8},
                new GisColumnModel{MapColumnName = "ACTIV_TYPE", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "INSPECTOR", FieldType = "TXT", FieldLength = 200},
                new GisColumnModel{MapColumnName = "ACTIV_TIME", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "PRECLEANED", FieldType = "TXT", FieldLength = 1},
                new GisColumnModel{MapColumnName = "PURPOSE", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "FLOW_CTRL", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "PRECIPITAT", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "TEMPERATUR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "METHOD", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "STANDARD", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "VIDEO_STOR", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "VIDEO_TIME", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "VIDEO_VOL", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "PHOTO_STOR", FieldType = "TXT", FieldLength = TEXT_FIELD_LENGTH},
                new GisColumnModel{MapColumnName = "PHOTO_VOL", FieldType = "TXT", FieldLength = 200},
            });
        }

        /// <summary>
        /// Fixed Observation.dbf columns. Coordinates and chainage are text, matching the strings
        /// SetObservationData writes, and OBS_REF is a decimal column with width 0.
        /// </summary>
        private void AddObservationFields(GisFileModel fileModel)
        {
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel{MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "SUPP_REF", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "COMP_REF", FieldType = "TXT", FieldLength = 50},
                new GisColumnModel{MapColumnName = "OBS_REF", FieldType = "DEC", FieldLength = 0},
                new GisColumnModel{MapColumnName = "START_EAST", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "START_NOR", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "START_CH", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "END_EAST", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "END_NOR", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "END_CH", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DEPTH_FROM", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "DEPTH_TO", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "OBS_CODE", FieldType = "TXT", FieldLength = 200},
                new GisColumnModel{MapColumnName = "CLOCK_FROM", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "CLOCK_TO", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "OBS_VALUE1", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "OBS_VALUE2", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "OBS_PERC", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "VIDEO_REF", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "VIDEO_TIME", FieldType = "TXT", FieldLength = 16},
                new GisColumnModel{MapColumnName = "REMARKS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "ATT_DOCS", FieldType = "TXT", FieldLength = 254},
                new GisColumnModel{MapColumnName = "SCORE", FieldType = "TXT", FieldLength = 30},
                new GisColumnModel{MapColumnName = "SYSTEM_ID", FieldType = "TXT", FieldLength = 50},
            });
        }
    }
}
