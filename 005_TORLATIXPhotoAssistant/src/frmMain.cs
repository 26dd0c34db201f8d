using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Properties;
using static TORLATIX.PhotoAssistant.modXMLIO;
using static TORLATIX.PhotoAssistant.modCalibration;
using static TORLATIX.PhotoAssistant.modMisc;
using static TORLATIX.PhotoAssistant.My.MyProject;
using static TORLATIX.PhotoAssistant.modGlobals;
namespace TORLATIX.PhotoAssistant
{
    internal partial class frmMain : Form
    {
        // general
        private clsConfiguration m_config;
        private Image m_img;
        private Image m_imgUD;
        private FileInfo m_imgFileInfo;
        private clsConfiguration m_imgFileConfig; // regularly set as some properties are set later in UI and we want to know which ones have been set by INI vs XML
        private RectangleF m_rcGL;
        private PointF m_center;
        private FileInfo m_calibrationFile;
        private clsCameraCalibrator m_camCalibrator;
        private enmViewType m_viewType;
        private enmViewStyle m_viewStyle;
        private bool m_viewDownstreams;
        private bool m_viewUndistorted;
        private enmImgAction m_imgAction;
        /// <summary>
        /// A second field of the same enum as m_imgAction, so the current action can differ from
        /// the selected one.
        /// </summary>
        private enmImgAction m_imgActionCurrent;
        private enmMeasureMode m_measureMode;
        private bool m_drawOverlayText;

        // view transform
        private float m_rotAngleDeg;
        /// <summary>
        /// Kept apart from m_rotAngleDeg, like m_transDelta from m_trans, so a change in progress
        /// can be held separately from the committed value.
        /// </summary>
        private float m_rotAngleDeltaDeg;
        private PointF m_trans;
        private PointF m_transDelta;
        private PointF m_scale;
        private float m_fovYDEG;
        private float m_fullImageScale;
        /// <summary>
        /// A PointF, so the horizontal and vertical factors are held apart and may differ.
        /// </summary>
        private PointF m_dpiScale;

        // mouse
        private Point m_mouseDownPos;
        private int m_lastMouseMoveY;
        private bool m_mouseLeftIsDown;
        private bool m_mouseMiddleIsDown;
        private bool m_mouseRightIsDown;

        // 3d objects
        private cls3DPipe m_3DPipe;
        private cls3DLateral m_3DLateral;
        private cls3DBend m_3DBend;
        private cls3DJoint m_3DJoint;

        // measure
        private string m_previousDistanceMM; // used as memory in msgBox
        private string m_currentDistanceMM; // to display on screen

        private bool m_viewTypeOnSaveOverrule; // if we accidentally save images during their creation process, this setting can tell us to denerously save them in their original state - useful for debuggning and documentation
        /// <summary>
        /// Read together with the overrule flag above; it holds the view type to save with when
        /// that flag applies.
        /// </summary>
        private enmViewType m_viewTypeOnSave;

        private clsPrefs m_prefs;

        private const string CLASS_NAME = "TORLATIX.PhotoAssistantVX.frmMain";
    }
}
