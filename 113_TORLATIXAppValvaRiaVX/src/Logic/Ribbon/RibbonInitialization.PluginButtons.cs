/*
 * Builds two kinds of ribbon tools: a large popup menu of media renaming choices, and one large
 * button for each plugin that passes its ShouldRun check. Each renaming button stores its
 * RenamingAction in a VxButtonTag's TagValue, and only the popup itself is flagged
 * EnabledOnlyWithProject. For plugins, the model and context are built once at ribbon setup and
 * kept by the click handler. Each click fills that model from the current project, runs the
 * plugin, and usually refreshes the data grids afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;

using Infragistics.Win.UltraWinToolbars;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Plugin.UI;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon {

	public static partial class RibbonInitialization
	{
		private static void CreateMediaRenamingButtons(UltraToolbarsManager toolbarsManager, RibbonGroup ribbonGroup) {
			PopupMenuTool popupMenuRenaming = CreateMenuTool<PopupMenuTool>(toolbarsManager,
				"MEDIA_RENAMING",
				() => Translation.Txt(CLASS_NAME, "PopupMenuTool_Renaming", "Project media files renaming")
				).WithImage("Renaming", RibbonExtensions.RibbonIconSize._32x32).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
			ribbonGroup.AddTool(popupMenuRenaming, RibbonToolSize.Large);

			// The same variable is reassigned for each of the five buttons; every button is added
			// to the popup before the variable is reused, so nothing is lost.
			ButtonTool btnRenamingSection = CreateMenuTool<ButtonTool>(toolbarsManager,
					"MEDIA_RENAMING_SECTION",
					() => Translation.Txt(CLASS_NAME, "PopupMenuTool_SectionRenaming", "Section asset")
					).WithImage("RenamingSection", RibbonExtensions.RibbonIconSize._32x32);

			// Tags of the child buttons set only TagValue, so EnabledOnlyWithProject stays at its
			// default on them.
			btnRenamingSection.Tag = new VxButtonTag() { TagValue = RenamingAction.Section };
			popupMenuRenaming.AddTool(btnRenamingSection);

			btnRenamingSection = CreateMenuTool<ButtonTool>(toolbarsManager,
					"MEDIA_RENAMING_LATERAL",
					() => Translation.Txt(CLASS_NAME, "PopupMenuTool_LateralRenaming", "Lateral asset")
					).WithImage("RenamingLateral", RibbonExtensions.RibbonIconSize._32x32);

			btnRenamingSection.Tag = new VxButtonTag() { TagValue = RenamingAction.Lateral };
			popupMenuRenaming.AddTool(btnRenamingSection);

			btnRenamingSection = CreateMenuTool<ButtonTool>(toolbarsManager,
					"MEDIA_RENAMING_NODE",
					() => Translation.Txt(CLASS_NAME, "PopupMenuTool_NodeRenaming", "Node asset")
					).WithImage("RenamingNode", RibbonExtensions.RibbonIconSize._32x32);

			btnRenamingSection.Tag = new VxButtonTag() { TagValue = RenamingAction.Node };
			popupMenuRenaming.AddTool(btnRenamingSection);

			btnRenamingSection = CreateMenuTool<ButtonTool>(toolbarsManager,
					"MEDIA_RENAMING_PROJECT",
					() => Translation.Txt(CLASS_NAME, "PopupMenuTool_ProjectRenaming", "Whole project asset")
					).WithImage("ProjectRename", RibbonExtensions.RibbonIconSize._32x32);

			btnRenamingSection.Tag = new VxButtonTag() { TagValue = RenamingAction.Project };
			popupMenuRenaming.AddTool(btnRenamingSection);

			btnRenamingSection = CreateMenuTool<ButtonTool>(toolbarsManager,
					"MEDIA_RENAMING_SIMULATION",
					() => Translation.Txt(CLASS_NAME, "PopupMenuTool_Simulation", "Simulation")
					).WithImage("RenamingSimulator", RibbonExtensions.RibbonIconSize._32x32);

			btnRenamingSection.Tag = new VxButtonTag() { TagValue = RenamingAction.Simulation };
			popupMenuRenaming.AddTool(btnRenamingSection);
		}

		#region ========== ADD-IN PLUGINS ==========

		/// <summary>
		/// Buttons appear in the order PluginRunner.GetPlugins returns them, and each is added to
		/// the group as a large tool.
		/// </summary>
		private static void CreateReportingPluginButtons(UltraToolbarsManager toolbarsManager, RibbonGroup ribbonGroup) {
			// Get plugins
			List<PluginModel> plugins = PluginRunner.GetPlugins();

			foreach (PluginModel plugin in plugins) {
				// The model and context are created once per plugin at setup, not per click.
				// ShouldRun therefore sees an empty model with the TransferForm execution type,
				// and later clicks refill and reuse these same two objects.
				PluginMiscToolsModel pluginModel = new PluginMiscToolsModel();
				PluginContext pluginContext = new PluginContext(pluginModel, PluginExecutionType.TransferForm);
				if (!plugin.Plugin.ShouldRun(pluginContext)) {
					continue;
				}

				// The handler reads the plugin through this local copy when it runs.
				var localPlugin = plugin;
				ToolClickEventHandler clickHandler = delegate (object sender, ToolClickEventArgs args) {
					// With no open project the click is ignored without any message.
					if (WCProject.CurrentProject == null) {
						return;
					}

					// Set variables
					WCProject currentProject = WCProject.CurrentProject;

					// The "detail_s" view may be missing from the section template;
					// FirstOrDefault then returns null and the sort order column counts as absent.
					bool showSortOrderInGrid = TemplateCatalogProvider.GetWCTemplate(currentProject.CurrentTemplateSection.Id()).Views.FirstOrDefault(x => x.Name == "detail_s")?.Columns.Any(x => x.BoundProperty.PropertyName == "OBJ_SortOrder") ?? false;

					// The model is refilled on every click, so values such as the current template
					// key always reflect the project at the moment of the click.
					pluginModel.ProjectAutonaming = currentProject.AutonamingAutoNameFormat;
					pluginModel.CurrentUserDatabase = currentProject.UserDatabase;
					pluginModel.CurrentTemplateKey = currentProject.CurrentTemplateSection.Name;
					pluginModel.MainForm = Super.TheMainForm;
					pluginModel.CurrentProjectPath = currentProject.ProjectPath;
					pluginModel.VxFilter = VxFilterProvider.VxFilter;
					pluginModel.IsDDMSStandard = SpecialModules.WrcAndDmsFeatures.PluginModel_IsDDMSStandard(currentProject.CurrentTemplateSection?.Name);
					pluginModel.RefreshProject = Super.TheMainForm.RunFunction_ProjectRefresh;
					pluginModel.RegenerateSectionKeys = currentProject.RegenerateAutonamingSectionKeys;
					// For example, a "detail_s" view with an OBJ_SortOrder column gives true,
					// unless the row-number grid setting is on. The setting defaults to false when
					// it is absent.
					pluginModel.ShowSortOrder = showSortOrderInGrid && !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", false);
					// An asset type of exactly "NOD" selects a node; any other type string,
					// including null, selects a section.
					pluginModel.SelectAsset = (Guid id, string type) => {
						if (type == "NOD") {
							GridSelectionHelper.SelectNode(id);
						} else {
							GridSelectionHelper.SelectSection(id);
						}
					};

					// Run plugin
					localPlugin.Plugin.Run(pluginContext);

					// Refresh?
					if (!localPlugin.Plugin.Name.Contains("Tool")) {
						// Grids are refreshed only when the plugin Name does not contain "Tool";
						// the check is case-sensitive.
						FormBase.ActiveForm?.ResetDataGrids();
						FormBase.RefreshDataGridsOnCurrentForm();
					}
				};

				// The tool key and the translation key both use the "SearchAndReplace_Plugin_"
				// prefix plus the plugin Name, so two plugins with the same Name produce the same
				// key. The plugin Title serves as the fallback text.
				var button = CreateMenuTool<ButtonTool>(toolbarsManager,
						"SearchAndReplace_Plugin_" + plugin.Plugin.Name,
						() => Translation.Txt(CLASS_NAME, "SearchAndReplace_Plugin_" + plugin.Plugin.Name, plugin.Plugin.Title)
					).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
				button.ToolClick += clickHandler;

				// Plugins without an icon get a button with no image.
				if (plugin.Plugin.Icon != null) {
					button.WithImage(plugin.Plugin.Icon);
				}

				ribbonGroup.AddTool(button, RibbonToolSize.Large);
			}
		}
		#endregion

	}
}
