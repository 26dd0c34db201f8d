/*
 * A modal choice shown when a scan is already attached to an inspection: create a new inspection
 * (preselected), replace the scan and keep observations, or replace it and remove them. OK maps
 * the checked radio button to a result and closes the dialog. Cancel, or closing any other way,
 * leaves the Result property as Cancelled.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
internal class AttachScanActionsDialog : DialogBase
{
	/// <summary>
	/// FinishWithResult writes this only while it equals Unknown, so the first recorded choice
	/// wins.
	/// </summary>
	private AttachScanDialogResult _result;

	private System.ComponentModel.IContainer components;

	private ButtonOK buttonOK1;

	private RadioButton radioReplaceExistingScanKeepObservations;

	private RadioButton radioCreateNewInspection;

	private ButtonCancel buttonCancel1;

	private Label lblInfo;

	private RadioButton radioReplaceExistingScanRemoveObservations;

	public AttachScanDialogResult Result => _result;

	public AttachScanActionsDialog()
	{
		InitializeComponent();
		cmdHelp.Visible = false;
		cmdSave.Visible = false;
		cmdOpenFile.Visible = false;
		cmdDelete.Visible = false;
		base.Title = CsTranslations.ScanAlreadyAttachedToInspection;
		radioCreateNewInspection.Text = CsTranslations.CreateNewInspection;
		radioReplaceExistingScanKeepObservations.Text = CsTranslations.ReplaceScanKeepObservations;
		radioReplaceExistingScanRemoveObservations.Text = CsTranslations.ReplaceScanRemoveObservations;
		// Radio buttons in the same container exclude each other, so one option is always checked
		// when OK is pressed.
		radioCreateNewInspection.Checked = true;
		radioReplaceExistingScanKeepObservations.Checked = false;
		SubscribeToEvents();
	}

	private void SubscribeToEvents()
	{
		cmdOk.Click += OkClicked;
		cmdCancel.Click += CancelClicked;
	}

	private void UnsubscribeFromEvents()
	{
		cmdOk.Click -= OkClicked;
		cmdCancel.Click -= CancelClicked;
	}

	private void CancelClicked(object sender, EventArgs e)
	{
		FinishWithResult(AttachScanDialogResult.Cancelled);
	}

	/// <summary>
	/// With exactly one radio checked, only one branch calls FinishWithResult. If none were
	/// checked, the dialog would stay open.
	/// </summary>
	private void OkClicked(object sender, EventArgs e)
	{
		if (radioCreateNewInspection.Checked)
			FinishWithResult(AttachScanDialogResult.CreateNewInspection);

		if (radioReplaceExistingScanKeepObservations.Checked)
			FinishWithResult(AttachScanDialogResult.ReplaceExistingKeepObservations);

		if (radioReplaceExistingScanRemoveObservations.Checked)
			FinishWithResult(AttachScanDialogResult.ReplaceExistingRemoveObservations);
	}

	/// <summary>
	/// Close raises OnClosed, which also unsubscribes the button handlers.
	/// </summary>
	private void FinishWithResult(AttachScanDialogResult result)
	{
		if (_result == AttachScanDialogResult.Unknown)
			_result = result;
		Close();
	}

	/// <summary>
	/// Closing through the title bar or Escape, without any button handler having run, still ends
	/// with Cancelled.
	/// </summary>
	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		UnsubscribeFromEvents();
		if (_result == AttachScanDialogResult.Unknown) _result = AttachScanDialogResult.Cancelled;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The designer setup makes cmdOk the AcceptButton and cmdCancel the CancelButton, so Enter and
	/// Escape fire the same click handlers.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui.AttachScanActionsDialog));
		this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
		this.radioReplaceExistingScanKeepObservations = new System.Windows.Forms.RadioButton();
		this.radioCreateNewInspection = new System.Windows.Forms.RadioButton();
		this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
		this.lblInfo = new System.Windows.Forms.Label();
		this.radioReplaceExistingScanRemoveObservations = new System.Windows.Forms.RadioButton();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
		this.panelBottom.SuspendLayout();
		this.panelContent.SuspendLayout();
		this.SuspendLayout();
		// 
		// cmdCancel
		// 
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(307, 4);
		// 
		// cmdDelete
		// 
		this.cmdDelete.Location = new System.Drawing.Point(206, 4);
		// 
		// cmdHelp
		// 
		this.cmdHelp.Location = new System.Drawing.Point(103, 4);
		// 
		// cmdOk
		// 
		this.cmdOk.Location = new System.Drawing.Point(205, 4);
		// 
		// cmdOpenFile
		// 
		this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
		// 
		// panelBottom
		// 
		this.panelBottom.Location = new System.Drawing.Point(0, 168);
		this.panelBottom.Size = new System.Drawing.Size(411, 50);
		// 
		// panelContent
		// 
		this.panelContent.Controls.Add(this.radioReplaceExistingScanRemoveObservations);
		this.panelContent.Controls.Add(this.lblInfo);
		this.panelContent.Controls.Add(this.radioReplaceExistingScanKeepObservations);
		this.panelContent.Controls.Add(this.radioCreateNewInspection);
		this.panelContent.Size = new System.Drawing.Size(411, 132);
		// 
		// buttonOK1
		// 
		this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
		this.buttonOK1.Location = new System.Drawing.Point(340, 129);
		this.buttonOK1.Name = "buttonOK1";
		this.buttonOK1.Size = new System.Drawing.Size(75, 23);
		this.buttonOK1.TabIndex = 0;
		this.buttonOK1.Text = "buttonOK1";
		this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.buttonOK1.UseVisualStyleBackColor = true;
		// 
		// radioReplaceExistingScanKeepObservations
		// 
		this.radioReplaceExistingScanKeepObservations.AutoSize = true;
		this.radioReplaceExistingScanKeepObservations.Location = new System.Drawing.Point(27, 70);
		this.radioReplaceExistingScanKeepObservations.Name = "radioReplaceExistingScanKeepObservations";
		this.radioReplaceExistingScanKeepObservations.Size = new System.Drawing.Size(237, 17);
		this.radioReplaceExistingScanKeepObservations.TabIndex = 1;
		this.radioReplaceExistingScanKeepObservations.TabStop = true;
		this.radioReplaceExistingScanKeepObservations.Text = "Replace existing scan but keep observations";
		this.radioReplaceExistingScanKeepObservations.UseVisualStyleBackColor = true;
		// 
		// radioCreateNewInspection
		// 
		this.radioCreateNewInspection.AutoSize = true;
		this.radioCreateNewInspection.Location = new System.Drawing.Point(27, 47);
		this.radioCreateNewInspection.Name = "radioCreateNewInspection";
		this.radioCreateNewInspection.Size = new System.Drawing.Size(130, 17);
		this.radioCreateNewInspection.TabIndex = 2;
		this.radioCreateNewInspection.TabStop = true;
		this.radioCreateNewInspection.Text = "Create new inspection";
		this.radioCreateNewInspection.UseVisualStyleBackColor = true;
		// 
		// buttonCancel1
		// 
		this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
		this.buttonCancel1.Location = new System.Drawing.Point(27, 129);
		this.buttonCancel1.Name = "buttonCancel1";
		this.buttonCancel1.Size = new System.Drawing.Size(75, 23);
		this.buttonCancel1.TabIndex = 3;
		this.buttonCancel1.Text = "buttonCancel1";
		this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		this.buttonCancel1.UseVisualStyleBackColor = true;
		// 
		// lblInfo
		// 
		this.lblInfo.AutoSize = true;
		this.lblInfo.Location = new System.Drawing.Point(12, 15);
		this.lblInfo.Name = "lblInfo";
		this.lblInfo.Size = new System.Drawing.Size(346, 13);
		this.lblInfo.TabIndex = 3;
		this.lblInfo.Text = "Scan is already attached to current inspection, what do you want to do?";
		// 
		// radioReplaceExistingScanRemoveObservations
		// 
		this.radioReplaceExistingScanRemoveObservations.AutoSize = true;
		this.radioReplaceExistingScanRemoveObservations.ForeColor = System.Drawing.Color.Red;
		this.radioReplaceExistingScanRemoveObservations.Location = new System.Drawing.Point(27, 93);
		this.radioReplaceExistingScanRemoveObservations.Name = "radioReplaceExistingScanRemoveObservations";
		this.radioReplaceExistingScanRemoveObservations.Size = new System.Drawing.Size(289, 17);
		this.radioReplaceExistingScanRemoveObservations.TabIndex = 4;
		this.radioReplaceExistingScanRemoveObservations.TabStop = true;
		this.radioReplaceExistingScanRemoveObservations.Text = "Replace existing scan and remove existing observations";
		this.radioReplaceExistingScanRemoveObservations.UseVisualStyleBackColor = true;
		// 
		// AttachScanActionsDialog
		// 
		this.AcceptButton = this.cmdOk;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(411, 218);
		this.Controls.Add(this.buttonCancel1);
		this.Controls.Add(this.buttonOK1);
		this.Name = "AttachScanActionsDialog";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Controls.SetChildIndex(this.buttonOK1, 0);
		this.Controls.SetChildIndex(this.buttonCancel1, 0);
		this.Controls.SetChildIndex(this.panelBottom, 0);
		this.Controls.SetChildIndex(this.panelContent, 0);
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
		this.panelBottom.ResumeLayout(false);
		this.panelContent.ResumeLayout(false);
		this.panelContent.PerformLayout();
		this.ResumeLayout(false);
	}
}
}
