namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    partial class GeneralSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDecimalPlaces = new System.Windows.Forms.Panel();
            this.setGeneralSettings_RoundMeasurementValues = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblGeneralSettings_RoundMeasurementValues = new System.Windows.Forms.Label();
            this.pnlGridsSize = new System.Windows.Forms.Panel();
            this.setGeneralSettings_GridPageSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblGeneralSettings_GridPageSize = new System.Windows.Forms.Label();
            this.pnlAutoPictureDelay = new System.Windows.Forms.Panel();
            this.setGeneralSettings_AutoPictureDelay = new System.Windows.Forms.TextBox();
            this.lblGeneralSettings_AutoPictureDelay = new System.Windows.Forms.Label();
            this.pnlReportNumberNaming = new System.Windows.Forms.Panel();
            this.setGeneralSettings_ReportNumberNamingSec = new System.Windows.Forms.ComboBox();
            this.setGeneralSettings_ReportNumberNamingLat = new System.Windows.Forms.ComboBox();
            this.lblGeneralSettings_ReportNumberNamingLat = new System.Windows.Forms.Label();
            this.lblGeneralSettings_ReportNumberNamingSec = new System.Windows.Forms.Label();
            this.chkVXMonitoring = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DisableAutoFixInspectionDate = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_AlwaysUpdateSectionLength = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_AddCurrDateToProjName = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_WorkOrderEditAfterDragDrop = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_PipeStartNodeCenter = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_graphShowObsGroup = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ObsEnableWOMMethodSelection = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ManholeNamesInInspDir = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_OpenPicturePreviewDialog = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ActivatePacpUSValidation = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ActivateLacpUSValidation = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ActivateMacpUSValidation = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ObsGraphicalClock = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DontAutoCreateLaterals = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_GridEnterDontMoveToNextField = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_HideDistanceEditWarning = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_GridShowRowNumbers = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_KeepObsDialogOpenOnSave = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_OpenLastProject = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_WarnOnCancel = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_ShowAllOptions = new System.Windows.Forms.CheckBox();
            this.setGeneralSettings_DoNotModifyZWhenRecalculating = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.pnlDecimalPlaces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_RoundMeasurementValues)).BeginInit();
            this.pnlGridsSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_GridPageSize)).BeginInit();
            this.pnlAutoPictureDelay.SuspendLayout();
            this.pnlReportNumberNaming.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pnlDecimalPlaces);
            this.panel1.Controls.Add(this.pnlGridsSize);
            this.panel1.Controls.Add(this.pnlAutoPictureDelay);
            this.panel1.Controls.Add(this.pnlReportNumberNaming);
            this.panel1.Controls.Add(this.chkVXMonitoring);
            this.panel1.Controls.Add(this.setGeneralSettings_DoNotModifyZWhenRecalculating);
            this.panel1.Controls.Add(this.setGeneralSettings_DisableAutoFixInspectionDate);
            this.panel1.Controls.Add(this.setGeneralSettings_SendToMap3dOnlyVisibleSections);
            this.panel1.Controls.Add(this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D);
            this.panel1.Controls.Add(this.setGeneralSettings_AlwaysUpdateSectionLength);
            this.panel1.Controls.Add(this.setGeneralSettings_AddCurrDateToProjName);
            this.panel1.Controls.Add(this.setGeneralSettings_WorkOrderEditAfterDragDrop);
            this.panel1.Controls.Add(this.setGeneralSettings_PipeStartNodeCenter);
            this.panel1.Controls.Add(this.setGeneralSettings_graphShowObsGroup);
            this.panel1.Controls.Add(this.setGeneralSettings_ObsEnableWOMMethodSelection);
            this.panel1.Controls.Add(this.setGeneralSettings_ManholeNamesInInspDir);
            this.panel1.Controls.Add(this.setGeneralSettings_OpenPicturePreviewDialog);
            this.panel1.Controls.Add(this.setGeneralSettings_ActivatePacpUSValidation);
            this.panel1.Controls.Add(this.setGeneralSettings_ActivateLacpUSValidation);
            this.panel1.Controls.Add(this.setGeneralSettings_ActivateMacpUSValidation);
            this.panel1.Controls.Add(this.setGeneralSettings_ObsGraphicalClock);
            this.panel1.Controls.Add(this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections);
            this.panel1.Controls.Add(this.setGeneralSettings_DontAutoCreateLaterals);
            this.panel1.Controls.Add(this.setGeneralSettings_GridEnterDontMoveToNextField);
            this.panel1.Controls.Add(this.setGeneralSettings_HideDistanceEditWarning);
            this.panel1.Controls.Add(this.setGeneralSettings_GridShowRowNumbers);
            this.panel1.Controls.Add(this.setGeneralSettings_KeepObsDialogOpenOnSave);
            this.panel1.Controls.Add(this.setGeneralSettings_OpenLastProject);
            this.panel1.Controls.Add(this.setGeneralSettings_WarnOnCancel);
            this.panel1.Controls.Add(this.setGeneralSettings_ShowAllOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 7, 0, 0);
            this.panel1.Size = new System.Drawing.Size(921, 803);
            this.panel1.TabIndex = 1;
            // 
            // pnlDecimalPlaces
            // 
            this.pnlDecimalPlaces.Controls.Add(this.setGeneralSettings_RoundMeasurementValues);
            this.pnlDecimalPlaces.Controls.Add(this.lblGeneralSettings_RoundMeasurementValues);
            this.pnlDecimalPlaces.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDecimalPlaces.Location = new System.Drawing.Point(12, 713);
            this.pnlDecimalPlaces.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDecimalPlaces.Name = "pnlDecimalPlaces";
            this.pnlDecimalPlaces.Size = new System.Drawing.Size(909, 32);
            this.pnlDecimalPlaces.TabIndex = 68;
            // 
            // setGeneralSettings_RoundMeasurementValues
            // 
            this.setGeneralSettings_RoundMeasurementValues.Location = new System.Drawing.Point(0, 6);
            this.setGeneralSettings_RoundMeasurementValues.MaxValue = 5;
            this.setGeneralSettings_RoundMeasurementValues.MinValue = 0;
            this.setGeneralSettings_RoundMeasurementValues.Name = "setGeneralSettings_RoundMeasurementValues";
            this.setGeneralSettings_RoundMeasurementValues.PromptChar = ' ';
            this.setGeneralSettings_RoundMeasurementValues.Size = new System.Drawing.Size(68, 21);
            this.setGeneralSettings_RoundMeasurementValues.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.setGeneralSettings_RoundMeasurementValues.TabIndex = 62;
            this.setGeneralSettings_RoundMeasurementValues.Value = 3;
            // 
            // lblGeneralSettings_RoundMeasurementValues
            // 
            this.lblGeneralSettings_RoundMeasurementValues.AutoSize = true;
            this.lblGeneralSettings_RoundMeasurementValues.Location = new System.Drawing.Point(77, 10);
            this.lblGeneralSettings_RoundMeasurementValues.Name = "lblGeneralSettings_RoundMeasurementValues";
            this.lblGeneralSettings_RoundMeasurementValues.Size = new System.Drawing.Size(103, 13);
            this.lblGeneralSettings_RoundMeasurementValues.TabIndex = 63;
            this.lblGeneralSettings_RoundMeasurementValues.Text = "Main grids page size";
            // 
            // pnlGridsSize
            // 
            this.pnlGridsSize.Controls.Add(this.setGeneralSettings_GridPageSize);
            this.pnlGridsSize.Controls.Add(this.lblGeneralSettings_GridPageSize);
            this.pnlGridsSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridsSize.Location = new System.Drawing.Point(12, 681);
            this.pnlGridsSize.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGridsSize.Name = "pnlGridsSize";
            this.pnlGridsSize.Size = new System.Drawing.Size(909, 32);
            this.pnlGridsSize.TabIndex = 67;
            // 
            // setGeneralSettings_GridPageSize
            // 
            this.setGeneralSettings_GridPageSize.Location = new System.Drawing.Point(0, 6);
            this.setGeneralSettings_GridPageSize.MaxValue = 1000;
            this.setGeneralSettings_GridPageSize.MinValue = 1;
            this.setGeneralSettings_GridPageSize.Name = "setGeneralSettings_GridPageSize";
            this.setGeneralSettings_GridPageSize.PromptChar = ' ';
            this.setGeneralSettings_GridPageSize.Size = new System.Drawing.Size(68, 21);
            this.setGeneralSettings_GridPageSize.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.setGeneralSettings_GridPageSize.TabIndex = 62;
            this.setGeneralSettings_GridPageSize.Value = 500;
            // 
            // lblGeneralSettings_GridPageSize
            // 
            this.lblGeneralSettings_GridPageSize.AutoSize = true;
            this.lblGeneralSettings_GridPageSize.Location = new System.Drawing.Point(77, 10);
            this.lblGeneralSettings_GridPageSize.Name = "lblGeneralSettings_GridPageSize";
            this.lblGeneralSettings_GridPageSize.Size = new System.Drawing.Size(103, 13);
            this.lblGeneralSettings_GridPageSize.TabIndex = 63;
            this.lblGeneralSettings_GridPageSize.Text = "Main grids page size";
            // 
            // pnlAutoPictureDelay
            // 
            this.pnlAutoPictureDelay.Controls.Add(this.setGeneralSettings_AutoPictureDelay);
            this.pnlAutoPictureDelay.Controls.Add(this.lblGeneralSettings_AutoPictureDelay);
            this.pnlAutoPictureDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAutoPictureDelay.Location = new System.Drawing.Point(12, 649);
            this.pnlAutoPictureDelay.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAutoPictureDelay.Name = "pnlAutoPictureDelay";
            this.pnlAutoPictureDelay.Size = new System.Drawing.Size(909, 32);
            this.pnlAutoPictureDelay.TabIndex = 66;
            // 
            // setGeneralSettings_AutoPictureDelay
            // 
            this.setGeneralSettings_AutoPictureDelay.Location = new System.Drawing.Point(0, 6);
            this.setGeneralSettings_AutoPictureDelay.Name = "setGeneralSettings_AutoPictureDelay";
            this.setGeneralSettings_AutoPictureDelay.Size = new System.Drawing.Size(66, 20);
            this.setGeneralSettings_AutoPictureDelay.TabIndex = 55;
            // 
            // lblGeneralSettings_AutoPictureDelay
            // 
            this.lblGeneralSettings_AutoPictureDelay.AutoSize = true;
            this.lblGeneralSettings_AutoPictureDelay.Location = new System.Drawing.Point(77, 9);
            this.lblGeneralSettings_AutoPictureDelay.Name = "lblGeneralSettings_AutoPictureDelay";
            this.lblGeneralSettings_AutoPictureDelay.Size = new System.Drawing.Size(111, 13);
            this.lblGeneralSettings_AutoPictureDelay.TabIndex = 58;
            this.lblGeneralSettings_AutoPictureDelay.Text = "ms. Auto picture delay";
            // 
            // pnlReportNumberNaming
            // 
            this.pnlReportNumberNaming.Controls.Add(this.setGeneralSettings_ReportNumberNamingSec);
            this.pnlReportNumberNaming.Controls.Add(this.setGeneralSettings_ReportNumberNamingLat);
            this.pnlReportNumberNaming.Controls.Add(this.lblGeneralSettings_ReportNumberNamingLat);
            this.pnlReportNumberNaming.Controls.Add(this.lblGeneralSettings_ReportNumberNamingSec);
            this.pnlReportNumberNaming.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReportNumberNaming.Location = new System.Drawing.Point(12, 585);
            this.pnlReportNumberNaming.Margin = new System.Windows.Forms.Padding(0);
            this.pnlReportNumberNaming.Name = "pnlReportNumberNaming";
            this.pnlReportNumberNaming.Size = new System.Drawing.Size(909, 64);
            this.pnlReportNumberNaming.TabIndex = 65;
            // 
            // setGeneralSettings_ReportNumberNamingSec
            // 
            this.setGeneralSettings_ReportNumberNamingSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setGeneralSettings_ReportNumberNamingSec.Location = new System.Drawing.Point(1, 6);
            this.setGeneralSettings_ReportNumberNamingSec.Name = "setGeneralSettings_ReportNumberNamingSec";
            this.setGeneralSettings_ReportNumberNamingSec.Size = new System.Drawing.Size(171, 21);
            this.setGeneralSettings_ReportNumberNamingSec.TabIndex = 54;
            // 
            // setGeneralSettings_ReportNumberNamingLat
            // 
            this.setGeneralSettings_ReportNumberNamingLat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setGeneralSettings_ReportNumberNamingLat.Location = new System.Drawing.Point(1, 33);
            this.setGeneralSettings_ReportNumberNamingLat.Name = "setGeneralSettings_ReportNumberNamingLat";
            this.setGeneralSettings_ReportNumberNamingLat.Size = new System.Drawing.Size(171, 21);
            this.setGeneralSettings_ReportNumberNamingLat.TabIndex = 53;
            // 
            // lblGeneralSettings_ReportNumberNamingLat
            // 
            this.lblGeneralSettings_ReportNumberNamingLat.AutoSize = true;
            this.lblGeneralSettings_ReportNumberNamingLat.Location = new System.Drawing.Point(178, 36);
            this.lblGeneralSettings_ReportNumberNamingLat.Name = "lblGeneralSettings_ReportNumberNamingLat";
            this.lblGeneralSettings_ReportNumberNamingLat.Size = new System.Drawing.Size(164, 13);
            this.lblGeneralSettings_ReportNumberNamingLat.TabIndex = 56;
            this.lblGeneralSettings_ReportNumberNamingLat.Text = "Report number naming for Lateral";
            // 
            // lblGeneralSettings_ReportNumberNamingSec
            // 
            this.lblGeneralSettings_ReportNumberNamingSec.AutoSize = true;
            this.lblGeneralSettings_ReportNumberNamingSec.Location = new System.Drawing.Point(178, 9);
            this.lblGeneralSettings_ReportNumberNamingSec.Name = "lblGeneralSettings_ReportNumberNamingSec";
            this.lblGeneralSettings_ReportNumberNamingSec.Size = new System.Drawing.Size(168, 13);
            this.lblGeneralSettings_ReportNumberNamingSec.TabIndex = 57;
            this.lblGeneralSettings_ReportNumberNamingSec.Text = "Report number naming for Section";
            // 
            // chkVXMonitoring
            // 
            this.chkVXMonitoring.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkVXMonitoring.Location = new System.Drawing.Point(12, 559);
            this.chkVXMonitoring.Name = "chkVXMonitoring";
            this.chkVXMonitoring.Size = new System.Drawing.Size(909, 23);
            this.chkVXMonitoring.TabIndex = 64;
            this.chkVXMonitoring.Text = "Enable/disable VX Monitoring";
            this.chkVXMonitoring.UseMnemonic = false;
            this.chkVXMonitoring.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_DisableAutoFixInspectionDate
            // 
            this.setGeneralSettings_DisableAutoFixInspectionDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_DisableAutoFixInspectionDate.Location = new System.Drawing.Point(12, 536);
            this.setGeneralSettings_DisableAutoFixInspectionDate.Name = "setGeneralSettings_DisableAutoFixInspectionDate";
            this.setGeneralSettings_DisableAutoFixInspectionDate.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_DisableAutoFixInspectionDate.TabIndex = 70;
            this.setGeneralSettings_DisableAutoFixInspectionDate.Text = "Disable auto fix inspection date if video added";
            this.setGeneralSettings_DisableAutoFixInspectionDate.UseMnemonic = false;
            this.setGeneralSettings_DisableAutoFixInspectionDate.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_SendToMap3dOnlyVisibleSections
            // 
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.Location = new System.Drawing.Point(12, 513);
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.Name = "setGeneralSettings_SendToMap3dOnlyVisibleSections";
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.TabIndex = 61;
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.Text = "Send to Map/3d only visible sections (Slower for small projects)";
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.UseMnemonic = false;
            this.setGeneralSettings_SendToMap3dOnlyVisibleSections.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ShowOnlyCurrentObjectsIn3D
            // 
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Location = new System.Drawing.Point(12, 490);
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Name = "setGeneralSettings_ShowOnlyCurrentObjectsIn3D";
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.TabIndex = 72;
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Text = "Show only current objects in 3D application";
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.UseMnemonic = false;
            this.setGeneralSettings_ShowOnlyCurrentObjectsIn3D.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_AlwaysUpdateSectionLength
            // 
            this.setGeneralSettings_AlwaysUpdateSectionLength.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_AlwaysUpdateSectionLength.Location = new System.Drawing.Point(12, 467);
            this.setGeneralSettings_AlwaysUpdateSectionLength.Name = "setGeneralSettings_AlwaysUpdateSectionLength";
            this.setGeneralSettings_AlwaysUpdateSectionLength.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_AlwaysUpdateSectionLength.TabIndex = 60;
            this.setGeneralSettings_AlwaysUpdateSectionLength.Text = "Always update section length";
            this.setGeneralSettings_AlwaysUpdateSectionLength.UseMnemonic = false;
            this.setGeneralSettings_AlwaysUpdateSectionLength.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_AddCurrDateToProjName
            // 
            this.setGeneralSettings_AddCurrDateToProjName.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_AddCurrDateToProjName.Location = new System.Drawing.Point(12, 444);
            this.setGeneralSettings_AddCurrDateToProjName.Name = "setGeneralSettings_AddCurrDateToProjName";
            this.setGeneralSettings_AddCurrDateToProjName.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_AddCurrDateToProjName.TabIndex = 59;
            this.setGeneralSettings_AddCurrDateToProjName.Text = "Add current date to the project name";
            this.setGeneralSettings_AddCurrDateToProjName.UseMnemonic = false;
            this.setGeneralSettings_AddCurrDateToProjName.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_WorkOrderEditAfterDragDrop
            // 
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.Location = new System.Drawing.Point(12, 421);
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.Name = "setGeneralSettings_WorkOrderEditAfterDragDrop";
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.TabIndex = 52;
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.Text = "Edit work order method after Drag & Drop";
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.UseMnemonic = false;
            this.setGeneralSettings_WorkOrderEditAfterDragDrop.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_PipeStartNodeCenter
            // 
            this.setGeneralSettings_PipeStartNodeCenter.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_PipeStartNodeCenter.Location = new System.Drawing.Point(12, 398);
            this.setGeneralSettings_PipeStartNodeCenter.Name = "setGeneralSettings_PipeStartNodeCenter";
            this.setGeneralSettings_PipeStartNodeCenter.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_PipeStartNodeCenter.TabIndex = 51;
            this.setGeneralSettings_PipeStartNodeCenter.Text = "Start pipes from manhole center";
            this.setGeneralSettings_PipeStartNodeCenter.UseVisualStyleBackColor = true;
            this.setGeneralSettings_PipeStartNodeCenter.CheckedChanged += new System.EventHandler(this.setGeneralSettings_PipeStartNodeCenter_CheckedChanged);
            // 
            // setGeneralSettings_graphShowObsGroup
            // 
            this.setGeneralSettings_graphShowObsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_graphShowObsGroup.Location = new System.Drawing.Point(12, 375);
            this.setGeneralSettings_graphShowObsGroup.Name = "setGeneralSettings_graphShowObsGroup";
            this.setGeneralSettings_graphShowObsGroup.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_graphShowObsGroup.TabIndex = 50;
            this.setGeneralSettings_graphShowObsGroup.Text = "Show observation group";
            this.setGeneralSettings_graphShowObsGroup.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ObsEnableWOMMethodSelection
            // 
            this.setGeneralSettings_ObsEnableWOMMethodSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ObsEnableWOMMethodSelection.Location = new System.Drawing.Point(12, 352);
            this.setGeneralSettings_ObsEnableWOMMethodSelection.Name = "setGeneralSettings_ObsEnableWOMMethodSelection";
            this.setGeneralSettings_ObsEnableWOMMethodSelection.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ObsEnableWOMMethodSelection.TabIndex = 49;
            this.setGeneralSettings_ObsEnableWOMMethodSelection.Text = "Enable work order method selection on observation click";
            this.setGeneralSettings_ObsEnableWOMMethodSelection.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ManholeNamesInInspDir
            // 
            this.setGeneralSettings_ManholeNamesInInspDir.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ManholeNamesInInspDir.Location = new System.Drawing.Point(12, 329);
            this.setGeneralSettings_ManholeNamesInInspDir.Name = "setGeneralSettings_ManholeNamesInInspDir";
            this.setGeneralSettings_ManholeNamesInInspDir.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ManholeNamesInInspDir.TabIndex = 47;
            this.setGeneralSettings_ManholeNamesInInspDir.Text = "Show manhole names in inspection direction";
            this.setGeneralSettings_ManholeNamesInInspDir.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_OpenPicturePreviewDialog
            // 
            this.setGeneralSettings_OpenPicturePreviewDialog.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_OpenPicturePreviewDialog.Location = new System.Drawing.Point(12, 306);
            this.setGeneralSettings_OpenPicturePreviewDialog.Name = "setGeneralSettings_OpenPicturePreviewDialog";
            this.setGeneralSettings_OpenPicturePreviewDialog.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_OpenPicturePreviewDialog.TabIndex = 46;
            this.setGeneralSettings_OpenPicturePreviewDialog.Text = "Open picture preview dialog before save";
            this.setGeneralSettings_OpenPicturePreviewDialog.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ActivatePacpUSValidation
            // 
            this.setGeneralSettings_ActivatePacpUSValidation.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ActivatePacpUSValidation.Location = new System.Drawing.Point(12, 283);
            this.setGeneralSettings_ActivatePacpUSValidation.Name = "setGeneralSettings_ActivatePacpUSValidation";
            this.setGeneralSettings_ActivatePacpUSValidation.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ActivatePacpUSValidation.TabIndex = 44;
            this.setGeneralSettings_ActivatePacpUSValidation.Text = "Activate PACP validation";
            this.setGeneralSettings_ActivatePacpUSValidation.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ActivateLacpUSValidation
            // 
            this.setGeneralSettings_ActivateLacpUSValidation.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ActivateLacpUSValidation.Location = new System.Drawing.Point(12, 260);
            this.setGeneralSettings_ActivateLacpUSValidation.Name = "setGeneralSettings_ActivateLacpUSValidation";
            this.setGeneralSettings_ActivateLacpUSValidation.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ActivateLacpUSValidation.TabIndex = 43;
            this.setGeneralSettings_ActivateLacpUSValidation.Text = "Activate LACP validation";
            this.setGeneralSettings_ActivateLacpUSValidation.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ActivateMacpUSValidation
            // 
            this.setGeneralSettings_ActivateMacpUSValidation.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ActivateMacpUSValidation.Location = new System.Drawing.Point(12, 237);
            this.setGeneralSettings_ActivateMacpUSValidation.Name = "setGeneralSettings_ActivateMacpUSValidation";
            this.setGeneralSettings_ActivateMacpUSValidation.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ActivateMacpUSValidation.TabIndex = 42;
            this.setGeneralSettings_ActivateMacpUSValidation.Text = "Activate MACP validation";
            this.setGeneralSettings_ActivateMacpUSValidation.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ObsGraphicalClock
            // 
            this.setGeneralSettings_ObsGraphicalClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ObsGraphicalClock.Location = new System.Drawing.Point(12, 214);
            this.setGeneralSettings_ObsGraphicalClock.Name = "setGeneralSettings_ObsGraphicalClock";
            this.setGeneralSettings_ObsGraphicalClock.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ObsGraphicalClock.TabIndex = 40;
            this.setGeneralSettings_ObsGraphicalClock.Text = "Graphical clock for entering clock positions";
            this.setGeneralSettings_ObsGraphicalClock.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_SectionLengthConfirmationForAbandonedInspections
            // 
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Location = new System.Drawing.Point(12, 191);
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Name = "setGeneralSettings_SectionLengthConfirmationForAbandonedInspections";
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.TabIndex = 45;
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Text = "Section length confirmation message for abandoned inspections";
            this.setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_DontAutoCreateLaterals
            // 
            this.setGeneralSettings_DontAutoCreateLaterals.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_DontAutoCreateLaterals.Location = new System.Drawing.Point(12, 168);
            this.setGeneralSettings_DontAutoCreateLaterals.Name = "setGeneralSettings_DontAutoCreateLaterals";
            this.setGeneralSettings_DontAutoCreateLaterals.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_DontAutoCreateLaterals.TabIndex = 41;
            this.setGeneralSettings_DontAutoCreateLaterals.Text = "Don't auto create laterals";
            this.setGeneralSettings_DontAutoCreateLaterals.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_GridEnterDontMoveToNextField
            // 
            this.setGeneralSettings_GridEnterDontMoveToNextField.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_GridEnterDontMoveToNextField.Location = new System.Drawing.Point(12, 145);
            this.setGeneralSettings_GridEnterDontMoveToNextField.Name = "setGeneralSettings_GridEnterDontMoveToNextField";
            this.setGeneralSettings_GridEnterDontMoveToNextField.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_GridEnterDontMoveToNextField.TabIndex = 39;
            this.setGeneralSettings_GridEnterDontMoveToNextField.Text = "Don't move to next field when pressing enter";
            this.setGeneralSettings_GridEnterDontMoveToNextField.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_HideDistanceEditWarning
            // 
            this.setGeneralSettings_HideDistanceEditWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_HideDistanceEditWarning.Location = new System.Drawing.Point(12, 122);
            this.setGeneralSettings_HideDistanceEditWarning.Name = "setGeneralSettings_HideDistanceEditWarning";
            this.setGeneralSettings_HideDistanceEditWarning.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_HideDistanceEditWarning.TabIndex = 69;
            this.setGeneralSettings_HideDistanceEditWarning.Text = "Don't show distance change warning";
            this.setGeneralSettings_HideDistanceEditWarning.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_GridShowRowNumbers
            // 
            this.setGeneralSettings_GridShowRowNumbers.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_GridShowRowNumbers.Location = new System.Drawing.Point(12, 99);
            this.setGeneralSettings_GridShowRowNumbers.Name = "setGeneralSettings_GridShowRowNumbers";
            this.setGeneralSettings_GridShowRowNumbers.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_GridShowRowNumbers.TabIndex = 38;
            this.setGeneralSettings_GridShowRowNumbers.Text = "Grid show row number";
            this.setGeneralSettings_GridShowRowNumbers.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_KeepObsDialogOpenOnSave
            // 
            this.setGeneralSettings_KeepObsDialogOpenOnSave.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_KeepObsDialogOpenOnSave.Location = new System.Drawing.Point(12, 76);
            this.setGeneralSettings_KeepObsDialogOpenOnSave.Name = "setGeneralSettings_KeepObsDialogOpenOnSave";
            this.setGeneralSettings_KeepObsDialogOpenOnSave.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_KeepObsDialogOpenOnSave.TabIndex = 37;
            this.setGeneralSettings_KeepObsDialogOpenOnSave.Text = "Keep Observation entry open when saving";
            this.setGeneralSettings_KeepObsDialogOpenOnSave.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_OpenLastProject
            // 
            this.setGeneralSettings_OpenLastProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_OpenLastProject.Location = new System.Drawing.Point(12, 53);
            this.setGeneralSettings_OpenLastProject.Name = "setGeneralSettings_OpenLastProject";
            this.setGeneralSettings_OpenLastProject.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_OpenLastProject.TabIndex = 36;
            this.setGeneralSettings_OpenLastProject.Text = "On startup, open last project";
            this.setGeneralSettings_OpenLastProject.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_WarnOnCancel
            // 
            this.setGeneralSettings_WarnOnCancel.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_WarnOnCancel.Location = new System.Drawing.Point(12, 30);
            this.setGeneralSettings_WarnOnCancel.Name = "setGeneralSettings_WarnOnCancel";
            this.setGeneralSettings_WarnOnCancel.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_WarnOnCancel.TabIndex = 35;
            this.setGeneralSettings_WarnOnCancel.Text = "Warning message on cancel data entry";
            this.setGeneralSettings_WarnOnCancel.UseVisualStyleBackColor = true;
            // 
            // setGeneralSettings_ShowAllOptions
            // 
            this.setGeneralSettings_ShowAllOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_ShowAllOptions.Location = new System.Drawing.Point(12, 7);
            this.setGeneralSettings_ShowAllOptions.Name = "setGeneralSettings_ShowAllOptions";
            this.setGeneralSettings_ShowAllOptions.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_ShowAllOptions.TabIndex = 68;
            this.setGeneralSettings_ShowAllOptions.Text = "Show all options";
            this.setGeneralSettings_ShowAllOptions.UseVisualStyleBackColor = true;
            this.setGeneralSettings_ShowAllOptions.CheckedChanged += new System.EventHandler(this.setGeneralSettings_ShowAllOptions_CheckedChanged);
            // 
            // setGeneralSettings_DoNotModifyZWhenRecalculating
            // 
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.Dock = System.Windows.Forms.DockStyle.Top;
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.Location = new System.Drawing.Point(12, 745);
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.Name = "setGeneralSettings_DoNotModifyZWhenRecalculating";
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.Size = new System.Drawing.Size(909, 23);
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.TabIndex = 71;
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.Text = "Edit geometry in XY only";
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.UseMnemonic = false;
            this.setGeneralSettings_DoNotModifyZWhenRecalculating.UseVisualStyleBackColor = true;
            // 
            // GeneralSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "GeneralSettingsControl";
            this.Size = new System.Drawing.Size(921, 803);
            this.Load += new System.EventHandler(this.GeneralSettingsControl_Load);
            this.panel1.ResumeLayout(false);
            this.pnlDecimalPlaces.ResumeLayout(false);
            this.pnlDecimalPlaces.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_RoundMeasurementValues)).EndInit();
            this.pnlGridsSize.ResumeLayout(false);
            this.pnlGridsSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralSettings_GridPageSize)).EndInit();
            this.pnlAutoPictureDelay.ResumeLayout(false);
            this.pnlAutoPictureDelay.PerformLayout();
            this.pnlReportNumberNaming.ResumeLayout(false);
            this.pnlReportNumberNaming.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlGridsSize;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor setGeneralSettings_GridPageSize;
        private System.Windows.Forms.Label lblGeneralSettings_GridPageSize;
        private System.Windows.Forms.Panel pnlAutoPictureDelay;
        private System.Windows.Forms.TextBox setGeneralSettings_AutoPictureDelay;
        private System.Windows.Forms.Label lblGeneralSettings_AutoPictureDelay;
        private System.Windows.Forms.Panel pnlReportNumberNaming;
        private System.Windows.Forms.ComboBox setGeneralSettings_ReportNumberNamingSec;
        private System.Windows.Forms.ComboBox setGeneralSettings_ReportNumberNamingLat;
        private System.Windows.Forms.Label lblGeneralSettings_ReportNumberNamingLat;
        private System.Windows.Forms.Label lblGeneralSettings_ReportNumberNamingSec;
        private System.Windows.Forms.CheckBox chkVXMonitoring;
        private System.Windows.Forms.CheckBox setGeneralSettings_SendToMap3dOnlyVisibleSections;
        private System.Windows.Forms.CheckBox setGeneralSettings_ShowOnlyCurrentObjectsIn3D;
        private System.Windows.Forms.CheckBox setGeneralSettings_AlwaysUpdateSectionLength;
        private System.Windows.Forms.CheckBox setGeneralSettings_AddCurrDateToProjName;
        private System.Windows.Forms.CheckBox setGeneralSettings_WorkOrderEditAfterDragDrop;
        private System.Windows.Forms.CheckBox setGeneralSettings_PipeStartNodeCenter;
        private System.Windows.Forms.CheckBox setGeneralSettings_graphShowObsGroup;
        private System.Windows.Forms.CheckBox setGeneralSettings_ObsEnableWOMMethodSelection;
        private System.Windows.Forms.CheckBox setGeneralSettings_ManholeNamesInInspDir;
        private System.Windows.Forms.CheckBox setGeneralSettings_OpenPicturePreviewDialog;
        private System.Windows.Forms.CheckBox setGeneralSettings_ActivatePacpUSValidation;
        private System.Windows.Forms.CheckBox setGeneralSettings_ActivateLacpUSValidation;
        private System.Windows.Forms.CheckBox setGeneralSettings_ActivateMacpUSValidation;
        private System.Windows.Forms.CheckBox setGeneralSettings_ObsGraphicalClock;
        private System.Windows.Forms.CheckBox setGeneralSettings_SectionLengthConfirmationForAbandonedInspections;
        private System.Windows.Forms.CheckBox setGeneralSettings_DontAutoCreateLaterals;
        private System.Windows.Forms.CheckBox setGeneralSettings_GridEnterDontMoveToNextField;
        private System.Windows.Forms.CheckBox setGeneralSettings_GridShowRowNumbers;
        private System.Windows.Forms.CheckBox setGeneralSettings_KeepObsDialogOpenOnSave;
        private System.Windows.Forms.CheckBox setGeneralSettings_OpenLastProject;
        private System.Windows.Forms.CheckBox setGeneralSettings_WarnOnCancel;
        private System.Windows.Forms.CheckBox setGeneralSettings_ShowAllOptions;
        private System.Windows.Forms.CheckBox setGeneralSettings_HideDistanceEditWarning;
        private System.Windows.Forms.CheckBox setGeneralSettings_DisableAutoFixInspectionDate;
        private System.Windows.Forms.CheckBox setGeneralSettings_DoNotModifyZWhenRecalculating;
        private System.Windows.Forms.Panel pnlDecimalPlaces;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor setGeneralSettings_RoundMeasurementValues;
        private System.Windows.Forms.Label lblGeneralSettings_RoundMeasurementValues;
    }
}
