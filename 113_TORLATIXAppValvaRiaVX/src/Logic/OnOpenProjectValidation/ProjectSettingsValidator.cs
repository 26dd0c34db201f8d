/*
 * Runs the DDMS settings check and then the WebMercator coordinate check; either one may show
 * dialogs owned by the given form.
 */
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.OnOpenProjectValidation
{
    class ProjectSettingsValidator
    {
        public static void Validate(Form parentForm)
        {
            ValidateDDMSProjectSettings.Validate(parentForm);
            WebMercatorValidation.Validate(parentForm);
        }
    }
}
