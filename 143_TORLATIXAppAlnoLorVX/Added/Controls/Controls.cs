using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.WinFormsControls;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    /// <summary>The value box of the path editor: a numeric text box that keeps its value between MinValue and MaxValue.</summary>
    public class TextBoxRange : TextBoxValidateNumeric
    {
        public TextBoxRange()
        {
            MinValueCheck = true;
            MaxValueCheck = true;
        }
    }

    /// <summary>The clock position and join angle panel of the path editor (the main window keeps it hidden).</summary>
    public class ClockAndJoinAngleControl : UserControl
    {
        public int ControlBottom { get; set; }

        public double DropMax { get; set; }
    }

    public class ClockAndJoinChangedEventArgs : EventArgs
    {
    }
}

namespace TORLATIX.App.AlnoLor.VX
{
    /// <summary>The debug monitor the /dm argument opens: the product's debug monitor window (021).</summary>
    internal class DebugMonitor : DebugMonitorNET.frmDebugMonitorNET
    {
    }
}

namespace CoolPrintPreview
{
    /// <summary>The print preview dialog of the 3D view's printout.</summary>
    public class CoolPrintPreviewDialog : PrintPreviewDialog
    {
    }
}
