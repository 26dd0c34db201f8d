// Stand-in for the calibration dialog of the live video's text recognition engine (the settings'
// "Configure OCR" button): no recognition engine is part of this build (see Added/Main/OCR.cs), so
// there is nothing to calibrate; the dialog says so and keeps the one real setting, on or off.
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.OCR
{
    public class OCRCalibration : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.OCR.OCRCalibration";
        private readonly CheckBox chkActivate = new CheckBox { Dock = DockStyle.Top, AutoSize = true };

        public OCRCalibration()
        {
            Title = Translation.Txt(CLASS_NAME, "Caption", "OCR calibration");
            HideFunctionButtons();
            chkActivate.Text = Translation.Txt(CLASS_NAME, "Activate", "Activate OCR");
            chkActivate.Checked = OCR.Context?.Activate ?? false;
            chkActivate.Enabled = OCR.Context != null;
            panelContent.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = Translation.Txt(CLASS_NAME, "NoEngine", "No text recognition engine is installed: the distance is not read from the video."),
            });
            panelContent.Controls.Add(chkActivate);
            cmdOk.Click += (s, e) =>
            {
                if (OCR.Context == null || OCR.Context.Activate == chkActivate.Checked)
                    return;
                OCR.Context.Activate = chkActivate.Checked;
                OCR.Context.Serialize();
            };
        }
    }
}
