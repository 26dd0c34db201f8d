/*
 * Fills the report center's settings dialog from the saved print settings held in m_printSettings.
 * FillDialogFromPrintSettings first calls FillLists to load every combo the dialog selects from,
 * then hands whole option objects to the pages' own controls. After that it copies each stored
 * option into its checkbox, radio button, text box, numeric control or combo, and ticks the node
 * of each report in one of three report trees. The small helpers SetChecked, SelectScale,
 * SelectVariant and SelectColors turn a stored value into a selection. Order matters: every lookup
 * by text, index or bound value needs the lists filled first, and m_File and m_Folder are written
 * here for later use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.UI.Controls;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// The dialog shows the saved report settings: each control takes the value that
    /// FillPrintSettingsAndSave stores from it, and the lists are filled first (the report
    /// layouts of the report folder, the picture numbering formats, the work order variants, the
    /// fixed altitude scales).
    /// </summary>
    public partial class ReportCenter
    {
        /// <summary>
        /// Altitude scales offered by both inclination scale combos, in the order they are listed
        /// after the leading "Auto" entry, so a scale's combo index is its array index plus one:
        /// 0.5 sits at index 3 and 10 at index 7.
        /// </summary>
        private static readonly double[] s_fixedAltitudeScales = { 0.1, 0.2, 0.5, 1, 2, 5, 10 };

        /// <summary>
        /// Ticks or clears the node of one report through NewTreeView's indexer, which walks every
        /// node parent-first and returns the first whose Tag equals the tag. When the tree holds no
        /// such node the indexer gives null and the stored flag is skipped without error, so a
        /// report a tree does not offer leaves no trace in the dialog.
        /// </summary>
        private static void SetChecked(NewTreeView tree, ReportTypeTag tag, bool value)
        {
            var node = tree[tag];
            if (node != null) node.Checked = value;
        }

        /// <summary>
        /// Fills every list the dialog selects from, before any stored value is applied: the report
        /// layout combos, the picture number format combos, the work order variant combos and the
        /// two fixed scale combos. Combos are grouped by name prefix, so a combo takes part in a
        /// group only if its name starts with that group's prefix.
        /// </summary>
        private void FillLists()
        {
            string folder = m_printSettings.SourceReportPath;
            // The layouts are the .lst files of the report folder, listed by name without
            // extension and sorted ignoring case, so "b.lst" and "A.lst" give "A", "b". A null,
            // empty or missing folder gives an empty list instead of reaching Directory.GetFiles.
            var layouts = !string.IsNullOrEmpty(folder) && Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.lst").Select(Path.GetFileNameWithoutExtension).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Cast<object>().ToArray()
                : new object[0];
            // AllControls descends through every nested container, so combos on tab pages and
            // inside group boxes are found too. The prefix "cmbReportFile" also matches the
            // statistics combos named "cmbReportFile_Stat...", and the same layouts array fills
            // each of them.
            foreach (var combo in AllControls(this).OfType<ComboBox>())
            {
                if (combo.Name.StartsWith("cmbReportFile"))
                {
                    // Clearing first keeps a second call from appending the layouts again.
                    combo.Items.Clear();
                    combo.Items.AddRange(layouts);
                }
                else if (combo.Name.StartsWith("cmbPictureNrFormat"))
                {
                    // Display and value members are set before the data source, so the bound list
                    // shows each format's name and reports the enum value itself as the selected
                    // value.
                    combo.DisplayMember = "Value";
                    combo.ValueMember = "Key";
                    // One entry per PictureNumberFormat value, in the enum's declared order, with
                    // its ToString name as the shown text.
                    combo.DataSource = Enum.GetValues(typeof(PictureNumberFormat)).Cast<PictureNumberFormat>()
                        .Select(f => new PictureNumberFormat_KV { Key = f, Value = f.ToString() }).ToList();
                }
                else if (combo.Name.StartsWith("cmbWOVariant"))
                {
                    // The variant's JV_PK becomes the combo's value, which is what SelectVariant
                    // later matches a stored Guid against.
                    combo.DisplayMember = "JV_Key";
                    combo.ValueMember = "JV_PK";
                    combo.DataSource = PrintingQueriesHelper.GetJobVariants(m_printSettings);
                }
            }
            // Both inclination scale combos get the same list: "Auto" at index 0, then each fixed
            // scale.
            foreach (var combo in new[] { comboBoxFixedScales, comboBoxFixedScalesLateralInclination })
            {
                combo.Items.Clear();
                combo.Items.Add("Auto");
                // The scales are written in the current culture, so 0.5 may read "0,5";
                // SelectScale formats the stored value the same way, which is what lets its text
                // lookup find the entry.
                combo.Items.AddRange(s_fixedAltitudeScales.Select(s => s.ToString(CultureInfo.CurrentCulture)).Cast<object>().ToArray());
            }
        }

        /// <summary>
        /// Yields each control in depth-first, parent-before-children order by recursing into its
        /// Controls collection. It is lazy: controls are read only while the caller iterates.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c)) yield return child;
            }
        }

        /// <summary>
        /// Selects "Auto" for a null scale, else the entry whose text equals the scale formatted in
        /// the current culture. With the list from FillLists, 2 is found at index 5; a scale not on
        /// the list, such as 3, gives IndexOf -1, which Math.Max raises to 0, so it falls back to
        /// "Auto" as well.
        /// </summary>
        private static void SelectScale(ComboBox combo, double? scale)
        {
            combo.SelectedIndex = scale == null ? 0 : Math.Max(0, combo.Items.IndexOf(scale.Value.ToString(CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// Selects by value through the ValueMember JV_PK bound in FillLists. Guid.Empty means no
        /// variant is stored, and the combo's current selection is left as it stands.
        /// </summary>
        private static void SelectVariant(ComboBox combo, Guid variant)
        {
            if (variant != Guid.Empty) combo.SelectedValue = variant;
        }

        /// <summary>
        /// Checks the one button whose Tag holds the stored ObservationColors value and clears
        /// every other; if no Tag matches, all end up cleared. A button whose Tag is not an
        /// ObservationColors value is always cleared.
        /// </summary>
        private static void SelectColors(ObservationColors colors, params RadioButton[] buttons)
        {
            foreach (var button in buttons)
                button.Checked = button.Tag is ObservationColors c && c == colors;
        }

        /// <summary>
        /// Brings every saved report setting of m_printSettings into the dialog. Lists are filled
        /// first because the later selections look items up by text, index or bound value and would
        /// find nothing in an empty combo.
        /// </summary>
        private void FillDialogFromPrintSettings()
        {
            FillLists();
            // the pages' own controls take the settings they edit
            categoryColorSettings.PrepareRows(m_printSettings);
            // The same OptInspectionCommon object goes to the section, node and lateral option
            // forms.
            commonInspectionOptionsFormSection.AttachOptions(m_printSettings.OptInspectionCommon);
            commonInspectionOptionsFormNode.AttachOptions(m_printSettings.OptInspectionCommon);
            commonInspectionOptionsFormLateral.AttachOptions(m_printSettings.OptInspectionCommon);
            // Each legend panel gets its object type, the whole settings and that object type's
            // own legend options.
            legendUserClassSec.InitUserClassificationPanel(MainObjectType.Section, m_printSettings, m_printSettings.OptLegendOfClassificationSection);
            legendUserClassNod.InitUserClassificationPanel(MainObjectType.Node, m_printSettings, m_printSettings.OptLegendOfClassificationNode);
            legendUserClassLat.InitUserClassificationPanel(MainObjectType.Lateral, m_printSettings, m_printSettings.OptLegendOfClassificationLateral);
            // A missing output file or folder path becomes an empty string, so later code reading
            // m_File and m_Folder does not meet null.
            m_File = m_printSettings.OptGeneral.OutputFilePath ?? string.Empty;
            m_Folder = m_printSettings.OptGeneral.OutputFolderPath ?? string.Empty;
            optPaperA4.Checked = m_printSettings.PaperA4;
            // The stored preview page number counts from zero and the control shows it counting
            // from one: a stored 0 appears as page 1.
            numericPage.SetValueSafe(m_printSettings.OptGeneral.PreviewPageNumber + 1);
            // Letter is set as the opposite of A4, so exactly one of the two paper options is
            // checked.
            optPaperLetter.Checked = !m_printSettings.PaperA4;
            chkPrintPageNumber.Checked = m_printSettings.OptGeneral.PrintPage;
            // Each print range option is set from its own flag. If these radio buttons share a
            // container with AutoCheck on, setting one to true clears the others, so when more
            // than one flag is true the last one set here stays checked.
            optPrintAll.Checked = m_printSettings.OptGeneral.PrintAll;
            optPrintCurrent.Checked = m_printSettings.OptGeneral.PrintCurrent;
            optPrintRange.Checked = m_printSettings.OptGeneral.PrintRange;
            optPrintAllWithoutFilter.Checked = m_printSettings.OptGeneral.PrintAllWithoutFilter;
            // The range text is copied as stored, whichever print option is checked.
            tbxRange.Text = m_printSettings.OptGeneral.RangeInput;
            chkExecuteDocumentRenaming.Checked = m_printSettings.OptGeneral.ExecuteDocumentRenaming;
            chkPrintDate.Checked = m_printSettings.OptGeneral.PrintDate;
            chkPrintObjectName.Checked = m_printSettings.OptGeneral.PrintObjectName;
            chkPrintHeader.Checked = m_printSettings.OptGeneral.PrintHeader;
            chkPrintHeaderContactData.Checked = m_printSettings.OptGeneral.PrintHeaderContactData;
            chkLogoOnTheLeft.Checked = m_printSettings.OptGeneral.LogoOnTheLeft;
            chkPrintHeaderAlwaysUseDefaultJob.Checked = m_printSettings.OptGeneral.PrintHeaderAlwaysUseDefaultJob;
            cbxCreatePreview.Checked = m_printSettings.OptGeneral.CreatePreview;
            cbxCreateDocument.Checked = m_printSettings.OptGeneral.CreateDocument;
            optPdf.Checked = m_printSettings.OptGeneral.DocumentPDF;
            // The three output options follow their flags in this order; with several flags true,
            // the same radio rule as for the print range options applies.
            optOutputPerPrintjob.Checked = m_printSettings.OptGeneral.DocumentPerJob;
            optOutputPerObject.Checked = m_printSettings.OptGeneral.DocumentPerObject;
            optOutputPerInspection.Checked = m_printSettings.OptGeneral.DocumentPerInspection;
            cbxAllInOneFolder.Checked = m_printSettings.OptGeneral.AllInOneFolder;
            chkAlwaysAskForLocation.Checked = m_printSettings.OptGeneral.AlwaysAskForLocation;
            chkWatermark.Checked = m_printSettings.OptGeneral.Watermark;
            // The watermark text is shown whether or not the watermark checkbox is ticked.
            textBoxWatermark.Text = m_printSettings.OptGeneral.WatermarkText;
            chkHighQualityPictures.Checked = m_printSettings.OptGeneral.HighQualityPictures;
            chkBoxShowDateAndTimeFields.Checked = m_printSettings.OptGeneral.PrintDateAndTimeFields;
            // From here each report follows one pattern: its layout name goes into its report file
            // combo as text, its Selected flag ticks its node in a report tree, and its detail
            // options fill that report's page. The cover page, table of contents, project and
            // object reports use the main tree newtreeValvaRia.
            cmbReportFileCoverPage.Text = m_printSettings.OptCoverPage.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.CoverPage, m_printSettings.OptCoverPage.Selected);
            cbxPrintDisclaimer.Checked = m_printSettings.OptCoverPage.IsDisclaimerEnabled;
            cbxBackPageList.Text = m_printSettings.OptCoverPage.CurrentBackPage;
            cmbReportFileTOC.Text = m_printSettings.OptTableOfContents.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.TOC, m_printSettings.OptTableOfContents.Selected);
            cmbReportFileProject.Text = m_printSettings.OptProjectInformation.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ProjectInformation, m_printSettings.OptProjectInformation.Selected);
            chkPrintDrawSymbolsLegend.Checked = m_printSettings.OptProjectInformation.PrintDrawSymbolsLegend;
            cmbReportFileProjectPictures.Text = m_printSettings.OptProjectPictures.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ProjectPictures, m_printSettings.OptProjectPictures.Selected);
            // Each pictures-per-page option is checked only when the stored count equals its
            // number, here 1, 2 or 4; a count of 3 would check none of them.
            optLayout1PerPageProjectPictures.Checked = m_printSettings.OptProjectPictures.PicturesPerPage == 1; optLayout2PerPageProjectPictures.Checked = m_printSettings.OptProjectPictures.PicturesPerPage == 2; optLayout4PerPageProjectPictures.Checked = m_printSettings.OptProjectPictures.PicturesPerPage == 4;
            cmbReportFileScoringSummary.Text = m_printSettings.OptScoringSummary.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ScoringSummary, m_printSettings.OptScoringSummary.Selected);
            chkDetailsStructuralDefectsScoringSummary.Checked = m_printSettings.OptScoringSummary.StructuralDefects;
            chkDetailsServiceDefectsScoringSummary.Checked = m_printSettings.OptScoringSummary.ServiceDefects;
            chkDetailsAbandonedSurveysScoringSummary.Checked = m_printSettings.OptScoringSummary.AbandonedSurveys;
            cmbReportFileLegendSection.Text = m_printSettings.OptLegendOfClassificationSection.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LegendSection, m_printSettings.OptLegendOfClassificationSection.Selected);
            cmbReportFileLegendNode.Text = m_printSettings.OptLegendOfClassificationNode.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LegendNode, m_printSettings.OptLegendOfClassificationNode.Selected);
            cmbReportFileLegendLateral.Text = m_printSettings.OptLegendOfClassificationLateral.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LegendLateral, m_printSettings.OptLegendOfClassificationLateral.Selected);
            cmbReportFileProfileSection.Text = m_printSettings.OptProfileSection.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ProfileSection, m_printSettings.OptProfileSection.Selected);
            chkDetailsAbandonedProfileSection.Checked = m_printSettings.OptProfileSection.ShowAbandoned;
            chkDetailsIncludeNotInspectedProfileSection.Checked = m_printSettings.OptProfileSection.IncludeNotInspected;
            cmbReportFileProfileLateral.Text = m_printSettings.OptProfileLateral.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ProfileLateral, m_printSettings.OptProfileLateral.Selected);
            chkDetailsAbandonedProfileLateral.Checked = m_printSettings.OptProfileLateral.ShowAbandoned;
            chkDetailsIncludeNotInspectedProfileLateral.Checked = m_printSettings.OptProfileLateral.IncludeNotInspected;
            cmbReportFileProfileNode.Text = m_printSettings.OptProfileNode.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.ProfileNode, m_printSettings.OptProfileNode.Selected);
            chkDetailsIncludeNotInspectedProfileNode.Checked = m_printSettings.OptProfileNode.IncludeNotInspected;
            cmbReportFileSummarySection.Text = m_printSettings.OptSectionSummary.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SummarySection, m_printSettings.OptSectionSummary.Selected);
            chkDetailsObsremarksSummarySection.Checked = m_printSettings.OptSectionSummary.ShowObsRemarks;
            chkDetailsAbandonedSummarySection.Checked = m_printSettings.OptSectionSummary.ShowAbandoned;
            chkDetailsShowInspectionsSummarySection.Checked = m_printSettings.OptSectionSummary.ShowInspections;
            cmbReportFileSummaryProject.Text = m_printSettings.OptProjectSummary.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SummaryProject, m_printSettings.OptProjectSummary.Selected);
            chkDetailsSectionSummaryProjectSummary.Checked = m_printSettings.OptProjectSummary.SectionSummary;
            chkDetailsSectionLevelsProjectSummary.Checked = m_printSettings.OptProjectSummary.SectionLevels;
            chkDetailsSectionSummaryByProfileProjectSummary.Checked = m_printSettings.OptProjectSummary.SectionSummaryByProfile;
            chkDetailsInspectionSummaryProjectSummary.Checked = m_printSettings.OptProjectSummary.InspectionSummary;
            chkDetailsInspectionSummaryIncludeNotInspectedProjectSummary.Checked = m_printSettings.OptProjectSummary.InspectionSummaryIncludeNotInspected;
            chkDetailsInspectionSummaryByProfileProjectSummary.Checked = m_printSettings.OptProjectSummary.InspectionSummaryByProfile;
            chkDetailsDefectSummaryProjectSummary.Checked = m_printSettings.OptProjectSummary.DefectSummary;
            cmbReportFileSummaryCleaning.Text = m_printSettings.OptCleaningSummary.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SummaryCleaning, m_printSettings.OptCleaningSummary.Selected);
            chkDetailsSectionSummaryCleaningSummary.Checked = m_printSettings.OptCleaningSummary.SectionSummary;
            chkDetailsSectionLevelsCleaningSummary.Checked = m_printSettings.OptCleaningSummary.SectionLevels;
            chkDetailsSectionSummaryByProfileCleaningSummary.Checked = m_printSettings.OptCleaningSummary.SectionSummaryByProfile;
            chkDetailsInspectionSummaryCleaningSummary.Checked = m_printSettings.OptCleaningSummary.InspectionSummary;
            chkDetailsInspectionSummaryIncludeNotInspectedCleaningSummary.Checked = m_printSettings.OptCleaningSummary.InspectionSummaryIncludeNotInspected;
            chkDetailsInspectionSummaryByProfileCleaningSummary.Checked = m_printSettings.OptCleaningSummary.InspectionSummaryByProfile;
            chkDetailsDefectSummaryCleaningSummary.Checked = m_printSettings.OptCleaningSummary.DefectSummary;
            cmbReportFileSummaryLateral.Text = m_printSettings.OptLateralSummary.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SummaryLateral, m_printSettings.OptLateralSummary.Selected);
            chkDetailsObsremarksSummaryLateral.Checked = m_printSettings.OptLateralSummary.ShowObsRemarks;
            chkDetailsAbandonedSummaryLateral.Checked = m_printSettings.OptLateralSummary.ShowAbandoned;
            chkDetailsShowInspectionsSummaryLateral.Checked = m_printSettings.OptLateralSummary.ShowInspections;
            cmbReportFileSectionInspection.Text = m_printSettings.OptSectionInspection.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionInspection, m_printSettings.OptSectionInspection.Selected);
            optStartManholeCenterSectionInspection.Checked = m_printSettings.OptSectionInspection.PipeStartAtNodeCenter;
            optLayoutGraphicalSectionInspection.Checked = m_printSettings.OptSectionInspection.GraphicalLayout;
            chkDetailsGradeSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowGrade;
            chkDetailsObscodeSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowObsCode;
            chkDetailsObsremarksSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowObsRemarks;
            chkWorkordersSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowWorkorders;
            chkDetailsTimecodeSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowTimecode;
            optTimecodeMPEGSectionInspection.Checked = m_printSettings.OptSectionInspection.PrintMPEG;
            chkDetailsPictureSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowPicture;
            // This picture number format combo was bound to the PictureNumberFormat list in
            // FillLists before this call.
            cmbPictureNrFormatSectionInspection.SetPictureFormat(m_printSettings.OptSectionInspection.PrintPictureFormat);
            chkSpecialsSmallPicturesSectionInspection.Checked = m_printSettings.OptSectionInspection.PrintSmallPicture;
            chkSpecialsDuplexSectionInspection.Checked = m_printSettings.OptSectionInspection.Duplex;
            cbxPrintTextHorizontallySectionInspection.Checked = m_printSettings.OptSectionInspection.PrintTextHorizontally;
            chkShowAbandonedSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowAbandoned;
            chkShowCombinedObservationsSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowCombinedObservations;
            chkShowCombinedInspectionsSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowCombinedInspections;
            chkShowContinuousDefectsSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowContinuousDefects;
            chkShowContinuousDefectsMergedSectionInspection.Checked = m_printSettings.OptSectionInspection.ShowContinuousDefectsMerged;
            cbxWorkOrderProcesses.Checked = m_printSettings.OptSectionInspection.WorkOrderProcesses;
            chkWorkorderPlannedMethods.Checked = m_printSettings.OptSectionInspection.WorkorderPlannedMethods;
            chkWorkorderHideCost.Checked = m_printSettings.OptSectionInspection.WorkorderHideCost;
            cbShowInspectionsStatusInTitleSec.Checked = m_printSettings.OptSectionInspection.ShowInspectionsStatusInReportTitle;
            chkWorkorderVariantSecIns.Checked = m_printSettings.OptSectionInspection.ProjectSummaryPerVariant;
            cmbReportFileSectionPictures.Text = m_printSettings.OptSectionPictures.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionPictures, m_printSettings.OptSectionPictures.Selected);
            // The section pictures page sets options for 2 and 4 per page; any other stored count
            // leaves both cleared.
            optLayout2PerPageSectionPictures.Checked = m_printSettings.OptSectionPictures.PicturesPerPage == 2; optLayout4PerPageSectionPictures.Checked = m_printSettings.OptSectionPictures.PicturesPerPage == 4;
            cmbPictureNrFormatSectionPictures.SetPictureFormat(m_printSettings.OptSectionPictures.PrintPictureFormat);
            chkDetailsObsremarksSectionPictures.Checked = m_printSettings.OptSectionPictures.ShowObsRemarks;
            cmbReportFileSectionRehab.Text = m_printSettings.OptSectionRehab.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionRehab, m_printSettings.OptSectionRehab.Selected);
            chkWorkorderSectionRehabHideCost.Checked = m_printSettings.OptSectionRehab.HideCost;
            chkWorkorderSectionRehabPlannedMethods.Checked = m_printSettings.OptSectionRehab.PlannedMethods;
            chkPrintVariantsSummarySectionRehab.Checked = m_printSettings.OptSectionRehab.PrintVariantsSummary;
            chkRecentInspectionSectionRehab.Checked = m_printSettings.OptSectionRehab.RecentInspection;
            cmbReportFileSectionDrawing.Text = m_printSettings.OptSectionDrawings.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionDrawings, m_printSettings.OptSectionDrawings.Selected);
            cmbReportFileSectionInclination.Text = m_printSettings.OptSectionInclination.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionInclination, m_printSettings.OptSectionInclination.Selected);
            // The VAV and fixed class modes are separate flags, each setting its own option.
            optDetailsModeVAVInclination.Checked = m_printSettings.OptSectionInclination.ModeVAV;
            optDetailsModeFixedInclination.Checked = m_printSettings.OptSectionInclination.ModeFixedClasses;
            chkDetailsShowIncSectionInclination.Checked = m_printSettings.OptSectionInclination.ShowInclination;
            chkDetailsSmoothIncSectionInclination.Checked = m_printSettings.OptSectionInclination.SmoothInclination;
            chkDetailsShowGridSectionInclination.Checked = m_printSettings.OptSectionInclination.ShowGrid;
            chkDetailsUseNodeAltitudeSectionInclination.Checked = m_printSettings.OptSectionInclination.UseNodeAltitude;
            chkDetailsFitToTestLengthSectionInclination.Checked = m_printSettings.OptSectionInclination.FitToTestLength;
            cmbReportFileSectionZProfile.Text = m_printSettings.OptSectionZProfile.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionZProfile, m_printSettings.OptSectionZProfile.Selected);
            cmbReportFileSectionTemperature.Text = m_printSettings.OptSectionTemperature.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionTemperature, m_printSettings.OptSectionTemperature.Selected);
            chkDetailsFixedYAxisSectionTemperature.Checked = m_printSettings.OptSectionTemperature.FixedYAxis;
            // The fixed temperature axis limits are stored and shown as text, copied without
            // parsing.
            txtDetailsFixedMinimumSectionTemperature.Text = m_printSettings.OptSectionTemperature.FixedYMinimum;
            txtDetailsFixedMaximumSectionTemperature.Text = m_printSettings.OptSectionTemperature.FixedYMaximum;
            chkDetailsDisplayFahrenheitSectionTemperature.Checked = m_printSettings.OptSectionTemperature.DisplayFahrenheit;
            chkDetailsShowGridSectionTemperature.Checked = m_printSettings.OptSectionTemperature.ShowGrid;
            cmbReportFileSectionScanEx.Text = m_printSettings.OptSectionScanEx.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionScanEx, m_printSettings.OptSectionScanEx.Selected);
            chkDetailsShowGridSectionScanEx.Checked = m_printSettings.OptSectionScanEx.ShowGrid;
            chkDetailsShowRulerSectionScanEx.Checked = m_printSettings.OptSectionScanEx.ShowRuler;
            chkDetailsShowLegendSectionScanEx.Checked = m_printSettings.OptSectionScanEx.ShowLegend;
            // Grid size, grid opacity and ruler height go to numeric controls through
            // SetValueSafe, as the preview page number does.
            numericGridSizeSectionScanEx.SetValueSafe(m_printSettings.OptSectionScanEx.GridSize);
            numericGridOpacitySectionScanEx.SetValueSafe(m_printSettings.OptSectionScanEx.GridOpacity);
            numericRulerHeightSectionScanEx.SetValueSafe(m_printSettings.OptSectionScanEx.RulerHeight);
            cmbReportFileSectionSonarPictures.Text = m_printSettings.OptSectionSonarPictures.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionSonarPictures, m_printSettings.OptSectionSonarPictures.Selected);
            // Only the two-per-page option is set here, checked only for a stored count of 2.
            optLayout2PerPageSectionSonarPictures.Checked = m_printSettings.OptSectionSonarPictures.PicturesPerPage == 2;
            chkDetailsShowSonarChartSectionSonarPictures.Checked = m_printSettings.OptSectionSonarPictures.ShowSonarChart;
            // The section documents report has no layout combo set here; only its tree node and
            // the five document kind checkboxes are.
            SetChecked(newtreeValvaRia, ReportTypeTag.SectionDocuments, m_printSettings.OptSectionDocuments.Selected);
            chkSecDocMain.Checked = m_printSettings.OptSectionDocuments.MainObjDocuments;
            chkSecDocInsp.Checked = m_printSettings.OptSectionDocuments.InspectionDocuments;
            chkSecDocObs.Checked = m_printSettings.OptSectionDocuments.ObservationsDocuments;
            chkSecDocJob.Checked = m_printSettings.OptSectionDocuments.JobDocuments;
            chkSecDocJobPos.Checked = m_printSettings.OptSectionDocuments.JobPosDocuments;
            cmbReportFileNodeInspection.Text = m_printSettings.OptNodeInspection.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.NodeInspection, m_printSettings.OptNodeInspection.Selected);
            // Only the landscape option is set, checked when the stored layout is not portrait.
            optLayoutLandscapeNodeInspection.Checked = !m_printSettings.OptNodeInspection.PortraitLayout;
            chkWorkorderVariantNodIns.Checked = m_printSettings.OptNodeInspection.ProjectSummaryPerVariant;
            cmbReportFileNode2DSketch.Text = m_printSettings.OptNode2DSketch.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.Node2DSketch, m_printSettings.OptNode2DSketch.Selected);
            chkDetailsForceSketchDrawNode2DSketch.Checked = m_printSettings.OptNode2DSketch.ForceSketchDraw;
            cmbReportFileNodePictures.Text = m_printSettings.OptNodePictures.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.NodePictures, m_printSettings.OptNodePictures.Selected);
            optLayout2PerPageNodePictures.Checked = m_printSettings.OptNodePictures.PicturesPerPage == 2; optLayout4PerPageNodePictures.Checked = m_printSettings.OptNodePictures.PicturesPerPage == 4;
            cmbPictureNrFormatNodePictures.SetPictureFormat(m_printSettings.OptNodePictures.PrintPictureFormat);
            chkDetailsObsremarksNodePictures.Checked = m_printSettings.OptNodePictures.ShowObsRemarks;
            cmbReportFileNodeDrawings.Text = m_printSettings.OptNodeDrawings.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.NodeDrawings, m_printSettings.OptNodeDrawings.Selected);
            cmbReportFileCleverScan.Text = m_printSettings.OptNodeCleverScan.ReportFile;
            // The CleverScan options drive the node tagged UnfoldedView.
            SetChecked(newtreeValvaRia, ReportTypeTag.UnfoldedView, m_printSettings.OptNodeCleverScan.Selected);
            SetChecked(newtreeValvaRia, ReportTypeTag.NodeDocuments, m_printSettings.OptNodeDocuments.Selected);
            chkNodDocMain.Checked = m_printSettings.OptNodeDocuments.MainObjDocuments;
            chkNodDocInsp.Checked = m_printSettings.OptNodeDocuments.InspectionDocuments;
            chkNodDocObs.Checked = m_printSettings.OptNodeDocuments.ObservationsDocuments;
            chkNodDocJob.Checked = m_printSettings.OptNodeDocuments.JobDocuments;
            chkNodDocJobPos.Checked = m_printSettings.OptNodeDocuments.JobPosDocuments;
            cmbReportFileLateralInspection.Text = m_printSettings.OptLateralInspection.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralInspection, m_printSettings.OptLateralInspection.Selected);
            optStartManholeCenterLateralInspection.Checked = m_printSettings.OptLateralInspection.PipeStartAtNodeCenter;
            optLayoutGraphicalLateralInspection.Checked = m_printSettings.OptLateralInspection.GraphicalLayout;
            chkDetailsGradeLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowGrade;
            chkDetailsObscodeLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowObsCode;
            chkDetailsObsremarksLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowObsRemarks;
            chkWorkordersLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowWorkorders;
            chkWorkorderLateralHideCost.Checked = m_printSettings.OptLateralInspection.WorkorderHideCost;
            chkDetailsTimecodeLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowTimecode;
            optTimecodeMPEGLateralInspection.Checked = m_printSettings.OptLateralInspection.PrintMPEG;
            chkDetailsPictureLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowPicture;
            cmbPictureNrFormatLateralInspection.SetPictureFormat(m_printSettings.OptLateralInspection.PrintPictureFormat);
            chkSpecialsSmallPicturesLateralInspection.Checked = m_printSettings.OptLateralInspection.PrintSmallPicture;
            chkSpecialsDuplexLateralInspection.Checked = m_printSettings.OptLateralInspection.Duplex;
            chkShowAbandonedLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowAbandoned;
            chkShowCombinedObservationsLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowCombinedObservations;
            chkShowCombinedInspectionsLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowCombinedInspections;
            chkShowContinuousDefectsLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowContinuousDefects;
            chkShowContinuousDefectsMergedLateralInspection.Checked = m_printSettings.OptLateralInspection.ShowContinuousDefectsMerged;
            chkWorkorderVariantLatIns.Checked = m_printSettings.OptLateralInspection.ProjectSummaryPerVariant;
            cmbReportFileLateralPictures.Text = m_printSettings.OptLateralPictures.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralPictures, m_printSettings.OptLateralPictures.Selected);
            optLayout2PerPageLateralPictures.Checked = m_printSettings.OptLateralPictures.PicturesPerPage == 2; optLayout4PerPageLateralPictures.Checked = m_printSettings.OptLateralPictures.PicturesPerPage == 4;
            cmbPictureNrFormatLateralPictures.SetPictureFormat(m_printSettings.OptLateralPictures.PrintPictureFormat);
            chkDetailsObsremarksLateralPictures.Checked = m_printSettings.OptLateralPictures.ShowObsRemarks;
            cmbReportFileLateralRehab.Text = m_printSettings.OptLateralRehab.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralRehab, m_printSettings.OptLateralRehab.Selected);
            chkWorkorderLateralRehabHideCost.Checked = m_printSettings.OptLateralRehab.HideCost;
            chkWorkorderLateralRehabPlannedMethods.Checked = m_printSettings.OptLateralRehab.PlannedMethods;
            chkPrintVariantsSummaryLateralRehab.Checked = m_printSettings.OptLateralRehab.PrintVariantsSummary;
            chkRecentInspectionLateralRehab.Checked = m_printSettings.OptLateralRehab.RecentInspection;
            cmbReportFileLateralInclination.Text = m_printSettings.OptLateralInclination.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralInclination, m_printSettings.OptLateralInclination.Selected);
            optDetailsModeVAVLateralInclination.Checked = m_printSettings.OptLateralInclination.ModeVAV;
            optDetailsModeFixedLateralInclination.Checked = m_printSettings.OptLateralInclination.ModeFixedClasses;
            chkDetailsShowIncLateralInclination.Checked = m_printSettings.OptLateralInclination.ShowInclination;
            chkDetailsSmoothIncLateralInclination.Checked = m_printSettings.OptLateralInclination.SmoothInclination;
            chkDetailsShowGridLateralInclination.Checked = m_printSettings.OptLateralInclination.ShowGrid;
            chkDetailsUseNodeAltitudeLateralInclination.Checked = m_printSettings.OptLateralInclination.UseNodeAltitude;
            chkDetailsFitToTestLengthLateralInclination.Checked = m_printSettings.OptLateralInclination.FitToTestLength;
            cmbReportFileLateralZProfile.Text = m_printSettings.OptLateralZProfile.ReportFile;
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralZProfile, m_printSettings.OptLateralZProfile.Selected);
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralDocuments, m_printSettings.OptLateralDocuments.Selected);
            chkLatDocMain.Checked = m_printSettings.OptLateralDocuments.MainObjDocuments;
            chkLatDocInsp.Checked = m_printSettings.OptLateralDocuments.InspectionDocuments;
            chkLatDocObs.Checked = m_printSettings.OptLateralDocuments.ObservationsDocuments;
            chkLatDocJob.Checked = m_printSettings.OptLateralDocuments.JobDocuments;
            chkLatDocJobPos.Checked = m_printSettings.OptLateralDocuments.JobPosDocuments;
            cmbReportFileOverviewWorkOrder.Text = m_printSettings.OptOverviewWorkOrder.ReportFile;
            // The work order reports live in the rehabilitation tree, so their nodes are looked up
            // there and not in the main tree.
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.OverviewWorkOrder, m_printSettings.OptOverviewWorkOrder.Selected);
            cmbReportFileSummaryPerMethodWorkOrder.Text = m_printSettings.OptSummaryPerMethodWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.SummaryPerMethodWorkOrder, m_printSettings.OptSummaryPerMethodWorkOrder.Selected);
            cmbReportFileScheduleOfServicesWorkOrder.Text = m_printSettings.OptScheduleOfServicesWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.ScheduleOfServicesWorkOrder, m_printSettings.OptScheduleOfServicesWorkOrder.Selected);
            cmbReportFileGroupsPerObjectWorkOrder.Text = m_printSettings.OptGroupsPerObjectWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.GroupsPerObjectWorkOrder, m_printSettings.OptGroupsPerObjectWorkOrder.Selected);
            cmbReportFileProcessesPerObjectWorkOrder.Text = m_printSettings.OptProcessesPerObjectWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.ProcessesPerObjectWorkOrder, m_printSettings.OptProcessesPerObjectWorkOrder.Selected);
            cmbReportFileVariantComparisonWorkOrder.Text = m_printSettings.OptVariantComparisonWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.VariantComparisonWorkOrder, m_printSettings.OptVariantComparisonWorkOrder.Selected);
            cmbReportFileVerfahrenWorkOrder.Text = m_printSettings.OptVerfahrenWorkOrder.ReportFile;
            SetChecked(newtreeValvaRiaRehabReports, ReportTypeTag.VerfahrenWorkOrder, m_printSettings.OptVerfahrenWorkOrder.Selected);
            // The lateral drawings report has only its tree node set here.
            SetChecked(newtreeValvaRia, ReportTypeTag.LateralDrawings, m_printSettings.OptLateralDrawings.Selected);
            cmbReportFile_StatMaterial.Text = m_printSettings.OptStatisticsMaterial.ReportFile;
            // The statistics reports are looked up in the analyst tree.
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatMaterial, m_printSettings.OptStatisticsMaterial.Selected);
            cmbReportFile_StatInspected.Text = m_printSettings.OptStatisticsInspected.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatInspected, m_printSettings.OptStatisticsInspected.Selected);
            cmbReportFile_StatWaterProtectionZone.Text = m_printSettings.OptStatisticsWaterProtectionZone.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatWaterProtectionZone, m_printSettings.OptStatisticsWaterProtectionZone.Selected);
            cmbReportFile_StatProfile.Text = m_printSettings.OptStatisticsProfile.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatProfile, m_printSettings.OptStatisticsProfile.Selected);
            cmbReportFile_StatClassification.Text = m_printSettings.OptStatisticsClassification.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatClassification, m_printSettings.OptStatisticsClassification.Selected);
            cmbReportFile_StatSectionType.Text = m_printSettings.OptStatisticsSectionType.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatSectionType, m_printSettings.OptStatisticsSectionType.Selected);
            cmbReportFile_StatWasteWaterType.Text = m_printSettings.OptStatisticsWasteWaterType.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatWasteWaterType, m_printSettings.OptStatisticsWasteWaterType.Selected);
            cmbReportFile_StatConstructionYear.Text = m_printSettings.OptStatisticsConstructionYear.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatConstructionYear, m_printSettings.OptStatisticsConstructionYear.Selected);
            cmbReportFile_StatInfiltration.Text = m_printSettings.OptStatisticsInfiltration.ReportFile;
            SetChecked(newtreeValvaRiaAnalyst, ReportTypeTag.StatInfiltration, m_printSettings.OptStatisticsInfiltration.Selected);
            // A stored scale of 0 means the optimum scale; any other value checks the customised
            // option and is copied to the numeric control. With 0 the numeric control is not
            // touched and keeps whatever value it held.
            optScaleCustomisedSectionInspection.Checked = m_printSettings.OptSectionInspection.Scale != 0;
            optScaleOptimumSectionInspection.Checked = m_printSettings.OptSectionInspection.Scale == 0;
            if (m_printSettings.OptSectionInspection.Scale != 0) numericScaleSectionInspection.SetValueSafe(m_printSettings.OptSectionInspection.Scale);
            optScaleCustomisedLateralInspection.Checked = m_printSettings.OptLateralInspection.Scale != 0;
            optScaleOptimumLateralInspection.Checked = m_printSettings.OptLateralInspection.Scale == 0;
            if (m_printSettings.OptLateralInspection.Scale != 0) numericScaleLateralInspection.SetValueSafe(m_printSettings.OptLateralInspection.Scale);
            // The special format checkbox reflects only whether a format string is stored; null
            // and empty both leave it cleared.
            chkSpecialsFormatSectionInspection.Checked = !string.IsNullOrEmpty(m_printSettings.OptSectionInspection.SpecialFormat);
            chkSpecialsFormatLateralInspection.Checked = !string.IsNullOrEmpty(m_printSettings.OptLateralInspection.SpecialFormat);
            // These selections need the variant data sources bound in FillLists, which is why they
            // come after it.
            SelectVariant(cmbWOVariantSectionInspection, m_printSettings.OptSectionInspection.ShowWOVariant);
            SelectVariant(cmbWOVariantSectionRehab, m_printSettings.OptSectionRehab.ShowWOVariant);
            SelectVariant(cmbWOVariantLateralInspection, m_printSettings.OptLateralInspection.ShowWOVariant);
            SelectVariant(cmbWOVariantLateralRehab, m_printSettings.OptLateralRehab.ShowWOVariant);
            // A null fixed altitude scale selects "Auto", and so does a value that is not in the
            // fixed list.
            SelectScale(comboBoxFixedScales, m_printSettings.OptSectionInclination.FixedAltitudeScale);
            SelectScale(comboBoxFixedScalesLateralInclination, m_printSettings.OptLateralInclination.FixedAltitudeScale);
            // Each inspection page's three color options are set together, so only the one tagged
            // with the stored value stays checked. The node page reads PrintObservationColors
            // rather than ObservationColors.
            SelectColors(m_printSettings.OptSectionInspection.ObservationColors, optObservationColorsNoColorSectionInspection, optObservationColorsGradedColorsSectionInspection, optObservationColorsCategoryColorsSectionInspection);
            SelectColors(m_printSettings.OptLateralInspection.ObservationColors, optObservationColorsNoColorLateralInspection, optObservationColorsGradedColorsLateralInspection, optObservationColorsCategoryColorsLateralInspection);
            SelectColors(m_printSettings.OptNodeInspection.PrintObservationColors, optObservationColorsNoColorNodeInspection, optObservationColorsGradedColorsNodeInspection, optObservationColorsCategoryColorsNodeInspection);
            // The classification statistics store the field they use as a field name; the
            // comparison is exact and case-sensitive, so a value matching neither name leaves both
            // options cleared.
            rbFinalGradeAutoStatClassification.Checked = m_printSettings.OptStatisticsClassification.FieldValue == "STA_FinalGradeAuto";
            rbFinalScoreAutoStatClassification.Checked = m_printSettings.OptStatisticsClassification.FieldValue == "STA_FinalScoreAuto";
            // The section type statistics choose between OBJ_Usage and OBJ_System by the same
            // exact comparison.
            rbUsageStatSectionType.Checked = m_printSettings.OptStatisticsSectionType.FieldValue == "OBJ_Usage";
            rbSystemStatSectionType.Checked = m_printSettings.OptStatisticsSectionType.FieldValue == "OBJ_System";
            // The waste water type statistics check their usage option only when the stored field
            // is exactly OBJ_Usage.
            rbUsageStatWasteWaterType.Checked = m_printSettings.OptStatisticsWasteWaterType.FieldValue == "OBJ_Usage";
        }
    }
}
