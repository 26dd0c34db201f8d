/*
 * Lets the user pick the active camera from a JSON device list and edit a linear camera
 * calibration (slope and intercept), saving every change at once into the main form's
 * configuration objects. Load restores the window position, fills the camera list, then reads the
 * calibration values. The control event handlers write each new value back as it changes. Closing
 * by the user only hides the form, so the same instance can be shown again with its state kept.
 * The static GetCameraName resolves a camera name without opening the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.LaserScan.App;
using static ValvaRia.Spirallo.SpiralloApiWrapper;

partial class dlgPrefsSpirallo : Form
{
    private const string CLASS_NAME = "TORLATIX.LaserScan.dlgPrefsSpirallo";
    private const string SETTINGS_SECTION = "SpiralloSettings";
    private const string CAMERA_NAME_SETTING = "SelectedCamera";
    /// <summary>
    /// Owner of both configuration objects (m_configApp for window and camera settings,
    /// m_configVideo for calibration) and of the active camera name.
    /// </summary>
    private readonly frmMain m_main;
    /// <summary>
    /// Filled in the same order as the combo box items, so a combo index is also an index into this
    /// list.
    /// </summary>
    private List<Camera> _cameras;
    private static readonly ILogger _logger = Logger.Get<dlgPrefsSpirallo>(VXComponent.UI);

    public dlgPrefsSpirallo(frmMain frmMain)
    {
        InitializeComponent();
        InitializeTranslations();
        Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        m_main = frmMain;
    }

    private void InitializeTranslations()
    {
        Text = Translation.Txt(CLASS_NAME, "SpiralloProperties", "Spirallo Properties");
        lblSelectCamera.Text = Translation.Txt(CLASS_NAME, "lblSelectCamera", "Select camera:");
        grpCamerSettings.Text = Translation.Txt(CLASS_NAME, "grpCamerSettings", "Camera Settings");
    }

    private void dlgPrefs_Load(object sender, EventArgs e)
    {
        // A missing position gives 0,0. The visibility check leaves the form where it is if the
        // saved rectangle would be off every screen, for example after a monitor was removed.
        int x = m_main.m_configApp.GetInt("RingLaserSettings", "wndLeft", 0);
        int y = m_main.m_configApp.GetInt("RingLaserSettings", "wndTop", 0);

        var newDialogBounds = new Rectangle(x, y, Width, Height);
        if (TORLATIX.Core.clsMaWin.RectangleIsVisibleOnScreens(newDialogBounds))
        {
            Left = newDialogBounds.X;
            Top = newDialogBounds.Y;
        }

        // Setting the combo's SelectedIndex inside this call raises
        // cmbSelectCamera_SelectedIndexChanged, which writes the chosen name back to the
        // configuration even though the user changed nothing.
        ParseCamerasFromJsonFile();

        // This assignment, and the Value assignments below, raise their change handlers whenever
        // the value differs from the designer default, so loading can re-save the same values.
        useCameraCalibrationChk.Checked =
            m_main.m_configVideo.GetBool("Application", "UseCameraCalibration", true);
        double calibrationSlope =
            m_main.m_configVideo.GetDouble("Application", "CalibrationSlope", Double.NaN);
        if (Double.IsNaN(calibrationSlope))
        {
            _logger.Error("CalibrationSlope value is invalid, return default value");
            calibrationSlope = 0;
            WriteValueToVideoIndexFile("Application", "CalibrationSlope", calibrationSlope);
        }

        CalibrationSlopeNum.Value = (decimal)calibrationSlope;

        // The key ends in a space. The read here and both writes use that exact spelling, so all
        // three must change together.
        double calibrationIntercept =
            m_main.m_configVideo.GetDouble("Application", "CalibrationIntercept ", Double.NaN);
        if (Double.IsNaN(calibrationIntercept))
        {
            _logger.Error("CalibrationIntercept value is invalid, return default value");
            calibrationIntercept = 0;
            WriteValueToVideoIndexFile("Application", "CalibrationIntercept ", calibrationIntercept);
        }

        CalibrationInterceptNum.Value = (decimal)calibrationIntercept;
    }

    private void dlgPrefs_FormClosing(object sender, FormClosingEventArgs e)
    {
        m_main.m_configApp.Set("RingLaserSettings", "wndTop", Top);
        m_main.m_configApp.Set("RingLaserSettings", "wndLeft", Left);

        // The position is saved on every close. Only a user close is cancelled and turned into
        // Hide; closes for other reasons, such as application exit, go ahead.
        if (e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            Hide();
        }
    }

    private void cmbSelectCamera_SelectedIndexChanged(object sender, EventArgs e)
    {
        int selectedIndex = (sender as ComboBox).SelectedIndex;
        // Relies on the item order matching _cameras. The handler only runs once a selection
        // exists.
        string selectedCameraName = _cameras[selectedIndex].Name;
        _logger.Info("Selected camera: " + selectedCameraName);
        m_main.m_selectedCameraName = selectedCameraName;
        m_main.m_configApp.Set(SETTINGS_SECTION, CAMERA_NAME_SETTING, selectedCameraName);
    }

    private void ParseCamerasFromJsonFile()
    {
        string devicesConfigFilePath = DevicesConfigPath;
        try
        {
            string fileContent = File.ReadAllText(devicesConfigFilePath);
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                NumberHandling = JsonNumberHandling.AllowReadingFromString,
                AllowTrailingCommas = true
            };
            _cameras = JsonSerializer.Deserialize<List<Camera>>(fileContent, options);
            cmbSelectCamera.Items.Clear();
            _cameras.ForEach(c => cmbSelectCamera.Items.Add(c.Name));

            // Matching ignores case, so a stored "cam1" selects an entry named "Cam1". An
            // unmatched name falls back to the first entry.
            string lastSelectedOrDefaultCameraName =
                m_main.m_configApp.GetString(SETTINGS_SECTION, CAMERA_NAME_SETTING, DefaultCameraName);
            int selectedItemIndex =
                _cameras.FindIndex(c => string.Equals(c.Name, lastSelectedOrDefaultCameraName,
                    StringComparison.InvariantCultureIgnoreCase));
            if (selectedItemIndex > -1)
            {
                cmbSelectCamera.SelectedIndex = selectedItemIndex;
            }
            else
            {
                cmbSelectCamera.SelectedIndex = 0;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(
                Translation.Txt(CLASS_NAME, "errorLoadingCamerasFromFile", "Error loading cameras from file"),
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            _logger.Error($"Error loading cameras from file. {ex.Message}");
        }
    }

    private void useCameraCalibrationChk_CheckedChanged(object sender, EventArgs e)
    {
        CalibrationInterceptNum.Enabled = useCameraCalibrationChk.Checked;
        CalibrationSlopeNum.Enabled = useCameraCalibrationChk.Checked;
        m_main.m_configVideo.Set("Application", "UseCameraCalibration", useCameraCalibrationChk.Checked);
    }

    private void CalibrationSlopeNum_ValueChanged(object sender, EventArgs e)
    {
        WriteValueToVideoIndexFile("Application", "CalibrationSlope", (double)CalibrationSlopeNum.Value);
    }

    private void CalibrationInterceptNum_ValueChanged(object sender, EventArgs e)
    {
        WriteValueToVideoIndexFile("Application", "CalibrationIntercept ", (double)CalibrationInterceptNum.Value);
    }

    private void WriteValueToVideoIndexFile(string section, string setting, double value)
    {
        m_main.m_configVideo.Set(section, setting, value);
    }

    /// <summary>
    /// An explicit name always wins. Without one, the stored selection is used, then
    /// DefaultCameraName. For example, ("", stored "CamA") gives "CamA", ("X", anything) gives "X",
    /// and ("", nothing stored) gives DefaultCameraName.
    /// </summary>
    public static string GetCameraName(clsConfiguration config, string cameraName)
    {
        string selectedCameraName = config.GetString(SETTINGS_SECTION, CAMERA_NAME_SETTING, null);
        if (string.IsNullOrEmpty(cameraName) && !string.IsNullOrEmpty(selectedCameraName))
        {
            return selectedCameraName;
        }

        return string.IsNullOrEmpty(cameraName) ? DefaultCameraName : cameraName;
    }
}
