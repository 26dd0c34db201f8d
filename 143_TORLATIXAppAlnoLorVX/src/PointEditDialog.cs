/*
 * Modal grid editor for a list of WCPoint_Bind rows supplied through DataSource before showing. On
 * load it declares five text columns matched by name to the wrapper's properties and binds the
 * list, so cell edits go through the property setters; the caller reads the same objects back
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.App.AlnoLor.VX
{
    public partial class PointEditDialog : Form
    {
        public List<WCPoint_Bind> DataSource { get; set; }

        public PointEditDialog()
        {
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // The icon handle that GetHicon makes from the resource bitmap is cloned into a
            // managed Icon and then released, so the form's icon does not depend on the freed
            // handle.
            using (var iconBitmap = TORLATIX.App.AlnoLor.VX.Properties.Resources.AlnoLor)
            {
                IntPtr hIcon = iconBitmap.GetHicon();
                using (var tempIcon = System.Drawing.Icon.FromHandle(hIcon))
                {
                    Icon = (System.Drawing.Icon)tempIcon.Clone();
                }
                // user32 exists only on Windows; under Mono the call has no entry point.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    DestroyIcon(hIcon);
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region util: DataGridView
        private void SetupGridColumns(DataGridView dataGrid)
        {
            // Without auto generation only these columns appear; DataPropertyName ties each to the
            // property of the same name, and Key is kept hidden.
            dataGrid.AutoGenerateColumns = false;

            DataGridAddColumn(dataGrid, "X");
            DataGridAddColumn(dataGrid, "Y");
            DataGridAddColumn(dataGrid, "Z");
            DataGridAddColumn(dataGrid, "ID");
            DataGridAddColumn(dataGrid, "Key", false);

            dataGrid.RowHeadersVisible = false;
        }

        private void DataGridAddColumn(DataGridView dataGrid, String name, Boolean columnVisible = true)
        {
            var c = new DataGridViewTextBoxColumn();
            c.Name = name;
            c.DataPropertyName = name;
            c.Visible = columnVisible;
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGrid.Columns.Add(c);
        }

        private void FillDataGrid(DataGridView dataGrid, List<WCPoint_Bind> dataSource)
        {
            // Clears any previous binding first; a null source leaves the grid empty.
            dataGrid.ClearSelection();
            dataGrid.DataSource = null;
            dataGrid.Tag = null;

            if (dataSource == null)
            {
                return;
            }

            dataGrid.DataSource = dataSource;
            dataGrid.Visible = true;
        }
        #endregion

        private void PointEditDialog_Load(object sender, EventArgs e)
        {
            SetupGridColumns(dataGridPoints);
            FillDataGrid(dataGridPoints, DataSource);
        }
    }
}
