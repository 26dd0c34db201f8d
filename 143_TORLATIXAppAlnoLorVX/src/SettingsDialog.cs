/*
 * Edits a Settings3D instance through a modal form. The constructor localizes the control texts
 * and stores a new Settings3D built from the caller's object. OnLoad fills every control from that
 * instance. The color, font, numeric and check box handlers each write one setting back. Color and
 * font edits go through shared helpers that show the common dialog, store the result through a ref
 * to the settings field and then call PopulateForm so every preview is redrawn. Numeric edits
 * follow the same store-then-repopulate path. The OK and Cancel buttons only set DialogResult, and
 * the caller reads the edited values from Settings.
 */
using TORLATIX.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX
{
    public partial class SettingsDialog : Form
    {
        #region constants
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call in InitializeTranslation,
        /// together with a per-text key and an English text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.SettingsDialog";
        #endregion

        #region properties
        /// <summary>
        /// The instance the dialog edits. The handlers pass its members by ref, as in
        /// ChangeColor(ref Settings.ColorSelected), which compiles only because those members are
        /// fields. Turning one of them into a property breaks its handler.
        /// </summary>
        public Settings3D Settings { get; }
        #endregion

        #region Constructor
        public SettingsDialog(Settings3D settings)
        {
            InitializeComponent();
            // Uses the icon associated with the running executable, so the dialog shows the
            // application's icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);


            // Localized texts and the settings instance are set up only when DesignMode is false;
            // otherwise Settings keeps its default null.
            if (!this.DesignMode)
            {
                InitializeTranslation();

                // Every handler assigns fields of this new instance, not of the object passed in,
                // whether the dialog ends with OK or Cancel. The caller picks up the edits from
                // Settings.
                Settings = new Settings3D(settings);
            }


        }

        /// <summary>
        /// Overwrites the designer texts with localized ones. Texts that recur in several groups
        /// are looked up once into locals and assigned to every label that shows them.
        /// </summary>
        private void InitializeTranslation()
        {
            #region localized texts

            string sectionText = Translation.Txt(CLASS_NAME, "DescriptionSection", "Section:");
            string lateralText = Translation.Txt(CLASS_NAME, "DescriptionLateral", "Lateral:");
            string manholeText = Translation.Txt(CLASS_NAME, "DescriptionManhole", "Manhole:");
            string fontText = Translation.Txt(CLASS_NAME, "DescriptionFont", "Font");
            string percentTransparText = Translation.Txt(CLASS_NAME, "DescriptionTransp", "% transp");

            string anyFontButtonText = Translation.Txt(CLASS_NAME, "FontButtonText", "Abc");
            #endregion

            Text = Translation.Txt(CLASS_NAME, "SettingsFormTitle", "Settings");

            #region group colors
            grpColors.Text = Translation.Txt(CLASS_NAME, "GroupColors", "Colors");
            lblColorSelected.Text = Translation.Txt(CLASS_NAME, "DescriptionSelected", "Selected:");
            lblColorSection.Text = sectionText;
            lblColorLateral.Text = lateralText;
            lblColorNode.Text = manholeText;
            lblColorSectionLine.Text = Translation.Txt(CLASS_NAME, "DescriptionSectionLine", "Section Line:");
            lblColorGroundLine.Text = Translation.Txt(CLASS_NAME, "DescriptionGroundLine", "Ground Line:");
            lblTranspNode.Text = Translation.Txt(CLASS_NAME, "DescriptionTransparent", "% transparent");
            // The chained assignment gives both line-weight labels the same text.
            lblWeightSectionLine.Text = lblWeightGroundLines.Text = Translation.Txt(CLASS_NAME, "DescriptionLineWeight", "Line weight in pixel");
            lblColorBackgroundTop.Text = Translation.Txt(CLASS_NAME, "DescriptionBackgroundTop", "Background Top:");
            lblColorBackgroundBottom.Text = Translation.Txt(CLASS_NAME, "DescriptionBackgroundBottom", "Background Bottom:");
            #endregion

            #region group label
            grpLabel.Text = Translation.Txt(CLASS_NAME, "GroupLabel", "Label");
            lblFontLabel.Text = fontText;
            lblColorLabelText.Text = Translation.Txt(CLASS_NAME, "DescriptionText", "Text");
            lblColorLabelBackground.Text = Translation.Txt(CLASS_NAME, "DescriptionBackground", "Background");
            lblTranspLabel.Text = percentTransparText;
            lblLabelObsCode.Text = Translation.Txt(CLASS_NAME, "DescriptionObservationCode", "Obs Code:");
            lblLabelObsText.Text = Translation.Txt(CLASS_NAME, "DescriptionObservationText", "Obs Text:");
            lblFontLabelSection.Text = sectionText;
            lblFontLabelNode.Text = manholeText;
            // All four label font preview buttons share one sample text. PopulateForm later sets
            // their font and colors, so the sample shows how a label of that kind will look.
            btnFontLabelSection.Text = btnFontLabelNode.Text = btnFontLabelObsCode.Text = btnFontLabelObsText.Text = anyFontButtonText;
            #endregion

            #region group camera
            grpCamera.Text = Translation.Txt(CLASS_NAME, "GroupCamera", "Camera");
            lblCameraSizeFactor.Text = Translation.Txt(CLASS_NAME, "DescriptionSizeFactor", "Size factor:");
            lblCameraColor.Text = Translation.Txt(CLASS_NAME, "DescriptionColor", "Color:");
            lblCameraTransp.Text = percentTransparText;
            #endregion

            #region group 3d text
            grp3DText.Text = Translation.Txt(CLASS_NAME, "Group3DText", "3D Text");
            lblText3DHeight.Text = Translation.Txt(CLASS_NAME, "DescriptionHeight", "Height:");
            lblFontText3DFont.Text = fontText;
            btnFontText3D.Text = anyFontButtonText;
            lblColorSectionInfo.Text = sectionText;
            lblColorNodeInfo.Text = manholeText;
            #endregion

            btnDefault1.Text = Translation.Txt(CLASS_NAME, "DescriptionDefault1", "Default 1");
            btnDefault2.Text = Translation.Txt(CLASS_NAME, "DescriptionDefault2", "Default 2");
            lblColorLateralObservation.Text = Translation.Txt(CLASS_NAME, "lblColorLateralObservation", "Color for lateral observations:");
            cbAutoPlaceNodes.Text = Translation.Txt(CLASS_NAME, "cbAutoPlaceNodes", "Place all nodes on project open");

            lblColorSecMeas.Text = Translation.Txt(CLASS_NAME, "lblColorSectionMeasurement", "Section Measurement:");
            lblSecInsp.Text = Translation.Txt(CLASS_NAME, "lblColorSectionInspection", "Section Inspection:");
        }
        #endregion

        #region form events
        /// <summary>
        /// Filling the controls here, rather than in the constructor, gives them the Settings
        /// values right before the form is first shown. base.OnLoad runs first, so Load subscribers
        /// run before the controls are filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PopulateForm();
        }
        #endregion

        #region private functions
        /// <summary>
        /// Copies every value from Settings into the controls, and is called again after each edit
        /// so the previews stay in step. Plain color buttons show their color as BackColor. The
        /// node, original node and camera buttons, and each label font button's background, show
        /// their color combined with the matching transparency through Settings3D.AddTransparency.
        /// Changing a transparency value therefore also restyles its preview.
        /// </summary>
        private void PopulateForm()
        {
            #region group colors
            btnColorSelected.BackColor = Settings.ColorSelected;
            btnColorSection.BackColor = Settings.ColorSection;
            btnColorSecInsp.BackColor = Settings.ColorSectionInspection;
            btnColorSecMeas.BackColor = Settings.ColorSectionMeasurement;
            btnColorLateral.BackColor = Settings.ColorLateral;
            btnColorLateralObservation.BackColor = Settings.ColorLateralObservation;
            // Both node buttons use TransparencyNode; no separate transparency is read for the
            // original node color.
            btnColorNode.BackColor = Settings3D.AddTransparency(Settings.ColorNode, Settings.TransparencyNode);
            btnColorOriginalNode.BackColor = Settings3D.AddTransparency(Settings.ColorOriginalNode, Settings.TransparencyNode);
            btnColorCamera.BackColor = Settings3D.AddTransparency(Settings.ColorCamera, Settings.TransparencyCamera);
            btnColorSectionLine.BackColor = Settings.ColorSectionLine;
            btnColorGroundLine.BackColor = Settings.ColorGroundLine;

            // Assigning a NumericUpDown value raises its ValueChanged handler, which calls
            // ChangeNumeric and so runs PopulateForm again. SetNumericControl is what ends that
            // chain.
            SetNumericControl(numTranspNode, Settings.TransparencyNode);
            SetNumericControl(numTranspCamera, Settings.TransparencyCamera);
            SetNumericControl(numWeightSectionLine, Settings.WeightSectionLine);
            SetNumericControl(numWeightGroundLine, Settings.WeightGroundLine);

            btnColorBackgroundTop.BackColor = Settings.ColorBackgroundTop;
            btnColorBackgroundBottom.BackColor = Settings.ColorBackgroundBottom;
            #endregion

            #region group label
            btnColorLabelObsCodeText.BackColor = Settings.ColorLabelObsCodeText;
            btnColorLabelObsCodeBackground.BackColor = Settings.ColorLabelObsCodeBackground;

            btnColorLabelObsTextText.BackColor = Settings.ColorLabelObsTextText;
            btnColorLabelObsTextBackground.BackColor = Settings.ColorLabelObsTextBackground;

            btnColorLabelSectionText.BackColor = Settings.ColorLabelSectionText;
            btnColorLabelSectionBackground.BackColor = Settings.ColorLabelSectionBackground;

            btnColorLabelNodeText.BackColor = Settings.ColorLabelNodeText;
            btnColorLabelNodeBackground.BackColor = Settings.ColorLabelNodeBackground;

            SetNumericControl(numTranspLabelObsCode, Settings.TransparencyLabelObsCode);
            SetNumericControl(numTranspLabelObsText, Settings.TransparencyLabelObsText);
            SetNumericControl(numTranspLabelSection, Settings.TransparencyLabelSection);
            SetNumericControl(numTranspLabelNode, Settings.TransparencyLabelNode);

            // Each label font button previews the whole label style: its font from the settings,
            // ForeColor from the text color, and BackColor from the background color with its
            // transparency.
            btnFontLabelObsCode.Font = Settings.FontLabelObsCode;
            btnFontLabelObsCode.ForeColor = Settings.ColorLabelObsCodeText;
            btnFontLabelObsCode.BackColor = Settings3D.AddTransparency(Settings.ColorLabelObsCodeBackground, Settings.TransparencyLabelObsCode);

            btnFontLabelObsText.Font = Settings.FontLabelObsText;
            btnFontLabelObsText.ForeColor = Settings.ColorLabelObsTextText;
            btnFontLabelObsText.BackColor = Settings3D.AddTransparency(Settings.ColorLabelObsTextBackground, Settings.TransparencyLabelObsText);

            btnFontLabelSection.Font = Settings.FontLabelSection;
            btnFontLabelSection.ForeColor = Settings.ColorLabelSectionText;
            btnFontLabelSection.BackColor = Settings3D.AddTransparency(Settings.ColorLabelSectionBackground, Settings.TransparencyLabelSection);

            btnFontLabelNode.Font = Settings.FontLabelNode;
            btnFontLabelNode.ForeColor = Settings.ColorLabelNodeText;
            btnFontLabelNode.BackColor = Settings3D.AddTransparency(Settings.ColorLabelNodeBackground, Settings.TransparencyLabelNode);
            #endregion

            #region group camera
            // numCameraSizeFactor accepts only 2 to 10, and numText3DHeight only 1 to 200. A
            // stored value outside those limits makes the NumericUpDown assignment throw
            // ArgumentOutOfRangeException, as it does for the weight controls (1 to 10).
            SetNumericControl(numCameraSizeFactor, Settings.CameraSizeFactor);
            #endregion

            #region group 3d text
            SetNumericControl(numText3DHeight, Settings.text3DHeight);
            btnFontText3D.Font = Settings.FontText3D;

            btnColorSectionInfo.BackColor = Settings.ColorSectionInfo;
            btnColorNodeInfo.BackColor = Settings.ColorNodeInfo;
            btnColorOriginalNodeInfo.BackColor = Settings.ColorOriginalNodeInfo;
            #endregion

            // Setting Checked to a different value raises CheckedChanged, which writes the same
            // value back to Settings.
            cbAutoPlaceNodes.Checked = Settings.AutoPlaceNodes;
        }

        /// <summary>
        /// Assigns only when the value differs, because an assignment raises ValueChanged. Example:
        /// the designer starts numTranspNode at 40 and Settings.TransparencyNode is 30. The first
        /// PopulateForm sets 30, and the handler stores 30 through ChangeNumeric and calls
        /// PopulateForm again. In that nested pass 30 equals 30, so nothing is assigned and the
        /// chain ends. The int is compared with the decimal Value through the implicit
        /// int-to-decimal conversion.
        /// </summary>
        private void SetNumericControl(NumericUpDown numeric, int val)
        {
            if (numeric.Value != val)
            {
                numeric.Value = val;
            }
        }

        /// <summary>
        /// Opens the color dialog on the current value, with the custom-color panel already
        /// expanded. On OK the chosen color goes straight into the Settings field behind the ref,
        /// and PopulateForm redraws all previews. On Cancel the field and the form stay as they
        /// were.
        /// </summary>
        private void ChangeColor(ref Color color)
        {
            colorDialog.Color = color;
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            colorDialog.FullOpen = true;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                color = colorDialog.Color;
                PopulateForm();
            }
        }

        private void ChangeFont(ref Font font)
        {
            fontDialog.Font = font;
            // FontMustExist makes the dialog itself reject a typed name of a font that is not
            // installed, so only an existing font can come back on OK.
            fontDialog.FontMustExist = true;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                font = fontDialog.Font;
                PopulateForm();
            }
        }

        /// <summary>
        /// The sender is the NumericUpDown whose ValueChanged fired. Its decimal value is cast to
        /// int, which drops any fraction; no DecimalPlaces is set in the designer, so the controls
        /// hold whole numbers. PopulateForm then refreshes the previews that depend on the value,
        /// such as the label font button backgrounds.
        /// </summary>
        private void ChangeNumeric(object sender, ref int numSetting)
        {
            NumericUpDown numeric = sender as NumericUpDown;
            numSetting = (int)numeric.Value;
            PopulateForm();
        }
        #endregion

        #region form control events

        #region buttons
        /// <summary>
        /// Resets Settings in place to one of its two default sets, then redraws. Each numeric
        /// control whose value changes raises ValueChanged and writes that same new value back to
        /// Settings.
        /// </summary>
        private void btnDefault1_Click(object sender, EventArgs e)
        {
            Settings.ValvaRia8_Defaults();
            PopulateForm();
        }

        /// <summary>
        /// Works like btnDefault1_Click, but applies the other default set.
        /// </summary>
        private void btnDefault2_Click(object sender, EventArgs e)
        {
            Settings.ValvaRiaVX_Defaults();
            PopulateForm();
        }
        #endregion

        #region colors
        private void btnColorSelected_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSelected);
        }

        private void btnColorSection_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSection);
        }

        /// <summary>
        /// The designer wires this handler to btnColorSecInsp; the handler name and the button name
        /// differ.
        /// </summary>
        private void btnColorSectionInspection_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSectionInspection);
        }

        /// <summary>
        /// The designer wires this handler to btnColorSecMeas.
        /// </summary>
        private void btnColorSectionMeasurement_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSectionMeasurement);
        }

        private void btnColorLateral_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLateral);
        }
        private void btnColorLateralObservation_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLateralObservation);
        }

        private void btnColorNode_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorNode);
        }

        /// <summary>
        /// btnColorOriginalNode has the same location and size as btnColorNode in the designer.
        /// </summary>
        private void btnColorOriginalNode_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorOriginalNode);
        }

        private void btnColorCamera_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorCamera);
        }

        private void btnColorSectionLine_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSectionLine);
        }

        private void btnColorGroundLine_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorGroundLine);
        }

        private void btnColorBackgroundTop_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorBackgroundTop);
        }

        private void btnColorBackgroundBottom_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorBackgroundBottom);
        }

        private void btnColorLabelObsCodeText_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelObsCodeText);
        }

        private void btnColorLabelObsCodeBackground_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelObsCodeBackground);
        }

        private void btnColorLabelObsTextText_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelObsTextText);
        }

        private void btnColorLabelObsTextBackground_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelObsTextBackground);
        }

        private void btnColorLabelSectionText_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelSectionText);
        }

        private void btnColorLabelSectionBackground_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelSectionBackground);
        }

        private void btnColorLabelNodeText_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelNodeText);
        }

        private void btnColorLabelNodeBackground_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorLabelNodeBackground);
        }

        private void btnColorSectionInfo_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorSectionInfo);
        }

        private void btnColorNodeInfo_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorNodeInfo);
        }

        /// <summary>
        /// This handler is wired to btnColorOriginalNodeInfo, and PopulateForm sets that button's
        /// colour.
        /// </summary>
        private void btnColorOriginalNodeInfo_Click(object sender, EventArgs e)
        {
            ChangeColor(ref Settings.ColorOriginalNodeInfo);
        }
        #endregion

        #region fonts
        /// <summary>
        /// The font handlers differ only in the Settings field passed to ChangeFont. A further font
        /// setting needs its own field, a button wired in the designer and a preview line in
        /// PopulateForm.
        /// </summary>
        private void btnFontLabelObsCode_Click(object sender, EventArgs e)
        {
            ChangeFont(ref Settings.FontLabelObsCode);
        }

        private void btnFontLabelObsText_Click(object sender, EventArgs e)
        {
            ChangeFont(ref Settings.FontLabelObsText);
        }

        private void btnFontLabelSection_Click(object sender, EventArgs e)
        {
            ChangeFont(ref Settings.FontLabelSection);
        }

        private void btnFontLabelNode_Click(object sender, EventArgs e)
        {
            ChangeFont(ref Settings.FontLabelNode);
        }

        private void btnFontText3D_Click(object sender, EventArgs e)
        {
            ChangeFont(ref Settings.FontText3D);
        }
        #endregion

        #region numerics
        /// <summary>
        /// Each numeric handler routes its control's value into one int field of Settings through
        /// ChangeNumeric. These handlers fire whenever PopulateForm changes a control's value, as
        /// well as on user input.
        /// </summary>
        private void numTranspNode_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyNode);
        }
        private void numTranspCamera_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyCamera);
        }

        private void numWeightSectionLine_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.WeightSectionLine);
        }

        private void numWeightGroundLine_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.WeightGroundLine);
        }


        private void numTranspLabelObsCode_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyLabelObsCode);
        }

        private void numTranspLabelObsText_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyLabelObsText);
        }

        private void numTranspLabelSection_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyLabelSection);
        }

        private void numTranspLabelNode_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.TransparencyLabelNode);
        }

        private void numCameraSizeFactor_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.CameraSizeFactor);
        }

        private void numText3DHeight_ValueChanged(object sender, EventArgs e)
        {
            ChangeNumeric(sender, ref Settings.text3DHeight);
        }
        #endregion

        /// <summary>
        /// Unlike the other handlers, this one does not call PopulateForm, since no preview depends
        /// on the flag.
        /// </summary>
        private void cbAutoPlaceNodes_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AutoPlaceNodes = cbAutoPlaceNodes.Checked;
        }
        #endregion
    }
}
