using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace TORLATIX.PhotoAssistant
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal partial class frmMain : System.Windows.Forms.Form
    {
        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MenuStrip _Menu1;
        private System.Windows.Forms.ToolStripMenuItem _mnuFile;
        private System.Windows.Forms.ToolStripMenuItem _mnuFileOpen;
        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem _mnuFileExit;
        private System.Windows.Forms.GroupBox _grpStr;
        private System.Windows.Forms.Label _strFileFilter;
        private System.Windows.Forms.ToolStrip _ToolStrip1;
        private System.Windows.Forms.Label _strApp;
        private System.Windows.Forms.ToolStripMenuItem _mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem _mnuEditResetTransform;
        private System.Windows.Forms.PictureBox _pic1;
        private clsTrackbar _TrackBarN;
        private clsTrackbar _TrackBarS;
        private clsTrackbar _TrackBarE;
        private clsTrackbar _TrackBarW;
        private System.Windows.Forms.ToolStripButton _btnViewType0;
        private System.Windows.Forms.ToolStripButton _btnViewType1;
        private System.Windows.Forms.ToolStripButton _btnViewType2;
        private System.Windows.Forms.ToolStripSeparator _sepViewUpDown;
        private System.Windows.Forms.ToolStripMenuItem _mnuFileSave;
        private System.Windows.Forms.Label _strBendAngle;
        private System.Windows.Forms.Label _strCamHeight;
        private System.Windows.Forms.Label _strClock;
        private System.Windows.Forms.ToolStripButton _btnViewStyle0;
        private System.Windows.Forms.ToolStripButton _btnViewStyle1;
        private System.Windows.Forms.ToolStripButton _btnViewStyle2;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator3;
        private System.Windows.Forms.ToolStripButton _btnViewDown;
        private System.Windows.Forms.ToolStripButton _btnViewUp;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator4;
        private System.Windows.Forms.Label _strLateralAngle;
        private System.Windows.Forms.Label _strLateralDiameter;
        private System.Windows.Forms.ToolTip _ToolTip1;
        private System.Windows.Forms.ToolStripButton _btnImgPan;
        private System.Windows.Forms.ToolStripButton _btnImgRot;
        private System.Windows.Forms.ToolStripButton _btnImgScale;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem _mnuEditCalibrate;
        private System.Windows.Forms.ToolStripMenuItem _mnuView;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewType0;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewType1;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewType2;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewStyle0;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewStyle1;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewStyle2;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewImgPan;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewImgRot;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewImgScale;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem _mnuEditCameraType;
        private System.Windows.Forms.Label _strOpenCalibrationFile;
        private System.Windows.Forms.StatusStrip _StatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel _cameraStatus;
        private System.Windows.Forms.Label _strCamType;
        private System.Windows.Forms.Label _strNone;
        private System.Windows.Forms.Button _btn09h;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewButtons;
        private System.Windows.Forms.Button _btnDeg1;
        private System.Windows.Forms.Button _btnDeg2;
        private System.Windows.Forms.Button _btnDeg3;
        private System.Windows.Forms.Button _btnDeg4;
        private System.Windows.Forms.Button _btnDeg5;
        private System.Windows.Forms.ToolStripSeparator _sepMeasure;
        private System.Windows.Forms.Label _strWaterLevel;
        private System.Windows.Forms.ToolStripButton _btnMeasurePipe;
        private System.Windows.Forms.ToolStripMenuItem _mnuEditDeleteMeasure;
        private System.Windows.Forms.ToolStripButton _btnMeasureDel;
        private System.Windows.Forms.Label _strFOV;
        private System.Windows.Forms.Label _strDistCrossSect;
        private System.Windows.Forms.ToolStripMenuItem _mnuFileSaveWithGraphics;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator11;
        private System.Windows.Forms.ToolStripButton _btnScreenShot;
        private System.Windows.Forms.Label _strCamHeightShort;
        private System.Windows.Forms.Label _strArea;
        private System.Windows.Forms.Label _strDistance;
        private System.Windows.Forms.Label _strWaterLevelShort;
        private System.Windows.Forms.ToolStripMenuItem _mnuFilePrefs;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem _mnuFileClose;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ToolStripButton _btnMeasureCross;
        private System.Windows.Forms.ToolStripButton _btnMeasureWater;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _btnViewButtons;
        private System.Windows.Forms.Label _strFirstTime;
        private System.Windows.Forms.ToolStripMenuItem _mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem _mnuHelpOpenManual;
        private System.Windows.Forms.ToolStripMenuItem _mnuHelpAbout;
        private System.Windows.Forms.ToolStripButton _btnViewType3;
        private System.Windows.Forms.ToolStripMenuItem _mnuViewType3;
        private System.Windows.Forms.Label _strJointOffset;
        private System.Windows.Forms.ToolStripButton _btnMeasureCrack;
        private System.Windows.Forms.ToolStripButton _btnMeasureDeform;
        private System.Windows.Forms.Button _btnCalibrate;
        private System.Windows.Forms.Label _strDeformPercent;
        private System.Windows.Forms.ToolStripButton _btnSaveScreen;
        private System.Windows.Forms.ToolStripStatusLabel _StatusLabel2;
        private System.Windows.Forms.ToolStripDropDownButton _CrackIniDropDownButton;
        private System.Windows.Forms.ToolStripTextBox _CrackIniTextBox;
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem _mnuJointAngle;
        private System.Windows.Forms.Panel _panelTop;
        private System.Windows.Forms.Button _btn01h;
        private System.Windows.Forms.Button _btn02h;
        private System.Windows.Forms.Button _btn03h;
        private System.Windows.Forms.Button _btn04h;
        private System.Windows.Forms.Button _btn05h;
        private System.Windows.Forms.Button _btn06h;
        private System.Windows.Forms.Button _btn07h;
        private System.Windows.Forms.Button _btn08h;
        private System.Windows.Forms.Button _btn10h;
        private System.Windows.Forms.Button _btn11h;
        private System.Windows.Forms.Button _btn12h;
        private System.Windows.Forms.Panel _panelBottom;
        private System.Windows.Forms.Panel _panelWorkArea;
        private System.Windows.Forms.Panel _panelTopLeft;
        private System.Windows.Forms.Panel _panelTopRight;
        private System.Windows.Forms.Panel _panelBottomRight;
        private System.Windows.Forms.Panel _panelBotomLeft;
        private System.Windows.Forms.Panel _PanelRight;
        private System.Windows.Forms.Panel _PanelLeft;
    }
}
