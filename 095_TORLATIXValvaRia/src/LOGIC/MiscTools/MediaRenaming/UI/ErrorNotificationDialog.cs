/*
 * Shows the error messages collected during media renaming in a read-only grid. The constructor
 * turns the ConcurrentBag of strings into numbered rows and binds them to the grid. It then
 * configures the columns and display, and the confirm button closes the form. Designer code
 * creates every control, so it must run before any of them is touched.
 */
namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using TORLATIX.Core;
    using TORLATIX.Core.UI;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    public class ErrorNotificationDialog : Form
    {
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.RenamingModule.ErrorNotificationDialog";
        private const string NumberColumnName = "Number";
        private const string TextColumnName = "Text";

        private List<ErrorNotificationViewModel> _model;
        private IContainer components;
        private UltraGrid notificationsUltraGrid;
        private GroupBox wrapperGroupBox;
        private TORLATIX.Core.UI.ButtonBase btnConfirm;
        private FlowLayoutPanel flowLayoutPanelBottom;

        public ErrorNotificationDialog(ConcurrentBag<string> data)
        {
            this.InitializeComponent();
            // Translation.Txt replaces the designer texts of the group box and title after
            // InitializeComponent has created them.
            this.wrapperGroupBox.Text = Translation.Txt(CLASS_NAME, $"{nameof(ErrorNotificationDialog)}.WrapperGroupBoxText", "Please check following errors produced during media renaming: ");
            this.Text = Translation.Txt(CLASS_NAME, $"{nameof(ErrorNotificationDialog)}.Title", "Notifications");

            this.Icon = VxIconProvider.GetIcon();
            // The button shows only the image assigned in InitializeComponent.
            this.btnConfirm.Text = string.Empty;
            // The lambda increments the captured counter, and ToList runs it once, so n messages
            // get numbers 1 to n. A ConcurrentBag gives no ordering guarantee, so a number does
            // not tell when its message was added.
            var counter = 0;
            this._model = data.Select(f =>
            {
                var vm = new ErrorNotificationViewModel();
                vm.Number = ++counter;
                vm.Text = f;
                return vm;
            }).ToList();

            this.InitializeNotificationGrid();
        }

        /// <summary>
        /// The column keys must equal the ErrorNotificationViewModel property names, because
        /// binding the list generates the columns from those properties.
        /// </summary>
        private void InitializeNotificationGrid()
        {
            this.notificationsUltraGrid.SetDataBinding(this._model, null, true);

            this.notificationsUltraGrid.DisplayLayout.Bands[0].Columns[NumberColumnName].Hidden = false;
            this.notificationsUltraGrid.DisplayLayout.Bands[0].Columns[TextColumnName].Hidden = false;

            this.notificationsUltraGrid.DisplayLayout.Bands[0].Columns[NumberColumnName].Header.Caption = Translation.Txt(CLASS_NAME, $"{NumberColumnName}ColumnCaption", "#");
            this.notificationsUltraGrid.DisplayLayout.Bands[0].Columns[TextColumnName].Header.Caption = Translation.Txt(CLASS_NAME, $"{TextColumnName}ColumnCaption", "Reason of failed");

            // AllowUpdate False makes every cell read-only. Free row sizing lets a single row be
            // enlarged to show a long message.
            this.notificationsUltraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.notificationsUltraGrid.DisplayLayout.Override.RowSizing = RowSizing.Free;

            this.notificationsUltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.notificationsUltraGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// Raised by the grid when its layout is initialised, for instance on binding, and
        /// restricts selection to one row at a time.
        /// </summary>
        private void notificationsUltraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Override.SelectTypeRow = SelectType.Single;
        }

        /// <summary>
        /// The button also carries DialogResult.OK, so a caller using ShowDialog receives OK.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills wrapperGroupBox. The confirm button sits in a bottom panel that flows
        /// right to left, which keeps it at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorNotificationDialog));
            this.notificationsUltraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.wrapperGroupBox = new System.Windows.Forms.GroupBox();
            this.btnConfirm = new TORLATIX.Core.UI.ButtonBase();
            this.flowLayoutPanelBottom = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.notificationsUltraGrid)).BeginInit();
            this.wrapperGroupBox.SuspendLayout();
            this.flowLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // notificationsUltraGrid
            // 
            this.notificationsUltraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.notificationsUltraGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.notificationsUltraGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.notificationsUltraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationsUltraGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.notificationsUltraGrid.Location = new System.Drawing.Point(3, 17);
            this.notificationsUltraGrid.Name = "notificationsUltraGrid";
            this.notificationsUltraGrid.Size = new System.Drawing.Size(783, 269);
            this.notificationsUltraGrid.TabIndex = 0;
            this.notificationsUltraGrid.Text = "ultraGrid1";
            this.notificationsUltraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.notificationsUltraGrid_InitializeLayout);
            // 
            // wrapperGroupBox
            // 
            this.wrapperGroupBox.AutoSize = true;
            this.wrapperGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.wrapperGroupBox.Controls.Add(this.notificationsUltraGrid);
            this.wrapperGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrapperGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wrapperGroupBox.Location = new System.Drawing.Point(0, 0);
            this.wrapperGroupBox.Name = "wrapperGroupBox";
            this.wrapperGroupBox.Size = new System.Drawing.Size(789, 289);
            this.wrapperGroupBox.TabIndex = 1;
            this.wrapperGroupBox.TabStop = false;
            this.wrapperGroupBox.Text = "Please check following errors produced during media renaming: ";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnConfirm.Appearance = appearance2;
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirm.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Confirm;
            this.btnConfirm.ImageSize = new System.Drawing.Size(32, 32);
            this.btnConfirm.Location = new System.Drawing.Point(686, 3);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(100, 44);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.TooltipText = "OK/Yes";
            this.btnConfirm.TooltipTitle = null;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // flowLayoutPanelBottom
            // 
            this.flowLayoutPanelBottom.Controls.Add(this.btnConfirm);
            this.flowLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelBottom.Location = new System.Drawing.Point(0, 289);
            this.flowLayoutPanelBottom.Name = "flowLayoutPanelBottom";
            this.flowLayoutPanelBottom.Size = new System.Drawing.Size(789, 51);
            this.flowLayoutPanelBottom.TabIndex = 1;
            // 
            // ErrorNotificationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 340);
            this.Controls.Add(this.wrapperGroupBox);
            this.Controls.Add(this.flowLayoutPanelBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorNotificationDialog";
            this.Text = "Notifications";
            ((System.ComponentModel.ISupportInitialize)(this.notificationsUltraGrid)).EndInit();
            this.wrapperGroupBox.ResumeLayout(false);
            this.flowLayoutPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// One grid row: its position in the list and the message text.
    /// </summary>
    public class ErrorNotificationViewModel
    {
        public int Number { get; set; }

        public string Text { get; set; }
    }
}
