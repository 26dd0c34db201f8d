/*
 * Dialog for editing the protocol tables of the work process types of a WCProject, with
 * WorkOrderProcessEditPresenter doing the data work. The constructor creates the presenter, builds
 * the controls and calls presenter.Initialize. Show binds the types to the combo box, and each
 * change of selection asks the presenter for that type's table and puts it in the grid. The bottom
 * buttons add a row, delete rows and save, and OK closes the dialog only after a successful save.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using Resources = ValvaRia.SharedResources.Resources;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public class WorkOrderProcessEditView : DialogBase, IWorkOrderProcessEditView
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.WorkOrderProcessEditView";
        private readonly WorkOrderProcessEditPresenter m_presenter;
        /// <summary>
        /// Guards Dispose so that unhooking handlers and disposing controls happen at most once.
        /// </summary>
        private bool m_isDisposed;

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private UltraCombo comboWorkProcTypes;
        private UltraDataSource workProcTypesDataSource;
        private DataGridView gridProtocols;

        public WorkOrderProcessEditView(WCProject wcProject)
        {
            m_presenter = new WorkOrderProcessEditPresenter(this, wcProject);

            InitializeComponent();

            InitializeView();
        }

        private  void InitializeView()
        {
            Title = Translation.Txt(CLASS_NAME, "WorkOrderWizardView_Text", "Work Order Process Protocols Editor");
            
            // The base dialog's open-file button is reused as the add-row button with a "New"
            // icon; Save and Help are hidden, which leaves OK as the saving action.
            cmdOpenFile.Appearance.Image = Resources.ButtonIcon32x32("New");
            cmdOpenFile.Visible = true;
            cmdDelete.Visible = true;
            cmdSave.Visible = false;
            cmdHelp.Visible = false;

            // Lets Cancel close the dialog with DialogResult.Cancel without needing a handler.
            cmdCancel.DialogResult = DialogResult.Cancel;

            m_presenter.Initialize();
        }

        /// <summary>
        /// True only when the presenter has a non-null, non-empty column list; the setter discards
        /// any value.
        /// </summary>
        public bool ProtocolColumnsLoaded
        {
            get => m_presenter.ProtocolColumns != null && m_presenter.ProtocolColumns.Count > 0;
            private set { }
        }

        public  void Show(WorkOrderProcessEditViewModel model)
        {
            //-----------------------------------------------------------------Initialize work process types combo box
            comboWorkProcTypes.DataSource = model.WorkProcessTypes;
            // The combo shows each type's Key and returns its PK, which
            // WorkProcTypesComboOnValueChanged casts to Guid.
            comboWorkProcTypes.DisplayMember = "Key";
            comboWorkProcTypes.ValueMember = "PK";
            comboWorkProcTypes.DisplayLayout.Bands[0].Columns["PK"].Hidden = true;
            // Attached before the first row is selected, so that selection raises the event and
            // loads the grid; with no rows the grid gets no data source.
            comboWorkProcTypes.ValueChanged += WorkProcTypesComboOnValueChanged;
            
            //-----------------------------------------------------------------This will raise the ValueChanged event and set Grid datatable
            if (comboWorkProcTypes.Rows.Count > 0)
            {
                comboWorkProcTypes.SelectedRow = comboWorkProcTypes.Rows[0];
            }
        }

        public void ShowMessageToUser(string message)
        {
            VXMessageBox.Show(message, Translation.Txt(CLASS_NAME, "WorkOrderProcessEditMessageCaption", "Work Order Process Editor"), MessageBoxButtons.OK);
        }

        private void WorkProcTypesComboOnValueChanged(object sender, EventArgs eventArgs)
        {
            var combo = (UltraCombo)sender;

            // The table returned by SetCurrentProtocolDataTable becomes the grid source, and the
            // add and delete buttons work through the presenter's CurrentDataTable methods.
            gridProtocols.DataSource = m_presenter.SetCurrentProtocolDataTable((Guid)combo.Value);
            gridProtocols.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // When Save returns false the dialog stays open with the edits in place.
            if (m_presenter.Save())
            {
                Close();
            }
        }

        private void cmdOpenFile_Click(object sender, EventArgs e)
        {
            m_presenter.AddProtocolToCurrentDataTable();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Deletes the selected rows if there are any; otherwise the presenter removes the last
            // protocol.
            if (gridProtocols.SelectedRows != null && gridProtocols.SelectedRows.Count > 0)
            {
                m_presenter.DeleteProtocolsFromCurrentDataTable(gridProtocols.SelectedRows);
            }
            else
            {
                m_presenter.DeleteLastProtocol();
            }
        }

        /// <summary>
        /// Raised when a typed cell rejects the input. The exception is suppressed, and the user is
        /// told the column's type name, e.g. "Int32" for an int column.
        /// </summary>
        private void gridProtocols_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var type = gridProtocols.Rows[e.RowIndex].Cells[e.ColumnIndex].ValueType.Name;

            e.Cancel = false;
            e.ThrowException = false;

            ShowMessageToUser(Translation.Msg(CLASS_NAME, "MsgDataError", "Wrong input type!\nRequired input type: {0}", type));
        }

        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed) return;
            m_isDisposed = true;

            if (disposing)
            {
                // Handlers are detached before the controls are disposed, so no event reaches this
                // view during teardown.
                cmdDelete.Click -= cmdDelete_Click;
                cmdOk.Click -= cmdOk_Click;
                cmdOpenFile.Click -= cmdOpenFile_Click;
                gridProtocols.DataError -= gridProtocols_DataError;
                comboWorkProcTypes.ValueChanged -= WorkProcTypesComboOnValueChanged;

                workProcTypesDataSource.Dispose();
                gridProtocols.Dispose();

                components?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo sits in a fixed 25-pixel top panel of a horizontal split, and the grid fills
        /// the rest; the button Click and grid DataError handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraGridBand ultraGridBand1 = new UltraGridBand("Band 0", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("Key");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("Item");
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn("Key");
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn("Item");
            this.splitContainer1 = new SplitContainer();
            this.comboWorkProcTypes = new UltraCombo();
            this.workProcTypesDataSource = new UltraDataSource(this.components);
            this.gridProtocols = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboWorkProcTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workProcTypesDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProtocols)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(1144, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(940, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(1042, 4);
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Click += new EventHandler(this.cmdOpenFile_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Size = new System.Drawing.Size(1248, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.splitContainer1);
            this.panelContent.Size = new System.Drawing.Size(1248, 332);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.comboWorkProcTypes);
            this.splitContainer1.Panel2.Controls.Add(this.gridProtocols);
            this.splitContainer1.Size = new System.Drawing.Size(1248, 332);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 0;
            // 
            // comboWorkProcTypes
            // 
            this.comboWorkProcTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.comboWorkProcTypes.DataSource = this.workProcTypesDataSource;
            this.comboWorkProcTypes.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 248;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] { ultraGridColumn1, ultraGridColumn2 });
            this.comboWorkProcTypes.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.comboWorkProcTypes.DropDownStyle = UltraComboStyle.DropDownList;
            this.comboWorkProcTypes.DropDownWidth = 250;
            this.comboWorkProcTypes.Location = new System.Drawing.Point(0, 0);
            this.comboWorkProcTypes.Name = "comboWorkProcTypes";
            this.comboWorkProcTypes.Size = new System.Drawing.Size(250, 22);
            this.comboWorkProcTypes.TabIndex = 0;
            // 
            // workProcTypesDataSource
            // 
            this.workProcTypesDataSource.Band.Columns.AddRange(new object[] { ultraDataColumn1, ultraDataColumn2 });
            // 
            // gridProtocols
            // 
            this.gridProtocols.AllowUserToOrderColumns = true;
            this.gridProtocols.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProtocols.Dock = DockStyle.Fill;
            this.gridProtocols.Location = new System.Drawing.Point(0, 0);
            this.gridProtocols.Name = "gridProtocols";
            this.gridProtocols.Size = new System.Drawing.Size(1248, 303);
            this.gridProtocols.TabIndex = 0;
            this.gridProtocols.DataError += new DataGridViewDataErrorEventHandler(this.gridProtocols_DataError);
            // 
            // WorkOrderProcessEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 418);
            this.Name = "WorkOrderProcessEditView";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboWorkProcTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workProcTypesDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProtocols)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
