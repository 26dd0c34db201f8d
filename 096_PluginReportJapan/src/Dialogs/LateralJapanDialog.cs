/*
 * Edits one LateralJapanModel in a dialog whose controls are bound, in the designer part, to its
 * Key, Material, Diameter and GroundDistance properties, with the material chosen from a list the
 * caller passes in. Save and Cancel close the form with DialogResult OK or Cancel.
 */
using TORLATIX.Core;
using PluginReportJapan.Models;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PluginReportJapan.Dialogs
{
    public partial class LateralJapanDialog : Form
    {
        private const string CLASS_NAME = "PluginReportJapan.Dialogs.LateralJapanDialog";

        public LateralJapanDialog(LateralJapanModel lateralSection, List<string> materials)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the translated captions replace the fixed texts
            // the designer sets.
            InitializeTranslations();

            // The designer binds to the model type only; assigning this instance makes the four
            // bindings read and write the caller's object.
            lateralJapanModelBindingSource.DataSource = lateralSection;
            ucMaterial.DataSource = materials;
        }

        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "LateralJapanDialogTxt", "Lateral details");
            lbName.Text = Translation.Txt(CLASS_NAME, "lbName", "Lateral name");
            lbMaterial.Text = Translation.Txt(CLASS_NAME, "lbMaterial", "Lateral material");
            lbDiameter.Text = Translation.Txt(CLASS_NAME, "lbDiameter", "Lateral diameter");
            lbGroundPosition.Text = Translation.Txt(CLASS_NAME, "lbGroundPosition", "Lateral ground position");
        }
    }
}
