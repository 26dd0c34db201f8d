/*
 * Starts a forward inclination measurement: it sends the start to the OSD panel and then to the
 * active form, and disables the form's UI while the measurement runs.
 */
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class StartForwardInclinationMeasurementHandlerAction : IMacroAction
    {
        private readonly MainForm m_mainForm;

        public StartForwardInclinationMeasurementHandlerAction(MainForm mainForm)
        {
            m_mainForm = mainForm;
        }

        public HandlerActionResult HandleAction()
        {
            FormBase _FormBase = m_mainForm.ActiveMdiChild as FormBase;
            // A valid Inclination license, a FormBase child and an OSD panel are all required;
            // without any of them the action returns Error and the macro stops.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Inclination).Value == LicResult.Valid && _FormBase != null && Super.CurrentOSDPanel != null)
            {
                Super.CurrentOSDPanel.ExecutePanelFunction(TORLATIX.MiraRio.ValvaRiaCOMM.PanelFunctions.ForwardMeasurementStart, null, null);
                // The UI is disabled only when the form's start returns NoError; a failed start
                // still returns Done.
                if (_FormBase.StartInclinationMeasurement(TORLATIX.MiraRio.ValvaRiaCOMM.PanelFunctions.ForwardMeasurementStart) == global::ValvaRia.VideoInterfaces.ReturnCodes.NoError)
                {
                    _FormBase.DisableUiElements();
                }
            }
            else
            {
                return HandlerActionResult.Error;
            }
            return HandlerActionResult.Done;
        }
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
