/*
 * Defines a text rectangle given by its top-left and bottom-right points, and observation display
 * options as bit flags.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
    public struct TextPosition
    {
        public PointF pntTopLeft;
        public PointF pntBottomRight;
    }

    /// <summary>
    /// Each member is a distinct bit, so options can be combined. For example, IsLateral |
    /// ShowMeasureSS equals 5.
    /// </summary>
    [Flags]
    public enum ObservationFlags
    {
        None = 0,
        IsLateral = 1 << 0,
        IsInValvaRia = 1 << 1,
        ShowMeasureSS = 1 << 2,
        ShowMeasureFV = 1 << 3,
        MeasureAsDiameter = 1 << 4
    }
}
