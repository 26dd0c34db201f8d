/*
 * Shows a modal settings form that edits a clsPrefs: pipe diameter, length unit, six display
 * colours and a vertical view angle. The constructor keeps the passed preferences in m_prefsOld
 * and edits a copy in m_prefsNew. The colour buttons and the angle calculator write only to that
 * copy, while the diameter and angle text boxes are read only when OK is pressed. btnOK_Click
 * validates both text values before it copies anything into m_prefsOld and closes with
 * DialogResult.OK; Cancel closes without touching m_prefsOld. The diameter box shows millimetres
 * or inches to match the unit radio buttons, and updateUnitText converts its value and relabels
 * the group whenever the displayed unit changes.
 */
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core.My.Resources;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.PhotoAssistant.Core
{
    /// <summary>
    /// Click handlers are attached inside the wrapper property setters below, so a control only
    /// gets its handler when it is assigned through its property rather than through the backing
    /// field.
    /// </summary>
    public class dlgPrefs : Form
    {
        /// <summary>
        /// Preferences handed to the constructor; they receive new values only when OK passes every
        /// validation step.
        /// </summary>
        private clsPrefs m_prefsOld;
        /// <summary>
        /// Working copy that colour picks and the angle calculator change while the dialog is open;
        /// it is dropped on Cancel.
        /// </summary>
        private clsPrefs m_prefsNew;

        private GroupBox _grpColor;

        private Label _lblColBack;

        private Button _btnColBack;

        private Label _lblColCyl1;

        private Button _btnColCyl1;

        private Button _btnColCyl2;

        private Label _lblColCyl2;

        private Label _lblColMeasure;

        private Button _btnColMeasure;

        private Label _lblColCamHeight;

        private Button _btnColCamHeight;

        private Label _lblColHour;

        private Button _btnColHour;

        private GroupBox _grpUnit;

        private RadioButton _radUnitM;

        private RadioButton _radUnitFT;

        private GroupBox _grpRadius;

        private TextBox _txtPipeDiameterMM;

        private GroupBox _grpFOV;

        private Button _btnCalcFOV;

        private TextBox _txtFOV;

        private Label _strInvalidDia;

        private Label _strInvalidFOV;

        /// <summary>
        /// Group and error-label texts as they stood after translation, captured in dlgPrefs_Shown
        /// so updateUnitText can rebuild the unit wording from them each time instead of replacing
        /// text that was already replaced.
        /// </summary>
        private string m_grpRadiusTextOrig;

        private string m_strInvalidDiaTextOrig;

        /// <summary>
        /// True when the diameter box currently holds inches; compared with the feet radio's state
        /// to decide whether a click needs a conversion.
        /// </summary>
        private bool m_shownFT;

        /// <summary>
        /// Scope passed with every key to IFaceVXTranslation.Txt in InitTranslations.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.PhotoAssistantVX.dlgPrefs";

        private IContainer components;

        private Button _btnCancel;

        private Button _btnOK;

        private ColorDialog _ColorDialog1;

        internal virtual GroupBox grpColor
        {
            get => _grpColor;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _grpColor = value;
        }

        internal virtual Label lblColBack
        {
            get => _lblColBack;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColBack = value;
        }

        /// <summary>
        /// Setting this property moves btnColBack_Click from the old button to the new one, so
        /// replacing the control never leaves a stale or doubled subscription; the other button and
        /// radio properties follow the same pattern with their own handlers.
        /// </summary>
        internal virtual Button btnColBack
        {
            get => _btnColBack;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColBack_Click;
                Button btnColBack = _btnColBack;
                if (btnColBack != null)
                {
                    btnColBack.Click -= value2;
                }
                _btnColBack = value;
                btnColBack = _btnColBack;
                if (btnColBack != null)
                {
                    btnColBack.Click += value2;
                }
            }
        }

        internal virtual Label lblColCyl1
        {
            get => _lblColCyl1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColCyl1 = value;
        }

        internal virtual Button btnColCyl1
        {
            get => _btnColCyl1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColCyl1_Click;
                Button btnColCyl = _btnColCyl1;
                if (btnColCyl != null)
                {
                    btnColCyl.Click -= value2;
                }
                _btnColCyl1 = value;
                btnColCyl = _btnColCyl1;
                if (btnColCyl != null)
                {
                    btnColCyl.Click += value2;
                }
            }
        }

        internal virtual Button btnColCyl2
        {
            get => _btnColCyl2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColCyl2_Click;
                Button btnColCyl = _btnColCyl2;
                if (btnColCyl != null)
                {
                    btnColCyl.Click -= value2;
                }
                _btnColCyl2 = value;
                btnColCyl = _btnColCyl2;
                if (btnColCyl != null)
                {
                    btnColCyl.Click += value2;
                }
            }
        }

        internal virtual Label lblColCyl2
        {
            get => _lblColCyl2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColCyl2 = value;
        }

        internal virtual Label lblColMeasure
        {
            get => _lblColMeasure;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColMeasure = value;
        }

        internal virtual Button btnColMeasure
        {
            get => _btnColMeasure;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColMeasure_Click;
                Button btnColMeasure = _btnColMeasure;
                if (btnColMeasure != null)
                {
                    btnColMeasure.Click -= value2;
                }
                _btnColMeasure = value;
                btnColMeasure = _btnColMeasure;
                if (btnColMeasure != null)
                {
                    btnColMeasure.Click += value2;
                }
            }
        }

        internal virtual Label lblColCamHeight
        {
            get => _lblColCamHeight;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColCamHeight = value;
        }

        internal virtual Button btnColCamHeight
        {
            get => _btnColCamHeight;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColCamHeight_Click;
                Button btnColCamHeight = _btnColCamHeight;
                if (btnColCamHeight != null)
                {
                    btnColCamHeight.Click -= value2;
                }
                _btnColCamHeight = value;
                btnColCamHeight = _btnColCamHeight;
                if (btnColCamHeight != null)
                {
                    btnColCamHeight.Click += value2;
                }
            }
        }

        internal virtual Label lblColHour
        {
            get => _lblColHour;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblColHour = value;
        }

        internal virtual Button btnColHour
        {
            get => _btnColHour;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnColHour_Click;
                Button btnColHour = _btnColHour;
                if (btnColHour != null)
                {
                    btnColHour.Click -= value2;
                }
                _btnColHour = value;
                btnColHour = _btnColHour;
                if (btnColHour != null)
                {
                    btnColHour.Click += value2;
                }
            }
        }

        internal virtual GroupBox grpUnit
        {
            get => _grpUnit;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _grpUnit = value;
        }

        internal virtual RadioButton radUnitM
        {
            get => _radUnitM;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = radUnitM_Click;
                RadioButton radUnitM = _radUnitM;
                if (radUnitM != null)
                {
                    radUnitM.Click -= value2;
                }
                _radUnitM = value;
                radUnitM = _radUnitM;
                if (radUnitM != null)
                {
                    radUnitM.Click += value2;
                }
            }
        }

        internal virtual RadioButton radUnitFT
        {
            get => _radUnitFT;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = radUnitFT_Click;
                RadioButton radUnitFT = _radUnitFT;
                if (radUnitFT != null)
                {
                    radUnitFT.Click -= value2;
                }
                _radUnitFT = value;
                radUnitFT = _radUnitFT;
                if (radUnitFT != null)
                {
                    radUnitFT.Click += value2;
                }
            }
        }

        internal virtual GroupBox grpRadius
        {
            get => _grpRadius;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _grpRadius = value;
        }

        internal virtual TextBox txtPipeDiameterMM
        {
            get => _txtPipeDiameterMM;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _txtPipeDiameterMM = value;
        }

        internal virtual GroupBox grpFOV
        {
            get => _grpFOV;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _grpFOV = value;
        }

        internal virtual Button btnCalcFOV
        {
            get => _btnCalcFOV;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnCalcFOV_Click;
                Button btnCalcFOV = _btnCalcFOV;
                if (btnCalcFOV != null)
                {
                    btnCalcFOV.Click -= value2;
                }
                _btnCalcFOV = value;
                btnCalcFOV = _btnCalcFOV;
                if (btnCalcFOV != null)
                {
                    btnCalcFOV.Click += value2;
                }
            }
        }

        internal virtual TextBox txtFOV
        {
            get => _txtFOV;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _txtFOV = value;
        }

        internal virtual Label strInvalidDia
        {
            get => _strInvalidDia;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _strInvalidDia = value;
        }

        internal virtual Label strInvalidFOV
        {
            get => _strInvalidFOV;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _strInvalidFOV = value;
        }

        /// <summary>
        /// Shown is hooked before InitializeComponent, so dlgPrefs_Shown runs only after all texts,
        /// including the translations, have been set.
        /// </summary>
        public dlgPrefs(ref clsPrefs oldPrefs)
        {
            base.Shown += dlgPrefs_Shown;
            InitializeComponent();
            base.Icon = Resources.Photo_Assistant;
            m_prefsOld = oldPrefs;
            m_prefsNew = new clsPrefs(oldPrefs);
            // The box is filled in millimetres even when the unit is feet; dlgPrefs_Shown converts
            // it to inches once the form appears.
            txtPipeDiameterMM.Text = m_prefsNew.pipeDiameterMM.ToString();
            btnColBack.BackColor = m_prefsNew.colBackground;
            btnColCyl1.BackColor = m_prefsNew.colCylinder1;
            btnColCyl2.BackColor = m_prefsNew.colCylinder2;
            btnColMeasure.BackColor = m_prefsNew.colMeasures;
            btnColHour.BackColor = m_prefsNew.colHour;
            btnColCamHeight.BackColor = m_prefsNew.colCamHeight;
            // If unit is neither eMeters nor eFt, no radio button starts checked.
            radUnitM.Checked = (m_prefsNew.unit == clsUC.enmMeasureUnit.eMeters);
            radUnitFT.Checked = (m_prefsNew.unit == clsUC.enmMeasureUnit.eFt);
            // One decimal place, e.g. 47.26 shows as "47.3".
            txtFOV.Text = m_prefsNew.fovYDEG.ToString("0.0");
            base.TopMost = true;
        }

        /// <summary>
        /// Releases the designer container on an explicit dispose, then lets Form dispose itself
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        internal virtual Button btnCancel
        {
            get => _btnCancel;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnCancel_Click;
                Button btnCancel = _btnCancel;
                if (btnCancel != null)
                {
                    btnCancel.Click -= value2;
                }
                _btnCancel = value;
                btnCancel = _btnCancel;
                if (btnCancel != null)
                {
                    btnCancel.Click += value2;
                }
            }
        }

        internal virtual Button btnOK
        {
            get => _btnOK;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnOK_Click;
                Button btnOK = _btnOK;
                if (btnOK != null)
                {
                    btnOK.Click -= value2;
                }
                _btnOK = value;
                btnOK = _btnOK;
                if (btnOK != null)
                {
                    btnOK.Click += value2;
                }
            }
        }

        internal virtual ColorDialog ColorDialog1
        {
            get => _ColorDialog1;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ColorDialog1 = value;
        }


        /// <summary>
        /// Builds and lays out every control; because each control is assigned through its wrapper
        /// property, this is also where the Click handlers get attached. The German Text values set
        /// here are overwritten by InitTranslations at the end, so grpRadius and strInvalidDia
        /// already hold translated text when the form is shown.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {   
            btnCancel = new Button();
            btnOK = new Button();
            ColorDialog1 = new ColorDialog();
            grpColor = new GroupBox();
            lblColCamHeight = new Label();
            btnColCamHeight = new Button();
            lblColHour = new Label();
            btnColHour = new Button();
            lblColMeasure = new Label();
            btnColMeasure = new Button();
            btnColCyl2 = new Button();
            lblColCyl2 = new Label();
            lblColCyl1 = new Label();
            btnColCyl1 = new Button();
            lblColBack = new Label();
            btnColBack = new Button();
            grpUnit = new GroupBox();
            radUnitFT = new RadioButton();
            radUnitM = new RadioButton();
            grpRadius = new GroupBox();
            txtPipeDiameterMM = new TextBox();
            grpFOV = new GroupBox();
            btnCalcFOV = new Button();
            txtFOV = new TextBox();
            strInvalidDia = new Label();
            strInvalidFOV = new Label();
            grpColor.SuspendLayout();
            grpUnit.SuspendLayout();
            grpRadius.SuspendLayout();
            grpFOV.SuspendLayout();
            SuspendLayout();
            btnCancel.Anchor = AnchorStyles.Bottom;
            btnCancel.BackColor = Color.White;
            btnCancel.BackgroundImage = Resources.background;
            btnCancel.FlatStyle = FlatStyle.Popup;
            btnCancel.Image = Resources.btnCancel_32;
            btnCancel.Location = new Point(191, 215);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(56, 35);
            btnCancel.TabIndex = 4;
            btnCancel.UseVisualStyleBackColor = false;
            btnOK.Anchor = AnchorStyles.Bottom;
            btnOK.BackColor = Color.White;
            btnOK.BackgroundImage = Resources.background;
            btnOK.FlatStyle = FlatStyle.Popup;
            btnOK.Image = Resources.btnOK_32;
            btnOK.Location = new Point(253, 215);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(55, 35);
            btnOK.TabIndex = 3;
            btnOK.UseVisualStyleBackColor = false;
            grpColor.Controls.Add(lblColCamHeight);
            grpColor.Controls.Add(btnColCamHeight);
            grpColor.Controls.Add(lblColHour);
            grpColor.Controls.Add(btnColHour);
            grpColor.Controls.Add(lblColMeasure);
            grpColor.Controls.Add(btnColMeasure);
            grpColor.Controls.Add(btnColCyl2);
            grpColor.Controls.Add(lblColCyl2);
            grpColor.Controls.Add(lblColCyl1);
            grpColor.Controls.Add(btnColCyl1);
            grpColor.Controls.Add(lblColBack);
            grpColor.Controls.Add(btnColBack);
            grpColor.Location = new Point(210, 8);
            grpColor.Name = "grpColor";
            grpColor.Size = new Size(198, 155);
            grpColor.TabIndex = 2;
            grpColor.TabStop = false;
            grpColor.Text = "Farben";
            lblColCamHeight.Location = new Point(8, 131);
            lblColCamHeight.Name = "lblColCamHeight";
            lblColCamHeight.Size = new Size(123, 16);
            lblColCamHeight.TabIndex = 17;
            lblColCamHeight.Text = "Kamerahöhe:";
            lblColCamHeight.TextAlign = ContentAlignment.TopRight;
            btnColCamHeight.Location = new Point(133, 127);
            btnColCamHeight.Name = "btnColCamHeight";
            btnColCamHeight.Size = new Size(56, 20);
            btnColCamHeight.TabIndex = 16;
            lblColHour.Location = new Point(8, 108);
            lblColHour.Name = "lblColHour";
            lblColHour.Size = new Size(123, 16);
            lblColHour.TabIndex = 15;
            lblColHour.Text = "Uhrzeit:";
            lblColHour.TextAlign = ContentAlignment.TopRight;
            btnColHour.Location = new Point(133, 104);
            btnColHour.Name = "btnColHour";
            btnColHour.Size = new Size(56, 20);
            btnColHour.TabIndex = 14;
            lblColMeasure.Location = new Point(8, 85);
            lblColMeasure.Name = "lblColMeasure";
            lblColMeasure.Size = new Size(123, 16);
            lblColMeasure.TabIndex = 13;
            lblColMeasure.Text = "Masse:";
            lblColMeasure.TextAlign = ContentAlignment.TopRight;
            btnColMeasure.Location = new Point(133, 81);
            btnColMeasure.Name = "btnColMeasure";
            btnColMeasure.Size = new Size(56, 20);
            btnColMeasure.TabIndex = 12;
            btnColCyl2.Location = new Point(133, 58);
            btnColCyl2.Name = "btnColCyl2";
            btnColCyl2.Size = new Size(56, 20);
            btnColCyl2.TabIndex = 11;
            lblColCyl2.Location = new Point(8, 62);
            lblColCyl2.Name = "lblColCyl2";
            lblColCyl2.Size = new Size(123, 16);
            lblColCyl2.TabIndex = 10;
            lblColCyl2.Text = "Zylinder 2:";
            lblColCyl2.TextAlign = ContentAlignment.TopRight;
            lblColCyl1.Location = new Point(8, 39);
            lblColCyl1.Name = "lblColCyl1";
            lblColCyl1.Size = new Size(123, 16);
            lblColCyl1.TabIndex = 9;
            lblColCyl1.Text = "Zylinder 1:";
            lblColCyl1.TextAlign = ContentAlignment.TopRight;
            btnColCyl1.Location = new Point(133, 35);
            btnColCyl1.Name = "btnColCyl1";
            btnColCyl1.Size = new Size(56, 20);
            btnColCyl1.TabIndex = 8;
            lblColBack.Location = new Point(8, 16);
            lblColBack.Name = "lblColBack";
            lblColBack.Size = new Size(123, 16);
            lblColBack.TabIndex = 7;
            lblColBack.Text = "Bildhintergrund:";
            lblColBack.TextAlign = ContentAlignment.TopRight;
            btnColBack.Location = new Point(133, 12);
            btnColBack.Name = "btnColBack";
            btnColBack.Size = new Size(56, 20);
            btnColBack.TabIndex = 6;
            grpUnit.Controls.Add(radUnitFT);
            grpUnit.Controls.Add(radUnitM);
            grpUnit.Location = new Point(5, 57);
            grpUnit.Name = "grpUnit";
            grpUnit.Size = new Size(199, 46);
            grpUnit.TabIndex = 1;
            grpUnit.TabStop = false;
            grpUnit.Text = "Längeneinheit";
            radUnitFT.AutoSize = true;
            radUnitFT.Location = new Point(104, 19);
            radUnitFT.Name = "radUnitFT";
            radUnitFT.Size = new Size(47, 17);
            radUnitFT.TabIndex = 1;
            radUnitFT.TabStop = true;
            radUnitFT.Text = "Fuss";
            radUnitFT.UseVisualStyleBackColor = true;
            radUnitM.AutoSize = true;
            radUnitM.Location = new Point(8, 19);
            radUnitM.Name = "radUnitM";
            radUnitM.Size = new Size(52, 17);
            radUnitM.TabIndex = 0;
            radUnitM.TabStop = true;
            radUnitM.Text = "Meter";
            radUnitM.UseVisualStyleBackColor = true;
            grpRadius.Controls.Add(txtPipeDiameterMM);
            grpRadius.Location = new Point(5, 8);
            grpRadius.Name = "grpRadius";
            grpRadius.Size = new Size(199, 46);
            grpRadius.TabIndex = 0;
            grpRadius.TabStop = false;
            grpRadius.Text = "Innerer Rohrdurchmesser in mm";
            txtPipeDiameterMM.Location = new Point(8, 16);
            txtPipeDiameterMM.Name = "txtPipeDiameterMM";
            txtPipeDiameterMM.Size = new Size(88, 20);
            txtPipeDiameterMM.TabIndex = 0;
            grpFOV.Controls.Add(btnCalcFOV);
            grpFOV.Controls.Add(txtFOV);
            grpFOV.Location = new Point(5, 109);
            grpFOV.Name = "grpFOV";
            grpFOV.Size = new Size(199, 54);
            grpFOV.TabIndex = 5;
            grpFOV.TabStop = false;
            grpFOV.Text = "Standard vertical View Angle (°)";
            btnCalcFOV.BackgroundImage = Resources.background;
            btnCalcFOV.FlatStyle = FlatStyle.Flat;
            btnCalcFOV.Location = new Point(66, 21);
            btnCalcFOV.Name = "btnCalcFOV";
            btnCalcFOV.Size = new Size(127, 22);
            btnCalcFOV.TabIndex = 7;
            btnCalcFOV.Text = "Calculator";
            txtFOV.Location = new Point(8, 22);
            txtFOV.Name = "txtFOV";
            txtFOV.Size = new Size(52, 20);
            txtFOV.TabIndex = 6;
            strInvalidDia.AutoSize = true;
            strInvalidDia.Location = new Point(9, 174);
            strInvalidDia.Name = "strInvalidDia";
            strInvalidDia.Size = new Size(267, 13);
            strInvalidDia.TabIndex = 14;
            strInvalidDia.Text = "Invalid diameter (It must be >= 10mm and <= 10000mm)";
            strInvalidDia.TextAlign = ContentAlignment.MiddleLeft;
            strInvalidDia.Visible = false;
            strInvalidFOV.AutoSize = true;
            strInvalidFOV.Location = new Point(9, 193);
            strInvalidFOV.Name = "strInvalidFOV";
            strInvalidFOV.Size = new Size(232, 13);
            strInvalidFOV.TabIndex = 15;
            strInvalidFOV.Text = "Invalid View Angle (It must be > 10º and < 180º)";
            strInvalidFOV.TextAlign = ContentAlignment.MiddleLeft;
            strInvalidFOV.Visible = false;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(499, 256);
            ControlBox = false;
            Controls.Add(strInvalidFOV);
            Controls.Add(strInvalidDia);
            Controls.Add(grpFOV);
            Controls.Add(grpRadius);
            Controls.Add(grpUnit);
            Controls.Add(grpColor);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgPrefs";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Einstellungen";
            TopMost = true;
            grpColor.ResumeLayout(false);
            grpUnit.ResumeLayout(false);
            grpUnit.PerformLayout();
            grpRadius.ResumeLayout(false);
            grpRadius.PerformLayout();
            grpFOV.ResumeLayout(false);
            grpFOV.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
            InitTranslations();
        }

        /// <summary>
        /// Validates in this order: diameter is numeric, diameter is in range for the chosen unit,
        /// angle is numeric, angle is in range. The first failure shows that error label's text and
        /// leaves the dialog open with m_prefsOld unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!clsNum.IsNumeric(txtPipeDiameterMM.Text))
            {
                clsMB.ErrMsg(strInvalidDia.Text);
            }
            else
            {
                // In metres mode the box holds millimetres and must lie between 10 and 10000
                // inclusive; e.g. 9 fails and 10 passes.
                int diameter = clsNum.ToInt(txtPipeDiameterMM.Text);
                if (radUnitM.Checked & (diameter < 10 | diameter > 10000))
                {
                    clsMB.ErrMsg(strInvalidDia.Text);
                }
                else
                {
                    // In feet mode the box holds whole inches, accepted from 1 to 400 inclusive,
                    // and is then converted to millimetres. Math.Round rounds halves to even, so a
                    // conversion result of 254.5 gives 254, and the checked cast throws
                    // OverflowException if the result does not fit an int. If neither radio is
                    // checked, neither range check runs and the value is stored as typed.
                    if (radUnitFT.Checked)
                    {
                        if (diameter < 1 | diameter > 400)
                        {
                            clsMB.ErrMsg(strInvalidDia.Text);
                            return;
                        }
                        diameter = checked((int)Math.Round(clsUC.inchTomm(diameter)));
                    }
                    if (!clsNum.IsNumeric(txtFOV.Text))
                    {
                        clsMB.ErrMsg(strInvalidFOV.Text);
                    }
                    else
                    {
                        // The limits are inclusive: 10 and 180 both pass, while 9.9 and 180.1
                        // fail.
                        float fovDegrees = clsNum.ToSng(txtFOV.Text);
                        if (fovDegrees < 10f | fovDegrees > 180f)
                        {
                            clsMB.ErrMsg(strInvalidFOV.Text);
                        }
                        else
                        {
                            // m_prefsOld changes only here, so any earlier exit leaves it exactly
                            // as it was passed in.
                            m_prefsOld.pipeDiameterMM = diameter;
                            m_prefsOld.colBackground = m_prefsNew.colBackground;
                            m_prefsOld.colCylinder1 = m_prefsNew.colCylinder1;
                            m_prefsOld.colCylinder2 = m_prefsNew.colCylinder2;
                            m_prefsOld.colMeasures = m_prefsNew.colMeasures;
                            m_prefsOld.colHour = m_prefsNew.colHour;
                            m_prefsOld.colCamHeight = m_prefsNew.colCamHeight;
                            // Any state other than metres checked, including no radio checked at
                            // all, stores eFt.
                            if (radUnitM.Checked)
                            {
                                m_prefsOld.unit = clsUC.enmMeasureUnit.eMeters;
                            }
                            else
                            {
                                m_prefsOld.unit = clsUC.enmMeasureUnit.eFt;
                            }
                            // The angle comes from the text box, so a typed value overrides one
                            // from the calculator, while the calculator's distance and height are
                            // kept from m_prefsNew.
                            m_prefsOld.fovYDEG = fovDegrees;
                            m_prefsOld.fovYDistMM = m_prefsNew.fovYDistMM;
                            m_prefsOld.fovYHeightMM = m_prefsNew.fovYHeightMM;
                            base.DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Closes without copying anything, so the edits in m_prefsNew are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the shared colour dialog seeded with the working colour; only on OK is the pick
        /// stored in m_prefsNew and shown as the button's back colour. The other five colour
        /// handlers do the same for their own fields.
        /// </summary>
        private void btnColBack_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colBackground;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colBackground = ColorDialog1.Color;
                btnColBack.BackColor = m_prefsNew.colBackground;
            }
            // Repaints the form whether or not a colour was chosen.
            Invalidate();
        }

        private void btnColCyl1_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colCylinder1;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colCylinder1 = ColorDialog1.Color;
                btnColCyl1.BackColor = m_prefsNew.colCylinder1;
            }
            Invalidate();
        }

        private void btnColCyl2_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colCylinder2;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colCylinder2 = ColorDialog1.Color;
                btnColCyl2.BackColor = m_prefsNew.colCylinder2;
            }
            Invalidate();
        }

        private void btnColMeasure_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colMeasures;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colMeasures = ColorDialog1.Color;
                btnColMeasure.BackColor = m_prefsNew.colMeasures;
            }
            Invalidate();
        }

        private void btnColHour_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colHour;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colHour = ColorDialog1.Color;
                btnColHour.BackColor = m_prefsNew.colHour;
            }
            Invalidate();
        }

        private void btnColCamHeight_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = m_prefsNew.colCamHeight;
            ColorDialog1.AllowFullOpen = true;
            if (ColorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.colCamHeight = ColorDialog1.Color;
                btnColCamHeight.BackColor = m_prefsNew.colCamHeight;
            }
            base.Invalidate();
        }

        /// <summary>
        /// Passes the current working distance and height so the calculator starts from them. On OK
        /// it takes the computed angle, shows it with one decimal, and parses the calculator's
        /// distance and height text boxes back into m_prefsNew.
        /// </summary>
        private void btnCalcFOV_Click(object sender, EventArgs e)
        {
            dlgFOV dlgFOV = new dlgFOV(m_prefsNew.fovYDistMM, m_prefsNew.fovYHeightMM);
            if (dlgFOV.ShowDialog(this) == DialogResult.OK)
            {
                m_prefsNew.fovYDEG = dlgFOV.m_FovYDEG;
                txtFOV.Text = m_prefsNew.fovYDEG.ToString("0.0");
                m_prefsNew.fovYDistMM = clsNum.ToSng(dlgFOV.txtDist.Text);
                m_prefsNew.fovYHeightMM = clsNum.ToSng(dlgFOV.txtHeight.Text);
            }
            // Forms shown with ShowDialog are not disposed when they close, so the calculator is
            // released here on both outcomes.
            dlgFOV.Dispose();
        }

        /// <summary>
        /// Captures the translated texts as the base for the unit wording, then converts the
        /// constructor's millimetre value to inches if feet is selected.
        /// </summary>
        private void dlgPrefs_Shown(object sender, EventArgs e)
        {
            m_grpRadiusTextOrig = grpRadius.Text;
            m_strInvalidDiaTextOrig = strInvalidDia.Text;
            updateUnitText(radUnitFT.Checked);
        }

        /// <summary>
        /// Rebuilds the diameter group title and error text for the selected unit from the captured
        /// originals and, when convertValue is true, converts the box value into that unit. A
        /// non-numeric box leaves diameter at 0, so 0 is converted in its place.
        /// </summary>
        private void updateUnitText(bool convertValue)
        {
            string radiusText = m_grpRadiusTextOrig;
            string invalidDiaText = m_strInvalidDiaTextOrig;
            int diameter = 0;
            if (convertValue & clsNum.IsNumeric(txtPipeDiameterMM.Text))
            {
                diameter = clsNum.ToInt(txtPipeDiameterMM.Text);
            }

            // The replacements take effect only where the stored texts contain those exact
            // substrings.
            if (radUnitFT.Checked)
            {
                radiusText = radiusText.Replace("mm", "in");
                invalidDiaText = invalidDiaText.Replace("10000mm", "400in");
                invalidDiaText = invalidDiaText.Replace("10mm", "0in");
                if (convertValue)
                {
                    // Rounded to whole inches; the checked cast throws OverflowException if the
                    // result does not fit an int.
                    txtPipeDiameterMM.Text = checked((int)Math.Round(clsUC.mmToInch(diameter))).ToString();
                }
            }
            else if (convertValue)
            {
                // Converts the inch value back to millimetres. Going there and back rounds twice,
                // so the millimetre value need not return to what it was before.
                txtPipeDiameterMM.Text = checked((int)Math.Round(clsUC.inchTomm(diameter))).ToString();
            }
            
            grpRadius.Text = radiusText;
            strInvalidDia.Text = invalidDiaText;
            // Records the unit now on display, so the next radio click converts only on a real
            // change.
            m_shownFT = radUnitFT.Checked;
        }

        /// <summary>
        /// convertValue is true only when the checked state differs from the displayed unit. For
        /// example, showing mm and clicking Fuss gives true != false, so the value is converted
        /// once; clicking Fuss again gives true != true and nothing is converted.
        /// </summary>
        private void radUnitM_Click(object sender, EventArgs e)
        {
            updateUnitText(convertValue: radUnitFT.Checked != m_shownFT);
        }

        /// <summary>
        /// Uses the same test as radUnitM_Click, so the comparison alone decides whether a
        /// conversion happens, whichever radio was clicked.
        /// </summary>
        private void radUnitFT_Click(object sender, EventArgs e)
        {
            updateUnitText(convertValue: radUnitFT.Checked != m_shownFT);
        }

        /// <summary>
        /// Overwrites the designer texts with strings looked up by CLASS_NAME and key, each call
        /// also passing an English text. It runs at the end of InitializeComponent, so grpRadius
        /// and strInvalidDia hold these texts when dlgPrefs_Shown captures them, and their "mm"
        /// wording is what updateUnitText replaces.
        /// </summary>
        private void InitTranslations()
        {
            grpColor.Text               = IFaceVXTranslation.Txt(CLASS_NAME, "grpColours", "Colors:");
            lblColCamHeight.Text        = IFaceVXTranslation.Txt(CLASS_NAME, "lblColCamHeight", "Camera height:");
            lblColHour.Text             = IFaceVXTranslation.Txt(CLASS_NAME, "lblColHour", "Hour:");
            lblColMeasure.Text          = IFaceVXTranslation.Txt(CLASS_NAME, "lblDimensions", "Measures:");
            lblColCyl2.Text             = IFaceVXTranslation.Txt(CLASS_NAME, "lblColCyl2", "Cylinder 2:");
            lblColCyl1.Text             = IFaceVXTranslation.Txt(CLASS_NAME, "lblColCyl1", "Cylinder 1:");
            lblColBack.Text             = IFaceVXTranslation.Txt(CLASS_NAME, "lblImageBackground", "Background:");
            grpUnit.Text                = IFaceVXTranslation.Txt(CLASS_NAME, "grpUnit", "Length unit:");
            radUnitFT.Text              = IFaceVXTranslation.Txt(CLASS_NAME, "radFT", "feet");
            radUnitM.Text               = IFaceVXTranslation.Txt(CLASS_NAME, "radM", "meter");
            grpRadius.Text              = IFaceVXTranslation.Txt(CLASS_NAME, "grpRadius", "Inner pipe diameter in mm");
            grpFOV.Text                 = IFaceVXTranslation.Txt(CLASS_NAME, "grpFOV", "Vertical Standard View Angle (°)");
            btnCalcFOV.Text             = IFaceVXTranslation.Txt(CLASS_NAME, "btnCalcFOV", "Angle Calculator");
            strInvalidDia.Text          = IFaceVXTranslation.Txt(CLASS_NAME, "lblInvalidDia", "Invalid diameter (It must be > 10mm and < 10'000mm)");
            strInvalidFOV.Text          = IFaceVXTranslation.Txt(CLASS_NAME, "lblInvalidFOV", "Invalid View Angle (It must be > 10º and < 180º)");
            Text                = IFaceVXTranslation.Txt(CLASS_NAME, "formText", "Settings");
        }
    }
}
