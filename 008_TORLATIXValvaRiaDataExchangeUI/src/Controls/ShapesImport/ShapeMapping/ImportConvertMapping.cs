/*
 * Lets the user edit a list of From/To value conversions in a grid dialog. SetModel copies the
 * caller's items into a bound list, so edits stay inside the dialog until Model is read. The add
 * button appends a blank row, and each row's button cell removes that row. OK is refused while any
 * row lacks a From value. SetModel must run before the dialog is used, since every handler and
 * Model read _model.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    public partial class ImportConvertMapping : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping.ImportConvertMapping";

        private BindingList<Convert> _model;

        /// <summary>
        /// Builds a new list on each read; the items in it are the dialog's own copies, not the
        /// objects passed to SetModel.
        /// </summary>
        public List<Convert> Model { get { return _model.ToList(); } }

        public ImportConvertMapping()
        {
            InitializeComponent();
        }

        public void SetModel(List<Convert> model)
        {
            // Copies From and To into new objects, so grid edits never reach the caller's items,
            // even when the dialog is cancelled.
            _model = new BindingList<Convert>(model.Select(x => new Convert { From = x.From, To = x.To }).ToList());
            grid.DataSource = _model;
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 1;

            // An empty input still shows one blank row to type into.
            if (_model.Count == 0)
            {
                _model.Add(new Convert());
            }
            InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "DialogTitle", "Import value conversion");
            cmdOpenFile.SetTooltip(Translation.Txt(CLASS_NAME, "cmdAddConversion", "Add"));
            cmdOpenFile.Appearance.Image = TORLATIX.Core.UI.Properties.Resources.general_add_32x32;
        }

        private void grid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            grid.DisplayLayout.Bands[0].Columns["From"].Header.Caption = Translation.Txt(CLASS_NAME, "convertGrid_FromColumn", "From");
            grid.DisplayLayout.Bands[0].Columns["To"].Header.Caption = Translation.Txt(CLASS_NAME, "convertGrid_ToColumn", "To");

            // The designer layout already defines a Delete column, so the Exists check reuses it
            // and adds one only when it is absent.
            var deleteColumn = grid.DisplayLayout.Bands[0].Columns.Exists("Delete") ? grid.DisplayLayout.Bands[0].Columns["Delete"] : grid.DisplayLayout.Bands[0].Columns.Add("Delete");
            deleteColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
            deleteColumn.CellActivation = Activation.ActivateOnly;
            deleteColumn.Header.Caption = "";
            deleteColumn.Header.VisiblePosition = 2;
            deleteColumn.MaxWidth = 20;
            deleteColumn.MinWidth = 20;
            deleteColumn.Style = ColumnStyle.Button;
            deleteColumn.Width = 20;
            deleteColumn.CellButtonAppearance.Image = TORLATIX.Core.UI.Properties.Resources.general_delete_16x16;
            deleteColumn.CellButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            deleteColumn.CellButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
        }

        private void AddRow(object sender, System.EventArgs e)
        {
            _model.Add(new Convert());
        }

        private void grid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key == "Delete")
            {
                // ListIndex is the row's position in the bound list, so removing that item also
                // removes the grid row.
                _model.RemoveAt(e.Cell.Row.ListIndex);
            }
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // cmdOk carries DialogResult.OK, so the click would close the dialog; setting None
            // keeps it open. Whitespace-only values count as missing, while an empty To is
            // allowed.
            if (_model.Any(x => string.IsNullOrWhiteSpace(x.From)))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MissingFromValue", "Please fill value for all rows in 'From' column"));
                DialogResult = DialogResult.None;
            }
        }
    }
}
