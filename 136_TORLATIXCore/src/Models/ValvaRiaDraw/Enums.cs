/*
 * Three serializable enums for drawing projects, each with explicit values 0 and 1: calibration
 * unit, page orientation and working mode.
 */
using System;

namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    [Serializable]
    public enum ProjectCalibrationUnit
    {
        Meter = 0,
        Inch = 1
    }

    [Serializable]
    public enum PageLayout
    { 
        Portrait = 0,
         Landscape = 1
    }

    [Serializable]
    public enum ProjectWorkingMode
    {
        BlankDrawing = 0,
        BackgroundImage = 1
    }
}
