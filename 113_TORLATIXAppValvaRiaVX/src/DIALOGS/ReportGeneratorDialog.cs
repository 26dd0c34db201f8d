/*
 * Drives a report builder dialog in which the user picks printable fields from per-object grids,
 * orders them, and exports the result to Excel or PDF or shows a preview. The constructor has a
 * ReportGenerator fill each grid from a named view, and it enables the Sections or Manholes side
 * only if that side has rows. Cells reach the "Printing Fields" panel by double-click or drag, and
 * sort keys are dragged from there into a sort panel of at most three entries. The export buttons
 * all follow the same steps: ask for a title, apply the chosen user filter, load data through a
 * cached PrepareData call, export, then clear the filter again. Templates round-trip through
 * XmlSerializer files via SaveSettings and LoadSettings, and any change to a filter checkbox or
 * the filter combo resets IsDataLoaded so that the next export reloads its data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.DAL;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.ValvaRiaProjects;
using TORLATIX.ValvaRia.Plugin.Internal;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class ReportGeneratorDialog : Form
    {
        /// <summary>
        /// View identifiers passed to ReportGenerator.PopulateFields, one for each section-side
        /// grid; the names are used as given.
        /// </summary>
        public const string SECTION_LATERAL_VIEW = "detail_s";
        public const string SECTION_LATERAL_OBSERVATION_VIEW = "grid_so";
        public const string SECTION_LATERAL_INSPECTION_VIEW = "detail_s_inspection";
        public const string SECTION_LATERAL_STATISTICS_VIEW = "grid_s_statistics";

        /// <summary>
        /// View identifiers for the manhole-side grids, passed to PopulateFields in the same way.
        /// </summary>
        public const string NODE_VIEW = "detail_n";
        public const string NODE_INSPECTION_VIEW = "detail_n_inspection";
        public const string NODE_OBSERVATION_VIEW = "grid_no";
        public const string NODE_STATISTICS_VIEW = "grid_n_statistics";
        public const string NODE_ENTRY_VIEW = "detail_n_entry";
        public const string NODE_PART_VIEW = "detail_n_part_*";

        /// <summary>
        /// Key prefix for every Translation.Txt and Translation.Msg lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ReportGeneratorDialog";
        /// <summary>
        /// Upper bound on printing fields; CreateFieldForPrinting does nothing once the panel holds
        /// this many.
        /// </summary>
        private const int MAX_FIELDS_COUNT = 256;
        /// <summary>
        /// flowPanelSortingFields_DragDrop rejects drops once this many sort fields exist.
        /// </summary>
        private const int MAX_SORT_FIELDS_COUNT = 3;
        /// <summary>
        /// Makes Dispose idempotent, so handlers are unhooked and children disposed only once.
        /// </summary>
        private bool m_isDisposed;
        /// <summary>
        /// Starting folder for the open and save template dialogs, resolved in the public
        /// constructor.
        /// </summary>
        private string m_defaultTemplatePath;
        private readonly ReportGenerator m_reportGenerator;
        /// <summary>
        /// The user filter picked in comboUserFilters; it is null until the combo raises
        /// ValueChanged, and ApplyNewFilter passes it to SetTabFilter.
        /// </summary>
        private VXFilterQueryDefinition m_query = null;
        /// <summary>
        /// Filter object obtained from VxFilterProvider; the export methods set a tab filter on it
        /// and clear it again when "Apply filter" is checked.
        /// </summary>
        private readonly VxFilter m_filter = (VxFilter)VxFilterProvider.VxFilter;
        private readonly WCProject _wcProject;

        /// <summary>
        /// True after a PrepareData call has succeeded; LoadData skips reloading while it stays
        /// true, and every filter change sets it back to false.
        /// </summary>
        private bool IsDataLoaded { get; set; } = false;

        /// <summary>
        /// The Report Generator Dialog Constructor
        /// </summary>
        private ReportGeneratorDialog()
        {
            // Builds the designer controls first, since the translation step writes to the tab and
            // group controls created here.
            InitializeComponent();

            InitializeTranslations();

            // DesignMode is checked so that the icon provider is not called while the form is open
            // in the designer.
            if (!DesignMode)
            {
                Icon = VxIconProvider.GetIcon();
                ShowIcon = true;
            }
        }

        /// <summary>
        /// The Report Generator Constructor
        /// </summary>
        public ReportGeneratorDialog(WCProject wCProject)
            : this()
        {
            // The tabs are selected before PopulateFields runs, so each tab control opens on its
            // first page whatever the data turns out to be.
            _wcProject = wCProject;
            // First tab is always a Section Tab
            ultraTabControl1.SelectedTab = sectionTabPage.Tab;
            // First tab is always a Manhole Tab
            ultraTabControl3.SelectedTab = nodeTabPage.Tab;

            // The generator receives this dialog and the project, and all grid filling and
            // exporting goes through it.
            m_reportGenerator = new ReportGenerator(this, wCProject);

            // Set control template on each tab
            m_reportGenerator.PopulateFields(dgvSection, SECTION_LATERAL_VIEW, FieldType.Section);
            // Each grid is filled from its view and tagged with a FieldType; FindCell and the drag
            // code later read that type back from each cell's FieldObject tag.
            m_reportGenerator.PopulateFields(dgvInspection, SECTION_LATERAL_INSPECTION_VIEW, FieldType.SectionInspection);
            m_reportGenerator.PopulateFields(dgvObservation, SECTION_LATERAL_OBSERVATION_VIEW, FieldType.SectionObservation);
            m_reportGenerator.PopulateFields(dgvStatistics, SECTION_LATERAL_STATISTICS_VIEW, FieldType.SectionStatistic);

            m_reportGenerator.PopulateFields(dgvNode, NODE_VIEW, FieldType.Node);
            m_reportGenerator.PopulateFields(dgvNodeInspection, NODE_INSPECTION_VIEW, FieldType.NodeInspection);
            m_reportGenerator.PopulateFields(dgvNodeObservation, NODE_OBSERVATION_VIEW, FieldType.NodeObservation);
            m_reportGenerator.PopulateFields(dgvNodeStatistics, NODE_STATISTICS_VIEW, FieldType.NodeStatistic);
            m_reportGenerator.PopulateFields(dgvNodeParts, NODE_PART_VIEW, FieldType.NodePart);
            m_reportGenerator.PopulateFields(dgvNodeEntries, NODE_ENTRY_VIEW, FieldType.NodeEntry);

            // The radio buttons start disabled in the designer and are enabled here only when
            // their grid has rows. When both grids have rows, the sections block below runs second
            // and wins.
            if (dgvNode.RowCount > 0)
            {
                rbManholes.Enabled = true;
                rbManholes.Checked = true;
                mainObjectsTabControl.SelectedTab = manholesTabPageControl.Tab;
                m_reportGenerator.TypeOfSelection = SewerItemType.Node;
            }

            // TypeOfSelection becomes Lateral when the project's ActiveSecLatNod is "LAT" and
            // Section otherwise; rbSections_CheckedChanged uses the same rule.
            if (dgvSection.RowCount > 0)
            {
                rbSections.Enabled = true;
                rbSections.Checked = true;
                mainObjectsTabControl.SelectedTab = sectionsTabPageControl.Tab;
                m_reportGenerator.TypeOfSelection = _wcProject.ActiveSecLatNod == "LAT" ?
                                                    SewerItemType.Lateral : SewerItemType.Section;
            }

            // An empty setting falls back to DataRoot\ValvaRiaVX\ReportGenerator, and the folder
            // is created if needed so the file dialogs always open on a folder that exists.
            m_defaultTemplatePath = UISettings.Current.GeneralSettings_ReportGeneratorDataPath;
            if (m_defaultTemplatePath == string.Empty)
                m_defaultTemplatePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "ValvaRiaVX", "ReportGenerator");
            if (!Directory.Exists(m_defaultTemplatePath))
                Directory.CreateDirectory(m_defaultTemplatePath);

            // Only the designer's FieldControls are subscribed here; fields added later are
            // subscribed in CreateFieldForPrinting.
            foreach (FieldControl f in flowLayoutPanel.Controls)
                f.NewFieldDrop += OnNewFieldDrop;

            // Filters are filled before defaults; FillDefaultFields then runs CalculateProgress,
            // which sets the initial button states.
            FillUserFilters();
            FillDefaultFields();
        }

        /// <summary>
        /// Fill default fields for print
        /// </summary>
        private void FillDefaultFields()
        {
            // Looks for the manhole grid cell whose tag holds OBJ_Key; with no such cell, or a
            // null value, no default is set.
            var cell = FindCell(dgvNode, "OBJ_Key", FieldType.Node);
            var templateValue = cell?.Value;
            if (templateValue == null) return;

            var properties = new PropertiesFieldControl
            {
                Checked = false,
                StoredObject = "OBJ_Key",
                FieldType = FieldType.Node,
                Text = templateValue.ToString(),
            };
            // The key goes into the first printing field and also into a new sort entry, so a
            // fresh dialog starts with one printed and sorted column.
            AllFields.First().ApplySettings(properties);
            // The sort entry is a separate FieldControl built from the same properties, not the
            // printing field itself.
            var sortedField = new FieldControl();
            sortedField.ApplySettings(properties);
            flowPanelSortingFields.Controls.Add(sortedField);
            CalculateProgress();
        }

        /// <summary>
        /// Linear scan over every cell of every row. It returns the first cell whose FieldObject
        /// tag matches both the stored key and the field type, or null when none matches.
        /// </summary>
        private DataGridViewCell FindCell(DataGridView dataGridView, string objKey, FieldType fieldType)
        {
            foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
            {
                foreach (DataGridViewCell dataGridViewCell in dataGridViewRow.Cells)
                {
                    if (dataGridViewCell.Tag is FieldObject fieldObject &&
                        fieldObject.StoredObject.Equals(objKey) && fieldObject.FieldType.Equals(fieldType))
                        return dataGridViewCell;
                }
            }

            return null;
        }

        /// <summary>
        /// When runOnce is true, data already loaded is reused. The export buttons pass
        /// !chbActiveFilter.Checked, so with a filter active they always reload.
        /// </summary>
        private void LoadData(bool runOnce)
        {
            if (runOnce && IsDataLoaded)
                return;

            // The loading box is shown around PrepareData. Its result decides IsDataLoaded, so a
            // failed prepare will be retried on the next call.
            LoadingBoxGateway.Show(this, (string)null, 0);
            IsDataLoaded = m_reportGenerator.PrepareData(AllFields);
            LoadingBoxGateway.Close(false);
        }

        private void InitializeTranslations()
        {
            // Each lookup supplies its own English fallback text, which replaces the designer
            // captions.
            Text = Translation.Txt(CLASS_NAME, "Title", "Report Generator");
            sectionTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "SectionTab", "Section");
            inspectionTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "InspectionTab", "Inspection");
            observationTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "ObservationTab", "Observation");
            statisticsTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "StatisticsTab", "Ratings");

            nodeTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodeTab", "Manhole");
            nodeInspectionTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodeInspectionTab", "Inspection");
            nodeObservationTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodeObservationTab", "Observation");
            nodeStatisticsTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodeStatisticsTab", "Ratings");
            nodePartTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodePartTab", "Node Parts");
            nodeEntryTabPage.Tab.Text = Translation.Txt(CLASS_NAME, "NodeEntryTab", "Node Entries");

            groupPrintingFields.Text = Translation.Txt(CLASS_NAME, "GroupPrintingFields", "Printing Fields");
            groupSortCriteria.Text = Translation.Txt(CLASS_NAME, "GroupSortCriteria", "Sort");
            groupSortingSettings.Text = Translation.Txt(CLASS_NAME, "GroupSortingSettings", "Sorting settings");
            lblSortOrder.Text = Translation.Txt(CLASS_NAME, "SortOrderLabel", "Sort order:");

            rbSections.Text = Translation.Txt(CLASS_NAME, "RadioButtonSections", "Sections");
            rbManholes.Text = Translation.Txt(CLASS_NAME, "RadioButtonManholes", "Manholes");

            btnAddField.TooltipText = Translation.Txt(CLASS_NAME, "AddFieldButton", "Add new field");
            btnRemoveField.TooltipText = Translation.Txt(CLASS_NAME, "RemoveFieldButton", "Remove last field");
            btnClearAllFields.TooltipText = Translation.Txt(CLASS_NAME, "ClearAllFieldButton", "Clear all fields");

            chbActiveFilter.Text = Translation.Txt(CLASS_NAME, "checkboxApplyFilter", "Apply filter");

            groupQuickFilter.Text = Translation.Txt(CLASS_NAME, "GroupQuickFilter", "Quick Filter");
            chbQuickFilterCompleted.Text = Translation.Txt(CLASS_NAME, "chbQuickFilterCompleted", "Inspection Completed");
            chbQuickFilterAbandoned.Text = Translation.Txt(CLASS_NAME, "chbQuickFilterAbandoned", "Inspection Abandoned");
            chbQuickFilterCombined.Text = Translation.Txt(CLASS_NAME, "chbQuickFilterCombined", "Inspection Combined");
            chbQuickFilterLastInsp.Text = Translation.Txt(CLASS_NAME, "chbQuickFilterLastInsp", "Only Last Inspection");
        }


        /// <summary>
        /// Lists only non-predefined queries whose NodeQuery flag matches whether the current
        /// project's ActiveSecLatNod is "NOD".
        /// </summary>
        private void FillUserFilters()
        {
            bool takeNodes = WCProject.CurrentProject.ActiveSecLatNod == "NOD";
            var list = m_filter.Queries.Where(x => !x.Predefined && x.NodeQuery == takeNodes).ToArray();
            // Both display and value members are "Name", so setting Value to a query name selects
            // that query.
            comboUserFilters.DataSource = list;
            comboUserFilters.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            comboUserFilters.DisplayMember = "Name";
            comboUserFilters.DataMember = "";
            comboUserFilters.ValueMember = "Name";
            // m_query keeps an earlier choice; without one, the entry that FindString returns for
            // "Default" is preselected, if any.
            if (m_query != null)
            {
                comboUserFilters.Value = m_query.Name;
            }
            else if (comboUserFilters.SelectedItem == null && comboUserFilters.Items.Count > 0)
            {
                int index = comboUserFilters.FindString("Default");
                if (index >= 0)
                {
                    comboUserFilters.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Shared CellMouseDown handler for the grids. It ignores header cells, non-left buttons,
        /// empty cells and cells whose key is already a printing field.
        /// </summary>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
                return;

            // get cell
            var dataGridViewCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // IsInPrintingFields casts the cell's Tag to FieldObject, so this handler expects
            // every cell with a value to carry that tag.
            if (dataGridViewCell.Value == null || IsInPrintingFields(dataGridViewCell)) return;

            // A double-click places the cell in the first empty printing field and adds a new
            // field when all are full. At MAX_FIELDS_COUNT no field is created and the null check
            // skips the drop.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                var field = GetFirstEmptyField();
                if (field == null)
                {
                    CreateFieldForPrinting();
                    field = GetFirstEmptyField();
                }

                field?.PerformDragDrop((DataGridViewTextBoxCell)dataGridViewCell);
            }
            else
                dataGridView.DoDragDrop(dataGridViewCell, DragDropEffects.Copy | DragDropEffects.Move);
            // Runs after either branch, so the progress bar and button states reflect a
            // double-click placement at once.
            CalculateProgress();
            
        }

        /// <summary>
        /// A field is empty when IsFilled is false; the first one in panel order is returned, or
        /// null.
        /// </summary>
        private FieldControl GetFirstEmptyField()
        {
            return AllFields.FirstOrDefault(c => !c.IsFilled);
        }

        /// <summary>
        /// Keeps the progress bar, the export buttons and the remove button in step with how many
        /// fields are filled.
        /// </summary>
        private void CalculateProgress()
        {
            var progressBar = CalculateProgressBar();
            ultraProgressBar1.Value = (int)progressBar;
            ToggleExportButtonsState(progressBar > 0);
            // Removal is allowed only above NumberOfColumnsInPdf, the same floor that
            // RemoveLastFieldForPrinting enforces.
            btnRemoveField.Enabled = FieldsCount > ReportGeneratorConfig.NumberOfColumnsInPdf;
        }


        /// <summary>
        /// Excel, preview and save need at least one filled field. PDF also needs the filled count
        /// to be no more than NumberOfColumnsInPdf; if that were 8, nine filled fields would enable
        /// Excel but not PDF.
        /// </summary>
        private void ToggleExportButtonsState(bool state)
        {
            cmdExportToExcel.Enabled = state;
            cmdPreview.Enabled = state;
            cmdSave.Enabled = state;
            cmdExportToPdf.Enabled = FilledFieldsCount <= ReportGeneratorConfig.NumberOfColumnsInPdf && FilledFieldsCount > 0;
        }

        /// <summary>
        /// Percentage of filled fields; 3 filled out of 8 gives 37.5, which CalculateProgress
        /// truncates to 37.
        /// </summary>
        private double CalculateProgressBar() => (double)FilledFieldsCount / (double)FieldsCount * 100;

        /// <summary>
        /// Create one empty field for printing.
        /// </summary>
        private void CreateFieldForPrinting()
        {
            // Silently refuses past the cap, so callers that expect a new field must allow for
            // none being added.
            if (FieldsCount == MAX_FIELDS_COUNT)
            {
                return;
            }

            var fieldControl = new FieldControl();
            // Subscribes the new field so that STA_ drops on it get the same score class handling
            // as the designer fields.
            fieldControl.NewFieldDrop += OnNewFieldDrop;
            flowLayoutPanel.Controls.Add(fieldControl);
        }

        /// <summary>
        /// Handles a field drop on a printing field: refreshes progress for Placeholder fields and
        /// completes names that start with STA_ by adding a score class.
        /// </summary>
        private void OnNewFieldDrop(object sender, NewFieldEventArgs e)
        {
            var fieldControl = sender as FieldControl;
            if (fieldControl != null && fieldControl.FieldType == FieldType.Placeholder)
                CalculateProgress();

            // Only STA_ names need a score class, so all other drops end here.
            if (!e.Name.StartsWith("STA_") || fieldControl == null) return;

            var fullName = e.Name;
            // Score classes are the distinct STA_Type values from the node or section statistics,
            // chosen by the project's ActiveSecLatNod.
            var scoreClasses = WCProject.CurrentProject.ActiveSecLatNod == "NOD"
                ? WCProject.CurrentProject.UserDatabase.NODSTATS("", "", 0, 0)
                    .Select(x => x.STA_Type)
                    .Distinct()
                    .ToList()
                : WCProject.CurrentProject.UserDatabase.SECSTATS("", "", 0, 0)
                    .Select(x => x.STA_Type)
                    .Distinct()
                    .ToList();

            bool cancel = false;
            // With a single class the suffix is added without asking; for example, STA_ABC with
            // the one class 2 becomes STA_ABC.2. With no classes the name stays as dropped.
            if (scoreClasses.Count == 1)
            {
                // just one score class for this statistics field so no more questions
                fullName += $".{scoreClasses[0]}";
            }
            else if (scoreClasses.Count > 0)
            {
                // With several classes the user picks one. Its data value extends the stored name,
                // and its display text is appended to the label in parentheses.
                ScoreClassChooserDialog dlg = new ScoreClassChooserDialog(m_reportGenerator.CurrentTemplate, scoreClasses);
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    // user cancelled the scoreClass dialog so reset field to empty
                    cancel = true;
                }
                else
                {
                    // user has selected an score class so apply it and update the text
                    fullName += $".{dlg.SelectedScoreClass.DataValue}";
                    fieldControl.Label.Text += $" ({dlg.SelectedScoreClass.DisplayText})";
                    fieldControl.RefreshToolTip();
                }
            }

            // A cancelled choice empties the field again; otherwise StoredObject holds the
            // suffixed name that the exports use.
            if (cancel) fieldControl.Clear();
            else fieldControl.StoredObject = fullName;
        }

        /// <summary>
        /// Remove one field for printing.
        /// </summary>
        private void RemoveLastFieldForPrinting()
        {
            // Works on the last field in panel order and never goes below NumberOfColumnsInPdf
            // fields.
            FieldControl lastField = AllFields.Last();
            if (FieldsCount == ReportGeneratorConfig.NumberOfColumnsInPdf)
            {
                return;
            }

            // A sort entry with the same StoredObject is removed and disposed as well, so the sort
            // panel keeps no key that is no longer printed.
            var sortedField = SortedFields.FirstOrDefault(s => s.StoredObject == lastField.StoredObject);
            if (sortedField != null)
            {
                flowPanelSortingFields.Controls.Remove(sortedField);
                sortedField.Dispose();
            }

            // The handler is unhooked before disposal so that the dialog keeps no reference to the
            // removed control.
            lastField.NewFieldDrop -= OnNewFieldDrop;
            flowLayoutPanel.Controls.Remove(lastField);
            lastField.Dispose();
        }

        #region Event Handlers

        /// <summary>
        /// Add one empty field.
        /// </summary>
        private void btnAddField_Click(object sender, EventArgs e)
        {
            // Add one empty column for the printing.
            CreateFieldForPrinting();
            // Refreshes the progress, because the percentage falls when an empty field is added.
            CalculateProgress();
        }

        /// <summary>
        /// Remove last added field.
        /// </summary>
        private void btnRemoveField_Click(object sender, EventArgs e)
        {
            // Remove one column for the printing.
            RemoveLastFieldForPrinting();
            // Refreshes the progress, because the remove button's state depends on the new field
            // count.
            CalculateProgress();
        }

        /// <summary>
        /// Indicate remove field operation when user drags the field control over the remove panel.
        /// </summary>
        private void pRemovePanel_DragEnter(object sender, DragEventArgs e)
        {
            // Also used as the DragEnter handler of flowPanelSortingFields; only FieldControl
            // drags are accepted by both panels.
            if (e.Data.GetDataPresent(typeof(FieldControl)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Remove field when user drops the field control over the remove panel.
        /// </summary>
        private void pRemovePanel_DragDrop(object sender, DragEventArgs e)
        {
            // What happens depends on where the dragged control came from: a printing field is
            // emptied in place, while a sort entry is taken out of the sort panel.
            if (e.Data.GetDataPresent(typeof(FieldControl)))
            {
                var fieldCtrl = (FieldControl)e.Data.GetData(typeof(FieldControl));
                if (fieldCtrl.Parent == flowLayoutPanel)
                {
                    // A cleared printing field also loses its matching sort entry, keeping the
                    // sort keys a subset of the printed keys.
                    var sortedField = SortedFields.FirstOrDefault(s => s.StoredObject == fieldCtrl.StoredObject);
                    if (sortedField != null)
                        flowPanelSortingFields.Controls.Remove(sortedField);
                    fieldCtrl.Clear();
                }
                else if (fieldCtrl.Parent == flowPanelSortingFields)
                    flowPanelSortingFields.Controls.Remove(fieldCtrl);
            }
            // Runs for every drop, even one that changed nothing.
            CalculateProgress();
        }

        private void flowPanelSortingFields_DragDrop(object sender, DragEventArgs e)
        {
            // Rejects non-FieldControl data and drops once MAX_SORT_FIELDS_COUNT (3) sort entries
            // exist.
            if (!e.Data.GetDataPresent(typeof(FieldControl)) || SortedFields.Count >= MAX_SORT_FIELDS_COUNT)
                return;

            var droppedField = (FieldControl)e.Data.GetData(typeof(FieldControl));
            // Empty placeholders and keys already in the sort panel are ignored, so each key is
            // sorted at most once.
            if (droppedField.FieldType == FieldType.Placeholder)
                return;

            if (SortedFields.FirstOrDefault(s => s.StoredObject == droppedField.StoredObject) != null)
                return;

            // The sort entry is a copy rather than the dragged control, so the printing field
            // stays where it is.
            var fieldCtrl = new FieldControl()
            {
                FieldType = droppedField.FieldType,
                StoredObject = droppedField.StoredObject,
                DataType = droppedField.DataType,
            };
            fieldCtrl.Label.Text = droppedField.Label.Text;
            fieldCtrl.ChangeColor();
            // The checkbox and context menu are removed because a sort entry only names a key to
            // sort by.
            fieldCtrl.CheckBox.Visible = false;
            fieldCtrl.Label.ContextMenuStrip = null;
            flowPanelSortingFields.Controls.Add(fieldCtrl);

        }

        #endregion

        private void btnClearAllFields_Click(object sender, EventArgs e)
        {
            ClearAllFields();
        }

        /// <summary>
        /// Empties every printing field but keeps their number; sort entries are disposed and the
        /// stored report title is reset.
        /// </summary>
        private void ClearAllFields()
        {
            foreach (FieldControl field in AllFields)
                field.Clear();

            foreach (FieldControl sortField in SortedFields)
                sortField.Dispose();
            flowPanelSortingFields.Controls.Clear();
            ReportGeneratorConfig.ReportTitle = string.Empty;
            CalculateProgress();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the template to the chosen file, then writes the generator's XML under the same
        /// name with an .xml extension; for example, a.rgf also produces a.xml.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            saveReportTemplateDialog.InitialDirectory = m_defaultTemplatePath;
            if (saveReportTemplateDialog.ShowDialog() == DialogResult.OK)
            {
                SaveSettings(saveReportTemplateDialog.FileName);

                // Save the template also into an xml file for fetching it into preview generator
                System.Xml.XmlDocument xmlReportGenerator = m_reportGenerator.CreateXml(AllFields);
                xmlReportGenerator.Save(Path.ChangeExtension(saveReportTemplateDialog.FileName, ".xml"));
            }
        }

        /// <summary>
        /// Replaces the current layout with the chosen template; LoadSettings reports unreadable
        /// files itself.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = m_defaultTemplatePath;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                LoadSettings(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// A cancelled title prompt stops the export before any filter is set or data loaded.
        /// </summary>
        private void cmdExportToExcel_Click(object sender, EventArgs e)
        {
            if (!GetTitle()) return;
            ApplyNewFilter(chbActiveFilter.Checked);
            LoadData(!chbActiveFilter.Checked);

            // The sort keys are passed as "key ASC" or "key DESC" strings built by
            // NamesOfSortedFields.
            bool success = m_reportGenerator.ExportToExcel(AllFields, this, NamesOfSortedFields);

            // No data to export.
            if (!success)
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "NoDataToExportMessage", "No data to export."), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The shared filter is cleared after use so that it does not stay applied elsewhere.
            if (chbActiveFilter.Checked)
                m_filter.ClearFilter();
        }

        /// <summary>
        /// Same filter, load and clear steps as the exports, but no title is asked for.
        /// </summary>
        private void cmdPreview_Click(object sender, EventArgs e)
        {
            ApplyNewFilter(chbActiveFilter.Checked);
            LoadData(!chbActiveFilter.Checked);
            m_reportGenerator.GeneratePreview(AllFields, NamesOfSortedFields);
            if (chbActiveFilter.Checked)
                m_filter.ClearFilter();
        }

        /// <summary>
        /// success starts true so that an exception from ExportToPdf does not show the no-data
        /// message in the finally block.
        /// </summary>
        private void cmdExportToPdf_Click(object sender, EventArgs e)
        {
            bool success = true;
            if (!GetTitle()) return;
            ApplyNewFilter(chbActiveFilter.Checked);
            LoadData(!chbActiveFilter.Checked);
            // The try/finally clears the shared filter even when the PDF export throws.
            try
            {
                success = m_reportGenerator.ExportToPdf(AllFields, this, pdfUltraGrid, NamesOfSortedFields);
            }
            finally
            {
                if (chbActiveFilter.Checked)
                    m_filter.ClearFilter();

                if (!success)
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "NoDataToExportMessage", "No data to export."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Compares keys rather than controls: a cell counts as already placed when its
        /// FieldObject's StoredObject equals the StoredObject of any printing field.
        /// </summary>
        private bool IsInPrintingFields(DataGridViewCell cell)
        {
            return AllFields.Any(f => f.StoredObject == ((FieldObject)cell.Tag).StoredObject);
        }

        /// <summary>
        /// Serializes the title, all printing fields and the sort entries as a
        /// ReportGeneratorSerializationFieldList; FileMode.Create overwrites an existing file.
        /// </summary>
        private void SaveSettings(string fileName)
        {
            var data = new ReportGeneratorSerializationFieldList(ReportGeneratorConfig.ReportTitle, AllFields, SortedFields);
            var serializer = new XmlSerializer(typeof(ReportGeneratorSerializationFieldList));

            using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                serializer.Serialize(stream, data);
            }
        }

        /// <summary>
        /// The title is reset first; if deserialization fails, a message is shown and the layout is
        /// left unchanged.
        /// </summary>
        private void LoadSettings(string fileName)
        {
            ReportGeneratorConfig.ReportTitle = string.Empty;

            ReportGeneratorSerializationFieldList data;

            try
            {
                var serializer = new XmlSerializer(typeof(ReportGeneratorSerializationFieldList));
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    data = (ReportGeneratorSerializationFieldList)serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "invalidXmlFileMessage", "XML file is incorrect."));
                return;
            }

            // Matches the field count to the file. Growing stops at MAX_FIELDS_COUNT and shrinking
            // stops at NumberOfColumnsInPdf, so the counts can still differ afterwards; for
            // example, a 10-field file on an 8-field panel adds 2 fields.
            if (data.Fields.Count() > FieldsCount)
            {
                var count = data.Fields.Count() - FieldsCount;
                for (int i = 0; i < count; i++)
                    CreateFieldForPrinting();
            }

            if (data.Fields.Count() < FieldsCount)
            {
                var count = FieldsCount - data.Fields.Count();
                for (int i = 0; i < count; i++)
                    RemoveLastFieldForPrinting();
            }

            var index = 0;
            // Clearing happens after resizing, so every field starts empty before settings are
            // applied by position.
            ClearAllFields();
            foreach (var field in AllFields)
            {
                // Stops when the file has fewer entries than fields, which can happen when
                // shrinking hit its floor.
                if (index >= data.Fields.Count())
                {
                    break;
                }

                PropertiesFieldControl setting = data.Fields[index];
                // A setting is applied only if its type belongs to the side currently checked, or
                // is Placeholder. Other entries leave their field empty, but the index still
                // advances, so positions stay aligned.
                if (rbSections.Checked && (setting.FieldType == FieldType.Section ||
                                           setting.FieldType == FieldType.SectionInspection ||
                                           setting.FieldType == FieldType.SectionObservation ||
                                           setting.FieldType == FieldType.SectionStatistic) ||
                    rbManholes.Checked && (setting.FieldType == FieldType.Node ||
                                           setting.FieldType == FieldType.NodeInspection ||
                                           setting.FieldType == FieldType.NodeEntry ||
                                           setting.FieldType == FieldType.NodePart ||
                                           setting.FieldType == FieldType.NodeObservation ||
                                           setting.FieldType == FieldType.NodeStatistic) ||
                    setting.FieldType == FieldType.Placeholder
                )
                {
                    field.ApplySettings(setting);
                }
                index++;
            }

            // Sort entries are added as stored, without the count limit or the duplicate check
            // used when dragging.
            if (data.FieldsToSort != null)
                foreach (PropertiesFieldControl sortField in data.FieldsToSort)
                {
                    FieldControl fieldCtrl = new FieldControl();
                    fieldCtrl.ApplySettings(sortField);
                    flowPanelSortingFields.Controls.Add(fieldCtrl);
                }

            // The title is set last because ClearAllFields above reset it to empty.
            ReportGeneratorConfig.ReportTitle = data.Title;
            CalculateProgress();
        }

        /// <summary>
        /// Only rbSections has this handler, but since the two radio buttons share a container,
        /// unchecking it also fires it, which covers the switch to manholes.
        /// </summary>
        private void rbSections_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSections.Checked)
            {
                mainObjectsTabControl.SelectedTab = sectionsTabPageControl.Tab;
                m_reportGenerator.TypeOfSelection = _wcProject.ActiveSecLatNod == "LAT" ? SewerItemType.Lateral : SewerItemType.Section;
                return;
            }
            mainObjectsTabControl.SelectedTab = manholesTabPageControl.Tab;
            m_reportGenerator.TypeOfSelection = SewerItemType.Node;
        }

        /// <summary>
        /// Asks for the report title and stores it in ReportGeneratorConfig.ReportTitle. It returns
        /// false on cancel, which aborts the export.
        /// </summary>
        private bool GetTitle()
        {
            using (var input = new BaseInputBox())
            {
                input.ButtonSpecialText = Translation.Txt(CLASS_NAME, "SettingsButtonCaption", "Settings");
                input.buttonSpecial.Visible = true;
                // DialogResult.None keeps the input box open while the Settings button shows the
                // configuration dialog.
                input.buttonSpecial.DialogResult = DialogResult.None;
                input.buttonSpecial.Click += cmdSettings_Click;
                // Set title
                if (input.ShowDialog(Translation.Txt(CLASS_NAME, "EnterTitleReport", "Enter a title for the report:"), 
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, string.Empty, ReportGeneratorConfig.ReportTitle) != DialogResult.OK)
                {
                    // The handler is detached on both return paths so the disposed input box holds
                    // no reference to this form.
                    input.buttonSpecial.Click -= cmdSettings_Click;
                    return false;
                }
                input.buttonSpecial.Click -= cmdSettings_Click;
                ReportGeneratorConfig.ReportTitle = input.Input;
                return true;
            }
        }

        /// <summary>
        /// Does nothing when inactive. Otherwise it maps "SEC", "LAT" and "NOD" to an item type;
        /// any other value sets no tab filter but still marks the tab filter active.
        /// </summary>
        private void ApplyNewFilter(bool active)
        {
            if(!active) return;
            switch (WCProject.CurrentProject.ActiveSecLatNod)
            {
                case "SEC":
                    m_filter.SetTabFilter(SewerItemType.Section, m_query);
                    break;
                case "LAT":
                    m_filter.SetTabFilter(SewerItemType.Lateral, m_query);
                    break;
                case "NOD":
                    m_filter.SetTabFilter(SewerItemType.Node, m_query);
                    break;
            }

            m_filter.IsActiveTabFilterActive = chbActiveFilter.Checked;
        }

        /// <summary>
        /// Stores the chosen query and invalidates cached data, because the next export must reload
        /// with the new filter.
        /// </summary>
        private void comboUserFilters_ValueChanged(object sender, EventArgs e)
        {
            if (comboUserFilters.SelectedItem == null) return;
            m_query = (VXFilterQueryDefinition)comboUserFilters.SelectedItem.ListObject;
            comboUserFilters.Value = m_query.Name;

            IsDataLoaded = false;
            // The generator is told a user filter is in effect only when the checkbox is checked
            // and an item is selected.
            m_reportGenerator.IsUserFilterSelected = chbActiveFilter.Checked && comboUserFilters.SelectedItem != null;
        }

        /// <summary>
        /// The combo is usable only while "Apply filter" is checked; toggling it forces a reload.
        /// </summary>
        private void chbActiveFilter_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            var active = checkbox.Checked;
            comboUserFilters.Enabled = active;

            IsDataLoaded = false;
            m_reportGenerator.IsUserFilterSelected = chbActiveFilter.Checked && comboUserFilters.SelectedItem != null;
        }

        /// <summary>
        /// Each quick filter handler passes its flag to the generator and clears IsDataLoaded, so
        /// the next export prepares data again.
        /// </summary>
        private void chbQuickFilterComplete_CheckedChanged(object sender, EventArgs e)
        {
            m_reportGenerator.QuickFilterCompletedInspections = chbQuickFilterCompleted.Checked;
            IsDataLoaded = false;
        }

        private void chbQuickFilterAbandoned_CheckedChanged(object sender, EventArgs e)
        {
            m_reportGenerator.QuickFilterAbandonedInspections = chbQuickFilterAbandoned.Checked;
            IsDataLoaded = false;
        }

        private void chbQuickFilterCombined_CheckedChanged(object sender, EventArgs e)
        {
            m_reportGenerator.QuickFilterCombinedInspections = chbQuickFilterCombined.Checked;
            IsDataLoaded = false;
        }

        private void chbQuickFilterLastInsp_CheckedChanged(object sender, EventArgs e)
        {
            m_reportGenerator.QuickFilterLastInspectionOnly = chbQuickFilterLastInsp.Checked;
            IsDataLoaded = false;
        }

        /// <summary>
        /// Returns one direction for all sort keys; the sort panel has no per-key direction.
        /// </summary>
        private string GetSortingOrder()
        {
            return rbAscendingOrder.Checked ? "ASC" : "DESC";
        }

        /// <summary>
        /// Opens the report configuration dialog; it is also attached to the Settings button of the
        /// title prompt in GetTitle.
        /// </summary>
        private void cmdSettings_Click(object sender, EventArgs e)
        {
            using (var dialog = new ReportGeneratorConfigDialog())
                dialog.ShowDialog();
        }

        #region Public Properties
        /// <summary>
        /// Counts every control in the printing panel, so that panel must hold only FieldControls.
        /// </summary>
        public int FieldsCount => flowLayoutPanel.Controls.Count;

        /// <summary>
        /// Each access builds a new list, so callers get a snapshot that stays valid while controls
        /// are removed, as in ClearAllFields and LoadSettings.
        /// </summary>
        public ICollection<FieldControl> AllFields => flowLayoutPanel.Controls.Cast<FieldControl>().ToList();

        public int FilledFieldsCount => AllFields.Count(c => c.IsFilled);

        public ICollection<FieldControl> SortedFields => flowPanelSortingFields.Controls.Cast<FieldControl>().ToList();

        /// <summary>
        /// Builds one "StoredObject ASC" or "StoredObject DESC" string per sort entry, for example
        /// "OBJ_Key ASC".
        /// </summary>
        public ICollection<string> NamesOfSortedFields => SortedFields.Select(s => $"{s.StoredObject} {GetSortingOrder()}").ToList();

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The flag is set first, so a second Dispose call returns at once.
            if (m_isDisposed) return;
            m_isDisposed = true;

            if (disposing)
            {
                // Designer-attached handlers are detached before the base dispose.
                dgvStatistics.CellMouseDown -= dataGridView_CellMouseDown;
                dgvObservation.CellMouseDown -= dataGridView_CellMouseDown;
                dgvInspection.CellMouseDown -= dataGridView_CellMouseDown;
                dgvSection.CellMouseDown -= dataGridView_CellMouseDown;
                dgvNodeStatistics.CellMouseDown -= dataGridView_CellMouseDown;
                dgvNodeObservation.CellMouseDown -= dataGridView_CellMouseDown;
                dgvNodeInspection.CellMouseDown -= dataGridView_CellMouseDown;
                dgvNode.CellMouseDown -= dataGridView_CellMouseDown;
                btnAddField.Click -= btnAddField_Click;
                btnRemoveField.Click -= btnRemoveField_Click;
                pRemovePanel.DragDrop -= pRemovePanel_DragDrop;
                pRemovePanel.DragEnter -= pRemovePanel_DragEnter;
                cmdCancel.Click -= cmdCancel_Click;
                cmdOpen.Click -= cmdOpen_Click;
                cmdExportToPdf.Click -= cmdExportToPdf_Click;
                cmdExportToExcel.Click -= cmdExportToExcel_Click;
                rbSections.CheckedChanged -= rbSections_CheckedChanged;
                btnClearAllFields.Click -= btnClearAllFields_Click;
                cmdSave.Click -= cmdSave_Click;
                flowPanelSortingFields.DragDrop -= flowPanelSortingFields_DragDrop;
                flowPanelSortingFields.DragEnter -= pRemovePanel_DragEnter;
                comboUserFilters.ValueChanged -= comboUserFilters_ValueChanged;
                chbActiveFilter.CheckedChanged -= chbActiveFilter_CheckedChanged;
                cmdSettings.Click -= cmdSettings_Click;
                cmdPreview.Click -= cmdPreview_Click;
                // Unhooks NewFieldDrop from the printing fields still in the panel.
                foreach (FieldControl f in flowLayoutPanel.Controls)
                    f.NewFieldDrop -= OnNewFieldDrop;

                // These children and the designer components container are disposed before
                // base.Dispose.
                pdfUltraGrid.Dispose();
                manholesPanel.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
