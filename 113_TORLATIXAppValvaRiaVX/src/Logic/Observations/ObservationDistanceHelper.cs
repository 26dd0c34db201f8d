/*
 * Applies a newly entered distance to an observation and keeps the values that depend on it in
 * step: the inspection's inspected length, the section length or node depth, and each
 * observation's distance-to-go. SetNewDistance runs ValidDistanceForDefect first and stops with a
 * message box when a check fails. Only after that does it write the distance, derive the furthest
 * distance, update the inspected length and the parent total, and refresh the distance-to-go
 * values. GetUpdateData separately loads an observation, its inspection, the parent and the
 * non-deleted sibling observations from the entity context. It picks pipe or node tables and their
 * distance field names. All updates change the passed entities in memory, and no code here saves
 * the context.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core.UI.Extensions;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.Logging;
using ValvaRia.Validation.DataEntry.BRAREZA;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    internal static class ObservationDistanceHelper
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        private static object SenderForMessages = new object();

        /// <summary>
        /// Pipes read section observations and their distance fields; every other object reads node
        /// observations, where depth takes the place of distance. The observation and the
        /// inspection must both exist and must not be soft-deleted, otherwise
        /// InvalidOperationException is thrown. Observations holds only the inspection's
        /// non-deleted observations, cast to EntityObject so both branches return the same shape.
        /// </summary>
        public static UpdateDistanceData GetUpdateData(WCUSEREntities context, bool isPipe, Guid inspectionPk, Guid observationId)
        {
            if (isPipe)
            {
                var observation = context.SECOBS.FirstOrDefault(obs => obs.OBS_Deleted == null && obs.OBS_PK == observationId);
                if (observation == null)
                {
                    throw new InvalidOperationException($"Failed to find observation with id = {observationId}");
                }

                var inspection = context.SECINSP.FirstOrDefault(i => i.INS_Deleted == null && i.INS_PK == inspectionPk);
                if (inspection == null)
                {
                    throw new InvalidOperationException($"Failed to find inspection with pk {inspectionPk}");
                }

                var section = inspection.SECTION;
                var observations = inspection.SECOBS.Where(o => o.OBS_Deleted == null).Cast<EntityObject>().ToList();
                return new UpdateDistanceData
                {
                    Parent = section,
                    Inspection = inspection,
                    ModifiedObservation = observation,
                    Observations = observations,
                    DistanceField = nameof(SECOBS.OBS_Distance),
                    DistanceToGoField = nameof(SECOBS.OBS_DistanceToGo)
                };
            }
            else
            {
                var observation = context.NODOBS.FirstOrDefault(obs => obs.OBS_Deleted == null && obs.OBS_PK == observationId);
                if (observation == null)
                {
                    throw new InvalidOperationException($"Failed to find observation with id = {observationId}");
                }

                var inspection = context.NODINSP.FirstOrDefault(n => n.INS_Deleted == null && n.INS_PK == inspectionPk);
                if (inspection == null)
                {
                    throw new InvalidOperationException($"Failed to find inspection with pk {inspectionPk}");
                }

                var node = inspection.NODE;
                var observations = inspection.NODOBS
                    .Where(o => o.OBS_Deleted == null)
                    .Cast<EntityObject>()
                    .ToList();
                return new UpdateDistanceData
                {
                    Parent = node,
                    Inspection = inspection,
                    ModifiedObservation = observation,
                    Observations = observations,
                    DistanceField = nameof(NODOBS.OBS_Depth),
                    DistanceToGoField = nameof(NODOBS.OBS_DepthToGo)
                };
            }
        }

        /// <summary>
        /// Rejected distances show the validation messages separated by blank lines and return
        /// (false, false, false), leaving the observation unchanged. On success the second and
        /// third result values report whether the parent's total length or depth and the inspected
        /// length were written.
        /// </summary>
        public static SetDistanceResult SetNewDistance(WCUSEREntities context, IObservationObjectModel obsModel, IObservation modifiedObs, decimal distance)
        {
            var validDistanceResult = ValidDistanceForDefect(obsModel, modifiedObs, distance);
            if (!validDistanceResult.IsValid)
            {
                VXMessageBox.Show(string.Join(Environment.NewLine + Environment.NewLine, validDistanceResult.Messages), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return new SetDistanceResult(false, false, false);
            }

            modifiedObs.V_OBS_Distance = distance;

            // This is the furthest distance over the model's observations; an empty or all-null
            // set yields decimal.MinValue, which the next check lifts to the new distance.
            // Example: others at 3 and 8 with a new distance of 12 give 12.
            var maxOtherDistance = obsModel.Observations.Max(obs => ((IObservation)obs.DataObject).V_OBS_Distance) ?? decimal.MinValue;
            if (maxOtherDistance < distance)
            {
                maxOtherDistance = distance;
            }

            var minLength = obsModel.Observations.Min(obs => ((IObservation)obs.DataObject).V_OBS_Distance);
            // For templates whose name contains ISYBAU, a negative smallest distance extends the
            // total by its size. Example: distances from -1.5 to 10 give 10 + 1.5 = 11.5.
            if (minLength < 0 && obsModel.Template.Name.ToUpper().Contains("ISYBAU"))
            {
                var oldValue = maxOtherDistance;
                var height = obsModel.Observations.Min(obs => ((IObservation)obs.DataObject).V_OBS_Distance) * -1;
                maxOtherDistance = oldValue + height.Value;
            }

            // The result chooses below whether every observation's distance-to-go is recalculated
            // or only the modified one's.
            var setInspectedLength = UpdateInspectedLength(distance, obsModel, modifiedObs);

            // Pipes may grow or reset the section length, while nodes only ever raise the depth to
            // invert; maxOtherDistance is the candidate total in both cases.
            var totalLengthRequiresUpdate = obsModel.IsPipe
                ? UpdateSectionLength((SECTION)modifiedObs.ParentInspection.ParentMainObject, maxOtherDistance)
                : UpdateNodeDepth((NODE)modifiedObs.ParentInspection.ParentMainObject, maxOtherDistance);

            // INFO: This must be done first because the parent changed
            if (setInspectedLength)
            {
                if (!obsModel.IsPipe)
                {
                    // A node's total is at least its stored depth to invert (null counts as 0), so
                    // distance-to-go is measured from the deeper of the two. Example: observations
                    // reach 2.4 and depth to invert is 3.0, so 3.0 is used.
                    var depthToInvert = ((NODE)modifiedObs.ParentInspection.ParentMainObject).OBJ_DepthToInvert ?? 0.0m;
                    maxOtherDistance = maxOtherDistance < depthToInvert ? depthToInvert : maxOtherDistance;
                }

                AdjustDistanceToGo(obsModel, modifiedObs, maxOtherDistance);
            }
            else
            {
                // When the inspected length is unchanged, only the modified observation's
                // distance-to-go is refreshed, from the same furthest distance.
                modifiedObs.V_OBS_DistanceToGo = maxOtherDistance - modifiedObs.V_OBS_Distance;
            }

            // INFO: Must be done too, because it may have to be adjusted even if all inspection lengts already fit
            if (obsModel.IsPipe)
            {
                // The model's row data objects are cast to SECOBS, which matches the pipe branch
                // this runs in.
                AutoCreateLateralsService.MaintainObservationLateralConnection(obsModel.Observations.Select(t => (SECOBS)t.DataObject));
            }

            return new SetDistanceResult(true, totalLengthRequiresUpdate, setInspectedLength);
        }

        /// <summary>
        /// With GeneralSettings_AlwaysUpdateSectionLength on, the stored length follows the
        /// furthest distance exactly and can shrink; otherwise it only grows. A null stored length
        /// counts as 0. Example: a stored 50 and a furthest distance of 45 write 45 only when the
        /// setting is on. The method returns true only when OBJ_Length was written.
        /// </summary>
        private static bool UpdateSectionLength(SECTION section, decimal maxDistance)
        {
            var updateRequired = false;
            var dbSectionLength = section.OBJ_Length ?? 0m;
            if (TORLATIX.ValvaRia.UISettings.Current.GeneralSettings_AlwaysUpdateSectionLength)
            {
                if (dbSectionLength != maxDistance)
                {
                    updateRequired = true;
                    section.OBJ_Length = maxDistance;
                }
            }
            else if (dbSectionLength < maxDistance)
            {
                updateRequired = true;
                section.OBJ_Length = maxDistance;
            }

            return updateRequired;
        }

        /// <summary>
        /// Raises OBJ_DepthToInvert to the given depth when it is smaller (null counts as 0) and
        /// never lowers it; it returns whether the value was written.
        /// </summary>
        private static bool UpdateNodeDepth(NODE node, decimal depth)
        {
            var updateRequired = false;
            if ((node.OBJ_DepthToInvert ?? 0.0m) < depth)
            {
                node.OBJ_DepthToInvert = depth;
                updateRequired = true;
            }

            return updateRequired;
        }

        /// <summary>
        /// Orders by the named distance field, then the time counter, then the timestamp, reading
        /// each value by field name so section and node observations can share one ordering.
        /// </summary>
        private static IOrderedEnumerable<EntityObject> OrderObservations(System.Collections.Generic.List<EntityObject> observations, string distanceField)
        {
            return observations.OrderBy(obs => obs.GetValue(distanceField)).ThenBy(obs => obs.GetValue("OBS_TimeCtr")).ThenBy(obs => obs.GetValue("OBS_TimeStamp"));
        }

        private static void AdjustDistanceToGo(IObservationObjectModel obsModel, IObservation modifiedObs, decimal totalLength)
        {
            // Distance-to-go is total minus the observation's own distance, set for the modified
            // observation and then for every row in the model, so all rows use one reference
            // total. Example: a total of 12 and a distance of 4 give 8; a null distance gives a
            // null distance-to-go.
            modifiedObs.V_OBS_DistanceToGo = totalLength - modifiedObs.V_OBS_Distance;

            foreach (ObservationRowModel r in obsModel.Observations)
            {
                var observation = (IObservation)r.DataObject;
                observation.V_OBS_DistanceToGo = totalLength - observation.V_OBS_Distance;
            }
        }

        /// <summary>
        /// A continuous defect has both code fields filled; if either one is null or empty, the
        /// observation does not count as one.
        /// </summary>
        private static bool IsContinousDefect(IObservation observation)
        {
            return !string.IsNullOrEmpty(observation.OBS_CD_Code2) && !string.IsNullOrEmpty(observation.OBS_CD_Code1);
        }

        /// <summary>
        /// A null model returns an empty, valid result. The BRAREZA range check applies only to
        /// templates whose names contain "-8" and PACP, LACP or MACP.
        /// </summary>
        public static ValidationResult ValidDistanceForDefect(IObservationObjectModel obsModel, IObservation modifiedObs, decimal distance)
        {
            var result = new ValidationResult();
            if (obsModel == null)
            {
                return result;
            }

            string tpl_Key = obsModel.Template.Name.ToUpperInvariant();
            if (tpl_Key.Contains("-8") && (tpl_Key.Contains("PACP") || tpl_Key.Contains("LACP") || tpl_Key.Contains("MACP")))
            {
                result = BrarezaDataEntryValidation.CheckDistanceOrDepth(result, distance);
            }

            if (modifiedObs != null && IsContinousDefect(modifiedObs))
            {
                // A null stored distance is passed to the continuous-defect checks as a previous
                // value of 0.
                var oldDistance = modifiedObs.V_OBS_Distance ?? 0.0m;
                _ = ValidateDistanceForContinuousDefect(result, obsModel, modifiedObs, distance, oldDistance, tpl_Key);
            }

            return result;
        }

        private static ValidationResult ValidateDistanceForContinuousDefect(ValidationResult currentResult, IObservationObjectModel obsModel, IObservation modifiedObs, decimal distance, decimal oldDistance, string tpl_Key)
        {
            // Observations of the same continuous defect share the code's number after its first
            // character. Example: A1 and B1 belong together, B11 does not.
            var cdNumber = modifiedObs.OBS_CD_Code1.Substring(1);
            // Siblings are the non-deleted observations with a non-blank first code whose number
            // matches, taken in their stored sort order.
            var relatedObs = obsModel.Observations
                .Select(obsRowModel => obsRowModel.DataObject as IObservation)
                .Where(obs => !string.IsNullOrWhiteSpace(obs.OBS_CD_Code1) && !obs.OBS_Deleted.HasValue && obs.OBS_CD_Code1.Substring(1) == cdNumber)
                .OrderBy(obs => obs.OBS_SortOrder)
                .ToList();

            // The range checks run only when at least two observations share the number. Nodes use
            // the MACP variant and all other base types use the PACP/LACP one, and both receive
            // the template's unit.
            if (relatedObs.Count > 1)
            {
                var unit = obsModel.Template.Unit();
                if (obsModel.BaseObjectType == TORLATIX.Core.SewerItemType.Node)
                {
                    currentResult = BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectMacp(currentResult, modifiedObs, distance, oldDistance, relatedObs, tpl_Key, unit);
                }
                else
                {
                    currentResult = BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectPacpLacp(currentResult, modifiedObs, distance, oldDistance, relatedObs, tpl_Key, unit);
                }
            }

            return currentResult;
        }

        /// <summary>
        /// Computes the span from the nearest to the furthest distance over the other observations
        /// plus the new distance. Example: others at 2 and 10 with a new distance of 12 give 12 - 2
        /// = 10; with no others, a new distance of 5 gives 5 - 0 = 5. INS_InspectedLength is
        /// written, and true returned, only when the value differs.
        /// </summary>
        private static bool UpdateInspectedLength(decimal distance, IObservationObjectModel obsModel, IObservation modifiedObs)
        {
            var modifiedObsId = modifiedObs.OBS_PK;

            var updateRequired = false;

            // minDistance holds the largest distance among the other observations, defaulting to
            // the new distance, and minDistanceInspected holds the smallest, defaulting to 0.
            var minDistance = obsModel.Observations.Where(rowModel => rowModel.Id != modifiedObsId).Max(rowModel => ((IObservation)rowModel.DataObject).V_OBS_Distance) ?? distance;
            var minDistanceInspected = obsModel.Observations.Where(rowModel => rowModel.Id != modifiedObsId).Min(rowModel => ((IObservation)rowModel.DataObject).V_OBS_Distance) ?? 0;
            if (minDistanceInspected > distance)
            {
                minDistanceInspected = distance;
            }

            if (minDistance < distance)
            {
                minDistance = distance;
            }

            var combinedInspectedLength = minDistance - minDistanceInspected;

            if (modifiedObs.ParentInspection.INS_InspectedLength != combinedInspectedLength)
            {
                modifiedObs.ParentInspection.INS_InspectedLength = combinedInspectedLength;
                updateRequired = true;
            }

            return updateRequired;
        }
    }
}
