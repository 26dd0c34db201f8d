/*
 * Sets which ribbon tools, explorer-bar module groups, ribbon tabs and document tabs of the main
 * form are enabled or visible, based on the current license, whether a project is open, the user's
 * admin level and the active layout profile. EnableFunctions switches the module bar and document
 * tabs, turns the whole ribbon off, and when enabling calls ApplyLicensingToInterface. There are
 * two ribbon modes. Viewer mode opens a small whitelist of tools, switches to the "default_viewer"
 * layout and stores the previous layout. Feature-list mode grants tools per license slot and
 * restores that stored layout. Most entry points re-invoke themselves on the UI thread, and some
 * record prior Enabled states in _contextDisabledToolButtons and _contextDisabledModules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using ValvaRiaCommon = TORLATIX.ValvaRia.ValvaRiaCommon;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        #region Methoden

        /// <summary>
        /// Disables each named tool that exists and is currently enabled, and records its prior
        /// state in _contextDisabledToolButtons. Tools that are already disabled are neither
        /// recorded nor touched. A key given twice is handled once: for ("A","A"), the first pass
        /// records A and disables it, and the second pass sees A disabled and skips it.
        /// </summary>
        private void DisableToolButtons(params string[] toolKeys)
        {
            foreach (var key in toolKeys)
            {
                if (tlbrManager.Tools.Exists(key))
                {
                    var tool = tlbrManager.Tools[key];
                    if (tool.SharedProps.Enabled)
                    {
                        // A tool is recorded only the first time, so a repeated call keeps the
                        // first stored state instead of throwing on a duplicate key.
                        if (!_contextDisabledToolButtons.ContainsKey(tool))
                        {
                            _contextDisabledToolButtons.Add(tool, tool.SharedProps.Enabled);
                        }
                        tool.SharedProps.Enabled = false;
                    }
                }
            }
        }


        /// <summary>
        /// Asks the active form to redraw its pipe visual; does nothing when no form is active.
        /// </summary>
        private void UpdateActiveFormVisualPipe()
        {
            if (FormBase.ActiveForm == null)
            {
                return;
            }

            FormBase.ActiveForm.RefreshVisualPipe();
        }


        /// <summary>
        /// Same as EnableFunctions(false): disables the module group, document tabs, project groups
        /// and the ribbon.
        /// </summary>
        public void DisableFunctions()
        {
            EnableFunctions(false);
        }

        public void EnableFunctions(bool enable = true)
        {
            // Called from a worker thread, it re-runs itself synchronously on the UI thread; the
            // return stops the body from running a second time on the wrong thread.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(EnableFunctions), enable);
                return;
            }

            var valvaRia = tlbrModules.Groups[VALVARIA];
            valvaRia.Enabled = enable;
            tabDocument.Enabled = enable;
            tlbrProjectGroups.Enabled = enable;

            // The ribbon is switched off in both directions. When enabling, tools stay off until
            // ApplyLicensingToInterface turns them back on from the license.
            DisableRibbonBar();
            if (enable)
            {
                // Das Lizenzmanagement befindet sich im Hauptprogramm, daher an dieser Stelle im Programmstart die angemeldeten Lizenzen verteilen
                ApplyLicensingToInterface();
            }


        }

        private void DisableRibbonBar()
        {
            EnableRibbonBar(false);
        }
        /// <summary>
        /// Sets every ribbon tool to the same Enabled state, then applies fixed exceptions: dock
        /// save/delete follow the profile lock, the backup tools stay enabled, and the two-point
        /// laser stays available during a recording.
        /// </summary>
        private void EnableRibbonBar(bool enable = true)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(EnableRibbonBar), enable);
                return;
            }

            // will enable or disable the entire ribbon ...
            foreach (ToolBase tool in tlbrManager.Tools)
            {
                tool.SharedProps.Enabled = enable;
            }

            // A locked layout profile must not be saved or deleted, so these two tools are enabled
            // only when the current profile is unlocked.
            if (enable && LayoutProfile.Current != null)
            {
                tlbrManager.Tools["WINDOWS_DOCK_SAVE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                tlbrManager.Tools["WINDOWS_DOCK_DELETEPROFILE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
            }

            // ... except for the backup tools.
            foreach (ToolBase tool in tlbrManager.Ribbon.Tabs["TOOLS"].Groups["BACKUP"].Tools)
            {
                // Set to true even when enable is false, so backup remains possible while the rest
                // of the ribbon is locked.
                tool.SharedProps.Enabled = true;

            }

            // keep the two-point laser tool available by license while a recording is still running
            if (!enable && WCProject.CurrentProject != null)
            {
                if (Super.MainVideoContainer.IsVideoRecording)
                {
                    ToolBase tool = tlbrManager.Tools["MEASSUREMENT_2POINTLASER"];
                    // The tool's Tag is read as the feature id that HasLicenseForFeature checks
                    // against the license.
                    tool.SharedProps.Enabled = ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature(tool.Tag as string);
                }
            }
        }



        /// <summary>
        /// Returns true only when a user is logged in and their group level has a value equal to
        /// Administrator. A missing user or an empty level gives false.
        /// </summary>
        private static bool IsCurrentUserAdmin()
        {
            return (TORLATIXCommon.Application.CurrentUser != null) && (TORLATIXCommon.Application.CurrentUser.UserGroup.Data.UG_Level.HasValue && TORLATIXCommon.Application.CurrentUser.UserGroup.Data.UG_Level.Value == (Int32)TORLATIX.ValvaRia.LOGIC.EFModelCreation.TORLATIXUserRights.Administrator);
        }

        /// <summary>
        /// Applies the dictionary's Enabled value to each module group whose upper-cased key it
        /// contains, so dictionary keys must be upper case to match. Groups without an entry are
        /// left as they are. With setRestore, a group's original state is stored once before being
        /// changed. Both callers here pass false.
        /// </summary>
        private void SetModulesEnableAttribute(Dictionary<string, bool> modulesEnableAttribute, bool setRestore = false)
        {
            foreach (UltraExplorerBarGroup group in tlbrModules.Groups)
            {
                bool isEnabled;
                if (modulesEnableAttribute.TryGetValue(group.Key.ToUpperInvariant(), out isEnabled))
                {
                    if (setRestore && !_contextDisabledModules.ContainsKey(group))
                    {
                        _contextDisabledModules.Add(group, group.Enabled);
                    }
                    group.Enabled = isEnabled;
                }
            }
        }

        /// <summary>
        /// Despite the name, the three tabs are only enabled or disabled, not hidden. The listed
        /// tools are enabled or disabled by the same flag. The license- and fixed-visibility rules
        /// that follow apply whatever the flag is.
        /// </summary>
        private void ShowHideObjects(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(ShowHideObjects), visible);
                return;
            }

            var tabsToShowHide = new HashSet<string>();
            tabsToShowHide.Add("DATAEXCHANGE");
            tabsToShowHide.Add("STATISTICS");
            tabsToShowHide.Add("WORKORDER");
            foreach (var tabKey in tabsToShowHide)
            {
                // Nur die Details des Tabs werden versteckt, der Tab bleibt existent
                // Dadurch bleibt die Logik im Code für alle aufgerufenen Funktionen weiter gültig
                if (tlbrManager.Ribbon.Tabs.Exists(tabKey) && tlbrManager.Ribbon.Tabs[tabKey].UIElement != null)
                {
                    // The check skips tabs that don't exist or have no UI element, so a missing
                    // tab does not stop the rest of the method.
                    tlbrManager.Ribbon.Tabs[tabKey].UIElement.Enabled = visible;
                }
            }

            var enableList = new HashSet<String>();
            enableList.Add("REPORT_DESIGNER");
            enableList.Add("REPORT_GENERATOR");
            enableList.Add("AUTOLATERALS");
            enableList.Add("COMBINEABANDONED");
            enableList.Add("PIPELINESPLIT");
            enableList.Add("DATAEXCHANGE_VALIDATION");
            enableList.Add("SEARCH_AND_REPLACE");
            enableList.Add("MEASSUREMENT_2POINTLASER");
            enableList.Add("MEASSUREMENT_SONARRECORDER");
            enableList.Add("EXT_SCANNERS");
            enableList.Add("MAIN_TEMPLATES");
            enableList.Add("MAIN_CATALOGS");
            enableList.Add("MAIN_REHABCATALOGS");
            enableList.Add("MAIN_MIRACULIXEDITOR");
            enableList.Add("MAIN_CONTRACTORSETTINGS");

            foreach (var key in enableList)
            {
                // The null check lets keys without a tool pass silently.
                ToolBase tool = tlbrManager.GetTool(key);
                if (tool != null)
                {
                    tool.SharedProps.Enabled = visible;
                }
            }


            Net.Net currentLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;


            // Each third-party exchange group is shown only when its module check returns Valid;
            // any other result hides it.
            tlbrManager.Ribbon.Tabs["DATAEXCHANGE"].Groups["DATAEXCHANGE_LUCITY"].Visible = (currentLicense.CheckModule(Modules.Lucity).Value == LicResult.Valid);
            tlbrManager.Ribbon.Tabs["DATAEXCHANGE"].Groups["DATAEXCHANGE_CITYWORKS"].Visible = (currentLicense.CheckModule(Modules.Cityworks).Value == LicResult.Valid);
            tlbrManager.Ribbon.Tabs["DATAEXCHANGE"].Groups["DATAEXCHANGE_CARTEGRAPH"].Visible = (currentLicense.CheckModule(Modules.Cartegraph).Value == LicResult.Valid);

            // The catalog menu entry and the report designer both depend on the DESIGNER module.
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["MAIN_CATALOGS"].SharedProps.Visible = (currentLicense.CheckModule(Modules.DESIGNER).Value == LicResult.Valid);
            tlbrManager.Tools["REPORT_DESIGNER"].SharedProps.Visible = (currentLicense.CheckModule(Modules.DESIGNER).Value == LicResult.Valid);

            // WORKORDER

            tlbrManager.Tools["WORKORDER_GAEBIMPORT"].SharedProps.Visible = currentLicense.CheckImport(Imports.GAEB).Value == LicResult.Valid;

            // These tools are hidden whatever the flag or license.
            tlbrManager.Tools["TALLADOR"].SharedProps.Visible = false;

            // Sonarviewer ausblenden, MEASSUREMENT_SONARRECORDER
            tlbrManager.Tools["MEASSUREMENT_SONARVIEWER"].SharedProps.Visible = false;

            // The sonar recorder is enabled by the list above but hidden here, so it never shows
            // in either mode.
            tlbrManager.Tools["MEASSUREMENT_SONARRECORDER"].SharedProps.Visible = false;
        }

        /// <summary>
        /// False without an open project. Otherwise true only when the active form's model is a
        /// SectionModel with a current inspection, and an "INC" measurement exists for that
        /// inspection's key. The lambda writes into the captured local, and each read runs the
        /// database check again.
        /// </summary>
        private bool IsInclinationAvailable
        {
            get
            {
                if (WCProject.CurrentProject == null) return false;

                bool isAvailable = false;
                var model = FormBase.ActiveForm?.Model;
                if (model is SectionModel secModel && secModel.CurrentSecInsp != null)
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        isAvailable = ValvaRiaMeasurement.CheckExistence(secModel.CurrentSecInsp.INS_PK, context, "INC");
                    });
                }

                return isAvailable;
            }
        }

        /// <summary>
        /// Restricts the UI to viewing. Modules come from a fixed table, ShowHideObjects(false)
        /// disables the editing tabs and tools, and a whitelist re-enables viewer tools. It also
        /// switches the layout to "default_viewer".
        /// </summary>
        private void EnableRibbonBarViewerMode()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnableRibbonBarViewerMode));
                return;
            }

            SuspendLayout();

            // In viewer mode, web, CleverScan, draw, export and validation are off; printing needs
            // an open project; inclination follows the measurement data.
            var viewerModulesConfig = new Dictionary<string, bool>
            {
                {VALVARIA, true},
                {VALVARIA_MAP, true},
                {VALVARIA_WEB, false},
                {VALVARIA_3D, true},
                {VALVARIA_INCLINATION, IsInclinationAvailable},
                {VALVARIA_CLEVERSCAN, false},
                {VALVARIA_DRAW, false},
                {VALVARIA_PRINTING, WCProject.CurrentProject != null},
                {VALVARIA_EXPORT, false},
                {VALVARIA_VALIDATION, false},
            };
            SetModulesEnableAttribute(viewerModulesConfig);

            // set scheme to OFFICE2003 to avoid round buttons
            tlbrManager.Office2007UICompatibility = false;

            // Must run before the whitelist loop, because it disables the report and tool keys;
            // among them, only the whitelisted sonar viewer is turned back on below.
            ShowHideObjects(false);

            // Keys are compared upper-invariant below, so entries must be upper case. The loop
            // only enables tools, so tools not listed keep whatever state they had before.
            var viewerToolsConfig = new HashSet<string>
            {
                "MAIN_LOGIN",
                "MAIN_SETTINGS",
                "MAIN_INFO",
                "MAIN_EXIT",

                "PROJECT_OPEN",
                "PROJECT_CLOSE",
                "PROJECT_REFRESH",
                "PROJECT_LIST",
                "REFRESH_PROJECT_LIST",

                "GIS_MAP",
                "GIS_WC3D",
                "DATAEXCHANGE_MANAGEWEBPROJECTS",
                "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT",
                "DATAEXCHANGE_MANAGEWEBPROJECTS_POPUP",

                "REPORT_DOCUMENT_BROWSER",
                "MEASSUREMENT_SONARVIEWER",

                "MEASSUREMENT_TEMPERATURE",

                "MISC_TOOLS",
                "SERVICE_TOOLS",
            };
            foreach (var tool in tlbrManager.Tools)
            {
                if (viewerToolsConfig.Contains(tool.Key.ToUpperInvariant()))
                {
                    tool.SharedProps.Enabled = true;
                }
            }
            if (WCProject.CurrentProject != null)
            {
                // The document center is enabled only with a project open, on top of the
                // whitelist.
                tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.Enabled = true;
            }

            foreach (var tool in tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools)
            {
                // SEARCH_AND_REPLACE stays disabled because ShowHideObjects(false) turned it off.
                // This comparison is case-sensitive, unlike the whitelist.
                if (tool.Key != "SEARCH_AND_REPLACE")
                {
                    tool.SharedProps.Enabled = true;
                }
            }

            foreach (var tool in tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools)
            {
                if (tool.Key != "SEARCH_AND_REPLACE")
                {
                    tool.SharedProps.Enabled = true;
                }
            }

            // Reset profile to "default_viewer"
            var profileSelectTool = (ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"];
            // When the selected layout is not already "default_viewer", the current one is stored
            // and the viewer layout is applied. Example: with "Standard" selected, LastUsed
            // becomes "Standard" and the combo switches to default_viewer. If the viewer profile
            // is not found, the old name is still stored and saved.
            if (!profileSelectTool.Value.ToString().ToLowerInvariant().Equals("default_viewer"))
            {
                var oldValue = Convert.ToString(profileSelectTool.Value);

                var viewerProfile = LayoutProfile.GetByName("default_viewer", true);
                if (viewerProfile != null)
                {
                    // The last entry is selected before Value is assigned the viewer profile's
                    // name.
                    profileSelectTool.ValueList.SelectedIndex = profileSelectTool.ValueList.ValueListItems.Count - 1;
                    profileSelectTool.Value = viewerProfile.Name;
                }
                // Save Last Used Layout
                TORLATIXCommon.Application.Configuration.Set("Profiles", "LastUsed", ConfigControl.MachineOnly, oldValue);
                // Persists LastUsed so that EnableRibbonBarByFeatureList can restore that layout
                // later.
                SaveConfiguration();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Full-mode counterpart to EnableRibbonBarViewerMode. It sets modules from license and
        /// project state, grants each tool via its feature slot, applies the fixed document-center
        /// and dock rules, and switches back from "default_viewer" to the stored last-used layout.
        /// </summary>
        private void EnableRibbonBarByFeatureList()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnableRibbonBarByFeatureList));
                return;
            }

            bool projectOpen = WCProject.CurrentProject != null;
            bool isAdmin = IsCurrentUserAdmin();

            SuspendLayout();

            // compatibility: show all modules that are possibly affected by access tool
            var modulesToShowForModuleLicenseMigration = new Dictionary<string, bool>
            {
                {VALVARIA, true},
                {VALVARIA_MAP, true},
                {VALVARIA_3D, projectOpen && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WC3D).Value == LicResult.Valid},
                {VALVARIA_WEB, true},
                {VALVARIA_INCLINATION, IsInclinationAvailable},
                {VALVARIA_CLEVERSCAN, ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.CleverScan).Value == LicResult.Valid},
                {VALVARIA_DRAW, projectOpen},
                {VALVARIA_PRINTING, projectOpen},
                {VALVARIA_EXPORT, projectOpen},
                {VALVARIA_VALIDATION, projectOpen && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WCValidator).Value == LicResult.Valid},
            };

            // Called without setRestore, so no prior module states are recorded here.
            SetModulesEnableAttribute(modulesToShowForModuleLicenseMigration);
            // license slots are available
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.FeatureList.Count > 0)
            {
                var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
                // individual license restricting features
                foreach (var tool in tlbrManager.Tools)
                {
                    // The project flag and license are passed in so they are not re-read for every
                    // tool.
                    EnableRibbonBarByFeatureList_Tool(tool, projectOpen, license);
                }
            }

            if (WCProject.CurrentProject != null)
            {
                tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.Enabled = true;
            }

            if (LayoutProfile.Current != null)
            {
                tlbrManager.Tools["WINDOWS_DOCK_SAVE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                tlbrManager.Tools["WINDOWS_DOCK_DELETEPROFILE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
            }

            if (TORLATIXCommon.Application.Environment.SystemDatabase != null)
            {
                var databaseType = ((TORLATIX.ValvaRia.Database.Database)TORLATIXCommon.Application.Environment.SystemDatabase).Connector.GetDatabaseType();
                // The refresh button is shown only when the system database is MS Access; it stays
                // hidden for any other database type.
                tlbrManager.Tools["REFRESH_PROJECT_LIST"].SharedProps.Visible = databaseType == DatabaseType.MSAccess;
            }

            // Stelle das zuletzt verwendete Layout ein, wenn das aktuelle das "default_viewer" ist
            var profileSelectTool = (ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"];
            // This reverses the viewer-mode switch. If the stored name resolves to no profile, the
            // layout stays unchanged.
            if (profileSelectTool.Value.ToString().ToLowerInvariant().Equals("default_viewer"))
            {
                var lastUsedLayoutName = TORLATIXCommon.Application.Configuration.GetFirstString("Profiles", "LastUsed", "");
                var lastUsedLayout = LayoutProfile.GetByName(lastUsedLayoutName, true);
                if (lastUsedLayout != null)
                {
                    profileSelectTool.ValueList.SelectedIndex = profileSelectTool.ValueList.ValueListItems.Count - 1;
                    profileSelectTool.Value = lastUsedLayout.Name;
                }
            }

            ResumeLayout();
        }

        /// <summary>
        /// Convenience overload for a single tool that reads the current license and project state
        /// itself.
        /// </summary>
        private static void EnableRibbonBarByFeatureList_Tool(ToolBase tool)
        {
            Net.Net license = ValvaRiaCommon.Application.Environment.CurrentLicense;
            bool projectOpen = WCProject.CurrentProject != null;
            EnableRibbonBarByFeatureList_Tool(tool, projectOpen, license);
        }

        /// <summary>
        /// Tools with a VxButtonTag, taken from the tool itself or from its root tool, get template
        /// visibility plus license, project and admin checks. Tools without one are enabled from a
        /// feature id in the root tool's Tag. A null tool and PROJECT_TEMPLATE_CONTROL are skipped.
        /// </summary>
        private static void EnableRibbonBarByFeatureList_Tool(ToolBase tool, bool isProjectOpen, Net.Net license)
        {
            if (tool == null)
            {
                return;
            }

            if (tool.Key == "PROJECT_TEMPLATE_CONTROL")
            {
                return;
            }

            // A null license argument falls back to the current license.
            license = license ?? ValvaRiaCommon.Application.Environment.CurrentLicense;

            VxButtonTag vxTag = null;

            if (tool.Tag is VxButtonTag tag)
            {
                // the tool has a tag, so we use the logic from it
                vxTag = tag;
            }
            else if (tool.SharedProps.RootTool.Tag is VxButtonTag rootTag)
            {
                // the parent tool has a tag, so we use the logic of this parent tool instead
                vxTag = rootTag;
            }

            if (vxTag != null)
            {
                // this overrides all the rest if the tool is used as a "module block/replacement"
                var visibleByTemplate = vxTag.VisibleLimitedToDefTemplate == null || (isProjectOpen && WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF.HasValue && vxTag.VisibleLimitedToDefTemplate.Contains(WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF.Value));

                // The license result is compared with == true below, so it only counts as granted
                // when it is exactly true.
                var enabled = vxTag.CheckLicense(slot => license.HasLicenseForFeature(slot));

                // Hide if button not available for project (or type)
                if (tool.SharedProps.Visible != visibleByTemplate)
                {
                    // Keep hidden if deactivated since just appeared button is unavailable
                    if (visibleByTemplate == false || tool.SharedProps.Visible || enabled == true)
                    {
                        tool.SharedProps.Visible = visibleByTemplate;
                    }
                }

                // Disable if project is closed but control requires a project
                if (vxTag.EnabledOnlyWithProject && !isProjectOpen)
                {
                    enabled = false;
                }

                // Disable if not admin
                if (!IsToolEnabledForAdmin(vxTag, license))
                {
                    enabled = false;
                }

                // Enabled is written only on a change, which avoids needless updates of the shared
                // tool properties.
                if (tool.SharedProps.Enabled != enabled)
                {
                    tool.SharedProps.Enabled = enabled;
                }

                return;
            }


            // Concatenating with "" gives an empty string for a null Tag and otherwise uses its
            // ToString().
            string featureIdString = "" + tool.SharedProps.RootTool.Tag;

            // A blank feature id leaves the tool's Enabled state untouched.
            if (featureIdString.Trim().Length > 0)
            {
                tool.SharedProps.Enabled = license.HasLicenseForFeature(featureIdString);
            }
        }
        /// <summary>
        /// True when the tag has no TagValue. Otherwise the license must pass, if a slot is
        /// required. An "ADMIN_TOOL" or ClearCoordinateType value also requires an admin. Example:
        /// an "ADMIN_TOOL" for a non-admin gives false.
        /// </summary>
        private static bool IsToolEnabledForAdmin(VxButtonTag vxTag, Net.Net license)
        {
            if (vxTag?.TagValue == null)
            {
                return true;
            }
            // The conditional binds looser than ||, so both tag tests together select the admin
            // check; any other value yields true.
            var isAdminNeeded = vxTag.TagValue.Equals("ADMIN_TOOL") || vxTag.TagValue is ClearCoordinateType
                                    ? IsCurrentUserAdmin() // for Admin Tools
                                    : true; // other Tools needs no Admin

            return (vxTag.LicenseSlotRequired == false || vxTag.CheckLicense(slot => license.HasLicenseForFeature(slot)) == true) && isAdminNeeded == true;
        }

        /// <summary>
        /// Tabs are looked up by the upper-cased ViewType name, so each document tab key must equal
        /// that form.
        /// </summary>
        private void ResetTabDocumentTitles()
        {
            tabDocument.Tabs[ViewType.PROJECT.ToString().ToUpper()].WithTextRanorex(() => "tabDocumentTabProject".Txt("Project"));
            tabDocument.Tabs[ViewType.SECTION.ToString().ToUpper()].WithTextRanorex(() => "tabDocumentTabSection".Txt("Sections"));
            tabDocument.Tabs[ViewType.LATERAL.ToString().ToUpper()].WithTextRanorex(() => "tabDocumentTabLateral".Txt("Laterals"));
            tabDocument.Tabs[ViewType.MANHOLE.ToString().ToUpper()].WithTextRanorex(() => "tabDocumentTabManhole".Txt("Manholes"));
        }

        #endregion
    }
}
