namespace TORLATIX.App.AlnoLor.VX
{
    partial class SettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCamera = new System.Windows.Forms.GroupBox();
            this.numCameraSizeFactor = new System.Windows.Forms.NumericUpDown();
            this.lblCameraSizeFactor = new System.Windows.Forms.Label();
            this.numTranspCamera = new System.Windows.Forms.NumericUpDown();
            this.lblCameraTransp = new System.Windows.Forms.Label();
            this.btnColorCamera = new System.Windows.Forms.Button();
            this.lblCameraColor = new System.Windows.Forms.Label();
            this.grp3DText = new System.Windows.Forms.GroupBox();
            this.lblColorNodeInfo = new System.Windows.Forms.Label();
            this.lblColorOriginalNodeInfo = new System.Windows.Forms.Label();
            this.btnColorNodeInfo = new System.Windows.Forms.Button();
            this.btnColorOriginalNodeInfo = new System.Windows.Forms.Button();
            this.lblColorSectionInfo = new System.Windows.Forms.Label();
            this.btnColorSectionInfo = new System.Windows.Forms.Button();
            this.numText3DHeight = new System.Windows.Forms.NumericUpDown();
            this.lblText3DHeight = new System.Windows.Forms.Label();
            this.lblFontText3DFont = new System.Windows.Forms.Label();
            this.btnFontText3D = new System.Windows.Forms.Button();
            this.grpLabel = new System.Windows.Forms.GroupBox();
            this.numTranspLabelObsText = new System.Windows.Forms.NumericUpDown();
            this.btnColorLabelObsTextBackground = new System.Windows.Forms.Button();
            this.btnColorLabelObsTextText = new System.Windows.Forms.Button();
            this.lblLabelObsText = new System.Windows.Forms.Label();
            this.btnFontLabelObsText = new System.Windows.Forms.Button();
            this.numTranspLabelNode = new System.Windows.Forms.NumericUpDown();
            this.numTranspLabelSection = new System.Windows.Forms.NumericUpDown();
            this.lblTranspLabel = new System.Windows.Forms.Label();
            this.numTranspLabelObsCode = new System.Windows.Forms.NumericUpDown();
            this.btnColorLabelNodeBackground = new System.Windows.Forms.Button();
            this.btnColorLabelNodeText = new System.Windows.Forms.Button();
            this.btnColorLabelSectionBackground = new System.Windows.Forms.Button();
            this.btnColorLabelSectionText = new System.Windows.Forms.Button();
            this.lblColorLabelBackground = new System.Windows.Forms.Label();
            this.btnColorLabelObsCodeBackground = new System.Windows.Forms.Button();
            this.lblColorLabelText = new System.Windows.Forms.Label();
            this.btnColorLabelObsCodeText = new System.Windows.Forms.Button();
            this.lblFontLabel = new System.Windows.Forms.Label();
            this.lblFontLabelNode = new System.Windows.Forms.Label();
            this.btnFontLabelNode = new System.Windows.Forms.Button();
            this.lblFontLabelSection = new System.Windows.Forms.Label();
            this.btnFontLabelSection = new System.Windows.Forms.Button();
            this.lblLabelObsCode = new System.Windows.Forms.Label();
            this.btnFontLabelObsCode = new System.Windows.Forms.Button();
            this.grpColors = new System.Windows.Forms.GroupBox();
            this.btnColorSecInsp = new System.Windows.Forms.Button();
            this.btnColorSecMeas = new System.Windows.Forms.Button();
            this.lblSecInsp = new System.Windows.Forms.Label();
            this.btnColorLateralObservation = new System.Windows.Forms.Button();
            this.lblColorLateralObservation = new System.Windows.Forms.Label();
            this.btnColorLateral = new System.Windows.Forms.Button();
            this.lblColorLateral = new System.Windows.Forms.Label();
            this.lblDXFBrightness = new System.Windows.Forms.Label();
            this.numDXFBrightness = new System.Windows.Forms.NumericUpDown();
            this.lblDXFBright = new System.Windows.Forms.Label();
            this.btnColorDXFBright = new System.Windows.Forms.Button();
            this.lblWeightGroundLines = new System.Windows.Forms.Label();
            this.numWeightGroundLine = new System.Windows.Forms.NumericUpDown();
            this.lblColorGroundLine = new System.Windows.Forms.Label();
            this.btnColorGroundLine = new System.Windows.Forms.Button();
            this.lblWeightSectionLine = new System.Windows.Forms.Label();
            this.numWeightSectionLine = new System.Windows.Forms.NumericUpDown();
            this.lblColorSectionLine = new System.Windows.Forms.Label();
            this.btnColorSectionLine = new System.Windows.Forms.Button();
            this.lblTranspNode = new System.Windows.Forms.Label();
            this.numTranspNode = new System.Windows.Forms.NumericUpDown();
            this.lblColorNode = new System.Windows.Forms.Label();
            this.lblColorOriginalNode = new System.Windows.Forms.Label();
            this.btnColorNode = new System.Windows.Forms.Button();
            this.btnColorOriginalNode = new System.Windows.Forms.Button();
            this.lblColorBackgroundBottom = new System.Windows.Forms.Label();
            this.lblColorBackgroundTop = new System.Windows.Forms.Label();
            this.btnColorBackgroundBottom = new System.Windows.Forms.Button();
            this.btnColorBackgroundTop = new System.Windows.Forms.Button();
            this.btnColorSelected = new System.Windows.Forms.Button();
            this.btnColorSection = new System.Windows.Forms.Button();
            this.lblColorSection = new System.Windows.Forms.Label();
            this.lblColorSelected = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.btnDefault1 = new System.Windows.Forms.Button();
            this.btnDefault2 = new System.Windows.Forms.Button();
            this.cbAutoPlaceNodes = new System.Windows.Forms.CheckBox();
            this.lblColorSecMeas = new System.Windows.Forms.Label();
            this.grpCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCameraSizeFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspCamera)).BeginInit();
            this.grp3DText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numText3DHeight)).BeginInit();
            this.grpLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelObsText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelObsCode)).BeginInit();
            this.grpColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDXFBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeightGroundLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeightSectionLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspNode)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCamera
            // 
            this.grpCamera.Controls.Add(this.numCameraSizeFactor);
            this.grpCamera.Controls.Add(this.lblCameraSizeFactor);
            this.grpCamera.Controls.Add(this.numTranspCamera);
            this.grpCamera.Controls.Add(this.lblCameraTransp);
            this.grpCamera.Controls.Add(this.btnColorCamera);
            this.grpCamera.Controls.Add(this.lblCameraColor);
            this.grpCamera.Location = new System.Drawing.Point(347, 207);
            this.grpCamera.Name = "grpCamera";
            this.grpCamera.Size = new System.Drawing.Size(241, 69);
            this.grpCamera.TabIndex = 42;
            this.grpCamera.TabStop = false;
            this.grpCamera.Text = "Camera";
            // 
            // numCameraSizeFactor
            // 
            this.numCameraSizeFactor.Location = new System.Drawing.Point(16, 39);
            this.numCameraSizeFactor.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCameraSizeFactor.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCameraSizeFactor.Name = "numCameraSizeFactor";
            this.numCameraSizeFactor.Size = new System.Drawing.Size(41, 20);
            this.numCameraSizeFactor.TabIndex = 0;
            this.numCameraSizeFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCameraSizeFactor.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numCameraSizeFactor.ValueChanged += new System.EventHandler(this.numCameraSizeFactor_ValueChanged);
            // 
            // lblCameraSizeFactor
            // 
            this.lblCameraSizeFactor.Location = new System.Drawing.Point(6, 17);
            this.lblCameraSizeFactor.Name = "lblCameraSizeFactor";
            this.lblCameraSizeFactor.Size = new System.Drawing.Size(63, 17);
            this.lblCameraSizeFactor.TabIndex = 7;
            this.lblCameraSizeFactor.Text = "Size factor:";
            this.lblCameraSizeFactor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numTranspCamera
            // 
            this.numTranspCamera.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspCamera.Location = new System.Drawing.Point(141, 39);
            this.numTranspCamera.Name = "numTranspCamera";
            this.numTranspCamera.Size = new System.Drawing.Size(43, 20);
            this.numTranspCamera.TabIndex = 2;
            this.numTranspCamera.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspCamera.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numTranspCamera.ValueChanged += new System.EventHandler(this.numTranspCamera_ValueChanged);
            // 
            // lblCameraTransp
            // 
            this.lblCameraTransp.Location = new System.Drawing.Point(136, 17);
            this.lblCameraTransp.Name = "lblCameraTransp";
            this.lblCameraTransp.Size = new System.Drawing.Size(52, 18);
            this.lblCameraTransp.TabIndex = 26;
            this.lblCameraTransp.Text = "% transp";
            this.lblCameraTransp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnColorCamera
            // 
            this.btnColorCamera.Location = new System.Drawing.Point(84, 39);
            this.btnColorCamera.Name = "btnColorCamera";
            this.btnColorCamera.Size = new System.Drawing.Size(33, 20);
            this.btnColorCamera.TabIndex = 1;
            this.btnColorCamera.Click += new System.EventHandler(this.btnColorCamera_Click);
            // 
            // lblCameraColor
            // 
            this.lblCameraColor.Location = new System.Drawing.Point(81, 17);
            this.lblCameraColor.Name = "lblCameraColor";
            this.lblCameraColor.Size = new System.Drawing.Size(40, 16);
            this.lblCameraColor.TabIndex = 17;
            this.lblCameraColor.Text = "Color:";
            this.lblCameraColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grp3DText
            // 
            this.grp3DText.Controls.Add(this.lblColorNodeInfo);
            this.grp3DText.Controls.Add(this.btnColorNodeInfo);
            this.grp3DText.Controls.Add(this.lblColorSectionInfo);
            this.grp3DText.Controls.Add(this.btnColorSectionInfo);
            this.grp3DText.Controls.Add(this.numText3DHeight);
            this.grp3DText.Controls.Add(this.lblText3DHeight);
            this.grp3DText.Controls.Add(this.lblFontText3DFont);
            this.grp3DText.Controls.Add(this.btnFontText3D);
            this.grp3DText.Location = new System.Drawing.Point(348, 282);
            this.grp3DText.Name = "grp3DText";
            this.grp3DText.Size = new System.Drawing.Size(240, 135);
            this.grp3DText.TabIndex = 43;
            this.grp3DText.TabStop = false;
            this.grp3DText.Text = "3D Text";
            // 
            // lblColorNodeInfo
            // 
            this.lblColorNodeInfo.Location = new System.Drawing.Point(28, 110);
            this.lblColorNodeInfo.Name = "lblColorNodeInfo";
            this.lblColorNodeInfo.Size = new System.Drawing.Size(123, 16);
            this.lblColorNodeInfo.TabIndex = 44;
            this.lblColorNodeInfo.Text = "Manhole:";
            this.lblColorNodeInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblColorOriginalNodeInfo
            // 
            this.lblColorOriginalNodeInfo.Location = new System.Drawing.Point(28, 110);
            this.lblColorOriginalNodeInfo.Name = "lblColorOriginalNodeInfo";
            this.lblColorOriginalNodeInfo.Size = new System.Drawing.Size(123, 16);
            this.lblColorOriginalNodeInfo.TabIndex = 44;
            this.lblColorOriginalNodeInfo.Text = "Manhole:";
            this.lblColorOriginalNodeInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorNodeInfo
            // 
            this.btnColorNodeInfo.Location = new System.Drawing.Point(154, 106);
            this.btnColorNodeInfo.Name = "btnColorNodeInfo";
            this.btnColorNodeInfo.Size = new System.Drawing.Size(33, 20);
            this.btnColorNodeInfo.TabIndex = 3;
            this.btnColorNodeInfo.Click += new System.EventHandler(this.btnColorNodeInfo_Click);
            // 
            // btnColorOriginalNodeInfo
            // 
            this.btnColorOriginalNodeInfo.Location = new System.Drawing.Point(154, 106);
            this.btnColorOriginalNodeInfo.Name = "btnColorOriginalNodeInfo";
            this.btnColorOriginalNodeInfo.Size = new System.Drawing.Size(33, 20);
            this.btnColorOriginalNodeInfo.TabIndex = 3;
            this.btnColorOriginalNodeInfo.Click += new System.EventHandler(this.btnColorOriginalNodeInfo_Click);
            // 
            // lblColorSectionInfo
            // 
            this.lblColorSectionInfo.Location = new System.Drawing.Point(28, 83);
            this.lblColorSectionInfo.Name = "lblColorSectionInfo";
            this.lblColorSectionInfo.Size = new System.Drawing.Size(123, 16);
            this.lblColorSectionInfo.TabIndex = 42;
            this.lblColorSectionInfo.Text = "Section:";
            this.lblColorSectionInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorSectionInfo
            // 
            this.btnColorSectionInfo.Location = new System.Drawing.Point(154, 79);
            this.btnColorSectionInfo.Name = "btnColorSectionInfo";
            this.btnColorSectionInfo.Size = new System.Drawing.Size(33, 20);
            this.btnColorSectionInfo.TabIndex = 2;
            this.btnColorSectionInfo.Click += new System.EventHandler(this.btnColorSectionInfo_Click);
            // 
            // numText3DHeight
            // 
            this.numText3DHeight.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numText3DHeight.Location = new System.Drawing.Point(131, 15);
            this.numText3DHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numText3DHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numText3DHeight.Name = "numText3DHeight";
            this.numText3DHeight.Size = new System.Drawing.Size(56, 20);
            this.numText3DHeight.TabIndex = 0;
            this.numText3DHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numText3DHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numText3DHeight.ValueChanged += new System.EventHandler(this.numText3DHeight_ValueChanged);
            // 
            // lblText3DHeight
            // 
            this.lblText3DHeight.Location = new System.Drawing.Point(78, 19);
            this.lblText3DHeight.Name = "lblText3DHeight";
            this.lblText3DHeight.Size = new System.Drawing.Size(49, 16);
            this.lblText3DHeight.TabIndex = 39;
            this.lblText3DHeight.Text = "Height:";
            this.lblText3DHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFontText3DFont
            // 
            this.lblFontText3DFont.Location = new System.Drawing.Point(78, 50);
            this.lblFontText3DFont.Name = "lblFontText3DFont";
            this.lblFontText3DFont.Size = new System.Drawing.Size(49, 16);
            this.lblFontText3DFont.TabIndex = 38;
            this.lblFontText3DFont.Text = "Font:";
            this.lblFontText3DFont.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFontText3D
            // 
            this.btnFontText3D.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontText3D.Location = new System.Drawing.Point(131, 41);
            this.btnFontText3D.Name = "btnFontText3D";
            this.btnFontText3D.Size = new System.Drawing.Size(56, 31);
            this.btnFontText3D.TabIndex = 1;
            this.btnFontText3D.Text = "Abc";
            this.btnFontText3D.Click += new System.EventHandler(this.btnFontText3D_Click);
            // 
            // grpLabel
            // 
            this.grpLabel.Controls.Add(this.numTranspLabelObsText);
            this.grpLabel.Controls.Add(this.btnColorLabelObsTextBackground);
            this.grpLabel.Controls.Add(this.btnColorLabelObsTextText);
            this.grpLabel.Controls.Add(this.lblLabelObsText);
            this.grpLabel.Controls.Add(this.btnFontLabelObsText);
            this.grpLabel.Controls.Add(this.numTranspLabelNode);
            this.grpLabel.Controls.Add(this.numTranspLabelSection);
            this.grpLabel.Controls.Add(this.lblTranspLabel);
            this.grpLabel.Controls.Add(this.numTranspLabelObsCode);
            this.grpLabel.Controls.Add(this.btnColorLabelNodeBackground);
            this.grpLabel.Controls.Add(this.btnColorLabelNodeText);
            this.grpLabel.Controls.Add(this.btnColorLabelSectionBackground);
            this.grpLabel.Controls.Add(this.btnColorLabelSectionText);
            this.grpLabel.Controls.Add(this.lblColorLabelBackground);
            this.grpLabel.Controls.Add(this.btnColorLabelObsCodeBackground);
            this.grpLabel.Controls.Add(this.lblColorLabelText);
            this.grpLabel.Controls.Add(this.btnColorLabelObsCodeText);
            this.grpLabel.Controls.Add(this.lblFontLabel);
            this.grpLabel.Controls.Add(this.lblFontLabelNode);
            this.grpLabel.Controls.Add(this.btnFontLabelNode);
            this.grpLabel.Controls.Add(this.lblFontLabelSection);
            this.grpLabel.Controls.Add(this.btnFontLabelSection);
            this.grpLabel.Controls.Add(this.lblLabelObsCode);
            this.grpLabel.Controls.Add(this.btnFontLabelObsCode);
            this.grpLabel.Location = new System.Drawing.Point(12, 207);
            this.grpLabel.Name = "grpLabel";
            this.grpLabel.Size = new System.Drawing.Size(330, 210);
            this.grpLabel.TabIndex = 41;
            this.grpLabel.TabStop = false;
            this.grpLabel.Text = "Label";
            // 
            // numTranspLabelObsText
            // 
            this.numTranspLabelObsText.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspLabelObsText.Location = new System.Drawing.Point(274, 77);
            this.numTranspLabelObsText.Name = "numTranspLabelObsText";
            this.numTranspLabelObsText.Size = new System.Drawing.Size(43, 20);
            this.numTranspLabelObsText.TabIndex = 7;
            this.numTranspLabelObsText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspLabelObsText.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTranspLabelObsText.ValueChanged += new System.EventHandler(this.numTranspLabelObsText_ValueChanged);
            // 
            // btnColorLabelObsTextBackground
            // 
            this.btnColorLabelObsTextBackground.Location = new System.Drawing.Point(218, 77);
            this.btnColorLabelObsTextBackground.Name = "btnColorLabelObsTextBackground";
            this.btnColorLabelObsTextBackground.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelObsTextBackground.TabIndex = 6;
            this.btnColorLabelObsTextBackground.Click += new System.EventHandler(this.btnColorLabelObsTextBackground_Click);
            // 
            // btnColorLabelObsTextText
            // 
            this.btnColorLabelObsTextText.Location = new System.Drawing.Point(165, 77);
            this.btnColorLabelObsTextText.Name = "btnColorLabelObsTextText";
            this.btnColorLabelObsTextText.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelObsTextText.TabIndex = 5;
            this.btnColorLabelObsTextText.Click += new System.EventHandler(this.btnColorLabelObsTextText_Click);
            // 
            // lblLabelObsText
            // 
            this.lblLabelObsText.Location = new System.Drawing.Point(8, 81);
            this.lblLabelObsText.Name = "lblLabelObsText";
            this.lblLabelObsText.Size = new System.Drawing.Size(84, 16);
            this.lblLabelObsText.TabIndex = 53;
            this.lblLabelObsText.Text = "Obs Text:";
            this.lblLabelObsText.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFontLabelObsText
            // 
            this.btnFontLabelObsText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontLabelObsText.Location = new System.Drawing.Point(96, 71);
            this.btnFontLabelObsText.Name = "btnFontLabelObsText";
            this.btnFontLabelObsText.Size = new System.Drawing.Size(56, 31);
            this.btnFontLabelObsText.TabIndex = 4;
            this.btnFontLabelObsText.Text = "Abc";
            this.btnFontLabelObsText.Click += new System.EventHandler(this.btnFontLabelObsText_Click);
            // 
            // numTranspLabelNode
            // 
            this.numTranspLabelNode.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspLabelNode.Location = new System.Drawing.Point(274, 149);
            this.numTranspLabelNode.Name = "numTranspLabelNode";
            this.numTranspLabelNode.Size = new System.Drawing.Size(43, 20);
            this.numTranspLabelNode.TabIndex = 15;
            this.numTranspLabelNode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspLabelNode.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTranspLabelNode.ValueChanged += new System.EventHandler(this.numTranspLabelNode_ValueChanged);
            // 
            // numTranspLabelSection
            // 
            this.numTranspLabelSection.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspLabelSection.Location = new System.Drawing.Point(274, 112);
            this.numTranspLabelSection.Name = "numTranspLabelSection";
            this.numTranspLabelSection.Size = new System.Drawing.Size(43, 20);
            this.numTranspLabelSection.TabIndex = 11;
            this.numTranspLabelSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspLabelSection.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTranspLabelSection.ValueChanged += new System.EventHandler(this.numTranspLabelSection_ValueChanged);
            // 
            // lblTranspLabel
            // 
            this.lblTranspLabel.Location = new System.Drawing.Point(271, 14);
            this.lblTranspLabel.Name = "lblTranspLabel";
            this.lblTranspLabel.Size = new System.Drawing.Size(49, 13);
            this.lblTranspLabel.TabIndex = 49;
            this.lblTranspLabel.Text = "% transp";
            this.lblTranspLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTranspLabelObsCode
            // 
            this.numTranspLabelObsCode.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspLabelObsCode.Location = new System.Drawing.Point(274, 41);
            this.numTranspLabelObsCode.Name = "numTranspLabelObsCode";
            this.numTranspLabelObsCode.Size = new System.Drawing.Size(43, 20);
            this.numTranspLabelObsCode.TabIndex = 3;
            this.numTranspLabelObsCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspLabelObsCode.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTranspLabelObsCode.ValueChanged += new System.EventHandler(this.numTranspLabelObsCode_ValueChanged);
            // 
            // btnColorLabelNodeBackground
            // 
            this.btnColorLabelNodeBackground.Location = new System.Drawing.Point(218, 149);
            this.btnColorLabelNodeBackground.Name = "btnColorLabelNodeBackground";
            this.btnColorLabelNodeBackground.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelNodeBackground.TabIndex = 14;
            this.btnColorLabelNodeBackground.Click += new System.EventHandler(this.btnColorLabelNodeBackground_Click);
            // 
            // btnColorLabelNodeText
            // 
            this.btnColorLabelNodeText.Location = new System.Drawing.Point(165, 149);
            this.btnColorLabelNodeText.Name = "btnColorLabelNodeText";
            this.btnColorLabelNodeText.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelNodeText.TabIndex = 13;
            this.btnColorLabelNodeText.Click += new System.EventHandler(this.btnColorLabelNodeText_Click);
            // 
            // btnColorLabelSectionBackground
            // 
            this.btnColorLabelSectionBackground.Location = new System.Drawing.Point(218, 112);
            this.btnColorLabelSectionBackground.Name = "btnColorLabelSectionBackground";
            this.btnColorLabelSectionBackground.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelSectionBackground.TabIndex = 10;
            this.btnColorLabelSectionBackground.Click += new System.EventHandler(this.btnColorLabelSectionBackground_Click);
            // 
            // btnColorLabelSectionText
            // 
            this.btnColorLabelSectionText.Location = new System.Drawing.Point(165, 112);
            this.btnColorLabelSectionText.Name = "btnColorLabelSectionText";
            this.btnColorLabelSectionText.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelSectionText.TabIndex = 9;
            this.btnColorLabelSectionText.Click += new System.EventHandler(this.btnColorLabelSectionText_Click);
            // 
            // lblColorLabelBackground
            // 
            this.lblColorLabelBackground.AutoSize = true;
            this.lblColorLabelBackground.Location = new System.Drawing.Point(203, 14);
            this.lblColorLabelBackground.Name = "lblColorLabelBackground";
            this.lblColorLabelBackground.Size = new System.Drawing.Size(65, 13);
            this.lblColorLabelBackground.TabIndex = 43;
            this.lblColorLabelBackground.Text = "Background";
            // 
            // btnColorLabelObsCodeBackground
            // 
            this.btnColorLabelObsCodeBackground.Location = new System.Drawing.Point(218, 41);
            this.btnColorLabelObsCodeBackground.Name = "btnColorLabelObsCodeBackground";
            this.btnColorLabelObsCodeBackground.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelObsCodeBackground.TabIndex = 2;
            this.btnColorLabelObsCodeBackground.Click += new System.EventHandler(this.btnColorLabelObsCodeBackground_Click);
            // 
            // lblColorLabelText
            // 
            this.lblColorLabelText.AutoSize = true;
            this.lblColorLabelText.Location = new System.Drawing.Point(166, 14);
            this.lblColorLabelText.Name = "lblColorLabelText";
            this.lblColorLabelText.Size = new System.Drawing.Size(28, 13);
            this.lblColorLabelText.TabIndex = 41;
            this.lblColorLabelText.Text = "Text";
            // 
            // btnColorLabelObsCodeText
            // 
            this.btnColorLabelObsCodeText.Location = new System.Drawing.Point(165, 41);
            this.btnColorLabelObsCodeText.Name = "btnColorLabelObsCodeText";
            this.btnColorLabelObsCodeText.Size = new System.Drawing.Size(33, 20);
            this.btnColorLabelObsCodeText.TabIndex = 1;
            this.btnColorLabelObsCodeText.Click += new System.EventHandler(this.btnColorLabelObsCodeText_Click);
            // 
            // lblFontLabel
            // 
            this.lblFontLabel.AutoSize = true;
            this.lblFontLabel.Location = new System.Drawing.Point(109, 14);
            this.lblFontLabel.Name = "lblFontLabel";
            this.lblFontLabel.Size = new System.Drawing.Size(28, 13);
            this.lblFontLabel.TabIndex = 39;
            this.lblFontLabel.Text = "Font";
            // 
            // lblFontLabelNode
            // 
            this.lblFontLabelNode.Location = new System.Drawing.Point(8, 152);
            this.lblFontLabelNode.Name = "lblFontLabelNode";
            this.lblFontLabelNode.Size = new System.Drawing.Size(84, 16);
            this.lblFontLabelNode.TabIndex = 38;
            this.lblFontLabelNode.Text = "Manhole:";
            this.lblFontLabelNode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFontLabelNode
            // 
            this.btnFontLabelNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontLabelNode.Location = new System.Drawing.Point(96, 143);
            this.btnFontLabelNode.Name = "btnFontLabelNode";
            this.btnFontLabelNode.Size = new System.Drawing.Size(56, 31);
            this.btnFontLabelNode.TabIndex = 12;
            this.btnFontLabelNode.Text = "Abc";
            this.btnFontLabelNode.Click += new System.EventHandler(this.btnFontLabelNode_Click);
            // 
            // lblFontLabelSection
            // 
            this.lblFontLabelSection.Location = new System.Drawing.Point(8, 115);
            this.lblFontLabelSection.Name = "lblFontLabelSection";
            this.lblFontLabelSection.Size = new System.Drawing.Size(84, 16);
            this.lblFontLabelSection.TabIndex = 9;
            this.lblFontLabelSection.Text = "Section:";
            this.lblFontLabelSection.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFontLabelSection
            // 
            this.btnFontLabelSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontLabelSection.Location = new System.Drawing.Point(96, 107);
            this.btnFontLabelSection.Name = "btnFontLabelSection";
            this.btnFontLabelSection.Size = new System.Drawing.Size(56, 31);
            this.btnFontLabelSection.TabIndex = 8;
            this.btnFontLabelSection.Text = "Abc";
            this.btnFontLabelSection.Click += new System.EventHandler(this.btnFontLabelSection_Click);
            // 
            // lblLabelObsCode
            // 
            this.lblLabelObsCode.Location = new System.Drawing.Point(8, 45);
            this.lblLabelObsCode.Name = "lblLabelObsCode";
            this.lblLabelObsCode.Size = new System.Drawing.Size(84, 16);
            this.lblLabelObsCode.TabIndex = 7;
            this.lblLabelObsCode.Text = "Obs Code:";
            this.lblLabelObsCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFontLabelObsCode
            // 
            this.btnFontLabelObsCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontLabelObsCode.Location = new System.Drawing.Point(96, 35);
            this.btnFontLabelObsCode.Name = "btnFontLabelObsCode";
            this.btnFontLabelObsCode.Size = new System.Drawing.Size(56, 31);
            this.btnFontLabelObsCode.TabIndex = 0;
            this.btnFontLabelObsCode.Text = "Abc";
            this.btnFontLabelObsCode.Click += new System.EventHandler(this.btnFontLabelObsCode_Click);
            // 
            // grpColors
            // 
            this.grpColors.Controls.Add(this.btnColorSecInsp);
            this.grpColors.Controls.Add(this.lblColorSecMeas);
            this.grpColors.Controls.Add(this.btnColorSecMeas);
            this.grpColors.Controls.Add(this.lblSecInsp);
            this.grpColors.Controls.Add(this.btnColorLateralObservation);
            this.grpColors.Controls.Add(this.lblColorLateralObservation);
            this.grpColors.Controls.Add(this.btnColorLateral);
            this.grpColors.Controls.Add(this.lblColorLateral);
            this.grpColors.Controls.Add(this.lblDXFBrightness);
            this.grpColors.Controls.Add(this.numDXFBrightness);
            this.grpColors.Controls.Add(this.lblDXFBright);
            this.grpColors.Controls.Add(this.btnColorDXFBright);
            this.grpColors.Controls.Add(this.lblWeightGroundLines);
            this.grpColors.Controls.Add(this.numWeightGroundLine);
            this.grpColors.Controls.Add(this.lblColorGroundLine);
            this.grpColors.Controls.Add(this.btnColorGroundLine);
            this.grpColors.Controls.Add(this.lblWeightSectionLine);
            this.grpColors.Controls.Add(this.numWeightSectionLine);
            this.grpColors.Controls.Add(this.lblColorSectionLine);
            this.grpColors.Controls.Add(this.btnColorSectionLine);
            this.grpColors.Controls.Add(this.lblTranspNode);
            this.grpColors.Controls.Add(this.numTranspNode);
            this.grpColors.Controls.Add(this.lblColorNode);
            this.grpColors.Controls.Add(this.btnColorNode);
            this.grpColors.Controls.Add(this.lblColorBackgroundBottom);
            this.grpColors.Controls.Add(this.lblColorBackgroundTop);
            this.grpColors.Controls.Add(this.btnColorBackgroundBottom);
            this.grpColors.Controls.Add(this.btnColorBackgroundTop);
            this.grpColors.Controls.Add(this.btnColorSelected);
            this.grpColors.Controls.Add(this.btnColorSection);
            this.grpColors.Controls.Add(this.lblColorSection);
            this.grpColors.Controls.Add(this.lblColorSelected);
            this.grpColors.Location = new System.Drawing.Point(12, 12);
            this.grpColors.Name = "grpColors";
            this.grpColors.Size = new System.Drawing.Size(576, 189);
            this.grpColors.TabIndex = 40;
            this.grpColors.TabStop = false;
            this.grpColors.Text = "Colors";
            // 
            // btnColorSecInsp
            // 
            this.btnColorSecInsp.Location = new System.Drawing.Point(338, 58);
            this.btnColorSecInsp.Name = "btnColorSecInsp";
            this.btnColorSecInsp.Size = new System.Drawing.Size(33, 20);
            this.btnColorSecInsp.TabIndex = 47;
            this.btnColorSecInsp.UseVisualStyleBackColor = true;
            this.btnColorSecInsp.Click += new System.EventHandler(this.btnColorSectionInspection_Click);
            // 
            // btnColorSecMeas
            // 
            this.btnColorSecMeas.Location = new System.Drawing.Point(338, 15);
            this.btnColorSecMeas.Name = "btnColorSecMeas";
            this.btnColorSecMeas.Size = new System.Drawing.Size(33, 20);
            this.btnColorSecMeas.TabIndex = 47;
            this.btnColorSecMeas.UseVisualStyleBackColor = true;
            this.btnColorSecMeas.Click += new System.EventHandler(this.btnColorSectionMeasurement_Click);
            // 
            // lblSecInsp
            // 
            this.lblSecInsp.Location = new System.Drawing.Point(213, 62);
            this.lblSecInsp.Name = "lblSecInsp";
            this.lblSecInsp.Size = new System.Drawing.Size(123, 20);
            this.lblSecInsp.TabIndex = 46;
            this.lblSecInsp.Text = "Section Inspection:";
            this.lblSecInsp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorLateralObservation
            // 
            this.btnColorLateralObservation.Location = new System.Drawing.Point(170, 58);
            this.btnColorLateralObservation.Name = "btnColorLateralObservation";
            this.btnColorLateralObservation.Size = new System.Drawing.Size(33, 20);
            this.btnColorLateralObservation.TabIndex = 44;
            this.btnColorLateralObservation.Click += new System.EventHandler(this.btnColorLateralObservation_Click);
            // 
            // lblColorLateralObservation
            // 
            this.lblColorLateralObservation.Location = new System.Drawing.Point(6, 62);
            this.lblColorLateralObservation.Name = "lblColorLateralObservation";
            this.lblColorLateralObservation.Size = new System.Drawing.Size(162, 16);
            this.lblColorLateralObservation.TabIndex = 45;
            this.lblColorLateralObservation.Text = "Color for lateral observations:";
            this.lblColorLateralObservation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorLateral
            // 
            this.btnColorLateral.Location = new System.Drawing.Point(338, 35);
            this.btnColorLateral.Name = "btnColorLateral";
            this.btnColorLateral.Size = new System.Drawing.Size(33, 20);
            this.btnColorLateral.TabIndex = 42;
            this.btnColorLateral.Click += new System.EventHandler(this.btnColorLateral_Click);
            // 
            // lblColorLateral
            // 
            this.lblColorLateral.Location = new System.Drawing.Point(213, 39);
            this.lblColorLateral.Name = "lblColorLateral";
            this.lblColorLateral.Size = new System.Drawing.Size(123, 16);
            this.lblColorLateral.TabIndex = 43;
            this.lblColorLateral.Text = "Lateral:";
            this.lblColorLateral.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDXFBrightness
            // 
            this.lblDXFBrightness.Location = new System.Drawing.Point(253, 150);
            this.lblDXFBrightness.Name = "lblDXFBrightness";
            this.lblDXFBrightness.Size = new System.Drawing.Size(247, 17);
            this.lblDXFBrightness.TabIndex = 41;
            this.lblDXFBrightness.Text = "Apply if brightness is above (0=black, 10=white)";
            this.lblDXFBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDXFBrightness.Visible = false;
            // 
            // numDXFBrightness
            // 
            this.numDXFBrightness.Location = new System.Drawing.Point(209, 150);
            this.numDXFBrightness.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDXFBrightness.Name = "numDXFBrightness";
            this.numDXFBrightness.Size = new System.Drawing.Size(43, 20);
            this.numDXFBrightness.TabIndex = 9;
            this.numDXFBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDXFBrightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDXFBrightness.Visible = false;
            // 
            // lblDXFBright
            // 
            this.lblDXFBright.Location = new System.Drawing.Point(6, 152);
            this.lblDXFBright.Name = "lblDXFBright";
            this.lblDXFBright.Size = new System.Drawing.Size(162, 17);
            this.lblDXFBright.TabIndex = 39;
            this.lblDXFBright.Text = "Bright DXF Lines:";
            this.lblDXFBright.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblDXFBright.Visible = false;
            // 
            // btnColorDXFBright
            // 
            this.btnColorDXFBright.Location = new System.Drawing.Point(170, 150);
            this.btnColorDXFBright.Name = "btnColorDXFBright";
            this.btnColorDXFBright.Size = new System.Drawing.Size(33, 19);
            this.btnColorDXFBright.TabIndex = 8;
            this.btnColorDXFBright.Visible = false;
            // 
            // lblWeightGroundLines
            // 
            this.lblWeightGroundLines.Location = new System.Drawing.Point(253, 127);
            this.lblWeightGroundLines.Name = "lblWeightGroundLines";
            this.lblWeightGroundLines.Size = new System.Drawing.Size(112, 18);
            this.lblWeightGroundLines.TabIndex = 35;
            this.lblWeightGroundLines.Text = "Line weight in pixel";
            this.lblWeightGroundLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numWeightGroundLine
            // 
            this.numWeightGroundLine.Location = new System.Drawing.Point(209, 127);
            this.numWeightGroundLine.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWeightGroundLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWeightGroundLine.Name = "numWeightGroundLine";
            this.numWeightGroundLine.Size = new System.Drawing.Size(43, 20);
            this.numWeightGroundLine.TabIndex = 7;
            this.numWeightGroundLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWeightGroundLine.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numWeightGroundLine.ValueChanged += new System.EventHandler(this.numWeightGroundLine_ValueChanged);
            // 
            // lblColorGroundLine
            // 
            this.lblColorGroundLine.Location = new System.Drawing.Point(6, 131);
            this.lblColorGroundLine.Name = "lblColorGroundLine";
            this.lblColorGroundLine.Size = new System.Drawing.Size(162, 16);
            this.lblColorGroundLine.TabIndex = 33;
            this.lblColorGroundLine.Text = "Ground Line:";
            this.lblColorGroundLine.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorGroundLine
            // 
            this.btnColorGroundLine.Location = new System.Drawing.Point(170, 127);
            this.btnColorGroundLine.Name = "btnColorGroundLine";
            this.btnColorGroundLine.Size = new System.Drawing.Size(33, 20);
            this.btnColorGroundLine.TabIndex = 6;
            this.btnColorGroundLine.Click += new System.EventHandler(this.btnColorGroundLine_Click);
            // 
            // lblWeightSectionLine
            // 
            this.lblWeightSectionLine.Location = new System.Drawing.Point(253, 104);
            this.lblWeightSectionLine.Name = "lblWeightSectionLine";
            this.lblWeightSectionLine.Size = new System.Drawing.Size(112, 18);
            this.lblWeightSectionLine.TabIndex = 31;
            this.lblWeightSectionLine.Text = "Line weight in pixel";
            this.lblWeightSectionLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numWeightSectionLine
            // 
            this.numWeightSectionLine.Location = new System.Drawing.Point(209, 104);
            this.numWeightSectionLine.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWeightSectionLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWeightSectionLine.Name = "numWeightSectionLine";
            this.numWeightSectionLine.Size = new System.Drawing.Size(43, 20);
            this.numWeightSectionLine.TabIndex = 5;
            this.numWeightSectionLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWeightSectionLine.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numWeightSectionLine.ValueChanged += new System.EventHandler(this.numWeightSectionLine_ValueChanged);
            // 
            // lblColorSectionLine
            // 
            this.lblColorSectionLine.Location = new System.Drawing.Point(6, 108);
            this.lblColorSectionLine.Name = "lblColorSectionLine";
            this.lblColorSectionLine.Size = new System.Drawing.Size(162, 16);
            this.lblColorSectionLine.TabIndex = 29;
            this.lblColorSectionLine.Text = "Section Line:";
            this.lblColorSectionLine.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorSectionLine
            // 
            this.btnColorSectionLine.Location = new System.Drawing.Point(170, 104);
            this.btnColorSectionLine.Name = "btnColorSectionLine";
            this.btnColorSectionLine.Size = new System.Drawing.Size(33, 20);
            this.btnColorSectionLine.TabIndex = 4;
            this.btnColorSectionLine.Click += new System.EventHandler(this.btnColorSectionLine_Click);
            // 
            // lblTranspNode
            // 
            this.lblTranspNode.Location = new System.Drawing.Point(253, 82);
            this.lblTranspNode.Name = "lblTranspNode";
            this.lblTranspNode.Size = new System.Drawing.Size(91, 18);
            this.lblTranspNode.TabIndex = 27;
            this.lblTranspNode.Text = "% transparent";
            this.lblTranspNode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTranspNode
            // 
            this.numTranspNode.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTranspNode.Location = new System.Drawing.Point(209, 81);
            this.numTranspNode.Name = "numTranspNode";
            this.numTranspNode.Size = new System.Drawing.Size(43, 20);
            this.numTranspNode.TabIndex = 3;
            this.numTranspNode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTranspNode.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numTranspNode.ValueChanged += new System.EventHandler(this.numTranspNode_ValueChanged);
            // 
            // lblColorNode
            // 
            this.lblColorNode.Location = new System.Drawing.Point(6, 85);
            this.lblColorNode.Name = "lblColorNode";
            this.lblColorNode.Size = new System.Drawing.Size(162, 16);
            this.lblColorNode.TabIndex = 23;
            this.lblColorNode.Text = "Manhole:";
            this.lblColorNode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblColorOriginalNode
            // 
            this.lblColorOriginalNode.Location = new System.Drawing.Point(6, 85);
            this.lblColorOriginalNode.Name = "lblColorOriginalNode";
            this.lblColorOriginalNode.Size = new System.Drawing.Size(162, 16);
            this.lblColorOriginalNode.TabIndex = 23;
            this.lblColorOriginalNode.Text = "Manhole:";
            this.lblColorOriginalNode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorNode
            // 
            this.btnColorNode.Location = new System.Drawing.Point(170, 81);
            this.btnColorNode.Name = "btnColorNode";
            this.btnColorNode.Size = new System.Drawing.Size(33, 20);
            this.btnColorNode.TabIndex = 2;
            this.btnColorNode.Click += new System.EventHandler(this.btnColorNode_Click);
            // 
            // btnColorOriginalNode
            // 
            this.btnColorOriginalNode.Location = new System.Drawing.Point(170, 81);
            this.btnColorOriginalNode.Name = "btnColorOriginalNode";
            this.btnColorOriginalNode.Size = new System.Drawing.Size(33, 20);
            this.btnColorOriginalNode.TabIndex = 2;
            this.btnColorOriginalNode.Click += new System.EventHandler(this.btnColorOriginalNode_Click);
            // 
            // lblColorBackgroundBottom
            // 
            this.lblColorBackgroundBottom.Location = new System.Drawing.Point(404, 130);
            this.lblColorBackgroundBottom.Name = "lblColorBackgroundBottom";
            this.lblColorBackgroundBottom.Size = new System.Drawing.Size(123, 16);
            this.lblColorBackgroundBottom.TabIndex = 21;
            this.lblColorBackgroundBottom.Text = "Background Bottom:";
            this.lblColorBackgroundBottom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblColorBackgroundTop
            // 
            this.lblColorBackgroundTop.Location = new System.Drawing.Point(404, 109);
            this.lblColorBackgroundTop.Name = "lblColorBackgroundTop";
            this.lblColorBackgroundTop.Size = new System.Drawing.Size(123, 16);
            this.lblColorBackgroundTop.TabIndex = 20;
            this.lblColorBackgroundTop.Text = "Background Top:";
            this.lblColorBackgroundTop.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnColorBackgroundBottom
            // 
            this.btnColorBackgroundBottom.Location = new System.Drawing.Point(529, 128);
            this.btnColorBackgroundBottom.Name = "btnColorBackgroundBottom";
            this.btnColorBackgroundBottom.Size = new System.Drawing.Size(33, 20);
            this.btnColorBackgroundBottom.TabIndex = 11;
            this.btnColorBackgroundBottom.Click += new System.EventHandler(this.btnColorBackgroundBottom_Click);
            // 
            // btnColorBackgroundTop
            // 
            this.btnColorBackgroundTop.Location = new System.Drawing.Point(529, 105);
            this.btnColorBackgroundTop.Name = "btnColorBackgroundTop";
            this.btnColorBackgroundTop.Size = new System.Drawing.Size(33, 20);
            this.btnColorBackgroundTop.TabIndex = 10;
            this.btnColorBackgroundTop.Click += new System.EventHandler(this.btnColorBackgroundTop_Click);
            // 
            // btnColorSelected
            // 
            this.btnColorSelected.Location = new System.Drawing.Point(170, 12);
            this.btnColorSelected.Name = "btnColorSelected";
            this.btnColorSelected.Size = new System.Drawing.Size(33, 20);
            this.btnColorSelected.TabIndex = 0;
            this.btnColorSelected.Click += new System.EventHandler(this.btnColorSelected_Click);
            // 
            // btnColorSection
            // 
            this.btnColorSection.Location = new System.Drawing.Point(170, 35);
            this.btnColorSection.Name = "btnColorSection";
            this.btnColorSection.Size = new System.Drawing.Size(33, 20);
            this.btnColorSection.TabIndex = 1;
            this.btnColorSection.Click += new System.EventHandler(this.btnColorSection_Click);
            // 
            // lblColorSection
            // 
            this.lblColorSection.Location = new System.Drawing.Point(6, 39);
            this.lblColorSection.Name = "lblColorSection";
            this.lblColorSection.Size = new System.Drawing.Size(162, 16);
            this.lblColorSection.TabIndex = 9;
            this.lblColorSection.Text = "Section:";
            this.lblColorSection.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblColorSelected
            // 
            this.lblColorSelected.Location = new System.Drawing.Point(6, 16);
            this.lblColorSelected.Name = "lblColorSelected";
            this.lblColorSelected.Size = new System.Drawing.Size(162, 16);
            this.lblColorSelected.TabIndex = 7;
            this.lblColorSelected.Text = "Selected:";
            this.lblColorSelected.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(513, 451);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 36);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(424, 451);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 36);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnDefault1
            // 
            this.btnDefault1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefault1.Location = new System.Drawing.Point(127, 458);
            this.btnDefault1.Name = "btnDefault1";
            this.btnDefault1.Size = new System.Drawing.Size(75, 23);
            this.btnDefault1.TabIndex = 1;
            this.btnDefault1.Text = "Default 1";
            this.btnDefault1.UseVisualStyleBackColor = true;
            this.btnDefault1.Click += new System.EventHandler(this.btnDefault1_Click);
            // 
            // btnDefault2
            // 
            this.btnDefault2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefault2.Location = new System.Drawing.Point(225, 458);
            this.btnDefault2.Name = "btnDefault2";
            this.btnDefault2.Size = new System.Drawing.Size(75, 23);
            this.btnDefault2.TabIndex = 2;
            this.btnDefault2.Text = "Default 2";
            this.btnDefault2.UseVisualStyleBackColor = true;
            this.btnDefault2.Click += new System.EventHandler(this.btnDefault2_Click);
            // 
            // cbAutoPlaceNodes
            // 
            this.cbAutoPlaceNodes.AutoSize = true;
            this.cbAutoPlaceNodes.Location = new System.Drawing.Point(14, 424);
            this.cbAutoPlaceNodes.Name = "cbAutoPlaceNodes";
            this.cbAutoPlaceNodes.Size = new System.Drawing.Size(109, 17);
            this.cbAutoPlaceNodes.TabIndex = 44;
            this.cbAutoPlaceNodes.Text = "Auto place nodes";
            this.cbAutoPlaceNodes.UseVisualStyleBackColor = true;
            this.cbAutoPlaceNodes.CheckedChanged += new System.EventHandler(this.cbAutoPlaceNodes_CheckedChanged);
            // 
            // lblColorSecMeas
            // 
            this.lblColorSecMeas.Location = new System.Drawing.Point(213, 18);
            this.lblColorSecMeas.Name = "label1";
            this.lblColorSecMeas.Size = new System.Drawing.Size(123, 16);
            this.lblColorSecMeas.TabIndex = 48;
            this.lblColorSecMeas.Text = "SectionMeasurement";
            this.lblColorSecMeas.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 495);
            this.Controls.Add(this.cbAutoPlaceNodes);
            this.Controls.Add(this.btnDefault2);
            this.Controls.Add(this.btnDefault1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpCamera);
            this.Controls.Add(this.grp3DText);
            this.Controls.Add(this.grpLabel);
            this.Controls.Add(this.grpColors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.Text = "Settings";
            this.grpCamera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCameraSizeFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspCamera)).EndInit();
            this.grp3DText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numText3DHeight)).EndInit();
            this.grpLabel.ResumeLayout(false);
            this.grpLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelObsText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspLabelObsCode)).EndInit();
            this.grpColors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDXFBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeightGroundLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeightSectionLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTranspNode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.GroupBox grpCamera;
        internal System.Windows.Forms.NumericUpDown numCameraSizeFactor;
        internal System.Windows.Forms.Label lblCameraSizeFactor;
        internal System.Windows.Forms.GroupBox grp3DText;
        internal System.Windows.Forms.NumericUpDown numText3DHeight;
        internal System.Windows.Forms.Label lblText3DHeight;
        internal System.Windows.Forms.Label lblFontText3DFont;
        internal System.Windows.Forms.Button btnFontText3D;
        internal System.Windows.Forms.GroupBox grpLabel;
        internal System.Windows.Forms.Label lblFontLabelNode;
        internal System.Windows.Forms.Button btnFontLabelNode;
        internal System.Windows.Forms.Label lblFontLabelSection;
        internal System.Windows.Forms.Button btnFontLabelSection;
        internal System.Windows.Forms.Label lblLabelObsCode;
        internal System.Windows.Forms.Button btnFontLabelObsCode;
        internal System.Windows.Forms.GroupBox grpColors;
        internal System.Windows.Forms.Label lblDXFBrightness;
        internal System.Windows.Forms.NumericUpDown numDXFBrightness;
        internal System.Windows.Forms.Label lblDXFBright;
        internal System.Windows.Forms.Button btnColorDXFBright;
        internal System.Windows.Forms.Label lblWeightGroundLines;
        internal System.Windows.Forms.NumericUpDown numWeightGroundLine;
        internal System.Windows.Forms.Label lblColorGroundLine;
        internal System.Windows.Forms.Button btnColorGroundLine;
        internal System.Windows.Forms.Label lblWeightSectionLine;
        internal System.Windows.Forms.NumericUpDown numWeightSectionLine;
        internal System.Windows.Forms.Label lblColorSectionLine;
        internal System.Windows.Forms.Button btnColorSectionLine;
        internal System.Windows.Forms.Label lblTranspNode;
        internal System.Windows.Forms.Label lblCameraTransp;
        internal System.Windows.Forms.NumericUpDown numTranspCamera;
        internal System.Windows.Forms.NumericUpDown numTranspNode;
        internal System.Windows.Forms.Label lblColorNode;
        internal System.Windows.Forms.Label lblColorOriginalNode;
        internal System.Windows.Forms.Button btnColorNode;
        internal System.Windows.Forms.Button btnColorOriginalNode;
        internal System.Windows.Forms.Label lblColorBackgroundBottom;
        internal System.Windows.Forms.Label lblColorBackgroundTop;
        internal System.Windows.Forms.Button btnColorBackgroundBottom;
        internal System.Windows.Forms.Button btnColorBackgroundTop;
        internal System.Windows.Forms.Button btnColorCamera;
        internal System.Windows.Forms.Label lblCameraColor;
        internal System.Windows.Forms.Button btnColorSelected;
        internal System.Windows.Forms.Button btnColorSection;
        internal System.Windows.Forms.Label lblColorSection;
        internal System.Windows.Forms.Label lblColorSelected;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        internal System.Windows.Forms.NumericUpDown numTranspLabelNode;
        internal System.Windows.Forms.NumericUpDown numTranspLabelSection;
        internal System.Windows.Forms.Label lblTranspLabel;
        internal System.Windows.Forms.NumericUpDown numTranspLabelObsCode;
        internal System.Windows.Forms.Button btnColorLabelNodeBackground;
        internal System.Windows.Forms.Button btnColorLabelNodeText;
        internal System.Windows.Forms.Button btnColorLabelSectionBackground;
        internal System.Windows.Forms.Button btnColorLabelSectionText;
        private System.Windows.Forms.Label lblColorLabelBackground;
        internal System.Windows.Forms.Button btnColorLabelObsCodeBackground;
        private System.Windows.Forms.Label lblColorLabelText;
        internal System.Windows.Forms.Button btnColorLabelObsCodeText;
        private System.Windows.Forms.Label lblFontLabel;
        internal System.Windows.Forms.NumericUpDown numTranspLabelObsText;
        internal System.Windows.Forms.Button btnColorLabelObsTextBackground;
        internal System.Windows.Forms.Button btnColorLabelObsTextText;
        internal System.Windows.Forms.Label lblLabelObsText;
        internal System.Windows.Forms.Button btnFontLabelObsText;
        internal System.Windows.Forms.Label lblColorOriginalNodeInfo;
        internal System.Windows.Forms.Label lblColorNodeInfo;
        internal System.Windows.Forms.Button btnColorNodeInfo;
        internal System.Windows.Forms.Button btnColorOriginalNodeInfo;
        internal System.Windows.Forms.Label lblColorSectionInfo;
        internal System.Windows.Forms.Button btnColorSectionInfo;
        private System.Windows.Forms.Button btnDefault1;
        private System.Windows.Forms.Button btnDefault2;
        internal System.Windows.Forms.Button btnColorLateral;
        internal System.Windows.Forms.Label lblColorLateral;
        internal System.Windows.Forms.Button btnColorLateralObservation;
        internal System.Windows.Forms.Label lblColorLateralObservation;
        private System.Windows.Forms.CheckBox cbAutoPlaceNodes;
        private System.Windows.Forms.Button btnColorSecInsp;
        private System.Windows.Forms.Button btnColorSecMeas;
        private System.Windows.Forms.Label lblSecInsp;
        internal System.Windows.Forms.Label lblColorSecMeas;
    }
}
