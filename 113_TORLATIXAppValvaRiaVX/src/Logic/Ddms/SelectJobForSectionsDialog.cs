/*
 * Shows a grid of assets that need a job and lets the user pick one for each from a dropdown.
 * SetModel must be called before showing: it builds the job list, with a leading empty entry,
 * wraps each section in a SelectAssetJobRow and binds the grid. Save keeps the dialog open while
 * any row still has no job. Double-clicking a row selects that asset elsewhere through
 * GridSelectionHelper, as a node or a section depending on the asset type given to
 * UpdateTranslations.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ddms
{
    public class SelectJobForSectionsDialog : Form
    {
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Ddms.SelectJobForSectionsDialog";

        GridModelBindingList<SelectAssetJobRow> _jobsBinddingList;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraGrid jobsGrid;
        private TORLATIX.Core.UI.ButtonOK btnSave;
        private TORLATIX.Core.UI.ButtonCancel btnCancel;

        /// <summary>
        /// Only "NOD" routes double-clicks to node selection; "SEC", "LAT" and any other value use
        /// section selection.
        /// </summary>
        private string _assetType = "SEC";

        public SelectJobForSectionsDialog()
        {
            InitializeComponent();
            InitTranslations();
        }

        private void InitTranslations()
        {
            this.Text = Translation.Txt(CLASS_NAME, "SelectJobDialogCaption_Sections", "Select jobs for sections");
            btnSave.Text = Translation.Txt(CLASS_NAME, "btnSave", "Save");
        }

        /// <summary>
        /// Changes the caption for "NOD" and "LAT"; any other type keeps the sections caption set
        /// in the constructor but is still stored.
        /// </summary>
        public void UpdateTranslations(string assetType)
        {
            _assetType = assetType;

            if (assetType == "NOD")
            {
                this.Text = Translation.Txt(CLASS_NAME, "SelectJobDialogCaption_Nodes", "Select jobs for nodes");
            }
            else if (assetType == "LAT")
            {
                this.Text = Translation.Txt(CLASS_NAME, "SelectJobDialogCaption_Laterals", "Select jobs for laterals");
            }
        }

        private void selectJobForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (jobsGrid.Selected.Rows.Count == 0)
                return;

            // The cast chain yields null for a row that does not wrap a section, which the next
            // check ignores.
            JobChecker.Section section = (jobsGrid.Selected.Rows[0].ListObject as SelectAssetJobRow)?.DataObject as JobChecker.Section;

            if (section == null)
                return;

            if (_assetType != "NOD")
                GridSelectionHelper.SelectSection(section.Id);
            else
                GridSelectionHelper.SelectNode(section.Id);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave carries DialogResult.OK from the designer, so the result is reset first and
            // set back to OK only if every row passes.
            this.DialogResult = System.Windows.Forms.DialogResult.None;

            // Gestire errore in caso di elementi con job vuoto
            foreach (UltraGridRow row in jobsGrid.Rows)
            {
                SelectAssetJobRow section = (SelectAssetJobRow)row.ListObject;
                
                // The first row without a job stops the check: it is selected, and its job cell,
                // column index 1 by the order set in SetModel, is activated and scrolled into
                // view.
                if (section.JobToSet == Guid.Empty)
                {
                    // select the row
                    row.Selected = true;

                    // activate the cell in the second column
                    row.Cells[1].Activate();

                    // scroll to cell
                    jobsGrid.ActiveRowScrollRegion.Scroll(RowScrollAction.CellIntoView);

                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MissingJobForSection", "Please select job for all sections before continue"));
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        // Setta il datasource di sections e jobs nella grid
        internal void SetModel(List<JobChecker.Section> sectionsToFix, Dictionary<Guid, string> jobs)
        {
            ValueList jobsList = new ValueList();
            // Guid.Empty is the "no job" entry, which Save later rejects.
            jobsList.ValueListItems.Add(Guid.Empty, " - ");

            // Each dictionary key is the job id stored in the cell; the value is the text shown in
            // the dropdown.
            foreach (var job in jobs)
            {
                jobsList.ValueListItems.Add(job.Key, job.Value);
            }

            // Impostazione grid
            List<GridColumnInfo> gridColumnInfo = new List<GridColumnInfo>(2);

            // The asset key column is read-only; only the job column is editable.
            gridColumnInfo.Add(new GridColumnInfo()
            {
                BoundColumn = "Key",
                Caption = Translation.Txt(CLASS_NAME, "colAsset", "Asset key"),
                ReadOnly = true,
                DBType = typeof(string),
                Visible = true,
                Width = 100
            });

            gridColumnInfo.Add(new GridColumnInfo()
            {
                BoundColumn = "JobToSet",
                Caption = Translation.Txt(CLASS_NAME, "colJob", "Job"),
                DBType = typeof(Guid),
                ControlType = BaseInputType.DropDown,
                Visible = true,
                Width = 100,
                ValueList = jobsList
            });

            // The column list drives both the binding list and the later column setup, so both use
            // the same order.
            _jobsBinddingList = new GridModelBindingList<SelectAssetJobRow>(gridColumnInfo);

            // Converto la lista di sections in una lista di Row della griglia
            _jobsBinddingList.AddRange(sectionsToFix.Select(x => new SelectAssetJobRow(x)).ToList());

            // The grid layout and columns are applied only after the data source is bound.
            jobsGrid.DataSource = _jobsBinddingList;

            this.jobsGrid.UpdateGridLayout(null);

            // Columns stretch to the grid width, with a single row and column scroll region.
            jobsGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.jobsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.jobsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            GridConfig object_dataGridConfig = new GridConfig();
            object_dataGridConfig.ApplicationConfig = null;
            object_dataGridConfig.Columns = gridColumnInfo;
            object_dataGridConfig.ShowRowNumbersInsteadOfSortOrder = false;
            object_dataGridConfig.UserPermissions = -1;
            object_dataGridConfig.ForceReadOnly = false;
            this.jobsGrid.UpdateColumns(object_dataGridConfig);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectJobForSectionsDialog));
            this.jobsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.btnSave = new TORLATIX.Core.UI.ButtonOK();
            ((System.ComponentModel.ISupportInitialize)(this.jobsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // jobsGrid
            // 
            this.jobsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.jobsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.jobsGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.jobsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.jobsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.jobsGrid.Location = new System.Drawing.Point(13, 13);
            this.jobsGrid.Name = "jobsGrid";
            this.jobsGrid.Size = new System.Drawing.Size(349, 401);
            this.jobsGrid.TabIndex = 0;
            this.jobsGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.selectJobForm_MouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(252, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 50);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(136, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 50);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SelectJobForSectionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 475);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.jobsGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 400);
            this.Name = "SelectJobForSectionsDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.jobsGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
