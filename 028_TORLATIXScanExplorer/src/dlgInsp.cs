/*
 * Shows one inspection's details in a fixed, read-only dialog. The constructor builds the
 * controls, then copies the inspection's section, inspection, operator, weather, observation and
 * header-file values into text boxes. Depth, pipe diameter and camera height are converted for
 * display according to the shared unit setting clsGraphic.eUnit. OnLoad later appends the matching
 * unit suffix to each of those labels, so the displayed numbers and their labels both depend on
 * eUnit holding the same value at construction and at load. Nothing typed here is written back,
 * and the OK button closes the form with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Net;

namespace TORLATIX.ScanExplorer
{
    internal class dlgInsp : Form
    {
        /// <summary>
        /// Fills every display field from insp at construction time, so later changes to the
        /// inspection are not reflected until a new dialog is created; insp is taken by ref but
        /// only read.
        /// </summary>
        internal dlgInsp(ref clsInspection insp, frmMain main)
        {
            // Must run first, because every text box and label property is null until
            // InitializeComponent creates the controls.
            InitializeComponent();
            Icon = TORLATIX.ScanExplorer.My.Resources.Resources.ScanEx;
            _insp = insp;
            _main = main;
            Text = "Inspection Information";
            txtSectName.Text = _insp.SectName;
            txtSectNo.Text = _insp.SectNo.ToString();
            txtInspName.Text = _insp.InspName;
            txtInspNo.Text = _insp.InspNo.ToString();
            txtOperator.Text = _insp.InspOperator;
            txtWeather.Text = _insp.InspWeather;
            txtObsNo.Text = _insp.ObsNo.ToString();
            // ToLocalTime converts a UTC or unspecified-kind value to local time and leaves a
            // local-kind value as it is; the text then follows the current culture's date format.
            txtObsDateTime.Text = _insp.ObsDateTime.ToLocalTime().ToString();
            // Requires HeaderFile to be set, since FullName is read from it directly.
            txtHeaderFile.Text = _insp.HeaderFile.FullName;
            // Metric view: the millimetre depths are divided by 1000 to show metres with no fixed
            // format, e.g. 12345 mm becomes "12.345", while diameter and camera height are shown
            // in millimetres unchanged.
            if (clsGraphic.eUnit == clsUC.enmMeasureUnit.MM)
            {
                txtDepthStart.Text = (_insp.DepthStartMM / 1e3F).ToString();
                txtDepthEnd.Text = (_insp.DepthEndMM / 1e3F).ToString();
                txtPipeDiameter.Text = _insp.DiameterMM.ToString();
                txtCameraHeight.Text = _insp.CamHeight.ToString();
            }
            else
            {
                // Imperial view: depths go through clsUC.mmToft, diameter and camera height
                // through clsUC.mmToInch, and all four are rounded to two decimals, e.g. 3.14159
                // shows as "3.14".
                var dDist = clsUC.mmToft(_insp.DepthStartMM);
                txtDepthStart.Text = dDist.ToString("0.00");
                txtDepthEnd.Text = clsUC.mmToft(_insp.DepthEndMM).ToString("0.00");
                txtPipeDiameter.Text = clsUC.mmToInch(_insp.DiameterMM).ToString("0.00");
                txtCameraHeight.Text = clsUC.mmToInch(_insp.CamHeight).ToString("0.00");
            }

            // Every data text box has TabStop false, so the OK button is the only tab-reachable
            // control; OnLoad may still move focus to txtDepthStart.
            btnOK.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For a loaded inspection focus is moved to the depth-start box; Focus works even
            // though that box is read-only and out of the tab order.
            if (_insp.IsLoaded)
            {
                txtDepthStart.Focus();
            }

            // The designer gives these labels no units, so the suffix is added once per form
            // instance here, e.g. "Depth Start" becomes "Depth Start (m):" or "Depth Start (ft):".
            // The branch must match the one in the constructor, which reads the same eUnit.
            if (clsGraphic.eUnit == clsUC.enmMeasureUnit.MM)
            {
                lblDepthStart.Text += " (m):";
                lblDepthEnd.Text += " (m):";
                lblPipeDiameter.Text += " (mm):";
                lblCameraHeight.Text += " (mm):";
            }
            else
            {
                lblDepthStart.Text += " (ft):";
                lblDepthEnd.Text += " (ft):";
                lblPipeDiameter.Text += " (inch):";
                lblCameraHeight.Text += " (inch):";
            }
        }

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and only if one
            // exists; the base form is disposed in every case.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer

        private IContainer components;
        /// <summary>
        /// Inspection whose values are copied into the text boxes by the constructor.
        /// </summary>
        private clsInspection _insp;
        private frmMain _main;

        /// <summary>
        /// Each control is exposed through an internal virtual property over a private field; the
        /// Synchronized setter locks on this form instance while the field is assigned.
        /// </summary>
        internal virtual Label lblSectName
        {
            get
            {
                return _lblSectName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSectName = value;
            }
        }

        private Label _lblSectName;

        internal virtual TextBox txtSectName
        {
            get
            {
                return _txtSectName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtSectName = value;
            }
        }

        private TextBox _txtSectName;

        internal virtual TextBox txtSectNo
        {
            get
            {
                return _txtSectNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtSectNo = value;
            }
        }

        private TextBox _txtSectNo;

        internal virtual Label lblSectNo
        {
            get
            {
                return _lblSectNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSectNo = value;
            }
        }

        private Label _lblSectNo;

        internal virtual TextBox txtInspName
        {
            get
            {
                return _txtInspName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtInspName = value;
            }
        }

        private TextBox _txtInspName;

        internal virtual Label lblInspName
        {
            get
            {
                return _lblInspName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblInspName = value;
            }
        }

        private Label _lblInspName;

        internal virtual TextBox txtInspNo
        {
            get
            {
                return _txtInspNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtInspNo = value;
            }
        }

        private TextBox _txtInspNo;

        internal virtual Label lblInspNo
        {
            get
            {
                return _lblInspNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblInspNo = value;
            }
        }

        private Label _lblInspNo;

        internal virtual FolderBrowserDialog FolderDlg1
        {
            get
            {
                return _FolderDlg1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _FolderDlg1 = value;
            }
        }

        private FolderBrowserDialog _FolderDlg1;

        internal virtual Label lblDataDir
        {
            get
            {
                return _lblDataDir;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDataDir = value;
            }
        }

        private Label _lblDataDir;

        internal virtual TextBox txtHeaderFile
        {
            get
            {
                return _txtHeaderFile;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtHeaderFile = value;
            }
        }

        private TextBox _txtHeaderFile;

        internal virtual TextBox txtObsDateTime
        {
            get
            {
                return _txtObsDateTime;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtObsDateTime = value;
            }
        }

        private TextBox _txtObsDateTime;

        internal virtual TextBox txtObsNo
        {
            get
            {
                return _txtObsNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtObsNo = value;
            }
        }

        private TextBox _txtObsNo;

        internal virtual Label lblObsNo
        {
            get
            {
                return _lblObsNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblObsNo = value;
            }
        }

        private Label _lblObsNo;

        internal virtual Label lblDepthStart
        {
            get
            {
                return _lblDepthStart;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDepthStart = value;
            }
        }

        private Label _lblDepthStart;

        internal virtual Label lblDepthEnd
        {
            get
            {
                return _lblDepthEnd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDepthEnd = value;
            }
        }

        private Label _lblDepthEnd;

        internal virtual TextBox txtDepthStart
        {
            get
            {
                return _txtDepthStart;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDepthStart = value;
            }
        }

        private TextBox _txtDepthStart;

        internal virtual TextBox txtDepthEnd
        {
            get
            {
                return _txtDepthEnd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDepthEnd = value;
            }
        }

        private TextBox _txtDepthEnd;

        internal virtual Label lblObsDateTime
        {
            get
            {
                return _lblObsDateTime;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblObsDateTime = value;
            }
        }

        private Label _lblObsDateTime;

        internal virtual Button btnOK
        {
            get
            {
                return _btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnOK = value;
            }
        }

        private Button _btnOK;

        internal virtual TextBox txtPipeDiameter
        {
            get
            {
                return _txtPipeDiameter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPipeDiameter = value;
            }
        }

        private TextBox _txtPipeDiameter;

        internal virtual Label lblPipeDiameter
        {
            get
            {
                return _lblPipeDiameter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPipeDiameter = value;
            }
        }

        private Label _lblPipeDiameter;

        internal virtual TextBox txtCameraHeight
        {
            get
            {
                return _txtCameraHeight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCameraHeight = value;
            }
        }

        private TextBox _txtCameraHeight;

        internal virtual Label lblCameraHeight
        {
            get
            {
                return _lblCameraHeight;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCameraHeight = value;
            }
        }

        private Label _lblCameraHeight;

        internal virtual TextBox txtOperator
        {
            get
            {
                return _txtOperator;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtOperator = value;
            }
        }

        private TextBox _txtOperator;

        internal virtual Label lblOperator
        {
            get
            {
                return _lblOperator;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblOperator = value;
            }
        }

        private Label _lblOperator;

        internal virtual TextBox txtWeather
        {
            get
            {
                return _txtWeather;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtWeather = value;
            }
        }

        private TextBox _txtWeather;

        internal virtual Label lblWeather
        {
            get
            {
                return _lblWeather;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblWeather = value;
            }
        }

        private Label _lblWeather;
        /// <summary>
        /// Creates every control and sets its position, size, tab order and label text between
        /// SuspendLayout and ResumeLayout, so layout runs once at the end instead of after each
        /// change. All data boxes are read-only. btnOK carries DialogResult.OK, so clicking it
        /// closes a modal dialog with that result. The form has a fixed border, no minimize or
        /// maximize box, stays on top and opens centred on its parent. DebuggerStepThrough makes
        /// the debugger step over this method.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lblSectName = new Label();
            txtSectName = new TextBox();
            txtSectNo = new TextBox();
            lblSectNo = new Label();
            txtInspName = new TextBox();
            lblInspName = new Label();
            txtInspNo = new TextBox();
            lblInspNo = new Label();
            txtObsDateTime = new TextBox();
            lblObsDateTime = new Label();
            FolderDlg1 = new FolderBrowserDialog();
            txtHeaderFile = new TextBox();
            lblDataDir = new Label();
            txtObsNo = new TextBox();
            lblObsNo = new Label();
            lblDepthStart = new Label();
            lblDepthEnd = new Label();
            txtDepthStart = new TextBox();
            txtDepthEnd = new TextBox();
            btnOK = new Button();
            txtPipeDiameter = new TextBox();
            lblPipeDiameter = new Label();
            txtCameraHeight = new TextBox();
            lblCameraHeight = new Label();
            txtOperator = new TextBox();
            lblOperator = new Label();
            txtWeather = new TextBox();
            lblWeather = new Label();
            SuspendLayout();
            // 
            // lblSectName
            // 
            lblSectName.Location = new Point(8, 36);
            lblSectName.Name = "lblSectName";
            lblSectName.Size = new Size(192, 16);
            lblSectName.TabIndex = 0;
            lblSectName.Text = "Section Name:";
            lblSectName.TextAlign = ContentAlignment.TopRight;
            // 
            // txtSectName
            // 
            txtSectName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtSectName.Location = new Point(208, 34);
            txtSectName.Name = "txtSectName";
            txtSectName.ReadOnly = true;
            txtSectName.Size = new Size(432, 20);
            txtSectName.TabIndex = 0;
            txtSectName.TabStop = false;
            // 
            // txtSectNo
            // 
            txtSectNo.Location = new Point(208, 12);
            txtSectNo.Name = "txtSectNo";
            txtSectNo.ReadOnly = true;
            txtSectNo.Size = new Size(72, 20);
            txtSectNo.TabIndex = 1;
            txtSectNo.TabStop = false;
            // 
            // lblSectNo
            // 
            lblSectNo.Location = new Point(8, 14);
            lblSectNo.Name = "lblSectNo";
            lblSectNo.Size = new Size(192, 16);
            lblSectNo.TabIndex = 4;
            lblSectNo.Text = "Section NO.:";
            lblSectNo.TextAlign = ContentAlignment.TopRight;
            // 
            // txtInspName
            // 
            txtInspName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtInspName.Location = new Point(208, 78);
            txtInspName.Name = "txtInspName";
            txtInspName.ReadOnly = true;
            txtInspName.Size = new Size(432, 20);
            txtInspName.TabIndex = 2;
            txtInspName.TabStop = false;
            // 
            // lblInspName
            // 
            lblInspName.Location = new Point(8, 80);
            lblInspName.Name = "lblInspName";
            lblInspName.Size = new Size(192, 16);
            lblInspName.TabIndex = 8;
            lblInspName.Text = "Inspection Name:";
            lblInspName.TextAlign = ContentAlignment.TopRight;
            // 
            // txtInspNo
            // 
            txtInspNo.Location = new Point(208, 56);
            txtInspNo.Name = "txtInspNo";
            txtInspNo.ReadOnly = true;
            txtInspNo.Size = new Size(72, 20);
            txtInspNo.TabIndex = 3;
            txtInspNo.TabStop = false;
            // 
            // lblInspNo
            // 
            lblInspNo.Location = new Point(8, 58);
            lblInspNo.Name = "lblInspNo";
            lblInspNo.Size = new Size(192, 16);
            lblInspNo.TabIndex = 10;
            lblInspNo.Text = "Inspection NO.:";
            lblInspNo.TextAlign = ContentAlignment.TopRight;
            // 
            // txtObsDateTime
            // 
            txtObsDateTime.Location = new Point(208, 167);
            txtObsDateTime.Name = "txtObsDateTime";
            txtObsDateTime.ReadOnly = true;
            txtObsDateTime.Size = new Size(144, 20);
            txtObsDateTime.TabIndex = 7;
            txtObsDateTime.TabStop = false;
            // 
            // lblObsDateTime
            // 
            lblObsDateTime.Location = new Point(8, 169);
            lblObsDateTime.Name = "lblObsDateTime";
            lblObsDateTime.Size = new Size(192, 16);
            lblObsDateTime.TabIndex = 12;
            lblObsDateTime.Text = "Observation Date/Time:";
            lblObsDateTime.TextAlign = ContentAlignment.TopRight;
            // 
            // txtHeaderFile
            // 
            txtHeaderFile.Location = new Point(208, 189);
            txtHeaderFile.Name = "txtHeaderFile";
            txtHeaderFile.ReadOnly = true;
            txtHeaderFile.Size = new Size(432, 20);
            txtHeaderFile.TabIndex = 8;
            txtHeaderFile.TabStop = false;
            // 
            // lblDataDir
            // 
            lblDataDir.Location = new Point(8, 191);
            lblDataDir.Name = "lblDataDir";
            lblDataDir.Size = new Size(192, 16);
            lblDataDir.TabIndex = 15;
            lblDataDir.Text = "Header File:";
            lblDataDir.TextAlign = ContentAlignment.TopRight;
            // 
            // txtObsNo
            // 
            txtObsNo.Location = new Point(208, 145);
            txtObsNo.Name = "txtObsNo";
            txtObsNo.ReadOnly = true;
            txtObsNo.Size = new Size(72, 20);
            txtObsNo.TabIndex = 4;
            txtObsNo.TabStop = false;
            // 
            // lblObsNo
            // 
            lblObsNo.Location = new Point(8, 147);
            lblObsNo.Name = "lblObsNo";
            lblObsNo.Size = new Size(192, 16);
            lblObsNo.TabIndex = 17;
            lblObsNo.Text = "Observation NO.:";
            lblObsNo.TextAlign = ContentAlignment.TopRight;
            // 
            // lblDepthStart
            // 
            lblDepthStart.Location = new Point(8, 213);
            lblDepthStart.Name = "lblDepthStart";
            lblDepthStart.Size = new Size(192, 16);
            lblDepthStart.TabIndex = 18;
            lblDepthStart.Text = "Depth Start";
            lblDepthStart.TextAlign = ContentAlignment.TopRight;
            // 
            // lblDepthEnd
            // 
            lblDepthEnd.Location = new Point(8, 235);
            lblDepthEnd.Name = "lblDepthEnd";
            lblDepthEnd.Size = new Size(192, 16);
            lblDepthEnd.TabIndex = 19;
            lblDepthEnd.Text = "Depth End";
            lblDepthEnd.TextAlign = ContentAlignment.TopRight;
            // 
            // txtDepthStart
            // 
            txtDepthStart.Location = new Point(208, 211);
            txtDepthStart.Name = "txtDepthStart";
            txtDepthStart.ReadOnly = true;
            txtDepthStart.Size = new Size(72, 20);
            txtDepthStart.TabIndex = 9;
            txtDepthStart.TabStop = false;
            // 
            // txtDepthEnd
            // 
            txtDepthEnd.Location = new Point(208, 233);
            txtDepthEnd.Name = "txtDepthEnd";
            txtDepthEnd.ReadOnly = true;
            txtDepthEnd.Size = new Size(72, 20);
            txtDepthEnd.TabIndex = 10;
            txtDepthEnd.TabStop = false;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Image = My.Resources.Resources.ok;
            btnOK.Location = new Point(208, 312);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 44);
            btnOK.TabIndex = 0;
            // 
            // txtPipeDiameter
            // 
            txtPipeDiameter.Location = new Point(208, 277);
            txtPipeDiameter.Name = "txtPipeDiameter";
            txtPipeDiameter.ReadOnly = true;
            txtPipeDiameter.Size = new Size(72, 20);
            txtPipeDiameter.TabIndex = 11;
            txtPipeDiameter.TabStop = false;
            // 
            // lblPipeDiameter
            // 
            lblPipeDiameter.Location = new Point(8, 280);
            lblPipeDiameter.Name = "lblPipeDiameter";
            lblPipeDiameter.Size = new Size(192, 17);
            lblPipeDiameter.TabIndex = 24;
            lblPipeDiameter.Text = "Pipe Diameter";
            lblPipeDiameter.TextAlign = ContentAlignment.TopRight;
            // 
            // txtCameraHeight
            // 
            txtCameraHeight.Location = new Point(208, 255);
            txtCameraHeight.Name = "txtCameraHeight";
            txtCameraHeight.ReadOnly = true;
            txtCameraHeight.Size = new Size(72, 20);
            txtCameraHeight.TabIndex = 12;
            txtCameraHeight.TabStop = false;
            // 
            // lblCameraHeight
            // 
            lblCameraHeight.Location = new Point(8, 257);
            lblCameraHeight.Name = "lblCameraHeight";
            lblCameraHeight.Size = new Size(192, 16);
            lblCameraHeight.TabIndex = 26;
            lblCameraHeight.Text = "Camera Height";
            lblCameraHeight.TextAlign = ContentAlignment.TopRight;
            // 
            // txtOperator
            // 
            txtOperator.Location = new Point(208, 100);
            txtOperator.Name = "txtOperator";
            txtOperator.ReadOnly = true;
            txtOperator.Size = new Size(144, 20);
            txtOperator.TabIndex = 5;
            txtOperator.TabStop = false;
            // 
            // lblOperator
            // 
            lblOperator.Location = new Point(8, 102);
            lblOperator.Name = "lblOperator";
            lblOperator.Size = new Size(192, 16);
            lblOperator.TabIndex = 28;
            lblOperator.Text = "InspOperator:";
            lblOperator.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtWeather
            // 
            txtWeather.Location = new Point(208, 123);
            txtWeather.Name = "txtWeather";
            txtWeather.ReadOnly = true;
            txtWeather.Size = new Size(144, 20);
            txtWeather.TabIndex = 6;
            txtWeather.TabStop = false;
            // 
            // lblWeather
            // 
            lblWeather.Location = new Point(8, 126);
            lblWeather.Name = "lblWeather";
            lblWeather.Size = new Size(192, 16);
            lblWeather.TabIndex = 30;
            lblWeather.Text = "InspWeather:";
            lblWeather.TextAlign = ContentAlignment.TopRight;
            // 
            // dlgInsp
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(650, 363);
            Controls.Add(txtWeather);
            Controls.Add(lblWeather);
            Controls.Add(txtOperator);
            Controls.Add(lblOperator);
            Controls.Add(txtCameraHeight);
            Controls.Add(lblCameraHeight);
            Controls.Add(txtPipeDiameter);
            Controls.Add(lblPipeDiameter);
            Controls.Add(btnOK);
            Controls.Add(txtDepthEnd);
            Controls.Add(txtDepthStart);
            Controls.Add(txtObsNo);
            Controls.Add(txtHeaderFile);
            Controls.Add(txtObsDateTime);
            Controls.Add(txtInspNo);
            Controls.Add(txtInspName);
            Controls.Add(txtSectNo);
            Controls.Add(txtSectName);
            Controls.Add(lblDepthEnd);
            Controls.Add(lblDepthStart);
            Controls.Add(lblObsNo);
            Controls.Add(lblDataDir);
            Controls.Add(lblObsDateTime);
            Controls.Add(lblInspNo);
            Controls.Add(lblInspName);
            Controls.Add(lblSectNo);
            Controls.Add(lblSectName);
            Font = new Font("Microsoft Sans Serif", 8F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgInsp";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Inspection Information";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
