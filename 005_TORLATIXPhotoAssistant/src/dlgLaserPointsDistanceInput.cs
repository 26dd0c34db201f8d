/*
 * Topmost dialog that asks for the laser-dot distance in a 0–9999 numeric field; OK closes it with
 * DialogResult.Yes and Cancel with DialogResult.Cancel.
 */
using TORLATIX.Core;

namespace TORLATIX.PhotoAssistant
{
    public partial class dlgLaserPointsDistanceInput
    {
        public dlgLaserPointsDistanceInput()
        {
            InitializeComponent();
            Icon = My.Resources.Resources.ValvaRiaPA;
            lblPleaseEnterDistance.Text = Translation.Txt(CLASS_NAME, "SetDistanceMessage", "Please enter distance in mm between the laser dots");
            TopMost = true;
        }
    }
}
