/*
 * Builds the Tools ribbon tab as a series of groups: general tools, reports, quick filter, user
 * filter, backup and support. Each tool is created through CreateMenuTool with the shared toolbars
 * manager, a string key and a caption delegate that calls Translation.Txt with a fallback text.
 * The tool is then added to its group with an icon and, in some cases, a size. Most tools carry a
 * VxButtonTag with EnabledOnlyWithProject set, while the validator, the support buttons and the
 * popups built by helper methods are created without one.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        /// <summary>
        /// Fills the given tab with its groups and tools, in the order the groups are created by
        /// tab.NewGroup.
        /// </summary>
        private static void InitializeMenuTools(RibbonTab tab)
        {
            // The manager is read once here and passed to every CreateMenuTool and popup helper
            // call, so all tools on this tab are created through the same toolbars manager.
            UltraToolbarsManager manager = tab.Ribbon.ToolbarsManager;

            //Group Tools
            RibbonGroup groupTools = tab.NewGroup("MISCTOOLS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupTools", "Tools"));

            #region Treatment
            
            // The auto-create-connections tools are added to groupTools by a separate helper
            // before the other tools of this group; the helper is given the manager through
            // tab.Ribbon directly rather than through the local variable.
            InitializeAutoCreateConnections(tab.Ribbon.ToolbarsManager, groupTools);
           
            //Combine abandoned inspections
            ButtonTool combineAbandoned = CreateMenuTool<ButtonTool>(manager, "COMBINEABANDONED", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsCombineAbandoned", "Combine abandoned inspections"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });

            // Each caption is passed as a delegate rather than a string, so Translation.Txt runs
            // whenever the delegate is called, not once at this point; the third argument is the
            // fallback text.
            groupTools.AddTool(combineAbandoned, Resources.VXRibbonIcon32x32("CombineAbandoned"));

            //Pipeline split
            ButtonTool pipelineSplit =  
                CreateMenuTool<ButtonTool>(manager, "PIPELINESPLIT", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsPipelineSplit", "Insert new manhole"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            
            // The key is PIPELINESPLIT, but the caption and icon describe inserting a manhole.
            groupTools.AddTool(pipelineSplit, Resources.VXRibbonIcon32x32("InsertBlindManhole"));

            //Calculate invert levels
            ButtonTool calculateInvertLevels = 
                CreateMenuTool<ButtonTool>(manager, "CALCULATE_INVERT_LEVELS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsCalcInvertLvls", "Calculate invert levels"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            
            groupTools.AddTool(calculateInvertLevels, Resources.VXRibbonIcon32x32("InvertLevels"));
            
            //Move inspection
            ButtonTool moveInspection = 
                CreateMenuTool<ButtonTool>(manager, "MOVE_INSPECTION", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsMoveInspection", "Move inspection"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            
            groupTools.AddTool(moveInspection, Resources.VXRibbonIcon32x32("MoveInspection"));
            #endregion

            
            //Data Exchange Validation
            ButtonTool dataExValidationTool = 
                CreateMenuTool<ButtonTool>(manager, "DATAEXCHANGE_VALIDATION", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsValidation", "ValvaRia Validator"));
            
            // Unlike the tools above, this one gets no VxButtonTag, so it is not flagged as
            // project-only; instead a license is attached with the arguments 1101 and true.
            dataExValidationTool.SetLicense(1101, true);
            
            groupTools.AddTool(dataExValidationTool, Resources.VXRibbonIcon32x32("Validator"));

            //ValvaRiaWeb Upload
            Infragistics.Win.UltraWinToolbars.PopupMenuTool webPopup = CreateWebPopup(manager);
            // The upload popup is built entirely by CreateWebPopup and gets no tag here.
            groupTools.AddTool(webPopup, Resources.VXRibbonIcon32x32("WebUpload"));


            //Group Reports
            RibbonGroup groupReports = tab.NewGroup("REPORTS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupReports", "Reports"));

            ButtonTool docBrowser = 
                CreateMenuTool<ButtonTool>(manager, "REPORT_DOCUMENT_BROWSER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsRportsDocumentBrowser", "Project Documents"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true});
            
            // Reports holds a single tool, the project document browser.
            groupReports.AddTool(docBrowser, Resources.VXRibbonIcon32x32("ProjectDocumentBrowser"));



            //Group QuickFilter
            RibbonGroup groupQuickFilter = tab.NewGroup("FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupQuickFilter", "Quick Filter"));

            //Filter Show Inspected Only
            StateButtonTool filterShowInspectedOnly = 
                CreateMenuTool<StateButtonTool>(manager, "FILTER_SHOW_INSPECTED_ONLY", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterShowUninspected", "Show Inspected Only"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            
            // A StateButtonTool keeps a pressed or unpressed state, which is how this filter is
            // switched on and off rather than run once.
            groupQuickFilter.AddTool(filterShowInspectedOnly, Resources.VXRibbonIcon32x32("ViewSelection"));

            // This combo gets a 16x16 image through WithImage. It is added with
            // RibbonToolSize.Default and no 32x32 icon, unlike the buttons.
            ComboBoxTool cbQuickFilter =  
                CreateMenuTool<ComboBoxTool>(manager, "FILTER_QUICK_FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterQFilter", "Quick Filter"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true })
                .WithImage("QuickFilter", RibbonExtensions.RibbonIconSize._16x16);
            
            groupQuickFilter.AddTool(cbQuickFilter, RibbonToolSize.Default);
            
            // The criteria combo is configured step by step after creation, because it needs
            // settings that the fluent calls do not cover.
            ComboBoxTool cbQuickFilterOptions =
                CreateMenuTool<ComboBoxTool>(manager, "FILTER_QUICK_FILTER_OPTIONS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterQFilterOptions", "Available criteria"))
                .WithImage("GeneralFilterName", RibbonExtensions.RibbonIconSize._16x16);
            // The tag is assigned through the property here instead of through WithTag, which
            // gives it the same EnabledOnlyWithProject flag as the other filter tools.
            cbQuickFilterOptions.Tag = new VxButtonTag() { EnabledOnlyWithProject = true };
            cbQuickFilterOptions.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
            cbQuickFilterOptions.AutoComplete = true;
            // AutoCompleteValuesFromList runs on each key press in this combo, together with the
            // AutoComplete setting above.
            cbQuickFilterOptions.ToolKeyPress += new ToolKeyPressEventHandler(RibbonHandlers.AutoCompleteValuesFromList);

            groupQuickFilter.AddTool(cbQuickFilterOptions, RibbonToolSize.Normal);

            //Filter Apply Filter
            StateButtonTool filterApplyFilter = 
                CreateMenuTool<StateButtonTool>(manager, "FILTER_APPLY_FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterApplyFiler", "Apply Filter"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            
            // Apply Filter is a state button, so it can stay pressed while the quick filter is
            // active.
            groupQuickFilter.AddTool(filterApplyFilter, Resources.VXRibbonIcon32x32("Filter"), RibbonToolSize.Default);
            
            //Group UserFilter
            RibbonGroup groupFilter = tab.NewGroup("USER_FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupUserFilter", "User Filter"));

            ButtonTool filterEdit = 
                CreateMenuTool<ButtonTool>(manager, "FILTER_EDIT_FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterEditUserFilter", "User Filter"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            // The user filter group places an edit button, a name label and an apply toggle in
            // sequence; the first two are added at Normal size.
            groupFilter.AddTool(filterEdit, Resources.VXRibbonIcon32x32("GeneralFilterUser"), RibbonToolSize.Normal);

            // The label's fallback caption is " - ", and it takes a 16x16 icon where the other
            // tools in this group use 32x32.
            LabelTool filterNameEmpty = 
                CreateMenuTool<LabelTool>(manager, "FILTER_NAME", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterFilterNameEmpty", " - "))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            groupFilter.AddTool(filterNameEmpty, Resources.VXRibbonIcon16x16("GeneralFilterName"), RibbonToolSize.Normal);

            StateButtonTool filterApplyUserFilter = 
                CreateMenuTool<StateButtonTool>(manager, "FILTER_APPLY_USER_FILTER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsFilterApplyUserFilter", "Apply User Filter"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            // This apply toggle sits in the user filter group, separate from the quick filter's
            // Apply Filter toggle, and reuses the same "Filter" icon.
            groupFilter.AddTool(filterApplyUserFilter, Resources.VXRibbonIcon32x32("Filter"), RibbonToolSize.Default);



            // Search and replace is placed in the user filter group and is flagged as project-only
            // like its neighbours.
            ButtonTool buttonSearchAndReplace =
                CreateMenuTool<ButtonTool>(manager, "SEARCH_AND_REPLACE", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsSearchAndReplace", "Search and replace"))
                .WithTag(new VxButtonTag() { EnabledOnlyWithProject = true });
            groupFilter.AddTool(buttonSearchAndReplace, Resources.VXRibbonIcon32x32("SearchAndReplace"));
            
            //Group Backup
            RibbonGroup groupBackup = tab.NewGroup("BACKUP", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupBackup", "Backup"));

            #region Backup
            // Backup, restore and project popups are each built by their own helper from the
            // shared manager and get no tag here.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool backupPopup = CreateBackupPopup(manager);
            groupBackup.AddTool(backupPopup, Resources.VXRibbonIcon32x32("BackupConfigurationFile"));

            Infragistics.Win.UltraWinToolbars.PopupMenuTool restorePopup = CreateRestorePopup(manager);
            groupBackup.AddTool(restorePopup, Resources.VXRibbonIcon32x32("RestoreConfigurationFile"));

            Infragistics.Win.UltraWinToolbars.PopupMenuTool projectPopup = CreateProjectPopup(manager);
            // The project popup uses the "GeneralRefreshBlue" icon rather than a backup-specific
            // one.
            groupBackup.AddTool(projectPopup, Resources.VXRibbonIcon32x32("GeneralRefreshBlue"));
            #endregion

            //Group Support
            RibbonGroup groupSupport = tab.NewGroup("SUPPORT", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsGroupSupport", "Support"));

            // Both support buttons are created without a VxButtonTag or license, unlike most tools
            // on this tab.
            ButtonTool toolTeamViewer = CreateMenuTool<ButtonTool>(manager, "SUPPORT_TEAMVIEWER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsSupportTeamViewer", "TeamViewer"));
            groupSupport.AddTool(toolTeamViewer, Resources.VXRibbonIcon32x32("TeamViewer"));


            ButtonTool toolServiceTools = CreateMenuTool<ButtonTool>(manager, "SERVICE_TOOLS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsServiceTools", "Service tools"));
            // Service tools is the last tool added, so the support group closes the tab.
            groupSupport.AddTool(toolServiceTools, Resources.VXRibbonIcon32x32("ServiceTools"));
        }
    }
}
