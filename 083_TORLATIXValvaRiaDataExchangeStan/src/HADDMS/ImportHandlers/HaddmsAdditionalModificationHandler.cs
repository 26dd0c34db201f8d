/*
 * Fixes up values in the imported model in place, between parsing and the next handler in the
 * chain. HandleRequestInternal stores the model and import config in fields that every Update
 * method reads, then updates the project, sections, section inspections, nodes, node inspections
 * and node parts in that order. Inspection updates swap custom code values, fill empty fields, and
 * mark inspections with no control value as old or completed depending on whether the import
 * targets an existing project. For section inspections it also restores observation order,
 * reversing observations recorded against the expected direction, and may set the inspection
 * direction from start-node remarks. Both inspection kinds copy ScoreH into another score field
 * when the matching catalog rating says so.
 */
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    using Catalog = TORLATIX.ValvaRia.Standards.Catalog;

    /// <summary>
    /// The two fields are filled at the start of HandleRequestInternal, and every private Update
    /// method reads them, so those methods only work after that point.
    /// </summary>
    public class HaddmsAdditionalModificationHandler : DataExchangeHandler
    {
        private ValvariaModelImport _vxModel;
        
        DataExchangeImportShapeFilesConfig _configInfo;

        /// <summary>
        /// Passes the next handler to the base class; no other state is set here.
        /// </summary>
        public HaddmsAdditionalModificationHandler(DataExchangeHandler successor) : base(successor) { }

        /// <summary>
        /// Sets the inspection direction to 2 when a start-node observation's remark ends with the
        /// key of the section's to-node. For example, a remark "A B X1" on a section whose to-node
        /// key is "X1" sets direction 2. The direction is never reset when there is no match.
        /// </summary>
        private void UpdateDirectionOnInspectionBasedOnObservation(SECOBS observation, SECINSP inspection, SECTION section, Dictionary<Guid, NODE> nodesById)
        {
            if (observation?.OBS_Observation == null)
                return;

            if (HaddmsHelper.IsStartNodeObservation(observation))
            {
                // The last space-separated word of the remark is the candidate node key.
                var code = observation.OBS_Observation.Split(' ').LastOrDefault();
                // Words in the helper's downstream list are checked in lower case, so they leave
                // the direction alone whatever their case.
                if (code != null && !HaddmsHelper.RemarksLastWordsWhichIndicatesDownstreamInspDir.Contains(code.ToLower()))
                {
                    if (section.OBJ_ToNode_REF.HasValue)
                    {
                        if (nodesById.TryGetValue(section.OBJ_ToNode_REF.Value, out var toNode))
                        {
                            // This key comparison is exact and case-sensitive, unlike the
                            // lower-cased list check above.
                            if (toNode?.OBJ_Key == code)
                            {
                                inspection.INS_InspectionDir = 2;
                            }
                        }
                    }
                }
            }
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both fields must be loaded before any Update step, since each one reads them.
            _vxModel = context.GetValvariaModel<ValvariaModelImport>();

            _configInfo = context.GetConfig<DataExchangeImportShapeFilesConfig>();

            UpdateProject();
            UpdateSections();
            UpdateSectionInspections();
            UpdateNodes();
            UpdateNodeInspections();
            UpdateNodeParts();
        }

        private void UpdateProject()
        {
            // Expects at least one project, because First throws on an empty sequence; only the
            // first project is changed.
            var project = _vxModel.Projects.First();

            // Fills a fixed WKT coordinate system, named in the string as the British National
            // Grid, only when none is set, so an imported value is kept.
            if (string.IsNullOrWhiteSpace(project.PRJ_SystemCoordinate))
            {
                // DATA-2939
                project.PRJ_SystemCoordinate = "WKT:PROJCS[\"OSGB_1936_British_National_Grid\",GEOGCS[\"GCS_OSGB_1936\",DATUM[\"OSGB_1936\",SPHEROID[\"Airy_1830\",6377563.396,299.3249646],TOWGS84[446.448,-125.157,542.06,0.15,0.246999999999999,0.841999999999999,-20.489]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\",AUTHORITY[\"EPSG\",\"9807\"]],PARAMETER[\"Central_Meridian\",-2],PARAMETER[\"Latitude_Of_Origin\",49],PARAMETER[\"False_Easting\",400000],PARAMETER[\"False_Northing\",-100000],PARAMETER[\"Scale_Factor\",0.9996012717],UNIT[\"Meter\",1,AUTHORITY[\"EPSG\",\"9001\"]],AUTHORITY[\"EPSG\",\"27700\"]]";
            }

            // The validation text goes to PRJ_Reference when importing into an existing project
            // and to PRJ_Competence for a new one.
            string validationStateText = _configInfo.Validated ? "Validated" : "Not validated";
            if (_configInfo.ImportToExistingProject != null)
            {
                project.PRJ_Reference = validationStateText;
            }
            else
            {
                project.PRJ_Competence = validationStateText;
            }
        }

        /// <summary>
        /// Walks node inspections in model order and caches the last loaded catalog with its key,
        /// so consecutive inspections that use the same catalog load it only once through
        /// CatalogHelperRelation.
        /// </summary>
        private void UpdateNodeInspections()
        {
            Catalog currentCatalog = null;
            CatalogHelperRelation catalogHelper = new CatalogHelperRelation();
            string currentCatalogLoaded = string.Empty;
            foreach (var nodInsp in _vxModel.NodeInspections)
            {
                if (string.IsNullOrWhiteSpace(nodInsp.INS_Type))
                {
                    nodInsp.INS_Type = "TVI";
                }

                // A missing or zero control value marks the inspection old for a new project and
                // completed when importing into an existing one.
                if (nodInsp.INS_Control == null || nodInsp.INS_Control == 0)
                {
                    if (_configInfo.ImportToExistingProject == null)
                        nodInsp.V_INS_Old = true;
                    else
                        nodInsp.V_INS_Completed = true;
                }

                // An empty radial reference defaults to "12".
                if (string.IsNullOrWhiteSpace(nodInsp.INS_RadialRef))
                {
                    nodInsp.INS_RadialRef = "12";
                }

                #region DATA-2797 - custom enum type values handling
                // Code swaps: data source "OT" and several "X" values become "Z", while method "Z"
                // becomes "OT".
                if (nodInsp.INS_DataSource == "OT") nodInsp.INS_DataSource = "Z";
                if (nodInsp.INS_Purpose == "X") nodInsp.INS_Purpose = "Z";
                if (nodInsp.INS_Drainage == "X") nodInsp.INS_Drainage = "Z";
                if (nodInsp.INS_Method == "Z") nodInsp.INS_Method = "OT";
                if (nodInsp.INS_VideoMedia == "X") nodInsp.INS_VideoMedia = "Z";
                if (nodInsp.INS_PhotoMedia == "X") nodInsp.INS_PhotoMedia = "Z";
                if (nodInsp.INS_VideoType == "X") nodInsp.INS_VideoType = "Z";
                #endregion

                if (nodInsp.INS_Catalog_REF != null)
                {
                    // Observation-free inspections skip the catalog lookup entirely. GetCatalogKey
                    // returns null if the template ref is null.
                    if (nodInsp.NODOBS.Count != 0)
                    {
                        string catalogKey = GetCatalogKey(nodInsp.INS_Template_REF, nodInsp.INS_Catalog_REF);
                        // A null key clears the cache, so the next non-null key always reloads. A
                        // key that differs from the cached one loads a new catalog.
                        if (catalogKey == null)
                        {
                            currentCatalog = null;
                            currentCatalogLoaded = string.Empty;
                        }
                        else if (!catalogKey.Equals(currentCatalogLoaded))
                        {
                            currentCatalog = catalogHelper.PrepareCatalogHelper(catalogKey).Catalog;
                            currentCatalogLoaded = catalogKey;
                        }
                        UpdateNodeObservartionsScoring(nodInsp, currentCatalog);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a catalog. For each observation that has both ScoreH and a class
        /// reference, it finds a rating and copies ScoreH into ScoreS or ScoreO according to that
        /// rating's Score text.
        /// </summary>
        private void UpdateNodeObservartionsScoring(NODINSP inspection, Catalog catalog)
        {
            if (catalog == null)
            {
                return;
            }
            foreach (var observation in inspection.NODOBS)
            {
                if (observation.OBS_ScoreH != null)
                {
                    if (observation.OBS_Class_REF != null)
                    {
                        // Only a CodeMask exactly equal to OpCode matches, and the first such
                        // rating in catalog sort order is used.
                        var firstMatchingClass = catalog.Ratings(CatalogSortOrder.BySortOrder).Where(x => x.CodeMask == observation.OBS_OpCode).FirstOrDefault();
                        if (firstMatchingClass != null && !string.IsNullOrWhiteSpace(firstMatchingClass.Score))
                        {
                            // DATA-3003
                            var scoreParts = firstMatchingClass.Score.Split('|');
                            // With Score "5|2|" the second part is set, so ScoreH goes to ScoreS.
                            // With "5||3" only the third part is set, so it goes to ScoreO. A
                            // Score without '|' changes nothing, and ScoreS wins when both parts
                            // are set.
                            if (scoreParts.Length > 1 && !string.IsNullOrWhiteSpace(scoreParts[1]))
                            {
                                observation.OBS_ScoreS = observation.OBS_ScoreH;
                            }
                            else if (scoreParts.Length > 2 && !string.IsNullOrWhiteSpace(scoreParts[2]))
                            {
                                observation.OBS_ScoreO = observation.OBS_ScoreH;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same catalog caching as for node inspections. Each inspection's observations are also
        /// reordered, and the direction may be adjusted.
        /// </summary>
        private void UpdateSectionInspections()
        {
            Catalog currentCatalog = null;
            CatalogHelperRelation catalogHelper = new CatalogHelperRelation();
            string currentCatalogLoaded = string.Empty;
            // Built once per call so each to-node lookup is a dictionary hit; ToDictionary
            // requires OBJ_PK to be unique among nodes.
            Dictionary<Guid, NODE> nodesById = _vxModel.Nodes.ToDictionary(x => x.OBJ_PK);
            foreach (var secInsp in _vxModel.SectionInspections)
            {
                if (string.IsNullOrWhiteSpace(secInsp.INS_Type))
                {
                    secInsp.INS_Type = "TVI";
                }

                // Same control, code-swap and catalog handling as for node inspections, but
                // without the radial-reference default.
                if (secInsp.INS_Control == null || secInsp.INS_Control == 0)
                {
                    if (_configInfo.ImportToExistingProject == null)
                        secInsp.V_INS_Old = true;
                    else
                        secInsp.V_INS_Completed = true;
                }

                #region DATA-2797 - custom enum type values handling
                if (secInsp.INS_DataSource == "OT") secInsp.INS_DataSource = "Z";
                if (secInsp.INS_Purpose == "X") secInsp.INS_Purpose = "Z";
                if (secInsp.INS_Drainage == "X") secInsp.INS_Drainage = "Z";
                if (secInsp.INS_Method == "Z") secInsp.INS_Method = "OT";
                if (secInsp.INS_VideoMedia == "X") secInsp.INS_VideoMedia = "Z";
                if (secInsp.INS_PhotoMedia == "X") secInsp.INS_PhotoMedia = "Z";
                if (secInsp.INS_VideoType == "X") secInsp.INS_VideoType = "Z";
                #endregion

                // Unlike the node path, this has no null check on the catalog ref, so the key is
                // null when the template or catalog ref is null.
                string catalogKey = GetCatalogKey(secInsp.INS_Template_REF, secInsp.INS_Catalog_REF);
                if (catalogKey == null)
                {
                    currentCatalog = null;
                    currentCatalogLoaded = string.Empty;
                }
                else if (!catalogKey.Equals(currentCatalogLoaded))
                {
                    currentCatalog = catalogHelper.PrepareCatalogHelper(catalogKey).Catalog;
                    currentCatalogLoaded = catalogKey;
                }

                // Reordering and reversal run before the direction step; the direction step reads
                // only the remark text, which reversal does not change.
                UpdateSectionInspectionObservations(secInsp, currentCatalog);

                #region DATA-2782 - SECOBS in opposite direction
                foreach (var observation in secInsp.SECOBS)
                {
                    UpdateDirectionOnInspectionBasedOnObservation(observation, secInsp, secInsp.SECTION, nodesById);
                }
                #endregion
            }
        }

        /// <summary>
        /// Works on a copy sorted by OBS_SortOrder. Reversal and reordering change values on the
        /// shared observation objects, while the inspection's own collection keeps its order.
        /// </summary>
        private void UpdateSectionInspectionObservations(SECINSP inspection, Catalog catalog)
        {
            List<SECOBS> observations = inspection.SECOBS.OrderBy(x => x.OBS_SortOrder).ToList();

            #region DATAREQ-8 - ORDER OF OBSERVATIONS
            if (AreObservationsinOpositeDirection(observations))
            {
                ReverseObservations(observations);
            }
            AdjustStartObservationsOrder(observations);
            #endregion

            UpdateSectionObservartionsScoring(observations, catalog);
        }

        private void UpdateSectionObservartionsScoring(List<SECOBS> observations, Catalog catalog)
        {
            if (catalog == null)
            {
                return;
            }

            foreach (var observation in observations)
            {
                if (observation.OBS_ScoreH != null)
                {
                    if (observation.OBS_Class_REF != null)
                    {
                        var firstMatchingClass = catalog.Ratings(CatalogSortOrder.BySortOrder).Where(x => x.CodeMask == observation.OBS_OpCode).FirstOrDefault();
                        if (firstMatchingClass != null && !string.IsNullOrWhiteSpace(firstMatchingClass.Score))
                        {
                            // DATA-3003
                            var scoreParts = firstMatchingClass.Score.Split('|');
                            if (scoreParts.Length > 1 && !string.IsNullOrWhiteSpace(scoreParts[1]))
                            {
                                observation.OBS_ScoreS = observation.OBS_ScoreH;
                            }
                            else if (scoreParts.Length > 2 && !string.IsNullOrWhiteSpace(scoreParts[2]))
                            {
                                observation.OBS_ScoreO = observation.OBS_ScoreH;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the start-node observation at sort order 1 and the water-level observation directly
        /// after it, within the leading group of observations at the first distance. Only
        /// OBS_SortOrder values change; list positions stay.
        /// </summary>
        private void AdjustStartObservationsOrder(List<SECOBS> observations)
        {
            if (observations.Count == 0)
                return;

            // The scan stops at the first larger distance. If the group holds several start-node
            // or water-level observations, the last of each is used.
            decimal? commonPoint = observations[0].OBS_Distance;
            int startNodeIndex = -1;
            int waterLevelIndex = -1;

            int i;
            for (i = 0; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.OBS_Distance > commonPoint)
                {
                    break;
                }
                if (HaddmsHelper.IsStartNodeObservation(observation))
                {
                    startNodeIndex = i;
                }
                else if (HaddmsHelper.IsWaterLevelObservation(observation))
                {
                    waterLevelIndex = i;
                }
            }
            // Already in place: start node first, water level second.
            if (startNodeIndex == 0 && waterLevelIndex == 1)
            {
                return;
            }

            // Rotates the start node to sort order 1 and shifts each earlier observation up by
            // one.
            if (startNodeIndex > 0)
            {
                for (int j = 0; j < startNodeIndex; j++)
                {
                    observations[j].OBS_SortOrder++;
                }
                observations[startNodeIndex].OBS_SortOrder = 1;
            }

            // The water level target is directly after the start node, or sort order 0 without one.
            var waterLevelObservationSortOrderStart = startNodeIndex >= 0 ? observations[startNodeIndex].OBS_SortOrder + 1 : 0;
            // A water level that lay before the start node was already shifted by the rotation
            // above. For example, water 0 and start 2 give effective position 1, and no move is
            // needed.
            var effectiveWaterLevelIndex = waterLevelIndex < startNodeIndex ? waterLevelIndex + 1 : waterLevelIndex;

            // Worked example: orders [A=1, S=2, W=3] at one distance give start 1 and water 2. A
            // becomes 2 and S becomes 1, then A becomes 3 and W becomes 2, leaving S=1, W=2, A=3.
            if (effectiveWaterLevelIndex > 1)
            {
                for (int j = 0; j < waterLevelIndex; j++)
                {
                    if (j != startNodeIndex)
                        observations[j].OBS_SortOrder++;
                }
                observations[waterLevelIndex].OBS_SortOrder = waterLevelObservationSortOrderStart;
            }
        }

        /// <summary>
        /// Reverses the list, mirrors each observation, and renumbers the sort orders 1..n to match
        /// the new order. It then re-pairs continuous defect codes, which must happen after the
        /// list is reversed because the partner search looks backward.
        /// </summary>
        private void ReverseObservations(List<SECOBS> observations)
        {
            observations.Reverse();

            int end = observations.Count;
            for (int order = 0; order < end; order++)
            {
                var observation = observations[order];
                ReverseObservation(observation);
                observation.OBS_SortOrder = order + 1;
            }

            ReverseContinuousDefectCodes(observations);
        }

        private static void ReverseObservation(SECOBS obs)
        {
            const int CLOCK = 12;

            // OBS_ClockPos1 & OBS_ClockPos2: clock position at observation start and end
            // Clock positions will be adjusted to represent the correct position on the reversed observation
            var clockPos2 = obs.OBS_ClockPos2;
            // Start and end clock positions swap, and each is mirrored as 12 minus the value, with
            // 12 staying 12. For example, Pos1=3 and Pos2=5 become Pos1=7 and Pos2=9.
            obs.OBS_ClockPos2 = obs.OBS_ClockPos2 == null ? null : (obs.OBS_ClockPos1 == 12 ? 12 : 12 - obs.OBS_ClockPos1);
            obs.OBS_ClockPos1 = obs.OBS_ClockPos1 == null ? null : (clockPos2 == 12 ? 12 : 12 - clockPos2);

            // OBS_JointAngle: Joint / deviation angle (degree)
            // In Valvaria, distance between observation and start node is used, but for reversed observations, distance between observation and end node should be used. 
            // Therefore, OBS_JointAngle should be adjusted to be counterclockwise of previous value.
            // Example: 120° should be 180° - 120° = 60°
            obs.OBS_JointAngle = obs.OBS_JointAngle == null ? null : 180.0M - obs.OBS_JointAngle;

            // OBS_BendClkH: Clock position of the bend or a second bend
            // In Valvaria, distance between observation and start node is used, but for reversed observations, distance between observation and end node should be used. 
            // Therefore, OBS_BendClkH should be adjusted to be counterclockwise of previous value.
            // Example: 3 o'clock should be 12 - 3 = 9 o'clock
            obs.OBS_BendClkH = obs.OBS_BendClkH == null ? null : (obs.OBS_BendClkH == CLOCK ? CLOCK : CLOCK - obs.OBS_BendClkH);

            // Distance and distance-to-go swap, because the other end of the section is now the
            // origin.
            var temp = obs.OBS_Distance;
            obs.OBS_Distance = obs.OBS_DistanceToGo;
            obs.OBS_DistanceToGo = temp;
        }

        /// <summary>
        /// Each observation whose Code2 is "1" is paired with the nearest earlier one whose Code1
        /// ends with the same text. Their Code1 values swap, the partner becomes "1" and this one
        /// "9". The partner is not revisited, since the loop has already passed it.
        /// </summary>
        private void ReverseContinuousDefectCodes(List<SECOBS> observations)
        {
            for (int i = 0; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.OBS_CD_Code2 == "1")
                {
                    // If no partner is found this returns null, and the observation is left as it is.
                    var endCdObservation = GetCDEndObservation(observation, observations, i);
                    if (endCdObservation == null)
                        continue;
                    var startCdCode1 = endCdObservation.OBS_CD_Code1;
                    endCdObservation.OBS_CD_Code1 = observation.OBS_CD_Code1;
                    endCdObservation.OBS_CD_Code2 = "1";
                    observation.OBS_CD_Code1 = startCdCode1;
                    observation.OBS_CD_Code2 = "9";
                }
            }
        }

        /// <summary>
        /// Matches on Code1 without its first character, so a start code "X12" pairs with an
        /// earlier Code1 ending in "12". cdObs.OBS_CD_Code1 must be non-null and non-empty here.
        /// The search runs backward from i-1 and returns the nearest match.
        /// </summary>
        private SECOBS GetCDEndObservation(SECOBS cdObs, List<SECOBS> observations, int i)
        {
            i--;
            string cd = cdObs.OBS_CD_Code1.Substring(1);
            for (; i >= 0; i--)
            {
                var obs = observations[i];
                if (obs.OBS_CD_Code1 != null && obs.OBS_CD_Code1.EndsWith(cd))
                {
                    return obs;
                }
            }
            return null;
        }

        /// <summary>
        /// Treats the list as reversed when no observation at the first distance is a start-node
        /// observation and none at the last distance is an end-node observation. Either marker at
        /// its expected end keeps the order. An empty list is never reversed.
        /// </summary>
        private bool AreObservationsinOpositeDirection(List<SECOBS> observations)
        {
            if (observations.Count == 0)
                return false;

            var startDistance = observations[0].OBS_Distance;
            var endDistance = observations.Last().OBS_Distance;
            return !observations.Any(obs => (obs.OBS_Distance == startDistance && HaddmsHelper.IsStartNodeObservation(obs)) || (obs.OBS_Distance == endDistance && HaddmsHelper.IsEndNodeObservation(obs)));
        }

        /// <summary>
        /// Shape "Z" becomes "OT" only for types "COV" and "CHA"; class "Z" becomes "OT" only for
        /// "COV".
        /// </summary>
        private void UpdateNodeParts()
        {
            foreach (var nodeParts in _vxModel.NodeParts)
            {
                if (nodeParts.NOP_Shape == "Z")
                {
                    if (nodeParts.NOP_Type == "COV" || nodeParts.NOP_Type == "CHA")
                    {
                        nodeParts.NOP_Shape = "OT";
                    }
                }

                if (nodeParts.NOP_Class == "Z")
                {
                    if (nodeParts.NOP_Type == "COV")
                    {
                        nodeParts.NOP_Class = "OT";
                    }
                }
            }
        }

        private void UpdateNodes()
        {
            foreach (NODE node in _vxModel.Nodes)
            {
                HaddmsHelper.DefaultObjType(node);
                // DefaultObjType runs for every node, but code swaps apply only to nodes whose key
                // starts with "CN".
                if (node.OBJ_Key.StartsWith("CN"))
                {
                    #region DATA-2797 - custom enum type values handling
                    switch (node.OBJ_NodeType)
                    {
                        case "PG":
                            node.OBJ_NodeType = "GI";
                            break;
                        case "GY":
                            node.OBJ_NodeType = "GU";
                            break;
                        case "OF":
                            node.OBJ_NodeType = "OU";
                            break;
                        case "SK":
                            node.OBJ_NodeType = "SO";
                            break;
                    }

                    if (node.OBJ_ConstructionStyle == "Z") node.OBJ_ConstructionStyle = "OT";
                    if (node.OBJ_Importance == "Z") node.OBJ_Importance = "OT";
                    if (node.OBJ_LiningType == "Z") node.OBJ_LiningType = "OT";
                    #endregion
                }

                // OBJ_Spare15 becomes the cover point's Z, and the point keeps its X and Y.
                if (node.OBJ_Spare15 != null)
                {
                    node.UpdateCoverPoint(point => new SDK.GIS.Infrastructure.Dimension.Point3D
                    {
                        X = point.X,
                        Y = point.Y,
                        Z = (double)node.OBJ_Spare15.Value
                    });
                }
            }
        }
        private void UpdateSections()
        {
            var typeMappings = new [] { "EC", "DB", "GP", "DI", "SC", "LI", "CD", "OE", "CK", "RC", "ST" };
            foreach (SECTION section in _vxModel.Sections)
            {
                // Sections whose type exactly matches an entry in this list get OBJ_Type "SUR";
                // other sections keep their type.
                if (typeMappings.Contains(section.OBJ_SectionType))
                {
                    section.OBJ_Type = "SUR";
                }
            }
        }

        private string GetCatalogKey(Guid? templatePk, Guid? catalogPk)
        {
            // A null template or catalog ref gives a null key. The name is null when the catalog
            // is not assigned to the template, and the callers then use no catalog.
            if (templatePk == null || catalogPk == null)
                return null;
            // Takes the name of the first catalog assigned to the template whose Id matches.
            return TemplateCatalogProvider.GetWCTemplate(templatePk.Value).AssignedCatalogs.Where(x => x.Id == catalogPk.Value).Select(x => x.Name).FirstOrDefault();
        }
    }
}
