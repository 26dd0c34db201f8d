/*
 * Startup maintenance steps for a loaded project, part of MainForm. Each step checks whether its
 * work is needed and returns early when it is not; several steps also skip in viewer mode. The
 * template/catalog step resets job defaults to the project's current templates and catalogs. The
 * scoring-key and node-shape steps hand the database to updater classes, the latter only after the
 * user confirms and while a progress dialog is shown. The node inspection pass works on the entity
 * context it is given and fills empty inspection direction and axial reference values from
 * observations and node entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.FORM.REGINAEMD;
using TORLATIX.App.ValvaRia.VX.FORM.SYNCHRONISATION;
using TORLATIX.App.ValvaRia.VX.FORMS;
using TORLATIX.App.ValvaRia.VX.FORMS.DLabViewerRenderer;
using TORLATIX.App.ValvaRia.VX.FORMS.WISSIGApi1;
using TORLATIX.App.ValvaRia.VX.FORMS.WorkBench;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.PLUGINS;
using TORLATIX.App.ValvaRia.VX.SERVICES.DI;
using TORLATIX.App.ValvaRia.VX.SHAPEN.FORM;
using TORLATIX.App.ValvaRia.VX.SHAPEO;
using TORLATIX.App.ValvaRia.VX.TABLES;

using TORLATIX.Core;
using TORLATIX.Core.Bimap;
using TORLATIX.Core.DataStorage;
using TORLATIX.Core.MessageBoxes;
using TORLATIX.Core.Objects;
using TORLATIX.Core.Placeholders;
using TORLATIX.Core.Security;
using TORLATIX.Core.Serialization;
using TORLATIX.Core.TextParser;
using TORLATIX.Core.UI;
using TORLATIX.Core.WPF.Themes.Controls;
using TORLATIX.Core.WPF.Themes.Controls.MessageDialogs;
using TORLATIX.Net.RestClient;
using TORLATIX.Net.RestClient.ClientGateways;
using TORLATIX.Net.RestClient.Models;
using TORLATIX.Net.SharedModel;
using TORLATIX.Net.Utilities.Cloud;
using TORLATIX.Net.Utilities.Cloud.Download;
using TORLATIX.Net.Utilities.Cloud.Models;
using TORLATIX.Net.Utilities.Cloud.Models.DataExchange;
using TORLATIX.Net.Utilities.Cloud.Models.Dynamo;
using TORLATIX.Net.Utilities.Cloud.Upload;
using TORLATIX.Net.Utilities.Dialogs;
using TORLATIX.Net.Utilities.KingLabels;
using TORLATIX.Net.Utilities.WebClient;
using TORLATIX.Reporting;
using TORLATIX.Tech;
using TORLATIX.Tech.API;
using TORLATIX.Tech.Config.App;
using TORLATIX.Tech.Sketch;
using TORLATIX.Tech.Util;
using TORLATIX.UI.Utilities.TextExport.File;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Annotation;
using TORLATIX.ValvaRia.Annotation.WinForms;
using TORLATIX.ValvaRia.Blackbox;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DatabaseStructure;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.DataExchange.Plugins;
using TORLATIX.ValvaRia.DataExchange.UI.BackgroundTask;
using TORLATIX.ValvaRia.DataExchange.UI.MessageBoxes;
using TORLATIX.ValvaRia.Pipelink;
using TORLATIX.ValvaRia.Pipelink.One;
using TORLATIX.ValvaRia.Pipelink.One.Configuration;
using TORLATIX.ValvaRia.Pipelink.One.Models;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Usermanagement;
using TORLATIX.ValvaRia.Usermanagement.RestClient;
using TORLATIX.ValvaRia.Usermanagement.RestClient.ClientGateways;
using TORLATIX.ValvaRia.Usermanagement.RestClient.Models;
using TORLATIX.ValvaRia.Validator.Ausbruch.Activity;
using TORLATIX.ValvaRia.VX.FORMS.WorkBench;
using TORLATIX.ValvaRia.WebIntegration.BusinessLogic.Exports;
using TORLATIX.ValvaRia.WebIntegration.TransferActivityManagement;
using TORLATIX.ValvaRia.WebIntegration.UI.Views;
using TORLATIX.ValvaRia.WebIntegration.UI.Views.NetworkClient;
using TORLATIX.ValvaRia.WebIntegration.UI.Views.Sanierung.Common;
using TORLATIX.ValvaRia.WorkBench.Logic;
using TORLATIX.ValvaRia.WorkBench.Logic.Model;
using TORLATIX.ValvaRia.WorkBench.Logic.OfflineCopies;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Chunking;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Events;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Exceptions;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Local;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Models;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Repository;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Repository.Sync;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Repository.Sync.Modes;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Resolvers;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Searching;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Services;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Sharing;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Sharing.Models;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Sharing.Services;
using TORLATIX.ValvaRia.WorkBench.Logic.UserDirectories.Synchronization;
using TORLATIX.ValvaRiaBase;
using TORLATIX.ValvaRiaBase.Utility.Placeholders;
using TORLATIX.ValvaRiaService.Monitoring;
using TORLATIX.ValvaRiaWeb.UI;


using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.SupportDialogs;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using Microsoft.Win32;

using Microsoft.Win32.SafeHandles;


using ValvaRia.Core.Extentions;
using TORLATIX.ValvaRia.CommonBase.Extensions;

namespace TORLATIX.App.ValvaRia.VX {
    public partial class MainForm : Form, IMainForm {

        /// <summary>
        /// Resets a job's template and catalog references to the project defaults (the project's
        /// current section, lateral and node templates and their assigned catalogs, as the default
        /// job gets them) when they are not among those references. Catalog references are
        /// replaced only when the project has a default; a null job reference counts as missing.
        /// </summary>
        private static void FillTemplatesAndCatalogsInJobs(WCProject wcProject) {
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.ExecuteAction((ent) => {
                Guid? secTpl = wcProject.CurrentTemplateSection.Id(), latTpl = wcProject.CurrentTemplateLateral.Id(), nodTpl = wcProject.CurrentTemplateNode.Id();
                Guid? secCat = wcProject.CurrentTemplateSection.AssignedCatalogs.FirstOrDefault(c => c.ObjectType == "SEC")?.Id;
                Guid? latCat = wcProject.CurrentTemplateLateral.AssignedCatalogs.FirstOrDefault(c => c.ObjectType == "LAT")?.Id;
                Guid? nodCat = wcProject.CurrentTemplateNode.AssignedCatalogs.FirstOrDefault(c => c.ObjectType == "NOD")?.Id;
                // All six defaults sit in one list, so a job reference is kept if it equals any of
                // them, template or catalog alike. If a default is null, the list contains null,
                // and Contains then treats a null job reference as present.
                var found = new List<Guid?>() { secTpl, latTpl, nodTpl, secCat, latCat, nodCat };

                wcProject.UserDatabase.Entity.JOB.ForEach(t => {
                    // Template references are replaced with the project default.
                    if (!found.Contains(t.JOB_DefSectionTpl_REF)) {
                        t.JOB_DefSectionTpl_REF = secTpl;
                    }
                    if (!found.Contains(t.JOB_DefLateralTpl_REF)) {
                        t.JOB_DefLateralTpl_REF = latTpl;
                    }
                    if (!found.Contains(t.JOB_DefNodeTpl_REF)) {
                        t.JOB_DefNodeTpl_REF = nodTpl;
                    }
                    // The explicit null test is needed because found may hold null when another
                    // default is missing; without it, a null catalog reference could pass Contains
                    // and be kept instead of getting the default.
                    if (secCat != null && (t.JOB_DefSectionCat_REF == null || !found.Contains(t.JOB_DefSectionCat_REF))) {
                        t.JOB_DefSectionCat_REF = secCat;
                    }
                    if (latCat != null && (t.JOB_DefLateralCat_REF == null || !found.Contains(t.JOB_DefLateralCat_REF))) {
                        t.JOB_DefLateralCat_REF = latCat;
                    }
                    if (nodCat != null && (t.JOB_DefNodeCat_REF == null || !found.Contains(t.JOB_DefNodeCat_REF))) {
                        t.JOB_DefNodeCat_REF = nodCat;
                    }
                });
            });
        }

        /// <summary>
        /// Runs the scoring-key database update only when the project uses one of the catalogs
        /// marked "VSA-2019". It does nothing in viewer mode, for projects whose default template
        /// is one of the two listed, or when the updater reports no update is required.
        /// </summary>
        private void UpdateInterlisKeyForScoring(WCProject wcProject) {
            if (Super.ViewerMode) {
                return;
            }

            Guid[] relevantTemplates = {
                System.Guid.Parse("b3daf306-12d4-4ad3-bda6-eaf7bfc78592"),
                System.Guid.Parse("5e4860cb-d725-4979-b55a-0eacf955e2dd")
            };

            // A project whose default template is in this list returns here before the updater is
            // queried, so its keys are never touched by this step.
            if (relevantTemplates.Any(t => t == wcProject.ThisProject.PRJ_DefTemplate_REF)) {
                return;
            }

            if (!TORLATIX.ValvaRia.DatabaseUpdater.UpdateInterlisKeysForScoring.IsUpdateRequired(wcProject.UserDatabase)) {
                return;
            }

            // Catalog primary keys come from the shared TemplateCatalogProvider instance, filtered
            // by custom type. A HashSet gives constant-time lookups in the loop below.
            HashSet<Guid> toUpdate = new HashSet<Guid>(TemplateCatalogProvider.Instance.CatalogHeaders.Where(t => t.CAT_CustomType == "VSA-2019").Select(t => t.CAT_PK));

            // Gathers every section, lateral and node catalog reference across all jobs into one
            // distinct array. Null references survive Distinct and are skipped in the loop.
            var currentCatalogs = wcProject.UserDatabase.Entity.JOB
                .SelectMany(t => new Guid?[] { t.JOB_DefSectionCat_REF, t.JOB_DefLateralCat_REF, t.JOB_DefNodeCat_REF })
                .Distinct().ToArray();

            // Stops at the first job catalog found in toUpdate; one match is enough to run the
            // update for the whole database.
            bool found = false;
            foreach (var item in currentCatalogs.Where(t => t.HasValue)) {
                if (toUpdate.Contains(item.Value)) {
                    found = true;
                    break;
                }
            }

            if (found) {
                TORLATIX.ValvaRia.DatabaseUpdater.UpdateInterlisKeysForScoring.PerformUpdate(wcProject.UserDatabase);
            }
        }

        /// <summary>
        /// Returns true when no conversion is needed, in viewer mode, or after the conversion ran.
        /// Returns false only when the user declines the prompt, so callers can stop loading the
        /// project.
        /// </summary>
        private bool EnsureNodeShapesUpdated(WCProject wcProject) {
            if (Super.ViewerMode || !TORLATIX.ValvaRia.DatabaseUpdater.NodeShapeUpdater.RequiresNodeShapeUpdate(wcProject.UserDatabase)) {
                return true;
            }

            var message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "NodeShapeUpdateMessage", "Point node items will be converted to Multipoint.  This may stop other important features in ValvaRia VX from working in versions prior to v15.0.  Would you like to proceed?");
            var title = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "NodeShapeUpdateCaption", "Point node conversion");
            // Any result other than OK, including closing the box, counts as declining.
            if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(message, title, MessageBoxButtons.OKCancel) != DialogResult.OK) {
                return false;
            }

            var dialogHandler = new GenericProgressBarDialogHandler() {
                Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "FillingMissingInspectionsProgress", "Converting node shapes"),
                Title = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UpdatingNodeShapesTitle", "Updating to newer version")
            };
            using (var progressBarDialog = new ProgressBarDialog(dialogHandler)) {
                // The work is assigned before ShowDialog, because the dialog runs ProcessToPerform
                // while it is open. The lambda captures progressBarDialog, which is only valid
                // inside the using block.
                dialogHandler.ProcessToPerform = () => {
                    var updater = new TORLATIX.ValvaRia.DatabaseUpdater.NodeShapeUpdater();
                    // Progress goes through SetProgressThreadSafe so the updater can report
                    // percentages to the dialog while the dialog is shown.
                    updater.ProgressCallback += (sender, percent) => progressBarDialog.SetProgressThreadSafe(percent);
                    updater.Update(wcProject.UserDatabase);
                };

                progressBarDialog.ShowDialog(this);
            }
            return true;
        }

        /// <summary>
        /// True if either the application-wide read-only flag or the database connector's own flag
        /// is set.
        /// </summary>
        private static bool IsDatabaseReadOnlyMode(TORLATIX.ValvaRia.Database.Database db) {
            return TORLATIX.Core.Core.Application.ReadOnlyMode || db.Connector.ReadOnly;
        }

        private void UpdateIcon() {
            // The _canUpdateIcon flag decides whether the icon is refreshed; when it is false the
            // current icon stays.
            if (_canUpdateIcon) {
                Icon = VxIconProvider.GetIcon();
            }
        }

        /// <summary>
        /// Calls the job-based update first and the unset-value pass second. The second pass only
        /// fills direction and axial reference values that are still empty after the first.
        /// </summary>
        private void UpdateNodeInspections(WCUSEREntities ent) {
            UpdateNodeInspectionsFromJob(ent);
            UpdateNodeInspectionsUnsetValues(ent);
        }

        /// <summary>
        /// Fills missing inspection direction and axial reference values for non-deleted
        /// inspections that use one of the three listed templates. Directions are taken from the
        /// order of observations; axial references come from the node's single "OUL" entry.
        /// </summary>
        private void UpdateNodeInspectionsUnsetValues(WCUSEREntities ent) {
            List<Guid> relevantTemplates = new List<Guid>(10) {
                Guid.Parse("9511bd5b-4c04-4f0e-983f-f498cdbb22e8"),
                Guid.Parse("31baf53f-e7bb-4ba7-95ba-b11ec81597db"),
                Guid.Parse("5a536be0-7918-4de9-aaeb-a2afc3301415")
            };

            var nodeInspections = ent.NODINSP.Where(t => t.INS_Deleted == null && t.INS_Template_REF != null && relevantTemplates.Contains(t.INS_Template_REF.Value))
                .Select(t => new { INS_PK = t.INS_PK, INS_Node_FK = t.INS_Node_FK, INS_InspectionDir = t.INS_InspectionDir, INS_AxialRef = t.INS_AxialRef }).ToList();

            // missingInspDir holds inspection keys, but missingAxialRef holds node keys, so the
            // two fills are matched differently below.
            var missingInspDir = nodeInspections.Where(t => !t.INS_InspectionDir.HasValue).Select(t => t.INS_PK).ToList();
            var missingAxialRef = nodeInspections.Where(t => string.IsNullOrEmpty(t.INS_AxialRef)).Select(t => t.INS_Node_FK).ToList();

            if (missingInspDir.Count == 0 && missingAxialRef.Count == 0) {
                return;
            }

            Dictionary<Guid, int> updateInspDir = new Dictionary<Guid, int>();
            Dictionary<Guid, string> updateAxialRef = new Dictionary<Guid, string>();

            // Observations without an op code or part type are dropped before grouping, so they
            // never count as the first or last observation by depth.
            var nodeObservations = ent.NODOBS.Where(t => t.OBS_Deleted == null && t.OBS_OpCode != null && t.OBS_OpCode != string.Empty && t.OBS_PartType != null && t.OBS_PartType != string.Empty)
                .Select(t => new { OBS_Inspection_FK = t.OBS_Inspection_FK, OBS_Depth = t.OBS_Depth, OBS_PartType = t.OBS_PartType }).ToList();
            // Groups are keyed by inspection, and missingInspDir holds distinct primary keys, so
            // each key is added to updateInspDir at most once.
            foreach (var t in nodeObservations.Where(t => missingInspDir.Contains(t.OBS_Inspection_FK)).GroupBy(t => t.OBS_Inspection_FK)) {
                var ordered = t.OrderBy(o => o.OBS_Depth);

                var first = ordered.First();
                var last = ordered.Last();

                // Example: depths 0.0 "J", 1.5 "X", 3.0 "Y" give first "J" and last "Y", so the
                // direction is 1. The reverse order gives 2. If both ends or neither end are "J",
                // including a single-observation group where first and last are the same, no value
                // is set and the direction stays empty.
                if (first.OBS_PartType == "J" && last.OBS_PartType != "J") {
                    updateInspDir.Add(t.Key, 1);
                } else if (first.OBS_PartType != "J" && last.OBS_PartType == "J") {
                    updateInspDir.Add(t.Key, 2);
                }
            }

            // Only non-deleted node entries of type "OUL" that have a drop value are considered;
            // the drop is read through .Value, which the null filter here allows.
            var nodeEntries = ent.NODENTRY.Where(t => t.NOE_Deleted == null && t.NOE_Drop != null && t.NOE_Type == "OUL")
                .Select(t => new { NOE_Node_FK = t.NOE_Node_FK, NOEDrop = t.NOE_Drop.Value }).ToList();
            foreach (var t in nodeEntries.Where(t => missingAxialRef.Contains(t.NOE_Node_FK)).GroupBy(t => t.NOE_Node_FK)) {
                // Groups are never empty, so this branch means exactly one qualifying entry. Nodes
                // with two or more "OUL" entries are left without an axial reference.
                if (t.Count() <= 1) {
                    // Example: a drop of 0.05 gives "1"; 0.1 or more gives "2", since the
                    // comparison is strictly less than.
                    if (t.First().NOEDrop < 0.1M) {
                        updateAxialRef.Add(t.Key, "1");
                    } else {
                        updateAxialRef.Add(t.Key, "2");
                    }
                }
            }

            if (updateInspDir.Count > 0) {
                // Directions are written by inspection key, so only the inspections found in the
                // grouping step change.
                ent.NODINSP.Where(t => updateInspDir.Keys.Contains(t.INS_PK))
                    .ForEach(t => { t.INS_InspectionDir = updateInspDir[t.INS_PK]; });
            }

            if (updateAxialRef.Count > 0) {
                // This write selects by node key alone, without the template, deletion or
                // empty-value filters used above. Every inspection row of a chosen node receives
                // the computed value, including rows that already had one.
                ent.NODINSP.Where(t => updateAxialRef.Keys.Contains(t.INS_Node_FK))
                    .ForEach(t => { t.INS_AxialRef = updateAxialRef[t.INS_Node_FK]; });
            }
        }
    }
}
