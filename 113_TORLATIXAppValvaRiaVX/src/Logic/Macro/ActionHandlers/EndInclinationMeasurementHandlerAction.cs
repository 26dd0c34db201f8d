/*
 * Stops a running inclination measurement from a macro, on the OSD panel and on the active form.
 */
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class EndInclinationMeasurementHandlerAction: IMacroAction
    {
        private readonly MainForm m_mainForm;

        public EndInclinationMeasurementHandlerAction(MainForm mainForm)
        {
            m_mainForm = mainForm;
        }

        public HandlerActionResult HandleAction()
        {
            var currentForm = m_mainForm.ActiveMdiChild as FormBase;
            var currentLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
            // The action needs a valid Inclination license module.
            bool isLicensed = currentLicense.CheckModule(Modules.Inclination).Value == LicResult.Valid;

            // With no FormBase or no license nothing is done, yet Done is returned, so the macro
            // continues; the start actions return Error in that case.
            if (currentForm != null && isLicensed)
            {
                Super.CurrentOSDPanel.ExecutePanelFunction(TORLATIX.MiraRio.ValvaRiaCOMM.PanelFunctions.ForwardAndBackwardMeasurementStop, null, null);
                currentForm.StopCurrentInclinationMeasurement();
                // Turns back on the UI elements that a successful start action disabled.
                currentForm.EnableUiElements();
            }

            return HandlerActionResult.Done;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
