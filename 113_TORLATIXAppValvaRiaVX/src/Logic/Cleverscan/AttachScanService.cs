/*
 * Attaches a CleverScan scan, read from a folder holding export.x3d or from a zip archive, to a
 * node in the current project's user database. The public AttachScan entry points find or create
 * the node, pick or create an inspection and a scan observation, and copy the scan files and any
 * video into the project folders. They then record the copied files as observation media and
 * inspection documents, update the node depth and coordinates, and save only on success. Answers
 * the user gives in dialogs (group, op code, replace action, video overwrite) are cached in
 * instance fields. They are shared across calls and cleared at the start of each inspection-level
 * attach while DisplayDialogForAllAttachOperations is true.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Units;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using static TORLATIX.ValvaRia.Standards.CatalogHelper;
using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;
using TORLATIX.ValvaRia.Template;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.DIALOGS;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// Attaches a scanned node to a ValvaRia database.
    /// </summary>
    internal class AttachScanService
    {
        #region Fields

        private readonly ILogger _logger = Logger.Get<AttachScanService>(VXComponent.CleverScan);
        /// <summary>
        /// Op code for the scan observation, chosen once by FindOrCreateCsObservation and reused
        /// until the cached answers are cleared; null means no scan-type op code was chosen.
        /// </summary>
        private OpCode _selectedOpCode;

        /// <summary>
        /// Cached answer of the replace-or-new-inspection dialog; Unknown means the dialog has not
        /// been answered yet.
        /// </summary>
        private AttachScanDialogResult _attachScanForExitingNodeDialogResult;

        /// <summary>
        /// Shall the existing video be overwritten with new scan video.
        /// </summary>
        private bool? _overwritteVideo;
        /// <summary>
        /// Group prefix used for node keys under the Strang naming format; null means not asked
        /// yet, while an empty string is a given answer and is not asked again.
        /// </summary>
        private string _strangGroup;

        #endregion

        #region Methods - public

        /// <summary>
        /// Builds a scan info from a message and delegates to the CleverScanScanInfo overload. The
        /// scan date is the last write time of export.x3d in the message's scan folder.
        /// </summary>
        public AttachScanResult AttachScan(AttachScanMessage message, bool? alwaysTakeScanCoordinates = null)
        {
            if (WCProject.CurrentProject == null)
            {
                return AttachScanResult.Error;
            }

            var x3dFile = new FileInfo(Path.Combine(message.ScanPath, "export.x3d"));
            var scanInfo = new CleverScanScanInfo
            {
                ScanDate = x3dFile.LastWriteTime,
                ManholeName = message.ScanName,
                ScanPath = x3dFile.FullName,
                DepthInMeters = message.DepthInMeters
            };


            // alwaysTakeScanCoordinates is passed on as the overwrite flag: true replaces node
            // coordinates without asking, false never replaces existing ones, and null asks the
            // user.
            return AttachScan(scanInfo, alwaysTakeScanCoordinates);
        }

        /// <summary>
        /// Runs the whole attach inside one database action, so the node, inspection, observation
        /// and media changes go through the same context. Save is only called when the observation
        /// attach reports success; on cancel or error nothing is saved here.
        /// </summary>
        public AttachScanResult AttachScan(CleverScanScanInfo scanInfo, bool? overwritteScanCoordinates = null)
        {
            if (WCProject.CurrentProject == null)
            {
                return AttachScanResult.Error;
            }

            var attachResult = new AttachScanResult(AttachScanResultType.Error, "");
            // attachResult is assigned inside the lambda and read after ExecuteAction returns, so
            // it starts as an error result in case the lambda never assigns it.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                // A null node means the user cancelled the group question, which is reported as
                // Cancelled.
                var node = CreateOrGetNode(dbContext, scanInfo.ManholeName, out var wasNodeAdded);
                if (node == null)
                {
                    attachResult = AttachScanResult.Cancelled;
                    return;
                }

                // The inspection selected in the project view is preferred, but only if it belongs
                // to this node; otherwise the node's latest usable inspection is used, or a new
                // one is created.
                var inspection = GetSelectedInspectionForNode(dbContext, node.OBJ_PK) ?? CreateOrGetFirstInspection(node);
                attachResult = AttachScanToObservation(inspection, null, scanInfo);
                // Taken from the entity state, so a node created by CreateOrGetNode and not yet
                // saved counts as added.
                attachResult.WasNodeAdded = node.EntityState == EntityState.Added;

                if (attachResult.IsSuccess())
                {
                    if (scanInfo.DepthInMeters.HasValue)
                    {
                        // The depth is applied through the result's context, whose node is the one
                        // the scan was just attached to.
                        UpdateNodeDepth(attachResult.Context, scanInfo.DepthInMeters.Value);
                    }

                    UpdateCoordinatesMessage(scanInfo, node, overwritteScanCoordinates);

                    dbContext.SaveAndSendMessages();
                }
            });
            return attachResult;
        }


        /// <summary>
        /// Reads location.txt for the scan and extracts X, Y and Z values from "label value" pairs
        /// separated by spaces or colons. Each value's '.' and ',' become the current culture's
        /// decimal separator before parsing. Returns false when there is no location text or all
        /// three values are zero; otherwise it returns whether the node's shape was changed.
        /// </summary>
        internal bool UpdateCoordinatesMessage(CleverScanScanInfo scanInfo, NODE node, bool? overwritteScanCoordinates = null)
        {
            var dataFromLocationTxt = GetLocationString(scanInfo);
            if (string.IsNullOrWhiteSpace(dataFromLocationTxt))
            {
                return false;
            }

            var decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            double x = 0;
            double y = 0;
            double z = 0;

            // Example: "X: 12.5 Y: 3,25 Z: 100" gives tokens X, 12.5, Y, 3,25, Z, 100. A comma
            // inside a number stays in its token because only spaces and colons split.
            var dataTokens = dataFromLocationTxt.Trim().Split(new[] {' ', ':'}).Select(t => t.Trim()).Where(t => !string.IsNullOrEmpty(t)).ToArray();

            // Tokens are read in pairs, so an odd trailing token is ignored; unknown labels are
            // skipped, and labels match case-insensitively through ToUpper.
            for (int i = 0; i < dataTokens.Length - 1; i += 2)
            {
                var type = dataTokens[i].ToUpper();
                var dataToken = dataTokens[i + 1];
                // Under a culture with ',' as separator, "12.5" becomes "12,5" and parses as 12.5.
                // A value that fails to parse leaves its coordinate at zero, because TryParse sets
                // its out value to 0 on failure.
                dataToken = dataToken.Replace(".", decimalSeparator).Replace(",", decimalSeparator);

                if (type == "X")
                {
                    double.TryParse(dataToken, out x);
                }
                else if (type == "Y")
                {
                    double.TryParse(dataToken, out y);
                }
                else if (type == "Z")
                {
                    double.TryParse(dataToken, out z);
                }
            }

            if (x == 0 && y == 0 && z == 0)
            {
                return false;
            }

            return UpdateCoordinatesMessage(new Point3D(x, y, z), node, overwritteScanCoordinates);
        }

        /// <summary>
        /// Writes the rounded position into the node's WKT shape unless an existing parsed shape
        /// already holds it or the caller or user declines. Returns true only when OBJ_Shape_WKT
        /// was set.
        /// </summary>
        internal static bool UpdateCoordinatesMessage(Point3D position, NODE node, bool? overwritteScanCoordinates = null)
        {

            var rounding = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            // Rounding uses the shared measurement setting, default 3 decimals, so 12.34567
            // becomes 12.346 before any comparison.
            position = new Point3D(Math.Round(position.X, rounding), Math.Round(position.Y, rounding), Math.Round(position.Z, rounding));
            if (!string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT))
            {
                var shape = ShapeWKT.Parse(node.OBJ_Shape_WKT);
                // A shape that does not parse is simply replaced below; a deleted shape is still
                // compared against the scan position before being replaced.
                if (shape != null)
                {
                    var originPosition = shape.Points.First();
                    // A difference under 0.01 between the shape's first point and the new position
                    // counts as the same place, so no question is asked and nothing is written.
                    if (overwritteScanCoordinates == false || (originPosition - position).Length < 0.01)
                    {
                        return false;
                    }

                    // Only the null flag asks; true falls through and overwrites without a dialog.
                    if (overwritteScanCoordinates == null)
                    {
                        var vmainForm = Super.TheMainForm;
                        vmainForm.Activate();
                        var result = VXMessageBox.Show(
                            vmainForm,
                            CsTranslations.OverwriteCoordinatesMessageText(node.OBJ_Key, originPosition, position),
                            CsTranslations.OverwriteCoordinatesMessageCaption(),
                            MessageBoxButtons.YesNo);
                        if (result == DialogResult.No)
                        {
                            return false;
                        }
                    }
 
                }
            }

            // The new shape always holds just the scan position, as a single-point MULTIPOINT with
            // a Z value.
            node.OBJ_Shape_WKT = ShapeWKT.ToWKTString(
                new List<Point3D> { position }, WKTType.MULTIPOINT, MeasurementType.ZType);
   
            return true;
        }

        /// <summary>
        /// Returns the raw text of location.txt, or null when the file does not exist. For a folder
        /// scan, it reads the file next to the scan file. For a zip, it reads the first entry whose
        /// file name is location.txt, in whatever folder of the archive.
        /// </summary>
        private static string GetLocationString(CleverScanScanInfo scanInfo)
        {
            string storageDataFromLocationTxt = null;
            if (!scanInfo.IsZipFile)
            {
                var scanPath = new FileInfo(scanInfo.ScanPath);
                var locationFileName = Path.Combine(scanPath.Directory.FullName, "location.txt");

                if (!File.Exists(locationFileName))
                {
                    return null;
                }
                storageDataFromLocationTxt = File.ReadAllText(locationFileName);
            }
            else
            {
                using (var archive = ZipFile.Open(scanInfo.ZipFilePath, ZipArchiveMode.Read))
                {
                    var locationFileEntry = archive.Entries.FirstOrDefault(x => x.Name == "location.txt");
                    if (locationFileEntry == null)
                    {
                        return null; 
                    }
                    using (var reader = new StreamReader(locationFileEntry.Open()))
                    {
                        storageDataFromLocationTxt = reader.ReadToEnd();
                    }
                }
            }

            return storageDataFromLocationTxt;
        }

        /// <summary>
        /// Decides which inspection and observation receive the scan, asking the user when the
        /// inspection already has a live CleverScan media entry, then attaches it. The inspection's
        /// start date and time are then set to the scan date.
        /// </summary>
        public AttachScanResult AttachScanToObservation(NODINSP inspection, NODOBS selectedObservation, CleverScanScanInfo scanInfo)
        {
            bool scanWasReplaced = false;
            bool inspectionWasAdded = false;
            // With per-call dialogs enabled, every cached answer is cleared, so each attach asks
            // again. With it disabled, answers from an earlier call on the same instance,
            // including the Strang group, are reused for batch imports.
            if (DisplayDialogForAllAttachOperations)
            {
                _attachScanForExitingNodeDialogResult = AttachScanDialogResult.Unknown;
                _selectedOpCode = null;
                _overwritteVideo = null;
                _strangGroup = null;
            }


            _logger.Info("AttachScanToObservation");
            // A zip scan is not checked here because its ScanPath is a path inside the archive,
            // not a file on disk.
            if (!scanInfo.IsZipFile && !CleverScanHelpers.IsCleverScanFile(scanInfo.ScanPath))
            {
                throw new Exception("Expected scan path");
            }

            // Only the first live observation flagged as CleverScan and its first live CSC media
            // decide whether the inspection already carries a scan.
            var csObservation = inspection.NODOBS.FirstOrDefault(o => !o.OBS_Deleted.HasValue && o.V_OBS_CleverScan);
            var scanMedia = csObservation?.NODOBSMM?.FirstOrDefault(m => (m.OMM_Type == "CSC" && !m.OMM_Deleted.HasValue));

            if (scanMedia != null)
            {
                _logger.Info("Scan is already associated with inspection, ask user");
                AttachScanDialogResult result = ShowScanAlreadyAssociatedWithInspectionDialog();
                _logger.Info("User choice: {0}", result);
                switch (result)
                {
                    case AttachScanDialogResult.CreateNewInspection:
                        // A new inspection on the same node gets a fresh observation, so the
                        // existing scan stays untouched.
                        inspection = CreateNewInspection(inspection.NODE);
                        csObservation = null;
                        selectedObservation = null;
                        inspectionWasAdded = true;
                        break;

                    case AttachScanDialogResult.ReplaceExistingKeepObservations:
                        scanWasReplaced = true;
                        break;

                    case AttachScanDialogResult.ReplaceExistingRemoveObservations:
                        // The scan observation itself is kept and reused; only the other
                        // observations and the node parts are soft-deleted.
                        RemoveObservationsNodeParts(inspection, csObservation);
                        scanWasReplaced = true;
                        break;

                    case AttachScanDialogResult.Cancelled:
                        return AttachScanResult.Cancelled;

                    default:
                    case AttachScanDialogResult.Unknown:
                        return AttachScanResult.Error;
                }
            }

            // choose observation
            csObservation = csObservation ?? selectedObservation ?? FindOrCreateCsObservation(inspection);
            if (csObservation == null)
            {
                return AttachScanResult.Cancelled; // user cancelled opcode selecting
            }

            // An empty folder name makes the copy step generate a new unique scan folder.
            var result1 = AttachScanToObservation(csObservation, string.Empty, scanInfo);
			inspection.INS_StartDate = scanInfo.ScanDate;
			inspection.INS_StartTime = scanInfo.ScanDate;
            result1.WasScanReplaced = scanWasReplaced;
            result1.WasInspectionAdded = inspectionWasAdded;
            return result1;
        }

        /// <summary>
        /// Soft-deletes by stamping the current time: every observation of the inspection except
        /// the given one, and every part of the node, across all its inspections.
        /// </summary>
        private void RemoveObservationsNodeParts(NODINSP inspection, NODOBS observation)
        {
            var otherObservations = inspection.Observations.Where(o => !ReferenceEquals(o, observation));
            foreach (var otherObs in otherObservations)
            {
                // hide/delete them
                otherObs.OBS_Deleted = DateTime.Now;
            }

            var node = inspection.NODE;
            foreach (var nodePart in node.NODPART)
            {
                nodePart.NOP_Deleted = DateTime.Now;
            }
        }

        /// <summary>
        /// Performs the file and record work for one observation. It copies the scan files into the
        /// project, attaches the video, registers export.x3d as the observation's scan media, and
        /// registers external photos as inspection documents. It then broadcasts the attach. The
        /// copy runs first because the video search and photo lookup read from the copied folder,
        /// not the source.
        /// </summary>
        public AttachScanResult AttachScanToObservation(NODOBS observation, string scanFolderName, CleverScanScanInfo scanInfo)
        {
            var inspection = observation.NODINSP;
            var node = inspection.NODE;
            var scanPath = scanInfo.IsZipFile ? CopyScanFilesFromZipToVxProject(node.OBJ_Key, scanFolderName, scanInfo) : CopyScanFilesToVxProject(node.OBJ_Key, scanFolderName, scanInfo.ScanPath);
            CopyScanVideoFile(node, observation, scanPath);

            var x3dPath = Path.Combine(scanPath, "export.x3d");
            AddOrUpdateObservationMedia(observation, x3dPath);

            // Only the folder name is kept, because media and document paths are stored relative
            // to the CleverScan module folder.
            var scanFolder = Path.GetFileName(scanPath);

            AttachDocumentsAsNodeInspectionDocuments(inspection, scanFolder);

            Messaging.SpreadMessage(this, TORLATIX.Core.Messages.OBSERVATION_MEDIA_ATTACHED_SCAN_DATA, new[] { x3dPath, scanInfo.ScanPath });

            var scanContext = CleverScanContext.FromObservation(observation, scanFolder);
            return new AttachScanResult(AttachScanResultType.Success, scanPath, scanContext);
        }

        /// <summary>
        /// Converts the scan depth from meters into the node's depth unit, rounds it with the
        /// measurement setting, and stores it as the depth to invert. With exactly one CleverScan
        /// observation on the node, a new depth not greater than the current one is skipped.
        /// Example: current 2.5, scan 2.3, one scan observation keeps 2.5; with two scan
        /// observations the depth becomes 2.3.
        /// </summary>
        public void UpdateNodeDepth(CleverScanContext context, decimal depthInMeters)
        {
            var node = context.Node;

            var depth = UnitConverter.Convert(depthInMeters, LengthUnit.Meter, context.NodeDepthUnit);

            var rounding = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            depth = Math.Round(depth, rounding);

            // Counts CleverScan observations over all inspections of the node by joining them with
            // the observation set of the project's user database.
            var obsAndInsps = from insp in node.NODINSP
                join obs in WCProject.CurrentProject.UserDatabase.Entity.NODOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                select new
                {
                    insp = insp,
                    obs = obs
                }
                into obsAndInsp
                where obsAndInsp.obs.V_OBS_CleverScan
                select obsAndInsp;

            var csObservationCount = obsAndInsps.Count();
            if (csObservationCount == 1 && depth <= node.OBJ_DepthToInvert)
            {
                _logger.Info("Current height of node '{0}' ('{1}') is not lower than '{2}', skip updating it", node.OBJ_Key, node.OBJ_DepthToInvert, depth);
                return;
            }

            _logger.Info("Updating height of node '{0}' from '{1}' to '{2}'", node.OBJ_Key, node.OBJ_DepthToInvert, depth);
            node.OBJ_DepthToInvert = depth;
        }

        #endregion

        #region Methods - private

        /// <summary>
        /// Looks up a live node by key and creates one when none exists. Under the Strang format,
        /// the key is prefixed with a group asked once and cached. For example, group "A" and scan
        /// "MH1" give "A__MH1", with OBJ_Group "A" and asset number "MH1". Returns null only when
        /// the group question is cancelled.
        /// </summary>
        private NODE CreateOrGetNode(WCUSEREntities dbContext, string objKey, out bool wasNodeAdded)
        {
            string nodeObjKey = objKey;
            if (WCProject.CurrentProject.AutonamingAutoNameFormat == AutoNameFormat.Strang)
            {
                if (_strangGroup == null)
                {
                    _strangGroup = AskForGroup(dbContext);
                    if (_strangGroup == null)
                    {
                        wasNodeAdded=false;
                        return null;
                    }
                }

                nodeObjKey = _strangGroup + "__" + objKey;
            }

            var existingNode = dbContext.NODE.FirstOrDefault(n => n.OBJ_Key == nodeObjKey && n.OBJ_Deleted == null);
            if (existingNode !=null)
            {
                _logger.Info("Found node with OBJ_Key = {0}", objKey);
                wasNodeAdded = false;
                return existingNode;
            }

            _logger.Info("Node with OBJ_Key = {0}, does not exist, creating new", objKey);
            var node =  WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true);
            node.OBJ_Key = nodeObjKey;
            if (WCProject.CurrentProject.AutonamingAutoNameFormat == AutoNameFormat.Strang)
            {
                node.OBJ_Group = _strangGroup;
                node.OBJ_AssetNumber = objKey;
            }
            // New nodes are placed after the highest existing sort order.
            node.OBJ_SortOrder = dbContext.NODE.Max(n => n.OBJ_SortOrder) + 1;
            dbContext.NODE.AddObject(node);
            wasNodeAdded = true;

            return node;
        }

        /// <summary>
        /// Offers the existing distinct node groups in alphabetical order, or a single empty entry
        /// when no node has a group. Returns null on cancel. Otherwise it returns the selected
        /// text, or an empty string, and stores it in _strangGroup.
        /// </summary>
        private string AskForGroup(WCUSEREntities dbContext)
        {
            var items = new List<ListBoxItem>();
            var groups = dbContext.NODE.Where(x => x.OBJ_Group != null).Select(x => x.OBJ_Group).Distinct().OrderBy(x => x).ToList();
            if (groups.Count > 0)
            {
                items.AddRange(groups.Select(group => new ListBoxItem(null, group)));
            }
            else if (items.Count == 0 || items[0].Text != string.Empty)
            {
                items.Insert(0, new ListBoxItem(null, string.Empty));
            }
            
            using (var dialog = new QuestionDialog(CsTranslations.EnterStrangGroupMessage, CsTranslations.EnterStrangGroupTitle, true, items))
            {
                var mainForm = Super.TheMainForm;
                mainForm.Activate();
                dialog.ShowDialog(mainForm);
                if (dialog.DialogResult == DialogResult.Cancel)
                {
                    return null;
                }
                return _strangGroup = dialog.SelectedText ?? string.Empty;
            }
        }

        /// <summary>
        /// Picks the live inspection with the latest start date whose control value is zero or
        /// unset, and creates a new inspection when none qualifies.
        /// </summary>
        private NODINSP CreateOrGetFirstInspection(NODE node)
        {
            var firstInspection = node.NODINSP
                .OrderByDescending(insp => insp.INS_StartDate)
                .FirstOrDefault(insp => !insp.INS_Deleted.HasValue && insp.INS_Control.GetValueOrDefault() == 0);
            if (firstInspection != null)
            {
                _logger.Info("Node {0} already had inspection attached, using it", node.OBJ_Key);
                return firstInspection;
            }

            _logger.Info("Creating new inspection for node {0}", node.OBJ_Key);
            return CreateNewInspection(node);
        }

        /// <summary>
        /// Creates a TVI inspection using the project's default node catalog, current template and
        /// default TVI job, and adds it to the node's inspection collection.
        /// </summary>
        private NODINSP CreateNewInspection(NODE node)
        {
            var inspection = WCProject.CurrentProject.ObjectCreator.New<NODINSP>();
            inspection.INS_Type = "TVI";
            inspection.INS_Node_FK = node.OBJ_PK;
            inspection.INS_Catalog_REF = WCProject.CurrentProject.DefaultCatalogNode.Id;
            inspection.INS_Template_REF = WCProject.CurrentProject.CurrentTemplateNode.Id();
            inspection.INS_Purpose = String.Empty;
            inspection.INS_Job_FK = WCProject.CurrentProject.GetDefaultJob("TVI").JOB_PK;
            node.NODINSP.Add(inspection);

            return inspection;
        }

        /// <summary>
        /// Returns the observation that will carry the scan, or null when the user cancels the op
        /// code choice. It chooses among the scan-type op codes of the inspection's catalog: a
        /// dialog for several, the only one for one, and none for zero. A live observation with
        /// that code is reused; otherwise a new one is added.
        /// </summary>
        private NODOBS FindOrCreateCsObservation(NODINSP insp)
        {
            if (_selectedOpCode == null)
            {
                var customCss = CatalogHelper
                    .GetCatalogHelper(insp.INS_Catalog_REF.Value)
                    .OpCodes
                    .Where(c => c.CodeTypeFlag.HasFlag(CodeTypeFlag.ScanType))
                    .ToList();

                if (customCss.Count > 1)
                {
                    using var dialog = new AttachScanObservationCodeDialog(customCss.ToList());
                    var mainForm = Super.TheMainForm;
                    mainForm.Activate();
                    dialog.ShowDialog(mainForm);

                    if (dialog.SelectedCode == null)
                    {
                        // Cancelling leaves _selectedOpCode null, so the next attach asks again.
                        return null;
                    }
                    _selectedOpCode = customCss.FirstOrDefault(c => c.Code == dialog.SelectedCode);
                    if (_selectedOpCode == null)
                    {
                        return null;
                    }
                }
                else if(customCss.Count == 1)
                {
                    _selectedOpCode = customCss.FirstOrDefault();
                }
            }

            // Without a chosen op code no existing observation is matched, so a new one is always
            // created.
            var obs = (_selectedOpCode != null) ? insp.NODOBS.FirstOrDefault(x => !x.OBS_Deleted.HasValue && x.OBS_OpCode == _selectedOpCode.Code) : null;
            if (obs == null)
            {
                obs = WCProject.CurrentProject.ObjectCreator.New<NODOBS>();
                obs.OBS_SortOrder = 1;
                obs.OBS_Inspection_FK = insp.INS_PK;
                obs.OBS_OpCode = "";
                insp.NODOBS.Add(obs);
                _logger.Info("Observation with V_OBS_CleverScan didn't exist, created one");
            }

            if (_selectedOpCode != null)
            {
                obs.OBS_Memo = "CleverScan";
                obs.OBS_OpCode = _selectedOpCode.Code;
                obs.OBS_Observation = _selectedOpCode.Text;
                obs.OBS_CodeTypeFlags = (long)_selectedOpCode.CodeTypeFlag;
            }
            else
            {
                // With no scan-type op code in the catalog, the observation is only marked as a
                // dummy and keeps an empty op code.
                obs.V_IsDummyObservation = true;
            }

            return obs;
        }

        /// <summary>
        /// Makes the observation hold exactly one live CSC media entry that points at the given
        /// export.x3d. Extra live CSC entries are soft-deleted, and the first one is reused or a
        /// new one is created. The observation is then flagged as a CleverScan observation.
        /// </summary>
        private NODOBSMM AddOrUpdateObservationMedia(NODOBS observation, string scanFilePath)
        {
            //Workaround: Currently Multimedia can be assigned to a maximum of one observation.
            // (two observations could point to the same screenshots)
            // Media tables need many-to-many relation with some special columns

            if (!CleverScanHelpers.IsCleverScanFile(scanFilePath))
            {
                throw new ArgumentException("x3d file path expected");
            }

            var fileName = Path.GetFileName(scanFilePath);
            var scanFolder = Directory.GetParent(scanFilePath).Name; // path: ???path@|CLS|\ScanFolderName\export.x3d
            var fileType = Path.GetExtension(scanFilePath).ToUpper().TrimStart('.');

            var allCsMediaForObservation = observation.NODOBSMM.Where(m => (m.OMM_Type == "CSC" && !m.OMM_Deleted.HasValue)).ToList();
            var existingCsMedia = allCsMediaForObservation.FirstOrDefault();
            foreach (var csMedia in allCsMediaForObservation.Skip(1))
            {
                // only one media per observation can be attached
                csMedia.OMM_Deleted = DateTime.Now;
            }

            if (existingCsMedia==null)
            {
                existingCsMedia = WCProject.CurrentProject.ObjectCreator.New<NODOBSMM>();
                existingCsMedia.OMM_Type = "CSC";
                // New media takes the sort order after the highest existing one, or 1 when there is none.
                existingCsMedia.OMM_SortOrder = (observation.NODOBSMM.Max(media => media.OMM_SortOrder) + 1) ?? 1;
                // The 21-digit timestamp string divided by 10^7 gives a decimal whose integer part
                // runs from year to seconds and whose seven fractional digits are the sub-second
                // ticks.
                existingCsMedia.OMM_SysData = Decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000;
                existingCsMedia.NODOBS = observation;
                observation.NODOBSMM.Add(existingCsMedia);
                _logger.Info("Added new NODOBSMM");
            }
            else
            {
                _logger.Info("Updated existing NODOBSMM");
            }

            existingCsMedia.OMM_FileType = fileType;
            existingCsMedia.OMM_FileName = fileName;
            // Stores just the scan folder name as the path.
            existingCsMedia.OMM_FilePath = scanFolder;
            existingCsMedia.OMM_CreationDate = DateTime.Now;
            observation.V_OBS_CleverScan = true;
            return existingCsMedia;
        }

        /// <summary>
        /// Registers each top-level file in the copied scan's ExternalPhotos folder as a DOC_PIC_CS
        /// document of the inspection, skipping files already registered. It returns quietly when
        /// the folder does not exist.
        /// </summary>
        private void AttachDocumentsAsNodeInspectionDocuments(NODINSP inspection, string scanFolderName)
        {
            var destinationDirectoryRelativePath = Path.Combine(scanFolderName, "ExternalPhotos");

           var source = new DirectoryInfo(Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, destinationDirectoryRelativePath));
            if (!source.Exists)
            {
                return;
            }

            var fileInfos = source.GetFiles();
            foreach (var fileInfo in fileInfos)
            {
                var documentRelativePath = Path.Combine(destinationDirectoryRelativePath, fileInfo.Name);
                AddInspectionDocumentIfNotExists(documentRelativePath, inspection.INS_PK, "DOC_PIC_CS");
            }
        }

        /// <summary>
        /// Attaches one mp4 from the top level of the copied scan folder. It prefers a file whose
        /// path contains "video.mp4" and otherwise takes the first mp4 found. When the observation
        /// already has a live clip, the user is asked once. The answer is cached, so a No also
        /// skips videos on later attaches until the cached answers are cleared.
        /// </summary>
        private void CopyScanVideoFile(NODE node, NODOBS observation, string scanPath)
        {
            var scanVideos = Directory.GetFiles(scanPath, "*.mp4");
            var scanVideo = scanVideos.FirstOrDefault(filename => filename.ContainsCaseLess("video.mp4")) ?? scanVideos.FirstOrDefault();

            if (string.IsNullOrEmpty(scanVideo))
            {
                _logger.Info("Scan video file not found in '{0}'", scanPath);
                return;
            }

            var existingVideo = observation.NODOBSMM.FirstOrDefault(m => m.OMM_Type == "CLI" && !m.OMM_Deleted.HasValue);

            if (existingVideo != null)
            {
                if (_overwritteVideo == null)
                {
                    var result = VXMessageBox.Show(CsTranslations.OverwriteVideoQuestion,
                     TORLATIXCommon.Application.Title,
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question);

                    if (result != DialogResult.Yes)
                    {
                        _overwritteVideo = false;
                        return;
                    }
                    _overwritteVideo = true;
                }
                else if (_overwritteVideo == false)
                {
                    return;
                }
            }

            // No question is asked when the observation has no live clip yet.
            var destinationFile = CopyExternalVideoFile(node, scanVideo);

            SaveNewVideo(observation, destinationFile);
        }

        /// <summary>
        /// Copies the video to a new unique file under the project's node video folder, overwriting
        /// if present. It also copies a related text file when one exists, announces the copy, and
        /// returns the destination path.
        /// </summary>
        private string CopyExternalVideoFile(NODE node, string sourceVideoPath)
        {
            var objectKey = node.OBJ_Key ?? string.Empty;
            var extension = Path.GetExtension(sourceVideoPath);

            var filePath = CreatePathForNewVideo(objectKey, extension);
            var sourceFile = new FileHandler(sourceVideoPath);
            _logger.Info("Copying scan video to '{0}'", filePath);
            sourceFile.CopyTo(filePath, overWrite: true);

            AttachScanHelpers.CopyRelatedTxtFileIfExists(sourceVideoPath, filePath);

            Messaging.SpreadMessage(this, TORLATIX.Core.Messages.VIDEO_COPIED_ATTACH_SCAN_VIDEO, new object[] { filePath, sourceFile });
            return filePath;
        }

        /// <summary>
        /// Example: key "MH1" and extension ".MP4" give ProjectPath\Video\Nod\MH1_&lt;new
        /// guid&gt;.mp4. Characters not allowed in file names are stripped from the key, and the
        /// guid keeps repeated attaches from colliding.
        /// </summary>
        private string CreatePathForNewVideo(string objectKey, string extension)
        {
            //get original path as target..
            var targetDirectory = Path.Combine(WCProject.CurrentProject.ProjectPath, "Video", "Nod");
            var originalFileNameWithoutExtension = Super.StripUnallowedFilenameChars(objectKey) + "_" + Guid.NewGuid();

            //get new Path
            var newPath = Path.Combine(targetDirectory, originalFileNameWithoutExtension);

            return newPath + extension.ToLower();
        }

        /// <summary>
        /// Copies the scan folder, and the separate source images folder when one is found, into a
        /// folder under the CleverScan module path. The images go into its "source" subfolder. It
        /// reports progress against the combined size of both folders and returns the target folder
        /// path.
        /// </summary>
        private string CopyScanFilesToVxProject(string nodeObjKey, string targetScanFolderName, string x3dFilePath)
        {
            if (string.IsNullOrWhiteSpace(targetScanFolderName))
            {
                targetScanFolderName = $"{Super.StripUnallowedFilenameChars(nodeObjKey)}_{Guid.NewGuid()}";
            }
            var targetScanDirectory = Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, targetScanFolderName);

            var sourceImagesDir = AttachScanHelpers.GetScanSourceDirectory(x3dFilePath);

            var scanDirectory = Path.GetDirectoryName(x3dFilePath);
            _logger.Info("Copying scan files from {0} to {1}", scanDirectory, targetScanDirectory);

            var progress = new ProgressNotification();
            var size = AttachScanHelpers.GetDirectorySize(scanDirectory) + AttachScanHelpers.GetDirectorySize(sourceImagesDir);
            progress.ProgressStart(0f, "Importing CleverScan project");
            var progressChecker = new DirectoryProgress(progress, size);
            
           
            Super.DirectoryCopy(scanDirectory, targetScanDirectory, true, true, progressChecker.CopyProgressDirectory);

            if (sourceImagesDir != null)
            {
                var targetImagesDir = Path.Combine(targetScanDirectory, "source");
                _logger.Info("Copying scan source images from {0} to {1}", sourceImagesDir, targetImagesDir);
                Super.DirectoryCopy(sourceImagesDir, targetImagesDir, true, true, progressChecker.CopyProgressDirectory);
            }
            progress.ProgressEnd();
            return targetScanDirectory;
        }

        private string CopyScanFilesFromZipToVxProject(string nodeObjKey, string targetScanFolderName, CleverScanScanInfo scanInfo)
        {
            if (string.IsNullOrWhiteSpace(targetScanFolderName))
            {
                targetScanFolderName = $"{Super.StripUnallowedFilenameChars(nodeObjKey)}_{Guid.NewGuid()}";
            }
            var targetScanDirectory = Path.Combine(WCProject.CurrentProject.Directory.ModuleCleverScanPath, targetScanFolderName);


            using (var fs = new FileStream(scanInfo.ZipFilePath, FileMode.Open, FileAccess.Read))
            using (var archive = new ZipArchive(fs, ZipArchiveMode.Read))
            {
                // ScanPath here is an entry path inside the archive using '/'. Example:
                // "proj/scans/MH1/export.x3d" gives scan folder "proj/scans/MH1/" and images
                // folder "proj/scans/images/MH1". "MH1/export.x3d" gives "MH1/" and "images/MH1".
                var steps = scanInfo.ScanPath.Split('/');
                var scanDirectory = string.Join("/", (steps.Take(steps.Length - 1))) + "/";
                var sourceImagesDir = (steps.Length > 2 ? string.Join("/", (steps.Take(steps.Length - 2))) + "/" : string.Empty) + "images/" + scanInfo.ManholeName;
                _logger.Info("Copying scan files from " + scanDirectory + " and " + sourceImagesDir + " to " + targetScanDirectory);

                var progress = new ProgressNotification();
                // Progress total is the uncompressed size of the entries that will be copied.
                long size = GetSize(archive, scanDirectory, sourceImagesDir);

                progress.ProgressStart(0f, "Importing CleverScan scan " + scanInfo.ManholeName);

                var progressChecker = new DirectoryProgress(progress, size);

                Super.ZipDirectoryCopy(archive, new[] { scanDirectory, sourceImagesDir }, targetScanDirectory, true, progressChecker.CopyProgressDirectory);
                progress.ProgressEnd();
            }

            return targetScanDirectory;
        }

        /// <summary>
        /// Sums the uncompressed lengths of entries under the scan folder prefix, which ends in
        /// '/', or under the images folder.
        /// </summary>
        public long GetSize(ZipArchive archive, string startPath, string imagesPath)
        {
            long size = 0;
            foreach (var entry in archive.Entries)
            {
                // Matching is by whole folder, so "images/MH1" does not count entries under
                // "images/MH10".
                if (entry.FullName.StartsWith(startPath) || entry.FullName.StartsWith(imagesPath + "/"))
                {
                    size += entry.Length;
                }
            }

            return size;
        }

        /// <summary>
        /// Adds document to <see cref="NODINSP"/> unless it already exists.
        /// </summary>
        /// <param name="destinationFile">Relative path of the document.</param>
        /// <param name="inspectionPk">Primary key of <see cref="NODINSP"/> record</param>
        /// <param name="type">Document type</param>
        private void AddInspectionDocumentIfNotExists(string destinationFile, Guid inspectionPk, string type)
        {
            var nodeInspectionTableId = DataDescriptor.Instance.GetTableId("NODINSP");

            // The duplicate check matches table, type and relative path only, not the inspection
            // key.
            if (WCProject.CurrentProject.UserDatabase.Entity.DOCU.Any(d => d.DOC_TableDir_REF == nodeInspectionTableId
                                                                           && d.DOC_Type == type
                                                                           && d.DOC_FilePath == destinationFile))
            {
                return;
            }

            var docu = new DOCU
            {
                DOC_PK = Guid.NewGuid(),
                DOC_TableDir_REF = nodeInspectionTableId,
                DOC_CreationDate = DateTime.Today,
                DOC_CreationTime = DateTime.Now,
                DOC_Type = type,
                DOC_FileName = Path.GetFileName(destinationFile),
                DOC_Description = Path.GetFileNameWithoutExtension(destinationFile),
                DOC_FilePath = destinationFile,
                DOC_Record_REF = inspectionPk
            };

            WCProject.CurrentProject.UserDatabase.Entity.DOCU.AddObject(docu);
        }

        /// <summary>
        /// Returns the inspection selected in the project view when it belongs to the given node
        /// and its control value is zero or unset; otherwise it returns null.
        /// </summary>
        private NODINSP GetSelectedInspectionForNode(WCUSEREntities context, Guid nodeId)
        {
            var inspectionId = ((ProjectModel)WCProject.CurrentProject.ProjectModel).NodeModel?.InspectionId ?? Guid.Empty;
           
            return inspectionId==Guid.Empty ? null : context.NODINSP.FirstOrDefault(x => x.INS_PK == inspectionId && x.INS_Node_FK == nodeId && ((x.INS_Control ?? 0) == 0));
        }

        /// <summary>
        /// Shows the replace-or-new-inspection dialog only while no answer is cached, and caches
        /// whatever the dialog returns.
        /// </summary>
        private AttachScanDialogResult ShowScanAlreadyAssociatedWithInspectionDialog()
        {
            if (_attachScanForExitingNodeDialogResult != AttachScanDialogResult.Unknown)
            {
                return _attachScanForExitingNodeDialogResult;
            }

            using (var dialog = new AttachScanActionsDialog())
            {
                var mainForm = Super.TheMainForm;
                mainForm.Activate();
                dialog.ShowDialog(mainForm);

                _attachScanForExitingNodeDialogResult = dialog.Result;
                return dialog.Result;
            }
        }

        /// <summary>
        /// Soft-deletes every clip media entry of the observation through the project and adds a
        /// new clip entry for the copied file. The entry stores the file name after the last
        /// backslash and its extension in upper case as file type, then flags the observation as
        /// having a clip.
        /// </summary>
        private void SaveNewVideo(NODOBS obs, string videoFile)
        {
            var filename = videoFile.Substring(videoFile.LastIndexOf("\\") + 1);

            foreach(var observationMedia in obs.NODOBSMM.Where(x => x.OMM_Type == "CLI").ToList())
            {
                WCProject.CurrentProject.SafeMarkDeleted(observationMedia);
            }

            // insert new
            var newOBSMedia = WCProject.CurrentProject.ObjectCreator.New<NODOBSMM>();
            newOBSMedia.OMM_Type = "CLI";
            newOBSMedia.OMM_FileType = filename.Substring(filename.LastIndexOf(".") + 1).ToUpperInvariant();
            newOBSMedia.OMM_CreationDate = WCProject.CurrentProject.GetMediaCreationDate(videoFile);
            newOBSMedia.OMM_Observation_FK = obs.OBS_PK;
            newOBSMedia.OMM_FileName = filename;

            obs.NODOBSMM.Add(newOBSMedia);

            obs.V_OBS_Clip = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// When true, every inspection-level attach clears the cached dialog answers first. When
        /// false, answers are kept across calls on this instance.
        /// </summary>
        public bool DisplayDialogForAllAttachOperations { get; set; } = true;

        #endregion
    }
}
