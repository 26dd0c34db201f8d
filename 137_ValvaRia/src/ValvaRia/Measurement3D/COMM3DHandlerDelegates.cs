/*
 * Declares the delegate shapes for a finished calibration carrying an angle and a changed
 * distance.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D
{
    public delegate void CalibrationEndEventHandler(double angle);

    public delegate void DistanceChangedEventHandler(double distance) ;
}
