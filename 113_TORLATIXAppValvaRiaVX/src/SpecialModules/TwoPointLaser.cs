/*
 * Runs the two-point laser diameter measurement and handles the callbacks the OSD panel sends for
 * it. Start asks the panel to begin measuring, then shows the laser scan dialog modally over the
 * main form. On OK with a positive diameter, it copies the dialog's results into a
 * ParallelLaserResult and reports it. OnOSDPanelCallsApp routes panel callbacks: a start callback
 * may pause video recording, and a finish callback reports the result it carries. Reporting shows
 * the diameter or a failure message and turns a successful scan image into a photo. When the pause
 * setting is on, it also resumes a paused recording.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Controls;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.LaserScan;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.QualCheckControls;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;
using TORLATIX.ValvaRia.SNManager;

#nullable enable
namespace TORLATIX.App.ValvaRia.VX.SpecialModules;

public class TwoPointLaser
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";

    private static ILogger _logger = Logger.Get<TwoPointLaser>();

    private static global::ValvaRia.VideoInterfaces.ReturnCodes OSDPanel_ExecuteStart(ctlOSDPanel osdPanel)
    {
        List<double> parameters = new List<double>();
        // The start function is sent an empty parameter list and no extra object.
        return osdPanel.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.FuncDiameterMeasurementStart, parameters, null);
    }

    /// <summary>
    /// Purpose: To start 2 point laser measurement.
    /// </summary>
    public static bool Start(ctlOSDPanel osdPanel)
    {
        try
        {
            global::ValvaRia.VideoInterfaces.ReturnCodes localResult = OSDPanel_ExecuteStart(osdPanel);
            if (localResult == global::ValvaRia.VideoInterfaces.ReturnCodes.Success)
            {
                ParallelLaserResult pR = new ParallelLaserResult();
                // The using declaration disposes the dialog when the enclosing block ends, after
                // its results have been copied out.
                using var laserScan = new dlgLaserScan(Super.ValvaRiaCOMM.vcr, Super.ValvaRiaCOMM);
                laserScan.CalibrationMode = false;
                laserScan.ShowInTaskbar = true;
                // Start still returns true when the dialog is cancelled or measures no positive
                // diameter; in those cases nothing is reported.
                if (laserScan.ShowDialog(Super.TheMainForm) == DialogResult.OK)
                {
                    if (laserScan.CalculatedDiameter > 0)
                    {
                        pR.MeasurementSuccessful = true;
                        pR.CameraName = laserScan.CameraName;
                        pR.CalculatedDiameter = laserScan.CalculatedDiameter;
                        pR.MinimumDiameter = laserScan.MinimumDiameter;
                        pR.MaximumDiameter = laserScan.MaximumDiameter;
                        pR.AreaLoss = laserScan.AreaLoss;
                        pR.Ovality = laserScan.Ovality;
                        pR.ScanImage = laserScan.ScanImage;
                        foreach (LaserScanMeasurementData lMD in laserScan.LaserScanResult)
                        {
                            // The time value is truncated to an int by the cast.
                            pR.MesaurementData.Add(new ParallelLaserMesaurementData(lMD.rad, lMD.angle, (int)lMD.time));
                        }

                        OnDiameterMeasurementResult(pR);
                    }
                }

                return true;
            }
            else
            {
                _logger.Error($"Trying to startup 2 point laser measurement, failed with \"{localResult}\"");
                return false;
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one thrown while reporting, is logged and passed to
            // ProgressNotification, and Start returns false.
            _logger.Exception(ex, "Error while trying to start 2 point laser measurement");
            ProgressNotification.ProgressException(null, new TORLATIXGeneralException("Error while trying to start 2 point laser", ex));
            return false;
        }
    }

    /// <summary>
    /// Purpose: Every callback of the OSD panel is routed here, to be then distributed to the appropriate method.
    /// </summary>
    public static global::ValvaRia.VideoInterfaces.ReturnCodes OnOSDPanelCallsApp(ValvaRiaCOMM.PanelFunctions type, object o1, object o2)
    {
        // Other panel function types are ignored, and Success is returned for every type.
        if (type == ValvaRiaCOMM.PanelFunctions.FuncDiameterMeasurementStart)
        {
            OnDiameterMeasurementStart();
        }
        else if (type == ValvaRiaCOMM.PanelFunctions.FuncDiameterMeasurementFinish)
        {
            // The cast throws if o1 is not a ParallelLaserResult; o2 is not used.
            OnDiameterMeasurementResult((ParallelLaserResult)o1);
        }

        return global::ValvaRia.VideoInterfaces.ReturnCodes.Success;
    }

    /// <summary>
    /// Purpose: Perform action when 2 point laser measurement start event was handled from lateral tv.
    /// </summary>
    private static void OnDiameterMeasurementStart()
    {
        // Recording is paused only when both conditions hold; the matching resume happens in
        // OnDiameterMeasurementResult.
        if (Super.MainVideoContainer.IsVideoRecording &&
            UISettings.Current.GeneralSettings_PauseRec2PointLaser)
        {
            Super.MainVideoContainer.InvokeIf(delegate
            {
                Super.MainVideoContainer.Pause(false);
            });
        }
    }

    /// <summary>
    /// Purpose: Show the result of the laser measurement and take a photo of it.
    /// </summary>
    /// <param name="result"></param>
    private static void OnDiameterMeasurementResult(ParallelLaserResult result)
    {
        VideoContainer mainContainer = Super.MainVideoContainer;
        if (result.MeasurementSuccessful)
        {
            // The diameter is appended with its default string form, so 150 gives "Diameter =
            // 150mm" with the default text.
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TwoPointLaserResultOK", "Diameter = ") +
                              result.CalculatedDiameter + "mm"
                , TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The scan image is handed to PhotoFromLiveVideo with messaging and events enabled.
            mainContainer.InvokeIf(() =>
                mainContainer.PhotoFromLiveVideo(suppressMessagingAndEventRaise: false, photo: result.ScanImage));
        }
        else
        {
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TwoPointLaserResultFailure",
                    "2 point laser measurement was unsuccessful"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        // Resuming depends only on the container being paused and on the setting, not on whether
        // OnDiameterMeasurementStart caused the pause.
        if (mainContainer.CurrentRecordPaused && UISettings.Current.GeneralSettings_PauseRec2PointLaser)
        {
            mainContainer.InvokeIf(delegate { mainContainer.ResumeRecord(); });
        }
    }
}
