/*
 * Copies the current state of the report-center dialog into the shared m_printSettings object and
 * then writes it out through PrintSettingsSavingHelper. The single method walks one options group
 * after another, such as general, cover page, summaries, section, node, lateral, work-order and
 * statistics. For each group it reads the report-file combo's text, the checked state of that
 * report's node in one of three trees keyed by WINID values, and the group's own detail
 * checkboxes, radio buttons, spinners and combos. The form fields m_File and m_Folder supply the
 * output paths. The category color panel saves its own fields in the middle of the walk, and the
 * two helper save calls come last, so an exception anywhere before them stops both saves.
 */
using TORLATIX.ValvaRia.Reporting.Base;
using System;
using System.Windows.Forms;
using WINID = TORLATIX.ValvaRia.Reporting.Base.ReportTypeTag;
using Infragistics.Win.UltraWinTree;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Data;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using System.Drawing.Drawing2D;
using Infragistics.Documents.Report.Document;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies every choice on the dialog into m_printSettings and then persists it, so the next
        /// print run starts from these values. It reads controls only and never validates them;
        /// whatever the controls hold at this moment is what gets saved.
        /// </summary>
        void FillPrintSettingsAndSave()
        {
            // A4 is stored as the negation of the Letter button, so any state other than Letter
            // selects A4.
            m_printSettings.PaperA4 = !optPaperLetter.Checked;

            // PrintPage is saved here as a flag of its own, and the same checkbox also decides
            // further down whether a preview page number is kept or reset to 0.
            m_printSettings.OptGeneral.PrintPage = chkPrintPageNumber.Checked;
            // Each of the four print-scope flags is copied from its own option button, so this
            // method does not make them exclusive. Whether at most one is true depends on how the
            // buttons are grouped on the form.
            m_printSettings.OptGeneral.PrintAll = optPrintAll.Checked;

            // PrintCurrent is saved separately from PrintAll and PrintRange and is never derived
            // from them.
            m_printSettings.OptGeneral.PrintCurrent = optPrintCurrent.Checked;

            // PrintRange records only which option was chosen. The range text itself is stored
            // separately as RangeInput.
            m_printSettings.OptGeneral.PrintRange = optPrintRange.Checked;

            // PrintAllWithoutFilter is a fourth scope flag, read from its own button just like the
            // other three.
            m_printSettings.OptGeneral.PrintAllWithoutFilter = optPrintAllWithoutFilter.Checked;

            // The range text is stored exactly as typed, with no parsing, and it is stored even
            // when the range option is not checked, so an old range can remain in the settings.
            m_printSettings.OptGeneral.RangeInput = tbxRange.Text;

            // The renaming flag is saved whether or not document output is switched on further
            // down.
            m_printSettings.OptGeneral.ExecuteDocumentRenaming = chkExecuteDocumentRenaming.Checked;

            // Date, object name and header each get their own checkbox. None of them is derived
            // from another.
            m_printSettings.OptGeneral.PrintDate = chkPrintDate.Checked;

            // PrintObjectName is copied straight from its checkbox, with nothing else involved.
            m_printSettings.OptGeneral.PrintObjectName = chkPrintObjectName.Checked;

            // PrintHeader is saved first, but the header sub-options that follow are copied
            // regardless of it, so they keep their values while the header is off.
            m_printSettings.OptGeneral.PrintHeader = chkPrintHeader.Checked;
                                                                                                                                     
            // The contact-data flag is stored even when PrintHeader is false.
            m_printSettings.OptGeneral.PrintHeaderContactData = chkPrintHeaderContactData.Checked;

            // LogoOnTheLeft is one more header sub-option, stored independently of PrintHeader.
            m_printSettings.OptGeneral.LogoOnTheLeft = chkLogoOnTheLeft.Checked;
            
            // This flag is stored independently of PrintHeader, like the other header sub-options.
            m_printSettings.OptGeneral.PrintHeaderAlwaysUseDefaultJob = chkPrintHeaderAlwaysUseDefaultJob.Checked;
            // Preview and document creation come from two separate checkboxes, so both can be
            // saved as true, or both as false.
            m_printSettings.OptGeneral.CreatePreview = cbxCreatePreview.Checked;
            // CreateDocument is saved even when no output format or split option is chosen below.
            m_printSettings.OptGeneral.CreateDocument = cbxCreateDocument.Checked;
            // DocumentPDF is true only when the PDF option is checked, and every other format
            // choice stores false.
            m_printSettings.OptGeneral.DocumentPDF = optPdf.Checked;
            // How output is split (per print job, per object or per inspection) is saved as three
            // flags, one for each option button.
            m_printSettings.OptGeneral.DocumentPerJob = optOutputPerPrintjob.Checked;
            // DocumentPerObject comes from its own option button, like the other two split flags.
            m_printSettings.OptGeneral.DocumentPerObject = optOutputPerObject.Checked;
            // DocumentPerInspection is the third split flag, and none of the three is computed
            // from the others.
            m_printSettings.OptGeneral.DocumentPerInspection = optOutputPerInspection.Checked;
            // AllInOneFolder is saved as a flag of its own, separate from the split flags above.
            m_printSettings.OptGeneral.AllInOneFolder = cbxAllInOneFolder.Checked;
            // The stored page index is zero-based while the spinner shows a one-based page. For
            // example, a spinner value of 3 is stored as 2. When page numbering is off, or the
            // spinner is at 0 or below, 0 is stored, so a disabled setting and "first page" look
            // the same.
            m_printSettings.OptGeneral.PreviewPageNumber = chkPrintPageNumber.Checked && numericPage.Value > 0 ? Convert.ToInt32(numericPage.Value - 1) : 0;
            // The output paths come from the form fields m_File and m_Folder, not from a control.
            // Whatever those fields hold when this method runs is saved, so a path the user picks
            // has to be stored in them beforehand.
            m_printSettings.OptGeneral.OutputFilePath = m_File;
            // The folder path is copied the same way as the file path, straight from its form
            // field.
            m_printSettings.OptGeneral.OutputFolderPath = m_Folder;
            // The ask-for-location flag is saved next to the stored paths, so both the last paths
            // and this flag persist together.
            m_printSettings.OptGeneral.AlwaysAskForLocation = chkAlwaysAskForLocation.Checked;
            // Watermark and WatermarkText are stored independently, so the text is kept even while
            // the watermark checkbox is off.
            m_printSettings.OptGeneral.Watermark = this.chkWatermark.Checked;
            // The watermark text goes in as typed, with no trimming or length check here.
            m_printSettings.OptGeneral.WatermarkText = this.textBoxWatermark.Text;
            // HighQualityPictures is a general option and applies regardless of which report
            // groups are selected.
            m_printSettings.OptGeneral.HighQualityPictures = chkHighQualityPictures.Checked;
            // The date-and-time fields flag comes from a checkbox whose name differs from the
            // property name, so renaming the control must keep this pairing.
            m_printSettings.OptGeneral.PrintDateAndTimeFields = this.chkBoxShowDateAndTimeFields.Checked;

            // The category color panel saves its own fields here. This happens before the report
            // options are persisted at the end of the method.
            this.categoryColorSettings.SaveFields();

            // Every report group stores its report file as the combo's displayed Text, not its
            // selected item or index. The cover page is the first group to do this.
            m_printSettings.OptCoverPage.ReportFile = cmbReportFileCoverPage.Text;
            // In every group, Selected mirrors the check state of that report's node in the report
            // tree, not a control on the options panel.
            m_printSettings.OptCoverPage.Selected = this.newtreeValvaRia[WINID.CoverPage].Checked;
            // The disclaimer flag is saved even when the cover page itself is not selected.
            m_printSettings.OptCoverPage.IsDisclaimerEnabled = cbxPrintDisclaimer.Checked;
            // The back page is stored by its displayed text, in the same way as the report files.
            m_printSettings.OptCoverPage.CurrentBackPage = cbxBackPageList.Text;

            // The table of contents has only the two common fields, report file and Selected.
            m_printSettings.OptTableOfContents.ReportFile = cmbReportFileTOC.Text;
            // The table-of-contents node is looked up without ?., so that node has to be present
            // in the main tree.
            m_printSettings.OptTableOfContents.Selected = this.newtreeValvaRia[WINID.TOC].Checked;

            // Project information adds one extra flag, the draw-symbols legend, to the common
            // pair.
            m_printSettings.OptProjectInformation.ReportFile = cmbReportFileProject.Text;
            m_printSettings.OptProjectInformation.Selected = this.newtreeValvaRia[WINID.ProjectInformation].Checked;
            // The legend flag is stored whether or not the project-information node is checked.
            m_printSettings.OptProjectInformation.PrintDrawSymbolsLegend = chkPrintDrawSymbolsLegend.Checked;

            // The project pictures group stores its report file and Selected before the layout
            // choice.
            m_printSettings.OptProjectPictures.ReportFile = cmbReportFileProjectPictures.Text;
            // Project pictures is looked up in the main tree without ?., so its node is expected
            // to exist.
            m_printSettings.OptProjectPictures.Selected = this.newtreeValvaRia[WINID.ProjectPictures].Checked;
            // The radio buttons are tested in order 1, 2, 4. If none of them is checked, 6
            // pictures per page is stored, so 6 also covers the case where the 6-per-page button
            // is checked.
            m_printSettings.OptProjectPictures.PicturesPerPage = this.optLayout1PerPageProjectPictures.Checked ? 1 : this.optLayout2PerPageProjectPictures.Checked ? 2 : this.optLayout4PerPageProjectPictures.Checked ? 4 : 6;

            // Scoring summary is the first group whose Selected uses ?., so its node may be
            // absent.
            m_printSettings.OptScoringSummary.ReportFile = cmbReportFileScoringSummary.Text;
            // The null-conditional lookup means a tree without a SCORING_SUMMARY node saves false
            // instead of throwing. Lookups written without ?. here assume their node always exists
            // in the tree, and they throw if it is missing.
            m_printSettings.OptScoringSummary.Selected = this.newtreeValvaRia[WINID.ScoringSummary]?.Checked ?? false;
            // The three detail checkboxes are saved even when the scoring summary is not selected.
            m_printSettings.OptScoringSummary.StructuralDefects = this.chkDetailsStructuralDefectsScoringSummary.Checked;
            // ServiceDefects is one of the three scoring-summary detail flags, each with its own
            // checkbox.
            m_printSettings.OptScoringSummary.ServiceDefects = this.chkDetailsServiceDefectsScoringSummary.Checked;
            // AbandonedSurveys is the last of the three scoring-summary detail flags.
            m_printSettings.OptScoringSummary.AbandonedSurveys = this.chkDetailsAbandonedSurveysScoringSummary.Checked;

            // The three legend-of-classification groups (section, node, lateral) each store only a
            // report file and Selected.
            m_printSettings.OptLegendOfClassificationSection.ReportFile = cmbReportFileLegendSection.Text;
            // The section legend node is looked up without ?., so it is expected to be in the main
            // tree.
            m_printSettings.OptLegendOfClassificationSection.Selected = this.newtreeValvaRia[WINID.LegendSection].Checked;

            // The node legend follows the same two-field pattern as the section legend.
            m_printSettings.OptLegendOfClassificationNode.ReportFile = cmbReportFileLegendNode.Text;
            m_printSettings.OptLegendOfClassificationNode.Selected = this.newtreeValvaRia[WINID.LegendNode].Checked;

            // The lateral legend completes the three legend groups, each keyed by its own WINID
            // value.
            m_printSettings.OptLegendOfClassificationLateral.ReportFile = cmbReportFileLegendLateral.Text;
            m_printSettings.OptLegendOfClassificationLateral.Selected = this.newtreeValvaRia[WINID.LegendLateral].Checked;

            // The section and lateral profiles both store ShowAbandoned and IncludeNotInspected.
            m_printSettings.OptProfileSection.ReportFile = cmbReportFileProfileSection.Text;
            // The section profile's Selected comes from its own tree node, looked up without ?.
            m_printSettings.OptProfileSection.Selected = this.newtreeValvaRia[WINID.ProfileSection].Checked;
            // ShowAbandoned comes from the section profile's own checkbox, separate from any other
            // group's abandoned flag.
            m_printSettings.OptProfileSection.ShowAbandoned = this.chkDetailsAbandonedProfileSection.Checked;
            // IncludeNotInspected is the section profile's second detail flag.
            m_printSettings.OptProfileSection.IncludeNotInspected = this.chkDetailsIncludeNotInspectedProfileSection.Checked;

            // The lateral profile saves the same fields as the section profile, each from its own
            // control.
            m_printSettings.OptProfileLateral.ReportFile = cmbReportFileProfileLateral.Text;
            m_printSettings.OptProfileLateral.Selected = this.newtreeValvaRia[WINID.ProfileLateral].Checked;
            m_printSettings.OptProfileLateral.ShowAbandoned = this.chkDetailsAbandonedProfileLateral.Checked;
            m_printSettings.OptProfileLateral.IncludeNotInspected = this.chkDetailsIncludeNotInspectedProfileLateral.Checked;

            // The node profile stores only IncludeNotInspected, with no ShowAbandoned.
            m_printSettings.OptProfileNode.ReportFile = cmbReportFileProfileNode.Text;
            m_printSettings.OptProfileNode.Selected = this.newtreeValvaRia[WINID.ProfileNode].Checked;
            m_printSettings.OptProfileNode.IncludeNotInspected = this.chkDetailsIncludeNotInspectedProfileNode.Checked;

            // The section summary stores three display flags, and the lateral summary further down
            // repeats this same set.
            m_printSettings.OptSectionSummary.ReportFile = cmbReportFileSummarySection.Text;
            m_printSettings.OptSectionSummary.Selected = this.newtreeValvaRia[WINID.SummarySection].Checked;
            // ShowObsRemarks, ShowAbandoned and ShowInspections are independent checkboxes.
            m_printSettings.OptSectionSummary.ShowObsRemarks = this.chkDetailsObsremarksSummarySection.Checked;
            m_printSettings.OptSectionSummary.ShowAbandoned = this.chkDetailsAbandonedSummarySection.Checked;
            m_printSettings.OptSectionSummary.ShowInspections = this.chkDetailsShowInspectionsSummarySection.Checked;           

            // The project summary uses ?. for Selected, so a missing node stores false rather than
            // stopping the save.
            m_printSettings.OptProjectSummary.ReportFile = cmbReportFileSummaryProject.Text;
            m_printSettings.OptProjectSummary.Selected = this.newtreeValvaRia[WINID.SummaryProject]?.Checked ?? false;
            // The seven project-summary detail flags are each copied from their own checkbox.
            m_printSettings.OptProjectSummary.SectionSummary = this.chkDetailsSectionSummaryProjectSummary.Checked;
            m_printSettings.OptProjectSummary.SectionLevels = this.chkDetailsSectionLevelsProjectSummary.Checked;
            m_printSettings.OptProjectSummary.SectionSummaryByProfile = this.chkDetailsSectionSummaryByProfileProjectSummary.Checked;
            m_printSettings.OptProjectSummary.InspectionSummary = this.chkDetailsInspectionSummaryProjectSummary.Checked;
            // The include-not-inspected and by-profile sub-options are stored even when
            // InspectionSummary itself is false.
            m_printSettings.OptProjectSummary.InspectionSummaryIncludeNotInspected = this.chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Checked;
            m_printSettings.OptProjectSummary.InspectionSummaryByProfile = this.chkDetailsInspectionSummaryByProfileProjectSummary.Checked;
            // DefectSummary is the seventh and last project-summary flag.
            m_printSettings.OptProjectSummary.DefectSummary = this.chkDetailsDefectSummaryProjectSummary.Checked;

            // The cleaning summary saves the same seven detail fields as the project summary, each
            // from its own control whose name ends in CleaningSummary.
            m_printSettings.OptCleaningSummary.ReportFile = cmbReportFileSummaryCleaning.Text;
            // The cleaning summary also uses ?. for Selected, so a missing node stores false.
            m_printSettings.OptCleaningSummary.Selected = this.newtreeValvaRia[WINID.SummaryCleaning]?.Checked ?? false;
            m_printSettings.OptCleaningSummary.SectionSummary = this.chkDetailsSectionSummaryCleaningSummary.Checked;
            m_printSettings.OptCleaningSummary.SectionLevels = this.chkDetailsSectionLevelsCleaningSummary.Checked;
            m_printSettings.OptCleaningSummary.SectionSummaryByProfile = this.chkDetailsSectionSummaryByProfileCleaningSummary.Checked;
            m_printSettings.OptCleaningSummary.InspectionSummary = this.chkDetailsInspectionSummaryCleaningSummary.Checked;
            // As in the project summary, the inspection sub-options of the cleaning summary are
            // saved regardless of InspectionSummary.
            m_printSettings.OptCleaningSummary.InspectionSummaryIncludeNotInspected = this.chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Checked;
            m_printSettings.OptCleaningSummary.InspectionSummaryByProfile = this.chkDetailsInspectionSummaryByProfileCleaningSummary.Checked;
            m_printSettings.OptCleaningSummary.DefectSummary = this.chkDetailsDefectSummaryCleaningSummary.Checked;

            // The lateral summary repeats the section summary's three display flags, using lateral
            // controls.
            m_printSettings.OptLateralSummary.ReportFile = cmbReportFileSummaryLateral.Text;
            // The lateral summary is looked up without ?., so its node is expected to be in the
            // main tree.
            m_printSettings.OptLateralSummary.Selected = this.newtreeValvaRia[WINID.SummaryLateral].Checked;
            m_printSettings.OptLateralSummary.ShowObsRemarks = this.chkDetailsObsremarksSummaryLateral.Checked;
            m_printSettings.OptLateralSummary.ShowAbandoned = this.chkDetailsAbandonedSummaryLateral.Checked;
            m_printSettings.OptLateralSummary.ShowInspections = this.chkDetailsShowInspectionsSummaryLateral.Checked;

            // Section inspection is the largest group. The lateral inspection group further down
            // saves most of the same fields from parallel controls.
            m_printSettings.OptSectionInspection.ReportFile = cmbReportFileSectionInspection.Text;
            // The section inspection's Selected comes from the main tree, looked up without ?.
            m_printSettings.OptSectionInspection.Selected = this.newtreeValvaRia[WINID.SectionInspection].Checked;
            // A scale of 0 stands for the non-customised option. A custom scale is stored only
            // when the customised radio button is checked, and Convert.ToInt32 rounds a fractional
            // spinner value to the nearest whole number.
            m_printSettings.OptSectionInspection.Scale = this.optScaleCustomisedSectionInspection.Checked ? Convert.ToInt32(this.numericScaleSectionInspection.Value) : 0;
            // PipeStartAtNodeCenter is true only when the node-center start option is checked, and
            // any other start option stores false.
            m_printSettings.OptSectionInspection.PipeStartAtNodeCenter = this.optStartManholeCenterSectionInspection.Checked;
            // GraphicalLayout is true only for the graphical layout button, and any other layout
            // stores false.
            m_printSettings.OptSectionInspection.GraphicalLayout = this.optLayoutGraphicalSectionInspection.Checked;
            // Grade, observation code, remarks and work orders are four independent checkboxes.
            m_printSettings.OptSectionInspection.ShowGrade = this.chkDetailsGradeSectionInspection.Checked;
            m_printSettings.OptSectionInspection.ShowObsCode = this.chkDetailsObscodeSectionInspection.Checked;
            m_printSettings.OptSectionInspection.ShowObsRemarks = this.chkDetailsObsremarksSectionInspection.Checked;
            // ShowWorkorders is saved separately from the work-order variant, which comes from the
            // combo read next.
            m_printSettings.OptSectionInspection.ShowWorkorders = this.chkWorkordersSectionInspection.Checked;
            // SelectedValue is turned into text and parsed as a Guid, so the bound value must
            // produce a Guid string. Any other text makes Guid.Parse throw a FormatException and
            // stops the save partway. When nothing is selected, Guid.Empty is stored.
            m_printSettings.OptSectionInspection.ShowWOVariant = this.cmbWOVariantSectionInspection.SelectedValue != null ? Guid.Parse(this.cmbWOVariantSectionInspection.SelectedValue.ToString()) : Guid.Empty;
            // PrintMPEG is saved even when ShowTimecode is off, so the timecode format choice
            // persists.
            m_printSettings.OptSectionInspection.ShowTimecode = this.chkDetailsTimecodeSectionInspection.Checked;
            // PrintMPEG is true only when the MPEG timecode option is checked.
            m_printSettings.OptSectionInspection.PrintMPEG = this.optTimecodeMPEGSectionInspection.Checked;
            // ShowPicture is stored separately from the picture number format read next.
            m_printSettings.OptSectionInspection.ShowPicture = this.chkDetailsPictureSectionInspection.Checked;
            // The 'as' cast gives null if the selected item is not a PictureNumberFormat_KV, or if
            // nothing is selected. Reading .Key on that null throws a NullReferenceException. The
            // same holds for every picture-format combo read below.
            m_printSettings.OptSectionInspection.PrintPictureFormat = (this.cmbPictureNrFormatSectionInspection.SelectedItem as PictureNumberFormat_KV).Key;
            // PrintSmallPicture is a plain checkbox copy.
            m_printSettings.OptSectionInspection.PrintSmallPicture = this.chkSpecialsSmallPicturesSectionInspection.Checked;
            // The checkbox caption itself is saved as the special format string, so changing the
            // caption text changes the stored value. An unchecked box stores an empty string.
            m_printSettings.OptSectionInspection.SpecialFormat = this.chkSpecialsFormatSectionInspection.Checked ? chkSpecialsFormatSectionInspection.Text : "";
            // This assigns ObservationColors to itself, so the value already in the settings
            // object is what gets saved. No control on the dialog feeds it from this method.
            m_printSettings.OptSectionInspection.ObservationColors = m_printSettings.OptSectionInspection.ObservationColors;
            // Duplex is copied straight from its checkbox.
            m_printSettings.OptSectionInspection.Duplex = this.chkSpecialsDuplexSectionInspection.Checked;
            // PrintTextHorizontally appears only in the section inspection group. The lateral
            // inspection group does not set it.
            m_printSettings.OptSectionInspection.PrintTextHorizontally = this.cbxPrintTextHorizontallySectionInspection.Checked;
            // The abandoned and combined-view flags each come from their own checkbox.
            m_printSettings.OptSectionInspection.ShowAbandoned = this.chkShowAbandonedSectionInspection.Checked;
            // ShowCombinedObservations is stored independently of the other combined-view flag.
            m_printSettings.OptSectionInspection.ShowCombinedObservations = this.chkShowCombinedObservationsSectionInspection.Checked;
            // ShowCombinedInspections is the second combined-view flag.
            m_printSettings.OptSectionInspection.ShowCombinedInspections = this.chkShowCombinedInspectionsSectionInspection.Checked;
            // ShowContinuousDefects is saved first, but its merged variant that follows is stored
            // independently of it.
            m_printSettings.OptSectionInspection.ShowContinuousDefects = this.chkShowContinuousDefectsSectionInspection.Checked;
            // ShowContinuousDefectsMerged can be saved as true while ShowContinuousDefects is
            // false.
            m_printSettings.OptSectionInspection.ShowContinuousDefectsMerged = this.chkShowContinuousDefectsMergedSectionInspection.Checked;
            // WorkOrderProcesses, WorkorderPlannedMethods and WorkorderHideCost are the section
            // inspection's work-order options.
            m_printSettings.OptSectionInspection.WorkOrderProcesses = this.cbxWorkOrderProcesses.Checked;
            // WorkorderPlannedMethods comes from its own checkbox, like the other work-order
            // options.
            m_printSettings.OptSectionInspection.WorkorderPlannedMethods = this.chkWorkorderPlannedMethods.Checked;
            // The hide-cost checkbox here belongs to section inspection alone, and the rehab
            // groups have their own.
            m_printSettings.OptSectionInspection.WorkorderHideCost = this.chkWorkorderHideCost.Checked;
            // The inspection-status-in-title flag is set only for section inspection in this
            // method.
            m_printSettings.OptSectionInspection.ShowInspectionsStatusInReportTitle = this.cbShowInspectionsStatusInTitleSec.Checked;
            // PrintPictureName is derived from the format combo rather than set by its own
            // control. It is true exactly when the chosen format is Name, so it always agrees with
            // PrintPictureFormat.
            m_printSettings.OptSectionInspection.PrintPictureName = (this.cmbPictureNrFormatSectionInspection.SelectedItem as PictureNumberFormat_KV).Key == PictureNumberFormat.Filename ? true : false;
            // ProjectSummaryPerVariant comes from a section-specific checkbox, and the node and
            // lateral inspections each have their own.
            m_printSettings.OptSectionInspection.ProjectSummaryPerVariant = this.chkWorkorderVariantSecIns.Checked;

            // Section pictures offers three layouts and stores the picture format together with
            // its derived name flag.
            m_printSettings.OptSectionPictures.ReportFile = cmbReportFileSectionPictures.Text;
            // The section pictures node is looked up in the main tree without ?.
            m_printSettings.OptSectionPictures.Selected = this.newtreeValvaRia[WINID.SectionPictures].Checked;
            // Unlike project pictures, this layout offers no 1-per-page option. Anything other
            // than 2 or 4 falls through to 6.
            m_printSettings.OptSectionPictures.PicturesPerPage = optLayout2PerPageSectionPictures.Checked ? 2 : optLayout4PerPageSectionPictures.Checked ? 4 : 6;
            // The picture combo is read twice, once for the name flag and once for the format. For
            // example, with Filename selected, PrintPictureName is true and PrintPictureFormat is
            // Filename.
            m_printSettings.OptSectionPictures.PrintPictureName = (this.cmbPictureNrFormatSectionPictures.SelectedItem as PictureNumberFormat_KV).Key == PictureNumberFormat.Filename ? true : false;
            // PrintPictureFormat stores the selected item's Key directly.
            m_printSettings.OptSectionPictures.PrintPictureFormat = (this.cmbPictureNrFormatSectionPictures.SelectedItem as PictureNumberFormat_KV).Key;
            // ShowObsRemarks is the only detail flag in the section pictures group.
            m_printSettings.OptSectionPictures.ShowObsRemarks = this.chkDetailsObsremarksSectionPictures.Checked;

            // Section rehab saves cost, planned-methods, variant and recent-inspection options.
            m_printSettings.OptSectionRehab.ReportFile = cmbReportFileSectionRehab.Text;
            // The section rehab node is looked up in the main tree without ?.
            m_printSettings.OptSectionRehab.Selected = this.newtreeValvaRia[WINID.SectionRehab].Checked;
            // HideCost and PlannedMethods here come from rehab-specific checkboxes, not the
            // inspection ones.
            m_printSettings.OptSectionRehab.HideCost = this.chkWorkorderSectionRehabHideCost.Checked;
            m_printSettings.OptSectionRehab.PlannedMethods = this.chkWorkorderSectionRehabPlannedMethods.Checked;
            // The rehab variant follows the same Guid rule as the inspection variant: a non-null
            // value must be Guid text, and a null value stores Guid.Empty.
            m_printSettings.OptSectionRehab.ShowWOVariant = this.cmbWOVariantSectionRehab.SelectedValue != null ? Guid.Parse(this.cmbWOVariantSectionRehab.SelectedValue.ToString()) : Guid.Empty;
            // PrintVariantsSummary is copied straight from its checkbox.
            m_printSettings.OptSectionRehab.PrintVariantsSummary = this.chkPrintVariantsSummarySectionRehab.Checked;
            // RecentInspection is the last section rehab option.
            m_printSettings.OptSectionRehab.RecentInspection = this.chkRecentInspectionSectionRehab.Checked;

            // Section drawings stores only a report file and Selected, with ?. guarding the tree
            // lookup.
            m_printSettings.OptSectionDrawings.ReportFile = cmbReportFileSectionDrawing.Text;
            m_printSettings.OptSectionDrawings.Selected = this.newtreeValvaRia[WINID.SectionDrawings]?.Checked ?? false;

            // Section inclination stores the mode, display flags and a fixed altitude scale.
            m_printSettings.OptSectionInclination.ReportFile = cmbReportFileSectionInclination.Text;
            // The section inclination node is looked up in the main tree without ?.
            m_printSettings.OptSectionInclination.Selected = this.newtreeValvaRia[WINID.SectionInclination].Checked;
            // ModeVAV and ModeFixedClasses come from two separate buttons, so if neither is
            // checked both are stored as false.
            m_printSettings.OptSectionInclination.ModeVAV = this.optDetailsModeVAVInclination.Checked;
            // ModeFixedClasses is true only when the fixed-classes button is checked.
            m_printSettings.OptSectionInclination.ModeFixedClasses = this.optDetailsModeFixedInclination.Checked;
            // The display flags that follow are independent checkboxes. Smoothing is stored even
            // when ShowInclination is off.
            m_printSettings.OptSectionInclination.ShowInclination = this.chkDetailsShowIncSectionInclination.Checked;
            m_printSettings.OptSectionInclination.SmoothInclination = this.chkDetailsSmoothIncSectionInclination.Checked;
            // ShowGrid comes from the section inclination's own grid checkbox.
            m_printSettings.OptSectionInclination.ShowGrid = this.chkDetailsShowGridSectionInclination.Checked;
            // UseNodeAltitude is copied straight from its checkbox.
            m_printSettings.OptSectionInclination.UseNodeAltitude = this.chkDetailsUseNodeAltitudeSectionInclination.Checked;
            // FitToTestLength is the last flag saved before the altitude scale.
            m_printSettings.OptSectionInclination.FitToTestLength = this.chkDetailsFitToTestLengthSectionInclination.Checked;
            // SelectedItem must not be null, or ToString throws. Text that does not parse as a
            // double stores null, which leaves the altitude scale unfixed. Parsing uses the
            // current culture, so the decimal separator depends on the user's locale.
            m_printSettings.OptSectionInclination.FixedAltitudeScale = double.TryParse(comboBoxFixedScales.SelectedItem.ToString(), out var parseHelper2)
                ? (double?)parseHelper2
                : null;

            // The section Z profile stores only a report file and Selected.
            m_printSettings.OptSectionZProfile.ReportFile = cmbReportFileSectionZProfile.Text;
            m_printSettings.OptSectionZProfile.Selected = this.newtreeValvaRia[WINID.SectionZProfile].Checked;

            // Section temperature stores an axis mode, its limits as text, a unit flag and a grid
            // flag.
            m_printSettings.OptSectionTemperature.ReportFile = cmbReportFileSectionTemperature.Text;
            // The section temperature node is looked up in the main tree without ?.
            m_printSettings.OptSectionTemperature.Selected = this.newtreeValvaRia[WINID.SectionTemperature].Checked;
            // FixedYAxis is saved separately from the limit texts that follow.
            m_printSettings.OptSectionTemperature.FixedYAxis = this.chkDetailsFixedYAxisSectionTemperature.Checked;
            // The temperature axis limits are stored as raw text with no parsing or validation
            // here. Any checks on these values must happen wherever they are read back.
            m_printSettings.OptSectionTemperature.FixedYMinimum = this.txtDetailsFixedMinimumSectionTemperature.Text;
            // The maximum is stored as raw text, just like the minimum. Nothing here checks that
            // it is above the minimum.
            m_printSettings.OptSectionTemperature.FixedYMaximum = this.txtDetailsFixedMaximumSectionTemperature.Text;
            // DisplayFahrenheit is a single flag, so the stored limits carry no unit of their own.
            m_printSettings.OptSectionTemperature.DisplayFahrenheit = this.chkDetailsDisplayFahrenheitSectionTemperature.Checked;
            // ShowGrid here belongs to temperature and is separate from the inclination and scan
            // grid flags.
            m_printSettings.OptSectionTemperature.ShowGrid = this.chkDetailsShowGridSectionTemperature.Checked;

            // The ScanEx group stores three display flags and three numeric values.
            m_printSettings.OptSectionScanEx.ReportFile = cmbReportFileSectionScanEx.Text;
            // The ScanEx node is looked up in the main tree without ?.
            m_printSettings.OptSectionScanEx.Selected = this.newtreeValvaRia[WINID.SectionScanEx].Checked;
            // The grid, ruler and legend flags are independent of the grid and ruler sizes stored
            // below.
            m_printSettings.OptSectionScanEx.ShowGrid = this.chkDetailsShowGridSectionScanEx.Checked;
            // ShowRuler is stored separately from RulerHeight.
            m_printSettings.OptSectionScanEx.ShowRuler = this.chkDetailsShowRulerSectionScanEx.Checked;
            // ShowLegend is the last ScanEx display flag.
            m_printSettings.OptSectionScanEx.ShowLegend = this.chkDetailsShowLegendSectionScanEx.Checked;
            // GridSize and GridOpacity keep the spinner's decimal value unchanged. RulerHeight
            // below is converted with Convert.ToInt32, which rounds it to a whole number.
            m_printSettings.OptSectionScanEx.GridSize = this.numericGridSizeSectionScanEx.Value;
            // The opacity is saved as the spinner's decimal value, whatever that control's range
            // allows.
            m_printSettings.OptSectionScanEx.GridOpacity = this.numericGridOpacitySectionScanEx.Value;
            // Convert.ToInt32 on a decimal rounds halves to the even neighbour: 12.5 becomes 12
            // and 13.5 becomes 14.
            m_printSettings.OptSectionScanEx.RulerHeight = Convert.ToInt32(this.numericRulerHeightSectionScanEx.Value);

            // Sonar pictures stores a layout and a chart flag besides the common pair.
            m_printSettings.OptSectionSonarPictures.ReportFile = cmbReportFileSectionSonarPictures.Text;
            // The sonar pictures node is looked up in the main tree without ?.
            m_printSettings.OptSectionSonarPictures.Selected = this.newtreeValvaRia[WINID.SectionSonarPictures].Checked;
            // Sonar pictures offer only 2 or 6 per page. Any state other than the 2-per-page
            // button checked is stored as 6.
            m_printSettings.OptSectionSonarPictures.PicturesPerPage = optLayout2PerPageSectionSonarPictures.Checked ? 2 : 6;
            // ShowSonarChart is stored regardless of the layout choice.
            m_printSettings.OptSectionSonarPictures.ShowSonarChart = chkDetailsShowSonarChartSectionSonarPictures.Checked;

            // The linked-documents groups store only Selected and the document-type checkboxes.
            // They carry no ReportFile.
            m_printSettings.OptSectionDocuments.Selected = this.newtreeValvaRia[WINID.SectionDocuments].Checked;
            // The five document kinds (main object, inspection, observation, job and job position)
            // are each copied from their own checkbox.
            m_printSettings.OptSectionDocuments.MainObjDocuments = this.chkSecDocMain.Checked;
            m_printSettings.OptSectionDocuments.InspectionDocuments = this.chkSecDocInsp.Checked;
            m_printSettings.OptSectionDocuments.ObservationsDocuments = this.chkSecDocObs.Checked;
            m_printSettings.OptSectionDocuments.JobDocuments = this.chkSecDocJob.Checked;
            m_printSettings.OptSectionDocuments.JobPosDocuments = this.chkSecDocJobPos.Checked;

            // Node inspection stores only a layout orientation and the per-variant summary flag
            // besides the common pair.
            m_printSettings.OptNodeInspection.ReportFile = cmbReportFileNodeInspection.Text;
            // The node inspection node is looked up in the main tree without ?.
            m_printSettings.OptNodeInspection.Selected = this.newtreeValvaRia[WINID.NodeInspection].Checked;
            // Portrait is stored as the negation of the landscape button, so any state other than
            // landscape counts as portrait.
            m_printSettings.OptNodeInspection.PortraitLayout = !this.optLayoutLandscapeNodeInspection.Checked;
            // ProjectSummaryPerVariant here uses the node-inspection checkbox.
            m_printSettings.OptNodeInspection.ProjectSummaryPerVariant = this.chkWorkorderVariantNodIns.Checked;

            // The 2D sketch group adds one flag for forcing the sketch to be drawn.
            m_printSettings.OptNode2DSketch.ReportFile = cmbReportFileNode2DSketch.Text;
            m_printSettings.OptNode2DSketch.Selected = this.newtreeValvaRia[WINID.Node2DSketch].Checked;
            // ForceSketchDraw is stored whether or not the sketch report is selected.
            m_printSettings.OptNode2DSketch.ForceSketchDraw = chkDetailsForceSketchDrawNode2DSketch.Checked;

            // Node pictures uses the same 2/4/6 layout and picture-format pattern as section
            // pictures.
            m_printSettings.OptNodePictures.ReportFile = cmbReportFileNodePictures.Text;
            m_printSettings.OptNodePictures.Selected = this.newtreeValvaRia[WINID.NodePictures].Checked;
            // If neither the 2 nor the 4 button is checked, 6 is stored.
            m_printSettings.OptNodePictures.PicturesPerPage = optLayout2PerPageNodePictures.Checked ? 2 : optLayout4PerPageNodePictures.Checked ? 4 : 6;
            // The name flag and the format are both read from the node-pictures combo, so they
            // agree.
            m_printSettings.OptNodePictures.PrintPictureName = (this.cmbPictureNrFormatNodePictures.SelectedItem as PictureNumberFormat_KV).Key == PictureNumberFormat.Filename ? true : false;
            // The node-pictures format is the selected item's Key, as in the other picture groups.
            m_printSettings.OptNodePictures.PrintPictureFormat = (this.cmbPictureNrFormatNodePictures.SelectedItem as PictureNumberFormat_KV).Key;
            // ShowObsRemarks is the only detail flag in the node pictures group.
            m_printSettings.OptNodePictures.ShowObsRemarks = this.chkDetailsObsremarksNodePictures.Checked;

            // Node drawings stores only a report file and Selected.
            m_printSettings.OptNodeDrawings.ReportFile = cmbReportFileNodeDrawings.Text;
            m_printSettings.OptNodeDrawings.Selected = this.newtreeValvaRia[WINID.NodeDrawings].Checked;

            // OptNodeCleverScan takes its Selected from the UnfoldedView key, so the option name
            // and the tree key differ. Renaming either side has to keep this pairing.
            m_printSettings.OptNodeCleverScan.ReportFile = cmbReportFileCleverScan.Text;
            m_printSettings.OptNodeCleverScan.Selected = this.newtreeValvaRia[WINID.UnfoldedView].Checked;

            // Node documents repeats the five document-kind flags, using node checkboxes.
            m_printSettings.OptNodeDocuments.Selected = this.newtreeValvaRia[WINID.NodeDocuments].Checked;
            m_printSettings.OptNodeDocuments.MainObjDocuments = this.chkNodDocMain.Checked;
            m_printSettings.OptNodeDocuments.InspectionDocuments = this.chkNodDocInsp.Checked;
            m_printSettings.OptNodeDocuments.ObservationsDocuments = this.chkNodDocObs.Checked;
            m_printSettings.OptNodeDocuments.JobDocuments = this.chkNodDocJob.Checked;
            m_printSettings.OptNodeDocuments.JobPosDocuments = this.chkNodDocJobPos.Checked;

            // Lateral inspection mirrors section inspection but never assigns
            // PrintTextHorizontally, WorkOrderProcesses, WorkorderPlannedMethods or
            // ShowInspectionsStatusInReportTitle, so this method leaves those unchanged for
            // laterals.
            m_printSettings.OptLateralInspection.ReportFile = cmbReportFileLateralInspection.Text;
            m_printSettings.OptLateralInspection.Selected = this.newtreeValvaRia[WINID.LateralInspection].Checked;
            // For example, with the customised option checked and the spinner at 250, Scale is
            // stored as 250. With any other scale option, it is stored as 0.
            m_printSettings.OptLateralInspection.Scale = this.optScaleCustomisedLateralInspection.Checked ? Convert.ToInt32(this.numericScaleLateralInspection.Value) : 0;
            // PipeStartAtNodeCenter and GraphicalLayout follow the same one-button rule as in
            // section inspection.
            m_printSettings.OptLateralInspection.PipeStartAtNodeCenter = this.optStartManholeCenterLateralInspection.Checked;
            m_printSettings.OptLateralInspection.GraphicalLayout = this.optLayoutGraphicalLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowGrade = this.chkDetailsGradeLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowObsCode = this.chkDetailsObscodeLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowObsRemarks = this.chkDetailsObsremarksLateralInspection.Checked;
            // ShowWorkorders and WorkorderHideCost are the only work-order flags in the lateral
            // inspection group.
            m_printSettings.OptLateralInspection.ShowWorkorders = this.chkWorkordersLateralInspection.Checked;
            m_printSettings.OptLateralInspection.WorkorderHideCost = this.chkWorkorderLateralHideCost.Checked;
            // A non-null lateral variant value must be Guid text, or Guid.Parse throws and both
            // saves are skipped.
            m_printSettings.OptLateralInspection.ShowWOVariant = this.cmbWOVariantLateralInspection.SelectedValue != null ? Guid.Parse(this.cmbWOVariantLateralInspection.SelectedValue.ToString()) : Guid.Empty;
            m_printSettings.OptLateralInspection.ShowTimecode = this.chkDetailsTimecodeLateralInspection.Checked;
            // PrintMPEG is saved even when the lateral timecode is off.
            m_printSettings.OptLateralInspection.PrintMPEG = this.optTimecodeMPEGLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowPicture = this.chkDetailsPictureLateralInspection.Checked;
            // A missing or mistyped selection in the lateral picture combo throws here, as the
            // same combo read does in section inspection.
            m_printSettings.OptLateralInspection.PrintPictureFormat = (this.cmbPictureNrFormatLateralInspection.SelectedItem as PictureNumberFormat_KV).Key;
            m_printSettings.OptLateralInspection.PrintSmallPicture = this.chkSpecialsSmallPicturesLateralInspection.Checked;
            // The special format is the checkbox caption when checked, or an empty string when
            // unchecked.
            m_printSettings.OptLateralInspection.SpecialFormat = this.chkSpecialsFormatLateralInspection.Checked ? chkSpecialsFormatLateralInspection.Text : "";
            m_printSettings.OptLateralInspection.ObservationColors = m_printSettings.OptLateralInspection.ObservationColors;
            // The duplex and show flags that follow copy their lateral checkboxes one to one.
            m_printSettings.OptLateralInspection.Duplex = this.chkSpecialsDuplexLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowAbandoned = this.chkShowAbandonedLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowCombinedObservations = this.chkShowCombinedObservationsLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowCombinedInspections = this.chkShowCombinedInspectionsLateralInspection.Checked;
            // The merged continuous-defects flag is again independent of ShowContinuousDefects.
            m_printSettings.OptLateralInspection.ShowContinuousDefects = this.chkShowContinuousDefectsLateralInspection.Checked;
            m_printSettings.OptLateralInspection.ShowContinuousDefectsMerged = this.chkShowContinuousDefectsMergedLateralInspection.Checked;
            // The lateral name flag is true only when the lateral combo's Key is Filename.
            m_printSettings.OptLateralInspection.PrintPictureName = (this.cmbPictureNrFormatLateralInspection.SelectedItem as PictureNumberFormat_KV).Key == PictureNumberFormat.Filename ? true : false;
            // ProjectSummaryPerVariant uses the lateral-inspection checkbox.
            m_printSettings.OptLateralInspection.ProjectSummaryPerVariant = this.chkWorkorderVariantLatIns.Checked;

            // Lateral pictures uses the same 2/4/6 layout fallback as the node and section
            // pictures.
            m_printSettings.OptLateralPictures.ReportFile = cmbReportFileLateralPictures.Text;
            m_printSettings.OptLateralPictures.Selected = this.newtreeValvaRia[WINID.LateralPictures].Checked;
            // If neither the 2 nor the 4 button is checked, 6 is stored.
            m_printSettings.OptLateralPictures.PicturesPerPage = optLayout2PerPageLateralPictures.Checked ? 2 : optLayout4PerPageLateralPictures.Checked ? 4 : 6;
            // Both picture fields read the lateral-pictures combo, so they stay consistent.
            m_printSettings.OptLateralPictures.PrintPictureName = (this.cmbPictureNrFormatLateralPictures.SelectedItem as PictureNumberFormat_KV).Key == PictureNumberFormat.Filename ? true : false;
            m_printSettings.OptLateralPictures.PrintPictureFormat = (this.cmbPictureNrFormatLateralPictures.SelectedItem as PictureNumberFormat_KV).Key;
            // ShowObsRemarks is the only detail flag in the lateral pictures group.
            m_printSettings.OptLateralPictures.ShowObsRemarks = this.chkDetailsObsremarksLateralPictures.Checked;

            // Lateral rehab saves the same five options as section rehab, using lateral controls.
            m_printSettings.OptLateralRehab.ReportFile = cmbReportFileLateralRehab.Text;
            // The lateral rehab node is looked up in the main tree without ?.
            m_printSettings.OptLateralRehab.Selected = this.newtreeValvaRia[WINID.LateralRehab].Checked;
            m_printSettings.OptLateralRehab.HideCost = this.chkWorkorderLateralRehabHideCost.Checked;
            m_printSettings.OptLateralRehab.PlannedMethods = this.chkWorkorderLateralRehabPlannedMethods.Checked;
            // The lateral rehab variant follows the same Guid rule as the other variant combos.
            m_printSettings.OptLateralRehab.ShowWOVariant = this.cmbWOVariantLateralRehab.SelectedValue != null ? Guid.Parse(this.cmbWOVariantLateralRehab.SelectedValue.ToString()) : Guid.Empty;
            m_printSettings.OptLateralRehab.PrintVariantsSummary = this.chkPrintVariantsSummaryLateralRehab.Checked;
            // RecentInspection is the last lateral rehab option.
            m_printSettings.OptLateralRehab.RecentInspection = this.chkRecentInspectionLateralRehab.Checked;

            // Lateral inclination repeats the section inclination fields, using lateral controls.
            m_printSettings.OptLateralInclination.ReportFile = cmbReportFileLateralInclination.Text;
            m_printSettings.OptLateralInclination.Selected = this.newtreeValvaRia[WINID.LateralInclination].Checked;
            // If neither mode button is checked, both ModeVAV and ModeFixedClasses are stored as
            // false.
            m_printSettings.OptLateralInclination.ModeVAV = this.optDetailsModeVAVLateralInclination.Checked;
            m_printSettings.OptLateralInclination.ModeFixedClasses = this.optDetailsModeFixedLateralInclination.Checked;
            // The lateral display flags that follow are independent checkboxes, as in the section
            // inclination group.
            m_printSettings.OptLateralInclination.ShowInclination = this.chkDetailsShowIncLateralInclination.Checked;
            m_printSettings.OptLateralInclination.SmoothInclination = this.chkDetailsSmoothIncLateralInclination.Checked;
            m_printSettings.OptLateralInclination.ShowGrid = this.chkDetailsShowGridLateralInclination.Checked;
            m_printSettings.OptLateralInclination.UseNodeAltitude = this.chkDetailsUseNodeAltitudeLateralInclination.Checked;
            // FitToTestLength is the last lateral inclination flag saved before the altitude
            // scale.
            m_printSettings.OptLateralInclination.FitToTestLength = this.chkDetailsFitToTestLengthLateralInclination.Checked;
            // This follows the same rule as the section inclination scale: a null SelectedItem
            // throws, and text that does not parse stores a null scale.
            m_printSettings.OptLateralInclination.FixedAltitudeScale = double.TryParse(comboBoxFixedScalesLateralInclination.SelectedItem.ToString(), out var parseHelper3)
                ? (double?)parseHelper3
                : null;

            // The lateral Z profile stores only a report file and Selected.
            m_printSettings.OptLateralZProfile.ReportFile = cmbReportFileLateralZProfile.Text;
            m_printSettings.OptLateralZProfile.Selected = this.newtreeValvaRia[WINID.LateralZProfile].Checked;

            // Lateral documents repeats the five document-kind flags, using lateral checkboxes.
            m_printSettings.OptLateralDocuments.Selected = this.newtreeValvaRia[WINID.LateralDocuments].Checked;
            m_printSettings.OptLateralDocuments.MainObjDocuments = this.chkLatDocMain.Checked;
            m_printSettings.OptLateralDocuments.InspectionDocuments = this.chkLatDocInsp.Checked;
            m_printSettings.OptLateralDocuments.ObservationsDocuments = this.chkLatDocObs.Checked;
            m_printSettings.OptLateralDocuments.JobDocuments = this.chkLatDocJob.Checked;
            m_printSettings.OptLateralDocuments.JobPosDocuments = this.chkLatDocJobPos.Checked;

            m_printSettings.OptOverviewWorkOrder.ReportFile = cmbReportFileOverviewWorkOrder.Text;
            // The work-order reports come from a second tree, newtreeValvaRiaRehabReports, and the
            // statistics reports come from newtreeValvaRiaAnalyst. Each key has to be looked up in
            // the tree that owns it.
            m_printSettings.OptOverviewWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.OverviewWorkOrder].Checked;

            // Each work-order group stores a report file and its Selected flag from the
            // rehab-reports tree.
            m_printSettings.OptSummaryPerMethodWorkOrder.ReportFile = cmbReportFileSummaryPerMethodWorkOrder.Text;
            // SummaryPerMethodWorkOrder is looked up in the rehab-reports tree without ?.
            m_printSettings.OptSummaryPerMethodWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.SummaryPerMethodWorkOrder].Checked;

            // The schedule of services follows the same two-field pattern.
            m_printSettings.OptScheduleOfServicesWorkOrder.ReportFile = cmbReportFileScheduleOfServicesWorkOrder.Text;
            m_printSettings.OptScheduleOfServicesWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.ScheduleOfServicesWorkOrder].Checked;

            // Groups per object and processes per object are separate reports, each with its own
            // key.
            m_printSettings.OptGroupsPerObjectWorkOrder.ReportFile = cmbReportFileGroupsPerObjectWorkOrder.Text;
            m_printSettings.OptGroupsPerObjectWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.GroupsPerObjectWorkOrder].Checked;

            // ProcessesPerObjectWorkOrder is read with its own report-file combo and tree key.
            m_printSettings.OptProcessesPerObjectWorkOrder.ReportFile = cmbReportFileProcessesPerObjectWorkOrder.Text;
            m_printSettings.OptProcessesPerObjectWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.ProcessesPerObjectWorkOrder].Checked;

            // The variant comparison report is looked up without ?., so its node is expected in
            // the rehab-reports tree.
            m_printSettings.OptVariantComparisonWorkOrder.ReportFile = cmbReportFileVariantComparisonWorkOrder.Text;
            m_printSettings.OptVariantComparisonWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.VariantComparisonWorkOrder].Checked;

            // VerfahrenWorkOrder is the last work-order group, with the same report-file and
            // Selected pattern.
            m_printSettings.OptVerfahrenWorkOrder.ReportFile = cmbReportFileVerfahrenWorkOrder.Text;
            m_printSettings.OptVerfahrenWorkOrder.Selected = this.newtreeValvaRiaRehabReports[WINID.VerfahrenWorkOrder].Checked;

            // Lateral drawings store only Selected, not a report file. The null-conditional lookup
            // saves false when the tree has no DRAWINGS_LATERAL node.
            m_printSettings.OptLateralDrawings.Selected = this.newtreeValvaRia[WINID.LateralDrawings]?.Checked ?? false;

            // Every statistics group takes its Selected flag from the analyst tree. Only some of
            // the lookups use ?..
            m_printSettings.OptStatisticsMaterial.ReportFile = cmbReportFile_StatMaterial.Text;
            // StatMaterial is looked up in the analyst tree without ?..
            m_printSettings.OptStatisticsMaterial.Selected = this.newtreeValvaRiaAnalyst[WINID.StatMaterial].Checked;
            // Inspected statistics store only a report file and Selected.
            m_printSettings.OptStatisticsInspected.ReportFile = cmbReportFile_StatInspected.Text;
            m_printSettings.OptStatisticsInspected.Selected = this.newtreeValvaRiaAnalyst[WINID.StatInspected].Checked;
            // The water protection zone lookup uses ?., so a missing node stores false.
            m_printSettings.OptStatisticsWaterProtectionZone.ReportFile = cmbReportFile_StatWaterProtectionZone.Text;
            m_printSettings.OptStatisticsWaterProtectionZone.Selected = this.newtreeValvaRiaAnalyst[WINID.StatWaterProtectionZone]?.Checked ?? false;
            // The profile statistics store only the common pair.
            m_printSettings.OptStatisticsProfile.ReportFile = cmbReportFile_StatProfile.Text;
            m_printSettings.OptStatisticsProfile.Selected = this.newtreeValvaRiaAnalyst[WINID.StatProfile].Checked;
            // Classification statistics add a field name chosen by radio button, which the
            // following line stores.
            m_printSettings.OptStatisticsClassification.ReportFile = cmbReportFile_StatClassification.Text;
            // StatClassification is looked up in the analyst tree without ?..
            m_printSettings.OptStatisticsClassification.Selected = this.newtreeValvaRiaAnalyst[WINID.StatClassification].Checked;
            // The field name the classification statistics group by is picked by radio button.
            // STA_HighestGrade is the fallback when neither of the other two buttons is checked.
            // These strings must match field names known to the reporting side.
            m_printSettings.OptStatisticsClassification.FieldValue = rbFinalGradeAutoStatClassification.Checked ? "STA_FinalGradeAuto" : rbFinalScoreAutoStatClassification.Checked ? "STA_FinalScoreAuto" : "STA_HighestGrade";
            // Section type statistics also pick a grouping field, and their Selected uses ?..
            m_printSettings.OptStatisticsSectionType.ReportFile = cmbReportFile_StatSectionType.Text;
            m_printSettings.OptStatisticsSectionType.Selected = this.newtreeValvaRiaAnalyst[WINID.StatSectionType]?.Checked ?? false;
            // OBJ_SectionType is the fallback when neither the usage button nor the system button
            // is checked.
            m_printSettings.OptStatisticsSectionType.FieldValue = rbUsageStatSectionType.Checked ? "OBJ_Usage" : rbSystemStatSectionType.Checked ? "OBJ_System" : "OBJ_SectionType";
            // Wastewater type statistics offer two grouping fields.
            m_printSettings.OptStatisticsWasteWaterType.ReportFile = cmbReportFile_StatWasteWaterType.Text;
            // StatWasteWaterType is looked up in the analyst tree without ?..
            m_printSettings.OptStatisticsWasteWaterType.Selected = this.newtreeValvaRiaAnalyst[WINID.StatWasteWaterType].Checked;
            // Only two choices exist here. Anything other than the usage button stores
            // OBJ_WasteWaterType.
            m_printSettings.OptStatisticsWasteWaterType.FieldValue = rbUsageStatWasteWaterType.Checked ? "OBJ_Usage" : "OBJ_WasteWaterType";
            // Construction year statistics store only the common pair.
            m_printSettings.OptStatisticsConstructionYear.ReportFile = cmbReportFile_StatConstructionYear.Text;
            // StatConstructionYear is looked up in the analyst tree without ?..
            m_printSettings.OptStatisticsConstructionYear.Selected = this.newtreeValvaRiaAnalyst[WINID.StatConstructionYear].Checked;
            // Infiltration statistics use ?., so a missing node stores false.
            m_printSettings.OptStatisticsInfiltration.ReportFile = cmbReportFile_StatInfiltration.Text;
            m_printSettings.OptStatisticsInfiltration.Selected = this.newtreeValvaRiaAnalyst[WINID.StatInfiltration]?.Checked ?? false;

            // Persisting comes last so that every assignment above is included in what is written.
            // Any exception thrown earlier in the method skips both save calls.
            PrintSettingsSavingHelper.SaveReportOptions(m_printSettings);
            // Legend-of-classification settings are saved by a separate call. Both calls read the
            // same m_printSettings instance that was filled above.
            PrintSettingsSavingHelper.SaveLegendOfClasificationSettings(m_printSettings);
        }
    }
}
