/*
 * Runs a dialog that measures a diameter from three laser readings, using three camera constants
 * read from the OSD device and the rotation and pan angles taken at three points. Load sets up the
 * buttons and captions, and Shown then reads the device IDs and constants, restores the saved
 * camera type and starts the timer. After that, the timer keeps redrawing a live angle display
 * while each measure button stores one rotation/pan pair. Once all three pairs exist and are far
 * enough apart, CalculateDiameter turns them into points, fits a circle through them and enables
 * OK. On closing, the chosen camera type is saved, and simulation mode replaces the device angles
 * with the trackbar values.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.ResourcesPool;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
    internal class dlgIbakDMLaser : Form
    {
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgIbakDMLaser";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WINFORM;
        /// <summary>
        /// Communication object passed into the constructor; every device read and command in this
        /// dialog goes through it.
        /// </summary>
        private ValvaRiaCOMM m_ValvaRiaCOMM;
        private ValvaRiaCOMM.Devices m_OSDDeviceID;
        /// <summary>
        /// Device that supplies the pan angle, set in Shown; timer1_Tick picks its display offsets
        /// from it.
        /// </summary>
        private ValvaRiaCOMM.Devices m_ValueDeviceID;

        /// <summary>
        /// Feature value queried in Shown; a value of 1 makes GetRotationAngle read the
        /// tilt-corrected rotation angle.
        /// </summary>
        private int m_PanTiltRotateMode;

        /// <summary>
        /// Constants read in ReadCamData, all zero when the read fails; CalculateDiameter treats
        /// the first two as tenths of a degree and divides the third by ten.
        /// </summary>
        private double m_CameraConst1;
        private double m_CameraConst2;
        private double m_CameraConst3;

        private double[,] m_MesaurementValues = new double[3, 2]; // per measuring point: 0 = rotation angle, 1 = pan angle
        /// <summary>
        /// Bit mask of stored points: bit 0x01, 0x02 and 0x04 for points 1 to 3. 0x07 means all
        /// three were measured; bits are never cleared, so re-measuring a point just overwrites its
        /// angles.
        /// </summary>
        private int m_MesaurementValuesValid;

        /// <summary>
        /// Pens are created once and reused on every timer tick, and Dispose releases them.
        /// </summary>
        private Pen m_PenBlack = new Pen(Color.Black, 2);
        private Pen m_PenGreen = new Pen(Color.Green, 4);
        private Pen m_PenRed = new Pen(Color.Red, 4);

        /// <summary>
        /// Translated error texts filled by InitLanguage, which runs in Load before Shown needs
        /// them.
        /// </summary>
        private string m_MsgErrCamConst;
        private string m_MsgErrCalcDiameter;

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private RadioButton radCamOrion;
        private RadioButton radCamArgus5;
        private Label lblTxtCamConst1;
        private Label lblCamConst1;
        private Label lblPanAngle;
        private Label lblTxtPanAngle;
        private Label lblRotationAngle;
        private Label lblTxtRotationAngle;
        private Label lblCamConst3;
        private Label lblTxtCamConst3;
        private Label lblCamConst2;
        private Label lblTxtCamConst2;
        private PictureBox picCamera;
        private Label lblMeasurePoint3;
        private Button btnMeasurePoint3;
        private Label lblMeasurePoint2;
        private Button btnMeasurePoint2;
        private Label lblMeasurePoint1;
        private Button btnMeasurePoint1;
        private Label lblDiameter;
        private Label lblTxtDiameter;
        private CheckBox chkSimulation;
        private Label label1;
        private TrackBar trkRotationAngle;
        private TrackBar trkPanAngle;
        private Label label2;
        private Timer timer1;
        private Panel pnlCamera;
        private Label lblPnlCamera;
        private Panel pnlCameraValues;
        private Label lblPnlCameraValues;
        private Panel pnlMeasurement;
        private Label lblPnlMeasurement;
        private Panel pnlResult;
        private Label lblPnlResult;

        /// <summary>
        /// The integer values are what gets stored in the IbakCameraType setting, so changing them
        /// changes how saved settings are read back.
        /// </summary>
        private enum Cameras : int
        {
            Argus5 = 0,
            Orion = 1,
        }

        public dlgIbakDMLaser(ValvaRiaCOMM WCCOMM)
        {
            InitializeComponent();

            m_ValvaRiaCOMM = WCCOMM;
        }

        private void dlgIbakDMLaser_Load(object sender, EventArgs e)
        {
            try
            {
                // Optional Simulation (uses settings in the configuration)
                if ((bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakEnableSimMeasurement, "", 0) == false)
                {
                    chkSimulation.Visible = false;
                    ClientSize = new Size(ClientSize.Width, btnCancel.Top + btnCancel.Height + 5);
                }

                btnOK.Image = ImageResources.ButtonIcon32x32("Ok");
                btnOK.Text = "";
                btnOK.Enabled = false;

                btnCancel.Image = ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text = "";

                // Backing bitmap sized to the picture box; timer1_Tick draws into it and Dispose
                // frees it.
                picCamera.Image = new Bitmap(picCamera.ClientSize.Width, picCamera.ClientSize.Height);

                // Load all the language captions etc.
                InitLanguage();
            }
            catch (Exception Except)
            {
                // With a debugger attached the exception is shown and the dialog keeps loading;
                // otherwise it is rethrown to the caller.
                if (Debugger.IsAttached)
                {
                    MessageBox.Show(Except.ToString(), "Exception in dlgIbakDMLaser_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    throw;
                }
            }
        }

        private void dlgIbakDMLaser_Shown(object sender, EventArgs e)
        {
            // Device IDs and the panel mode are set before the timer starts, because every tick
            // reads them.
            m_OSDDeviceID = m_ValvaRiaCOMM.GetDeviceID(Functions.OSD);
            m_ValueDeviceID = m_ValvaRiaCOMM.GetDeviceOfValue(Values.PanAngle).m_DeviceInfo.DeviceID;

            m_PanTiltRotateMode = m_ValvaRiaCOMM.QueryFeature(Functions.IbakControlPanelMode, 0);

            ReadCamData();

            // Any stored value other than Orion, unknown ones included, selects Argus 5.
            switch ((int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType, "", 0))
            {
                case (int)Cameras.Orion:
                    radCamOrion.Checked = true;
                    break;

                case (int)Cameras.Argus5:
                default:
                    radCamArgus5.Checked = true;
                    break;
            }

            // Enabled only now, so the first tick happens after the constants and mode are known;
            // ticks every 200 ms.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs for OK, Cancel and any other close; it switches the panorama mode back to 0
        /// (ReadCamData set it to 1) and stores whichever camera radio button is checked.
        /// </summary>
        private void dlgIbakDMLaser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Switch back to normal OSD control
            m_ValvaRiaCOMM.ExecuteFunction(Functions.OSDPanoramaMode, 0, 0, 0);

            // Save settings
            if (radCamArgus5.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType, (int)Cameras.Argus5, "", 0);
            }
            else if (radCamOrion.Checked)
            {
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.IbakCameraType, (int)Cameras.Orion, "", 0);

            }
        }

        /// <summary>
        /// Reached only once btnMeasurePoint_Click has enabled OK after a successful calculation.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shared click handler for the three measure buttons; the sender picks the array row, the
        /// target label and the validity bit.
        /// </summary>
        private void btnMeasurePoint_Click(object sender, EventArgs e)
        {
            int Index;
            Label lblTarget;

            if (sender == btnMeasurePoint1)
            {
                Index = 0;
                lblTarget = lblMeasurePoint1;
                m_MesaurementValuesValid |= 0x0001;
            }
            else if (sender == btnMeasurePoint2)
            {
                Index = 1;
                lblTarget = lblMeasurePoint2;
                m_MesaurementValuesValid |= 0x0002;
            }
            else if (sender == btnMeasurePoint3)
            {
                Index = 2;
                lblTarget = lblMeasurePoint3;
                m_MesaurementValuesValid |= 0x0004;
            }
            else
            {
                return;
            }

            // Stores the raw angles from GetRotationAngle and GetPanAngle, without the per-device
            // offsets that timer1_Tick adds for display.
            m_MesaurementValues[Index, 0] = GetRotationAngle();
            m_MesaurementValues[Index, 1] = GetPanAngle();

            lblTarget.Text = m_MesaurementValues[Index, 0].ToString("0.0") + "°";
            // Any new reading voids the earlier result until a new calculation succeeds.
            lblDiameter.Text = "----";

            btnOK.Enabled = false;

            // Rotation angles must differ pairwise by at least 30 degrees, and all three points
            // must be set. Example: 10, 45 and 80 pass, while 10, 30 and 80 fail because 10 and 30
            // differ by only 20. Rows not yet measured hold 0 but are rejected by the mask.
            if ((Math.Abs(m_MesaurementValues[0, 0] - m_MesaurementValues[1, 0]) >= 30) &&
                (Math.Abs(m_MesaurementValues[0, 0] - m_MesaurementValues[2, 0]) >= 30) &&
                (Math.Abs(m_MesaurementValues[1, 0] - m_MesaurementValues[2, 0]) >= 30) &&
                m_MesaurementValuesValid == 0x07)
            {
                Cameras Camera = radCamArgus5.Checked ? Cameras.Argus5 : Cameras.Orion;

                if (CalculateDiameter(Camera, m_CameraConst1, m_CameraConst2, m_CameraConst3, m_MesaurementValues, out double Diameter))
                {
                    lblDiameter.Text = Diameter.ToString("0.0") + "mm";
                    btnOK.Enabled = true;
                }
                else
                {
                    MessageBox.Show(m_MsgErrCalcDiameter, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void chkSimulation_CheckedChanged(object sender, EventArgs e)
        {
            // Fills fixed constants only when the box is checked and no real constants were read;
            // unchecking leaves them in place.
            if (chkSimulation.Checked && m_CameraConst1 == 0 && m_CameraConst2 == 0 && m_CameraConst3 == 0)
            {
                m_CameraConst1 = 97;
                m_CameraConst2 = 88;
                m_CameraConst3 = 305;

                lblCamConst1.Text = m_CameraConst1.ToString("0");
                lblCamConst2.Text = m_CameraConst2.ToString("0");
                lblCamConst3.Text = m_CameraConst3.ToString("0");
            }
        }

        private void InitLanguage()
        {
            Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "TitleDiameter", "IBAK Diameter Measurement");

            lblPnlCamera.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpCamera", "Camera");
            lblPnlCameraValues.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpCameraValues", "Camera values");
            lblPnlMeasurement.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpMeasurement", "Measurement");
            lblPnlResult.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpResult", "Result");

            // The last argument fills the {0} placeholder of the text returned for the key, so one
            // key serves all three labels.
            lblTxtCamConst1.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblCamConst", "Constant {0}", "1");
            lblTxtCamConst2.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblCamConst", "Constant {0}", "2");
            lblTxtCamConst3.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblCamConst", "Constant {0}", "3");
            lblTxtRotationAngle.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblRotationAngle", "Rotation angle");
            lblTxtPanAngle.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblPanAngle", "Pan angle");

            btnMeasurePoint1.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnMeasurePoint", "Measure point {0}", "1");
            btnMeasurePoint2.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnMeasurePoint", "Measure point {0}", "2");
            btnMeasurePoint3.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnMeasurePoint", "Measure point {0}", "3");
            lblTxtDiameter.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblDiameter", "Diameter");

            m_MsgErrCamConst = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrCamConst", "The camera constants can't be retrieved. \r\nMaybe the OSD is not connected or \r\nit does not support the required functions");
            m_MsgErrCalcDiameter = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrCalcDiameter", "The calculation was not successful. Please check the values.");
        }

        private void ReadCamData()
        {
            // Read gauge OSD data
            m_ValvaRiaCOMM.ExecuteFunction(Functions.OSDUpdate, 0, 0, 0);
            m_ValvaRiaCOMM.ExecuteFunction(Functions.OSDPanoramaMode, 1, 0, 0);

            m_CameraConst1 = m_ValvaRiaCOMM.GetValue(Values.CamConst1, out bool Okay);
            m_CameraConst2 = m_ValvaRiaCOMM.GetValue(Values.CamConst2, out Okay);
            m_CameraConst3 = m_ValvaRiaCOMM.GetValue(Values.CamConst3, out Okay);

            // Zeroing all three on failure gives the all-zero state that
            // chkSimulation_CheckedChanged tests for.
            if (!Okay || m_CameraConst1 == 0 || m_CameraConst2 == 0 || m_CameraConst3 == 0)
            {
                MessageBox.Show(m_MsgErrCamConst, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_CameraConst1 = 0;
                m_CameraConst2 = 0;
                m_CameraConst3 = 0;
            }

            lblCamConst1.Text = m_CameraConst1.ToString("0.0");
            lblCamConst2.Text = m_CameraConst2.ToString("0.0");
            lblCamConst3.Text = m_CameraConst3.ToString("0.0");
        }

        private double GetRotationAngle()
        {
            double Angle;

            // In simulation the trackbar value (-210 to 210) is used directly; otherwise the
            // device value is returned and its Okay flag is ignored.
            if (chkSimulation.Checked)
            {
                Angle = trkRotationAngle.Value;
            }
            else
            {
                switch (m_PanTiltRotateMode)
                {
                    // Mode 1 reads the tilt-corrected rotation value; every other mode reads the
                    // plain rotate angle.
                    case 1:     // with tilt correction
                        Angle = m_ValvaRiaCOMM.GetValue(Values.PTRCRotationAngle, out bool Okay);
                        break;

                    default:
                        Angle = m_ValvaRiaCOMM.GetValue(Values.RotateAngle, out Okay);
                        break;
                }
            }
            return Angle;
        }

        private double GetPanAngle()
        {
            double Angle;

            if (chkSimulation.Checked)
            {
                Angle = trkPanAngle.Value;
            }
            else
            {
                Angle = m_ValvaRiaCOMM.GetValue(Values.PanAngle, out bool Okay);
            }
            return Angle;
        }

        /// <summary>
        /// True in simulation; otherwise it reads the pan angle only for the success flag and
        /// ignores the value.
        /// </summary>
        private bool Connected()
        {
            if (chkSimulation.Checked)
            {
                return true;
            }

            m_ValvaRiaCOMM.GetValue(Values.PanAngle, out bool Okay);
            return Okay;
        }

        // Calculation of the diameter
        private bool CalculateDiameter(Cameras camera, double CamConst1, double CamConst2, double CamConst3, double[,] MeasuringValues, out double Diameter)
        {
            try
            {
                double distCam1;
                double distCam2;
                double[] x = new double[3];
                double[] y = new double[3];
                double[] dist = new double[3];
                double beta = new double();
                double alpha;
                double phi;
                double baseline;
                double tilt;

                // Constants are in tenths of a degree: 2*PI/3600 is PI/1800, so a value of 97
                // means 9.7 degrees, about 0.169 rad.
                double Const1Rad = CamConst1 * 2 * Math.PI / 3600;
                double Const2Rad = CamConst2 * 2 * Math.PI / 3600;

                // distances and sensor angles vary depending on the camera
                switch (camera)
                {
                    case Cameras.Argus5:
                        distCam1 = 147.54;
                        distCam2 = 247.74;
                        // Baseline and alpha depend only on the two constants and the camera's two
                        // fixed distances; each camera has its own sign layout.
                        baseline = distCam1 * (-1 / (distCam1 - distCam2) * (distCam2 * Math.Tan(Const2Rad) + distCam1 * Math.Tan(Const1Rad)) + Math.Tan(Const1Rad));
                        alpha = -Math.Atan((distCam1 - distCam2) / (distCam2 * Math.Tan(Const2Rad) + distCam1 * Math.Tan(Const1Rad)));
                        break;

                    case Cameras.Orion:
                        distCam1 = 171.85;
                        distCam2 = 271.43;
                        baseline = distCam1 * (1 / (distCam1 - distCam2) * ((-distCam2 * Math.Tan(Const2Rad) + distCam1 * Math.Tan(Const1Rad))) - Math.Tan(Const1Rad));
                        alpha = Math.Atan((distCam1 - distCam2) / (-distCam2 * Math.Tan(Const2Rad) + distCam1 * Math.Tan(Const1Rad)));
                        break;

                    default:
                        distCam1 = 0;
                        distCam2 = 0;
                        baseline = 0;
                        alpha = 0;
                        break;
                }

                // calculate the distances to the reflected points of the measuring beam
                for (int i = 0; i <= 2; i++)
                {
                    // CamConst3/10 shifts the pan angle. Example: constant 305 and pan 90 give phi
                    // 30.5, so beta is 59.5 degrees in radians and phi <= 90 picks the subtracting
                    // branch.
                    phi = 90 + CamConst3 / 10 - MeasuringValues[i, 1]; // use phi as measuring angle
                    // 0.017453292519943296 is PI/180, converting degrees to radians; tilt is 0 at
                    // a rotation of 90 degrees.
                    beta = 0.017453292519943296 * Math.Abs(90 - phi);
                    tilt = 0.017453292519943296 * (MeasuringValues[i, 0] - 90);

                    if (phi > 90)
                    {
                        dist[i] = baseline / (1 / Math.Tan(alpha) + Math.Tan(beta));
                    }
                    else
                    {
                        dist[i] = baseline / (1 / Math.Tan(alpha) - Math.Tan(beta));
                    }

                    // Polar to Cartesian with tilt measured from the y axis: a rotation of 90 puts
                    // the point at (0, dist).
                    x[i] = Math.Sin(tilt) * dist[i];
                    y[i] = Math.Cos(tilt) * dist[i];
                }


                // calculate the circle through the three points
                double NN = (-x[2] * y[1] + y[2] * x[1] - x[0] * y[2] + x[0] * y[1] + y[0] * x[2] - y[0] * x[1]);
                double C = -((y[2] * y[2] * x[0] * y[1]) - (x[2] * x[0] * x[0] * y[1]) + (x[0] * x[0] * y[2] * x[1]) - (y[2] * x[0] * x[1] * x[1]) - (y[2] * x[0] * y[1] * y[1]) + (y[2] * y[0] * y[0] * x[1])
                                    + (x[2] * x[2] * x[0] * y[1]) - (x[2] * x[2] * y[0] * x[1]) - (y[2] * y[2] * y[0] * x[1]) + (x[1] * x[1] * y[0] * x[2]) + (y[1] * y[1] * y[0] * x[2]) - (y[1] * y[0] * y[0] * x[2])) / NN;
                double A = (((y[2] * x[1] * x[1]) - (y[0] * x[1] * x[1]) + (y[0] * x[2] * x[2]) - (x[0] * x[0] * y[2]) + (y[1] * y[1] * y[2]) - (y[1] * y[2] * y[2]) + (y[1] * y[0] * y[0]) - (x[2] * x[2] * y[1]) - (y[2] * y[0] * y[0]) + (x[0] * x[0] * y[1]) - (y[1] * y[1] * y[0]) + (y[2] * y[2] * y[0])) / NN);
                double B = (((x[2] * x[1] * x[1]) + (x[2] * y[1] * y[1]) - (x[2] * x[2] * x[1]) - (y[2] * y[2] * x[1]) + (x[0] * x[2] * x[2]) + (x[0] * y[2] * y[2]) - (x[0] * x[1] * x[1]) - (x[0] * y[1] * y[1]) - (x[0] * x[0] * x[2]) + (x[0] * x[0] * x[1])
                                    - (y[0] * y[0] * x[2]) + (y[0] * y[0] * x[1])) / NN);
                // The coefficients describe the circle x²+y²-Ax-By+C=0, so the centre is (A/2,
                // B/2) and the radius squared is X²+Y²-C; a negative value gives NaN from Sqrt.
                double X = (A / 2);
                double Y = (B / 2);
                double DIAM = Math.Sqrt(X * X + Y * Y - C);    // result is the radius

                if (double.IsNaN(DIAM) || double.IsInfinity(DIAM))
                {
                    Diameter = 0;
                    return false;
                }

                Diameter = 2 * DIAM;

                return true;
            }
            catch
            {
                Diameter = 0;
                return false;
            }
        }

        /// <summary>
        /// Live display only; measurements never use these adjusted values. LineLength uses integer
        /// division: a width of 176 gives 78.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            float LineLength;
            double Rotation;
            double Pan;
            double PanQuotient;
            float ptX;
            float ptY;

            LineLength = picCamera.ClientSize.Width / 2 - 10;

            Rotation = GetRotationAngle();
            Pan = GetPanAngle();

            if (!Connected())
            {
                lblRotationAngle.Text = "---";
                lblPanAngle.Text = "---";
                pnlCameraValues.BackColor = Color.Red;
            }
            else
            {
                pnlCameraValues.BackColor = SystemColors.Control;

                if (!chkSimulation.Checked)
                {
                    // Offsets apply only to real device values: none for the control panel,
                    // rotation-90 with pan mirrored about 120 for the EDE7, and rotation+90 for
                    // every other device.
                    switch (m_ValueDeviceID)
                    {
                        case ValvaRiaCOMM.Devices.IbakControlPanel:
                            break;

                        case ValvaRiaCOMM.Devices.IbakEDE7:
                            Rotation = Rotation - 90;
                            Pan = 120 - Pan;
                            break;

                        default:
                            Rotation = Rotation + 90;
                            break;
                    }
                }

                lblRotationAngle.Text = Rotation.ToString("0.0") + "°";
                lblPanAngle.Text = Pan.ToString("0.0") + "°";

                Graphics Gfx = Graphics.FromImage(picCamera.Image);
                // Moves the origin to the centre of the picture box, so the circle and the pointer
                // are drawn around (0,0).
                Gfx.TranslateTransform(picCamera.ClientSize.Width / 2, picCamera.ClientSize.Height / 2);
                Gfx.Clear(SystemColors.Control);

                Gfx.DrawEllipse(m_PenBlack, -LineLength, -LineLength, 2 * LineLength, 2 * LineLength);

                // A pan of 90 maps to the full circle radius: with LineLength 78, a pan of 45
                // gives 39.
                PanQuotient = Pan * LineLength / 90;

                Rotation = Rotation * (Math.PI / 180); // convert to radians
                ptX = (float)(Math.Sin(Rotation) * PanQuotient);
                // Screen y grows downwards, so the cosine is negated: rotation 0 points straight
                // up and 90 points right. A negative pan puts the dot on the opposite side and
                // draws the line red.
                ptY = -(float)(Math.Cos(Rotation) * PanQuotient);

                Gfx.FillEllipse(Brushes.Black, ptX - 8, ptY - 8, 16, 16);
                Gfx.DrawLine(PanQuotient >= 0 ? m_PenGreen : m_PenRed, 0, 0, ptX, ptY);

                // The Graphics is released every tick; Refresh then shows the updated bitmap.
                Gfx.Dispose();
                picCamera.Refresh();
            }

        }

        /// <summary>
        /// Also frees the pens and the bitmap created in Load, which the designer container does
        /// not own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_PenBlack.Dispose();
                m_PenGreen.Dispose();
                m_PenRed.Dispose();
                picCamera.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The simulation trackbars span -210 to 210 for
        /// rotation and -160 to 160 for pan (default 90), and the timer is created disabled with a
        /// 200 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            radCamOrion = new RadioButton();
            radCamArgus5 = new RadioButton();
            lblPanAngle = new Label();
            lblTxtPanAngle = new Label();
            lblRotationAngle = new Label();
            lblTxtRotationAngle = new Label();
            lblCamConst3 = new Label();
            lblTxtCamConst3 = new Label();
            lblCamConst2 = new Label();
            lblTxtCamConst2 = new Label();
            lblCamConst1 = new Label();
            lblTxtCamConst1 = new Label();
            picCamera = new PictureBox();
            lblMeasurePoint3 = new Label();
            btnMeasurePoint3 = new Button();
            lblMeasurePoint2 = new Label();
            btnMeasurePoint2 = new Button();
            lblMeasurePoint1 = new Label();
            btnMeasurePoint1 = new Button();
            lblDiameter = new Label();
            lblTxtDiameter = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            chkSimulation = new CheckBox();
            label1 = new Label();
            trkRotationAngle = new TrackBar();
            trkPanAngle = new TrackBar();
            label2 = new Label();
            timer1 = new Timer(components);
            pnlCamera = new Panel();
            lblPnlCamera = new Label();
            pnlCameraValues = new Panel();
            lblPnlCameraValues = new Label();
            pnlMeasurement = new Panel();
            lblPnlMeasurement = new Label();
            pnlResult = new Panel();
            lblPnlResult = new Label();
            ((ISupportInitialize)picCamera).BeginInit();
            ((ISupportInitialize)trkRotationAngle).BeginInit();
            ((ISupportInitialize)trkPanAngle).BeginInit();
            pnlCamera.SuspendLayout();
            pnlCameraValues.SuspendLayout();
            pnlMeasurement.SuspendLayout();
            pnlResult.SuspendLayout();
            SuspendLayout();
            //
            // radCamOrion
            //
            radCamOrion.AutoSize = true;
            radCamOrion.Location = new Point(88, 16);
            radCamOrion.Name = "radCamOrion";
            radCamOrion.Size = new Size(50, 17);
            radCamOrion.TabIndex = 1;
            radCamOrion.TabStop = true;
            radCamOrion.Text = "Orion";
            radCamOrion.UseVisualStyleBackColor = true;
            //
            // radCamArgus5
            //
            radCamArgus5.AutoSize = true;
            radCamArgus5.Location = new Point(8, 16);
            radCamArgus5.Name = "radCamArgus5";
            radCamArgus5.Size = new Size(61, 17);
            radCamArgus5.TabIndex = 0;
            radCamArgus5.TabStop = true;
            radCamArgus5.Text = "Argus 5";
            radCamArgus5.UseVisualStyleBackColor = true;
            //
            // lblPanAngle
            //
            lblPanAngle.AutoSize = true;
            lblPanAngle.Location = new Point(232, 32);
            lblPanAngle.Name = "lblPanAngle";
            lblPanAngle.Size = new Size(16, 13);
            lblPanAngle.TabIndex = 9;
            lblPanAngle.Text = "---";
            //
            // lblTxtPanAngle
            //
            lblTxtPanAngle.AutoSize = true;
            lblTxtPanAngle.Location = new Point(144, 32);
            lblTxtPanAngle.Name = "lblTxtPanAngle";
            lblTxtPanAngle.Size = new Size(55, 13);
            lblTxtPanAngle.TabIndex = 8;
            lblTxtPanAngle.Text = "Pan angle";
            //
            // lblRotationAngle
            //
            lblRotationAngle.AutoSize = true;
            lblRotationAngle.Location = new Point(103, 31);
            lblRotationAngle.Name = "lblRotationAngle";
            lblRotationAngle.Size = new Size(16, 13);
            lblRotationAngle.TabIndex = 7;
            lblRotationAngle.Text = "---";
            //
            // lblTxtRotationAngle
            //
            lblTxtRotationAngle.AutoSize = true;
            lblTxtRotationAngle.Location = new Point(7, 31);
            lblTxtRotationAngle.Name = "lblTxtRotationAngle";
            lblTxtRotationAngle.Size = new Size(76, 13);
            lblTxtRotationAngle.TabIndex = 6;
            lblTxtRotationAngle.Text = "Rotation angle";
            //
            // lblCamConst3
            //
            lblCamConst3.AutoSize = true;
            lblCamConst3.Location = new Point(344, 16);
            lblCamConst3.Name = "lblCamConst3";
            lblCamConst3.Size = new Size(16, 13);
            lblCamConst3.TabIndex = 5;
            lblCamConst3.Text = "---";
            //
            // lblTxtCamConst3
            //
            lblTxtCamConst3.AutoSize = true;
            lblTxtCamConst3.Location = new Point(264, 16);
            lblTxtCamConst3.Name = "lblTxtCamConst3";
            lblTxtCamConst3.Size = new Size(58, 13);
            lblTxtCamConst3.TabIndex = 4;
            lblTxtCamConst3.Text = "Constant 3";
            //
            // lblCamConst2
            //
            lblCamConst2.AutoSize = true;
            lblCamConst2.Location = new Point(232, 16);
            lblCamConst2.Name = "lblCamConst2";
            lblCamConst2.Size = new Size(16, 13);
            lblCamConst2.TabIndex = 3;
            lblCamConst2.Text = "---";
            //
            // lblTxtCamConst2
            //
            lblTxtCamConst2.AutoSize = true;
            lblTxtCamConst2.Location = new Point(143, 15);
            lblTxtCamConst2.Name = "lblTxtCamConst2";
            lblTxtCamConst2.Size = new Size(58, 13);
            lblTxtCamConst2.TabIndex = 2;
            lblTxtCamConst2.Text = "Constant 2";
            //
            // lblCamConst1
            //
            lblCamConst1.AutoSize = true;
            lblCamConst1.Location = new Point(104, 16);
            lblCamConst1.Name = "lblCamConst1";
            lblCamConst1.Size = new Size(16, 13);
            lblCamConst1.TabIndex = 1;
            lblCamConst1.Text = "---";
            //
            // lblTxtCamConst1
            //
            lblTxtCamConst1.AutoSize = true;
            lblTxtCamConst1.Location = new Point(7, 15);
            lblTxtCamConst1.Name = "lblTxtCamConst1";
            lblTxtCamConst1.Size = new Size(58, 13);
            lblTxtCamConst1.TabIndex = 0;
            lblTxtCamConst1.Text = "Constant 1";
            //
            // picCamera
            //
            picCamera.Location = new Point(200, 8);
            picCamera.Name = "picCamera";
            picCamera.Size = new Size(176, 176);
            picCamera.TabIndex = 13;
            picCamera.TabStop = false;
            //
            // lblMeasurePoint3
            //
            lblMeasurePoint3.AutoSize = true;
            lblMeasurePoint3.Location = new Point(144, 96);
            lblMeasurePoint3.Name = "lblMeasurePoint3";
            lblMeasurePoint3.Size = new Size(16, 13);
            lblMeasurePoint3.TabIndex = 12;
            lblMeasurePoint3.Text = "---";
            //
            // btnMeasurePoint3
            //
            btnMeasurePoint3.Location = new Point(8, 88);
            btnMeasurePoint3.Name = "btnMeasurePoint3";
            btnMeasurePoint3.Size = new Size(120, 24);
            btnMeasurePoint3.TabIndex = 11;
            btnMeasurePoint3.Text = "Measure point 3";
            btnMeasurePoint3.UseVisualStyleBackColor = true;
            btnMeasurePoint3.Click += new EventHandler(btnMeasurePoint_Click);
            //
            // lblMeasurePoint2
            //
            lblMeasurePoint2.AutoSize = true;
            lblMeasurePoint2.Location = new Point(144, 64);
            lblMeasurePoint2.Name = "lblMeasurePoint2";
            lblMeasurePoint2.Size = new Size(16, 13);
            lblMeasurePoint2.TabIndex = 10;
            lblMeasurePoint2.Text = "---";
            //
            // btnMeasurePoint2
            //
            btnMeasurePoint2.Location = new Point(8, 56);
            btnMeasurePoint2.Name = "btnMeasurePoint2";
            btnMeasurePoint2.Size = new Size(120, 24);
            btnMeasurePoint2.TabIndex = 9;
            btnMeasurePoint2.Text = "Measure point 2";
            btnMeasurePoint2.UseVisualStyleBackColor = true;
            btnMeasurePoint2.Click += new EventHandler(btnMeasurePoint_Click);
            //
            // lblMeasurePoint1
            //
            lblMeasurePoint1.AutoSize = true;
            lblMeasurePoint1.Location = new Point(144, 32);
            lblMeasurePoint1.Name = "lblMeasurePoint1";
            lblMeasurePoint1.Size = new Size(16, 13);
            lblMeasurePoint1.TabIndex = 8;
            lblMeasurePoint1.Text = "---";
            //
            // btnMeasurePoint1
            //
            btnMeasurePoint1.Location = new Point(8, 24);
            btnMeasurePoint1.Name = "btnMeasurePoint1";
            btnMeasurePoint1.Size = new Size(120, 24);
            btnMeasurePoint1.TabIndex = 0;
            btnMeasurePoint1.Text = "Measure point 1";
            btnMeasurePoint1.UseVisualStyleBackColor = true;
            btnMeasurePoint1.Click += new EventHandler(btnMeasurePoint_Click);
            //
            // lblDiameter
            //
            lblDiameter.AutoSize = true;
            lblDiameter.Location = new Point(103, 23);
            lblDiameter.Name = "lblDiameter";
            lblDiameter.Size = new Size(16, 13);
            lblDiameter.TabIndex = 3;
            lblDiameter.Text = "---";
            //
            // lblTxtDiameter
            //
            lblTxtDiameter.AutoSize = true;
            lblTxtDiameter.Location = new Point(7, 23);
            lblTxtDiameter.Name = "lblTxtDiameter";
            lblTxtDiameter.Size = new Size(52, 13);
            lblTxtDiameter.TabIndex = 2;
            lblTxtDiameter.Text = "Diameter:";
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(216, 392);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(50, 50);
            btnCancel.TabIndex = 37;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            btnOK.Location = new Point(160, 392);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(50, 50);
            btnOK.TabIndex = 36;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // chkSimulation
            //
            chkSimulation.AutoSize = true;
            chkSimulation.Location = new Point(8, 400);
            chkSimulation.Name = "chkSimulation";
            chkSimulation.Size = new Size(74, 17);
            chkSimulation.TabIndex = 38;
            chkSimulation.Text = "Simulation";
            chkSimulation.UseVisualStyleBackColor = true;
            chkSimulation.CheckedChanged += new EventHandler(chkSimulation_CheckedChanged);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(8, 480);
            label1.Name = "label1";
            label1.Size = new Size(76, 13);
            label1.TabIndex = 39;
            label1.Text = "Rotation angle";
            //
            // trkRotationAngle
            //
            trkRotationAngle.AutoSize = false;
            trkRotationAngle.Location = new Point(8, 496);
            trkRotationAngle.Maximum = 210;
            trkRotationAngle.Minimum = -210;
            trkRotationAngle.Name = "trkRotationAngle";
            trkRotationAngle.Size = new Size(168, 24);
            trkRotationAngle.TabIndex = 40;
            trkRotationAngle.TickFrequency = 10;
            //
            // trkPanAngle
            //
            trkPanAngle.AutoSize = false;
            trkPanAngle.Location = new Point(200, 496);
            trkPanAngle.Maximum = 160;
            trkPanAngle.Minimum = -160;
            trkPanAngle.Name = "trkPanAngle";
            trkPanAngle.Size = new Size(160, 24);
            trkPanAngle.TabIndex = 42;
            trkPanAngle.TickFrequency = 10;
            trkPanAngle.Value = 90;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(200, 480);
            label2.Name = "label2";
            label2.Size = new Size(55, 13);
            label2.TabIndex = 41;
            label2.Text = "Pan angle";
            //
            // timer1
            //
            timer1.Interval = 200;
            timer1.Tick += new EventHandler(timer1_Tick);
            //
            // pnlCamera
            //
            pnlCamera.BorderStyle = BorderStyle.FixedSingle;
            pnlCamera.Controls.Add(lblPnlCamera);
            pnlCamera.Controls.Add(radCamOrion);
            pnlCamera.Controls.Add(radCamArgus5);
            pnlCamera.Location = new Point(8, 8);
            pnlCamera.Name = "pnlCamera";
            pnlCamera.Size = new Size(384, 40);
            pnlCamera.TabIndex = 43;
            //
            // lblPnlCamera
            //
            lblPnlCamera.AutoSize = true;
            lblPnlCamera.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPnlCamera.Location = new Point(8, 0);
            lblPnlCamera.Name = "lblPnlCamera";
            lblPnlCamera.Size = new Size(49, 13);
            lblPnlCamera.TabIndex = 2;
            lblPnlCamera.Text = "Camera";
            //
            // pnlCameraValues
            //
            pnlCameraValues.BorderStyle = BorderStyle.FixedSingle;
            pnlCameraValues.Controls.Add(lblPanAngle);
            pnlCameraValues.Controls.Add(lblPnlCameraValues);
            pnlCameraValues.Controls.Add(lblTxtPanAngle);
            pnlCameraValues.Controls.Add(lblTxtCamConst2);
            pnlCameraValues.Controls.Add(lblRotationAngle);
            pnlCameraValues.Controls.Add(lblTxtCamConst1);
            pnlCameraValues.Controls.Add(lblTxtRotationAngle);
            pnlCameraValues.Controls.Add(lblCamConst1);
            pnlCameraValues.Controls.Add(lblCamConst3);
            pnlCameraValues.Controls.Add(lblCamConst2);
            pnlCameraValues.Controls.Add(lblTxtCamConst3);
            pnlCameraValues.Location = new Point(8, 56);
            pnlCameraValues.Name = "pnlCameraValues";
            pnlCameraValues.Size = new Size(384, 56);
            pnlCameraValues.TabIndex = 44;
            //
            // lblPnlCameraValues
            //
            lblPnlCameraValues.AutoSize = true;
            lblPnlCameraValues.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPnlCameraValues.Location = new Point(8, 0);
            lblPnlCameraValues.Name = "lblPnlCameraValues";
            lblPnlCameraValues.Size = new Size(91, 13);
            lblPnlCameraValues.TabIndex = 2;
            lblPnlCameraValues.Text = "Camera Values";
            //
            // pnlMeasurement
            //
            pnlMeasurement.BorderStyle = BorderStyle.FixedSingle;
            pnlMeasurement.Controls.Add(picCamera);
            pnlMeasurement.Controls.Add(lblPnlMeasurement);
            pnlMeasurement.Controls.Add(lblMeasurePoint3);
            pnlMeasurement.Controls.Add(btnMeasurePoint1);
            pnlMeasurement.Controls.Add(btnMeasurePoint3);
            pnlMeasurement.Controls.Add(lblMeasurePoint1);
            pnlMeasurement.Controls.Add(lblMeasurePoint2);
            pnlMeasurement.Controls.Add(btnMeasurePoint2);
            pnlMeasurement.Location = new Point(8, 120);
            pnlMeasurement.Name = "pnlMeasurement";
            pnlMeasurement.Size = new Size(384, 192);
            pnlMeasurement.TabIndex = 45;
            //
            // lblPnlMeasurement
            //
            lblPnlMeasurement.AutoSize = true;
            lblPnlMeasurement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPnlMeasurement.Location = new Point(8, 0);
            lblPnlMeasurement.Name = "lblPnlMeasurement";
            lblPnlMeasurement.Size = new Size(82, 13);
            lblPnlMeasurement.TabIndex = 3;
            lblPnlMeasurement.Text = "Measurement";
            //
            // pnlResult
            //
            pnlResult.BorderStyle = BorderStyle.FixedSingle;
            pnlResult.Controls.Add(lblDiameter);
            pnlResult.Controls.Add(lblPnlResult);
            pnlResult.Controls.Add(lblTxtDiameter);
            pnlResult.Location = new Point(8, 320);
            pnlResult.Name = "pnlResult";
            pnlResult.Size = new Size(384, 56);
            pnlResult.TabIndex = 46;
            //
            // lblPnlResult
            //
            lblPnlResult.AutoSize = true;
            lblPnlResult.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPnlResult.Location = new Point(8, 0);
            lblPnlResult.Name = "lblPnlResult";
            lblPnlResult.Size = new Size(43, 13);
            lblPnlResult.TabIndex = 3;
            lblPnlResult.Text = "Result";
            //
            // dlgIbakDMLaser
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(402, 524);
            Controls.Add(pnlResult);
            Controls.Add(pnlMeasurement);
            Controls.Add(pnlCameraValues);
            Controls.Add(pnlCamera);
            Controls.Add(trkPanAngle);
            Controls.Add(label2);
            Controls.Add(trkRotationAngle);
            Controls.Add(label1);
            Controls.Add(chkSimulation);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgIbakDMLaser";
            ShowInTaskbar = false;
            Text = "IBAK Diameter Measurement";
            FormClosing += new FormClosingEventHandler(dlgIbakDMLaser_FormClosing);
            Load += new EventHandler(dlgIbakDMLaser_Load);
            Shown += new EventHandler(dlgIbakDMLaser_Shown);
            ((ISupportInitialize)picCamera).EndInit();
            ((ISupportInitialize)trkRotationAngle).EndInit();
            ((ISupportInitialize)trkPanAngle).EndInit();
            pnlCamera.ResumeLayout(false);
            pnlCamera.PerformLayout();
            pnlCameraValues.ResumeLayout(false);
            pnlCameraValues.PerformLayout();
            pnlMeasurement.ResumeLayout(false);
            pnlMeasurement.PerformLayout();
            pnlResult.ResumeLayout(false);
            pnlResult.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
