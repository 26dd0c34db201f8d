/*
 * Builds the DataTable behind an Excel export of project, job, section or node records held in a
 * ReportGeneratorExportModel. PrepareExcelDataExport reads the column layout from an XML file and
 * lets CreateListForVisibleColumns create and order the table's columns. It then has
 * CreateDataForView fill the rows and sorts them while keeping the totals row last. Section and
 * node exports flatten each record's hierarchy by cloning a parent row for every inspection,
 * observation, node part or node entry, working in batches of 100 whose child records are loaded
 * into dictionaries and detached afterwards. Most cell values pass through FormatExportedText,
 * reference columns are resolved through lookup dictionaries built on first need, and
 * ColumnsToPrint must be set before the export because it selects which fields are filled and in
 * what order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class ExcelExportDataCreator
    {
        //Excel scan file types
        private string[] scanFiles = new[] { "SCA", "CSC", "ESC", "LSC", "SON" };

        #region Variables

        /// <summary>
        /// Scope passed to Translation.Txt in FormatExportedText when the flow-direction words are
        /// looked up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Database.ExcelExportDataCreator";

        /// <summary>
        /// Source of every exported record, set once in the constructor; it is also the target of
        /// the Detach calls made when a batch of child records is released.
        /// </summary>
        private ReportGeneratorExportModel _exportModel = null!;

        /// <summary>
        /// Lookup tables keyed by primary key. PrepareCommonDictionaries builds each one only when
        /// a printed column refers to that entity, then keeps it for the life of this instance, so
        /// later exports reuse it without rebuilding.
        /// </summary>
        private Dictionary<Guid, NODE>? _nodes;
        private Dictionary<Guid, EQUIPMENT>? _equipments;
        private Dictionary<Guid, OPERATOR>? _operators;
        private Dictionary<Guid, JOB>? _jobs;
        private Dictionary<Guid, SECTION>? _sections;

        /// <summary>
        /// Per-batch groupings of section child records: inspections keyed by section key,
        /// observations and scorings keyed by inspection key, and media keyed by observation key.
        /// LoadSectionRelateData fills them for each batch of 100 sections, and
        /// ReleaseSectionRelatedData detaches the entities and sets the fields back to null.
        /// </summary>
        private Dictionary<Guid, List<SECINSP>>? _inspections;
        private Dictionary<Guid, List<SECOBS>>? _observations;
        private Dictionary<Guid, List<SECOBSMM>>? _observationsMedia;
        private Dictionary<Guid, List<SECSTAT>>? _scorings;

        /// <summary>
        /// Node counterparts of the section groupings, plus parts and entries keyed by node key.
        /// ReleaseNodeRelatedData does not clear parts and entries; they are replaced at each batch
        /// while their flags are set.
        /// </summary>
        private Dictionary<Guid, List<NODINSP>>? _nodeInspections;
        private Dictionary<Guid, List<NODOBS>>? _nodeObservations;
        private Dictionary<Guid, List<NODOBSMM>>? _nodeObservationsMedia;
        private Dictionary<Guid, List<NODSTAT>>? _nodeScorings;
        private Dictionary<Guid, List<NODPART>>? _nodeParts;
        private Dictionary<Guid, List<NODENTRY>>? _nodeEntries;

        /// <summary>
        /// Load flags recomputed from the printed columns at the start of CreateDataForSection and
        /// CreateDataForNode. They cascade: media implies observations, and observations or scoring
        /// imply inspections. The loaders read them to skip queries whose results nothing prints.
        /// </summary>
        private bool _loadScoring;
        private bool _loadObservationsMedia;
        private bool _loadObservations;
        private bool _loadInspections;
        private bool _loadPart;
        private bool _loadEntry;
        private bool _loadDocus;

        #endregion

        #region Properties

        /// <summary>
        /// ConfigPath is the base folder of the default layout file
        /// config\ExcelExportConfiguration.xml.
        /// </summary>
        public ConfigInfo ConfigInfo { get; set; } = null!;

        /// <summary>
        /// When false, the observation table of the layout (SECOBS or NODOBS) contributes no
        /// columns.
        /// </summary>
        public bool InclObservation { get; set; }

        /// <summary>
        /// Path of a layout file used instead of the default one, but only for section and node
        /// exports; project and job exports always read the default file.
        /// </summary>
        public string ReportName { get; set; } = null!;

        public bool LoadMediaNames { get; set; }

        /// <summary>
        /// When false, the statistics table of the layout (SECSTAT or NODSTAT) contributes no
        /// columns; the constructor leaves it false.
        /// </summary>
        public bool InclStatistics { get; set; }

        /// <summary>
        /// Export Project Information?
        /// </summary>
        public bool IncludeProjectData { get; set; }

        /// <summary>
        /// Export Job Information?
        /// </summary>
        public bool IncludeJobInfo { get; set; }

        /// <summary>
        /// Skip read-only (old) inspections?
        /// </summary>
        public bool IgnoreReadOnlyAssets { get; set; }

        /// <summary>
        /// Field names to fill and their output order; each name is also matched by prefix (OBJ_,
        /// INS_, OBS_ and so on) to decide which record supplies it. CreateListForVisibleColumns
        /// may replace it with a new list that puts project or job columns first.
        /// </summary>
        public ICollection<string> ColumnsToPrint { get; set; } = null!;

        /// <summary>
        /// Sort terms in DataView form, each a column name optionally followed by a space and a
        /// direction; terms whose first word is not a result column are dropped before sorting.
        /// </summary>
        public ICollection<string> ColumnsToSort { get; set; } = null!;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only the core settings. The include flags stay false and ColumnsToPrint and
        /// ColumnsToSort stay null until the caller assigns them.
        /// </summary>
        public ExcelExportDataCreator(ConfigInfo configInfo, bool inclObservation, string reportName, ReportGeneratorExportModel model)
        {
            this.ConfigInfo = configInfo;
            this.InclObservation = inclObservation;
            this.ReportName = reportName;
            _exportModel = model;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare the data table for the Excel export.
        /// </summary>
        public DataTable PrepareExcelDataExport(ExcelConsts.ObjectType type, bool inclObservationMedia = false)
        {
            DataTable result;
            var ds = new DataSet();
            var exportConfigPath = Path.Combine(this.ConfigInfo.ConfigPath, @"config\ExcelExportConfiguration.xml");

            // For project and job exports (GENERAL), the default layout is kept even when a report
            // file is named.
            if (!string.IsNullOrEmpty(this.ReportName) && type.MainTable != ExcelConsts.MainTables.GENERAL)
            {
                //Use the report definition file when one is given.
                exportConfigPath = this.ReportName;
            }

            // ReadXml infers the view, table and element tables from the nested layout file;
            // CreateListForVisibleColumns reads them by those names and through their view_Id and
            // table_Id link columns.
            ds.ReadXml(exportConfigPath);

            //Create DataTable Column
            this.CreateListForVisibleColumns(type, ds, out result, inclObservationMedia);

            //Create values of row
            result = this.CreateDataForView(result, type);
            // With no data rows there is no totals row either, because the section and node
            // builders return before AddSumRow when no object matches, so there is nothing to pop
            // or sort.
            if (result.Rows.Count < 1)
            {
                return result;
            }

            // For section and node exports the last row is the totals row added by AddSumRow. It
            // is taken out before sorting and appended again afterwards, so it stays at the bottom
            // whatever the sort order.
            var hasSumRow = type.MainTable != ExcelConsts.MainTables.GENERAL;
            var sumRow = hasSumRow ? result.Rows[result.Rows.Count - 1].ItemArray : null;
            if (hasSumRow)
            {
                result.Rows.RemoveAt(result.Rows.Count - 1);
            }

            List<string> sortColumns = [];
            if (this.ColumnsToSort != null)
            {
                // Only the first space-separated word is checked. "OBJ_Key DESC" is kept when an
                // OBJ_Key column exists, and a term for a column removed by SetOrdinals never
                // reaches the Sort expression.
                sortColumns = this.ColumnsToSort.Where(o => result.Columns.Contains(o.Split(' ').First())).ToList();
                result.DefaultView.Sort = string.Join(",", sortColumns);
            }

            // ToTable copies the rows in the view's order into a new table with the same columns;
            // when no sort was set, the order is unchanged.
            result = result.DefaultView.ToTable();
            if (sumRow != null)
            {
                // The ItemArray saved before removal is added back as a new row, so the totals end
                // up last after sorting.
                result.Rows.Add(sumRow);
            }

            return result;
        }

        /// <summary>
        /// Picks the row builder by main table. A GENERAL type other than PRJ or JOB gives null
        /// instead of a table.
        /// </summary>
        private DataTable CreateDataForView(DataTable result, ExcelConsts.ObjectType type)
        {
            switch (type.MainTable)
            {
                case ExcelConsts.MainTables.SECTION:
                    return this.CreateDataForSection(result, type);
                case ExcelConsts.MainTables.NODE:
                    return this.CreateDataForNode(result, type);
                case ExcelConsts.MainTables.GENERAL:
                    if (type.Type == ExcelConsts.Types.PRJ)
                    {
                        return this.CreateDataForProject(result);
                    }

                    if (type.Type == ExcelConsts.Types.JOB)
                    {
                        return this.CreateDataForJob(result);
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Fills one row from the first project of the model. Without a project or any PRJ_ column,
        /// the table is returned with no rows.
        /// </summary>
        private DataTable CreateDataForProject(DataTable result)
        {
            List<string> columns = ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("PRJ_")).ToList();
            var project = _exportModel.Projects.FirstOrDefault();
            if (project == null || !columns.Any())
            {
                return result;
            }

            var row = result.NewRow();
            this.CopyProjectData(row, project, columns);
            result.Rows.Add(row);

            return result;
        }

        /// <summary>
        /// Writes one row per job in the model, in model order, each filled with the JOB_ columns.
        /// </summary>
        private DataTable CreateDataForJob(DataTable result)
        {
            List<string> columns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("JOB_")).ToList();
            var jobs = _exportModel.Jobs;
            if (jobs == null || !jobs.Any() || !columns.Any())
            {
                return result;
            }

            foreach (var job in jobs)
            {
                var row = result.NewRow();
                this.CopyJobData(row, job, columns);
                result.Rows.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Every output row repeats its parents' values: a section row is cloned into one row per
        /// inspection, and an inspection row into one row per observation. Sections of the
        /// requested object type are handled in batches of 100. Each batch loads its child records
        /// first and releases them after its rows are written. Running totals gathered in
        /// summaryList become the final row.
        /// </summary>
        private DataTable CreateDataForSection(DataTable result, ExcelConsts.ObjectType type)
        {
            var panelColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OBJ_")).ToList();
            var inspColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("INS_")).ToList();
            var obsColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OBS_")).ToList();
            var obsMediaColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OMM_")).ToList();
            // Observation and observation media columns are filled together on the observation
            // rows.
            var obsColumnsList = obsColumns.Concat(obsMediaColumns).ToList();
            var statColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("STA_")).ToList();
            var docuColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual(Docu.TABLE_PREFIX)).ToList();
            // summaryFields and summaryList share indexes: summaryList[i] is the running total of
            // summaryFields[i].
            var summaryFields = this.ColumnsToPrint.Where(x => ExportConsts.SummaryFields.Contains(x)).ToList();
            summaryFields.AddRange(this.ColumnsToPrint.Where(x => ExportConsts.ObsMediaFields.Contains(x)).ToList());
            var summaryList = new decimal[summaryFields.Count];

            _loadScoring = statColumns.Any();
            // The inspection video names column is built from observation media, so it also
            // switches media loading on.
            _loadObservationsMedia = obsMediaColumns.Any() || obsColumns.Any(x => ExportConsts.ObsMediaFields.Contains(x)) || inspColumns.Contains(ExportConsts.InspectionVideoNamesField);

            _loadObservations = _loadObservationsMedia || obsColumns.Any();
            _loadInspections = _loadScoring || _loadObservations || inspColumns.Any();
            _loadDocus = docuColumns.Any();

            // Must run after the flags are set and before any Copy call, because the reference
            // lookups read the dictionaries it builds.
            this.PrepareCommonDictionaries();

            var objType = type.ObjTypeValue;
            var sections = _exportModel.FilteredSections.Where(sec => sec.OBJ_Type == objType);
            if (!sections.Any())
            {
                return result;
            }

            // The query is counted once and then paged with Skip and Take. For 250 sections, the
            // batches start at 0, 100 and 200, and the last holds 50.
            var count = sections.Count();
            for (var i = 0; i < count; i += 100)
            {
                // The batch is lazy; it is enumerated once by LoadSectionRelateData and again by
                // the loop below.
                var subSections = sections.Skip(i).Take(100);
                this.LoadSectionRelateData(subSections, objType);

                foreach (var section in subSections)
                {
                    var row = result.NewRow();
                    this.CopySectionData(row, section, panelColumns);
                    // Document columns are picked by the table name inside the column name. The
                    // SECTION ones go on the section row, and every child row inherits them
                    // through CloneRow.
                    var panelDocumentsForPrint = docuColumns.Where(col => col.Contains("SECTION"));
                    if (panelDocumentsForPrint.Any())
                    {
                        var docuList = _exportModel.Documents.Where(doc => doc.DOC_Record_REF.Equals(section.OBJ_PK));
                        this.CopyDocusData(row, docuList, panelDocumentsForPrint);
                    }

                    List<SECINSP>? inspectionList;
                    // A section with no loaded inspections becomes a single row whose OBJ_ values
                    // are counted in the totals; this covers every section when inspection data is
                    // not loaded.
                    if (_inspections == null || !_inspections.TryGetValue(section.OBJ_PK, out inspectionList))
                    {
                        result.Rows.Add(row);
                        this.AddSummaryData(row, summaryFields, summaryList, false);
                    }
                    else
                    {
                        // This is false only for the first inspection taken, so AddSummaryData
                        // counts the section's OBJ_ fields once and later inspections skip them.
                        // For a section with OBJ_Length 50 and two inspections with
                        // INS_InspectedLength 40 and 45, both being summary fields, the totals
                        // grow by 50 and 85.
                        var firstInspection = false;
                        foreach (var inspection in inspectionList)
                        {
                            // A skipped read-only inspection adds no row and no totals. If every
                            // inspection of a section is skipped, the section gets no row at all.
                            if (this.IgnoreReadOnlyAssets && inspection.V_INS_Old)
                            {
                                continue;
                            }

                            var inspRow = result.NewRow();
                            // The inspection row starts as a copy of the section row, so section
                            // and section document values appear on it.
                            this.CloneRow(row, inspRow);
                            this.CopyInspectionData(inspRow, inspection, inspColumns);

                            var insDocumentsForPrint = docuColumns.Where(col => col.Contains("SECINSP"));
                            if (insDocumentsForPrint.Any())
                            {
                                var docuList = _exportModel.Documents.Where(doc => doc.DOC_Record_REF.Equals(inspection.INS_PK));
                                this.CopyDocusData(inspRow, docuList, insDocumentsForPrint);
                            }

                            // Totals are taken from the inspection row before any observation rows
                            // exist, so inspection values count once even when several observation
                            // rows repeat them.
                            this.AddSummaryData(inspRow, summaryFields, summaryList, firstInspection);
                            firstInspection = true;

                            List<SECSTAT>? statList;
                            if (_scorings != null && _scorings.TryGetValue(inspection.INS_PK, out statList))
                            {
                                // Scoring values are written onto the inspection row before it is
                                // cloned, so every observation row carries them too.
                                this.CopyScoringData(inspRow, statList, statColumns);
                            }

                            List<SECOBS>? obsList;
                            // Observation rows are written only when at least one OBS_ column is
                            // printed. Otherwise, or when the inspection has no observations, the
                            // inspection row itself is added.
                            if (_observations == null || !obsColumns.Any() || !_observations.TryGetValue(inspection.INS_PK, out obsList))
                            {
                                result.Rows.Add(inspRow);
                            }
                            else
                            {
                                // When observation rows are written, they replace the inspection
                                // row, which is not added itself. They are ordered by
                                // OBS_SortOrder, with OBS_Distance breaking ties.
                                foreach (var obs in obsList.OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance))
                                {
                                    var newRow = result.NewRow();
                                    this.CloneRow(inspRow, newRow);
                                    this.CopyObservationData(newRow, obs, obsColumnsList);
                                    // Counts media presence for the V_OBS_ summary fields: each
                                    // observation with a non-blank value adds one.
                                    this.AddObservationSummaryData(newRow, summaryFields, summaryList);

                                    result.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }

                // Detaches and drops this batch's child records before the next batch loads its
                // own.
                this.ReleaseSectionRelatedData();
            }

            // Added whenever any section matched, even with no summary fields;
            // PrepareExcelDataExport relies on this when it takes the last row as the totals.
            this.AddSumRow(result, summaryFields, summaryList);

            return result;
        }

        /// <summary>
        /// Node counterpart of CreateDataForSection, with the same inspection and observation
        /// expansion. It also writes one row per node part and one per node entry.
        /// </summary>
        private DataTable CreateDataForNode(DataTable result, ExcelConsts.ObjectType type)
        {
            var nodeColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OBJ_")).ToList();
            var inspColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("INS_")).ToList();
            var obsColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OBS_")).ToList();
            var obsMediaColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("OMM_")).ToList();
            var statColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual("STA_")).ToList();
            var partColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual(NodePart.TABLE_PREFIX)).ToList();
            var entryColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual(NodeEntry.TABLE_PREFIX)).ToList();
            var docuColumns = this.ColumnsToPrint.Where(x => x.StartsWithPrefixOrVirtual(Docu.TABLE_PREFIX)).ToList();
            var summaryFields = this.ColumnsToPrint.Where(x => ExportConsts.SummaryFields.Contains(x)).ToList();
            summaryFields.AddRange(this.ColumnsToPrint.Where(x => ExportConsts.ObsMediaFields.Contains(x)).ToList());
            var summaryList = new decimal[summaryFields.Count];

            _loadScoring = statColumns.Any();
            // Node exports have no inspection video names column to switch media loading on.
            _loadObservationsMedia = obsMediaColumns.Any() || obsColumns.Any(x => ExportConsts.ObsMediaFields.Contains(x));
            _loadObservations = _loadObservationsMedia || obsColumns.Any();
            _loadInspections = _loadScoring || _loadObservations || inspColumns.Any();
            _loadPart = partColumns.Any();
            _loadEntry = entryColumns.Any();
            _loadDocus = docuColumns.Any();

            this.PrepareCommonDictionaries();

            var objType = type.ObjTypeValue;
            var nodes = _exportModel.FilteredNodes.Where(node => node.OBJ_Type == objType);
            if (!nodes.Any())
            {
                return result;
            }

            var count = nodes.Count();
            for (var i = 0; i < count; i += 100)
            {
                var subNodes = nodes.Skip(i).Take(100);
                // Node inspections are loaded for every batch, even when no inspection data is
                // printed; only the later loads depend on the flags.
                this.LoadNodeRelateData(subNodes);

                foreach (var node in subNodes)
                {
                    var row = result.NewRow();
                    this.CopyNodeData(row, node, nodeColumns);

                    var nodeDocumentsForPrint = docuColumns.Where(col => col.Contains("NODE"));
                    if (nodeDocumentsForPrint.Any())
                    {
                        var docuList = _exportModel.Documents.Where(doc => doc.DOC_Record_REF.Equals(node.OBJ_PK));
                        this.CopyDocusData(row, docuList, nodeDocumentsForPrint);
                    }

                    // Missing keys give empty lists, so the loops below run zero times for nodes
                    // without children.
                    var inspectionList = _nodeInspections?.GetValue(node.OBJ_PK) ?? [];
                    var partList = _nodeParts?.GetValue(node.OBJ_PK) ?? [];
                    var entryDict = _nodeEntries?.GetValue(node.OBJ_PK) ?? [];

                    // A node gets its own row only when it has no parts and no entries, and either
                    // inspections are not loaded or it has none. A node with parts but no
                    // inspections yields only part rows, each carrying the node values.
                    if (!_loadInspections || (inspectionList != null && inspectionList.Count == 0))
                    {
                        if (partList != null && partList.Count == 0 && entryDict != null && entryDict.Count == 0)
                        {
                            result.Rows.Add(row);
                            // This call passes skipObjColumns as false, so OBJ_ totals are
                            // counted for a childless node row.
                            this.AddSummaryData(row, summaryFields, summaryList, false);
                            continue;
                        }
                    }

                    if (_loadInspections)
                    {
                        var firstInspection = false;
                        // Read-only skipping and the first-inspection totals rule work as in
                        // CreateDataForSection.
                        foreach (var inspection in inspectionList)
                        {
                            if (this.IgnoreReadOnlyAssets && inspection.V_INS_Old)
                            {
                                continue;
                            }

                            var inspRow = result.NewRow();
                            this.CloneRow(row, inspRow);
                            this.CopyInspectionData(inspRow, inspection, inspColumns);

                            var insDocumentsForPrint = docuColumns.Where(col => col.Contains("NODINSP"));
                            if (insDocumentsForPrint.Any())
                            {
                                var docuList = _exportModel.Documents.Where(doc => doc.DOC_Record_REF.Equals(inspection.INS_PK));
                                this.CopyDocusData(inspRow, docuList, insDocumentsForPrint);
                            }

                            this.AddSummaryData(inspRow, summaryFields, summaryList, firstInspection);
                            firstInspection = true;

                            if (_nodeScorings != null && _nodeScorings.TryGetValue(inspection.INS_PK, out var statList))
                            {
                                this.CopyScoringData(inspRow, statList, statColumns);
                            }

                            // Unlike sections, observation rows are written whenever the
                            // inspection has observations, even when no OBS_ column is printed,
                            // and they replace the inspection row.
                            if (_nodeObservations == null || !_nodeObservations.TryGetValue(inspection.INS_PK, out var obsList))
                            {
                                result.Rows.Add(inspRow);
                            }
                            else
                            {
                                // Node observations are ordered by OBS_SortOrder and then
                                // OBS_Depth.
                                foreach (var obs in obsList.OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Depth))
                                {
                                    var newRow = result.NewRow();
                                    this.CloneRow(inspRow, newRow);
                                    this.CopyObservationData(newRow, obs, obsColumns);
                                    this.AddObservationSummaryData(newRow, summaryFields, summaryList);

                                    result.Rows.Add(newRow);
                                }
                            }
                        }
                    }

                    // Part and entry rows are cloned from the plain node row, so they carry node
                    // and node document values but no inspection values. They add nothing to the
                    // totals.
                    foreach (var part in partList)
                    {
                        var newRow = result.NewRow();
                        this.CloneRow(row, newRow);
                        this.CopyPartData(newRow, part, partColumns);
                        result.Rows.Add(newRow);
                    }

                    foreach (var entry in entryDict)
                    {
                        var newRow = result.NewRow();
                        this.CloneRow(row, newRow);
                        this.CopyEntryData(newRow, entry, entryColumns);
                        result.Rows.Add(newRow);
                    }
                }

                // Releases inspections, observations, media and scorings; parts and entries stay
                // until the next batch overwrites them.
                this.ReleaseNodeRelatedData();
            }

            this.AddSumRow(result, summaryFields, summaryList);

            return result;
        }

        /// <summary>
        /// Builds each lookup once per instance, the first time a printed column needs it;
        /// ToDictionary throws if the model holds two records with the same key. The tests use
        /// Contains, so dotted names such as OBJ_FromNode_REF.OBJ_Key also qualify.
        /// </summary>
        private void PrepareCommonDictionaries()
        {
            if (_nodes == null && this.ColumnsToPrint.Any(x => x.Contains("Node_REF")))
            {
                _nodes = _exportModel.Nodes.ToDictionary(x => x.OBJ_PK, x => x);
            }

            if (_jobs == null && this.ColumnsToPrint.Any(x => x.Contains("INS_Job_FK")))
            {
                _jobs = _exportModel.Jobs.ToDictionary(x => x.JOB_PK, x => x);
            }

            if (_operators == null && this.ColumnsToPrint.Any(x => x.Contains("INS_Operator_REF")))
            {
                _operators = _exportModel.Operators.ToDictionary(x => x.OP_PK, x => x);
            }

            if (_equipments == null && this.ColumnsToPrint.Any(x => x.Contains("INS_Equipment_REF") || x.Contains("INS_Camera_REF")))
            {
                _equipments = _exportModel.Equipments.ToDictionary(x => x.EQ_PK, x => x);
            }

            if (_sections == null && this.ColumnsToPrint.Any(x => x.Contains("OBS_LateralSection_REF") || x.Contains("NOE_Section_REF")))
            {
                _sections = _exportModel.Sections.ToDictionary(x => x.OBJ_PK, x => x);
            }
        }

        /// <summary>
        /// Fills the section child dictionaries for one batch. An objType of "LAT" reads the
        /// lateral collections of the model, and any other type reads the section ones. Inspections
        /// are limited to the batch's section keys, and scorings to those inspections' keys.
        /// </summary>
        private void LoadSectionRelateData(IEnumerable<SECTION> sections, String objType)
        {
            if (!_loadInspections)
            {
                return;
            }

            var sectionIds = sections.Select(x => x.OBJ_PK).ToList();

            var filterInspections = (objType == "LAT" ? _exportModel.FilterRelatedLateralInspections : _exportModel.FilterRelatedSectionInspections);
            _inspections = filterInspections.Where(x => sectionIds.Contains(x.INS_Section_FK)).ToList()
                .GroupBy(x => x.INS_Section_FK).ToDictionary(x => x.Key, x => x.ToList());

            if (!_loadScoring && !_loadObservations)
            {
                return;
            }

            var inspectionIds = _inspections.Values.SelectMany(x => x.Select(s => s.INS_PK)).ToList();

            if (_loadObservations)
            {
                // Observations are grouped from the whole filtered collection, not only those of
                // this batch's inspections; each row still picks its own inspection's list by key.
                var filterObservations = (objType == "LAT" ? _exportModel.FilterRelatedLateralObservations : _exportModel.FilterRelatedSectionObservations);
                _observations = filterObservations.ToList()
                    .GroupBy(x => x.OBS_Inspection_FK).ToDictionary(x => x.Key, x => x.ToList());

                if (_loadObservationsMedia)
                {
                    // Media is limited to the keys of the observations just grouped.
                    var observationIds = _observations.Values.SelectMany(x => x.Select(s => s.OBS_PK)).ToList();
                    _observationsMedia = _exportModel.SectionObservationMedias.Where(x => observationIds.Contains(x.OMM_Observation_FK)).ToList()
                        .GroupBy(x => x.OMM_Observation_FK).ToDictionary(x => x.Key, x => x.ToList());
                }
            }

            if (_loadScoring)
            {
                var filterScorings = (objType == "LAT" ? _exportModel.FilterRelatedLateralStatistics : _exportModel.FilterRelatedSectionStatistics);
                _scorings = filterScorings.Where(x => inspectionIds.Contains(x.STA_Inspection_FK)).ToList()
                    .GroupBy(x => x.STA_Inspection_FK).ToDictionary(x => x.Key, x => x.ToList());
            }
        }

        /// <summary>
        /// Each entity in a filled dictionary is passed to _exportModel.Detach before the
        /// dictionary is set to null. The next batch then starts from empty lookups, and the Copy
        /// methods see no data left from the previous batch.
        /// </summary>
        private void ReleaseSectionRelatedData()
        {
            if (_inspections != null)
            {
                _inspections.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _inspections = null;
            }

            if (_observations != null)
            {
                _observations.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _observations = null;
            }

            if (_observationsMedia != null)
            {
                _observationsMedia.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _observationsMedia = null;
            }

            if (_scorings != null)
            {
                _scorings.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _scorings = null;
            }
        }

        /// <summary>
        /// Applies the batch pattern to nodes. Inspections are always loaded, and parts and entries
        /// are keyed by node key when their flags are set. Observations come from NodeObservations
        /// filtered by this batch's inspection keys, and media from the node media collection
        /// filtered by those observations.
        /// </summary>
        private void LoadNodeRelateData(IEnumerable<NODE> nodes)
        {
            var nodeIds = nodes.Select(x => x.OBJ_PK).ToList();

            _nodeInspections = _exportModel.FilterRelatedNodeInspections.Where(x => nodeIds.Contains(x.INS_Node_FK)).ToList()
                .GroupBy(x => x.INS_Node_FK).ToDictionary(x => x.Key, x => x.ToList());

            if (_loadPart)
            {
                _nodeParts = _exportModel.FilterRelatedNodeParts.Where(x => nodeIds.Contains(x.NOP_Node_FK)).ToList()
                    .GroupBy(x => x.NOP_Node_FK).ToDictionary(x => x.Key, x => x.ToList());
            }

            if (_loadEntry)
            {
                _nodeEntries = _exportModel.FilterRelatedNodeEntries.Where(x => nodeIds.Contains(x.NOE_Node_FK)).ToList()
                    .GroupBy(x => x.NOE_Node_FK).ToDictionary(x => x.Key, x => x.ToList());
            }

            // && binds tighter than ||, so this returns when inspections are off or when neither
            // scoring nor observations are wanted.
            if (!_loadInspections || !_loadScoring && !_loadObservations)
            {
                return;
            }

            var inspectionIds = _nodeInspections.Values.SelectMany(x => x.Select(s => s.INS_PK)).ToList();

            if (_loadObservations)
            {
                _nodeObservations = _exportModel.NodeObservations.Where(x => inspectionIds.Contains(x.OBS_Inspection_FK)).ToList()
                    .GroupBy(x => x.OBS_Inspection_FK).ToDictionary(x => x.Key, x => x.ToList());

                if (_loadObservationsMedia)
                {
                    var observationIds = _nodeObservations.Values.SelectMany(x => x.Select(s => s.OBS_PK)).ToList();
                    _nodeObservationsMedia = _exportModel.FilterRelatedNodeObservationMedias.Where(x => observationIds.Contains(x.OMM_Observation_FK)).ToList()
                        .GroupBy(x => x.OMM_Observation_FK).ToDictionary(x => x.Key, x => x.ToList());
                }
            }

            if (_loadScoring)
            {
                _nodeScorings = _exportModel.FilterRelatedNodeStatistics.Where(x => inspectionIds.Contains(x.STA_Inspection_FK)).ToList()
                    .GroupBy(x => x.STA_Inspection_FK).ToDictionary(x => x.Key, x => x.ToList());
            }
        }

        private void ReleaseNodeRelatedData()
        {
            if (_nodeInspections != null)
            {
                _nodeInspections.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _nodeInspections = null;
            }

            if (_nodeObservations != null)
            {
                _nodeObservations.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _nodeObservations = null;
            }

            if (_nodeObservationsMedia != null)
            {
                _nodeObservationsMedia.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _nodeObservationsMedia = null;
            }

            if (_nodeScorings != null)
            {
                _nodeScorings.Values.ForEach(x => x.ForEach(e => _exportModel.Detach(e)));
                _nodeScorings = null;
            }
        }

        /// <summary>
        /// Clone gives a separate array holding the same values, and assigning ItemArray overwrites
        /// every cell of dest.
        /// </summary>
        private void CloneRow(DataRow src, DataRow dest)
        {
            dest.ItemArray = src.ItemArray.Clone() as object[];
        }

        /// <summary>
        /// Reads a field of the first project. The text after the first dot names the field, so
        /// OBJ_Project_FK.SomeField reads SomeField; without a dot, PRJ_Key is read. First throws
        /// when the model holds no project.
        /// </summary>
        private object? GetProjectValue(string col)
        {
            var wrapper = new Project(_exportModel.Projects.First());
            var dotIndex = col.IndexOf(".");
            var obj = dotIndex > 0 ? col.Substring(dotIndex + 1) : "PRJ_Key";
            return FormatExportedText(wrapper[obj], obj, typeof(PROJECT));
        }

        /// <summary>
        /// PRJ_Summary and PRJ_Memo are turned into plain text by CoreLib.ToPlainText before
        /// formatting; other fields are formatted as they come.
        /// </summary>
        private void CopyProjectData(DataRow row, PROJECT project, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            foreach (var obj in columns)
            {
                if (obj.Contains("PRJ_Summary") || obj.Contains("PRJ_Memo"))
                {
                    row[obj] = FormatExportedText(CoreLib.ToPlainText(project.GetValue(obj)?.ToString()), obj, typeof(JOB));
                }
                else
                {
                    row[obj] = FormatExportedText(project.GetValue(obj), obj, typeof(PROJECT));
                }
            }
        }

        /// <summary>
        /// _SortOrder columns keep their raw value, with null stored as DBNull, so they are not
        /// passed through FormatExportedText; every other column is formatted.
        /// </summary>
        private void CopyJobData(DataRow row, JOB job, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            foreach (var obj in columns)
            {
                if (obj.EndsWith("_SortOrder"))
                {
                    var value = job.GetValue(obj);
                    row[obj] = value == null ? DBNull.Value : value;
                }
                else
                {
                    row[obj] = FormatExportedText(job.GetValue(obj), obj, typeof(JOB));
                }
            }
        }

        /// <summary>
        /// Fields are read through the Section wrapper's indexer. Columns naming a from or to node
        /// are resolved through the node lookup instead.
        /// </summary>
        private void CopySectionData(DataRow row, SECTION section, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            var wrapper = new Section(section);
            foreach (var obj in columns)
            {
                if (obj.Contains("Node_REF"))
                {
                    row[obj] = this.GetNodeValue(section, obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(SECTION));
                }
            }
        }

        /// <summary>
        /// OBJ_Project_FK columns are filled from the first project of the model, not from the
        /// node.
        /// </summary>
        private void CopyNodeData(DataRow row, NODE node, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            var wrapper = new Node(node);
            foreach (var obj in columns)
            {
                if (obj.Contains("OBJ_Project_FK"))
                {
                    row[obj] = this.GetProjectValue(obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(NODE));
                }
            }
        }

        private void CopyPartData(DataRow row, NODPART part, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            // Every part column is read through the NodePart wrapper and formatted against
            // NODPART.
            var wrapper = new NodePart(part);
            foreach (var obj in columns)
            {
                row[obj] = FormatExportedText(wrapper[obj], obj, typeof(NODPART));
            }
        }

        /// <summary>
        /// NOE_Section_REF columns are resolved through the section lookup; all other fields come
        /// from the NodeEntry wrapper.
        /// </summary>
        private void CopyEntryData(DataRow row, NODENTRY entry, List<string> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }

            var wrapper = new NodeEntry(entry);
            foreach (var obj in columns)
            {
                if (obj.Contains("NOE_Section_REF"))
                {
                    row[obj] = this.GetSectionValue(entry, obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(NODENTRY));
                }
            }
        }

        /// <summary>
        /// The first matching test wins, so a name containing two reference names is handled by the
        /// earlier branch. Reference columns go through the lookups, and the video names column is
        /// built from observation media. All other fields come from the SecInspection wrapper.
        /// </summary>
        private void CopyInspectionData(DataRow row, SECINSP inspection, List<string> columns)
        {
            var wrapper = new SecInspection(inspection);
            foreach (var obj in columns)
            {
                if (obj.Contains("Node_REF"))
                {
                    row[obj] = this.GetNodeValue(inspection, obj);
                }
                else if (obj.Contains("INS_Job_FK"))
                {
                    row[obj] = this.GetJobValue(inspection, obj);
                }
                else if (obj.Contains("INS_Operator_REF"))
                {
                    row[obj] = this.GetOperatorValue(inspection, obj);
                }
                else if (obj.Contains("INS_Equipment_REF") || obj.Contains("INS_Camera_REF"))
                {
                    row[obj] = this.GetEquipmentValue(inspection, obj);
                }
                else if (obj.Contains(ExportConsts.InspectionVideoNamesField))
                {
                    row[obj] = this.GetInsVideosNames(inspection);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(SECINSP));
                }
            }
        }

        /// <summary>
        /// Uses the same dispatch as the section overload, without the node reference and video
        /// names branches; plain fields are formatted against NODE.
        /// </summary>
        private void CopyInspectionData(DataRow row, NODINSP inspection, List<string> columns)
        {
            var wrapper = new NodeInspection(inspection);
            foreach (var obj in columns)
            {
                if (obj.Contains("INS_Job_FK"))
                {
                    row[obj] = this.GetJobValue(inspection, obj);
                }
                else if (obj.Contains("INS_Operator_REF"))
                {
                    row[obj] = this.GetOperatorValue(inspection, obj);
                }
                else if (obj.Contains("INS_Equipment_REF") || obj.Contains("INS_Camera_REF"))
                {
                    row[obj] = this.GetEquipmentValue(inspection, obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(NODE));
                }
            }
        }

        /// <summary>
        /// Picture, clip and OMM_ columns are filled from observation media by GetOBSMMValue, and
        /// lateral section references come through the section lookup.
        /// </summary>
        private void CopyObservationData(DataRow row, SECOBS observation, List<string> columns)
        {
            var wrapper = new SecObservation(observation);
            foreach (var obj in columns)
            {
                if (obj.Contains("OBS_LateralSection_REF"))
                {
                    row[obj] = this.GetSectionValue(observation, obj);
                }
                else if (obj.Contains("V_OBS_Picture1") || obj.Contains("V_OBS_Picture2") || obj.Contains("V_OBS_Clip") || obj.Contains("OMM_"))
                {
                    row[obj] = this.GetOBSMMValue(observation, obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(SECTION));
                }
            }
        }

        private void CopyObservationData(DataRow row, NODOBS observation, List<string> columns)
        {
            var wrapper = new NodeObservation(observation);
            foreach (var obj in columns)
            {
                if (obj.Contains("V_OBS_Picture1") || obj.Contains("V_OBS_Picture2") || obj.Contains("V_OBS_Clip") || obj.Contains("OMM_"))
                {
                    row[obj] = this.GetOBSMMValue(observation, obj);
                }
                else
                {
                    row[obj] = FormatExportedText(wrapper[obj], obj, typeof(NODE));
                }
            }
        }

        /// <summary>
        /// Each scoring column has the form Field.Type, and Field is read from the first scoring
        /// record whose STA_Type equals Type. STA_HighestGrade.X reads STA_HighestGrade of the
        /// record of type X. Names without exactly one dot, or with no record of that type, leave
        /// the cell unchanged.
        /// </summary>
        private void CopyScoringData(DataRow row, List<SECSTAT> stats, List<string> columns)
        {
            foreach (var obj in columns)
            {
                var parts = obj.Split('.');
                if (parts.Length == 2)
                {
                    var stat = stats.FirstOrDefault(x => x.STA_Type == parts[1]);
                    if (stat != null)
                    {
                        var column = parts[0];
                        var wrapper = new SecStatistics(stat);
                        row[obj] = FormatExportedText(wrapper[column], column, typeof(SECTION));
                    }
                }
            }
        }

        /// <summary>
        /// Node version of the scoring copy; it reads through NodeStatistics and formats against
        /// NODE.
        /// </summary>
        private void CopyScoringData(DataRow row, List<NODSTAT> stats, List<string> columns)
        {
            foreach (var obj in columns)
            {
                var parts = obj.Split('.');
                if (parts.Length == 2)
                {
                    var stat = stats.FirstOrDefault(x => x.STA_Type == parts[1]);
                    if (stat != null)
                    {
                        var column = parts[0];
                        var wrapper = new NodeStatistics(stat);
                        row[obj] = FormatExportedText(wrapper[column], column, typeof(NODE));
                    }
                }
            }
        }

        /// <summary>
        /// Fills only columns whose name contains DOC_Filename, in any case, and holds exactly one
        /// dot. The value comes from the first document of type REP among those given; the text
        /// after the dot does not affect which document is chosen. The whole column name, with no
        /// type, is handed to FormatExportedText.
        /// </summary>
        private void CopyDocusData(DataRow row, IEnumerable<DOCU> docus, IEnumerable<string> columns)
        {
            foreach (var obj in columns)
            {
                if (obj.ContainsCaseLess("DOC_Filename"))
                {
                    var parts = obj.Split('.');

                    if (parts.Length == 2)
                    {
                        var docu = docus.FirstOrDefault(doc => doc.DOC_Type.Equals("REP"));
                        if (docu != null)
                        {
                            var column = parts[0];
                            var wrapper = new Docu(docu);
                            row[obj] = FormatExportedText(wrapper[column], obj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OBJ_FromNode_REF and OBJ_ToNode_REF pick which node key of the section to follow. Any
        /// other column leaves the key empty, which gives null.
        /// </summary>
        private object? GetNodeValue(SECTION section, string col)
        {
            var nodeId = Guid.Empty;
            if (col.StartsWith("OBJ_FromNode_REF"))
            {
                nodeId = section.OBJ_FromNode_REF ?? Guid.Empty;
            }
            else if (col.StartsWith("OBJ_ToNode_REF"))
            {
                nodeId = section.OBJ_ToNode_REF ?? Guid.Empty;
            }

            return this.GetNodeValue(col, nodeId);
        }

        /// <summary>
        /// INS_StartNode_REF and INS_EndNode_REF pick which node key of the inspection to follow.
        /// Any other column gives null.
        /// </summary>
        private object? GetNodeValue(SECINSP inspection, string col)
        {
            var nodeId = Guid.Empty;
            if (col.StartsWith("INS_StartNode_REF"))
            {
                nodeId = inspection.INS_StartNode_REF ?? Guid.Empty;
            }
            else if (col.StartsWith("INS_EndNode_REF"))
            {
                nodeId = inspection.INS_EndNode_REF ?? Guid.Empty;
            }

            return this.GetNodeValue(col, nodeId);
        }

        /// <summary>
        /// Returns null for an empty key or for a node missing from the lookup. Otherwise the text
        /// after the first dot names the node field, defaulting to OBJ_Key. The lookup exists here
        /// because callers only reach this for Node_REF columns, which make
        /// PrepareCommonDictionaries build it.
        /// </summary>
        private object? GetNodeValue(string col, Guid nodeId)
        {
            if (nodeId == Guid.Empty)
            {
                return null;
            }

            _nodes.TryGetValue(nodeId, out var node);
            if (node == null)
            {
                return null;
            }

            var dotIndex = col.IndexOf(".");
            var obj = dotIndex > 0 ? col.Substring(dotIndex + 1) : "OBJ_Key";
            var wrapper = new Node(node);
            return FormatExportedText(wrapper[obj], obj, typeof(NODE));
        }

        /// <summary>
        /// Joins the file names of all CLI media of the inspection's observations with commas, in
        /// observation order. An inspection without observations gives an empty string. Both
        /// dictionaries are loaded here because this column sets the media flag.
        /// </summary>
        private object? GetInsVideosNames(SECINSP inspection)
        {
            if (_observations.TryGetValue(inspection.INS_PK, out var obsList))
            {
                var obsVideoFileNames = new List<string>();
                foreach (var obs in obsList)
                {
                    if (_observationsMedia.TryGetValue(obs.OBS_PK, out var obsMediaList))
                    {
                        obsVideoFileNames.AddRange(obsMediaList.Where(x => x.OMM_Type == "CLI").Select(x => x.OMM_FileName));
                    }
                }

                return string.Join(",", obsVideoFileNames);
            }

            return String.Empty;
        }

        /// <summary>
        /// Section lookup for node entries. The field after the dot defaults to OBJ_Key and is read
        /// with GetValue on the record, not through the Section wrapper.
        /// </summary>
        private object? GetSectionValue(NODENTRY entry, string col)
        {
            var sectionId = Guid.Empty;
            if (col.StartsWith("NOE_Section_REF"))
            {
                sectionId = entry.NOE_Section_REF ?? Guid.Empty;
            }

            _sections.TryGetValue(sectionId, out var section);
            if (section == null)
            {
                return null;
            }

            var obj = "OBJ_Key";
            var dotIndex = col.IndexOf(".");
            if (dotIndex > 0)
            {
                obj = col.Substring(dotIndex + 1);
            }

            return FormatExportedText(section.GetValue(obj), obj, typeof(SECTION));
        }

        /// <summary>
        /// The operator, job and equipment lookups share one shape. Each picks the key from the
        /// column prefix and returns null when the lookup has no record. It then reads the field
        /// after the dot, or the entity's key field, and formats it against SECTION for section or
        /// lateral inspections and NODE otherwise.
        /// </summary>
        private object? GetOperatorValue(IObjectInspection inspection, string col)
        {
            var operatorId = Guid.Empty;
            if (col.StartsWith("INS_Operator_REF"))
            {
                operatorId = inspection.INS_Operator_REF ?? Guid.Empty;
            }

            _operators.TryGetValue(operatorId, out var op);
            if (op == null)
            {
                return null;
            }

            var obj = "OP_Key";
            var dotIndex = col.IndexOf(".");
            if (dotIndex > 0)
            {
                obj = col.Substring(dotIndex + 1);
            }

            return FormatExportedText(op.GetValue(obj), obj, inspection.Type == ObjectType.SectionOrLateral ? typeof(SECTION) : typeof(NODE));
        }

        /// <summary>
        /// An empty or unknown job key gives null; a plain INS_Job_FK column shows the job's
        /// JOB_Key.
        /// </summary>
        private object? GetJobValue(IObjectInspection inspection, string col)
        {
            var jobId = Guid.Empty;
            if (col.StartsWith("INS_Job_FK"))
            {
                jobId = inspection.INS_Job_FK ?? Guid.Empty;
            }

            _jobs.TryGetValue(jobId, out var job);
            if (job == null)
            {
                return null;
            }

            var dotIndex = col.IndexOf(".");
            var obj = dotIndex > 0 ? col.Substring(dotIndex + 1) : "JOB_Key";
            return FormatExportedText(job.GetValue(obj), obj, inspection.Type == ObjectType.SectionOrLateral ? typeof(SECTION) : typeof(NODE));
        }

        /// <summary>
        /// INS_Camera_REF reads the camera key but looks it up in the same equipment table; both
        /// default to EQ_Key.
        /// </summary>
        private object? GetEquipmentValue(IObjectInspection inspection, string col)
        {
            var equipId = Guid.Empty;
            if (col.StartsWith("INS_Equipment_REF"))
            {
                equipId = inspection.INS_Equipment_REF ?? Guid.Empty;
            }
            else if (col.StartsWith("INS_Camera_REF"))
            {
                equipId = inspection.INS_Camera_REF ?? Guid.Empty;
            }

            _equipments.TryGetValue(equipId, out var equip);
            if (equip == null)
            {
                return null;
            }

            var dotIndex = col.IndexOf(".");
            var obj = dotIndex > 0 ? col.Substring(dotIndex + 1) : "EQ_Key";
            return FormatExportedText(equip.GetValue(obj), obj, inspection.Type == ObjectType.SectionOrLateral ? typeof(SECTION) : typeof(NODE));
        }

        /// <summary>
        /// Resolves the lateral section an observation refers to, showing OBJ_Key unless a field
        /// follows the dot.
        /// </summary>
        private object? GetSectionValue(SECOBS observation, string col)
        {
            var sectionId = Guid.Empty;
            if (col.StartsWith("OBS_LateralSection_REF"))
            {
                sectionId = observation.OBS_LateralSection_REF ?? Guid.Empty;
            }

            _sections.TryGetValue(sectionId, out var section);
            if (section == null)
            {
                return null;
            }

            var dotIndex = col.IndexOf(".");
            var obj = dotIndex > 0 ? col.Substring(dotIndex + 1) : "OBJ_Key";
            var wrapper = new Section(section);
            return FormatExportedText(wrapper[obj], obj, typeof(SECTION));
        }

        /// <summary>
        /// Matches the column name exactly. The picture columns take the file name of PI1 or PI2
        /// media, and the clip column takes CLI media. OMM_Key1 and OMM_Key2 take the key of the
        /// PI1 and PI2 media. OMM_FileName and OMM_FilePath take the first media whose type is a
        /// scan type. Any other name, no media, or no matching type gives an empty string.
        /// </summary>
        private string GetOBSMMValue(SECOBS observation, string col)
        {
            if (_observationsMedia != null && _observationsMedia.TryGetValue(observation.OBS_PK, out var obsMMList))
            {
                switch (col)
                {
                    case "V_OBS_Picture1":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI1"))?.OMM_FileName ?? String.Empty;
                    case "V_OBS_Picture2":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI2"))?.OMM_FileName ?? String.Empty;
                    case "V_OBS_Clip":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("CLI"))?.OMM_FileName ?? String.Empty;
                    case "OMM_Key1":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI1"))?.OMM_Key ?? String.Empty;
                    case "OMM_Key2":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI2"))?.OMM_Key ?? String.Empty;
                    case "OMM_FileName":
                        return obsMMList.FirstOrDefault(x => scanFiles.Contains(x.OMM_Type))?.OMM_FileName ?? String.Empty;
                    case "OMM_FilePath":
                        return obsMMList.FirstOrDefault(x => scanFiles.Contains(x.OMM_Type))?.OMM_FilePath ?? String.Empty;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Node version of the media lookup; it reads the node observation media dictionary with
        /// the same column rules.
        /// </summary>
        private string GetOBSMMValue(NODOBS observation, string col)
        {
            if (_nodeObservationsMedia != null && _nodeObservationsMedia.TryGetValue(observation.OBS_PK, out var obsMMList))
            {
                switch (col)
                {
                    case "V_OBS_Picture1":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI1"))?.OMM_FileName ?? String.Empty;
                    case "V_OBS_Picture2":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI2"))?.OMM_FileName ?? String.Empty;
                    case "V_OBS_Clip":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("CLI"))?.OMM_FileName ?? String.Empty;
                    case "OMM_Key1":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI1"))?.OMM_Key ?? String.Empty;
                    case "OMM_Key2":
                        return obsMMList.FirstOrDefault(x => x.OMM_Type.Equals("PI2"))?.OMM_Key ?? String.Empty;
                    case "OMM_FileName":
                        return obsMMList.FirstOrDefault(x => scanFiles.Contains(x.OMM_Type))?.OMM_FileName ?? String.Empty;
                    case "OMM_FilePath":
                        return obsMMList.FirstOrDefault(x => scanFiles.Contains(x.OMM_Type))?.OMM_FilePath ?? String.Empty;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Adds each summary field of the row into the total with the same index. It skips DBNull
        /// cells, and it skips OBJ_ fields when skipObjColumns is true. Other cell values are
        /// converted with Convert.ToDecimal.
        /// </summary>
        private void AddSummaryData(DataRow sectionRow, List<string> summaryFields, decimal[] summary, Boolean skipObjColumns = true)
        {
            if (summaryFields.Count > 0)
            {
                for (var i = 0; i < summary.Length; i++)
                {
                    var col = summaryFields[i];
                    if (skipObjColumns && col.StartsWith("OBJ_"))
                    {
                        continue;
                    }

                    var value = sectionRow[col];
                    if (value != DBNull.Value)
                    {
                        summary[i] += Convert.ToDecimal(value);
                    }
                }
            }
        }

        /// <summary>
        /// Counts only V_OBS_ fields, adding one for each observation row whose value is a
        /// non-blank string. Two picture file names among three observation rows add 2.
        /// </summary>
        private void AddObservationSummaryData(DataRow observationRow, List<string> summaryFields, decimal[] summary)
        {
            if (summaryFields.Count > 0)
            {
                for (var i = 0; i < summary.Length; i++)
                {
                    var col = summaryFields[i];
                    if (col.StartsWith("V_OBS_"))
                    {
                        var value = observationRow[col] as string;
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            summary[i] += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The totals row holds only the summary fields, and every other cell stays DBNull. It is
        /// added as an empty row even with no summary fields, so the caller can always drop the
        /// last row.
        /// </summary>
        private void AddSumRow(DataTable result, List<string> summaryFields, decimal[] summary)
        {
            var sumRow = result.NewRow();
            if (summaryFields.Count == 0)
            {
                result.Rows.Add(sumRow);
                return;
            }

            for (var i = 0; i < summary.Length; i++)
            {
                sumRow[summaryFields[i]] = summary[i];
            }

            result.Rows.Add(sumRow);
        }

        /// <summary>
        /// Turns a raw field value into a cell value through checks tried in order, the first match
        /// returning. Null becomes DBNull, flow-direction codes become translated words, ratings
        /// and rate values become integer text, and distances are rounded. Dates and times become
        /// text or a year, and selected decimals become integers or fixed text. Remaining ints and
        /// decimals pass unchanged, and anything else becomes its ToString.
        /// </summary>
        private object? FormatExportedText(object? value, string boundColumn, Type type = null)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            // Values are compared as text, and anything other than 1 or 2 shows as Unknown.
            if (boundColumn == "OBJ_FlowDir")
            {
                switch (value.ToString())
                {
                    case "1":
                        return Translation.Txt(CLASS_NAME, "FlowDirDownstream", "Downstream");
                    case "2":
                        return Translation.Txt(CLASS_NAME, "FlowDirUpstream", "Upstream");
                    default:
                        return Translation.Txt(CLASS_NAME, "FlowDirUnknown", "Unknown");
                }
            }

            int precision;
            TemplateColumn column;
            if (boundColumn.Equals("OBJ_Rating"))
            {
                // For a decimal or double rating, Convert.ToInt32 rounds to the nearest whole
                // number, halves to even, so 2.5 becomes "2".
                var rating = Convert.ToInt32(value);
                return rating.ToString();
            }

            if (boundColumn.Equals("OBS_Distance") || boundColumn.Equals("OBS_DistanceToGo"))
            {
                // The digits come from the template precision of the observation column; 0 or no
                // column means 2, so 12.3456 becomes "12.35". The cast needs a boxed decimal.
                // Without a type nothing is rounded, and the value falls through to the later
                // checks.
                if (type != null)
                {
                    column = GetColumnDefinition(boundColumn, type == typeof(SECTION) ? typeof(SECOBS) : typeof(NODOBS));
                    precision = column?.GetPrecision() ?? 0;

                    return decimal.Round((decimal)value, precision > 0 ? precision : 2).ToString();
                }
            }

            if (boundColumn.Equals("OBS_RateValue"))
            {
                var rateValue = Convert.ToInt32(value);
                return rateValue.ToString();
            }

            if (value is DateTime)
            {
                // Construction dates export as the year alone, an int.
                if (boundColumn.ToUpperInvariant() == "OBJ_CONSTRUCTIONDATE")
                {
                    return ((DateTime)value).Year;
                }

                column = GetColumnDefinition(boundColumn, type);
                // A name containing Time, or a Time template type, uses the column's first display
                // format, otherwise HH:mm. Time is tested before Date, so a name containing both
                // is formatted as a time.
                if (boundColumn.Contains("Time") || column?.DataType == TemplateColumnDataType.Time)
                {
                    return ((DateTime)value).ToString(column?.DisplayFormat?.Items.Count > 0 ? column.DisplayFormat.Items[0].Format : "HH:mm");
                }

                if (boundColumn.Contains("Date") || column?.DataType == TemplateColumnDataType.Date)
                {
                    // ToShortDateString follows the current culture. A DateTime that passes
                    // neither test falls through to the ToString at the end.
                    return ((DateTime)value).ToShortDateString();
                }
            }

            if (value is decimal)
            {
                switch (boundColumn)
                {
                    case "OBJ_Size1":
                    case "OBS_GradeH":
                    case "OBS_GradeO":
                    case "OBS_GradeS":
                    case "OBS_ScoreS":
                    case "STA_HighestGrade":
                    case "NOE_Size1":
                    case "NOE_Size2":
                    case "OBJ_Size2":
                    case "OBJ_Size3":
                    case "OBJ_Size4":
                        // These size, grade and score fields keep their decimals only when the
                        // template declares a decimal column with non-zero precision; otherwise
                        // they go through ToInteger.
                        var column1 = GetColumnDefinition(boundColumn, type);
                        if (column1 != null && column1.DataType == TemplateColumnDataType.Decimal && column1.GetPrecision() != 0)
                        {
                            return (decimal)value;
                        }

                        return ((decimal)value).ToInteger();
                    case "INS_InspectedLength":
                    case "OBJ_Length":
                        // Lengths become text fixed to two decimals, so 12.5 becomes "12.50" with
                        // the current culture's separator.
                        return ((decimal)value).ToString("0.00");
                    default:
                        return value;
                }
            }

            // Ints stay numeric; every other type, including bools and Guids, is exported as its
            // text.
            return value is int ? value : value.ToString();
        }

        /// <summary>
        /// Finds the column in the template the current project assigns to the given record type,
        /// matching on the bound column name. Returns null when the template has no suitable view
        /// or no such column. Results depend on WCProject.CurrentProject, so they follow whichever
        /// project is current.
        /// </summary>
        private static TemplateColumn? GetColumnDefinition(string boundColumn, Type type)
        {
            var template = TemplateCatalogProvider.GetWCTemplate(WCProject.CurrentProject.GetTemplateId(type, false));
            var isObservation = type == typeof(SECOBS) || type == typeof(NODOBS);

            // Observation tables use the template's observation view (the grid, List), and every
            // other type uses its normal view (Detail).
            var tw = template.Views.FirstOrDefault(view => view.BoundObject.ObjectName == type.Name && view.Kind == (isObservation ? TemplateViewKind.List : TemplateViewKind.Detail));
            if (tw == null)
            {
                return null;
            }

            return tw.Columns.FirstOrDefault(col => col.GetBoundColumn() == boundColumn);
        }

        /// <summary>
        /// Reads the layout DataSet: the views named after the main table, their tables, and each
        /// table's elements marked shown='true'. Each shown element gives a column named from its
        /// column attribute, captioned from its name attribute, and typed by GetColumnType. Tables
        /// excluded by the include flags are skipped, and the names of all shown fields found are
        /// returned.
        /// </summary>
        private List<string> CreateListForVisibleColumns(ExcelConsts.ObjectType type, DataSet dsSet, out DataTable result, bool inclObservationMedia)
        {
            var obsType = string.Empty;
            var statType = string.Empty;
            var obsMediaType = string.Empty;

            switch (type.MainTable)
            {
                case ExcelConsts.MainTables.SECTION:
                    obsType = "SECOBS";
                    statType = "SECSTAT";
                    break;
                case ExcelConsts.MainTables.NODE:
                    obsType = "NODOBS";
                    statType = "NODSTAT";
                    break;
            }

            // Observation media columns are only possible for the Section type; for other types
            // obsMediaType stays empty.
            if (type == ExcelConsts.Section)
            {
                obsMediaType = "SECOBSMM";
            }

            var strColumnList = new List<string>();
            var dt = new DataTable();

            dt.Columns.Add("Caption");
            dt.Columns.Add("Field");
            dt.Columns.Add("Ordinal");
            dt.Columns.Add("DataType", typeof(TemplateColumnDataType));

            // The first cell of each view row is matched against the tables' view_Id link, and
            // below, the first cell of each table row against the elements' table_Id link.
            var viewRows = dsSet.Tables["view"].Select("name='" + type.MainTable + "'");
            foreach (var viewRow in viewRows)
            {
                var viewId = viewRow[0].ToString();
                var tableRows = dsSet.Tables["table"].Select("view_Id='" + viewId + "'");
                foreach (var tableRow in tableRows)
                {
                    var tableId = int.Parse(tableRow[0].ToString());
                    var stableName = tableRow[1].ToString();
                    // && binds tighter than ||, so each table is dropped by its own flag:
                    // observation tables without InclObservation, statistics tables without
                    // InclStatistics, and media tables without inclObservationMedia. PROJECT is
                    // dropped unless project data is on and this is the project export.
                    if (stableName == obsType && !this.InclObservation || stableName == statType && !this.InclStatistics || stableName == obsMediaType && !inclObservationMedia ||
                        stableName == "PROJECT" && (!this.IncludeProjectData || type != ExcelConsts.ProjectData))
                    {
                        continue;
                    }

                    // The JOB table contributes only when job info is on and this is the job
                    // export.
                    if (stableName == "JOB" && (!this.IncludeJobInfo || type != ExcelConsts.JobInfo))
                    {
                        continue;
                    }

                    var fCnt = dsSet.Tables["element"].Select("table_Id='" + tableId + "' And shown='true'");
                    // The second cell of each element row is collected as its field name.
                    strColumnList.AddRange(fCnt.Select(t => t[1].ToString()));

                    foreach (var fElement in fCnt)
                    {
                        var drNew2 = dt.NewRow();
                        drNew2["Caption"] = fElement["name"].ToString();
                        drNew2["Field"] = fElement["column"].ToString();
                        // Elements without an order attribute leave Ordinal empty, which
                        // SetOrdinals skips.
                        if (fElement.Table.Columns.Contains("order"))
                        {
                            drNew2["Ordinal"] = fElement["order"].ToString();
                        }

                        //Column.Datatype will be used to identify how format the element of the column.
                        drNew2["DataType"] = GetColumnType(fElement);

                        dt.Rows.Add(drNew2);
                    }
                }
            }

            // Project and job fields shown in the layout but missing from ColumnsToPrint are
            // placed in front of it. With ColumnsToPrint [A, B] and a new PRJ_Key, the property
            // becomes a new list [PRJ_Key, A, B].
            var newColumns = new List<String>();
            if (IncludeProjectData)
            {
                newColumns.AddRange(strColumnList.Where((col) => col.StartsWith("PRJ") && !ColumnsToPrint.Contains(col)));
            }

            if (IncludeJobInfo)
            {
                newColumns.AddRange(strColumnList.Where((col) => col.StartsWith("JOB") && !ColumnsToPrint.Contains(col)));
            }

            if (newColumns.Any())
            {
                newColumns.AddRange(ColumnsToPrint);
                ColumnsToPrint = newColumns;
            }

            result = new DataTable();
            this.AddColumns(result, dt);
            this.SetOrdinals(result, dt);

            return strColumnList;
        }

        private static TemplateColumnDataType GetColumnType(DataRow dataRow)
        {
            if (dataRow["dataType"] == DBNull.Value)
            {
                //Set to string
                return TemplateColumnDataType.Text;
            }

            // Image, picture and date columns are typed as string, because FormatExportedText
            // returns those values as text, for example ToShortDateString for dates. The template
            // model has no image or picture data type, so those names are caught before parsing.
            var typeName = dataRow["dataType"].ToString();
            if (typeName.Equals("Image", StringComparison.OrdinalIgnoreCase) || typeName.Equals("Picture", StringComparison.OrdinalIgnoreCase))
            {
                return TemplateColumnDataType.Text;
            }

            var dataType = (TemplateColumnDataType)Enum.Parse(typeof(TemplateColumnDataType), typeName, true);
            if (dataType == TemplateColumnDataType.Date)
            {
                dataType = TemplateColumnDataType.Text;
            }

            return dataType;
        }

        /// <summary>
        /// Creates one nullable column per layout element, typed from its template data type. A
        /// field listed twice keeps its first caption and type.
        /// </summary>
        private void AddColumns(DataTable result, DataTable dataSource)
        {
            for (var i = 0; i < dataSource.Rows.Count; i++)
            {
                var drNew = new DataColumn
                {
                    ColumnName = dataSource.Rows[i][1].ToString(),
                    Caption = dataSource.Rows[i][0].ToString(),
                    DataType = ((TemplateColumnDataType)dataSource.Rows[i][3]).ToSystemType(),
                    AllowDBNull = true
                };

                if (!result.Columns.Contains(drNew.ColumnName))
                {
                    result.Columns.Add(drNew);
                }
            }
        }

        /// <summary>
        /// Without ColumnsToPrint, the layout's order values position the columns in element order,
        /// and empty or non-numeric values are skipped. With it, every column is removed, the
        /// printed ones are added back in ColumnsToPrint order, and the rest are appended in their
        /// previous order. Columns A, B, C with ColumnsToPrint [C, A] end as C, A, B.
        /// </summary>
        private void SetOrdinals(DataTable result, DataTable dataSource)
        {
            if (ColumnsToPrint == null)
            {
                for (var i = 0; i < dataSource.Rows.Count; i++)
                {
                    var ordinalValue = Convert.ToString(dataSource.Rows[i][2]);
                    if (string.IsNullOrEmpty(ordinalValue))
                    {
                        continue;
                    }

                    if (!int.TryParse(ordinalValue, out var outValue))
                    {
                        continue;
                    }

                    // SetOrdinal moves the column and shifts the others, so a later element can
                    // move an earlier one again.
                    result.Columns[dataSource.Rows[i][1].ToString()].SetOrdinal(outValue);
                }

                return;
            }

            // removeColumns holds the columns that are not printed and removedColumns the printed
            // ones; both lists are taken before any removal.
            var removeColumns = result.Columns.Cast<DataColumn>().Where(column => !ColumnsToPrint.Contains(column.ColumnName)).ToList();
            var removedColumns = result.Columns.Cast<DataColumn>().Where(column => ColumnsToPrint.Contains(column.ColumnName)).ToList();
            // Removing a column detaches it from the table, which lets the same DataColumn objects
            // be added back below.
            foreach (var removedColumn in removeColumns)
            {
                result.Columns.Remove(removedColumn);
            }

            foreach (var removedColumn in removedColumns)
            {
                result.Columns.Remove(removedColumn);
            }

            // Printed names with no layout column are not created, so they are absent from the
            // result.
            foreach (var columnToPrint in ColumnsToPrint)
            {
                var columnToAdd = removedColumns.FirstOrDefault(c => c.ColumnName == columnToPrint);
                if (columnToAdd != null)
                {
                    if (!result.Columns.Contains(columnToAdd.ColumnName))
                    {
                        result.Columns.Add(columnToAdd);
                    }
                }
            }

            result.Columns.AddRange(removeColumns.ToArray());
        }
        #endregion
    }
}
