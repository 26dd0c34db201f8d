// Written from its caller (GridDataViewer.ShowValidationDialog): the window that lists the validation results of the active grid row.
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    public class GisObjectValidationResultDialog : Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        public GisObjectValidationResultDialog()
        {
            Width = 500;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_grid);
        }

        /// <summary>Shows the results of one object; the list replaces the one shown before.</summary>
        public void SetModel(List<GisObjectValidationItemViewModel> model)
        {
            _grid.DataSource = model ?? new List<GisObjectValidationItemViewModel>();
        }
    }
}
