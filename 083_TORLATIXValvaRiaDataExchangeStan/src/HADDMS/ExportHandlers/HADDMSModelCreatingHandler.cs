/*
 * Turns a project's nodes, sections and their inspections into attribute tables for a GIS export,
 * hooking into the base GIS export handler through overrides. HandleRequestInternal indexes
 * lateral sections by the node they end at, lets the base pipeline build the file models and rows,
 * then forces every output file to XY format. While rows are built, the base calls the node,
 * section and observation hooks here. Those hooks rewrite the observation lists in place: start
 * and end node codes, added SOUND, CLEAN and gradient observations, BLOS rows and
 * continuous-defect spans. They then fill chainage, coordinate, score, video and comma-joined
 * media reference columns. Column layouts are picked per mapping context, and every column is
 * declared as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;

    /// <summary>
    /// Reads the configuration, model, export model and media and inspection dictionaries kept by
    /// the base class. The lateral index below is built per request, before the base pipeline runs,
    /// because node rows read it while they are built.
    /// </summary>
    public class HADDMSModelCreatingHandler : GisStandardModelCreatingHandler
    {
        /// <summary>
        /// Width of every long text column, and also the cut-off used when comma-joined media names
        /// are written to ATT_DOCS and PHOTO_REFS.
        /// </summary>
        private const int TEXT_FILED_LENGTH = 254;
        /// <summary>
        /// Width given to whole-number columns such as the grade, peak, mean and total scores and
        /// the observation clock positions.
        /// </summary>
        private const int INTEGER_FILED_LENGTH = 15;
        /// <summary>
        /// Width given to decimal columns such as coordinates, chainages, levels and depths.
        /// </summary>
        private const int NUMBER_FILED_LENGTH = 20;
        private const int BOOLEAN_FILED_LENGTH = 1;
        /// <summary>
        /// Ten characters, which is exactly the length of the "dd/MM/yyyy" text that
        /// HandleMappingValue writes for DATE_OF_SU and DATE_MAINT.
        /// </summary>
        private const int DATE_FIELD_LENGTH = 10;

        /// <summary>
        /// Every column declared in this class uses this type, so numbers, dates and flags are all
        /// written as text, which is why the code formats values into strings before storing them
        /// in rows.
        /// </summary>
        private const string DATE_FIELD_TYPE = "TXT";

        /// <summary>
        /// Keyed by the primary key of the node a lateral section ends at (its OBJ_ToNode_REF).
        /// Each value holds all laterals ending at that node, in model order. Laterals with no
        /// downstream node are left out, so a lookup miss means the node has no lateral ending
        /// there.
        /// </summary>
        protected Dictionary<Guid, List<SECTION>> _lateralsByDownstreamNodes;

        /// <summary>
        /// An inclination measurement needs at least this many points before gradient observations
        /// are generated, so a profile with 9 points gives no GRMAX, GRMIN, GRAVE or GRDEF rows.
        /// </summary>
        private readonly int MINIMUM_MEAS_POINTS_AMOUNT = 10;

        /// <summary>
        /// Factor from the template's length unit to metres. It stays 1.0 until
        /// PrepareInclinationData sets it, and it is instance state, so the short-pipe check in
        /// PrepareInclinationObservations uses whichever factor was set last.
        /// </summary>
        private double _templateUnitToMeterFactor = 1.0;

        /// <summary>
        /// Passes the next handler in the chain to the base class; no media export helper is
        /// supplied.
        /// </summary>
        public HADDMSModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Same as the other constructor, but also hands the base class a helper for exporting
        /// media files.
        /// </summary>
        public HADDMSModelCreatingHandler(DataExchangeHandler successor, IGisMediaExportHelper mediaExportHelper) : base(successor, mediaExportHelper)
        {
        }

        /// <summary>
        /// The order of steps matters here. The configuration and model are read and the lateral
        /// index is built first, because the base call runs the node hooks that read the index. The
        /// output format is forced last, after the base call has created the file models.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeGisExportConfig>();
            // The model is fetched as the export model type; the section list read next comes from
            // it.
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // Only sections of type LAT that have a downstream node take part. GroupBy keeps the
            // order in which laterals first appear, so the First() taken in
            // SetNodeStandardSpecificFields is the earliest lateral in model order.
            _lateralsByDownstreamNodes = m_model.Sections
                .Where(x => x.OBJ_Type == OBJType.LAT && x.OBJ_ToNode_REF.HasValue)
                .GroupBy(
                    x => x.OBJ_ToNode_REF.Value,
                    x => x)
                .ToDictionary(
                    x => x.Key,
                    x => x.ToList());


            // The base pipeline builds m_exportModel and its rows, and it calls back into the
            // overrides in this class along the way.
            base.HandleRequestInternal(context);

            //force XY file format to export
            foreach (var fmodel in m_exportModel.FileModel)
            {
                // Overwrites whatever format the base pipeline chose, for every file model,
                // including region, point, pipe and observation files.
                fmodel.ShapeFormat = ShapeExportFormat.XY;
            }
        }

        /// <summary>
        /// Lets the base class convert the mapped value first, then reformats only the TIME,
        /// DATE_OF_SU and DATE_MAINT columns. Any other column, and any value that is not a
        /// DateTime, is returned exactly as the base produced it.
        /// </summary>
        protected override object HandleMappingValue(MappedField mappingField, object value)
        {
            value = base.HandleMappingValue(mappingField, value);

            // A DateTime mapped to TIME becomes a 24-hour "HH:mm" string, for example a quarter
            // past two in the afternoon gives "14:15", which fits the five-character TIME column.
            if (mappingField.MapColumnName == "TIME" && value is DateTime)
            {
                var inspTime = (DateTime) value;
                value = inspTime.ToString("HH:mm", CultureInfo.InvariantCulture);
            }

            // Both date columns get day, month and four-digit year with slashes, always ten
            // characters long, matching DATE_FIELD_LENGTH. The invariant culture keeps the slash
            // separators no matter the machine's settings.
            if (mappingField.MapColumnName == "DATE_OF_SU" || mappingField.MapColumnName == "DATE_MAINT")
            {
                if (value is DateTime)
                {
                    value = ((DateTime)value).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
            }

            return value;
        }

        /// <summary>
        /// Splits the nodes across two kinds of file. A mapping whose file name contains "region"
        /// takes only REG nodes, and every other mapping takes every node that is not REG, so a
        /// node is never written to both kinds of file.
        /// </summary>
        protected override void HandleNodes(PROJECT project, MappingFileModel mapping, GisFileModel fModel)
        {
            if (IsRegionalMapping(mapping))
            {
                HandleNodes(project, mapping, fModel, x => x.OBJ_Type == OBJType.REG);
            }
            else
            {
                HandleNodes(project, mapping, fModel, x => x.OBJ_Type != OBJType.REG);
            }
        }

        /// <summary>
        /// For a CON node at which at least one lateral ends, the earliest lateral's key and number
        /// fill SUPP_CONN and ASSET_CONN, but only where the mapping left those cells blank. A
        /// value that is not a string also counts as blank, because the "as string" cast yields
        /// null. ATT_DOCS is then filled from the node's latest inspection.
        /// </summary>
        protected override void SetNodeStandardSpecificFields(NODE node, GisRowModel row)
        {
            if (node.OBJ_Type == OBJType.CON && _lateralsByDownstreamNodes.TryGetValue(node.OBJ_PK, out var laterals))
            {
                var lat = laterals.First();

                if (string.IsNullOrWhiteSpace(row["SUPP_CONN"] as string))
                    row["SUPP_CONN"] = lat.OBJ_Key;

                if (string.IsNullOrWhiteSpace(row["ASSET_CONN"] as string))
                    row["ASSET_CONN"] = lat.OBJ_Number;
            }

            // Nodes that have no inspection in the base's inspection index get no ATT_DOCS value
            // at all.
            if (!_nodeInspections.TryGetValue(node.OBJ_PK, out var inspections))
                return;

            // Only the inspection chosen by the base's GetLatestInspection feeds ATT_DOCS; media
            // of older inspections of the same node are not listed.
            var inspection = GetLatestInspection(inspections);
            SetAttDocs(row, inspection);
        }

        /// <summary>
        /// Sections take ATT_DOCS from the inspection being exported, not from the latest one, so
        /// each inspection row lists its own media.
        /// </summary>
        protected override void SetSectionStandardSpecificFields(SECTION section, SECINSP inspection, GisRowModel row)
        {
            SetAttDocs(row, inspection);
        }

        /// <summary>
        /// Tests the mapping file's own name, ignoring letter case, so for example "Region_Nodes"
        /// and "SUBREGIONS" both count as regional. AddFieldsDefinition decides the region columns
        /// from the export path instead, so both names must match for a region file's rows and
        /// columns to line up.
        /// </summary>
        private bool IsRegionalMapping(MappingFileModel mapping)
        {
            return new FileInfo(mapping.GetMappingFilePath()).Name.ToLower().Contains("region");
        }

        /// <summary>
        /// Builds the observation list, records which kinds of observation it holds, rescales
        /// distances where the inspection allows it, and then emits rows one index at a time. The
        /// flags are taken from the recorded observations before any are inserted, so added SOUND,
        /// CLEAN or gradient observations never change them.
        /// </summary>
        protected override void HandleSectionInspectionObservations(SECINSP inspection, MappingFileModel mapping,
            GisFileModel fModel)
        {
            var model = GenerateSectionInspectionObservationModel(inspection, mapping);

            var blosAdded = false;
            var hasStructuralObs = false;
            var hasServiceObs = false;
            // The flags are sticky: once any observation sets one, later observations cannot clear
            // it. The catalog helper is looked up again for every observation, but the same
            // catalog key is used each time.
            model.Observations.ForEach(obs =>
                SetFlags(obs, ref blosAdded, ref hasStructuralObs, ref hasServiceObs,
                    CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty)));
            model.IsBlosAdded = blosAdded;
            model.HasStructuralObs = hasStructuralObs;
            model.HasServiceObs = hasServiceObs;

            // Distances are stretched only for inspections that are completed and not old, and
            // only when the section's WKT parses to a line. The type pattern also fails on a null
            // parse result, so sections without a usable line shape keep their recorded chainages
            // and shapes.
            if (!inspection.V_INS_Old && inspection.V_INS_Completed &&
                ShapeWKT.Parse(inspection.SECTION.OBJ_Shape_WKT) is ILineShape shape)
            {
                AdjustObservationDistances(model.Observations, inspection, shape);
            }

            // The bound is re-read on every pass, so observations that HandleWaterLevelObservation
            // inserts after index 1 are reached later in this same loop and get rows of their own.
            for (var i = 0; i < model.Observations.Count; i++)
            {
                HandleSectionInspectionObservation(model, i, fModel);
            }
        }

        /// <summary>
        /// The inspection's live observations in export order. Deleted observations are dropped.
        /// Sort order comes first and distance only breaks ties, so the list is not guaranteed to
        /// rise by distance.
        /// </summary>
        internal virtual HandleSectionInspectionObservationModel GenerateSectionInspectionObservationModel(SECINSP inspection, MappingFileModel mapping)
        {
            // The catalog helper and mapping are stored on the model so the per-observation steps
            // and HandleWaterLevelObservation can use them without looking them up again.
            return new HandleSectionInspectionObservationModel
            {
                Inspection = inspection,
                Observations = inspection.SECOBS
                    .Where(x => !x.OBS_Deleted.HasValue)
                    .OrderBy(x => x.OBS_SortOrder)
                    .ThenBy(x => x.OBS_Distance)
                    .ToList(),
                CatalogHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty),
                Mapping = mapping
            };
        }

        /// <summary>
        /// Builds the row of the observation at index. The list is changed while it is walked:
        /// items inserted at index + 1 are visited later in the same loop, and Count is read again
        /// on every pass. The "last observation" test therefore refers to the list after any
        /// insertions.
        /// </summary>
        internal virtual void HandleSectionInspectionObservation(HandleSectionInspectionObservationModel model, int i, GisFileModel fModel)
        {
            // This is the same list object the caller loops over, so any insertion made here
            // shifts the indexes the caller visits next.
            var observations = model.Observations;
            // Taken before HandleWaterLevelObservation inserts anything; insertions go after index
            // i, so this reference stays the observation at i.
            var obs = observations[i];
            // A null flag value is read as no flags, so that observation cannot count as a
            // dimension observation for BLOS.
            var codeFlags = (CodeTypeFlag)(obs.OBS_CodeTypeFlags ?? 0);

            //skip all lateral related observation for short inspection
            if (IsWLCodeFromOtherSide(model.Inspection, obs))
                return;

            //handle driver's enter node
            if (i == 0)
                obs.OBS_OpCode = HaddmsHelper.GetStartNodeCode(obs);

            //add SOUND and CLEAN
            HandleWaterLevelObservation(model, obs, i, new HaddmsInclinationDataHelper());

            //handle exit node
            if (i == observations.Count - 1)
                obs.OBS_OpCode = HaddmsHelper.GetEndNodeCode(obs);

            // Runs after the start and end codes have been rewritten and after any insertions, so
            // the BLOS check compares this observation with whatever now sits at i + 1, which may
            // be an observation that was just inserted.
            AddBlosOnAbandonedType(obs, model, codeFlags, i);

            // A continuous-defect observation yields a row only when it opens a span, and that row
            // also covers the matching end observation. Other continuous-defect markers produce no
            // row of their own.
            if (IsContinousDefect(obs))
            {
                // The returned row may be null, in which case nothing is added for this
                // observation.
                if (TryCreateContinuousDefectObservation(obs, observations, i, model.Mapping, out var cdBegin))
                    fModel.Rows.Add(cdBegin);
            }
            else
            {
                // The base mapping fills the row first; SetObservationData then overwrites the
                // chainage, code, coordinate, score, video, remarks and photo columns, so those
                // columns always follow the values set here.
                var row = new GisRowModel();
                HandleSectionInspectionObservation(obs, row, model.Mapping);
                SetObservationData(obs, null, row);
                fModel.Rows.Add(row);

                // ConvertToBlosObservation returns null when the pair does not qualify. The
                // next dimension observation then gets another try, because IsBlosAdded is still
                // false.
                if (model.Blos != null && !model.IsBlosAdded)
                {
                    // The BLOS row goes straight after the row of the dimension observation that
                    // produced it, so in the output it follows its starting observation.
                    fModel.Rows.Add(model.Blos);
                    // Once set, the flag also stops AddBlosOnAbandonedType from building further
                    // candidates, so each inspection gets at most one BLOS row.
                    model.IsBlosAdded = true;
                }
            }
        }

        /// <summary>
        /// The water level of the other side of a short (combined) inspection: the WL before the
        /// last observation, in export order.
        /// </summary>
        protected bool IsWLCodeFromOtherSide(SECINSP inspection, SECOBS obs)
        {
            // Only combined inspections ever skip anything, and only observations coded WL.
            if (!inspection.V_INS_Combined || obs.OBS_OpCode != "WL")
                return false;
            // Repeats the filter and order of GenerateSectionInspectionObservationModel on the
            // inspection's stored observations, so observations inserted during export are not
            // counted. The match is by reference. For example, with live observations START, WL,
            // DEF, WL, FH, the second WL is second to last and is skipped; an inspection with
            // fewer than two live observations skips nothing.
            var observations = inspection.SECOBS.Where(x => !x.OBS_Deleted.HasValue).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance).ToList();
            return observations.Count >= 2 && observations[observations.Count - 2] == obs;
        }

        /// <summary>
        /// After the WL that follows the start node (index 1), inserts the gradient observations
        /// (not for short or abandoned inspections) and SOUND and CLEAN where no structural or
        /// service defect was recorded; gives back the inserted observations.
        /// </summary>
        internal virtual List<SECOBS> HandleWaterLevelObservation(HandleSectionInspectionObservationModel model, SECOBS obs, int i, IHaddmsInclinationDataHelper haddmsInclinationDataHelper)
        {
            // Gives back the inserted observations in the order they were added (gradients, then
            // SOUND, then CLEAN). This differs from their final order in the model's list.
            var added = new List<SECOBS>();
            // Only the WL sitting straight after the start node qualifies; a WL at any other
            // index, or any other code at index 1, inserts nothing.
            if (i != 1 || obs.OBS_OpCode != "WL")
                return added;

            var inspection = model.Inspection;
            // Gradient observations need an inspection that is neither combined nor abandoned, and
            // a first INC measurement with at least ten points. With no INC measurement, the
            // null-conditional access gives null, the comparison is false, and no gradients are
            // added.
            if (!model.IsCombined && !model.IsAbandoned && inspection.SECMES.FirstOrDefault(meas => meas.MES_Type == "INC")?.SECMP.Count >= MINIMUM_MEAS_POINTS_AMOUNT)
            {
                // The helper builds the gradient observations; the template's length unit is
                // passed so it can read the profile distances in feet or metres.
                var observationsList = haddmsInclinationDataHelper.PrepareInclinationObservations(inspection, obs, model, GetTemplateLengthUnit(inspection));
                // Inserted straight after the WL, so they follow it in export order and are
                // visited in later passes of the caller's loop.
                model.Observations.InsertRange(i + 1, observationsList);
                added.AddRange(observationsList);
            }

            //add SOUND and CLEAN only if first observation is START
            if (DoAddSoundAndCleanObservations(model))
            {
                // SOUND is added only when no observation in the catalog's structural class was
                // recorded. With no catalog helper the flag stays false, so SOUND is added.
                if (!model.HasStructuralObs)
                {
                    // Placed at the WL's chainage with an empty unit. No value distance is given,
                    // so no Q2 value and no memo are set.
                    var soundObs = NewSECOBS(inspection, "SOUND", null, obs.OBS_Distance, "", false);
                    // The text comes from the catalog; without a catalog helper the observation
                    // text stays null.
                    soundObs.OBS_Observation = model.CatalogHelper?.Catalog.GenerateObservationText(soundObs.OBS_OpCode, soundObs);
                    model.Observations.Insert(i + 1, soundObs);
                    added.Add(soundObs);
                }

                // CLEAN follows the same rule as SOUND, but it depends on service-class
                // observations.
                if (!model.HasServiceObs)
                {
                    var cleanObs = NewSECOBS(inspection, "CLEAN", null, obs.OBS_Distance, "", false);
                    cleanObs.OBS_Observation = model.CatalogHelper?.Catalog.GenerateObservationText(cleanObs.OBS_OpCode, cleanObs);
                    // Inserted at the same index as SOUND, which pushes SOUND back by one. With
                    // both added and gradients present, the list reads WL, CLEAN, SOUND, GRMAX,
                    // and so on.
                    model.Observations.Insert(i + 1, cleanObs);
                    added.Add(cleanObs);
                }
            }

            return added;
        }

        /// <summary>
        /// Checks the first observation's code as it stands at index 1. By then the i == 0 pass has
        /// replaced that code with HaddmsHelper.GetStartNodeCode's result, so that result decides
        /// whether SOUND and CLEAN are added. The method is virtual so a derived handler can change
        /// the rule.
        /// </summary>
        internal virtual bool DoAddSoundAndCleanObservations(HandleSectionInspectionObservationModel model)
        {
            return model.Observations[0].OBS_OpCode == "START";
        }

        /// <summary>
        /// For node inspections the answer is always yes; the method is virtual so a derived
        /// handler can narrow it.
        /// </summary>
        internal virtual bool DoAddSoundAndCleanObservations(NODINSP inspection)
        {
            return true;
        }

        /// <summary>
        /// Builds a BLOS candidate each time a dimension observation is met while no BLOS row has
        /// been written. model.Blos is replaced on every call and may become null, so only the
        /// candidate from the latest dimension observation is written by the caller.
        /// </summary>
        protected void AddBlosOnAbandonedType(SECOBS obs, HandleSectionInspectionObservationModel model, CodeTypeFlag codeFlags, int i)
        {
            if (!model.IsBlosAdded && codeFlags.HasFlag(CodeTypeFlag.IsDimension))
            {
                var blos = new GisRowModel();
                HandleSectionInspectionObservation(obs, blos, model.Mapping);
                // The candidate row is first filled by the base mapping from this observation, and
                // ConvertToBlosObservation then overwrites its chainage and code.
                model.Blos = ConvertToBlosObservation(obs, blos, model.Observations, i);
            }
        }

        /// <summary>
        /// Wraps CreateContinousDefectObservation in the try pattern; false means the observation
        /// does not open a span.
        /// </summary>
        protected bool TryCreateContinuousDefectObservation(SECOBS obs, List<SECOBS> observations, int i, MappingFileModel mapping, out GisRowModel row)
        {
            row = CreateContinousDefectObservation(obs, observations, i, mapping);
            return row != null;
        }

        /// <summary>The template's length unit: feet for imperial templates, otherwise metres.</summary>
        private static LengthUnit GetTemplateLengthUnit(SECINSP inspection)
        {
            // Only the first supported identifier of the inspection's template decides the unit.
            // First() throws an InvalidOperationException if the template lists no identifiers.
            // PrepareInclinationData repeats this same test to pick "ft" or "m".
            return TemplateCatalogProvider
                .GetWCTemplate(inspection.INS_Template_REF ?? Guid.Empty)
                .SupportedIdentifiers
                .Select(identifier => identifier.SystemOfUnits)
                .First() == TemplateSystemOfUnits.Imperial ? LengthUnit.Feet : LengthUnit.Meter;
        }

        /// <summary>
        /// Works like the section version but with no start or end code rewriting, no distance
        /// rescaling, no water-level step and no BLOS. Instead SOUND and CLEAN are inserted
        /// directly into the local list before rows are written.
        /// </summary>
        protected override void HandleNodeInspectionObservations(NODINSP inspection, MappingFileModel mapping, GisFileModel fModel)
        {
            var blosAdded = false;
            var hasStructuralObs = false;
            var hasServiceObs = false;

            // A local copy filtered and ordered the same way as section observations, so
            // insertions here never touch the inspection's own collection.
            var observations = inspection.NODOBS
                .Where(x => !x.OBS_Deleted.HasValue)
                .OrderBy(x => x.OBS_SortOrder)
                .ThenBy(x => x.OBS_Distance)
                .ToList();

            // The flags are taken from the recorded observations only, before SOUND or CLEAN are
            // inserted.
            observations.ForEach(obs =>
                SetFlags(obs, ref blosAdded, ref hasStructuralObs, ref hasServiceObs, 
                    CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty)));

            // The bound is re-read each pass, so inserted SOUND and CLEAN observations also get
            // rows. With START first, index 0 still writes START, and the rows for CLEAN and SOUND
            // follow it.
            for (var i = 0; i < observations.Count; i++)
            {
                var obs = observations[i];

                //add SOUND and CLEAN
                if (i == 0 && DoAddSoundAndCleanObservations(inspection))
                {
                    // When the first observation is START, the added observations go straight
                    // after it and take its chainage. Otherwise they go at the very front at
                    // chainage 0.
                    var firstItemOffset = obs.OBS_OpCode == "START" ? 1 : 0;
                    var distance = obs.OBS_OpCode == "START" ? obs.OBS_Distance : 0;
                    
                    if (!hasStructuralObs)
                    {
                        var soundObs = NewNODOBS(inspection, "SOUND", null, distance, "", false);
                        soundObs.OBS_Observation = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty)
                            ?.Catalog.GenerateObservationText(soundObs.OBS_OpCode, soundObs);
                        // SOUND is inserted first and CLEAN is then inserted at the same index, so
                        // CLEAN comes before SOUND. For example, START, X becomes START, CLEAN,
                        // SOUND, X, and a list holding only X becomes CLEAN, SOUND, X.
                        observations.Insert(firstItemOffset, soundObs);
                    }

                    if (!hasServiceObs)
                    {
                        var cleanObs = NewNODOBS(inspection, "CLEAN", null, distance, "", false);
                        cleanObs.OBS_Observation = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty)
                            ?.Catalog.GenerateObservationText(cleanObs.OBS_OpCode, cleanObs);
                        // Uses the same catalog lookup as SOUND, and the text stays null when the
                        // inspection has no catalog helper.
                        observations.Insert(firstItemOffset, cleanObs);
                    }

                    //observations list has changed
                    if (firstItemOffset == 0)
                        obs = observations[i];
                }

                // When something was inserted at the front, obs has already been switched to the
                // new first item, so the defect test and the row apply to the inserted
                // observation, and the original first item is handled at a later index.
                if (IsContinousDefect(obs))
                {
                    // Only an observation that opens a span yields a row here; other
                    // continuous-defect markers are dropped.
                    var cdBegin = CreateContinousDefectObservation(obs, observations, i, mapping);
                    if (cdBegin != null)
                        fModel.Rows.Add(cdBegin);
                }
                else
                {
                    var row = new GisRowModel();
                    // Goes through this class's override, so score, video, photo and depth columns
                    // are set on top of the base mapping.
                    HandleNodeObservation(mapping, inspection, obs, row);
                    fModel.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Each flag only ever moves from false to true. blosAdded turns on when the recorded data
        /// already holds a BLOS, which stops any further BLOS row from being generated. With a null
        /// catalog helper the structural and service tests are not true, so both flags stay false.
        /// </summary>
        private void SetFlags(IObservation observation, ref bool blosAdded, ref bool hasStructuralObs, ref bool hasServiceObs, CatalogHelper catalogHelper)
        {
            if (!blosAdded && observation.OBS_OpCode == "BLOS")
                blosAdded = true;

            if (!hasStructuralObs && catalogHelper?.Catalog.IsStructuralCodeClass(observation.OBS_Class_REF) == true)
                hasStructuralObs = true;

            if (!hasServiceObs && catalogHelper?.Catalog.IsServiceCodeClass(observation.OBS_Class_REF) == true)
                hasServiceObs = true;
        }

        /// <summary>
        /// Builds four observations at the given observation's chainage: GRMAX, GRMIN and GRAVE in
        /// percent and GRDEF in millimetres. The first two and GRDEF also record where along the
        /// pipe their value occurs. The values use "0.##" with the current culture, so 2.4 stays
        /// "2.4" and 3 becomes "3".
        /// </summary>
        private List<SECOBS> PrepareInclinationObservations(SECINSP inspection, SECOBS secobs, CatalogHelper catalogHelper)
        {
            var observations = new List<SECOBS>();

            // Must run before the short-pipe test at the end, because it sets
            // _templateUnitToMeterFactor, which that test reads.
            var inclinationSummary = PrepareInclinationData(inspection);

            // The place of the maximum goes into Q2 with unit "m" and is repeated in the memo,
            // because withMemo is true and a distance is present.
            var obs = NewSECOBS(inspection, "GRMAX", inclinationSummary.MaxIncDistance, secobs.OBS_Distance, "%", true);
            obs.OBS_O3_Value = inclinationSummary.MaxInclination.ToString("0.##");
            obs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
            observations.Add(obs);

            obs = NewSECOBS(inspection, "GRMIN", inclinationSummary.MinIncDistance, secobs.OBS_Distance, "%", true);
            obs.OBS_O3_Value = inclinationSummary.MinInclination.ToString("0.##");
            obs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
            observations.Add(obs);
            
            // The average has no location, so Q2, its unit and the memo stay empty.
            obs = NewSECOBS(inspection, "GRAVE", null, secobs.OBS_Distance, "%", false);
            obs.OBS_O3_Value = inclinationSummary.Average.ToString("0.##");
            obs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
            observations.Add(obs);

            // GRDEF keeps its value in O1 rather than O3, written with the default number format
            // and no fixed decimals.
            obs = NewSECOBS(inspection, "GRDEF", inclinationSummary.MaxDeviationDistance, secobs.OBS_Distance, "mm", true);
            obs.OBS_O1_Value = inclinationSummary.MaxDeviation.ToString();
            obs.OBS_Observation = catalogHelper?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
            observations.Add(obs);

            // The section length is converted to metres before the comparison. For example, a
            // length of 4 with factor 1.0 is under 5, so the warning is added; a missing length
            // counts as 0 and also gets the warning.
            if ((double) inspection.SECTION.OBJ_Length.GetValueOrDefault() * _templateUnitToMeterFactor < 5)
            {
                // Appended to the generated text of all four observations; where the text was
                // null, the result is just the warning, because concatenating with null yields the
                // other operand.
                observations.ForEach(observation => observation.OBS_Observation += " Warning: Short pipe - inclination data may be unreliable");
            }
            return observations;
        }

        /// <summary>
        /// Adds score, video, photo and depth handling on top of the base node mapping.
        /// Continuous-defect rows rely on DEPTH_TO being cleared here first, and
        /// CreateContinousDefectObservation fills it afterwards.
        /// </summary>
        protected override void HandleNodeObservation(MappingFileModel mapping, NODINSP inspection, NODOBS nodobs, GisRowModel row)
        {
            base.HandleNodeObservation(mapping, inspection, nodobs, row);

            decimal? observationScore = null;
            // Old inspections take the ScoreH value. Other inspections prefer ScoreS and fall back
            // to ScoreO when ScoreS is null.
            if (inspection.V_INS_Old)
            {
                observationScore = nodobs.OBS_ScoreH;
            }
            else
            {
                observationScore = nodobs.OBS_ScoreS.HasValue ? nodobs.OBS_ScoreS : nodobs.OBS_ScoreO;
            }

            //timestamp
            if (!String.IsNullOrWhiteSpace(nodobs.OBS_TimeCtr))
            {
                // Video columns are written only when the observation has a time counter; the
                // reference is looked up once per inspection and cached by GetVideoRef.
                row["VIDEO_REF"] = GetVideoRef(nodobs);
                row["VIDEO_TIME"] = nodobs.OBS_TimeCtr;
            }

            //score
            row["SCORE"] = observationScore.ToStringInvariantCulture("F0");

            //photo references
            row["PHOTO_REFS"] = GetPhotoReferences(nodobs.OBS_PK);

            //not used
            row["DEPTH_TO"] = null;
        }

        /// <summary>
        /// Stretches or shrinks all chainages by one factor so that the furthest observation lands
        /// exactly at the pipe length, then places each observation as a point on the section's
        /// line and stores it as its new WKT shape.
        /// </summary>
        private void AdjustObservationDistances(List<SECOBS> observations, SECINSP inspection,
            ILineShape lineShape)
        {
            // A missing or non-positive pipe length leaves every distance and shape as recorded.
            var pipeLength = inspection.SECTION.OBJ_Length ?? decimal.Zero;
            if (pipeLength <= decimal.Zero)
                return;

            // Max over nullable decimals ignores nulls. When every distance is null, or the list
            // is empty, the result is null, the pipe length is used instead, and the equality test
            // below returns early.
            var maxDistance = observations
                .Max(x => x.OBS_Distance) ?? pipeLength;
            
            // Nothing is rescaled when the furthest observation is at 0 or already sits at the
            // pipe length.
            if (maxDistance == decimal.Zero || pipeLength == maxDistance)
                return;

            // Simplifies to length / maxDistance. For a length of 50 and a furthest observation at
            // 40: (50 - 40) / 50 = 0.2, and 1 / 0.8 = 1.25, so 40 becomes 50 and 20 becomes 25. If
            // the furthest observation lies beyond the length, say at 60, the factor is 50 / 60
            // and the distances shrink.
            var coefficient = decimal.One / (decimal.One - ((pipeLength - maxDistance) / pipeLength));
            // Every direction other than Upstream measures from the far end of the line, so the
            // point is placed at length minus chainage.
            var fromEnd = inspection.INS_InspectionDir != (int)InVAR.INS_InspectionDir.Upstream;

            foreach (var observation in observations)
            {
                // A null distance stays null; the lines below then place that observation at
                // position 0 along the line in either direction, since both branches fall back to
                // 0.
                observation.OBS_Distance *= coefficient;

                var distance = fromEnd ? ((pipeLength - observation.OBS_Distance) ?? 0) : (observation.OBS_Distance ?? 0);
                var points = new List<Point3D>
                {
                    lineShape.GetPointOnShape((double)distance, true)
                };

                // Overwrites any shape the observation already had, so SetObservationData later
                // reads coordinates from the rescaled position.
                observation.OBS_Shape_WKT = ShapeWKT.ToWKTString(points, WKTType.POINT, MeasurementType.Unknown);
            }
        }

        /// <summary>
        /// Looks at the next observation in the current list, which may be one inserted during
        /// export. It qualifies only if it exists, carries the dimension flag and sits at a
        /// different chainage. For example, dimensions at 12.3 and 18.5 give a BLOS row from 12.3
        /// to 18.5; two at 12.3 give null. Incrementing i changes only the local copy.
        /// </summary>
        internal virtual GisRowModel ConvertToBlosObservation(SECOBS secobs, GisRowModel blos, List<SECOBS> observations, int i)
        {
            i++;

            if (observations.Count <= i)
                return null;

            var obs = observations[i];
            var codeFlags = (CodeTypeFlag) (obs.OBS_CodeTypeFlags ?? 0);

            if (!codeFlags.HasFlag(CodeTypeFlag.IsDimension))
                return null;

            if (secobs.OBS_Distance == obs.OBS_Distance)
                return null;

            // Fills the start from this observation and the end from the next one, then relabels
            // the row; the row's other mapped columns still come from the starting observation.
            SetObservationData(secobs, obs, blos);
            blos["OBS_CODE"] = "BLOS";
            return blos;
        }

        /// <summary>
        /// Any observation with a first continuous-defect code is treated as part of a span,
        /// whether it opens, ends or continues it.
        /// </summary>
        private bool IsContinousDefect(SECOBS observation)
        {
            return observation.OBS_CD_Code1 != null;
        }

        private bool IsContinousDefect(NODOBS observation)
        {
            return observation.OBS_CD_Code1 != null;
        }

        /// <summary>
        /// Only the opening marker, Code2 equal to "1", yields a row. The end is looked up forward,
        /// and if none is found the row is still written with the end columns left empty.
        /// </summary>
        private GisRowModel CreateContinousDefectObservation(SECOBS secobs, List<SECOBS> observations, int i,
            MappingFileModel mapping)
        {
            if (secobs.OBS_CD_Code2 != "1")
                return null;

            var endObs = GetCDEndObservation(secobs, observations, i);

            var row = new GisRowModel();
            HandleSectionInspectionObservation(secobs, row, mapping);
            // Passing the end observation fills END_CH, the end coordinates and the end's photos;
            // END_CH is cleared again if it equals START_CH.
            SetObservationData(secobs, endObs, row);
            return row;
        }

        /// <summary>
        /// Node spans report depth instead of chainage. The base mapping and HandleNodeObservation
        /// fill the row, and DEPTH_TO is set only when an end observation is found, because
        /// HandleNodeObservation clears it first.
        /// </summary>
        protected GisRowModel CreateContinousDefectObservation(NODOBS obs, List<NODOBS> observations, int i,
            MappingFileModel mapping)
        {
            if (obs.OBS_CD_Code2 != "1")
                return null;

            // Searches only the observations after index i in this list, including any inserted
            // SOUND or CLEAN, which have no continuous-defect code and so never match.
            var endObs = GetCDEndObservation(obs, observations, i);

            var row = new GisRowModel();
            HandleNodeObservation(mapping, obs.NODINSP, obs, row);
            if (endObs != null)
                row["DEPTH_TO"] = endObs.OBS_Depth.ToStringInvariantCulture("0.##");

            return row;
        }

        /// <summary>
        /// Drops the first character of the opening code and returns the first later observation
        /// whose code ends with the rest. For example, an opening code of "S01" looks for codes
        /// ending in "01", such as "F01". Observations before i + 1, including the opening one
        /// itself, are never matched.
        /// </summary>
        private SECOBS GetCDEndObservation(SECOBS cdObs, List<SECOBS> observations, int i)
        {
            i++;
            var cdEndCode = cdObs.OBS_CD_Code1.Substring(1);
            for (; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.OBS_CD_Code1 != null && observation.OBS_CD_Code1.EndsWith(cdEndCode))
                    return observation;
            }

            return null;
        }

        /// <summary>
        /// Same forward search as the section version, over node observations.
        /// </summary>
        private NODOBS GetCDEndObservation(NODOBS cdObs, List<NODOBS> observations, int i)
        {
            i++;
            var cdEndCode = cdObs.OBS_CD_Code1.Substring(1);
            for (; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.OBS_CD_Code1 != null && observation.OBS_CD_Code1.EndsWith(cdEndCode))
                    return observation;
            }

            return null;
        }

        /// <summary>
        /// Every geometry and depth column is first reset to null and then filled, so no value left
        /// by the base mapping survives unless this method writes it again. A null endObs leaves
        /// the end columns empty, as for ordinary single-point rows.
        /// </summary>
        protected virtual void SetObservationData(SECOBS secobs, SECOBS endObs, GisRowModel obs)
        {
            // Chainage keeps at most two decimals with invariant formatting, so 12.3 stays "12.3"
            // and 7 becomes "7".
            obs["START_CH"] = secobs.OBS_Distance.ToStringInvariantCulture("0.##");
            obs["OBS_CODE"] = secobs.OBS_OpCode;
            obs["START_EAST"] = null;
            obs["START_NOR"] = null;
            obs["DEPTH_FROM"] = null;
            obs["END_CH"] = null;
            obs["END_EAST"] = null;
            obs["END_NOR"] = null;
            obs["DEPTH_TO"] = null;
            // ScoreS is preferred, with ScoreO used when ScoreS is null; the score is written with
            // no decimals.
            obs["SCORE"] = secobs.OBS_ScoreS.HasValue ? secobs.OBS_ScoreS.ToStringInvariantCulture("F0") : secobs.OBS_ScoreO.ToStringInvariantCulture("F0");

            // Coordinates come from the observation's WKT point, which AdjustObservationDistances
            // may have replaced. Both easting and northing are written only when the first
            // coordinate has a value, and they keep at most three decimals.
            var eastNorth = ShapeWKTHelper.FromWKTPoint(secobs.OBS_Shape_WKT);
            if (eastNorth[0].HasValue)
            {
                obs["START_EAST"] = eastNorth[0].ToStringInvariantCulture("0.###");
                obs["START_NOR"] = eastNorth[1].ToStringInvariantCulture("0.###");
            }

            if (endObs != null)
            {
                // END_CH is set before the duplicate test at the end, so a span that starts and
                // ends at the same chainage ends up with only START_CH.
                obs["END_CH"] = endObs.OBS_Distance.ToStringInvariantCulture("0.##");
                var endEastNorth = ShapeWKTHelper.FromWKTPoint(endObs.OBS_Shape_WKT);
                if (endEastNorth[0].HasValue)
                {
                    obs["END_EAST"] = endEastNorth[0].ToStringInvariantCulture("0.###");
                    obs["END_NOR"] = endEastNorth[1].ToStringInvariantCulture("0.###");
                }
            }

            //timestamp
            if (!String.IsNullOrWhiteSpace(secobs.OBS_TimeCtr))
            {
                // Video reference and time are set only with a time counter; otherwise the values
                // the base mapping placed in those columns are kept.
                obs["VIDEO_REF"] = GetVideoRef(secobs);
                obs["VIDEO_TIME"] = secobs.OBS_TimeCtr;
            }

            //memo
            obs["REMARKS"] = secobs.OBS_Observation;

            //photo references
            obs["PHOTO_REFS"] = GetPhotoReferences(secobs.OBS_PK, endObs?.OBS_PK);

            //drop redundant end chainage if it equals the start chainage
            if (obs["START_CH"].Equals(obs["END_CH"]))
            {
                obs["END_CH"] = null;
            }
        }

        /// <summary>
        /// Caches the inspection's video reference on the inspection entity. The first call takes
        /// the first observation marked as a clip and that clip's first CLI media file name. An
        /// empty string is stored when either is missing, so later calls return it without
        /// searching again. Every observation of the inspection shares the same value.
        /// </summary>
        protected static string GetVideoRef(SECOBS secobs)
        {
            if (secobs.SECINSP.INS_VideoRef == null)
            {
                var videoClip = secobs.SECINSP.SECOBS.FirstOrDefault(x => x.V_OBS_Clip);
                if (videoClip == null)
                    secobs.SECINSP.INS_VideoRef = String.Empty;
                else
                    secobs.SECINSP.INS_VideoRef = videoClip.SECOBSMM
                        .Where(x => x.OMM_Type == "CLI")
                        .Select(x => x.OMM_FileName)
                        .FirstOrDefault() ?? String.Empty;
            }
            return secobs.SECINSP.INS_VideoRef;
        }

        /// <summary>
        /// Node counterpart of the section lookup; it caches the reference on the node inspection
        /// in the same way.
        /// </summary>
        private static string GetVideoRef(NODOBS obs)
        {
            if (obs.NODINSP.INS_VideoRef == null)
            {
                var videoClip = obs.NODINSP.NODOBS.FirstOrDefault(x => x.V_OBS_Clip);
                if (videoClip == null)
                    obs.NODINSP.INS_VideoRef = String.Empty;
                else
                    obs.NODINSP.INS_VideoRef = videoClip.NODOBSMM
                        .Where(x => x.OMM_Type == "CLI")
                        .Select(x => x.OMM_FileName)
                        .FirstOrDefault() ?? String.Empty;
            }
            return obs.NODINSP.INS_VideoRef;
        }

        #region Private methods - GIS fields

        /// <summary>
        /// Picks the column set from the mapping context: observation columns, pipe columns for
        /// sections, and region or point columns for nodes. Any other context adds no columns.
        /// </summary>
        protected override void AddFieldsDefinition(GisFileModel fileModel, MappingFileModel mapping)
        {
            switch (mapping.FileMappingContext)
            {
                case GISMappingContext.Observation:
                    AddObservationFields(fileModel);
                    break;
                case GISMappingContext.Section:
                    AddContinousFields(fileModel);
                    break;
                case GISMappingContext.Node:
                    var name = fileModel.ExportFullPath.ToLower();
                    // Decided from the export path, ignoring letter case; for example, a path
                    // ending in "Region.SHP" gets region columns while "regions.shp" gets point
                    // columns. IsRegionalMapping decides which nodes go into the file from the
                    // mapping file name instead.
                    if (name.EndsWith("region.dbf") || name.EndsWith("region.shp"))
                        AddRegionFields(fileModel);
                    else
                        AddPointFields(fileModel);
                    break;
            }
        }

        /// <summary>
        /// Lists asset media, then inspection media, then media of the inspection's observations,
        /// joined with commas. A separator is added only between parts that are not empty, and the
        /// whole list is cut to the column width by the static overload.
        /// </summary>
        private void SetAttDocs(GisRowModel row, SECINSP inspection)
        {
            var sb = new StringBuilder();

            //all asset media
            sb.Append(GetAssetMediaReferences(inspection.SECTION.OBJ_PK));

            //all inspection media
            var inspectionMedia = GetInspectionMediaReferences(inspection.INS_PK);
            // A null result from the inspection lookup adds nothing; a null from the asset lookup
            // also adds nothing, because appending null to a StringBuilder leaves it unchanged.
            if (inspectionMedia != null)
            {
                if(sb.Length > 0) sb.Append(",");
                sb.Append(inspectionMedia);
            }

            //all observations media
            var observationsMedia = GetObservationMediaReferences(inspection.Observations);
            if (sb.Length > 0 && observationsMedia.Length > 0)
                sb.Append(",");

            sb.Append(observationsMedia);
            SetAttDocs(row, sb);
        }

        /// <summary>
        /// Node counterpart: it uses the node's asset media, its inspection media and its
        /// observations' media in the same order.
        /// </summary>
        private void SetAttDocs(GisRowModel row, NODINSP inspection)
        {
            var sb = new StringBuilder();

            //all asset media
            sb.Append(GetAssetMediaReferences(inspection.NODE.OBJ_PK));

            //all inspection media
            var inspectionMedia = GetInspectionMediaReferences(inspection.INS_PK);
            if (inspectionMedia != null)
            {
                if (sb.Length > 0) sb.Append(",");
                sb.Append(inspectionMedia);
            }

            //all observations media
            var observationsMedia = GetObservationMediaReferences(inspection.Observations);
            if (sb.Length > 0 && observationsMedia.Length > 0)
                sb.Append(",");

            sb.Append(observationsMedia);
            SetAttDocs(row, sb);
        }

        /// <summary>
        /// Leaves ATT_DOCS untouched when there is nothing to list. A list of up to 254 characters
        /// is written whole. A longer one is cut to 254 characters and then back to its last comma,
        /// so no file name is split; for example, a 300-character list whose last comma within the
        /// first 254 characters is at 240 keeps its first 240 characters. With no comma there, the
        /// 254-character cut is kept as it is.
        /// </summary>
        internal static void SetAttDocs(GisRowModel row, StringBuilder sb)
        {
            if (sb.Length == 0)
                return;

            if (sb.Length <= TEXT_FILED_LENGTH)
            {
                row["ATT_DOCS"] = sb.ToString();
                return;
            }

            var reducedString = sb.ToString(0, TEXT_FILED_LENGTH);
            var lastIndexOf = reducedString.LastIndexOf(',');
            if (lastIndexOf > 0)
                reducedString = reducedString.Substring(0, lastIndexOf);

            row["ATT_DOCS"] = reducedString;
        }

        /// <summary>
        /// Joins the file names of the observation's media and then of the end observation's media.
        /// For example, start media a.jpg and b.jpg with end media c.jpg give "a.jpg,b.jpg,c.jpg",
        /// and end media alone gives "c.jpg". Null means neither observation has an entry.
        /// </summary>
        private string GetPhotoReferences(Guid obsId, Guid? endObsId = null)
        {
            string result = null;

            //all obs media
            if (_observationsMedia.TryGetValue(obsId, out var observationsFiles))
            {
                result = String.Join(",", observationsFiles.Select(GetExportFileNames));
            }

            //all endObs media
            if (endObsId.HasValue && _observationsMedia.TryGetValue(endObsId.Value, out var endObservationsFiles))
            {
                result = (result != null ? result + "," : String.Empty) +
                         String.Join(",", endObservationsFiles.Select(GetExportFileNames));
            }

            // Every name has already been marked as used by GetExportFileNames before trimming, so
            // the trim only affects the text written to the column.
            return TrimPhotoReferenceSize(result);
        }

        /// <summary>
        /// Null means the inspection has no entry in the media index, which lets the caller skip
        /// the separator.
        /// </summary>
        private string GetInspectionMediaReferences(Guid inspectionId)
        {
            string result = null;
            if (_inspectionMedia.TryGetValue(inspectionId, out var inspectionFiles))
            {
                result = String.Join(",", inspectionFiles.Select(GetExportFileNames));
            }
            return result;
        }

        /// <summary>
        /// Observations with no media are skipped, so no empty parts appear between commas. An
        /// empty result means none of them has media.
        /// </summary>
        protected string GetObservationMediaReferences(IEnumerable<IObservation> observations)
        {
            var refs = new List<String>();
            foreach (var observation in observations)
            {
                var obsRefs = GetPhotoReferences(observation.OBS_PK);
                if (obsRefs != null) refs.Add(obsRefs);
            }
            return String.Join(",", refs);
        }

        /// <summary>
        /// Null when the asset has no entry in the media index; appending that null adds nothing.
        /// </summary>
        private string GetAssetMediaReferences(Guid assetId)
        {
            string result = null;
            if (_assetMedia.TryGetValue(assetId, out var assetFiles))
            {
                result = String.Join(",", assetFiles.Select(GetExportFileNames));
            }
            return result;
        }

        /// <summary>
        /// Returns the export file name stored as the key and marks its media file as used during
        /// export as a side effect, so every name listed in any column is flagged.
        /// </summary>
        private string GetExportFileNames(KeyValuePair<string, MediaFileModel> keyValue)
        {
            keyValue.Value.UsedDuringExport = true;
            return keyValue.Key;
        }

        /// <summary>
        /// Lists longer than 254 characters are cut back to the last comma found at or before index
        /// 254, giving at most 254 characters. If no comma is found there, the method returns null,
        /// so the whole list is dropped rather than cut mid-name.
        /// </summary>
        private static string TrimPhotoReferenceSize(string refs)
        {
            if (refs != null && refs.Length > TEXT_FILED_LENGTH)
            {
                var lastIndexOf = refs.LastIndexOf(',', TEXT_FILED_LENGTH);
                if (lastIndexOf > 0)
                    return refs.Substring(0, lastIndexOf);
                else
                    return null;
            }
            return refs;
        }

        protected override string PrepareExportPath(string fileName)
        {
            // There is no need to zip the output
            return fileName;
        }

        /// <summary>
        /// Converts the first INC measurement's points into a summary of inclination figures. It
        /// also sets _templateUnitToMeterFactor as a side effect. The inspection must have an INC
        /// measurement: with none, FirstOrDefault gives null and reading its SECMP throws.
        /// </summary>
        private InclinationSummary PrepareInclinationData(SECINSP inspection)
        {
            var catalogUnits = TemplateCatalogProvider
                .GetWCTemplate(inspection.INS_Template_REF ?? Guid.Empty)
                .SupportedIdentifiers
                .Select(identifier => identifier.SystemOfUnits)
                .First() == TemplateSystemOfUnits.Imperial ? "ft" : "m";

            // The factor is kept on the instance so PrepareInclinationObservations can convert the
            // section length with it afterwards.
            _templateUnitToMeterFactor = InclinationSummary.GetUnitConversionFactor(catalogUnits);

            // Each point keeps its raw distance and a distance converted to metres. The Y value
            // serves as the raw value, the source value and the inclination. Null X or Y values
            // count as 0, and Index follows the order of the SECMP collection.
            var incPoints = inspection.SECMES.Where(meas => meas.MES_Type == "INC")
                .FirstOrDefault()
                .SECMP
                .Select(
                    (mp, idx) => new MeasurementPoint(mp.MP_PK)
                    {
                        DistanceRAW = (double) mp.MP_X_Value.GetValueOrDefault(),
                        Distance = (double) mp.MP_X_Value.GetValueOrDefault() * _templateUnitToMeterFactor,
                        MeasurementRAW = (double) mp.MP_Y_Value.GetValueOrDefault(),
                        MeasurementSrc = (double) mp.MP_Y_Value.GetValueOrDefault(),
                        Index = idx,
                        SortOrder = mp.MP_SortOrder.GetValueOrDefault(),
                        Inclination = (double) mp.MP_Y_Value.GetValueOrDefault(),
                        PointState = (MeasurementPointState) mp.MP_State.GetValueOrDefault()
                    })
                .ToList();

            // The direction flag is true only for Downstream inspections. A missing section length
            // is passed as 0.
            var inclinationSummary = new InclinationSummary(incPoints,
                inspection.INS_InspectionDir == (int) InVAR.INS_InspectionDir.Downstream, (double) (inspection.SECTION.OBJ_Length ?? 0m),
                catalogUnits);

            //get pipe altitudes
            if (inspection.SECTION.OBJ_FromNodeInvert != null && inspection.SECTION.OBJ_ToNodeInvert != null)
            {
                // Node inverts are used when both are known, and both node depths only when an
                // invert is missing. With neither pair complete, the summary gets no altitude
                // data.
                inclinationSummary.UsePipeAltitude(
                    (double) inspection.SECTION.OBJ_FromNodeInvert,
                    (double) inspection.SECTION.OBJ_ToNodeInvert);
            }
            else if (inspection.SECTION.OBJ_FromNodeDepth != null && inspection.SECTION.OBJ_ToNodeDepth != null)
            {
                inclinationSummary.FromNodeDepth = (double) inspection.SECTION.OBJ_FromNodeDepth;
                inclinationSummary.ToNodeDepth = (double) inspection.SECTION.OBJ_ToNodeDepth;
            }

            // Must run after the altitudes or depths are set, so that they feed the generated
            // figures.
            inclinationSummary.Generate();

            return inclinationSummary;
        }

        /// <summary>
        /// Creates an observation with a new key, linked to the inspection through both its foreign
        /// key and its navigation property. A value distance goes into Q2 with at most two decimals
        /// and unit "m", whatever the template's unit; with withMemo, the memo repeats it, for
        /// example 3.4 gives "3.4m". The text is not set here, so callers generate it afterwards.
        /// </summary>
        internal static SECOBS NewSECOBS(SECINSP inspection, string opCode, double? valueDistance,
            decimal? obsDistance, string unit, bool withMemo)
        {
            return new SECOBS {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = inspection.INS_PK,
                SECINSP = inspection,
                OBS_Distance = obsDistance,
                OBS_OpCode = opCode,
                OBS_U1_Value = unit,
                OBS_Q2_Value = valueDistance.HasValue ? valueDistance.Value.ToString("0.##") : null,
                OBS_U2_Value = valueDistance.HasValue ? "m" : null,
                OBS_Memo = withMemo && valueDistance.HasValue ? valueDistance.Value.ToString("0.##") + "m" : null
            };
        }

        /// <summary>
        /// Node counterpart of NewSECOBS; it sets the same fields on a node observation linked to
        /// the node inspection.
        /// </summary>
        private NODOBS NewNODOBS(NODINSP inspection, string opCode, double? valueDistance,
            decimal? obsDistance, string unit, bool withMemo)
        {
            return new NODOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = inspection.INS_PK,
                NODINSP = inspection,
                OBS_Distance = obsDistance,
                OBS_OpCode = opCode,
                OBS_U1_Value = unit,
                OBS_Q2_Value = valueDistance.HasValue ? valueDistance.Value.ToString("0.##") : null,
                OBS_U2_Value = valueDistance.HasValue ? "m" : null,
                OBS_Memo = withMemo && valueDistance.HasValue ? valueDistance.Value.ToString("0.##") + "m" : null
            };
        }
            #endregion

        /// <summary>
        /// Column set for node point files. Every column is text; the widths come from the
        /// constants above or from literal values such as 1 for single-character flags and 5 for
        /// short codes.
        /// </summary>
        private void AddPointFields(GisFileModel fileModel)
        {
            // Columns are appended to whatever the file model already holds, so calling this twice
            // for one file would list each column twice.
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel
                {
                    // The first column holds the asset reference, using the decimal-column width
                    // of 20 characters.
                    MapColumnName = "ASSET_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_CONN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 64
                },
                new GisColumnModel
                {
                    MapColumnName = "ASSET_CONN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "EASTING",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "NORTHING",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "ITEM_TY_CO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "SYSTEM_TYP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_TY_CO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "STRATEGIC",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_LEVE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "INVERT_LEV",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DEPTH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_SHAP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "OTHER_SHAP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_DUTY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_WIDT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_LENG",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OWNER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTR_YR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DATE_OF_SU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTREAM",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIGIN_DAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "OTHER_SOU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LADDER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "STEPIRONS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SIDEENTRY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "MH_CONTUC",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "NO_OF_LAND",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "MANFACTER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "GRATING",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "WIDTH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LENGTH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "CHAM_WIDT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "CHAM_LENGT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SIGN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "FLAP_VALVE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIFICE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SLUICE_GAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "WEIR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SCREENS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "PENSTOCK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "FLUME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "HEADWALL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "HYDRO_FLOW",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "BAFFLE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "HANG_WALL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "HANDSTOP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTRAINT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "REMARKS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STATUS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DISTRICT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "FLOW_CTRL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_ST",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_TOWN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "MATERIAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "METHOD",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "INSPECTOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PHOTO_STOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "PHOTO_VOL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PRECLEANED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "PURPOSE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "CHAM_SHAP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 2
                },
                new GisColumnModel
                {
                    MapColumnName = "STANDARD",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "TEMPERATUR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_TIME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_STOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_VOL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PRECIPITAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "ATT_DOCS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "GUARDRAIL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SAFETY_CHA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SAFETY_BAR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SUMP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "TRAPPED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "VORTEX",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "VENT_PIPE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "BENCHING",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "CHANNEL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "COVER_HING",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "REM_BARS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "THROTTLE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "LINED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_MA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_TY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "DATE_MAINT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "TIME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIG_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                }
            });
        }

        /// <summary>
        /// Column set for node files whose export path ends in region.dbf or region.shp. It is
        /// shorter than the point set, with no coordinate, cover or fitting columns, and adds
        /// CAPACITY, RAISED_BA and INUND_PLAN.
        /// </summary>
        private void AddRegionFields(GisFileModel fileModel)
        {
            // Appended to the file model's existing columns, in the same way as the point set.
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel
                {
                    // Opens with the same asset reference column as the point set, at the same
                    // width.
                    MapColumnName = "ASSET_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "ITEM_TY_CO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SYSTEM_TYP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "OWNER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTR_YR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "DATE_OF_SU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTREAM",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50

                },
                new GisColumnModel
                {
                    MapColumnName = "ORIGIN_DAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "OTHER_SOU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LINED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_MA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_TY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTRAINT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "REMARKS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "ATT_DOCS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "CAPACITY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "RAISED_BA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "INUND_PLAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIG_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                }
            });
        }


        /// <summary>
        /// Column set for section (pipe) files: pipe and end-node references, inverts, depths,
        /// dimensions, lining, scores and inspection details. Every column is text, like the other
        /// sets.
        /// </summary>
        private void AddContinousFields(GisFileModel fileModel)
        {
            // Appended to the file model's existing columns, in the same way as the node sets.
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel {
                    // The pipe reference uses the decimal-column width of 20 characters.
                    MapColumnName = "PIPE_REFER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH,
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_REFUP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_REFDN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "UPSTR_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTR_RE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SUPP_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "ITEM_TY_CO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SYSTEM_TYP",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_TY_CO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "STRATEGIC",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "CERT_CONN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 2
                },
                new GisColumnModel
                {
                    MapColumnName = "FLOW_DIR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 2
                },
                new GisColumnModel
                {
                    MapColumnName = "UPSTR_INVE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTR_IN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OWNER",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTR_YR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DATE_OF_SU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTREAM",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIGIN_DAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OTHER_SOU",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "HEIGHT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "WIDTH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "MATERIAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "SURFACE_MA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "SHAPE_1",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LENGTH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PIPE_U_LEN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LINED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_MA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "LINING_TY",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "UPSTR_DEPT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "UPSTR_BACK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTR_DE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DOWNSTR_BA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "CONSTRAINT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "REMARKS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SERV_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_GRADE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_PEAK",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_MEAN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "STRU_TOTAL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DISTRICT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "FLOW_CTRL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 2
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_ST",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "LOC_TOWN",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "METHOD",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "INSPECTOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PHOTO_STOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 2
                },
                new GisColumnModel
                {
                    MapColumnName = "PHOTO_VOL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PRECLEANED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "PURPOSE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "STANDARD",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "TEMPERATUR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_TIME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_STOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 3
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_VOL",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PRECIPITAT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "ATT_DOCS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DATE_MAINT",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = DATE_FIELD_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PIPE_DIA",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "POROUS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "PERFORATED",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 1
                },
                new GisColumnModel
                {
                    MapColumnName = "SMIS_ID",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "TIME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 5
                },
                new GisColumnModel
                {
                    MapColumnName = "ORIG_SCH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                }
            });
        }

        /// <summary>
        /// Column set for observation files. It holds the columns written by SetObservationData and
        /// HandleNodeObservation: chainages, coordinates, depths, code, score, video and photo
        /// references. Every column is text, so formatted numbers are stored as they were written.
        /// </summary>
        private void AddObservationFields(GisFileModel fileModel)
        {
            // Appended to the file model's existing columns, in the same way as the other sets.
            fileModel.Columns.AddRange(new GisColumnModel[]
            {
                new GisColumnModel
                {
                    // The supplier reference opens the observation row with a width of 50
                    // characters.
                    MapColumnName = "SUPP_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "ASSET_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 50
                },
                new GisColumnModel
                {
                    MapColumnName = "OBS_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "START_EAST",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "START_NOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "START_CH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "END_EAST",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "END_NOR",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "END_CH",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DEPTH_FROM",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "DEPTH_TO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OBS_CODE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 30
                },
                new GisColumnModel
                {
                    MapColumnName = "CLOCK_FROM",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "CLOCK_TO",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OBS_VALUE1",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OBS_VALUE2",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "OBS_PERC",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = NUMBER_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_REF",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "VIDEO_TIME",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = 30
                },
                new GisColumnModel
                {
                    MapColumnName = "REMARKS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "PHOTO_REFS",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = TEXT_FILED_LENGTH
                },
                new GisColumnModel
                {
                    MapColumnName = "SCORE",
                    FieldType = DATE_FIELD_TYPE,
                    FieldLength = INTEGER_FILED_LENGTH
                }
            });
        }
    }
}
