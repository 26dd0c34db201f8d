/*
 * Holds shared enumerations for progress bar text, coordinate system dialog targets, launch
 * origins and horizontal alignment.
 */
using TORLATIX.Core.UI.DialogsV2;
using TORLATIX.Core.UI.Model;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }

    public enum CoordinateSystemDialogDestination
    {
        None,
        MainView,
        VxLayers,
        NotVxLayers,
        All
    }

    /// <summary>
    /// No values are set explicitly, so the members take the implicit values zero (VX) through
    /// seven (ProjectLuncher) in declared order.
    /// </summary>
    public enum StartedFrom
    {
        VX,
        DATAEXCHANGE,
        Unknown,
        DataPorter,
        ApplicationExe,
        VM,
        Controls,
        ProjectLuncher
    }

    public enum Alignment
    {
        Left,
        Right,
        Center
    }
}
