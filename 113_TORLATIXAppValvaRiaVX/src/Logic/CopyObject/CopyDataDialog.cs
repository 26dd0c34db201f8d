/*
 * Lets the user pick which kinds of data to copy from an entity, and whether to copy into a new
 * object or into an existing one chosen through an autocomplete box, then runs the copy. The
 * constructor builds a setting key per form and object type, sets captions and check box tags, and
 * restores the last saved selection. The check boxes keep Options.SelectedData in step as a flag
 * mask, and the radio buttons keep CopyToNew in step. ShowCopyDialog returns null on cancel;
 * otherwise it stamps the insert type and passes the options to CopyDataHandler.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions;
using TORLATIX.Core;
using TORLATIX.Core.UI.ExtendedWinForms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject
{
    public class CopyDataDialog : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject.CopyDataDialog";

        /// <summary>
        /// Decides the object-data caption and whether the node-only boxes are shown, and is the
        /// type the existing-object lookup searches.
        /// </summary>
        private Type _objectType;
        /// <summary>
        /// Makes the autocomplete source load lazily, at most once, the first time "copy to
        /// existing" is chosen.
        /// </summary>
        private bool _existingSelectionInitialized;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbCopyToExisting;
        private System.Windows.Forms.RadioButton rbCreateNew;
        private System.Windows.Forms.CheckBox chbNodeEntry;
        private System.Windows.Forms.CheckBox chbNodePart;
        private System.Windows.Forms.CheckBox chbObservations;
        private System.Windows.Forms.CheckBox chbInspection;
        private System.Windows.Forms.CheckBox chbObjectData;
        private TORLATIX.Core.UI.AutoCompleteControl acExistingSelection;

        public CopyOptions Options { get; set; } = new CopyOptions();

        /// <summary>
        /// Base name of the settings key; the constructor prefixes it, so with an active form
        /// "MainForm" and type NODE it becomes "MainForm_NODE_CopyData", or "NODE_CopyData" with no
        /// active form.
        /// </summary>
        private string _copyDataSetting = "CopyData";

        public CopyDataDialog(Type objectType)
        {
            _objectType = objectType;

            _copyDataSetting = (FormBase.ActiveForm != null ? FormBase.ActiveForm.Name + "_" : "") + _objectType.Name + "_" + _copyDataSetting;

            // Must run before the calls below, which all use the controls it creates.
            InitializeComponent();

            InitializeTranslations();
            InitializeCopyDataTags();
            LoadSettings();

            // Node parts and entries are offered only for NODE; hiding a box leaves its loaded
            // Checked state, and so its bit in the mask, unchanged.
            chbNodePart.Visible = _objectType == typeof(NODE);
            chbNodeEntry.Visible = _objectType == typeof(NODE);

            acExistingSelection.SetSourceUpdateHandler(_objectType);
        }

        /// <summary>
        /// Options are read inside the using block but stay usable after the dialog is disposed;
        /// null means the user cancelled and nothing was copied.
        /// </summary>
        public static CopyOptions ShowCopyDialog(Type objectType, System.Data.Entity.Core.Objects.DataClasses.EntityObject source, string insType)
        {
            CopyOptions result;
            using (CopyDataDialog dialog = new CopyDataDialog(objectType))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                result = dialog.Options;
            }

            // The insert type comes from the caller, not the dialog, and must be set before the
            // handler copies.
            result.INS_Type = insType;
            CopyDataHandler handler = new CopyDataHandler(result);
            handler.Copy(source);
            return result;
        }

        private void InitializeTranslations()
        {
            this.Title = Translation.Txt(CLASS_NAME, "CopyDataDialogTitle", "Copy Data");

            rbCreateNew.Text = Translation.Txt(CLASS_NAME, "RBCreateNew", "Copy to new");
            rbCopyToExisting.Text = Translation.Txt(CLASS_NAME, "RBCopyToExisting", "Copy to existing");

            chbObjectData.Text = _objectType == typeof(NODE)
                ? Translation.Txt(CLASS_NAME, "CHBObjectData", "Node data")
                : Translation.Txt(CLASS_NAME, "CHBObjectDataPipe", "Pipe data");

            chbInspection.Text = Translation.Txt(CLASS_NAME, "CHBInspection", "Inspection details");
            chbObservations.Text = Translation.Txt(CLASS_NAME, "CHBObservations", "Observations");
            chbNodePart.Text = Translation.Txt(CLASS_NAME, "CHBNodeParts", "Node parts");
            chbNodeEntry.Text = Translation.Txt(CLASS_NAME, "CHBNodeEntries", "Node inlets and outlets");
        }

        private void InitializeCopyDataTags()
        {
            chbObjectData.Tag = CopyDataType.Object;
            chbInspection.Tag = CopyDataType.Inspection;
            chbObservations.Tag = CopyDataType.Observations;
            chbNodePart.Tag = CopyDataType.NodePart;
            chbNodeEntry.Tag = CopyDataType.NodeEntry;
        }

        private void LoadSettings()
        {
            // Matches the designer, where rbCreateNew starts checked.
            Options.CopyToNew = true;
            // The stored int is the flag mask; the default 0 means nothing is checked, so OK
            // starts disabled.
            Options.SelectedData = (CopyDataType)TORLATIXCommon.Application.Configuration.GetFirstSettingInt(_copyDataSetting, 0);

            chbObjectData.Checked = Options.SelectedData.HasFlag(CopyDataType.Object);
            chbInspection.Checked = Options.SelectedData.HasFlag(CopyDataType.Inspection);
            chbObservations.Checked = Options.SelectedData.HasFlag(CopyDataType.Observations);
            chbNodePart.Checked = Options.SelectedData.HasFlag(CopyDataType.NodePart);
            chbNodeEntry.Checked = Options.SelectedData.HasFlag(CopyDataType.NodeEntry);
            // Setting Checked to a value it already has raises no event, so the OK state is
            // computed once here; the form as sender makes the handler return before it touches
            // the mask.
            Checkbox_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires for both radio buttons on each switch, so it reads both controls' state rather
        /// than the sender.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            acExistingSelection.Enabled = rbCopyToExisting.Checked;

            if (!_existingSelectionInitialized && acExistingSelection.Enabled)
            {
                _existingSelectionInitialized = true;
                acExistingSelection.InitializeSource();
            }

            Options.CopyToNew = rbCreateNew.Checked;
        }

        private void Checkbox_CheckedChanged(object sender, EventArgs e)
        {
            // OK stays enabled only while at least one box is checked, hidden node boxes included.
            cmdOk.Enabled = chbObjectData.Checked || chbInspection.Checked || chbObservations.Checked || chbNodePart.Checked || chbNodeEntry.Checked;

            // Only a check box tagged with a CopyDataType changes the mask.
            if (!(sender is CheckBox chb) || !(chb.Tag is CopyDataType type))
            {
                return;
            }

            // For example, with Object|Inspection selected, unchecking Inspection clears only that
            // bit and leaves Object.
            Options.SelectedData = chb.Checked
                ? Options.SelectedData | type
                : Options.SelectedData & ~type;
        }

        /// <summary>
        /// cmdOk carries DialogResult.OK, so the dialog closes after this handler unless it sets
        /// None.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (rbCopyToExisting.Checked)
            {
                // An empty selection or typed text that is not a Guid fails here.
                if(!Guid.TryParse(acExistingSelection.SelectedValue,out var id)){
                    VXMessageBox.Show(
                        Translation.Txt(CLASS_NAME, "CopyDialogNoExisting", "Selected node does not exist. Existing node is required."),
                        TORLATIXCommon.Application.Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    // Cancels the button's OK result so the dialog stays open for a new choice.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                Options.ExistingObjectId = id;
            }

            // The mask is saved at user scope only when the dialog is accepted.
            TORLATIXCommon.Application.Configuration.SetSetting(_copyDataSetting, TORLATIX.Core.ConfigControl.User, (int)Options.SelectedData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: rbCreateNew starts checked and the autocomplete box starts disabled
        /// until "copy to existing" is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyDataDialog));
            this.rbCreateNew = new System.Windows.Forms.RadioButton();
            this.rbCopyToExisting = new System.Windows.Forms.RadioButton();
            this.acExistingSelection = new TORLATIX.Core.UI.AutoCompleteControl();
            this.chbObjectData = new System.Windows.Forms.CheckBox();
            this.chbInspection = new System.Windows.Forms.CheckBox();
            this.chbObservations = new System.Windows.Forms.CheckBox();
            this.chbNodePart = new System.Windows.Forms.CheckBox();
            this.chbNodeEntry = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(302, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(98, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(200, 4);
            this.cmdOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Size = new System.Drawing.Size(406, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.chbNodeEntry);
            this.panelContent.Controls.Add(this.chbNodePart);
            this.panelContent.Controls.Add(this.chbObservations);
            this.panelContent.Controls.Add(this.chbInspection);
            this.panelContent.Controls.Add(this.chbObjectData);
            this.panelContent.Controls.Add(this.acExistingSelection);
            this.panelContent.Controls.Add(this.rbCopyToExisting);
            this.panelContent.Controls.Add(this.rbCreateNew);
            this.panelContent.Size = new System.Drawing.Size(406, 332);
            // 
            // rbCreateNew
            // 
            this.rbCreateNew.AutoSize = true;
            this.rbCreateNew.Checked = true;
            this.rbCreateNew.Location = new System.Drawing.Point(13, 7);
            this.rbCreateNew.Name = "rbCreateNew";
            this.rbCreateNew.Size = new System.Drawing.Size(99, 20);
            this.rbCreateNew.TabIndex = 0;
            this.rbCreateNew.TabStop = true;
            this.rbCreateNew.Text = "Copy to new";
            this.rbCreateNew.UseVisualStyleBackColor = true;
            this.rbCreateNew.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // rbCopyToExisting
            // 
            this.rbCopyToExisting.AutoSize = true;
            this.rbCopyToExisting.Location = new System.Drawing.Point(13, 34);
            this.rbCopyToExisting.Name = "rbCopyToExisting";
            this.rbCopyToExisting.Size = new System.Drawing.Size(120, 20);
            this.rbCopyToExisting.TabIndex = 1;
            this.rbCopyToExisting.TabStop = true;
            this.rbCopyToExisting.Text = "Copy to existing";
            this.rbCopyToExisting.UseVisualStyleBackColor = true;
            this.rbCopyToExisting.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // acExistingSelection
            // 
            this.acExistingSelection.ClearTextOnDelete = false;
            this.acExistingSelection.DataSource = resources.GetObject("acExistingSelection.DataSource");
            this.acExistingSelection.Delay = 300;
            this.acExistingSelection.DisplayMember = "Key";
            this.acExistingSelection.Enabled = false;
            this.acExistingSelection.Location = new System.Drawing.Point(31, 60);
            this.acExistingSelection.MaximumNumberOfItemsToDisplay = -1;
            this.acExistingSelection.MinimumCharactersForUpdatingCollection = 2;
            this.acExistingSelection.Name = "acExistingSelection";
            this.acExistingSelection.OnAutoCompleteSourceUpdate = null;
            this.acExistingSelection.Size = new System.Drawing.Size(163, 24);
            this.acExistingSelection.TabIndex = 2;
            this.acExistingSelection.ValueMember = "Value";
            // 
            // chbObjectData
            // 
            this.chbObjectData.AutoSize = true;
            this.chbObjectData.Location = new System.Drawing.Point(13, 104);
            this.chbObjectData.Name = "chbObjectData";
            this.chbObjectData.Size = new System.Drawing.Size(96, 20);
            this.chbObjectData.TabIndex = 3;
            this.chbObjectData.Text = "Object data";
            this.chbObjectData.UseVisualStyleBackColor = true;
            this.chbObjectData.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // 
            // chbInspection
            // 
            this.chbInspection.AutoSize = true;
            this.chbInspection.Location = new System.Drawing.Point(13, 130);
            this.chbInspection.Name = "chbInspection";
            this.chbInspection.Size = new System.Drawing.Size(131, 20);
            this.chbInspection.TabIndex = 4;
            this.chbInspection.Text = "Inspection details";
            this.chbInspection.UseVisualStyleBackColor = true;
            this.chbInspection.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // 
            // chbObservations
            // 
            this.chbObservations.AutoSize = true;
            this.chbObservations.Location = new System.Drawing.Point(13, 156);
            this.chbObservations.Name = "chbObservations";
            this.chbObservations.Size = new System.Drawing.Size(107, 20);
            this.chbObservations.TabIndex = 5;
            this.chbObservations.Text = "Observations";
            this.chbObservations.UseVisualStyleBackColor = true;
            this.chbObservations.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // 
            // chbNodePart
            // 
            this.chbNodePart.AutoSize = true;
            this.chbNodePart.Location = new System.Drawing.Point(13, 182);
            this.chbNodePart.Name = "chbNodePart";
            this.chbNodePart.Size = new System.Drawing.Size(94, 20);
            this.chbNodePart.TabIndex = 7;
            this.chbNodePart.Text = "Node parts";
            this.chbNodePart.UseVisualStyleBackColor = true;
            this.chbNodePart.CheckStateChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // 
            // chbNodeEntry
            // 
            this.chbNodeEntry.AutoSize = true;
            this.chbNodeEntry.Location = new System.Drawing.Point(13, 208);
            this.chbNodeEntry.Name = "chbNodeEntry";
            this.chbNodeEntry.Size = new System.Drawing.Size(163, 20);
            this.chbNodeEntry.TabIndex = 8;
            this.chbNodeEntry.Text = "Noed inlets and outlets";
            this.chbNodeEntry.UseVisualStyleBackColor = true;
            this.chbNodeEntry.CheckStateChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // 
            // CopyDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 418);
            this.Name = "CopyDataDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
