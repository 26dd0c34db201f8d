/*
 * Shows a fixed-size dialog that hosts the settings panel and an OK button. Moving the form asks
 * the panel to show a tooltip, and the handler that does this is removed again on dispose.
 * Clicking OK closes the dialog, but if the panel is still editing it first asks whether to save.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    public partial class SettingsForm : Form
    {
        private const string CLASS_NAME = "PluginAutoCreateConnections.SettingsForm";

        public SettingsForm()
        {
            InitializeComponent();
            Text = Translation.Txt(CLASS_NAME, "Settings", "Settings");

            AddHandlers();
        }

        private void AddHandlers()
        {
            this.LocationChanged += SettingsForm_LocationChanged;
        }

        private void RemoveHandlers()
        {
            this.LocationChanged -= SettingsForm_LocationChanged;
        }

        private void SettingsForm_LocationChanged(object sender, EventArgs e)
        {
            // Passes a default point of (0,0) each time the form moves.
            SettingsPanel.InvokeShowTooltip(new System.Drawing.Point());
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            var okSelected = true;
            // The user is asked only while the panel is in an edit mode. Yes saves the pattern and
            // then closes, and No closes without saving. Cancel leaves okSelected false, so
            // DialogResult stays unset and the dialog stays open.
            if(SettingsPanel.CurrentEditMode != SettingsPanelView.EditMode.None)
            {
                var captionSave = Translation.Msg(CLASS_NAME, "SaveChangesCaption", "Save changes");
                var result = MessageBox.Show(Translation.Msg(CLASS_NAME, "SaveChangesMessage", "Do you wan't to save changes?"), captionSave, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    SettingsPanel.SaveCurrentPattern();
                }

                if(result == DialogResult.Cancel)
                {
                    okSelected = false;
                }
            }

            if(okSelected)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            RemoveHandlers();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
