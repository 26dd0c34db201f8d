/*
 * Splits sewer sections whose latest inspection records a significant change of shape, material,
 * size or lining into consecutive new sections, one per stretch between changes, and marks the
 * original section deleted. HandleRequestInternal opens the export database, gets candidate
 * section ids from FindSectionstoSplit and runs SplitSection on each; SplitSection checks the
 * latest inspection and hands it to SplitSectionByInspection. That method walks the observations
 * in distance order and copies each one into the current part. When a change differs from the
 * current part's attributes, it inserts a generated node, closes the part with an END observation
 * and a sub-shape, and opens a new part with START and water-level observations. Open continuous
 * defects are closed at each split and reopened in the next part through a shared dictionary. The
 * water level, video clip and defect numbering live in fields that SplitSection resets before each
 * section it splits.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Scoring;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    /// <summary>
    /// Runs as a link in the DataExchangeHandler chain. Its fields carry per-section state between
    /// the split helpers, so sections are processed one at a time, in the order
    /// HandleRequestInternal gives.
    /// </summary>
    public class HaddmsSplitPipeOnSignificantChangeHandler : DataExchangeHandler
    {
        /// <summary>
        /// Used as the translation scope of every log message written here.
        /// </summary>
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ExportHandlers.HaddmsSplitPipeOnSignificantChangeHandler";
        /// <summary>
        /// Filled with the main sewer node key and the new section key to rename a lateral's
        /// connection node.
        /// </summary>
        private const string LATERAL_DOWNSTREAM_NODE_FORMAT = "CN_{0}_{1}";
        /// <summary>
        /// These hold the same values as the OBS_CodeTypeFlags literals written on the START, END
        /// and water-level observations.
        /// </summary>
        private const int INSPECTION_START_FLAG = 2050;
        private const int INSPECTION_END_FLAG = 2116;
        private const int WATER_LEVEL_FLAG = 2048;
        private const string CODE_WATER_LEVEL = "WL";
        private const string CODE_START = "START";
        private const string CODE_END = "END";
        /// <summary>
        /// Each change kind gets its own node name prefix and its own counter, so names stay unique
        /// per prefix.
        /// </summary>
        private const string NODE_SC_NAME = "Auto_SC_";
        private const string NODE_MC_NAME = "Auto_MC_";
        private const string NODE_DC_NAME = "Auto_DC_";
        private const string NODE_LC_NAME = "Auto_LC_";

        private DataExchangeGisExportConfig _config;
        private WCUSEREntities _dbContext;
        /// <summary>
        /// Holds the last multimedia item of type "CLI" met in CopyObservation; each later part's
        /// START observation receives a copy of it.
        /// </summary>
        private SECOBSMM _inspectionVideo;
        /// <summary>
        /// Last number used in the "Sxx" codes of the current part's continuous defects;
        /// RecreateContinousDefects sets it back to zero for each new part.
        /// </summary>
        private int _currentInspectionLastCDNumber;
        private readonly IExportDatabaseProvider _exportDatabaseProvider;
        private CatalogHelper _catalogHelper;
        /// <summary>
        /// Optional; when it is null, the new parts are not scored.
        /// </summary>
        private IAutoScoringProvider _autoScoringProvider;

        private readonly Guid CLASS_REF = new Guid("4cd2efc5-4743-41a8-ba5d-ab080cf76182");
        private readonly Guid INSPECTION_START_CODE_REF = new Guid("6d065fde-cb12-4048-bbd7-4eb348b535ac");
        private readonly Guid INSPECTION_END_CODE_REF = new Guid("c02de3e9-4533-490c-bd0a-f152d9a5f8b4");
        private readonly Guid WATER_LEVEL_CODE_REF = new Guid("fdf1a35e-e798-4521-81fe-fc516adfaa0a");

        /// <summary>
        /// Water level carried into the water-level observation of each new part; it stays "0"
        /// until a "WL" observation has been copied.
        /// </summary>
        private string _latestWaterLevel = "0";
        /// <summary>
        /// Keyed by the characters after the first one of the source defect code (for example "07"
        /// for "S07"). The value is the opening copy in the current part.
        /// </summary>
        private Dictionary<string, SECOBS> _continousDefectsToClose = new Dictionary<string, SECOBS>();
        /// <summary>
        /// Counts how many keys have been derived from each base key, for GetUniqueSectionKey.
        /// </summary>
        private Dictionary<string, int> _baseSuppRefCount = new Dictionary<string, int>();

        /// <summary>
        /// A value of -1 means the counter has not yet been loaded from the database; the first
        /// name request fills it.
        /// </summary>
        private int _scCounter = -1;
        private int _mcCounter = -1;
        private int _dcCounter = -1;
        private int _lcCounter = -1;

        public HaddmsSplitPipeOnSignificantChangeHandler(DataExchangeHandler successor, IExportDatabaseProvider databaseProvider)
            : base(successor)
        {
            _exportDatabaseProvider = databaseProvider;
        }

        /// <summary>
        /// With this overload, every new part is passed to the scoring provider after the split.
        /// </summary>
        public HaddmsSplitPipeOnSignificantChangeHandler(DataExchangeHandler successor, IExportDatabaseProvider databaseProvider, IAutoScoringProvider scoringProvider)
            : base(successor)
        {
            _exportDatabaseProvider = databaseProvider;
            _autoScoringProvider = scoringProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeGisExportConfig>();
            // The connection and filter come from the export config held in _context, and the GIS
            // config comes from the context argument.
            using (var export = _exportDatabaseProvider.GetExportDatabase(_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter, _config.ConfigInfo))
            {
                _dbContext = export.UserDatabase.Entity;

                // The candidate ids are collected once, before any section is changed.
                var sectionToSplit = FindSectionstoSplit();
                foreach (var item in sectionToSplit)
                {
                    // Pending changes are flushed in batches: once more than 1000 entities are
                    // changed, they are saved and the context is cleared before the next section.
                    if (_dbContext.GetChangedEntities().Count() > 1000)
                    {
                        _dbContext.SaveChanges(false);
                        _dbContext.Clear();
                    }

                    SplitSection(item);
                }
                // Saves whatever remains after the last section.
                _dbContext.SaveChanges(false);
                _dbContext = null;
            }
        }

        private void SplitSection(Guid id)
        {
            // First throws if the id no longer matches a section.
            var section = _dbContext.SECTION.First(x => x.OBJ_PK == id);
            var inspection = GisStandardModelCreatingHandler.GetLatestInspection(section.SECINSP);
            // An aborted latest inspection leaves the section untouched and only logs a warning.
            if (inspection.V_INS_Abandoned)
            {
                _context.LogWarning(Translation.Msg(CLASS_NAME, "MissingShapeNotSplited_InspectionAborted", "Section {0} not splited, because latest inspection was aborted.", section.OBJ_Key));
                return;
            }
            if (string.IsNullOrWhiteSpace(section.OBJ_Shape_WKT))
            {
                _context.LogWarning(Translation.Msg(CLASS_NAME, "MissingShapeNotSplited", "Section {0} splitting aborted. Missing GIS data.", section.OBJ_Key));
                return;
            }

            // This check uses the original section's attributes. If no live observation differs
            // from them, nothing is created or deleted.
            if (inspection.Observations.Where(x => !x.OBS_Deleted.HasValue).Any(x => ShouldSplit(inspection.SECTION, (SECOBS)x)))
            {
                // The per-section state is reset only for sections that will really be split.
                _latestWaterLevel = "0";
                _inspectionVideo = null;
                _currentInspectionLastCDNumber = 0;
                if (_continousDefectsToClose.Count > 0)
                    _continousDefectsToClose.Clear();
                // catalog is shared, no need to create it for each section, only when inspection's catalog is different
                if (_catalogHelper == null || _catalogHelper.Catalog.Key != inspection.INS_Catalog_REF)
                    _catalogHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
                SplitSectionByInspection(section, inspection);
            }
        }

        private void SplitSectionByInspection(SECTION section, SECINSP inspection)
        {
            // lastSplitDistance is the absolute distance of the last split along the original
            // line; sortOrder numbers observations within the current part.
            decimal lastSplitDistance = 0;
            var sortOrder = 0;

            // Ties in distance keep their recorded sort order. Deleted observations are dropped
            // here, so they are not copied into any part.
            var observationsOrdered = inspection.Observations
                .Where(x => !x.OBS_Deleted.HasValue)
                .OrderBy(x => x.OBS_Distance)
                .ThenBy(x => x.OBS_SortOrder)
                .Select(x => x as SECOBS)
                .ToList();

            // Node inspection that each generated split node's inspection copies its date, job and
            // template from.
            var defaultNode = GetLatestFromNodeInspection(section, inspection);

            var originalShape = GetSectionShape(section, inspection);
            // A shape that is not a line ends the method with nothing created.
            if (!(originalShape is ILineShape originalLineShape))
                return;
            var newInspections = new List<SECINSP>();

            var lastInspection = PrepareNewStartPart(inspection);
            // PrepareNewPartSection excludes OBJ_Number from the copy, so the first part gets the
            // original number here; later parts do not get it.
            lastInspection.SECTION.OBJ_Number = inspection.SECTION.OBJ_Number;
            decimal distanceFromLastSplit = 0;

            // A change observation at this distance (the furthest one) neither splits nor changes
            // the part's section.
            var sectionMaxDistance = observationsOrdered.Max(x => x.OBS_Distance) ?? new decimal(0);

            for (var i = 0; i < observationsOrdered.Count; i++)
            {
                var obs = observationsOrdered[i];
                // Converts the absolute distance to one relative to the current part: with a split
                // at 30 and an observation at 42.5, this gives 12.5. A null distance gives 0.
                distanceFromLastSplit = obs.OBS_Distance.HasValue ? obs.OBS_Distance.Value - lastSplitDistance : 0;

                // Compared against the current part's section, which earlier ApplayChangeOnSection
                // calls have updated. A repeated change to an attribute already in force therefore
                // does not split again.
                if (ShouldSplit(lastInspection.SECTION, obs))
                {
                    // A change at the same distance as the last split (such as a change at 0
                    // before any split) does not open a zero-length part; it is applied below
                    // instead.
                    if (obs.OBS_Distance < sectionMaxDistance && lastSplitDistance != (obs.OBS_Distance ?? 0))
                    {
                        // The node takes its name from the change kind and its geometry from the
                        // observation, which may be missing.
                        var newNode = CreateSplitNode(obs, defaultNode);
                        if (newNode.OBJ_Shape_WKT == null)
                        {
                            // The change observation has no geometry, so its point is taken along
                            // the original line. The distance is measured from the start of the
                            // original line.
                            var lastSplitNode = originalLineShape.GetPointOnShape((double)(lastSplitDistance + distanceFromLastSplit), true);
                            // The point is also written back onto the source observation, so the
                            // copy that starts the next part carries the same geometry.
                            obs.OBS_Shape_WKT = ShapeWKT.ToWKTString(new List<Point3D> { lastSplitNode }, WKTType.POINT, MeasurementType.Observations);
                            newNode.OBJ_Shape_WKT = obs.OBS_Shape_WKT;
                        }
                        // Open defects are closed before the END observation and take lower sort
                        // orders; sortOrder advances by reference.
                        CloseContinousDefects(lastInspection, distanceFromLastSplit, ref sortOrder, newNode);
                        CreateEndObservation(lastInspection, newNode, distanceFromLastSplit, sortOrder++, obs);

                        // Uses the previous lastSplitDistance, so it must run before that value is
                        // moved to this observation.
                        FinalizeInspection(lastInspection, newNode, distanceFromLastSplit, lastSplitDistance, originalLineShape);
                        newInspections.Add(lastInspection);
                        _context.LogInfo(Translation.Msg(CLASS_NAME, "SplitSectionCreated", "New section {0} created from section {1}", lastInspection.SECTION.OBJ_Key, section.OBJ_Key));
                        lastSplitDistance = obs.OBS_Distance.Value;

                        distanceFromLastSplit = 0;
                        // The new part receives START (sort order 1) and water-level (sort order
                        // 2) observations at distance 0.
                        lastInspection = PrepareNewPart(lastInspection, newNode, obs.OBS_TimeCtr, addStartObservations: true);

                        // Numbering continues after START and water level, so the change
                        // observation comes first at distance 0, followed by the reopened defects.
                        sortOrder = 3;
                        CopyObservation(lastInspection, obs, distanceFromLastSplit, sortOrder++);
                        RecreateContinousDefects(lastInspection, ref sortOrder, newNode);
                        // The change is applied only after the copies are made, so later
                        // comparisons use the new part's attributes.
                        ApplayChangeOnSection(lastInspection.SECTION, obs);
                        // The change observation has already been copied, so the lateral and
                        // continuous-defect handling below is skipped for it.
                        continue;
                    }
                    else if (obs.OBS_Distance < sectionMaxDistance)
                    {
                        // No split happens here; the current part simply takes the change. An
                        // observation with a null distance fails both distance tests and is not
                        // applied.
                        ApplayChangeOnSection(lastInspection.SECTION, obs);
                    }
                }

                // A lateral observation renames its connection node after the current part's
                // section, using whatever key that section has at this point.
                if (obs.OBS_Entry_REF.HasValue)
                    UpdateLateralConnectorNodeAfterSectionSplit(obs, lastInspection.SECTION);

                // Observations without a continuous-defect marker are copied as they are; a "WL"
                // observation also updates the water level carried to later parts.
                if (string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
                {
                    CopyObservation(lastInspection, obs, distanceFromLastSplit, sortOrder++);
                    if (obs.OBS_OpCode == CODE_WATER_LEVEL)
                    {
                        _latestWaterLevel = obs.OBS_O3_Value;
                    }
                }
                else
                {
                    HandleContinousDefectObservation(lastInspection, obs, distanceFromLastSplit, sortOrder++);
                }
            }

            // Stretches the last part to the original line's end when its observations stop short.
            // For example, length 50, last split 30 and last observation at 45: 45 < 50, so the
            // part length becomes 20.
            var secLength = (decimal)originalShape.GetLength();
            if (lastSplitDistance + distanceFromLastSplit < secLength)
            {
                distanceFromLastSplit = secLength - lastSplitDistance;
            }
            // The last part ends at the original end node, and its shape is not extended.
            FinalizeInspection(lastInspection, GetEndNode(inspection), distanceFromLastSplit, lastSplitDistance, originalLineShape, false);
            newInspections.Add(lastInspection);
            _context.LogInfo(Translation.Msg(CLASS_NAME, "SplitSectionCreated", "New section {0} created from section {1}", lastInspection.SECTION.OBJ_Key, section.OBJ_Key));
            // The original section, its inspections and their observations are marked deleted only
            // after all parts exist.
            MarkDeleted(section);

            // The parts are saved before scoring runs on each of them.
            _dbContext.SaveChanges(false);

            // scoring of new sections
            foreach (var x in newInspections)
                _autoScoringProvider?.DoAutoScoring(x, _dbContext);
        }

        /// <summary>
        /// Returns null when the WKT cannot be parsed. A downstream inspection reverses the shape,
        /// and every later distance lookup and sub-shape uses the returned orientation.
        /// </summary>
        private static ShapeWKT GetSectionShape(SECTION section, SECINSP insp)
        {
            var originalShape = ShapeWKT.Parse(section.OBJ_Shape_WKT);
            if (insp.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream && originalShape != null)
                originalShape.ReverseShape();
            return originalShape;
        }

        /// <summary>
        /// Update the lateral connection node of the lateral inspection for the new inspection part.
        /// </summary>
        /// <param name="obs">Lateral observation which has a connection point node</param>
        /// <param name="newSection">The new split section.</param>
        private void UpdateLateralConnectorNodeAfterSectionSplit(SECOBS obs, SECTION newSection)
        {
            // Nothing is renamed when the lateral's entry node is also its connected node.
            if (obs == null || obs.OBS_Entry_REF == obs.OBS_ConnectedNode_REF)
                return;

            var mainsewerNode = _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == obs.OBS_ConnectedNode_REF);
            var lateralnode = _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == obs.OBS_Entry_REF);

            if (mainsewerNode == null || lateralnode == null)
                return;

            // For example, main node "MH12" and section "Auto_SC_0003.1" give
            // "CN_MH12_Auto_SC_0003.1"; the section's number and key are also stored in the spare
            // fields.
            lateralnode.OBJ_Key = string.Format(LATERAL_DOWNSTREAM_NODE_FORMAT, mainsewerNode.OBJ_Key, newSection.OBJ_Key);
            lateralnode.OBJ_Spare9 = newSection.OBJ_Number;
            lateralnode.OBJ_Spare10 = newSection.OBJ_Key;
        }

        /// <summary>
        /// Code2 "1" opens a defect and "9" closes it. Any other non-empty value leaves the
        /// observation out of the new part.
        /// </summary>
        private void HandleContinousDefectObservation(SECINSP latestPartInspection, SECOBS obs, decimal distanceFromLastSplit, int sortOrder)
        {
            if (obs.OBS_CD_Code2 == "1")
            {
                var cont1 = CopyObservation(latestPartInspection, obs, distanceFromLastSplit, sortOrder);
                // Openers are renumbered within the part as S01, S02 and so on, independent of the
                // source numbering.
                cont1.OBS_CD_Code1 = string.Format("S{0:00}", ++_currentInspectionLastCDNumber);
                latestPartInspection.SECOBS.Add(cont1);

                _continousDefectsToClose[obs.OBS_CD_Code1.Substring(1)] = cont1;
            }
            else if (obs.OBS_CD_Code2 == "9")
            {
                var code = obs.OBS_CD_Code1.Substring(1);

                var cont2 = CopyObservation(latestPartInspection, obs, distanceFromLastSplit, sortOrder);
                latestPartInspection.SECOBS.Add(cont2);

                // The indexer throws KeyNotFoundException if no opener was recorded for this code.
                var cont1 = _continousDefectsToClose[code];
                _continousDefectsToClose.Remove(code);

                // Continous defect opencode: only one observation belongs to these section - remove it.
                if (distanceFromLastSplit < 1)
                {
                    // This branch runs when the closer lies less than one distance unit from the
                    // part's start. The closer becomes a plain observation with regenerated text,
                    // and the opener copy is removed from its inspection and detached from the
                    // context.
                    cont2.OBS_CD_Code1 = null;
                    cont2.OBS_CD_Code2 = null;
                    cont2.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(cont2.OBS_OpCode, cont2);
                    cont1.SECINSP.SECOBS.Remove(cont1);
                    _dbContext.SECOBS.Detach(cont1);
                    return;
                }
                // The "00" format has no effect on a string, so the opener's characters are used
                // as they are: "S03" gives "F03".
                cont2.OBS_CD_Code1 = string.Format("F{0:00}", cont1.OBS_CD_Code1.Substring(1));
            }
        }

        /// <summary>
        /// Adds a closing copy of each open defect's current opener at the split distance and at
        /// the node's geometry. The dictionary is kept so RecreateContinousDefects can reopen the
        /// same defects.
        /// </summary>
        private void CloseContinousDefects(SECINSP latestPartInspection, decimal distanceFromLastSplit, ref int sortOrder, NODE node)
        {
            foreach (var item in _continousDefectsToClose)
            {
                var cont1 = CopyObservation(latestPartInspection, item.Value, distanceFromLastSplit, sortOrder++);
                cont1.OBS_CD_Code1 = string.Format("F{0:00}", cont1.OBS_CD_Code1.Substring(1));
                cont1.OBS_CD_Code2 = "9";
                cont1.OBS_Shape_WKT = node.OBJ_Shape_WKT;
                latestPartInspection.SECOBS.Add(cont1);
            }
        }

        /// <summary>
        /// The new part's openers are numbered from S01 again and placed at distance 0 at the node.
        /// Each dictionary entry now points to the new opener, so a later closer or split closes
        /// that one.
        /// </summary>
        private void RecreateContinousDefects(SECINSP latestPartInspection, ref int sortOrder, NODE node)
        {
            _currentInspectionLastCDNumber = 0;
            // The loop iterates a snapshot list, so overwriting dictionary entries inside it does
            // not affect the enumeration.
            var codesToRecreate = _continousDefectsToClose.ToList();
            foreach (var item in codesToRecreate)
            {
                var cont2 = CopyObservation(latestPartInspection, item.Value, 0, sortOrder++);
                cont2.OBS_CD_Code1 = string.Format("S{0:00}", ++_currentInspectionLastCDNumber);
                cont2.OBS_Shape_WKT = node.OBJ_Shape_WKT;
                _continousDefectsToClose[item.Key] = cont2;
                latestPartInspection.SECOBS.Add(cont2);
            }
        }

        private NODE GetStartNode(SECINSP inspection)
        {
            // A downstream inspection starts at the section's from node; any other direction
            // starts at the to node. First throws if the node is missing.
            var nodeId = inspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream
                ? inspection.SECTION.OBJ_FromNode_REF
                : inspection.SECTION.OBJ_ToNode_REF;
            return _dbContext.NODE.First(x => x.OBJ_PK == nodeId);
        }

        private NODE GetEndNode(SECINSP inspection)
        {
            // This is the mirror of GetStartNode: downstream ends at the to node, and any other
            // direction ends at the from node.
            var nodeId = inspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream
                ? inspection.SECTION.OBJ_ToNode_REF
                : inspection.SECTION.OBJ_FromNode_REF;
            return _dbContext.NODE.First(x => x.OBJ_PK == nodeId);
        }

        private bool ShouldSplit(SECTION section, SECOBS obs)
        {
            // Only "SC", "MC", "DC" and "LC" prefixes can cause a split; any other code returns
            // false.
            if (obs.OBS_OpCode.StartsWith("SC")) return ShouldSplitSC(section, obs);
            if (obs.OBS_OpCode.StartsWith("MC")) return ShouldSplitMC(section, obs);
            if (obs.OBS_OpCode.StartsWith("DC")) return ShouldSplitDC(section, obs);
            if (obs.OBS_OpCode.StartsWith("LC")) return ShouldSplitLC(section, obs);
            return false;
        }

        private static bool ShouldSplitSC(SECTION section, SECOBS obs)
        {
            // A bare "SC" compares only Q1 with the shape. A code like "SCR" takes the text after
            // "SC" as the new shape, and if the shape is unchanged it compares the size values.
            if (obs.OBS_OpCode == "SC")
                return section.OBJ_Shape != obs.OBS_Q1_Value;

            var newShape = obs.OBS_OpCode.Substring(2);
            if (newShape != section.OBJ_Shape) return true;
            // The second dimension is compared only for non-circular shapes, read from O3.
            return IsSizeChanges(section.OBJ_Size1, obs.OBS_O1_Value) || newShape != "C" && IsSizeChanges(section.OBJ_Size2, obs.OBS_O3_Value);
        }

        private static bool ShouldSplitMC(SECTION section, SECOBS obs)
        {
            // A bare "MC" compares Q1 with the material; otherwise the text after "MC" is
            // compared.
            if (obs.OBS_OpCode == "MC")
                return section.OBJ_Material != obs.OBS_Q1_Value;

            return obs.OBS_OpCode.Substring(2) != section.OBJ_Material;
        }

        private static bool ShouldSplitDC(SECTION section, SECOBS obs)
        {
            // The second dimension is checked only when the current section is not circular ("C").
            return IsSizeChanges(section.OBJ_Size1, obs.OBS_O1_Value) || section.OBJ_Shape != "C" && IsSizeChanges(section.OBJ_Size2, obs.OBS_O3_Value);
        }

        private static bool ShouldSplitLC(SECTION section, SECOBS obs)
        {
            // Matches the lowercase words "start" and "end" in the observation text
            // (case-sensitive); a split happens only when the lining state would flip.
            if (obs.OBS_Observation.Contains("start") && section.OBJ_Lining != "Y") return true;
            if (obs.OBS_Observation.Contains("end") && section.OBJ_Lining == "Y") return true;
            return false;
        }

        private static bool IsSizeChanges(decimal? objSize, string obsSizeText)
        {
            // A section without a size always counts as changed. Text that fails to parse counts
            // as 0. Example: a size of 300 with "300.05" gives a difference of 0.05 (no change),
            // while "300.1" gives 0.1 (change).
            if (!objSize.HasValue) return true;
            decimal.TryParse(obsSizeText, out var size);
            return Math.Abs((double)(size - objSize.Value)) > 0.075;
        }

        private void ApplayChangeOnSection(SECTION section, SECOBS obs)
        {
            // Each prefix is checked on its own, so the code applies whichever change its prefix
            // names.
            if (obs.OBS_OpCode.StartsWith("SC"))
                ApplaySCChangeOnSection(section, obs);
            if (obs.OBS_OpCode.StartsWith("MC"))
                ApplayMCChangeOnSection(section, obs);
            if (obs.OBS_OpCode.StartsWith("DC"))
                ApplayDCChangeOnSection(section, obs);
            if (obs.OBS_OpCode.StartsWith("LC"))
                ApplayLCChangeOnSection(section, obs);
        }

        private void ApplaySCChangeOnSection(SECTION section, SECOBS obs)
        {
            // A bare "SC" sets only the shape. A suffixed code also sets the sizes from O1 and O2,
            // and an unparseable size becomes null.
            if (obs.OBS_OpCode == "SC")
            {
                section.OBJ_Shape = obs.OBS_Q1_Value;
                return;
            }

            section.OBJ_Shape = obs.OBS_OpCode.Substring(2);
            if (decimal.TryParse(obs.OBS_O1_Value, out var size1))
                section.OBJ_Size1 = size1;
            else
                section.OBJ_Size1 = null;

            // A circular shape clears the second dimension.
            if (section.OBJ_Shape == "C")
            {
                section.OBJ_Size2 = null;
                return;
            }
            if (decimal.TryParse(obs.OBS_O2_Value, out var size2))
                section.OBJ_Size2 = size2;
            else
                section.OBJ_Size2 = null;
        }

        private void ApplayMCChangeOnSection(SECTION section, SECOBS obs)
        {
            // Takes Q1 for every MC code, including the suffixed ones.
            section.OBJ_Material = obs.OBS_Q1_Value;
        }

        private void ApplayDCChangeOnSection(SECTION section, SECOBS obs)
        {
            if (decimal.TryParse(obs.OBS_O1_Value, out var size1))
                section.OBJ_Size1 = size1;
            else
                section.OBJ_Size1 = null;

            // For a circular section, the second dimension is left as it is.
            if (section.OBJ_Shape != "C")
            {
                if (decimal.TryParse(obs.OBS_O2_Value, out var size2))
                    section.OBJ_Size2 = size2;
                else
                    section.OBJ_Size2 = null;
            }
        }

        private void ApplayLCChangeOnSection(SECTION section, SECOBS obs)
        {
            // If the text holds both words, the later check wins and the lining is cleared.
            if (obs.OBS_Observation.Contains("start"))
                section.OBJ_Lining = "Y";
            if (obs.OBS_Observation.Contains("end"))
                section.OBJ_Lining = null;
        }

        private static void MarkDeleted(SECTION section)
        {
            // A single timestamp marks the section, each of its inspections and each of their
            // observations; the loops iterate over snapshots.
            var deletedTime = DateTime.Now;
            section.OBJ_Deleted = deletedTime;
            foreach (var insp in section.SECINSP.ToList())
            {
                insp.INS_Deleted = deletedTime;

                foreach (var obs in insp.SECOBS.ToList())
                {
                    obs.OBS_Deleted = deletedTime;
                }
            }
        }

        /// <summary>
        /// Create a copy of the observation and add it to the current inspection.
        /// </summary>
        private SECOBS CopyObservation(SECINSP inspection, SECOBS obs, decimal distance, int sortOrder)
        {
            var newObs = new SECOBS();
            // All "OBS_" values are copied, then the key, relative distance and sort order are
            // replaced.
            newObs.CopyFrom(obs, "OBS_", true);
            newObs.OBS_PK = Guid.NewGuid();

            newObs.OBS_Distance = distance;
            newObs.OBS_SortOrder = sortOrder;

            inspection.SECOBS.Add(newObs);

            // Each multimedia item of the source is pointed at the copy. A "CLI" item also becomes
            // the clip attached to later parts' START observations.
            foreach (var item in obs.SECOBSMM.ToList())
            {
                item.ParentObservation = newObs;

                if (item.OMM_Type == "CLI")
                {
                    _inspectionVideo = item;
                }
            }
            return newObs;
        }

        private NODINSP GetLatestFromNodeInspection(SECTION section, SECINSP inspection)
        {
            // Returns a node inspection of the section's from node, putting those from the same
            // job first; it returns null if there are none.
            return _dbContext.NODINSP.Where(x => x.INS_Node_FK == (section.OBJ_FromNode_REF ?? Guid.Empty))
                .OrderByDescending(n => n.INS_Job_FK == inspection.INS_Job_FK)
                .FirstOrDefault();
        }

        private NODE CreateSplitNode(SECOBS obs, NODINSP baseNodeInsp)
        {
            // The node has a fresh key, type "CON" and node type "GN", and belongs to the source
            // section's project. Its geometry is null when the observation has none.
            var node = new NODE
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Key = GetNodeName(obs.OBS_OpCode),
                OBJ_Type = "CON",
                OBJ_NodeType = "GN",
                OBJ_Shape_WKT = obs.OBS_Shape_WKT,
                OBJ_ProfileState = "New",
                OBJ_Project_FK = obs.SECINSP.SECTION.OBJ_Project_FK
            };

            if (baseNodeInsp != null)
            {
                // Builds a node inspection for the new node, copying date, time, contract, job,
                // type and template from the base one and linking it to the node through NODE.
                var nodeInsp = new NODINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_StartDate = baseNodeInsp.INS_StartDate,
                    INS_StartTime = baseNodeInsp.INS_StartTime,
                    INS_ContractNumber = baseNodeInsp.INS_ContractNumber,
                    INS_Job_FK = baseNodeInsp.INS_Job_FK,
                    INS_Type = baseNodeInsp.INS_Type,
                    INS_Template_REF = baseNodeInsp.INS_Template_REF,
                    NODE = node
                };
            }

            _dbContext.NODE.AddObject(node);
            return node;
        }

        /// <summary>
        /// Creates an unique Key from the original one.
        /// </summary>
        private string GetUniqueSectionKey(string key)
        {
            // Appends a running count per base key: "Auto_SC_0001" becomes "Auto_SC_0001.1", and
            // the next call for the same key gives ".2".
            if (key == null) return key;

            if (!_baseSuppRefCount.TryGetValue(key, out var baseRef))
                _baseSuppRefCount.Add(key, 0);
            return string.Format("{0}.{1}", key, ++_baseSuppRefCount[key]);
        }

        private void FinalizeInspection(SECINSP inspection, NODE node, decimal distance, decimal lastSplitDistance, ILineShape lineShape, bool extendShape = true)
        {
            var section = inspection.SECTION;
            // A downstream part ends at the node. An upstream part starts at it and takes its key
            // from it, overwriting any key set earlier.
            if (inspection.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream)
            {
                section.OBJ_ToNode_REF = node.OBJ_PK;
            }
            else
            {
                section.OBJ_FromNode_REF = node.OBJ_PK;
                section.OBJ_Key = GetUniqueSectionKey(node.OBJ_Key);
            }

            UpdateShapeAndLenghts(inspection, distance, lastSplitDistance, lineShape, extendShape);
        }

        private void CreateEndObservation(SECINSP inspection, NODE node, decimal distance, int sortOrder, SECOBS changeObs)
        {
            // The END observation sits at the part's end distance, at the node's geometry, and
            // names the node in Q1. It takes its time counter from the change observation that
            // caused the split.
            var endObs = new SECOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_OpCode = CODE_END,

                OBS_Distance = distance,
                OBS_Control = 0,
                OBS_Shape_WKT = node.OBJ_Shape_WKT,
                OBS_CodeTypeFlags = 2116,
                OBS_SortOrder = sortOrder,

                OBS_TimeCtr = changeObs.OBS_TimeCtr,

                OBS_TimeStamp = DateTime.Now,
                OBS_Class_REF = CLASS_REF,
                OBS_Code_REF = INSPECTION_END_CODE_REF,
                OBS_Q1_Value = node.OBJ_Key
            };

            inspection.SECOBS.Add(endObs);

            // Picture items whose type starts with "PI" are copied (not moved) to the END
            // observation; PI1 and PI2 set the matching picture flags.
            var mmToCopy = changeObs.SECOBSMM.Where(x => x.OMM_Type.StartsWith("PI")).ToList();
            foreach (var item in mmToCopy)
            {
                var newMM = new SECOBSMM();
                newMM.CopyFrom(item, "OMM_", true);
                newMM.OMM_PK = Guid.NewGuid();
                newMM.OMM_Observation_FK = endObs.OBS_PK;
                endObs.SECOBSMM.Add(newMM);

                if (item.OMM_Type == "PI1")
                    endObs.V_OBS_Picture1 = true;
                if (item.OMM_Type == "PI2")
                    endObs.V_OBS_Picture2 = true;
            }

            endObs.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(endObs.OBS_OpCode, endObs);
        }

        private void UpdateShapeAndLenghts(SECINSP inspection, decimal maxDistance, decimal lastSplitDistance, ILineShape lineShape, bool extendShape = true)
        {
            // The part's length and inspected length equal its relative end distance.
            inspection.INS_InspectedLength = maxDistance;
            inspection.SECTION.OBJ_Length = maxDistance;

            // Receives the split's start along the original line and the part's length;
            // extendShape is false only for the last part.
            var subshape = lineShape.CreateSubShape((double)lastSplitDistance, (double)maxDistance, extendShape);

            inspection.SECTION.OBJ_Shape_WKT = subshape.ToWKTString();
        }

        private SECINSP PrepareNewStartPart(SECINSP oldInsp)
        {
            // The first part starts at the original start node and keeps the original key. It gets
            // no START or water-level observations of its own, only the copied originals.
            var startNode = GetStartNode(oldInsp);
            var newSect = PrepareNewPartSection(oldInsp, startNode);
            var newInsp = PrepareNewPartSecInsp(oldInsp, startNode);
            newInsp.SECTION = newSect;

            _dbContext.SECTION.AddObject(newSect);
            return newInsp;
        }

        private SECINSP PrepareNewPart(SECINSP oldInsp, NODE node, string timeCounter = null, bool addStartObservations = false)
        {
            var newSect = PrepareNewPartSection(oldInsp, node);
            // Parts after a split are keyed from their split node; in the upstream direction,
            // FinalizeInspection replaces this key later.
            newSect.OBJ_Key = GetUniqueSectionKey(node.OBJ_Key);
            var newInsp = PrepareNewPartSecInsp(oldInsp, node, timeCounter, addStartObservations);
            newInsp.SECTION = newSect;

            _dbContext.SECTION.AddObject(newSect);
            return newInsp;
        }

        private SECTION PrepareNewPartSection(SECINSP oldInsp, NODE node)
        {
            var newSect = new SECTION();
            // All "OBJ_" values except the listed ones are copied, so the other end node still
            // points at the original until FinalizeInspection sets it.
            newSect.CopyFrom(oldInsp.SECTION, "OBJ_", true, "OBJ_PK", "OBJ_Number", "OBJ_SORTORDER", "OBJ_TIMESTAMP", "OBJ_SECTION_REF", "OBJ_SYSDATA", "OBJ_SHAPE_WKT");

            newSect.OBJ_PK = Guid.NewGuid();
            // The node becomes the from node for downstream parts and the to node otherwise.
            if (oldInsp.INS_InspectionDir == (int)InVAR.INS_InspectionDir.Downstream)
                newSect.OBJ_FromNode_REF = node.OBJ_PK;
            else
                newSect.OBJ_ToNode_REF = node.OBJ_PK;

            newSect.OBJ_ProfileState = "New";

            return newSect;
        }

        private SECINSP PrepareNewPartSecInsp(SECINSP oldInsp, NODE node, string timeCounter = null, bool addStartObservations = false)
        {
            var newInsp = new SECINSP();
            // All "INS_" values are copied; then the key is replaced and the control value is
            // cleared to 0.
            newInsp.CopyFrom(oldInsp, "INS_", true);

            newInsp.INS_PK = Guid.NewGuid();
            newInsp.INS_Control = 0;

            if (addStartObservations)
            {
                // The START observation at distance 0 names the node in Q1 and carries the
                // change's time counter.
                var itemStart = new SECOBS
                {
                    OBS_PK = Guid.NewGuid(),
                    OBS_OpCode = CODE_START,
                    OBS_Distance = 0,
                    OBS_Control = 0,
                    OBS_Shape_WKT = node.OBJ_Shape_WKT,
                    OBS_CodeTypeFlags = 2050,
                    OBS_SortOrder = 1,
                    OBS_TimeStamp = DateTime.Now,
                    OBS_Class_REF = CLASS_REF,
                    OBS_Code_REF = INSPECTION_START_CODE_REF,
                    OBS_Q1_Value = node.OBJ_Key,
                    OBS_TimeCtr = timeCounter,
                };
                itemStart.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(itemStart.OBS_OpCode, itemStart);
                newInsp.SECOBS.Add(itemStart);

                // The water-level observation repeats the last water level copied before the
                // split.
                var waterLevel = new SECOBS
                {
                    OBS_PK = Guid.NewGuid(),
                    OBS_OpCode = CODE_WATER_LEVEL,
                    OBS_Distance = 0,
                    OBS_Control = 0,
                    OBS_Shape_WKT = node.OBJ_Shape_WKT,
                    OBS_CodeTypeFlags = 2048,
                    OBS_SortOrder = 2,
                    OBS_TimeStamp = DateTime.Now,
                    OBS_Class_REF = CLASS_REF,
                    OBS_Code_REF = WATER_LEVEL_CODE_REF,
                    OBS_O3_Value = _latestWaterLevel,
                    OBS_TimeCtr = timeCounter,
                };
                newInsp.SECOBS.Add(waterLevel);

                waterLevel.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(waterLevel.OBS_OpCode, waterLevel);

                // The remembered clip is copied onto the START observation, and the clip flag is
                // set.
                if (_inspectionVideo != null)
                {
                    var newObsmmCopy = new SECOBSMM();
                    newObsmmCopy.CopyFrom(_inspectionVideo, "OMM_", true);
                    newObsmmCopy.OMM_PK = Guid.NewGuid();
                    newObsmmCopy.OMM_Observation_FK = itemStart.OBS_PK;
                    itemStart.SECOBSMM.Add(newObsmmCopy);
                    itemStart.V_OBS_Clip = true;
                }
            }

            return newInsp;
        }

        private List<Guid> FindSectionstoSplit()
        {
            // Inspections with this bit set in INS_Control are skipped.
            int oldInspectionFlag = 0b_0100_0000_0000; // from ObserSYS.ObserConst.P_INS-OBSOLETE
            // Returns each section once if any live observation of a live, non-obsolete inspection
            // has a change code. The final check of whether a split is needed happens in
            // SplitSection.
            var query = (from insp in _dbContext.SECINSP
                         join obs in _dbContext.SECOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                         where
                             insp.INS_Deleted == null &&
                             (insp.INS_Control & oldInspectionFlag) == 0 &&
                             obs.OBS_Deleted == null &&
                             (
                                obs.OBS_OpCode.StartsWith("SC") ||
                                obs.OBS_OpCode.StartsWith("MC") ||
                                obs.OBS_OpCode.StartsWith("DC") ||
                                obs.OBS_OpCode.StartsWith("LC")
                             )
                         select insp.INS_Section_FK
                ).Distinct();

            return query.ToList();
        }

        private string GetNodeName(string obsCode)
        {
            // Codes outside the four change kinds give an empty name.
            if (obsCode.StartsWith("SC")) return GetNextSCNodeName();
            if (obsCode.StartsWith("MC")) return GetNextMCNodeName();
            if (obsCode.StartsWith("DC")) return GetNextDCNodeName();
            if (obsCode.StartsWith("LC")) return GetNextLCNodeName();

            return string.Empty;
        }

        private string GetNextSCNodeName()
        {
            // The counter is loaded from the database only on first use and then kept for the
            // handler's lifetime. For example, a stored "Auto_SC_0041" makes the next name
            // "Auto_SC_0042".
            if (_scCounter < 0)
                _scCounter = GetMaxCounterForPrefix(NODE_SC_NAME);
            return string.Format("{0}{1:0000}", NODE_SC_NAME, ++_scCounter);
        }

        private string GetNextMCNodeName()
        {
            if (_mcCounter < 0)
                _mcCounter = GetMaxCounterForPrefix(NODE_MC_NAME);
            return string.Format("{0}{1:0000}", NODE_MC_NAME, ++_mcCounter);
        }

        private string GetNextDCNodeName()
        {
            if (_dcCounter < 0)
                _dcCounter = GetMaxCounterForPrefix(NODE_DC_NAME);
            return string.Format("{0}{1:0000}", NODE_DC_NAME, ++_dcCounter);
        }

        private string GetNextLCNodeName()
        {
            if (_lcCounter < 0)
                _lcCounter = GetMaxCounterForPrefix(NODE_LC_NAME);
            return string.Format("{0}{1:0000}", NODE_LC_NAME, ++_lcCounter);
        }

        private int GetMaxCounterForPrefix(string prefix)
        {
            // The highest key is found by string order, which matches numeric order only while all
            // suffixes have the same width.
            var lastLC = _dbContext.NODE.Where(node => node.OBJ_Deleted == null && node.OBJ_Key.StartsWith(prefix))
                .OrderByDescending(node => node.OBJ_Key)
                .Select(node => node.OBJ_Key)
                .FirstOrDefault();

            // Without any matching node, numbering starts at 0001. A suffix that is not a number
            // also counts as 0.
            if (lastLC == null)
                return 0;

            int.TryParse(lastLC.Substring(prefix.Length), out var val);
            return val;
        }
    }
}
