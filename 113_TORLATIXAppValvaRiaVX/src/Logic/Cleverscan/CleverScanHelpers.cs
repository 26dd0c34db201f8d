/*
 * Helpers for the scan integration that filter messages allowed in viewer mode, locate scan media
 * and project folders, and turn result enums into translated UI text. They also find and classify
 * observations, copy observation edits into outgoing messages, and push observation changes into
 * the open node form's model. Depth units are resolved from the current template, falling back to
 * the node's unit, then the project's unit, then meters. Most of them read the shared
 * WCProject.CurrentProject.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal static class CleverScanHelpers
    {
        /// <summary>
        /// Messages that change data, which the viewer-mode check rejects.
        /// </summary>
        private static Type[] MessageTypesDisallowedInViewerMode = new[]
        {
            typeof(ObservationDeleteInCleverscanMessage),
            typeof(ObservationChangedMessage),
            typeof(ObservationCreateInCleverscanMessage),
            typeof(ObservationAddPhotosMessage),
            typeof(SetMainPhotoMessage),
            typeof(UpdateDepthMessage),
            typeof(UpdateCoordinatesMessage)
        };
        /// <summary>
        /// Matches exact runtime types, so a subclass of a listed message type is still allowed.
        /// </summary>
        public static bool IsMessageAllowedInViewerMode(ICleverScanMessage message)
        {
            return !MessageTypesDisallowedInViewerMode.Any(mt => mt == message.GetType());
        }

        /// <summary>
        /// Prefers the first non-deleted "CSC" media, then the first "SCA" media regardless of its
        /// deleted flag. Each candidate counts only if its file name ends in EXPORT.X3D. Only the
        /// first record of each type is tested, so a later valid one of the same type is never
        /// reached.
        /// </summary>
        public static IObservationMedia GetAssociatedMedia(NODOBS observation)
        {
            IObservationMedia media;
            media = observation.AssociatedMedia.FirstOrDefault(mm => mm.OMM_Type == "CSC" && !mm.OMM_Deleted.HasValue);
            if (media != null && IsCleverScanFile(media.OMM_FileName))
            {
                return media;
            }

            media = observation.AssociatedMedia.FirstOrDefault(mm => mm.OMM_Type == "SCA");
            if (media != null && IsCleverScanFile(media.OMM_FileName))
            {
                return media;
            }

            return null;
        }

        /// <summary>
        /// Tries the ScanEx module path before the CleverScan module path and returns the first
        /// combined directory that exists, or null.
        /// </summary>
        public static string GetScanProjectFolder(WCProject project, string filePath)
        {
            string[] dirs = new[]
            {
                project.Directory.ModuleScanExPath,
                project.Directory.ModuleCleverScanPath,
            };
            for (int i = 0; i < dirs.Length; i++)
            {
                var directory = Path.Combine(dirs[i], filePath);
                if (Directory.Exists(directory))
                {
                    return directory;
                }
            }
            return null;
        }

        /// <summary>
        /// A case-insensitive suffix test: "scan_export.x3d" also matches, while null or blank
        /// input is false.
        /// </summary>
        public static bool IsCleverScanFile(string file)
        {
            if (string.IsNullOrWhiteSpace(file))
            {
                return false;
            }

            return file.EndsWith("EXPORT.X3D", StringComparison.InvariantCultureIgnoreCase);
        }


        /// <summary>
        /// Values 1 to 12 pass through unchanged; 0 or 13 become null.
        /// </summary>
        public static int? ValidateClockPosition(int clockPos)
        {
            if (clockPos < 1 || clockPos > 12)
            {
                return null;
            }
            return clockPos;
        }

        /// <summary>
        /// Success is split by whether an existing scan was replaced; unlisted types give an empty
        /// string.
        /// </summary>
        public static string GetUiMessageFromAttachScanResult(AttachScanResult scanResult)
        {
            switch (scanResult.Type)
            {
                case AttachScanResultType.Success:
                    return scanResult.WasScanReplaced ? CsTranslations.ScanForNodeUpdated : CsTranslations.NewScanAttached;
                case AttachScanResultType.Error:
                    return CsTranslations.FailedToAttachScan;
                case AttachScanResultType.UserCancel:
                    return CsTranslations.UserAbortedAddingScan;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The version is only used in the UnsupportedVersion message.
        /// </summary>
        public static string GetUiMessageForStartCsResult(CleverscanStartResult startResult, Version version)
        {
            switch (startResult)
            {
                case CleverscanStartResult.Success:
                    return CsTranslations.CleverScanIsLoading;
                case CleverscanStartResult.ExecutableNotFound:
                    return CsTranslations.CleverScanNotInstalled;
                case CleverscanStartResult.Error:
                    return CsTranslations.FailedToStartCleverscan;
                case CleverscanStartResult.TimedOutWaitingForInitialized:
                    return CsTranslations.TimedOutWaitingForCsInitialization;
                case CleverscanStartResult.Cancelled:
                    return CsTranslations.CleverScanStartCancelledByUser;
                case CleverscanStartResult.UnsupportedVersion:
                    return CsTranslations.CleverScanVersionTooOld(version);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only MediaDiscNeeded uses RequiredDiscNumber, to name the disc to insert.
        /// </summary>
        public static string GetUiMessageFromScanLoadResult(LoadScanResult loadScanResult)
        {
            switch (loadScanResult.Type)
            {
                case LoadScanResultType.Success:
                    return CsTranslations.CsProjectLoaded;
                case LoadScanResultType.Error:
                    return CsTranslations.ScanCouldNotBeLoaded;
                case LoadScanResultType.NoProjectFolderFound:
                    return CsTranslations.NoFolderFoundForCsProject;
                case LoadScanResultType.MediaDiscNeeded:
                    return CsTranslations.PleaseInsertDisc(loadScanResult.RequiredDiscNumber);
                case LoadScanResultType.Timeout:
                    return CsTranslations.TimedOutWaitingForProjectLoad;
                case LoadScanResultType.WaitingForCsToStart:
                    return CsTranslations.WaitingForCsToLoad;
                case LoadScanResultType.FailedToStartCleverScan:
                    return CsTranslations.FailedToStartCleverscan;
                case LoadScanResultType.MoreThanOneScanAttachedToInspection:
                    return CsTranslations.MoreThanOneScanIsAttachedToInspection;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException by default when the project's node form is missing or
        /// not a NodeForm; pass false to get null instead.
        /// </summary>
        public static NodeForm GetNodeForm(this WCProject project, bool throwException = true)
        {
            var nodeFrm = project.NodeForm as NodeForm;
            if (nodeFrm != null)
            {
                return nodeFrm;
            }
            if (throwException)
            {
                throw new System.InvalidOperationException("Node form is null");
            }
            return null;
        }

        /// <summary>
        /// Looks up the observation in the user database, skipping soft-deleted rows. Returns null
        /// when none matches.
        /// </summary>
        public static NODOBS FindObservation(Guid pk)
        {
            NODOBS foundObs = null;
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                foundObs = context.NODOBS.FirstOrDefault(o => o.OBS_PK == pk && o.OBS_Deleted == null);
            });
            return foundObs;
        }

        /// <summary>
        /// False when there is no default catalog or the op code is unknown. Otherwise true if the
        /// code's type flags include the inspection start or end bit.
        /// </summary>
        public static bool IsStartOrEndObservation(NODOBS observation)
        {
            if (WCProject.CurrentProject.DefaultCatalogNode == null)
            {
                return false;
            }

            var opCode = WCProject.CurrentProject.DefaultCatalogNode.GetOpCode(observation.OBS_OpCode);
            if (opCode == null)
            {
                return false;
            }

            long typeFlag = (long)opCode.CodeTypeFlag;
            return CoreLib.BitMaskTest(typeFlag, (long)CodeTypeFlag.InspectionStartType) || CoreLib.BitMaskTest(typeFlag, (long)CodeTypeFlag.InspectionEndType);
        }

        /// <summary>
        /// True only when the observation's inspection foreign key equals the context inspection's
        /// key; a null context or observation gives false.
        /// </summary>
        public static bool IsFromOpenedScan(this CleverScanContext context, NODOBS observation)
        {
            if (context == null)
            {
                return false;
            }
            if (observation == null)
            {
                return false;
            }
            if (observation.OBS_Inspection_FK != context.Inspection.INS_PK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when the part's node foreign key equals the context node's key; a null context
        /// or part gives false.
        /// </summary>
        public static bool HasNodePart(this CleverScanContext context, NODPART nodePart)
        {
            if (context == null)
            {
                return false;
            }
            if (nodePart == null)
            {
                return false;
            }
            if (nodePart.NOP_Node_FK != context.Node.OBJ_PK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing depth is treated as 0.
        /// </summary>
        public static decimal GetObservationRealDepth(NODOBS obs)
        {
            return obs.OBS_Depth.GetValueOrDefault();
        }

        /// <summary>
        /// Rejects anything that is not a NODOBS. The depth goes out in meters, converted from the
        /// context's observation unit, so with a centimeter unit a stored 150 is sent as 1.5. Clock
        /// positions are copied only when they were modified; otherwise the message keeps its
        /// earlier values.
        /// </summary>
        public static void UpdateFromObservationDialogResult(this IMessageWithObservation message, CleverScanContext cleverScanContext, ObservationDialogResult observationResult)
        {
            var obs = observationResult.Observation as NODOBS;
            if (obs == null)
            {
                throw new InvalidOperationException("Expected NODOBS but null or SECOBS was supplied");
            }
            message.ObsPk = obs.OBS_PK;
            message.ObservationCode = obs.OBS_OpCode;
            message.ObservationDescription = obs.OBS_Observation;
            message.DepthInMeters = UnitConverter.Convert(GetObservationRealDepth(obs), cleverScanContext.ObsDepthUnit, LengthUnit.Meter);
            if (observationResult.WasClockPositionModified)
            {
                message.ClockPositionFrom = obs.OBS_ClockPos1;
                message.ClockPositionTo = obs.OBS_ClockPos2;
            }
            message.ClockType = GetClockTypeStr(observationResult.ClockType);
        }

        /// <summary>
        /// These forwarders do nothing when no NodeForm is open, because they ask for it without
        /// throwing.
        /// </summary>
        public static void UpdateObservation(this CleverScanContext cleverScanContext, NODOBS obs)
        {
            GetNodeForm(WCProject.CurrentProject, false)?.Model.Observations.Update(obs);
        }

        public static void DeleteObservation(this CleverScanContext cleverScanContext, Guid obsId)
        {
            GetNodeForm(WCProject.CurrentProject, false)?.Model.Observations.Remove(obsId);
        }

        /// <summary>
        /// An unknown enum value throws InvalidEnumArgumentException instead of sending an
        /// unrecognized string.
        /// </summary>
        private static string GetClockTypeStr(ObservationClockType clockType)
        {
            switch (clockType)
            {
                case ObservationClockType.None:
                    return "none";
                case ObservationClockType.Range:
                    return "range";
                case ObservationClockType.Point:
                    return "point";
                default:
                    throw new InvalidEnumArgumentException(nameof(clockType), (int)clockType, typeof(ObservationClockType));
            }
        }

        public static void InsertObservation(this CleverScanContext cleverScanContext, NODOBS obs)
        {
            GetNodeForm(WCProject.CurrentProject, false)?.Model.InsertObservation(obs);
        }

        /// <summary>
        /// Uses the unit of the OBJ_DepthToInvert column in the "grid_n" template view if it has
        /// one, then the node's unit, then the project unit, then meters.
        /// </summary>
        public static LengthUnit GetNodeDepthUnit(NODE node)
        {
            var templateUnit = GetColumnUnitFromTemplate("grid_n", "OBJ_DepthToInvert");
            var unitFromTemplate = UnitHelpers.FromTemplateUnit(templateUnit);

            return unitFromTemplate ?? LengthUnitHelpers.ParseOrNull(node.OBJ_Unit) ?? LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject.ProjectUnit()) ?? LengthUnit.Meter;
        }

        /// <summary>
        /// Uses the same fallback chain as the node depth, but starts from the OBS_Depth column in
        /// the "grid_no" view. The fallback is the node's unit, not anything on the observation.
        /// </summary>
        public static LengthUnit GetObsDepthUnit(NODE node)
        {
            var templateUnit = GetColumnUnitFromTemplate("grid_no", "OBS_Depth");
            var unitFromTemplate = UnitHelpers.FromTemplateUnit(templateUnit);

            return unitFromTemplate ?? LengthUnitHelpers.ParseOrNull(node.OBJ_Unit) ?? LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject.ProjectUnit()) ?? LengthUnit.Meter;
        }

        /// <summary>
        /// Returns null when the current template, the named view or the bound column is missing,
        /// so callers fall back to other units.
        /// </summary>
        private static TORLATIX.ValvaRia.Template.TemplateUnits? GetColumnUnitFromTemplate(string viewName, string columnName)
        {
            var template = TORLATIX.ValvaRia.Template.TemplateCatalogProvider.GetWCTemplate(TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateNode.Id());
            if (template == null)
            {
                return null;
            }

            var view = template.Views?.FirstOrDefault(v => v.Name == viewName);
            if (view == null)
            {
                return null;
            }

            var column = view.Columns?.FirstOrDefault(c => c.BoundProperty.PropertyName == columnName);

            return column?.Unit;
        }

        /// <summary>
        /// The setter is internal, so only this assembly can change the flag.
        /// </summary>
        public static bool SuppressObservationChangeMessage { get; internal set; }
    }
}
