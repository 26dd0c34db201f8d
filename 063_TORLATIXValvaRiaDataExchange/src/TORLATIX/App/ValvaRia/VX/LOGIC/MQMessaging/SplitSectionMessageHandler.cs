using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Features;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.Standards;
using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Handles split-section messages by splitting the inspection object along distance
    /// </summary>
    /// <remarks> 
    ///<para>Incoming message is deserialized and used to split the inspection object along <c>SplitSectionMessage.SplitDistance</c>. 
    ///Because database related operations are done it must be executed in database related thread. To make this, <c>WCUserEntities.ExecuteAction</c> method is used, so splitting
    ///function is run inside <c>WCUserEntities.ExecuteAction</c>. This function provides established connection and passes it in the action performed by: <code>database.ExecuteAction(SplitSection)</code>.
    /// In this case database connection is being passed to lambda <c>dbContext</c> and function that should be performed has access to it i.e.:<code>_dbContext.SaveChanges()</code>. 
    /// </para>
    /// </remarks>
    [Plugin("MSGH_SPLIT_SECTION", "HANDLER_WCMsg", TORLATIX.ValvaRia.Variables.Constants.I_WC_TASKMANAGER_UNTESTED)]
    public class SplitSectionMessageHandler : IMQMessageHandler
    {
        private Dictionary<string, SECOBS> _continousDefectsToClose = new Dictionary<string, SECOBS>();
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.SplitSectionMessageHandler";
        private static readonly ILogger _logger = Logger.Get(nameof(SplitSectionMessageHandler));
        private const string SPLIT_NODE_PREFIX = "Auto_GN_";

        /// <summary>
        /// Database context inside which all changes related to this object will go
        /// </summary>
        private WCUSEREntities _dbContext;

        /// <summary>
        /// Observation marking section start - to be used when new part inspection is created
        /// </summary>
        private SECOBS _startObs;

        /// <summary>
        /// Observation marking start of the water level section - to be used when new part inspection is created
        /// </summary>
        private SECOBS _waterLevelObs;

        /// <summary>
        /// Observation marking inspection end
        /// </summary>
        private SECOBS _endObs;

        /// <summary>
        /// Video for section start
        /// </summary>
        private SECOBSMM _inspectionVideo;

        /// <summary>
        /// Number of continous defect numbers assigned to the current inspection
        /// </summary>
        private int _currentInspectionLastCDNumber;

        /// <summary>
        /// Catalog helper of the inspection's catalog, used to generate observation texts
        /// </summary>
        private CatalogHelper _catalogHelper;

        /// <summary>
        /// Define logic of handling <c>SplitSectionMessage</c>. Created message is being deserialized and prepared for selecting database record 
        /// (<see cref="SplitSectionMessage"/>).
        /// </summary>
        /// <param name="message">Serialized split section message containing PK of section to be used and a value for split distance</param>
        public void Handle(string message)
        {
            var splitMessage = MQTools.Deserialize<TORLATIX.ValvaRia.SDK.GIS.Features.SplitSectionFeature.SplitSectionMessage>(message);

            // All reads and writes run on the database thread through this action, using the
            // context it supplies.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                _dbContext = dbContext;
                var section = _dbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == splitMessage.Id);
                if (section == null)
                {
                    _logger.Info($"Can't find section with PK={splitMessage.Id}. Split operation aborted");
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MissingSectionToSplit", "Can't find section to split."));
                    // Returning here skips SaveAndSendMessages, so nothing is stored.
                    return;
                }

                SplitSection(section, splitMessage.SplitDistance);
                // Everything added or marked deleted during the split is saved here in one call.
                _dbContext.SaveAndSendMessages();
                _dbContext = null;
            });
        }

        /// <summary>
        /// Splits the loaded <see cref="SECTION"/> over calculated distance and update database
        /// </summary>
        private void SplitSection(SECTION section, decimal splitDistance)
        {
            var shape = ShapeWKT.Parse(section.OBJ_Shape_WKT);
            if (shape == null || shape.ShapeState != ShapeState.Valid)
            {
                _logger.Info($"Section with PK={section.OBJ_PK} is missing valid shape. Split operation aborted");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "InvalidSectionShape",
                    "Section to split has is invalid shape. Split operation aborted."));
                return;
            }

            if (!(shape is ILineShape lineShape))
            {
                _logger.Info(
                    $"Section with PK={section.OBJ_PK} is not a LineString or MultiLineString. Split operation aborted");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "IncorrectShapeType",
                    "Section to split has incorrect shape type. Split operation aborted."));
                return;
            }

            // Divide shape into parts. Second part is starting at point where we split the line,
            // we are using it to create node representing that spot
            var shapeLength = shape.GetLength() - (double)splitDistance;
            var firstPart = lineShape.CreateSubShape(0d, (double)splitDistance);
            var secondPart = lineShape.CreateSubShape((double)splitDistance, shapeLength);

            var inspection = GetLatestInspection(section);
            if (inspection == null)
            {
                _logger.Info($"Section with PK={section.OBJ_PK} has no inspection. Split operation aborted");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MissingInspectionToSplit",
                    "Section to split has no inspection. Split operation aborted."));
                return;
            }

            var splitNode = PrepareSplitNode(section, secondPart.Points.First());
            if (splitNode == null)
            {
                _logger.Info("Failed to create split node. Please check if from node exists and contains inspection");
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CantCreateFromNode",
                    "Failed to create split node. Please check if from node exists and contains inspection."));
                return;
            }

            // Inspection direction 1 sets the From node when a part is prepared and the To node
            // when it is finalized. Observation distances then run from the far end, so the split
            // is re-expressed as the remainder length. For example, a 50 m pipe split at 20 m
            // gives 30 m.
            if ((inspection.INS_InspectionDir ?? 0) == 1)
            {
                // Inspection was done in PIPE direction, so splitDistance is distance from startNode TO the split node. To use it later
                // we need distance from the split node to inspection end
                splitDistance = (decimal)shapeLength;
            }

            // Guid.Empty is passed when the inspection has no catalog reference.
            _catalogHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
            var change = 0m;
            var hasSplitDefects = false;
            var totalSortorder = 0;
            // Copy only observations that should not be removed and are sorted properly
            var existingObservations = inspection.Observations.Where(x => x.OBS_Deleted == null)
                .OrderBy(x => x.OBS_Distance)
                .ThenBy(x => x.OBS_SortOrder)
                .ToList();
            // Only the last observation by distance and sort order is checked. If it is not
            // flagged End, no end observation is added at the split.
            FindEndObservation(existingObservations);

            // The first part always begins at the inspection's own start node. It takes its shape
            // from UpdateSectionShape with zero offset.
            var currentPart = PrepareNewPart(inspection, GetStartNode(inspection), out totalSortorder);
            UpdateSectionShape(secondPart, firstPart, currentPart, change, shape.Measurement);
            // When there are no observations, two empty parts are still created. The first part
            // gets length 0 and the second gets the split distance.
            if (existingObservations.Count == 0)
            {
                // re-create empty inspection
                FinalizeInspection(currentPart, splitNode, 0);
                currentPart = PrepareNewPart(inspection, splitNode, out totalSortorder);
                UpdateSectionShape(secondPart, firstPart, currentPart, splitDistance, shape.Measurement);
                FinalizeInspection(currentPart, GetEndNode(inspection), 0);
                _dbContext.MarkDeleted(section);
                return;
            }

            var relativeDistance = 0m;
            for (var i = 0; i < existingObservations.Count; i++)
            {
                var obs = (SECOBS)existingObservations[i];
                // This is computed before the split check and again after it, because change moves
                // to splitDistance inside the block.
                relativeDistance = (obs.OBS_Distance - change) ?? 0m;
                // The first observation strictly beyond the split closes the current part.
                // Observations at exactly the split distance stay in the first part. This block
                // runs at most once, because hasSplitDefects is never reset.
                if (!hasSplitDefects && obs.OBS_Distance > splitDistance)
                {
                    hasSplitDefects = true;
                    // The first call sets the part's end node. Open defects and the end
                    // observation are added after it, so the second call repeats UpdateDistances
                    // and auto-scoring to include those new observations.
                    FinalizeInspection(currentPart, splitNode, splitDistance);
                    CloseContinousDefects(currentPart, splitDistance, ref totalSortorder,splitNode);
                    CreateEndObservation(currentPart, splitNode, splitDistance, totalSortorder++);
                    FinalizeInspection(currentPart, splitNode, splitDistance);
                    // Create another part of inspection
                    change = splitDistance;
                    relativeDistance = (obs.OBS_Distance - change) ?? 0m;
                    currentPart = PrepareNewPart(currentPart, splitNode, out totalSortorder);
                    UpdateSectionShape(secondPart, firstPart, currentPart, change, shape.Measurement);
                    // Defects still open at the split restart at distance 0 in the new part, so
                    // the part keeps the continuous defect.
                    RecreateContinousDefects(currentPart, ref totalSortorder,splitNode);
                }

                if (!string.IsNullOrWhiteSpace(obs.OBS_CD_Code2))
                {
                    HandleContinousDefectObservation(currentPart, obs, relativeDistance, totalSortorder++);
                }
                else
                {
                    CopyObservation(currentPart, obs, relativeDistance, totalSortorder++);
                }
            }

            // The last part ends at the original end node. Its inspected length is the relative
            // distance of its final observation.
            FinalizeInspection(currentPart, GetEndNode(inspection), relativeDistance);

            // Original section is deleted, the new parts replace it
            _dbContext.MarkDeleted(section);
        }

        /// <summary>
        /// Finds latest <see cref="SECINSP"/> of the <see cref="SECTION"/>
        /// </summary>
        /// <param name="section">current section</param>
        private SECINSP GetLatestInspection(SECTION section)
        {
            return section.SECINSP.Where(x => x.INS_Deleted == null)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
        }

        private NODE PrepareSplitNode(SECTION section, Point3D nodePosition)
        {
            // The split node inherits its project and its copied inspection from the section's
            // From node, whatever the inspection direction.
            var fromNode = _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF);
            if (fromNode == null)
            {
                return null;
            }

            var fromNodeInspection = fromNode.NODINSP.Where(x => x.INS_Deleted == null)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
            if (fromNodeInspection == null)
            {
                return null;
            }

            var shape = ShapeWKT.ToWKTString(new List<Point3D> { nodePosition });
            return CreateSplitNode(fromNodeInspection, shape);
        }

        /// <summary>
        /// Performs calculations on distanceFromLastSplit to prepare observation depending on its types, directions and links
        /// </summary>
        /// <remarks>
        /// If observation is a start of a continous defect it is copied into new inspection its newly generated PK saved and all link 
        /// attributes are generated correctly
        /// If observation is continous defect wrapper we always copy it but if its too close to the split distance we should remove the wrapper
        /// by modifying code to 9 from 1 and clearing all link attributes
        /// </remarks>
        private void HandleContinousDefectObservation(SECINSP latestPartInspection, SECOBS obs,
            decimal distanceFromLastSplit, int sortOrder)
        {
            const decimal minDistance = 1m;
            if (obs.OBS_CD_Code2 == "1")
            {
                // Start of continous defect - continous defects either starts that the end of the split inspection
                // or inside - we need to change its code from 1 (start of cd) to 9 (end of cd not related to any other record)
                // to preserve its validity. We need to store its original PK so we will be able to re-link it to proper end of the cd
                var copy = CopyObservation(latestPartInspection, obs, distanceFromLastSplit, sortOrder);
                // Starts are renumbered per part as S01, S02 and so on. The dictionary key stays
                // the original number without its first letter, so the matching end can still find
                // this copy.
                copy.OBS_CD_Code1 =
                    $"S{++_currentInspectionLastCDNumber:00}"; // Code1 is referenced from CD in MonsterValvaRia, from start it points to its end
                latestPartInspection.SECOBS.Add(copy);
                // The key drops the one-letter prefix of Code1. The end observation looks it up
                // the same way.
                _continousDefectsToClose[obs.OBS_CD_Code1.Substring(1)] = copy;
            }
            else if (obs.OBS_CD_Code2 == "9")
            {
                // End of continous defect - if we need to split in the middle of CD we need to remove this observation
                // otherwise we just copy it release it from original CD group
                var startPk = obs.OBS_CD_Code1;
                var newObs = CopyObservation(latestPartInspection, obs, distanceFromLastSplit, sortOrder);
                latestPartInspection.SECOBS.Add(newObs);
                // Each end (code 9) must follow its start (code 1) in distance and sort order. The
                // indexer throws if the start was not stored under this number.
                var existingPart = _continousDefectsToClose[startPk.Substring(1)];
                _continousDefectsToClose.Remove(startPk.Substring(1));
                // An end lying less than 1 unit from the start of the part loses its link. The
                // stored start copy is taken out of its inspection and the context, so it is not
                // saved.
                if (distanceFromLastSplit < minDistance)
                {
                    // Remove F observation - first remove its code (9 + Fxx). In MonsterValvaRia there is no way to create 2
                    // observations pointing at the same code (single F) or start (two ones) and that should not be created accordingly
                    // thay should be treated as misconceouse records. As such they are being converted to observation describing start or cd
                    newObs.OBS_CD_Code1 = null;
                    newObs.OBS_CD_Code2 = null;
                    newObs.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(newObs.OBS_OpCode, newObs);
                    // remove start observation forcing it to be not processed by next iteration
                    existingPart.SECINSP.SECOBS.Remove(existingPart);
                    // Then we must remove that record saved in dictionary
                    _dbContext.SECOBS.Detach(existingPart);
                }
                else
                {
                    // Start observation is not located in the split destance, updating CD code to not get mixed up with anything else
                    newObs.OBS_CD_Code1 = $"F{existingPart.OBS_CD_Code1.Substring(1)}";
                }
            }
        }

        /// <summary>
        /// Copies not ended continous defects into new inspection and prepare section for closing it
        /// </summary>
        private void CloseContinousDefects(SECINSP latestPartInspection, decimal distanceFromLastSplit, ref int sortOrder,NODE node)
        {
            // The dictionary is left intact here. RecreateContinousDefects needs the same open
            // entries to restart them in the next part.
            var startPks = new List<string>(_continousDefectsToClose.Keys);
            foreach (var startPk in startPks)
            {
                var itemToSplit = _continousDefectsToClose[startPk];
                var newObs = CopyObservation(latestPartInspection, itemToSplit, distanceFromLastSplit, sortOrder++);
                // Each still-open start is closed at the split with a code 9 end. It takes the
                // same number with an F prefix and is placed at the split node's position.
                newObs.OBS_CD_Code1 = $"F{newObs.OBS_CD_Code1.Substring(1)}";
                newObs.OBS_CD_Code2 = "9";
                newObs.OBS_Shape_WKT = node.OBJ_Shape_WKT;
                
                latestPartInspection.SECOBS.Add(newObs);
            }
        }

        private void RecreateContinousDefects(SECINSP latestPartInspection, ref int sortOrder,NODE node)
        {
            // Continuous defect numbering restarts at 01 for each new part.
            _currentInspectionLastCDNumber = 0;
            foreach (var existingCD in _continousDefectsToClose.ToList())
            {
                var newObs = CopyObservation(latestPartInspection, existingCD.Value, 0, sortOrder++);
                newObs.OBS_CD_Code1 = $"S{++_currentInspectionLastCDNumber:00}";
                newObs.OBS_Shape_WKT = node.OBJ_Shape_WKT;
                // The entry now points at the new part's start, so a later end observation links
                // to this copy.
                _continousDefectsToClose[existingCD.Key] = newObs;
                latestPartInspection.SECOBS.Add(newObs);
            }
            
        }

        /// <summary>
        /// Creates a copy of provided <see cref="SECOBS"/> linked to the new inspection
        /// </summary>
        private SECOBS CopyObservation(SECINSP inspection, SECOBS obs, decimal distance, int sortOrder, bool moveMedia = true)
        {
            var copy = new SECOBS();
            // Fields are copied including the PK, then a new PK is assigned so that the copy is a
            // separate row.
            copy.CopyFrom(obs, "OBS_", copyAll: true);
            copy.OBS_PK = Guid.NewGuid();
            copy.OBS_Distance = distance;
            copy.OBS_SortOrder = sortOrder;
            copy.OBS_TimeStamp = DateTime.Now;
            inspection.SECOBS.Add(copy);
            // The media records are moved to the copy, not duplicated. The original observation
            // keeps none of them. Template copies (start, water level, end at the split) move none.
            foreach (var video in moveMedia ? obs.SECOBSMM.ToList() : new List<SECOBSMM>())
            {
                video.ParentObservation = copy;
                // A CLI record is remembered so that each later part's start observation gets its
                // own copy of that video.
                if (video.OMM_Type == "CLI")
                {
                    _inspectionVideo = video;
                }
            }

            // The latest copied start or water-level observation becomes the template that
            // PrepareNewPart puts at distance 0 of each following part.
            if (((CodeTypeFlag)copy.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.InspectionStartType))
            {
                _startObs = copy;
            }

            if (copy.OBS_OpCode == "WL")
            {
                _waterLevelObs = copy;
            }

            return copy;
        }

        private void FindEndObservation(List<IObservation> observations)
        {
            if (observations.Count > 0)
            {
                var lastObservation = observations.Last();
                if (((CodeTypeFlag)lastObservation.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.InspectionEndType))
                {
                    _endObs = (SECOBS)lastObservation;
                }
            }
        }

        /// <summary>
        /// Creates a copy of <see cref="NODE"/> used in base inspection and return the copy. Created node is not checked for being a valid one
        /// </summary>
        private NODE CreateSplitNode(NODINSP baseNodeInsp, string nodeShape)
        {
            var node = new NODE
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Key = GetNodeName(),
                OBJ_Type = "CON",
                OBJ_NodeType = "GN",
                OBJ_Shape_WKT = nodeShape,
                OBJ_ProfileState = "New",
                OBJ_Project_FK = baseNodeInsp.NODE.OBJ_Project_FK
            };
            if (baseNodeInsp != null)
            {
                var insp = new NODINSP();
                insp.CopyFrom(baseNodeInsp, "INS_", copyAll: true);
                insp.INS_PK = Guid.NewGuid();
                // The node inspection is attached through its NODE reference, so it is added
                // together with the node.
                insp.INS_StartDate = insp.INS_StartTime = DateTime.Now;
                insp.NODE = node;
            }

            _dbContext.NODE.AddObject(node);
            return node;
        }

        /// <summary>
        /// Applied necessary logic to finalize new inspection - set end node, recalculate distances and apply autoscoring
        /// </summary>
        private void FinalizeInspection(SECINSP inspection, NODE node, decimal distance)
        {
            var newSection = inspection.SECTION;
            if ((inspection.INS_InspectionDir ?? 0) == 1)
            {
                newSection.OBJ_ToNode_REF = node.OBJ_PK;
                // Generated split nodes (GN) carry no depth or invert, so those values are cleared
                // rather than inherited.
                if (node.OBJ_NodeType == "GN")
                {
                    newSection.OBJ_ToNodeDepth = null;
                    newSection.OBJ_ToNodeInvert = null;
                }
            }
            else
            {
                newSection.OBJ_FromNode_REF = node.OBJ_PK;
                // With this direction the section key follows its From node key plus the section's
                // suffix.
                newSection.OBJ_Key = node.OBJ_Key + newSection.OBJ_PLRSuffix;
                if (node.OBJ_NodeType == "GN")
                {
                    newSection.OBJ_FromNodeDepth = null;
                    newSection.OBJ_FromNodeInvert = null;
                }
            }

            UpdateDistances(inspection, distance);
            AutoScoringCommon.DoAutoScoring(inspection);
        }

        /// <summary>
        /// Copy provided end observation into current inspection, cleanup timectr and set Q1 to the key of the node
        /// </summary>
        private void CreateEndObservation(SECINSP inspection, NODE node, decimal distance, int sortOrder)
        {
            if (_endObs != null)
            {
                var endObsCopy = CopyObservation(inspection, _endObs, distance, sortOrder++, false);
                endObsCopy.OBS_TimeCtr = null;
                endObsCopy.OBS_Q1_Value = node.OBJ_Key;
                inspection.SECOBS.Add(endObsCopy);
                endObsCopy.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(endObsCopy.OBS_OpCode, endObsCopy);
            }
        }

        private void UpdateDistances(SECINSP inspection, decimal maxDistance)
        {
            inspection.INS_InspectedLength = maxDistance;
            // Update distances to go
            foreach (var eachObservation in inspection.SECOBS.ToList())
            {
                eachObservation.OBS_DistanceToGo = maxDistance - eachObservation.OBS_Distance;
            }
        }

        /// <summary>
        /// Prepare <see cref="SECINSP"/> object that will be used as new part
        /// </summary>
        /// <remarks>
        /// Basic inspection attributes are copied and new PK is generated, section is copied and linked to the current node, start and water level
        /// observations are copied too
        /// </remarks>
        private SECINSP PrepareNewPart(SECINSP oldInsp, NODE node, out int sortOrder)
        {
            sortOrder = 0;
            var newSection = new SECTION();
            // The PK, number, sort order, timestamp, shape and system fields are excluded. The
            // shape is set later by UpdateSectionShape.
            newSection.CopyFrom(oldInsp.SECTION, "OBJ_", true, new[] { "OBJ_PK", "OBJ_Number", "OBJ_SORTORDER", "OBJ_TIMESTAMP", "OBJ_SECTION_REF", "OBJ_SYSDATA", "OBJ_SHAPE_WKT" });
            newSection.OBJ_PK = Guid.NewGuid();
            if ((oldInsp.INS_InspectionDir ?? 0) == 1)
            {
                newSection.OBJ_FromNode_REF = node.OBJ_PK;
                newSection.OBJ_Key = node.OBJ_Key + newSection.OBJ_PLRSuffix;
                if (node.OBJ_NodeType == "GN")
                {
                    newSection.OBJ_FromNodeDepth = null;
                    newSection.OBJ_FromNodeInvert = null;
                }

            }
            else
            {
                newSection.OBJ_ToNode_REF = node.OBJ_PK;
                if (node.OBJ_NodeType == "GN")
                {
                    newSection.OBJ_ToNodeDepth = null;
                    newSection.OBJ_ToNodeInvert = null;
                }
            }

            newSection.OBJ_ProfileState = "New";

            var newInspection = new SECINSP();
            newInspection.CopyFrom(oldInsp, "INS_", copyAll: true);
            newInspection.INS_PK = Guid.NewGuid();
            // The copied control value is reset to 0 for the new part.
            newInspection.INS_Control = 0;
            newInspection.SECTION = newSection;

            if (_startObs != null)
            {                
                var startObsCopy = CopyObservation(newInspection, _startObs, 0, sortOrder++, false);
                startObsCopy.OBS_TimeCtr = null;
                // The start observation's Q1 holds the key of the node the part begins at.
                startObsCopy.OBS_Q1_Value = node.OBJ_Key;
                startObsCopy.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(startObsCopy.OBS_OpCode, startObsCopy);
                if (_inspectionVideo != null)
                {
                    var videoCopy = new SECOBSMM();
                    videoCopy.CopyFrom(_inspectionVideo, "OMM_", copyAll: true);
                    videoCopy.OMM_PK = Guid.NewGuid();
                    videoCopy.OMM_Observation_FK = startObsCopy.OBS_PK;
                    startObsCopy.SECOBSMM.Add(videoCopy);
                    startObsCopy.V_OBS_Clip = true;
                }
            }

            if (_waterLevelObs != null)
            {                
                var waterLevelObsCopy = CopyObservation(newInspection, _waterLevelObs, 0, sortOrder++, false);
                waterLevelObsCopy.OBS_TimeCtr = null;
                waterLevelObsCopy.OBS_Observation = _catalogHelper?.Catalog.GenerateObservationText(waterLevelObsCopy.OBS_OpCode, waterLevelObsCopy);
            }

            _dbContext.SECTION.AddObject(newSection);
            return newInspection;
        }
        
        /// <summary>
        /// Decides which part of divided inspection should be used and define it as inspection's section - will bew applied only to one part of
        /// the inspection
        /// </summary>
        private void UpdateSectionShape(ShapeWKT upstreamPart, ShapeWKT downstreamPart, SECINSP inspection,
            decimal lastSplitDistance, MeasurementType measurementType)
        {
            // The choice depends on direction and offset. Direction 1 with offset 0 takes the
            // first argument. Direction 1 with a non-zero offset takes the second. Any other
            // direction works the other way round.
            var useFirstPart = (inspection.INS_InspectionDir ?? 0) == 1;
            if (lastSplitDistance > 0m)
            {
                useFirstPart = !useFirstPart;
            }

            var shapeToUse = useFirstPart ? upstreamPart : downstreamPart;
            // A null shape gives a null WKT and length 0.
            inspection.SECTION.OBJ_Shape_WKT = shapeToUse?.ToWKTString(measurementType);
            inspection.SECTION.OBJ_Length = (decimal?)(shapeToUse?.GetLength() ?? 0);
        }

        /// <summary>
        /// Retrieves start node of inspected section
        /// </summary>
        private NODE GetStartNode(SECINSP inspection)
        {
            var nodeId = (inspection.INS_InspectionDir ?? 0) == 1
                ? inspection.SECTION.OBJ_FromNode_REF
                : inspection.SECTION.OBJ_ToNode_REF;
            // This throws if the referenced node does not exist in the context.
            return _dbContext.NODE.First(x => x.OBJ_PK == nodeId);
        }

        /// <summary>
        /// Retrieves end node of inspected section
        /// </summary>
        private NODE GetEndNode(SECINSP inspection)
        {
            var nodeId = (inspection.INS_InspectionDir ?? 0) == 1
                ? inspection.SECTION.OBJ_ToNode_REF
                : inspection.SECTION.OBJ_FromNode_REF;
            return _dbContext.NODE.First(x => x.OBJ_PK == nodeId);
        }

        /// <summary>
        /// Generated next avialbale node name using <see cref="SPLIT_NODE_PREFIX"/>
        /// </summary>
        private string GetNodeName()
        {
            // Keys are compared as strings. The four-digit zero padding keeps this order numeric
            // up to 9999.
            var latestName = _dbContext.NODE.Where(node => node.OBJ_Deleted == null && node.OBJ_Key.StartsWith(SPLIT_NODE_PREFIX))
                .OrderByDescending(node => node.OBJ_Key)
                .Select(node => node.OBJ_Key)
                .FirstOrDefault();

            int number = 0;
            if (latestName != null)
            {
                // If the suffix does not parse, the number stays 0, so the next name ends in 0001.
                // For example, Auto_GN_0007 gives Auto_GN_0008.
                int.TryParse(latestName.Substring(SPLIT_NODE_PREFIX.Length), out number);                
            }
            return $"{SPLIT_NODE_PREFIX}{++number:0000}";
        }
    }
}
