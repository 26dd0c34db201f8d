using System;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Inclination.UI;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Inspections.Temperature
{
    /// <summary>
    /// Shows the temperatures recorded along an inspection (ribbon MEASSUREMENT_TEMPERATURE) in the temperature window
    /// (135's MainFormTemperature: the curve, its settings, the data and the report), as the OSD panel opens it.
    /// </summary>
    public static class TemperatureBuilder
    {
        public static void LoadTemperatureForInspection(WCProject project, Guid inspectionId)
        {
            // The window is shown modally inside the context call, so the context stays open while it is displayed.
            project.UserDatabase.ExecuteAction(context =>
            {
                using (var form = new MainFormTemperature(inspectionId, context))
                    form.ShowDialog();
            });
        }
    }
}
