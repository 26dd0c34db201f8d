/*
 * Supplies the texts for report generation: page labels, progress and queue status lines, error
 * messages, group headers for project, section, lateral and node, the report part names under each
 * group, and labels for report options. Each getter passes the class key, its entry key, English
 * text and LanguageHelper.CurrentLangId to Translation.Txt and returns the result without caching,
 * so a change of current language shows on the next get. The texts carry three kinds of slot: the
 * numbered {0}, and the named tokens {x} and [reportTitle], which need text replacement rather
 * than string.Format.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    public class ReportingTranslations
    {
        /// <summary>
        /// The class key ends in Reporting, not ReportingTranslations. Every property here passes
        /// it, so editing it moves all lookups of this class at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.Reporting";
        public static string Reporting
        {
            get { return Translation.Txt(CLASS_NAME, "Reporting", "Reporting", LanguageHelper.CurrentLangId); }
        }

        public static string GenerateReport
        {
            get { return Translation.Txt(CLASS_NAME, "GenerateReport", "Generate Report", LanguageHelper.CurrentLangId); }
        }

        public static string GenerateToSeePreview
        {
            get { return Translation.Txt(CLASS_NAME, "GenerateToSeePreview", "Generate report to see preview", LanguageHelper.CurrentLangId); }
        }

        public static string Back
        {
            get { return Translation.Txt(CLASS_NAME, "Back", "Back", LanguageHelper.CurrentLangId); }
        }

        public static string GeneratingReport
        {
            // GeneratingReport is a fixed sentence. GeneratingReportTitle further down carries the
            // report name through its [reportTitle] token.
            get { return Translation.Txt(CLASS_NAME, "GeneratingReport", "Generating report, please wait...", LanguageHelper.CurrentLangId); }
        }

        public static string Progress
        {
            // {x} is not a numbered format item, so passing this text to string.Format throws
            // FormatException. The token has to be substituted by plain text replacement:
            // replacing {x} with 40 gives 'Progress: 40/100%'.
            get { return Translation.Txt(CLASS_NAME, "Progress", "Progress: {x}/100%", LanguageHelper.CurrentLangId); }
        }

        public static string WaitingInQueue
        {
            // Ends with a colon and has no slot, so any value shown with it has to be appended
            // after the text.
            get { return Translation.Txt(CLASS_NAME, "WaitingInQueue", "Waiting in queue:", LanguageHelper.CurrentLangId); }
        }

        public static string PreparingResources
        {
            // Same shape as WaitingInQueue: a trailing colon and no slot, so any value must be
            // appended after the text.
            get { return Translation.Txt(CLASS_NAME, "PreparingResources", "Preparing resources:", LanguageHelper.CurrentLangId); }
        }

        public static string GenerationFailed
        {
            get { return Translation.Txt(CLASS_NAME, "GenerationFailed", "Report generation failed", LanguageHelper.CurrentLangId); }
        }

        public static string BrowserNotSupported
        {
            // BrowserNotSupported and ClickToDownload go together: the first says the browser
            // lacks PDF support, and the second labels the PDF download.
            get { return Translation.Txt(CLASS_NAME, "BrowserNotSupported", "It appears you don't have PDF support in this web browser.", LanguageHelper.CurrentLangId); }
        }

        public static string ClickToDownload
        {
            get { return Translation.Txt(CLASS_NAME, "ClickToDownload", "Click here to download the PDF", LanguageHelper.CurrentLangId); }
        }
        public static string NothingToReport
        {
            // Carries no count or slot, so it reads the same however the report came out empty.
            get { return Translation.Txt(CLASS_NAME, "NothingToReport", "Nothing to report", LanguageHelper.CurrentLangId); }
        }

        public static string PreparingData
        {
            // Unlike PreparingResources, this text has no trailing colon, so it is complete on its
            // own.
            get { return Translation.Txt(CLASS_NAME, "PreparingData", "Preparing data", LanguageHelper.CurrentLangId); }
        }

        public static string GeneratingReportTitle
        {
            // [reportTitle] is a literal token, not a format item, and string.Format leaves square
            // brackets as they are. The caller must replace it: replacing it with 'Section
            // summary' gives 'Generating Section summary'.
            get { return Translation.Txt(CLASS_NAME, "GeneratingReportTitle", "Generating [reportTitle]", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectGroupHeader
        {
            // The four group headers, Project, Section, Lateral and Node, line up with the four
            // commented groups of part names below.
            get { return Translation.Txt(CLASS_NAME, "ProjectGroupHeader", "Project", LanguageHelper.CurrentLangId); }
        }
        public static string SectionGroupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "SectionGroupHeader", "Section", LanguageHelper.CurrentLangId); }
        }
        public static string LateralGroupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "LateralGroupHeader", "Lateral", LanguageHelper.CurrentLangId); }
        }
        public static string NodeGroupHeader
        {
            get { return Translation.Txt(CLASS_NAME, "NodeGroupHeader", "Node", LanguageHelper.CurrentLangId); }
        }

        public static string CoverPage
        {
            get { return Translation.Txt(CLASS_NAME, "CoverPage", "Cover page", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// BackPage and ProjectBackPage both read 'Back page' in English but use separate keys, so
        /// each can be translated on its own.
        /// </summary>
        public static string BackPage
        {
            get { return Translation.Txt(CLASS_NAME, "BackPage", "Back page", LanguageHelper.CurrentLangId); }
        }

        public static string TableOfContent
        {
            get { return Translation.Txt(CLASS_NAME, "TableOfContent", "Table of content", LanguageHelper.CurrentLangId); }
        }

        // Project
        public static string ProjectInformation
        {
            // The project group has six part names, ending with ProjectBackPage.
            get { return Translation.Txt(CLASS_NAME, "ProjectInformation", "Project information", LanguageHelper.CurrentLangId); }
        }

        public static string ScoringSummary
        {
            get { return Translation.Txt(CLASS_NAME, "ScoringSummary", "Scoring summary", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectPictures
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectPictures", "Project pictures", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectSummary
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectSummary", "Project summary", LanguageHelper.CurrentLangId); }
        }

        public static string CleaningSummary
        {
            get { return Translation.Txt(CLASS_NAME, "CleaningSummary", "Cleaning summary", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectBackPage
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectBackPage", "Back page", LanguageHelper.CurrentLangId); }
        }

        // Section
        public static string SectionProfile
        {
            // The section group has ten part names, the most of any group. Temperature,
            // ScanExplorer overview and Sonar pictures appear only here.
            get { return Translation.Txt(CLASS_NAME, "SectionProfile", "Section profile", LanguageHelper.CurrentLangId); }
        }

        public static string SectionSummary
        {
            get { return Translation.Txt(CLASS_NAME, "SectionSummary", "Section summary", LanguageHelper.CurrentLangId); }
        }

        public static string SectionInspection
        {
            get { return Translation.Txt(CLASS_NAME, "SectionInspection", "Section inspection", LanguageHelper.CurrentLangId); }
        }

        public static string SectionPicture
        {
            get { return Translation.Txt(CLASS_NAME, "SectionPicture", "Section picture", LanguageHelper.CurrentLangId); }
        }

        public static string SectionRehab
        {
            get { return Translation.Txt(CLASS_NAME, "SectionRehab", "Section rehab", LanguageHelper.CurrentLangId); }
        }

        public static string SectionInclination
        {
            get { return Translation.Txt(CLASS_NAME, "SectionInclination", "Section inclination", LanguageHelper.CurrentLangId); }
        }

        public static string SectionTemperature
        {
            get { return Translation.Txt(CLASS_NAME, "SectionTemperature", "Section temperature", LanguageHelper.CurrentLangId); }
        }

        public static string SectionScanExplorerOverview
        {
            get { return Translation.Txt(CLASS_NAME, "SectionScanExplorerOverview", "Section ScanExplorer overview", LanguageHelper.CurrentLangId); }
        }

        public static string SectionSonarPictures
        {
            get { return Translation.Txt(CLASS_NAME, "SectionSonarPictures", "Section Sonar pictures", LanguageHelper.CurrentLangId); }
        }

        public static string SectionLegendOfClassification
        {
            // Section, lateral and node each have their own legend of classification entry, so the
            // three can be worded differently per language.
            get { return Translation.Txt(CLASS_NAME, "SectionLegendOfClassification", "Section legend of classification", LanguageHelper.CurrentLangId); }
        }

        // Lateral
        public static string LateralProfile
        {
            // The lateral group repeats the section parts except temperature, ScanExplorer
            // overview and sonar pictures, giving seven part names with their own keys.
            get { return Translation.Txt(CLASS_NAME, "LateralProfile", "Lateral profile", LanguageHelper.CurrentLangId); }
        }

        public static string LateralSummary
        {
            get { return Translation.Txt(CLASS_NAME, "LateralSummary", "Lateral summary", LanguageHelper.CurrentLangId); }
        }

        public static string LateralInspection
        {
            get { return Translation.Txt(CLASS_NAME, "LateralInspection", "Lateral inspection", LanguageHelper.CurrentLangId); }
        }

        public static string LateralPicture
        {
            get { return Translation.Txt(CLASS_NAME, "LateralPicture", "Lateral picture", LanguageHelper.CurrentLangId); }
        }

        public static string LateralRehab
        {
            get { return Translation.Txt(CLASS_NAME, "LateralRehab", "Lateral rehab", LanguageHelper.CurrentLangId); }
        }

        public static string LateralInclination
        {
            get { return Translation.Txt(CLASS_NAME, "LateralInclination", "Lateral inclination", LanguageHelper.CurrentLangId); }
        }

        public static string LateralLegendOfClassification
        {
            get { return Translation.Txt(CLASS_NAME, "LateralLegendOfClassification", "Lateral legend of classification", LanguageHelper.CurrentLangId); }
        }

        // Node
        public static string NodeProfile
        {
            // The node group has no summary, rehab or inclination part. In their place it has a 2D
            // sketch, a drawing and an unfolded view.
            get { return Translation.Txt(CLASS_NAME, "NodeProfile", "Node profile", LanguageHelper.CurrentLangId); }
        }

        public static string NodeInspection
        {
            get { return Translation.Txt(CLASS_NAME, "NodeInspection", "Node inspection", LanguageHelper.CurrentLangId); }
        }

        public static string Node2DSketch
        {
            get { return Translation.Txt(CLASS_NAME, "Node2DSketch", "Node 2D sketch", LanguageHelper.CurrentLangId); }
        }

        public static string NodePicture
        {
            get { return Translation.Txt(CLASS_NAME, "NodePicture", "Node picture", LanguageHelper.CurrentLangId); }
        }

        public static string NodeDrawing
        {
            get { return Translation.Txt(CLASS_NAME, "NodeDrawing", "Node drawing", LanguageHelper.CurrentLangId); }
        }

        public static string NodeUnfoldedView
        {
            get { return Translation.Txt(CLASS_NAME, "NodeUnfoldedView", "Node unfolded view", LanguageHelper.CurrentLangId); }
        }

        public static string NodeLegendOfClassification
        {
            get { return Translation.Txt(CLASS_NAME, "NodeLegendOfClassification", "Node legend of classification", LanguageHelper.CurrentLangId); }
        }

        // Options
        public static string OptionSectionInspection
        {
            // This is the heading of a colour choice whose three values follow: no colours, graded
            // colours and category colours. The English text reads 'Observation colours' even
            // though the key names section inspection.
            get { return Translation.Txt(CLASS_NAME, "OptionSectionInspection", "Observation colours", LanguageHelper.CurrentLangId); }
        }

        public static string OptionSectionInspectionNoColors
        {
            get { return Translation.Txt(CLASS_NAME, "OptionSectionInspectionNoColors", "No colours", LanguageHelper.CurrentLangId); }
        }

        public static string OptionSectionInspectionGradedColors
        {
            get { return Translation.Txt(CLASS_NAME, "OptionSectionInspectionGradedColors", "Graded colours", LanguageHelper.CurrentLangId); }
        }

        public static string OptionSectionInspectionCategoryColors
        {
            get { return Translation.Txt(CLASS_NAME, "OptionSectionInspectionCategoryColors", "Category colours", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The option labels from here to OptionPrintInspectedOnly are plain sentences with no
        /// slots.
        /// </summary>
        public static string OptionShowAbandonedInspections
        {
            get { return Translation.Txt(CLASS_NAME, "OptionShowAbandonedInspections", "Show abandoned inspections", LanguageHelper.CurrentLangId); }
        }

        public static string OptionBackPageTemplate
        {
            // This label reads only 'Template'; BackPageTooltip below tells where the back page
            // templates are managed.
            get { return Translation.Txt(CLASS_NAME, "OptionBackPageTemplate", "Template", LanguageHelper.CurrentLangId); }
        }

        public static string OptionPrintInspectionsWithNoObservations
        {
            get { return Translation.Txt(CLASS_NAME, "OptionPrintInspectionsWithNoObservations", "Print inspections with no observations", LanguageHelper.CurrentLangId); }
        }

        public static string OptionPrintNodesWithNoPartsOrEntries
        {
            get { return Translation.Txt(CLASS_NAME, "OptionPrintNodesWithNoPartsOrEntries", "Print nodes with no parts or entries", LanguageHelper.CurrentLangId); }
        }

        public static string OptionOnlyMostRecentInspection
        {
            get { return Translation.Txt(CLASS_NAME, "OptionOnlyMostRecentInspection", "Print only most recent inspection", LanguageHelper.CurrentLangId); }
        }

        public static string OptionPrintInspectedOnly
        {
            get { return Translation.Txt(CLASS_NAME, "OptionPrintInspectedOnly", "Print only inspected objects", LanguageHelper.CurrentLangId); }
        }

        public static string BackPageTooltip
        {
            get { return Translation.Txt(CLASS_NAME, "BackPageTooltip", "Back page templates are located in the Management menu under the Back Page tab", LanguageHelper.CurrentLangId); }
        }

        public static string TooMuchData
        {
            // {0} is the page limit, so formatting with 500 gives '... too large (more than 500
            // pages) ...'. Without an argument, string.Format throws FormatException.
            get { return Translation.Txt(CLASS_NAME, "TooMuchData", "Report you're trying to generate is too large (more than {0} pages), please use filters to reduce amount of data", LanguageHelper.CurrentLangId); }
        }

        public static string Failed
        {
            // Failed and GenerationFailed are separate entries with different English wording, so
            // a change to one does not touch the other.
            get { return Translation.Txt(CLASS_NAME, "Failed", "An error occurred while generating the report", LanguageHelper.CurrentLangId); }
        }

        public static string PrintOnlySelectedElements
        {
            // The label for limiting a report to listed assets. Its input rules are described by
            // PrintOnlySelectedElementsRegexError below.
            get { return Translation.Txt(CLASS_NAME, "PrintOnlySelectedElements", "Print only following assets", LanguageHelper.CurrentLangId); }
        }

        public static string PrintOnlySelectedElementsRegexError
        {
            // The message shows the accepted input shape, single numbers and dash-joined ranges
            // separated by commas, as in '3, 5-8'. The pattern that checks the input is not in
            // this class.
            get { return Translation.Txt(CLASS_NAME, "PrintOnlySelectedElementsRegexError", "Provided value is invalid, example of correct value: 3, 5-8", LanguageHelper.CurrentLangId); }
        }
    }
}
