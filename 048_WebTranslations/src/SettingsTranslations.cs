/*
 * Supplies the web front end's display strings. Each read-only static property calls
 * TORLATIX.Core.Translation.Txt with one shared class-name constant, a key, an English text and
 * LanguageHelper.CurrentLangId, and returns whatever string that call produces. The properties are
 * expression-bodied, so nothing is cached: every read repeats the call and reads the current
 * language id afresh, and a read made after the id changes is asked for the new language. No
 * property reads another, so they can be read in any order. Some texts carry bracketed tokens such
 * as [project], and no getter here fills them in.
 */
using TORLATIX.Licensing;
using System;
using System.Collections.Generic;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Holds no state beyond the constant below. The grouping comments inside name the screen areas
    /// each run of properties serves. To add a string, copy one line and change its property name,
    /// key and English text. If two properties were given the same key, they would pass Txt the
    /// same class name and key and differ only in their English text.
    /// </summary>
    public static class SettingsTranslations
    {
        /// <summary>
        /// Every Txt call in the class passes this literal as its first argument, so all keys here
        /// go out paired with it. It is not derived from the enclosing namespace, Web.Translations.
        /// Moving or renaming the class therefore leaves it untouched, while editing it changes the
        /// first argument of every string at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.SettingsTranslations";

        // Ostatné
        public static string Loading => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Loading", "Loading...", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is camelCase while the property is PascalCase. Txt receives only the key string,
        /// never the property name, so any translation entry for this caption must carry the key
        /// exactly as written here.
        /// </summary>
        public static string GridColumnFieldCaption => TORLATIX.Core.Translation.Txt(CLASS_NAME, "gridColumnFieldCaption", "Field", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the second grid column caption, next to GridColumnFieldCaption. The two columns
        /// use separate keys, so each header text can be worded on its own in every language.
        /// </summary>
        public static string GridColumnInformationCaption => TORLATIX.Core.Translation.Txt(CLASS_NAME, "gridColumnInformationCaption", "Information", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key firstPageText drops the Grid prefix that the property name carries. Searching
        /// the key strings for the property name will not find this entry.
        /// </summary>
        public static string GridFirstPageText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "firstPageText", "First", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the counterpart of GridFirstPageText. It also has a key without the Grid prefix,
        /// so the pair is findable only by firstPageText and lastPageText.
        /// </summary>
        public static string GridLastPageText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "lastPageText", "Last", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text capitalises both words, and it is passed as written. The key showAll
        /// keeps the camelCase style of the neighbouring grid keys.
        /// </summary>
        public static string ShowAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "showAll", "Show All", LanguageHelper.CurrentLangId);


        // Hlavne Menu
        // project
        public static string MenuProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuProject", "Project", LanguageHelper.CurrentLangId);


        /// <summary>
        /// The English text "Download" is also used by PrintedReportHeaderDownload and
        /// ProjectBrowserDownload. Each of the three has its own key, so the project download
        /// button can be worded differently from the other two in any language.
        /// </summary>
        public static string ButtonDownloadProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonDownloadProject", "Download", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key matches the property name exactly, including its capital first letter. This
        /// differs from menuProject just above, which starts lowercase.
        /// </summary>
        public static string MenuCopyProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuCopyProject", "Copy to my account", LanguageHelper.CurrentLangId);
        // inspection
        public static string MenuInspection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuInspection", "Inspection", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next two details entries use keys identical to their property names. They
        /// keep the capital M, unlike the lowercase menuInspection key they sit under.
        /// </summary>
        public static string MenuSectionInspectionDetails => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuSectionInspectionDetails", "Section details", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the lateral member of the section, lateral and node trio of details entries. It
        /// has its own key, so it translates independently of MenuLateral and
        /// ObservationsLateralTitle.
        /// </summary>
        public static string MenuLateralInspectionDetails => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuLateralInspectionDetails", "Lateral details", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This completes the details trio. Its English text "Node details" shares no key with the
        /// "Node" entries further down.
        /// </summary>
        public static string MenuNodeInspectionDetails => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuNodeInspectionDetails", "Node details", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This key starts lowercase (menuShowPipePreviewButton), while the sibling node preview
        /// key on the next line starts uppercase. Keys are passed verbatim, so copy each spelling
        /// and case exactly when supplying translations.
        /// </summary>
        public static string MenuShowPipePreviewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuShowPipePreviewButton", "Show pipe preview", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key uses PascalCase, matching its property name, unlike the pipe preview key just
        /// above.
        /// </summary>
        public static string MenuShowNodePreviewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuShowNodePreviewButton", "Show node preview", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is lowercase-first, like the pipe preview key, which leaves three naming styles
        /// among the adjacent menu keys.
        /// </summary>
        public static string MenuShowInspectionGalleryButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuShowInspectionGalleryButton", "Show inspection gallery", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The edit entries come in four parallel items (section, lateral, node, job), each with a
        /// key identical to its property name. Adding a fifth element type means adding a new
        /// property with its own key.
        /// </summary>
        public static string MenuEditSection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuEditSection", "Edit section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the lateral member of the edit set. Its key MenuEditLateral matches the property
        /// name character for character.
        /// </summary>
        public static string MenuEditLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuEditLateral", "Edit lateral", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the node member of the edit set, which follows the same key-equals-name pattern
        /// as its siblings.
        /// </summary>
        public static string MenuEditNode => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuEditNode", "Edit node", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the job member of the edit set. It mirrors MenuDeleteJob further down, and the
        /// two keys differ only in Edit and Delete.
        /// </summary>
        public static string MenuEditJob => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuEditJob", "Edit job", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The delete entries mirror the edit set one for one, again across section, lateral, node
        /// and job, each under a key equal to its property name.
        /// </summary>
        public static string MenuDeleteSection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuDeleteSection", "Delete section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the lateral member of the delete set.
        /// </summary>
        public static string MenuDeleteLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuDeleteLateral", "Delete lateral", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the node member of the delete set.
        /// </summary>
        public static string MenuDeleteNode => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuDeleteNode", "Delete node", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the job member of the delete set, and it closes the four-item mirror of the edit
        /// entries.
        /// </summary>
        public static string MenuDeleteJob => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MenuDeleteJob", "Delete job", LanguageHelper.CurrentLangId);

        // observations
        public static string MenuSection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuSection", "Section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English word "Lateral" is also used by ObservationsLateralTitle, but the keys differ
        /// (menuLateral and ObservationsLateralTitle). The menu label and the title can therefore
        /// diverge in translation.
        /// </summary>
        public static string MenuLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuLateral", "Lateral", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Node" matches ObservationsNodeTitle, but this property has its own key
        /// menuNode.
        /// </summary>
        public static string MenuNode => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuNode", "Node", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The only one-word job label in the class. There is no ObservationsJobTitle counterpart
        /// among the side menu titles.
        /// </summary>
        public static string MenuJob => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuJob", "Job", LanguageHelper.CurrentLangId);


        // project
        // print
        public static string MenuPrint => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuPrint", "Print", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text capitalises Items mid-phrase, and it is passed as written.
        /// </summary>
        public static string MenuPrintSelected => TORLATIX.Core.Translation.Txt(CLASS_NAME, "menuPrintSelected", "Print selected Items", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This starts the print notifications. It reports that a job was queued, and
        /// PrintingCompleted on the next line reports the finished report.
        /// </summary>
        public static string PrintingStarted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printingStarted", "New print job added", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The completion message is paired with PrintingStarted. The two keys share the printing
        /// prefix and differ only in their suffix.
        /// </summary>
        public static string PrintingCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printingCompleted", "Report ready", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the title of the PDF preview. It is separate from PrintedReportDialogTitle,
        /// which titles the list of printed reports.
        /// </summary>
        public static string PrintedReportPreviewTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportPreviewTitle", "PDF Preview", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the title of the dialog whose column headers are the four PrintedReportHeader
        /// properties that follow.
        /// </summary>
        public static string PrintedReportDialogTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportDialogTitle", "PDF List", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first column header of the printed report list (Time).
        /// </summary>
        public static string PrintedReportHeaderTime => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportHeaderTime", "Time", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Project" is the same as MenuProject's, but this column header has its
        /// own key, printedReportHeaderProject.
        /// </summary>
        public static string PrintedReportHeaderProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportHeaderProject", "Project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the description column header of the printed report list.
        /// </summary>
        public static string PrintedReportHeaderDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportHeaderDescription", "Description", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the last column header of the printed report list. It is one of three "Download"
        /// texts, each under a separate key.
        /// </summary>
        public static string PrintedReportHeaderDownload => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportHeaderDownload", "Download", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English literal names PrintService inside the message. This is a fixed string, and
        /// no error detail from any call is inserted into it.
        /// </summary>
        public static string PrintedReportError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "printedReportError", "Unknow error from PrintService", LanguageHelper.CurrentLangId);



        // Dropdown menu key
        public static string DropdownMenuAccount => TORLATIX.Core.Translation.Txt(CLASS_NAME, "dropdownMenuAccount", "Account", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the second item of the account dropdown group, after DropdownMenuAccount.
        /// </summary>
        public static string DropdownMenuUpgrade => TORLATIX.Core.Translation.Txt(CLASS_NAME, "dropdownMenuUpgrade", "Upgrade", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Log off" is two words. The key dropdownMenuLogoff writes it as one.
        /// </summary>
        public static string DropdownMenuLogoff => TORLATIX.Core.Translation.Txt(CLASS_NAME, "dropdownMenuLogoff", "Log off", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key starts uppercase, unlike the other three dropdown keys, and has to be matched
        /// exactly as written.
        /// </summary>
        public static string DropdownMenuNewGuidedTour => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DropdownMenuNewGuidedTour", "Run tutorial", LanguageHelper.CurrentLangId);


        //Home NEW
        public static string HomeProjects => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjects", "Projects", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is homeActions rather than anything containing Project, so it does not match the
        /// property name HomeProjectActions.
        /// </summary>
        public static string HomeProjectActions => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeActions", "Actions", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first of the project action buttons. Each button has its own
        /// homeProjectActions…Btn key.
        /// </summary>
        public static string HomeProjectActionsDeleteBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActionsDeleteBtn", "Delete", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the browse button in the project actions. Its key follows the
        /// homeProjectActions…Btn pattern.
        /// </summary>
        public static string HomeProjectActionsBrowseBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActionsBrowseBtn", "Browse", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the logs button. Its key keeps the camelCase homeProjectActions prefix of the
        /// neighbouring buttons.
        /// </summary>
        public static string HomeProjectActionsShowLogsBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActionsShowLogsBtn", "Show logs", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the unassign button. The success text shown after it is the next property.
        /// </summary>
        public static string HomeProjectActionsUnassignUploaderBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActionsUnassignUploaderBtn", "Unassign uploaders", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The text contains the token [projectName], and Txt is given no project name. Filling the
        /// token is therefore left to whoever reads this property. A caller replacing it with Main
        /// Line would show "Unassigned uploaders from 'Main Line'", so translations need to keep
        /// the token intact.
        /// </summary>
        public static string HomeProjectActionsUnassignUploaderSuccess => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActionsUnassignUploaderSuccess", "Unassigned uploaders from '[projectName]'", LanguageHelper.CurrentLangId);
            
        /// <summary>
        /// This starts the project log labels. The key homeDownloadProjectLog ends in Log even
        /// though the English text names only the action.
        /// </summary>
        public static string HomeDownloadProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeDownloadProjectLog", "Download Project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the log label for a project copy, the counterpart of the copy entry
        /// MenuCopyProject in the menu.
        /// </summary>
        public static string HomeCopyProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeCopyProjectLog", "Copy Project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the log label for a tool download, which is distinct from the project download
        /// label two lines above.
        /// </summary>
        public static string HomeDownloadToolLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeDownloadToolLog", "Download Tool", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The history labels on this line and the next four all follow the "&lt;action&gt;
        /// history" wording in English.
        /// </summary>
        public static string HomeDownloadLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeDownloadLog", "Download history", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the upload counterpart of HomeDownloadLog.
        /// </summary>
        public static string HomeUploadLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeUploadLog", "Upload history", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key starts uppercase (HomeMergeLog), unlike the lowercase download and upload
        /// history keys around it.
        /// </summary>
        public static string HomeMergeLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeMergeLog", "Merge history", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key is also uppercase-first, and its English text capitalises Data Entry.
        /// </summary>
        public static string HomeDataEntryLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeDataEntryLog", "Data Entry history", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the last history label. Its key is back to lowercase-first.
        /// </summary>
        public static string HomeDeleteLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeDeleteLog", "Delete history", LanguageHelper.CurrentLangId);
        
        /// <summary>
        /// This starts the per-action project log labels, with upload, update, delete and restore
        /// each under its own homeXxxProjectLog key.
        /// </summary>
        public static string HomeUploadProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeUploadProjectLog", "Upload project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the update member of the project log labels.
        /// </summary>
        public static string HomeUpdateProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeUpdateProjectLog", "Update project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the delete member of the project log labels. It differs from HomeDeleteLog,
        /// which labels the whole delete history.
        /// </summary>
        public static string HomeDeleteProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeDeleteProjectLog", "Delete project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the restore member of the project log labels, matching the Archive restore
        /// strings near the end of the class.
        /// </summary>
        public static string HomeRestoreProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeRestoreProjectLog", "Restore project", LanguageHelper.CurrentLangId);

        /// <summary>
        /// A merge involves two projects, so there are two labels: this one for the project merged
        /// into, and the next for the project merged from.
        /// </summary>
        public static string HomeMergeTargetProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeMergeTargetProjectLog", "Merge project target", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the source side of the merge pair started above.
        /// </summary>
        public static string HomeMergeSourceProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeMergeSourceProjectLog", "Merge project source", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This is the heading for the activity log area. The next property, HomeProjectLog, holds
        /// the shorter "Activity" label.
        /// </summary>
        public static string HomeProjectActivityLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectActivityLog", "Activity Logs", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the short label. Its key homeProjectLog has no Activity in it, even though its
        /// English text does.
        /// </summary>
        public static string HomeProjectLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLog", "Activity", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This log entry type is for a view by a sub-user. The guest view type is on the next
        /// line.
        /// </summary>
        public static string HomeProjectLogUserView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogUserView", "Sub-User View", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the view entry type for guest links, the counterpart of HomeProjectLogUserView.
        /// </summary>
        public static string HomeProjectLogGuestView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogGuestView", "Guest Link View", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the sharing entry type for a sub-user. It pairs with HomeProjectLogLinkSent for
        /// guests.
        /// </summary>
        public static string HomeProjectLogAssigned => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogAssigned", "Shared With Sub-User", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the sharing entry type for guests, and it closes the four view and share entry
        /// labels.
        /// </summary>
        public static string HomeProjectLogLinkSent => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogLinkSent", "Guest Link Sent", LanguageHelper.CurrentLangId);


        /// <summary>
        /// This and the next property are the two history headings, one for views and one for
        /// shares, which group the four entry types above.
        /// </summary>
        public static string HomeProjectLogView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogView", "View History", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the share history heading, the counterpart of HomeProjectLogView.
        /// </summary>
        public static string HomeProjectLogShared => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectLogShared", "Shared History", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the one-word share label. Its key homeShare is independent of the share history
        /// strings.
        /// </summary>
        public static string HomeShare => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeShare", "Share", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the heading of the column chooser. The next property holds the lowercase word
        /// "columns" separately.
        /// </summary>
        public static string HomeColumnsToDisplay => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeColumnsToDisplay", "Columns to display", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text is lowercase, so this reads as a word within a phrase rather than a
        /// heading.
        /// </summary>
        public static string HomeColumns => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeColumns", "columns", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property says AdvancedFilters but the English text is just the lowercase "filters".
        /// It is unrelated to HomeProjectsAdvancedFiltering, which reads "Advanced filter".
        /// </summary>
        public static string HomeAdvancedFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeAdvancedFilters", "filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is an Apply label for the home page. It is separate from HomeProjectsApplyFilters,
        /// which reads "Apply filters".
        /// </summary>
        public static string HomeApply => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeApply", "Apply", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the label marking an enterprise project. The filter wording for the same idea is
        /// HomeEnterpriseFilter.
        /// </summary>
        public static string HomeEnterpriseProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeEnterpriseProject", "Enterprise project", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This and the next property label the two states of the batch delete toggle. The
        /// activating state uses the shorter text.
        /// </summary>
        public static string ActivateBatchDelete => TORLATIX.Core.Translation.Txt(CLASS_NAME, "activateBatchDelete", "Batch Delete", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the deactivating state of the batch delete toggle.
        /// </summary>
        public static string DeactivateBatchDelete => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deactivateBatchDelete", "Deactivate Batch Delete", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and StandardActionView name the two action layouts that can be switched between.
        /// </summary>
        public static string ExpandedActionView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "expandedActionView", "Expand Actions", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the standard layout label, the counterpart of ExpandedActionView.
        /// </summary>
        public static string StandardActionView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "standardActionView", "Standard View", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property is named Archive… but its key is deletedProjectsActionView and its English
        /// text reads "Deleted projects". Look it up by the key, not by the property name.
        /// </summary>
        public static string ArchiveActionView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deletedProjectsActionView", "Deleted projects", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key also uses the deletedProjects prefix. The English text names the button's
        /// action, restoring, rather than the view.
        /// </summary>
        public static string ArchiveActionViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deletedProjectsActionViewButton", "Restore projects", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is one literal holding six paragraphs separated by five \r\n\r\n pairs. The figures
        /// 24hrs, 60 days and 30 days are fixed in the wording and are not read from any setting
        /// here. Changing a period means editing this text, and any translation that repeats the
        /// figures has to be edited to match.
        /// </summary>
        public static string ArchiveActionDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "archiveActionDescription", "Restore mode in ValvaRia WEB allows you to retrieve projects that have been delete from your standard account space.\r\n\r\nThere is no change and no limit to the amount of archive space you have.\r\n\r\nYou must have sufficient space in the main account to retrieve a project.\r\n\r\nRetrieval back to the main account can take up to 24hrs to complete.\r\n\r\nProjects remain available in the archive for a maximum of 60 days following deletion from the main account and are then permanently deleted. Retrieval is then impossible.\r\n\r\nWe reserve the right to purge the archive or terminate the restore feature completely with 30 days notice.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This label names the normal list view, which is the alternative to the deleted projects
        /// view labelled by ArchiveActionView.
        /// </summary>
        public static string ProjectActionView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectActionView", "Projects list", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is homeSearchPlaceholder, not homeSearch. The English text is fully uppercase
        /// and is passed as written.
        /// </summary>
        public static string HomeSearch => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeSearchPlaceholder", "SEARCH IN PROJECT...", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the general search placeholder. Its key searchPlaceholder pairs with
        /// homeSearchPlaceholder above.
        /// </summary>
        public static string Search => TORLATIX.Core.Translation.Txt(CLASS_NAME, "searchPlaceholder", "Search...", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the name column header of the project list.
        /// </summary>
        public static string HomeProjectName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectName", "Name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the progress column header. HomeGetProjectProgress on the next line labels the
        /// action that fetches progress.
        /// </summary>
        public static string HomeProjectProgress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectProgress", "Project progress", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the action label that requests progress. Its failure text is
        /// UpdateProjectProgressFailed.
        /// </summary>
        public static string HomeGetProjectProgress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeGetProjectProgress", "Get project progress", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends with a colon, so a list of fulfilled requirements can follow it on
        /// the same line.
        /// </summary>
        public static string HomeProjectProgressLog => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectProgressLog", "Requirements fulfilled:", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the failure message for the progress request labelled by HomeGetProjectProgress.
        /// </summary>
        public static string UpdateProjectProgressFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateProjectProgressFailed ", "Project progress failed to update", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The property is HomeProjectDate, but the English text specifies a creation date. The
        /// import and modified dates follow as separate keys.
        /// </summary>
        public static string HomeProjectDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectDate", "Creation Date", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the import date column, distinct from the creation date above.
        /// </summary>
        public static string HomeProjectImportDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectImportDate", "Import Date", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text lowercases "date", unlike "Creation Date" and "Import Date" just above,
        /// and each text is passed as written.
        /// </summary>
        public static string HomeModifiedDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeModifiedDate", "Modified date", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the company name column header.
        /// </summary>
        public static string HomeCompanyName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeCompanyName", "Company name", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text "Size" is the same as ProjectBrowserProjectSize's, but the keys differ.
        /// </summary>
        public static string HomeProjectSize => TORLATIX.Core.Translation.Txt(CLASS_NAME, "homeProjectSize", "Size", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text "Home page" differs in case from DefaultPageTitle's "Home Page", and
        /// each lives under its own key.
        /// </summary>
        public static string HomeTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeTitle", "Home page", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a lowercase fragment meant to sit beside a storage figure rather than to stand
        /// alone.
        /// </summary>
        public static string HomeUsed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeUsed", "used", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the storage heading. It is shown with HomeUsed and the AI credits label.
        /// </summary>
        public static string HomeStorage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeStorage", "Storage", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the AI credits label, next to the storage label on the home page.
        /// </summary>
        public static string HomeAICredits => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeAICredits", "AI Credits", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the empty-list message when nothing is assigned to the user. HomeNoResultsFound
        /// covers a search that returns nothing.
        /// </summary>
        public static string HomeNoProjectAssigned => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeNoProjectAssigned", "No projects assigned to you.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the empty-result message for searches and filters.
        /// </summary>
        public static string HomeNoResultsFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeNoResultsFound", "No results found.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key and the property name are identical, which gives the longest key in this group.
        /// </summary>
        public static string EnterpriseAccountsAvailableUponRequest => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EnterpriseAccountsAvailableUponRequest", "Enterprise accounts available upon request", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text names VX as the only place this account works. The property is the
        /// message, and no check happens here.
        /// </summary>
        public static string HomeAccountCanBeUsedOnlyInVx => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeAccountCanBeUsedOnlyInVx", "This account is only for VX", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a fixed message for accounts limited to the partner API. Its key is the same as
        /// its property name.
        /// </summary>
        public static string HomeAccountRestrictedPartnerAPIAccessOnly => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeAccountRestrictedPartnerAPIAccessOnly", "This account is restricted to restricted Partner API only and doesn't allow to enter to WEB. Use token to access API", LanguageHelper.CurrentLangId);

        // Project list/Filter dropdown
        public static string HomeProjectsFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsFilters", "Filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the button text for applying filters. Its key is plural HomeProjects…, matching
        /// the property.
        /// </summary>
        public static string HomeProjectsApplyFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsApplyFilters", "Apply filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property says HomeProjects but its key is singular HomeProjectNewFilterWindow.
        /// Search by the key string when editing translations.
        /// </summary>
        public static string HomeProjectsNewFilterWindow => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectNewFilterWindow", "New window", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the reset button of the filter dropdown.
        /// </summary>
        public static string HomeProjectsResetFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsResetFilters", "Reset filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This expands the dropdown to list every filter.
        /// </summary>
        public static string HomeProjectsShowAllFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsShowAllFilters", "Show all filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Filters" is shared with HomeProjectsFilters, but under a different
        /// key, HeaderProjectsShowFilters. The header button can therefore be translated apart from
        /// the dropdown title.
        /// </summary>
        public static string HeaderProjectsShowFilters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HeaderProjectsShowFilters", "Filters", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the filter action that excludes the selected values rather than keeping them.
        /// </summary>
        public static string FilterOutSelected => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FilterOutSelected", "Filter out selected", LanguageHelper.CurrentLangId);

        // Project list/Advanced filtering
        public static string HomeProjectsAdvancedFiltering => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsAdvancedFiltering", "Advanced filter", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The word "Unknown" stands in the filter list for an empty value, so empty entries still
        /// get a readable label.
        /// </summary>
        public static string HomeProjectEmptyFilterValueDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectEmptyFilterValueDescription", "Unknown", LanguageHelper.CurrentLangId);

        // Project list/Headers of Filter dropdown
        public static string HomeProjectFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectFilter", "Filter", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends with a colon and no trailing space, unlike the date filter labels
        /// that follow.
        /// </summary>
        public static string HomeProjectsFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsFilter", "Project filter:", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends in ": " with a trailing space, so text appended directly after it
        /// stays separated.
        /// </summary>
        public static string HomeProjectsCreationDateFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsCreationDateFilter", "Project creation date filter: ", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text also ends in a trailing space. Appending 2024-01-31, for example, would
        /// give "Date from: 2024-01-31".
        /// </summary>
        public static string HomeProjectsCreationDateFromFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsCreationDateFromFilter", "Date from: ", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the end-date counterpart, with the same trailing space as the start-date label.
        /// </summary>
        public static string HomeProjectsCreationDateToFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsCreationDateToFilter", "Date to: ", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends with a colon but no space, like HomeProjectsFilter.
        /// </summary>
        public static string HomeProjectsStatusFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectsStatusFilter", "Project status filter:", LanguageHelper.CurrentLangId);

        // Project list/Project share links
        public static string HomeProjectLinkFilterAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectLinkFilterAll", "All", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the expired-links option. It sits between All and Active in the link filter set.
        /// </summary>
        public static string HomeProjectLinkFilterExpire => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectLinkFilterExpire", "Expired Links", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the active-links option, the counterpart of the expired-links filter.
        /// </summary>
        public static string HomeProjectLinkFilterActive => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectLinkFilterActive", "Active Links", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property name contains Link but the key HomeProjectViewed does not. Look it up by
        /// the key.
        /// </summary>
        public static string HomeProjectLinkViewed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectViewed", "Viewed Links", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key HomeProjectNotViewed also omits Link, and it mirrors the viewed-links key above.
        /// </summary>
        public static string HomeProjectLinkNotViewed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectNotViewed", "Not Viewed Links", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the filter option for projects that have no links at all.
        /// </summary>
        public static string HomeProjectLinkFilterNone => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectLinkFilterNone", "No Links", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key ends in FilterNone, but the English text reads "Downloaded" and the property
        /// name has no None. The key string is what Txt receives.
        /// </summary>
        public static string HomeProjectDownloadedFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectDownloadedFilterNone", "Downloaded", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the not-downloaded option, under its own key HomeProjectNotDownloadedLinkFilter.
        /// </summary>
        public static string HomeProjectNotDownloadedLinkFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeProjectNotDownloadedLinkFilter", "Not Downloaded", LanguageHelper.CurrentLangId);

        // Project list/Single filter texts
        public static string HomeEnterpriseFilter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeEnterpriseFilter", "Is from Enterprise", LanguageHelper.CurrentLangId);

        // Upload
        public static string FilesSelectedToUpload => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FilesSelectedToUpload", "Selected files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the file picker label. ProjectUploadPictures on the next line is its
        /// picture-only counterpart.
        /// </summary>
        public static string ProjectUploadFiles => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectUploadFiles", "Select Files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the picture picker label, separate from the general file picker.
        /// </summary>
        public static string ProjectUploadPictures => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectUploadPictures", "Select Pictures", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This is the upload button text. It is distinct from FilesSelectedToUpload, which heads
        /// the list of chosen files.
        /// </summary>
        public static string UploadFileButtonText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileButtonText", "Upload", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the checkbox label. When the box is ticked, the placeholder on the next line
        /// asks for the folder name.
        /// </summary>
        public static string UploadFileNewFolderCheckboxText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileNewFolderCheckboxText", "Upload into new folder", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the prompt shown in the new-folder name field.
        /// </summary>
        public static string UploadFileNewFolderPlaceholderText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileNewFolderPlaceholderText", "Enter name for new folder", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next message distinguish two name clashes: one against stored records, and
        /// one against the current directory listing.
        /// </summary>
        public static string UploadFileAlreadyExistsInDatabaseMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileAlreadyExistsInDatabaseMessage", "File with this name already exists in the database!", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the directory-level name clash message.
        /// </summary>
        public static string UploadFileAlreadyExistsInDirectoryMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileAlreadyExistsInDirectoryMessage", "File with this name already exists in current directory!", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the generic failure text for an upload request.
        /// </summary>
        public static string UploadRequestFailedMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadRequestFailedMessage", "Your request couldn't be processed.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This message says the upload is cancelled when the file is missing. The text only
        /// reports this and does not cancel anything.
        /// </summary>
        public static string UploadFileMissingMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFileMissingMessage", "File not found. Upload canceled.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the error for a folder name with bad characters. The rule it refers to is
        /// spelled out in UploadNewFolderValidation.
        /// </summary>
        public static string UploadInvalidFolderNameMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadInvalidFolderNameMessage", "Name specified for new folder contains invalid characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the success message after an upload.
        /// </summary>
        public static string UploadSuccessfulMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadSuccessfulMessage", "File uploaded successfully!", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text lists letters, numbers, dots, dashes, underscores and backslashes as
        /// the allowed characters. Nothing in this getter enforces the list, so the wording has to
        /// be kept in step with wherever the check is made.
        /// </summary>
        public static string UploadNewFolderValidation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadNewFolderValidation", "Only letters, numbers, dots, dashes, underscores and backslashes are allowed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a third picker label, alongside the file and picture pickers, for validation
        /// files.
        /// </summary>
        public static string UploadValidationFiles => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadValidationFiles", "Select Validation Files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the rejection message for a file whose extension is not permitted.
        /// </summary>
        public static string UploadExtensionNotAllowed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadExtensionNotAllowed", "Uploaded file has an illegal extension.", LanguageHelper.CurrentLangId);


        /// <summary>
        /// The key is the same as the property name. It is the only property between the upload and
        /// project groups.
        /// </summary>
        public static string MobileAppFeedback => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MobileAppFeedback", "Mobile App Feedback", LanguageHelper.CurrentLangId);

        // Project
        public static string HomeLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HomeLink", "Home", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends with a colon so the description can follow it.
        /// </summary>
        public static string ProjectDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDescription", "Description:", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The text ends with a space after "to", so a target appended directly reads correctly.
        /// For example, adding "pictures" gives "&lt; Back to pictures".
        /// </summary>
        public static string NavigationBackTo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NavigationBackTo", "< Back to ", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a complete back label. Unlike NavigationBackTo, it needs nothing appended.
        /// </summary>
        public static string NavigationBackToProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NavigationBackToProject", "< Back to project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the back label to the project list, a fixed text.
        /// </summary>
        public static string NavigationBackToProjectList => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NavigationBackToProjectList", "< Back to projects list", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The fixed text here is identical to what NavigationBackTo would give with "pictures"
        /// appended, but it is a separate key that can be translated on its own.
        /// </summary>
        public static string NavigationBackToPictures => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NavigationBackToPictures", "< Back to pictures", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the back label to the video list, a fixed text.
        /// </summary>
        public static string NavigationBackToVideos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NavigationBackToVideos", "< Back to videos", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This and the next three properties are the link labels for a project's details,
        /// documents, pictures and videos.
        /// </summary>
        public static string DetailsLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DetailsLink", "Details", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the link label for the documents area.
        /// </summary>
        public static string DocumentsLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DocumentsLink", "Documents", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the link label for the pictures area.
        /// </summary>
        public static string PicturesLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PicturesLink", "Pictures", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Videos" is shared with VideosTabCaption, but each has its own key.
        /// </summary>
        public static string VideosLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideosLink", "Videos", LanguageHelper.CurrentLangId);

        // Side menu
        public static string ProjectOverviewTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectOverviewTitle", "Project overview", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a side menu title. It is distinct from DetailsLink, which labels a link to the
        /// same area.
        /// </summary>
        public static string ProjectDetailsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDetailsTitle", "Project details", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the side menu title for pictures attached to the project.
        /// </summary>
        public static string ProjectPicturesTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectPicturesTitle", "Project pictures", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the title for pictures attached to inspections, separate from the project
        /// pictures title.
        /// </summary>
        public static string InspectionPicturesTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionPicturesTitle", "Inspection pictures", LanguageHelper.CurrentLangId);   
        /// <summary>
        /// This is the side menu title for the inspection list.
        /// </summary>
        public static string InspectionsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionsTitle", "Inspections", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next two titles name the three element lists: sections, laterals and nodes.
        /// </summary>
        public static string SectionsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionsTitle", "Sections", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the lateral list title.
        /// </summary>
        public static string LateralsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralsTitle", "Laterals", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the node list title.
        /// </summary>
        public static string NodesTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodesTitle", "Nodes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The singular titles from here to ObservationsNodeTitle head the observation views, one
        /// for each element type.
        /// </summary>
        public static string ObservationsInspectionTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationsInspectionTitle", "Inspection", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Section" is the same as MenuSection's, under a different key.
        /// </summary>
        public static string ObservationsSectionTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationsSectionTitle", "Section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the lateral observation title.
        /// </summary>
        public static string ObservationsLateralTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationsLateralTitle", "Lateral", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the node observation title.
        /// </summary>
        public static string ObservationsNodeTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationsNodeTitle", "Node", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next property label the two layout modes.
        /// </summary>
        public static string DesktopView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DesktopView", "Desktop View", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the mobile layout label, the counterpart of DesktopView.
        /// </summary>
        public static string MobileView => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MobileView", "Mobile View", LanguageHelper.CurrentLangId);

        // Photo & Video
        public static string PicturesNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PicturesNotFound", "Pictures not found.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is plural, for an empty video list. VideoNotFound on the next line covers a single
        /// missing video.
        /// </summary>
        public static string VideosNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideosNotFound", "Videos not found.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is singular, for one missing video.
        /// </summary>
        public static string VideoNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideoNotFound", "Video not found.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This message is shown during processing. The next-but-one property adds the "wait a few
        /// minutes" line that goes with it.
        /// </summary>
        public static string VideoIsBeingProcessed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideoIsBeingProcessed", "Video is being processed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the image counterpart of VideoIsBeingProcessed.
        /// </summary>
        public static string ImageIsBeingProcessed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImageIsBeingProcessed", "Image is being processed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a second line that goes with the processing messages.
        /// </summary>
        public static string VideoIsBeingProcessedWait => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideoIsBeingProcessedWait", "Please wait a few minutes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This message reports a pause caused by user inactivity. VideoPlaybackResumed is its
        /// counterpart.
        /// </summary>
        public static string VideoPlaybackPaused => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideoPlaybackPaused", "Video playback has been paused due to user inactivity", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This message reports that playback has resumed after the pause above.
        /// </summary>
        public static string VideoPlaybackResumed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideoPlaybackResumed", "Video playback has resumed", LanguageHelper.CurrentLangId);
        
        // Details
        public static string DetailsNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DetailsNotFound", "No valid detail informations found.", LanguageHelper.CurrentLangId);
         
        // Documents
        public static string DocumentsNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DocumentsNotFound", "No documents found.", LanguageHelper.CurrentLangId);

        // Project description
        public static string ProjectDescriptionMissing => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDescriptionMissing", "Suitable description was not found.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This is the heading for the metadata area. The sync action for it is on the next line.
        /// </summary>
        public static string MetadataHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MetadataHeader", "Metadata", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key capitalises the D in MetaData, while the property name writes Metadata. Txt
        /// receives the key spelling.
        /// </summary>
        public static string SyncMetadataOfAllProjects => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SyncMetaDataOfAllProjects", "Sync metadata of all projects", LanguageHelper.CurrentLangId);

        // Invite User
        public static string InviteUserHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserHeader", "Invite user", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the larger button that opens the invite form headed by InviteUserHeader.
        /// </summary>
        public static string InviteUserBigButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserBigButton", "Add new user", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first-name field label. Its placeholder is on the next line.
        /// </summary>
        public static string InviteUserFirstName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserFirstName", "First name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first-name placeholder.
        /// </summary>
        public static string InviteUserFirstNamePlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserFirstNamePlaceholder", "Enter user first name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the last-name field label. Its placeholder is on the next line.
        /// </summary>
        public static string InviteUserLastName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserLastName", "Last name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the last-name placeholder.
        /// </summary>
        public static string InviteUserLastNamePlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserLastNamePlaceholder", "Enter user last name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the role selector label. The role descriptions below and the Role… names near
        /// the end describe the choices.
        /// </summary>
        public static string InviteUserUserRole => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserUserRole", "Select user role", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the email field label. Its placeholder comes two lines later.
        /// </summary>
        public static string InviteUserEmailAddress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserEmailAddress", "Email address", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text gives the unit, days, in parentheses. The number entered is meant as a
        /// count of days.
        /// </summary>
        public static string InviteUserProjectActivityPeriod => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserProjectActivityPeriod", "Auto Unassign after (days)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the email placeholder for the invite form.
        /// </summary>
        public static string InviteUserEmailAddressPlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserEmailAddressPlaceholder", "Enter email address", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the button text that submits the invite.
        /// </summary>
        public static string InviteUserSendInvitation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserSendInvitation", "Send an invitation", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the description for the end-user role. The full-user text on the next line
        /// repeats it and adds visibility of all projects.
        /// </summary>
        public static string InviteUserEndUserDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserEndUserDescription", "The user can log in but they have the same rights as a guest.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the full-user description, which extends the end-user text with one more
        /// sentence.
        /// </summary>
        public static string InviteUserFullUserDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserFullUserDescription", "The user can log in but they have the same rights as a guest. He can see all projects.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key starts uppercase, unlike the surrounding inviteUser… keys, and is matched as
        /// written.
        /// </summary>
        public static string InviteUserVxOperatorDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InviteUserVxOperatorDescription", "This is a VX operator of the company. He can only upload a projects from VX.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the company operator description. The all-projects variant on the next line adds
        /// "He can see all projects".
        /// </summary>
        public static string InviteUserCompanyOperatorDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserCompanyOperatorDescription", "This is an operator of the company. He can delete projects and send links.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This repeats the operator text and adds all-project visibility, but without a closing
        /// full stop.
        /// </summary>
        public static string InviteUserCompanyOperatorAllProjectsDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserCompanyOperatorAllProjectsDescription", "This is an operator of the company. He can delete projects and send links. He can see all projects", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the company administrator description.
        /// </summary>
        public static string InviteUserCompanyAdministratorDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserCompanyAdministratorDescription", "That's the admin of the company. He/She can manage the account, invite users, upgrade account.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the system administrator description.
        /// </summary>
        public static string InviteUserSystemAdministratorDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteUserSystemAdministratorDescription", "That's the admin of the system. He/She can basically everything.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key uses the inviteExternal… prefix, not inviteUser…, unlike the other role
        /// descriptions.
        /// </summary>
        public static string InviteExternalPartnerAPIDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inviteExternalPartnerAPIDescription", "This role is dedicated for External Partner API integration.", LanguageHelper.CurrentLangId);

        // Notification
        public static string NotificationHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "notificationHeader", "Notifications", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next two properties are the column headers of the notification list.
        /// </summary>
        public static string NotificationErrorLevel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "notificationErrorLevel", "Error level", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the time column of the notification list.
        /// </summary>
        public static string NotificationEventTime => TORLATIX.Core.Translation.Txt(CLASS_NAME, "notificationEventTime", "Event time", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message column of the notification list.
        /// </summary>
        public static string NotificationMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "notificationMessage", "Message", LanguageHelper.CurrentLangId);

        // PROJECT/INSPECTION DATA
        public static string ProjectViewLoadedSuccesfully => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectViewLoadedSuccesfully", "[project]: [inspectionType] view successfully loaded", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key ends in 2 (projectViewNoDataFound2) and the text contains [inspectionType]. With
        /// that token replaced by section, the message reads "No section data found".
        /// </summary>
        public static string ProjectViewNoDataFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectViewNoDataFound2", "No [inspectionType] data found", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key also ends in 2. This is the template counterpart of the no-data message above,
        /// with the same [inspectionType] token.
        /// </summary>
        public static string ProjectViewNoTemplateFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectViewNoTemplateFound2", "No [inspectionType] template found", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a fixed multi-sentence message. It contains no tokens.
        /// </summary>
        public static string InsufficientPermissions => TORLATIX.Core.Translation.Txt(CLASS_NAME, "insufficientPermissions", "Insufficient permissions. You don't have the required access level to view this data. Please reach out to your company administrator for assistance.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This key also carries the 2 suffix. The text has no tokens.
        /// </summary>
        public static string ObservationNoDataFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "observationNoDataFound2", "No inspection found for selected element", LanguageHelper.CurrentLangId);

        // DELETE CONFIRM
        public static string DeleteProjectConfirmText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectConfirmText", "Are you sure you want to delete [project] project?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This contains the [project] token, like DeleteProjectConfirmText, and adds "permanently"
        /// for deletes that cannot be restored.
        /// </summary>
        public static string DeletePermanentlyProjectConfirmText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deletePermanentlyProjectConfirmText", "Are you sure you want to delete permanently [project] project?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is deleteselectedProjectConfirmText, with a lowercase s in selected, which
        /// differs from the property name.
        /// </summary>
        public static string DeleteSelectedProjectConfirmText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteselectedProjectConfirmText", "Are you sure you want to delete selected projects?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the confirming button of the delete dialog.
        /// </summary>
        public static string DeleteProjectConfirmButtonYes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectConfirmButtonYes", "Yes, delete it.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the cancelling button of the delete dialog.
        /// </summary>
        public static string DeleteProjectConfirmButtonNo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectConfirmButtonNo", "No, back to project.", LanguageHelper.CurrentLangId);


        // DELETE
        public static string DeleteProjectError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectError", "Error", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text names a stored object literally. Like every message in this group, it
        /// is a fixed string with no tokens.
        /// </summary>
        public static string DeleteProjectErrorWebProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorWebProject", "WCWEB WebProject Row is empty.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the refusal for deleting a project that belongs to an enterprise.
        /// </summary>
        public static string DeleteProjectErrorWebProjectFromEnterprise => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorWebProjectFromEnterprise", "Enterprise projects can be only deleted in Enterprise.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This refusal is for a delete while an import is running. The backup counterpart is on
        /// the next line.
        /// </summary>
        public static string DeleteProjectErrorWebProjectImporting => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorWebProjectImporting", "Can't delete project. Import process in not fully completed.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the backup counterpart of the import refusal, with the same wording pattern.
        /// </summary>
        public static string DeleteProjectErrorWebProjectDoBackup => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorWebProjectDoBackup", "Can't delete project. Backup process in not fully completed.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message for a missing directory. The path version follows on the next line.
        /// </summary>
        public static string DeleteProjectErrorDirectory => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorDirectory", "Directory for files form project does not exists.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message for a missing path.
        /// </summary>
        public static string DeleteProjectErrorPath => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorPath", "Path for files form project does not exist.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message for files that are locked during a delete.
        /// </summary>
        public static string DeleteProjectErrorFiles => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorFiles", "Some files is in use and cannot be deleted", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text names a stored object literally.
        /// </summary>
        public static string DeleteProjectErrorProjdir => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectErrorProjdir", "WCSYS.PROJDIR does not exist.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first of the delete progress states. Success, success with errors, and
        /// failure follow.
        /// </summary>
        public static string DeleteProjectStarted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectStarted", "Deleting process started.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the delete success state.
        /// </summary>
        public static string DeleteProjectSuccesss => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectSuccesss", "Deleting process success.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the partial outcome between success and failure.
        /// </summary>
        public static string DeleteProjectSuccesssWithErrors => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectSuccesssWithErrors", "Deleting success with errors.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the delete failure state.
        /// </summary>
        public static string DeleteProjectFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectFailed", "Deleting process failed.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next message report a failure to delete one of the two databases.
        /// </summary>
        public static string DeleteUserDatabaseFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteUserDatabaseFailed", "Cannot delete User Database.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the meta database counterpart of DeleteUserDatabaseFailed.
        /// </summary>
        public static string DeleteMetaDatabaseFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteMetaDatabaseFailed", "Cannot delete Meta Database.", LanguageHelper.CurrentLangId);

        // Restore
        public static string RestoreSelectedProjectConfirmText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "restoreSelectedProjectConfirmText", "Are you sure you want to restore selected projects?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the dialog header. The confirmation text on the previous line is its body.
        /// </summary>
        public static string RestoreSelectedProjectConfirmHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "restoreSelectedProjectConfirmHeader", "Restore selected projects", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the refusal for restoring an enterprise master project.
        /// </summary>
        public static string CantRestoreEnterpriseProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CantRestoreEnterpriseProject", "Enterprise master project cannot be restored", LanguageHelper.CurrentLangId);


        // Notificaiton
        public static string VideoPlayerSynchroActivatedNotification => TORLATIX.Core.Translation.Txt(CLASS_NAME, "videoPlayerSynchroActivated", "Video player synchro activated", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the counterpart of the synchronisation-activated message. Both keys drop the
        /// Notification suffix of the property names.
        /// </summary>
        public static string VideoPlayerSynchroDeactivatedNotification => TORLATIX.Core.Translation.Txt(CLASS_NAME, "videoPlayerSynchroDeactivated", "Video player synchro deactivated", LanguageHelper.CurrentLangId);

        // Popup
        public static string PictureUnvailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "pictureUnvailable", "Picture unvailable", LanguageHelper.CurrentLangId);

        // ProjectLinkModal
        public static string ProjectLinkDialogTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkDialogTitle", "Project Links for [project]", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the title of the receiver dialog. Its placeholder is on the next line.
        /// </summary>
        public static string ProjectLinkSendLinkDialogTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkSendLinkDialogTitle", "Specify receiver", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Receiver email" is shared with the placeholder for the zip download
        /// email, but under a different key.
        /// </summary>
        public static string ProjectLinkSendLinkPlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkSendLinkPlaceholder", "Receiver email", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next four properties are the column titles of the link table.
        /// </summary>
        public static string ProjectLinkTitleActiveTill => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkTitleActiveTill", "Active Till", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the download permission column of the link table.
        /// </summary>
        public static string ProjectLinkTitleAllowDownload => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkTitleAllowDownload", "Allow Download", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the link column.
        /// </summary>
        public static string ProjectLinkTitleLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkTitleLink", "Link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key ends in SendEmail, but the property ends in SendLink and the text reads "Send
        /// Link".
        /// </summary>
        public static string ProjectLinkTitleSendLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkTitleSendEmail", "Send Link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the action column of the link table.
        /// </summary>
        public static string ProjectLinkTitleAction => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkTitleAction", "Action", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the next two properties are the per-link action labels.
        /// </summary>
        public static string ProjectLinkOpenLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkOpenLink", "Open", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the send action for a link.
        /// </summary>
        public static string ProjectLinkSendLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkSendLink", "Send", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the copy action. The clipboard hint and the confirmation follow.
        /// </summary>
        public static string ProjectLinkCopyLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkCopyLink", "Copy", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the keyboard hint for copying a link manually.
        /// </summary>
        public static string ProjectLinkClipboard => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkClipboard", "Press Ctrl+C to copy to clipboard", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key starts uppercase, unlike the other projectLink… keys.
        /// </summary>
        public static string ProjectLinkCopiedToClipboard => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkCopiedToClipboard", "Project link copied to clipboard", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the label for creating a new link.
        /// </summary>
        public static string ProjectLinkNewLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkNewLink", "New Link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the confirmation before deleting a link.
        /// </summary>
        public static string ProjectLinkConfirmDeleteText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkConfirmDeleteText", "Are you sure you want to delete project link?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the validation message shown when no receiver is given.
        /// </summary>
        public static string ProjectLinkSpecifyReceivers => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkSpecifyReceivers", "Please specify receiver.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the label for the direct link.
        /// </summary>
        public static string ProjectLinkDirectLinkText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkDirectLinkText", "Direct link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the close button of the link dialog.
        /// </summary>
        public static string ProjectLinkClosePopupText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkClosePopupText", "Close", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is a separate add label, under its own key, next to ProjectLinkNewLink.
        /// </summary>
        public static string ProjectLinkAddLinkText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkAddLinkText", "Add link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the end date placeholder. The value meaning no end date is
        /// ProjectLinkEndDateUnlimited.
        /// </summary>
        public static string ProjectLinkDateInputPlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkDateInputPlaceholder", "End Date", LanguageHelper.CurrentLangId);

        // ProjectBrowserModal
        public static string ProjectBrowserFileName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserFileName", "Filename", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the following size, type and date entries are the browser's column headers.
        /// </summary>
        public static string ProjectBrowserProjectName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserProjectName", "Project name", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the type column of the project browser.
        /// </summary>
        public static string ProjectBrowserProjectType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserProjectType", "Type", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the modification date column of the project browser.
        /// </summary>
        public static string ProjectBrowserProjectModificationDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserProjectModificationDate", "Modification date", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text "Size" is shared with HomeProjectSize, under a separate key.
        /// </summary>
        public static string ProjectBrowserProjectSize => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserProjectSize", "Size", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This contains the [name] token. With it replaced by report.pdf, the header reads "Delete
        /// report.pdf".
        /// </summary>
        public static string ProjectBrowserDeleteFileConfirmHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserDeleteFileConfirmHeader", "Delete [name]", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This uses the same [name] token. The English text has a space before the question mark,
        /// and it is passed as written.
        /// </summary>
        public static string ProjectBrowserDeleteFileConfirmText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserDeleteFileConfirmText", "Are you sure you want to delete [name] ?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the option that widens a file search to all folders.
        /// </summary>
        public static string ProjectBrowserAllFileFromAllFolders => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserAllFileFromAllFolders", "Search files in all folders", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the failure message after a delete in the browser.
        /// </summary>
        public static string ProjectBrowserDeletingFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserDeletingFailed", "Deleting failed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message when a folder cannot be found.
        /// </summary>
        public static string ProjectBrowserFolderNotFound => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserFolderNotFound", "Folder not found", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the browser title.
        /// </summary>
        public static string ProjectBrowserHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserHeader", "Project browser", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is one of the three "Download" texts, under its own key.
        /// </summary>
        public static string ProjectBrowserDownload => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserDownload", "Download", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the rename action.
        /// </summary>
        public static string ProjectBrowserRename => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserRename", "Rename", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key starts uppercase (ProjectBrowserDelete), unlike the other projectBrowser… keys.
        /// </summary>
        public static string ProjectBrowserDelete => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectBrowserDelete", "Delete", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the empty-state message for the browser.
        /// </summary>
        public static string ProjectBrowserNoDataAvailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectBrowserNoDataAvailable", "No data available.", LanguageHelper.CurrentLangId);

        // ProjectLinkModal End date input
        public static string ProjectLinkEndDateUnlimited => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkEndDateUnlimited", "Unlimited", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property refers to a custom URL, but the English text speaks of a project name. The
        /// wording is taken as it stands.
        /// </summary>
        public static string ProjectLinkCustomUrlNotUnique => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkCustomUrlNotUnique", "Project name allocated to existing project, please amend.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the validation message for an empty project group URL.
        /// </summary>
        public static string ProjectGroupLinkCustomUrlEmpty => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroupLinkCustomUrlEmpty", "Project group url cannot be empty.", LanguageHelper.CurrentLangId);

        // InspectionDetailPropertyPopup
        public static string InspectionDetailPopupHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inspectionDetailPopupHeader", "[inspectionType] inspection detail", LanguageHelper.CurrentLangId);
        
        // PropertySectionDetailPopup, PropertyLateralDetailPopup, PropertyNodeDetailPopup
        public static string InspectionTypeSection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inspectionTypeSection", "section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the surrounding type words are all lowercase, which suits their use in the
        /// middle of a sentence.
        /// </summary>
        public static string InspectionTypeLateral => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inspectionTypeLateral", "lateral", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the node type word.
        /// </summary>
        public static string InspectionTypeNode => TORLATIX.Core.Translation.Txt(CLASS_NAME, "inspectionTypeNode", "node", LanguageHelper.CurrentLangId);

        // ProjectInfoPropertyPopup
        public static string ProjectInfoDetailPopupHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectInfoDetailPopupHeader", "Project detail: [projectKey]", LanguageHelper.CurrentLangId);

        // PropertySectionDetailPopup, PropertyLateralDetailPopup, PropertyNodeDetailPopup
        public static string SectionLateralNodeDetailPopupHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "sectionLateralNodeDetailPopupHeader", "[inspectionType] details[firstInformation]", LanguageHelper.CurrentLangId);

        // PhotoPopup
        public static string Picture1PopupHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "picture1PopupHeader", "picture1", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the second picture header, under its own key.
        /// </summary>
        public static string Picture2PopupHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "picture2PopupHeader", "picture2", LanguageHelper.CurrentLangId);

        // Project actions
        public static string ProjectActions => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectActions", "Project Actions", LanguageHelper.CurrentLangId);

        // DELETE CONFIRM
        public static string DeleteProjectConfirmHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteProjectConfirmHeader", "Delete [project] project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the plural header. DeleteSelectedProjectConfirmText is its body.
        /// </summary>
        public static string DeleteSelectedProjectConfirmHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "deleteSelectedProjectConfirmHeader", "Delete selected projects", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text speaks of retrieving data. The property is used by its name as it
        /// stands.
        /// </summary>
        public static string ErrorOnLoadingDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorOnLoadingDate", "Error retrieving data.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the save failure message.
        /// </summary>
        public static string ErrorOnSavingData => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorOnSavingData", "Error while saving data.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the delete failure message.
        /// </summary>
        public static string ErrorOnDeletingData => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorOnDeletingData", "Error while deleting data.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the edit failure message.
        /// </summary>
        public static string ErrorOnEditingData => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ErrorOnEditingData", "Error while editing data.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This message tells the user that a relogin is needed for a role change to take effect.
        /// </summary>
        public static string SuccessOnChangingRole => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SuccessOnChangingRole", "Role was successfully changed. The user must relogin.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is termsAndConditionsPopupHeader, which includes Popup, unlike the property
        /// name.
        /// </summary>
        public static string TermsAndConditionsHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "termsAndConditionsPopupHeader", "Terms and Conditions", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is termsAndConditionsPopupMessage, and the English text is a short placeholder
        /// sentence.
        /// </summary>
        public static string TermsAndConditionsMessage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "termsAndConditionsPopupMessage", "Terms and Conditions text", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This is the label for the link back to login.
        /// </summary>
        public static string BackToLogin => TORLATIX.Core.Translation.Txt(CLASS_NAME, "backToLogin", "Back to login", LanguageHelper.CurrentLangId);

        // PAGE TITLE
        public static string DefaultPageTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DefaultPageTitle", "Home Page", LanguageHelper.CurrentLangId);

        // USER ROLE
        public static string RoleSystemAdministrator => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleSystemAdministrator", "System admin", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This and the following Role… properties give each role its display name. Each has its
        /// own key.
        /// </summary>
        public static string RoleCompanyAdministrator => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleCompanyAdministrator", "Company admin", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the company operator role name.
        /// </summary>
        public static string RoleCompanyOperator => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleCompanyOperator", "Company operator", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the operator variant that sees every project.
        /// </summary>
        public static string RoleCompanyOperatorAllProjects => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleCompanyOperatorAllProjects", "Company operator (All Projects Visible)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the VX operator role name.
        /// </summary>
        public static string RoleVxOperator => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleVxOperator", "VX operator", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the end user role name.
        /// </summary>
        public static string RoleEndUser => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleEndUser", "End User", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the end user variant with download rights.
        /// </summary>
        public static string RoleEndUserDownload => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleEndUserDownload", "End User (Download)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property is RoleFullUser, but its English text is "End User (all Projects Visible)".
        /// </summary>
        public static string RoleFullUser => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleFullUser", "End User (all Projects Visible)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the guest role name.
        /// </summary>
        public static string RoleGuest => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleGuest", "Guest", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the coder role name.
        /// </summary>
        public static string RoleCoder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleCoder", "Coder", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the role name for the external partner API.
        /// </summary>
        public static string RoleExternalPartnerAPI => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleExternalPartnerAPI", "External Partner API", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the read-only variant of the external partner API role.
        /// </summary>
        public static string RoleExternalReadOnlyPartnerAPI => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleExternalReadOnlyPartnerAPI", "External Read Only Partner API", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the web service desk role name.
        /// </summary>
        public static string RoleWebServiceDesk => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleWebServiceDesk", "Web Service Desk", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the enterprise planner role name.
        /// </summary>
        public static string RoleEnterprisePlanner => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleEnterprisePlanner", "Enterprise Planner", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the enterprise cleaner role name.
        /// </summary>
        public static string RoleEnterpriseCleaner => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleEnterpriseCleaner", "Enterprise Cleaner", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the enterprise service desk role name.
        /// </summary>
        public static string RoleEnterpriseServiceDesk => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RoleEnterpriseServiceDesk", "Enterprise Service Desk", LanguageHelper.CurrentLangId);



        /// <summary>
        /// The 10% threshold is written into the text. No figure is computed here, so a different
        /// threshold needs the text changed.
        /// </summary>
        public static string LowSpaceNotification => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotification", "You have less than 10% remaining space available for your company.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the failure message for the low-space notification itself.
        /// </summary>
        public static string LowSpaceNotificationFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotificationFailed", "Failed to receive notification about low space.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the first line of the licence warning. The upgrade prompt follows as a separate
        /// key.
        /// </summary>
        public static string LicenseToExpireNotification1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseToExpireNotification1", "Your licence is about to expire.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the second line of the licence warning.
        /// </summary>
        public static string LicenseToExpireNotification2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseToExpireNotification2", "Please upgrade your account to continue using ValvaRia WEB.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message for storage that is fully exceeded, as opposed to the 10% warning.
        /// </summary>
        public static string LowSpaceNotificationExceeded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotificationExceeded", "You have exceeded the storage space for your company. Please upgrade your account to continue using ValvaRia WEB.", LanguageHelper.CurrentLangId);

        // Footer
        public static string PrivacyPolicyHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PrivacyPolicyPopupHeader", "Privacy policy", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the delivery policy header in the footer.
        /// </summary>
        public static string DeliveryPolicyHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DeliveryPolicyHeader", "Delivery policy", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the refund and cancellation header.
        /// </summary>
        public static string RefoundPolicyHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RefoundPolicyHeader", "Refund / Cancellation policy", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the contact header in the footer.
        /// </summary>
        public static string ContactUsHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContactUsHeader", "Contact us", LanguageHelper.CurrentLangId);

        // Download project zip
        public static string ConfirmProjectZipHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZipHeader", "Downloading [project]", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This uses the [project] token, like the header above it.
        /// </summary>
        public static string ConfirmProjectZipText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZipText", "Do you want to download [project]?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This button text promises an email to the user's own address. The variant on the next
        /// line is for another address.
        /// </summary>
        public static string ConfirmProjectZipButtonYes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZipButtonYes", "Yes, send me an email with the link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the variant for sending to a specified address.
        /// </summary>
        public static string ConfirmProjectZipButtonYesSpecifyEmail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZipButtonYesSpecifyEmail", "Yes, send an email with the link", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the placeholder for the receiver address.
        /// </summary>
        public static string ConfirmProjectZiSpecifiedEmailPlaceholder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZiSpecifiedEmailPlaceholder", "Receiver email", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the cancel button of the zip dialog.
        /// </summary>
        public static string ConfirmProjectZipButtonNo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmProjectZipButtonNo", "Cancel", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the confirmation that the download was sent.
        /// </summary>
        public static string ProjectDownloadMail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDownloadMail", "Project to download was sent.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the message when the email address is rejected and zip creation is cancelled.
        /// </summary>
        public static string ProjectZipInvalidEmailAddress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectZipInvalidEmailAddress", "Invalid email address, project zip creation cancelled.", LanguageHelper.CurrentLangId);

        // Photos videos tab in project view
        public static string PhotosTabCaption => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PhotosTabCaption", "Photos", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the videos tab caption, the counterpart of PhotosTabCaption.
        /// </summary>
        public static string VideosTabCaption => TORLATIX.Core.Translation.Txt(CLASS_NAME, "VideosTabCaption", "Videos", LanguageHelper.CurrentLangId);

        // Privacy policy popup info
        public static string PrivacyPolicyAccept => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PrivacyPolicyAccept", "Accept", LanguageHelper.CurrentLangId);

        // Archive
        public static string ArchivePurge => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ArchivePurge", "Purge", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the restore action in the archive.
        /// </summary>
        public static string ArchiveRestore => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ArchiveRestore", "Restore", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the archive status label for work in progress.
        /// </summary>
        public static string ArchiveInProgress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ArchiveInProgress", "In progress", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English texts for these restore states are lowercase, and they are passed as
        /// written.
        /// </summary>
        public static string RestoringStarted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringStarted", "restoring started", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the completed restore state.
        /// </summary>
        public static string RestoringCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringCompleted", "restoring completed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the failed restore state. Specific reasons follow on the next three lines.
        /// </summary>
        public static string RestoringFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringFailed", "restoring failed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the reason for a project that cannot be restored.
        /// </summary>
        public static string RestoringFailedCannotBeRestored => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringFailedCannotBeRestored", "Project cannot be restored.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the reason for a project that is already being restored.
        /// </summary>
        public static string RestoringFailedProjectIsRestoring => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringFailedProjectIsRestoring", "Project is restoring.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the reason for a lack of space to restore a project.
        /// </summary>
        public static string RestoringFailedNoEnoughSpace => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoringFailedNoEnoughSpace", "There is no enough space to restore project.", LanguageHelper.CurrentLangId);

    }
}
