/*
 * Shows a fixed-size modal picker listing the catalog columns the caller passes in. The combo box
 * binds to that list, showing each item's Caption property and using its Field property as the
 * value. Pressing Ok closes the dialog with DialogResult.OK. The caller then reads MappingElement,
 * which takes the first catalog column of the selected item's Field, or null when nothing usable
 * is selected.
 */
namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    using TORLATIX.Core.UI;
    using TORLATIX.Core;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ValvaRia.DataExchange.MiraculixEditor;
    using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
    using System.Collections.Generic;

    public partial class AdvancedMappingCatalogColumnsDialog : Form
    {
        #region Constructors

        public AdvancedMappingCatalogColumnsDialog(List<CatalogFieldComboEditorWrapper> catalogColumnList)
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the translated window title and button text
            // replace the designer defaults.
            this.Initialize();

            this.comboCatalogFileds.DataSource = catalogColumnList;

            // CAPTION and FIELD must match property names on the bound items, because the combo
            // box resolves them by name at run time.
            this.comboCatalogFileds.DisplayMember = CAPTION;

            this.comboCatalogFileds.ValueMember = FIELD;
        }

        #endregion
        #region Attribute and Properties

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMappingCatalogColumnsDialog";

        private const string CAPTION = "Caption";

        private const string FIELD = "Field";

        public MappingElement MappingElement
        {
            get
            {
                // Covers an empty list, or a dialog closed without the user picking anything.
                if (this.comboCatalogFileds.SelectedItem == null)
                { return null; }

                CatalogFieldComboEditorWrapper wrapper = this.comboCatalogFileds.SelectedItem.ListObject as CatalogFieldComboEditorWrapper;

                if (wrapper == null)
                { return null; }

                // Only the first entry is returned, even when the field has several. An empty
                // CatalogColumns also gives null here.
                return wrapper.Field.CatalogColumns.FirstOrDefault();
                
            }
        }

        #endregion
        #region Event Handler Methodes

        private void Initialize()
        {
            this.Text = Translation.Txt(CLASS_NAME, "WindowTitle", "Select catalog column");

            this.Icon = VxIconProvider.GetIcon();

            this.btnOk.Text = Translation.Txt(CLASS_NAME, "btnOk", "Ok");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting OK lets the caller tell this apart from closing the window, which leaves the
            // modal result as Cancel.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
