/*
 * Shows five fixed observation categories in a grid and lets the user pick a color for each.
 * PrepareRows(printSettings) must run first: it stores the settings, builds one ListItem per
 * category from the saved color or a helper default, and binds the list to the editor. The Color
 * cell button opens a ColorDialog and writes the chosen ARGB integer into the row. Cell formatting
 * paints each Color cell in its own color. SaveFields copies the five item colors back into
 * PrintSettings.OptGeneral, and it also runs whenever the editor loses focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class CategoryColorSettingsControl : UserControl
    {
        /// <summary>
        /// Kept for the control's lifetime, so when a cell has no value to seed it, the dialog
        /// reopens on the last color picked.
        /// </summary>
        ColorDialog ColorDialog = new ColorDialog();
        /// <summary>
        /// Set only by PrepareRows(printSettings); PrepareRows and SaveFields both dereference it,
        /// so it must be set before the editor can lose focus.
        /// </summary>
        private PrintSettings PrintSettings;
        /// <summary>
        /// The five items are the objects handed to the editor's binding, and they are what
        /// SaveFields reads back.
        /// </summary>
        private ListItem ConstrListItem;
        private ListItem StructListItem;
        private ListItem OperListItem;
        private ListItem MiscListItem;
        private ListItem OtherListItem;

        /// <summary>
        /// Context for every Translation.Txt lookup in this control.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.CategoryColorSettingsDialog";
        /// <summary>
        /// Each is used as both a column name and a DataPropertyName, so it must match the ListItem
        /// property of the same name.
        /// </summary>
        private const string CATEGORY = "Category";
        private const string COLOR = "Color";


        public CategoryColorSettingsControl()
        {
            InitializeComponent();
            // DesignMode is still false inside a constructor, so the license usage mode is checked
            // as well; in the designer no columns are added.
            if (DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
                return;
            PrepareListEditorColumns();
        }

        /// <summary>
        /// Must run before SaveFields, because it stores the settings and creates the items that
        /// SaveFields reads.
        /// </summary>
        public void PrepareRows(PrintSettings printSettings)
        {
            PrintSettings = printSettings;
            PrepareRows();
        }

        private void PrepareListEditorColumns()
        { 
            // Columns are added by hand; each DataPropertyName ties a column to a ListItem
            // property.
            DataGridViewTextBoxColumn categoryName = new DataGridViewTextBoxColumn();
            categoryName.DataPropertyName = CATEGORY;
            categoryName.HeaderText = Core.Translation.Txt(CLASS_NAME, "TxtListCategory", CATEGORY);
            categoryName.Name = CATEGORY;
            categoryName.Width = 200;
            categoryName.ReadOnly = true;
            categoryName.SortMode = DataGridViewColumnSortMode.Programmatic;
            valueListEditor.Grid.Columns.Add(categoryName);

            DataGridViewTextBoxColumn color = new DataGridViewTextBoxColumn();
            color.DataPropertyName = COLOR;
            color.HeaderText = Core.Translation.Txt(CLASS_NAME, "TxtListColor", COLOR);
            color.Name = COLOR;
            color.Width = 100;
            color.SortMode = DataGridViewColumnSortMode.NotSortable;
            valueListEditor.Grid.Columns.Add(color);

            // Lists the Color column under ButtonCells; the click handler acts only on cells whose
            // column is named Color.
            valueListEditor.ButtonCells = new[] { COLOR };
            valueListEditor.ContextMenuVisible = false;

            valueListEditor.Grid.EditingControlShowing += GridOnEditingControlShowing;
        }

        private void GridOnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {          
            // While a cell is in edit mode, every editing-panel control except the one named
            // cellButton is removed, so only that button stays on the panel.
            foreach (Control control in valueListEditor.Grid.EditingPanel.Controls)
            {              
                if (control.Name != "cellButton")
                    valueListEditor.Grid.EditingPanel.Controls.Remove(control);
            }
        }

        private void PrepareRows()
        {
            // A category takes its saved color when one exists; a null setting falls back to the
            // helper's ARGB for the category code. Example: with CategoryStructuralColor null, the
            // row shows GetCategoryColorAsArgb("CLS_ICO_STRUCT"), and the next SaveFields stores
            // that value, so the setting is no longer null.
            var obsColorsheler = new ObservationColorHelper(PrintSettings);
            ConstrListItem = new ListItem() { CategoryCode = "CLS_ICO_CONSTR", Category = Core.Translation.Txt(CLASS_NAME, "TxtCategoryConstr", "Construction and Inventory"), Color = PrintSettings.OptGeneral.CategoryConstructionColor ?? obsColorsheler.GetCategoryColorAsArgb("CLS_ICO_CONSTR") };
            StructListItem = new ListItem() { CategoryCode = "CLS_ICO_STRUCT", Category = Core.Translation.Txt(CLASS_NAME, "TxtCategoryStruct", "Structural"), Color = PrintSettings.OptGeneral.CategoryStructuralColor ?? obsColorsheler.GetCategoryColorAsArgb("CLS_ICO_STRUCT") };
            OperListItem = new ListItem() { CategoryCode = "CLS_ICO_OPER", Category = Core.Translation.Txt(CLASS_NAME, "TxtCategoryOper", "Service and Operational"), Color = PrintSettings.OptGeneral.CategoryOperationalColor ?? obsColorsheler.GetCategoryColorAsArgb("CLS_ICO_OPER") };
            MiscListItem = new ListItem() { CategoryCode = "CLS_ICO_MISC", Category = Core.Translation.Txt(CLASS_NAME, "TxtCategoryMisc", "Miscellaneous"), Color = PrintSettings.OptGeneral.CategoryMiscColor ?? obsColorsheler.GetCategoryColorAsArgb("CLS_ICO_MISC") };
            // Other asks the helper with an empty code, not with its own CategoryCode.
            OtherListItem = new ListItem() { CategoryCode = "OTHER", Category = Core.Translation.Txt(CLASS_NAME, "TxtCategoryOther", "Other"), Color = PrintSettings.OptGeneral.CategoryOtherColor ?? obsColorsheler.GetCategoryColorAsArgb("") };

            var items = new List<ListItem> { ConstrListItem, StructListItem, OperListItem, MiscListItem, OtherListItem };

            // Each call replaces both the bound list and the item fields, so SaveFields always
            // follows the latest rows.
            valueListEditor.Binding.DataSource = items;
        }

        private void valueListEditor_CellButtonClick(object sender, EventArgs e)
        {
            // Only Color cells react; a click reported for any other column does nothing.
            var cell = valueListEditor.Grid.CurrentCell;
            if (cell.OwningColumn.Name == COLOR)
            {
                // A stored ARGB integer seeds the dialog, so -65536 opens it on opaque red; a null
                // or empty value leaves the previous dialog color in place.
                if (cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
                    ColorDialog.Color = Color.FromArgb(Convert.ToInt32(cell.Value));

                if (ColorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var currentRow = valueListEditor.Grid.CurrentRow;

                    // The color is stored as an int to match ListItem.Color and the int cast in
                    // valueListEditor_CellFormatting, and it is painted at once rather than
                    // waiting for the next formatting pass.
                    var color = ColorDialog.Color;
                    currentRow.Cells[COLOR].Value = color.ToArgb();
                    SetColorToCell(currentRow.Cells[COLOR], color);
                    valueListEditor.Grid.CurrentCell = currentRow.Cells[CATEGORY];
                }
            }
        }

        /// <summary>
        /// Copies all five colors into the settings, which turns any null saved color into the
        /// default that was shown.
        /// </summary>
        public void SaveFields()
        {
            PrintSettings.OptGeneral.CategoryConstructionColor = ConstrListItem.Color;
            PrintSettings.OptGeneral.CategoryOperationalColor = OperListItem.Color;
            PrintSettings.OptGeneral.CategoryStructuralColor = StructListItem.Color;
            PrintSettings.OptGeneral.CategoryMiscColor = MiscListItem.Color;
            PrintSettings.OptGeneral.CategoryOtherColor = OtherListItem.Color;
        }

        /// <summary>
        /// Fore and back colors match, so the numeric ARGB text is hidden and the cell reads as a
        /// solid swatch whether or not it is selected.
        /// </summary>
        private void SetColorToCell(DataGridViewCell cell, Color color)
        {
            cell.Style.BackColor = color;
            cell.Style.ForeColor = color;
            cell.Style.SelectionForeColor = color;
            cell.Style.SelectionBackColor = color;
        }

        private void valueListEditor_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for each formatted cell, whatever its column, and repaints that row's Color
            // cell; the value is unboxed as int.
            var row = valueListEditor.Grid.Rows[e.RowIndex];

            if (row.Cells[COLOR].Value != null)
            {
                var color = Color.FromArgb((int)row.Cells[COLOR].Value);
                SetColorToCell(row.Cells[COLOR], color);
                valueListEditor.Invalidate();
            }
        }

        private void valueListEditor_LostFocus(object sender, EventArgs e)
        {
            SaveFields();
        }

        /// <summary>
        /// Row model for the grid. CategoryCode is a field, not a property, so data binding does
        /// not expose it and no column shows it.
        /// </summary>
        private class ListItem
        {
            public string CategoryCode;

            public string Category { get; set; }
            public int Color { get; set; }
        }
    }
}
