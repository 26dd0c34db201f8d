/*
 * Lets the user pick a manhole preset from a list, optionally choose to load all of its data, and
 * delete any preset except the blank one. The list comes from the caller or from the presets file
 * and is bound to the list box, so removals show at once. Removals are written back to the presets
 * file only when OK is clicked. Callers read SelectedPreset, LoadFullPreset and Presets once the
 * dialog closes.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodePresetDialog : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node.NodePresetDialog";

        /// <summary>
        /// The constructor replaces this initial list, so it must assign the final instance before
        /// InitializeListBox binds to it.
        /// </summary>
        BindingList<ManholePreset> _presets = new BindingList<ManholePreset>();
        public bool LoadFullPreset { get => chkLoadFullPreset.Checked; }
        public ManholePreset SelectedPreset { get => listBoxPresets.SelectedItem as ManholePreset; }
        /// <summary>
        /// ToList builds a new list, so changes the caller makes to it do not reach the dialog or
        /// the list box.
        /// </summary>
        public List<ManholePreset> Presets { get => _presets.ToList(); }

        public NodePresetDialog(List<ManholePreset> presets = null) : base()
        {
            // Only null triggers a file read; a caller's empty list is kept as an empty list.
            if (presets == null)
            {
                _presets = new BindingList<ManholePreset>(ManholePreset.ReadFromPresetsFile());
            }
            else
            {
                _presets = new BindingList<ManholePreset>(presets);
            }

            base.MovingEnabled = true;
            InitializeComponent();
            // Must follow InitializeComponent, which creates listBoxPresets.
            InitializeListBox();

            //Translessons
            base.Title = Translation.Txt(CLASS_NAME, "DialogTitleTxt", "Select node template to continue");
            btnDelete.Text = Translation.Txt(CLASS_NAME, "DeleteBtnTxt", "Delete");
            chkLoadFullPreset.Text = Translation.Txt(CLASS_NAME, "LoadAllDataChkTxt", "Load all data");
            lblDsc.Text = Translation.Txt(CLASS_NAME, "LoadAllDataDescLblTxt", $"This option loads all of the node data from the template including inlets/outlets and node parts.");
        }

        void InitializeListBox()
        {
            listBoxPresets.DataSource = _presets;
            // Each item is shown by its Name property.
            listBoxPresets.DisplayMember = "Name";
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Cancel skips this write, leaving the file as it was, although Presets still reflects
            // any removals made in this dialog.
            ManholePreset.WriteToPresetsFile(_presets);
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            // With nothing selected the null-conditional yields null, the comparison is false, and
            // the flow goes on to the confirmation prompt.
            if (ManholePreset.BLANK_PRESET_NAME.Equals((listBoxPresets.SelectedItem as ManholePreset)?.Name))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "CantDeleteDefaultMsg", "Cannot delete blank preset"), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ConfirmDeleteMsg", "Delete selected preset?"), TORLATIXCommon.Application.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }

            // Removing from the bound list also removes the item from the list box.
            _presets.Remove(listBoxPresets.SelectedItem as ManholePreset);
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private CheckBox chkLoadFullPreset;
        private TableLayoutPanel tableLayoutBottomPanel;
        private Button btnDelete;
        private ListBox listBoxPresets;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkLoadFullPreset = new System.Windows.Forms.CheckBox();
            this.listBoxPresets = new System.Windows.Forms.ListBox();
            this.tableLayoutBottomPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.tableLayoutBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(343, 4);
            this.cmdCancel.Visible = true;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(26, 4);
            this.cmdDelete.Size = new System.Drawing.Size(10, 44);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(14, 4);
            this.cmdSave.Size = new System.Drawing.Size(10, 44);
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(229, 4);
            this.cmdHelp.Size = new System.Drawing.Size(10, 44);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(241, 4);
            this.cmdOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Size = new System.Drawing.Size(10, 44);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 213);
            this.panelBottom.Size = new System.Drawing.Size(447, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tableLayoutBottomPanel);
            this.panelContent.Controls.Add(this.listBoxPresets);
            this.panelContent.Size = new System.Drawing.Size(447, 177);
            // 
            // chkLoadFullPreset
            // 
            this.chkLoadFullPreset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLoadFullPreset.AutoSize = true;
            this.chkLoadFullPreset.Location = new System.Drawing.Point(3, 8);
            this.chkLoadFullPreset.Name = "chkLoadFullPreset";
            this.chkLoadFullPreset.Size = new System.Drawing.Size(98, 17);
            this.chkLoadFullPreset.TabIndex = 0;
            this.chkLoadFullPreset.Text = "Load full preset";
            this.chkLoadFullPreset.UseVisualStyleBackColor = true;
            // 
            // listBoxPresets
            // 
            this.listBoxPresets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPresets.FormattingEnabled = true;
            this.listBoxPresets.Location = new System.Drawing.Point(0, 0);
            this.listBoxPresets.Name = "listBoxPresets";
            this.listBoxPresets.Size = new System.Drawing.Size(447, 177);
            this.listBoxPresets.TabIndex = 1;
            // 
            // tableLayoutBottomPanel
            // 
            this.tableLayoutBottomPanel.ColumnCount = 2;
            this.tableLayoutBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 59.28411F));
            this.tableLayoutBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.71589F));
            this.tableLayoutBottomPanel.Controls.Add(this.chkLoadFullPreset, 0, 0);
            this.tableLayoutBottomPanel.Controls.Add(this.btnDelete, 1, 0);
            this.tableLayoutBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutBottomPanel.Location = new System.Drawing.Point(0, 144);
            this.tableLayoutBottomPanel.Name = "tableLayoutBottomPanel";
            this.tableLayoutBottomPanel.RowCount = 1;
            this.tableLayoutBottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutBottomPanel.Size = new System.Drawing.Size(447, 33);
            this.tableLayoutBottomPanel.TabIndex = 2;
            // 
            // lblDsc
            // 
            this.lblDsc.Visible = true;
            this.lblDsc.Show();
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Location = new System.Drawing.Point(344, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // NodePresetDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 263);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NodePresetDialog";
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.tableLayoutBottomPanel.ResumeLayout(false);
            this.tableLayoutBottomPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
