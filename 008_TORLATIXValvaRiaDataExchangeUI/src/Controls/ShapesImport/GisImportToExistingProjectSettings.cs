/*
 * Holds the two options for importing shapes into an existing project and writes each checkbox
 * state into the view model at once. The two options exclude each other: checking one clears the
 * other, and the cleared box's handler then writes false to its own model flag.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI.NewProject;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    public partial class GisImportToExistingProjectSettings : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.GisImportToExistingProjectSettings";
        public ImportFromShapeViewModel Model { get; }

        /// <summary>
        /// In the designer, the constructor returns before translating and before assigning Model,
        /// so Model stays null there; at run time a null argument gets a fresh view model.
        /// </summary>
        public GisImportToExistingProjectSettings(ImportFromShapeViewModel model = null)
        {
            InitializeComponent();

            if (DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            InitTranslations();
            Model = model ?? new ImportFromShapeViewModel();
        }

        private void InitTranslations()
        {
            cbRecalulateShape.Text = Translation.Txt(CLASS_NAME, "chRecalculateShapes", "Recalculate shapes");
            cbSnapSectionsToNodes.Text = Translation.Txt(CLASS_NAME, "cbSnapSectionsToNodes", "Snap sections to nodes");
        }

        /// <summary>
        /// Checking this box clears cbSnapSectionsToNodes; if that box was checked, its handler
        /// runs and sets SnapSectionsToNodes to false.
        /// </summary>
        private void cbRecalulateShape_CheckedChanged(object sender, EventArgs e)
        {
            Model.RecalculateShapes = cbRecalulateShape.Checked;
            if (cbRecalulateShape.Checked)
                cbSnapSectionsToNodes.Checked = false;
        }

        /// <summary>
        /// This handler mirrors the one above: checking this box clears cbRecalulateShape, whose
        /// handler then sets RecalculateShapes to false.
        /// </summary>
        private void cbSnapSectionsToNodes_CheckedChanged(object sender, EventArgs e)
        {
            Model.SnapSectionsToNodes = cbSnapSectionsToNodes.Checked;
            if (cbSnapSectionsToNodes.Checked)
                cbRecalulateShape.Checked = false;
        }
    }
}
