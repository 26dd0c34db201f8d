/*
 * Relabels the ColorPicker's colour-mode button with translated text. After the base template is
 * applied, it looks up the PART_ColorModeButton part and adds a click handler that switches the
 * label between "Advanced" and "Standard".
 */
using TORLATIX.Core;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using Button = System.Windows.Controls.Button;

namespace ValvaRia.Draw.Controls
{
    class ColorPickerExtended : Xceed.Wpf.Toolkit.ColorPicker
    {
        const string CLASS_NAME = "ValvaRia.Draw.Controls.ColorPickerExtended";
        private Button m_advancedButton;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The `as` cast yields null when the part is missing or is not a Button, so the guard
            // below skips relabeling.
            m_advancedButton = base.Template.FindName("PART_ColorModeButton", this) as Button;
            if (m_advancedButton is object)
            {
                m_advancedButton.Content = Translation.Txt(CLASS_NAME, "Picker", "Advanced");

                m_advancedButton.Click += (sender, args) =>
                {
                    // The label follows ColorMode as read when the click handler runs:
                    // ColorPalette gives "Advanced", and any other mode gives "Standard".
                    if (ColorMode == ColorMode.ColorPalette)
                    {
                        m_advancedButton.Content = Translation.Txt(CLASS_NAME, "Picker", "Advanced");


                    }
                    else
                    {
                        m_advancedButton.Content = Translation.Txt(CLASS_NAME, "Picker", "Standard");

                    }



                };
            }
        }
    }
}
