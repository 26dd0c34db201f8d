/*
 * Declares the command codes and the interface that drives a Renveno UI: a RenvenoUICommands value
 * with an int and a double goes to ExecuteRenvenoUIFunction, which returns a double.
 */
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.MiraRio.DevUI
{
    /// <summary>
    /// Every command number is explicit, 1..19, so reordering members does not change the codes
    /// passed to ExecuteRenvenoUIFunction.
    /// </summary>
    enum RenvenoUICommands
    {
        SetDevicePower = 1,
        SetCameraBrightLights = 2,
        SetCameraScanJoint = 3,
        SetCameraAlign = 4,

        SetCrawlerLiftarmCenter = 5,
        SetCameraZoom = 6,
        SetCameraLight = 7,
        SetCameraFocus = 8,
        SetCrawlerPositioning = 9,
        SetCrawlerWheelDiameter = 10,
        SetCrawlerMaxSpeed = 11,
        SetLocatingFrequency = 12,

        // Gamepad-Buttons..
        PanRight = 13,
        PanLeft = 14,
        PanDown = 15,
        PanUp = 16,

        GetCameraNumber = 17,
        GetCrawlerNumber = 18,
        GetReelNumber = 19
    }

    interface IRenvenoUI
    {
        /// <summary>
        /// Setters and getters alike go through this one method, so a getter such as
        /// GetCameraNumber returns its result as a double.
        /// </summary>
        double ExecuteRenvenoUIFunction(RenvenoUICommands cmd, int vi, double vd);

        int LocatingFrequency
        {
            get;
        }
    }
}
