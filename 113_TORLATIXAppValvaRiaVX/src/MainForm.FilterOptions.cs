/*
 * Wires the main form's ribbon to plugins, custom buttons, themed-map queries, layout profiles and
 * the quick filter. New tools go through CreateMenuButton and AddToolbarTool, which register them
 * on the toolbar manager by key so menus can then add them by that key. For the quick filter,
 * InitializeFilterEvents makes sure the shared VxFilter exists and hooks the two combo boxes.
 * Picking a filter name calls UpdateFilterOptions(true), which refills the options combo and
 * selects its first entry. Changing that option runs UpdateFilterQueryValues, which passes the
 * chosen key to the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting.UI;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System.Configuration;
using ValvaRia.SharedResources;
using TORLATIX.Net;
using System.Diagnostics;
using TORLATIX.ValvaRia.DataExchange.Base;
using ValvaRia.API.Endpoints;
using ValvaRia.API.Base;
using ValvaRia.Core.Models.Dtos;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.ValvaRia.WebIntegration.HTCS;
using TORLATIX.ValvaRia.WebIntegration.GIT;
using TORLATIX.ValvaRia.Data.UserAdministration;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database.Filter;
using VxFilter = TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration;
using Infragistics.Win.Misc;
using NetTypes = TORLATIX.Net.Net;
using WebIntegrationUI = TORLATIX.ValvaRia.WebIntegration.UI;
using Messages = TORLATIX.Core.Messages;
using DataExchange = TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.Transfer.UI;
using DataExchange_UI = TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.Plugin;
using static TORLATIX.App.ValvaRia.VX.Logic.Analytics.GroupByHandling;
using Infragistics;
using System.Security.AccessControl;
using System.Security.Policy;
using TORLATIX.Core.UI.RibbonBar;
using TORLATIX.Core.UI.Forms;
using TORLATIX.ValvaRia.Standards;
using System.Globalization;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EFModelCreation;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Builds the model handed to main-menu plugins. Most members are delegates, so plugins
        /// read the project, user and view state when they call them, not when this model is built.
        /// </summary>
        private void RunInitializeMainMenuPlugins()
        {
            if (_menuItemsForPluginsAdded)
            {
                return;
            }
            // The flag is set before the plugins run, so later calls return at once even if a
            // plugin throws.
            _menuItemsForPluginsAdded = true;

            PluginModelInitializeMainMenu mainMenuModel = new PluginModelInitializeMainMenu()
            {
                ApplicationToolbarManager = tlbrManager,
                GetSystemDatabase = () => TORLATIXCommon.Application.Environment.SystemDatabase,
                GetCurrentUser = () => TORLATIXCommon.Application.CurrentUser,
                GetCurrentProjectId = () => WCProject.CurrentProject != null ? WCProject.CurrentProject.ThisProject.PRJ_PK : Guid.Empty,
                IsViewerMode = () => Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid,
                ParentForm = this,
                Filter = VxFilterProvider.VxFilter,
                GetProjectRootPath = () => TORLATIXCommon.Application.Environment.ProjectRoot,
                CommandCloseProject = () => RunFunction_ProjectClose(false),
                CommandOpenProject = (string f) => RunFunction_OpenProjectSQLCEVX(f),
                GetActiveFormCode = () => WCProject.CurrentProject?.ActiveSecLatNod,
                CommandProjectRefresh = () => RunFunction_ProjectRefresh(),
                GetUserDatabaseContext = () => WCProject.CurrentProject?.UserDatabase,

                GetCurrentSecInsp = () => 
                {
                    // Returns the section inspection when the active view code is "SEC" and the
                    // lateral inspection when it is "LAT". Any other code gives null, and so does
                    // having no project, because both comparisons are then false.
                    ICurrentData currentData = WCProject.CurrentProject?.ProjectModel;
                    if (WCProject.CurrentProject?.ActiveSecLatNod == "SEC")
                        return currentData.GetSectionInspection();
                    if (WCProject.CurrentProject?.ActiveSecLatNod == "LAT")
                        return currentData.GetLateralInspection();

                    return null;
                },

                CloseSettings = CheckSelectedPatternAndHideAutoLaterals
            };

            // Plugins run before the initial ribbon state is stored, so the stored state includes
            // any tools the plugins added or changed.
            PluginRunner.RunPlugins(new PluginContext(mainMenuModel, PluginExecutionType.InitializeMainMenu), null, null);

            //back up default ribbon tools states
            RibbonBarModel.StoreInitialStatus(tlbrManager);
        }

        /// <summary>
        /// Registers six large buttons on the toolbar manager by key. This method does not place
        /// them in any ribbon tab or group.
        /// </summary>
        private void RunInitializeCustomTools()
        {
            AddCustomTool("CUSTOM_CREATE_SECNODE", "Create Section/Node", "CreateSection");
            AddCustomTool("CUSTOM_CREATE_OBS", "Create Observation", "AddObservation");
            AddCustomTool("CUSTOM_TAKE_PHOTO", "Take Photo", "TakePhoto");
            AddCustomTool("CUSTOM_START_RECORDING", "Start Recording", "StartRecording");
            AddCustomTool("CUSTOM_STOP_RECORDING", "Stop Recording", "StopRecording");
            AddCustomTool("CUSTOM_PAUSE_RECORDING", "Pause Recording", "PauseRecording");
        }

        /// <summary>
        /// Creates the button through CreateMenuButton, with name as its caption, then sets its
        /// 32x32 ribbon icon looked up by iconId and its preferred size to Large.
        /// </summary>
        private void AddCustomTool(string id, string name, string iconId)
        {
            var b = CreateMenuButton(tlbrManager, id, name);
            b.CustomizedImage = Resources.VXRibbonIcon32x32(iconId);
            b.Tag = "0";
            b.RibbonCustomizedPreferredSize = RibbonToolSize.Large;
        }

        /// <summary>
        /// Opening the dropdown sets the flag for checking the licensing server state, then
        /// refreshes the program info control.
        /// </summary>
        private void popup_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            ProgramInfoControlValvaria.CheckLicensingServerState = true;
            UpdateProgramInfoControl();
        }

        /// <summary>
        /// Only a non-empty message is broadcast as a user message with a null sender. A null or
        /// empty result means there is nothing to report.
        /// </summary>
        static async Task CheckLicenseServerConnectionProblems()
        {
            var message = await NetTypes.GetServerConnectionInfo();
            if (!string.IsNullOrEmpty(message))
            {
                Messaging.SpreadMessage(null, Messages.User_Message, message);
            }
        }

        /// <summary>
        /// Off the UI thread, Invoke runs this method again on the UI thread and waits for it.
        /// Layout is suspended so both updates are laid out in a single pass.
        /// </summary>
        private void UpdateProgramInfoControl()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateProgramInfoControl));
                return;
            }

            SuspendLayout();
            m_ProgramInfoControl.UpdateInformations();
            m_ProgramInfoControl.InitializePanelKey();
            ResumeLayout();
        }

        private void InitializeFilterEvents()
        {
            // The filter loads its configuration, tables and relations in its constructor, when the
            // provider first hands it out.
            var filter = (VxFilter)(VxFilterProvider.VxFilter ?? (VxFilterProvider.VxFilter = new VxFilter(() => ApplyFilter())));

            // A change of filter name forces the options list to be rebuilt. Because
            // UpdateFilterOptions then sets the options combo's value, that change can in turn run
            // UpdateFilterQueryValues.
            var filterComboBox = tlbrManager.Tools["FILTER_QUICK_FILTER"] as ComboBoxTool;
            filterComboBox.ToolValueChanged += (sender, e) => { UpdateFilterOptions(true); };

            var filterOptionsComboBox = tlbrManager.Tools["FILTER_QUICK_FILTER_OPTIONS"] as ComboBoxTool;
            filterOptionsComboBox.ToolValueChanged += (sender, e) => { UpdateFilterQueryValues(); };
        }

        /// <summary>
        /// A missing or unparsable "ShowCodingServicesTab" setting counts as false.
        /// </summary>
        private bool ShouldShowCodingServicesTab()
        {
            if (Boolean.TryParse(ConfigurationManager.AppSettings["ShowCodingServicesTab"], out bool shouldShow))
            {
                return shouldShow;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the profile dropdown from LayoutProfile.All and selects the current profile. If
        /// several profiles report IsCurrent, the last one wins; if none does, the combo keeps its
        /// previous value.
        /// </summary>
        private void UpdateProfileList()
        {
            var ddProfile = (ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"];
            ddProfile.ValueList.ValueListItems.Clear();
            foreach (LayoutProfile prof in LayoutProfile.All)
            {
                ddProfile.ValueList.ValueListItems.Add(prof.Name);
                if (prof.IsCurrent) ddProfile.Value = prof.Name;
            }
        }

        /// <summary>
        /// Keys are the GroupByQueries names plus "CLEAR", and each maps to a translated caption
        /// with an English default. AddQisQuery reads these keys to build the tool keys.
        /// </summary>
        public static Dictionary<string, string> GetThemedMapsVXQueryTranslations()
        {
            Dictionary<string, string> translQuery = new Dictionary<string, string>()
                {
                    { GroupByQueries.Material.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_Material", "Material") },
                    { GroupByQueries.Classification.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_Classification", "Damage classification") },
                    { GroupByQueries.ConstructionYear.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_ConstructionYear", "Year built") },
                    { GroupByQueries.Usage.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_Usage", "Usage") },
                    { GroupByQueries.Profile.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_Profile", "Profiles") },
                    { GroupByQueries.WaterProtectionZone.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_WaterProtectionZone", "Water protection zones") },
                    { GroupByQueries.InspectedUninspected.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "PredefinedQuery_InspectionStatus", "Inspection status") },
                    { "CLEAR", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UpdateThemedMapsItemClear", "Clear active query") }
                };

            return translQuery;
        }

        /// <summary>
        /// Without an open project the menu is left as it is. Otherwise the popup is emptied and
        /// refilled; the buttons stay registered on the toolbar manager, so they are reused rather
        /// than created again.
        /// </summary>
        private void UpdateThemedMaps()
        {
            if (WCProject.CurrentProject == null)
            {
                return;
            }

            var popup = (PopupMenuTool)tlbrManager.Tools["STATISTICS_GIS"];
            popup.Tools.Clear();

            var translQuery = GetThemedMapsVXQueryTranslations();

            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.Material.ToString(), translQuery);
            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.Classification.ToString(), translQuery);
            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.ConstructionYear.ToString(), translQuery);
            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.Usage.ToString(), translQuery);
            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.Profile.ToString(), translQuery);

            // The water protection zone query is offered only when the section template's
            // "detail_s" view has a column bound to OBJ_ProtectionArea. First throws if no view
            // has that name.
            var mVXProjectModel = (UI.ProjectView.Model.ProjectModel)WCProject.CurrentProject.ProjectModel;
            if (mVXProjectModel.SectionModel.Template.Views.First(v => v.Name == "detail_s").Columns.Any(c => c.GetBoundColumn() == "OBJ_ProtectionArea"))
            {
                AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.WaterProtectionZone.ToString(), translQuery);
            }

            AddQisQuery(popup.Tools, tlbrManager, GroupByQueries.InspectedUninspected.ToString(), translQuery);
            AddQisQuery(popup.Tools, tlbrManager, "CLEAR", translQuery);
        }

        /// <summary>
        /// The tool key is "THEMEDMAP_" plus the query key, for example "THEMEDMAP_Material". The
        /// button is created only if that key is not registered yet, so a later call with another
        /// caption does not change an existing button's text.
        /// </summary>
        void AddQisQuery(ToolsCollection tools, UltraToolbarsManager tlbrManager, string queryKey, Dictionary<string, string> transl)
        {
            var key = "THEMEDMAP_" + queryKey;
            if (!tlbrManager.Tools.Exists(key))
            {
                CreateMenuButton(tlbrManager, key, transl[queryKey]).Tag = "1702";
            }
            tools.AddTool(key);
        }

        /// <summary>
        /// A null or empty caption falls back to the key. The tool is added to the manager's
        /// collection and returned unchanged.
        /// </summary>
        private ToolBase AddToolbarTool(UltraToolbarsManager tlbr, ToolBase tool, string key, string caption)
        {
            tool.SharedProps.Caption = string.IsNullOrEmpty(caption) ? key : caption;
            tlbr.Tools.Add(tool);
            return tool;
        }

        /// <summary>
        /// With the default caption the button shows its key, so CreateMenuButton(m, "X") gives a
        /// button captioned "X".
        /// </summary>
        private ButtonTool CreateMenuButton(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            return AddToolbarTool(tlbr, new ButtonTool(key), key, caption) as ButtonTool;
        }

        /// <summary>
        /// Same as CreateMenuButton, but for a popup control container tool.
        /// </summary>
        private PopupControlContainerTool CreateMenuPopup(UltraToolbarsManager tlbr, string key, string caption = "")
        {
            return AddToolbarTool(tlbr, new PopupControlContainerTool(key), key, caption) as PopupControlContainerTool;
        }

        /// <summary>
        /// Rebuilds the options only when forced or when the template or project differs from the
        /// values last stored on the filter. Storing them here makes a repeated call with the same
        /// state do nothing.
        /// </summary>
        private void UpdateFilterOptions(bool forceRefresh = false)
        {
            var filter = (VxFilter)(VxFilterProvider.VxFilter ?? (VxFilterProvider.VxFilter = new VxFilter(() => ApplyFilter())));
            var currentTemplate = GetCurrentTemplate();
            // Guid.Empty stands for no open project, in the same way GetCurrentTemplate uses it
            // for no template.
            var currentProject = WCProject.CurrentProject != null ? WCProject.CurrentProject.ThisProject.PRJ_PK : Guid.Empty;
            if (forceRefresh || currentTemplate != filter.CurrentTemplate || currentProject != filter.CurrentProject)
            {
                filter.CurrentTemplate = currentTemplate;
                filter.CurrentProject = currentProject;

                var optionsComboBox = tlbrManager.GetTool<ComboBoxTool>("FILTER_QUICK_FILTER_OPTIONS");
                // The options list is emptied first. If no filter name is selected, it stays empty
                // and the value is set to null below.
                optionsComboBox.ValueList.ValueListItems.Clear();

                var nameFilterSelected = tlbrManager.GetTool<ComboBoxTool>("FILTER_QUICK_FILTER")?.SelectedItem as ValueListItem;
                if (nameFilterSelected != null && !string.IsNullOrWhiteSpace((string)nameFilterSelected.DataValue))
                {

                    // Only the "Work Process" query shows its options with checkboxes; every other
                    // query shows none.
                    optionsComboBox.ValueList.CheckBoxStyle = CheckStyle.None;
                    if (Convert.ToString(nameFilterSelected.DataValue) == "Work Process")
                    {
                        optionsComboBox.ValueList.CheckBoxStyle = CheckStyle.CheckBox;
                    }
                    // Throws if the filter has no query with the selected name.
                    var query = filter.Queries.First(x => x.Name == (string)nameFilterSelected.DataValue);

                    // A read-only option on any condition, or a custom query name, disables the
                    // options combo unless CustomQueryWithOption is true. This early return leaves
                    // the list empty and does not reset the combo's value.
                    if (query.Conditions.Any(x => x.IsOptionReadonly) || !string.IsNullOrEmpty(query.CustomQueryName))
                    {
                        if (!query.CustomQueryWithOption.HasValue || !query.CustomQueryWithOption.Value)
                        {
                            optionsComboBox.SharedProps.Enabled = false;
                            return;
                        }
                    }

                    optionsComboBox.SharedProps.Enabled = true;
                    // When the first condition is a date, options are sorted by their display text
                    // parsed in the current culture. Text that fails to parse sorts as the current
                    // time. Keys are stored as strings, and UpdateFilterQueryValues parses them
                    // back to int.
                    if (query.Conditions != null && query.Conditions.Count > 0 && query.Conditions[0].VxColumnType == VXColumnType.Date)
                    {
                        optionsComboBox.ValueList.ValueListItems.AddRange(
                                filter.GetOptionsForFilter(query, (int)TORLATIXCommon.Application.Environment.UserDatabase.GetDatabaseType(), forceRefresh)
                                    .OrderBy(x => { DateTime outDatetime; return DateTime.TryParse(x.Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out outDatetime) ? outDatetime : DateTime.Now; })
                                    .Select(x => new ValueListItem() { DataValue = x.Key.ToString(), DisplayText = x.Value })
                                    .ToArray());
                    }
                    else
                    {
                        // For every other column type the options are sorted alphabetically by
                        // their display text.
                        optionsComboBox.ValueList.ValueListItems.AddRange(
                                filter.GetOptionsForFilter(query, (int)TORLATIXCommon.Application.Environment.UserDatabase.GetDatabaseType(), forceRefresh)
                                    .OrderBy(x => x.Value)
                                    .Select(x => new ValueListItem() { DataValue = x.Key.ToString(), DisplayText = x.Value })
                                    .ToArray());
                    }
                }

                // The first option is selected automatically, which can trigger
                // UpdateFilterQueryValues through the value-changed handler.
                if (optionsComboBox.ValueList.ValueListItems.Count > 0)
                    optionsComboBox.Value = optionsComboBox.ValueList.ValueListItems.GetItem(0);
                else optionsComboBox.Value = null;
            }
        }

        /// <summary>
        /// Returns Guid.Empty when there is no project or it has no project record.
        /// </summary>
        private Guid GetCurrentTemplate() => WCProject.CurrentProject?.ThisProject?.PRJ_DefTemplate_REF ?? Guid.Empty;

        /// <summary>
        /// Reads both selections from the FILTER group of the TOOLS ribbon tab and sends the chosen
        /// option's key to the filter. Nothing happens without a selected name or when the query
        /// has no conditions.
        /// </summary>
        private void UpdateFilterQueryValues()
        {
            var nameFilterSelected = (ValueListItem)((ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"]).SelectedItem;
            if (nameFilterSelected != null)
            {
                VxFilter filter = (VxFilter)VxFilterProvider.VxFilter;
                var optionsFilterSelected = (ValueListItem)((ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER_OPTIONS"]).SelectedItem;

                var query = filter.Queries.First(x => x.Name == (string)nameFilterSelected.DataValue);
                if (query != null && query.Conditions.Count > 0)
                {
                    int selectedValueListItemDataValue;
                    // The option's key is stored as a string, so it only counts when it parses to
                    // an int; for example "12" updates the filter with 12.
                    if (optionsFilterSelected != null && int.TryParse((string)optionsFilterSelected.DataValue, out selectedValueListItemDataValue))
                    {
                        filter.UpdateFilter(query, selectedValueListItemDataValue, String.Empty);
                        return;
                    }

                    // With no usable option, the filter is updated with -1 only when no condition
                    // carries preset ValueIn values. Otherwise the filter is left unchanged.
                    if (query.Conditions.All(x => x.ValueIn == null))
                    {
                        filter.UpdateFilter(query, -1, String.Empty);
                        return;
                    }
                }
            }
        }
    }
}
