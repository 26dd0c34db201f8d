// Stand-in for TatukGIS NDK's coordinate system dialog (TatukGIS.NDK.WinForms.TGIS_ControlCSSystem; the GIS engine is
// not rebuilt): a form that lists the coordinate systems the stand-in knows (the one handed to Execute first), shows
// the chosen one's EPSG code, WKT and units, and gives it as CS after OK. Its controls stand in a fixed order: OK,
// Cancel, the list's label, the list, the EPSG code, then the detail rows (WKT label, WKT, units label), Help and the
// units; the callers remove the detail rows (5, 6, 7 and 9) for a short form.
#if NETFRAMEWORK
using System.Drawing;
using System.Windows.Forms;

namespace TatukGIS.NDK.WinForms
{
    public class TGIS_ControlCSSystem : Form
    {
        private readonly ComboBox _systems = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 28), Width = 310 };
        private readonly Label _epsg = new Label { Location = new Point(8, 58), AutoSize = true };
        private readonly TextBox _wkt = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(8, 180), Size = new Size(402, 80) };
        private readonly Label _units = new Label { Location = new Point(60, 270), AutoSize = true };

        public TGIS_ControlCSSystem()
        {
            Text = "Coordinate system";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 300);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(330, 8), Size = new Size(80, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(330, 38), Size = new Size(80, 25) };
            var help = new Button { Text = "Help", Location = new Point(330, 68), Size = new Size(80, 25), Enabled = false };
            Controls.AddRange(new Control[]
            {
                ok, cancel, new Label { Text = "Coordinate system:", Location = new Point(8, 8), AutoSize = true }, _systems, _epsg,
                new Label { Text = "WKT:", Location = new Point(8, 160), AutoSize = true }, _wkt,
                new Label { Text = "Units:", Location = new Point(8, 270), AutoSize = true }, help, _units
            });
            AcceptButton = ok;
            CancelButton = cancel;
            _systems.SelectedIndexChanged += (s, e) => ShowChoice();
        }

        /// <summary>The coordinate system chosen (after OK).</summary>
        public TGIS_CSCoordinateSystem CS { get; private set; }

        /// <summary>Shows the dialog with cs chosen; after OK, CS is the system the user chose.</summary>
        public DialogResult Execute(TGIS_CSCoordinateSystem cs, object help = null)
        {
            _systems.Items.Clear();
            if (cs != null)
                _systems.Items.Add(cs);
            var known = new TGIS_CSProjectedCoordinateSystemList();
            for (int i = 0; i < known.Count(); i++)
            {
                var system = known.get_WKTObject(i);
                if (cs == null || system.EPSG != cs.EPSG)
                    _systems.Items.Add(system);
            }
            _systems.SelectedIndex = _systems.Items.Count > 0 ? 0 : -1;
            var result = ShowDialog();
            if (result == DialogResult.OK)
                CS = _systems.SelectedItem as TGIS_CSCoordinateSystem;
            return result;
        }

        private void ShowChoice()
        {
            var cs = _systems.SelectedItem as TGIS_CSCoordinateSystem;
            _epsg.Text = cs == null ? string.Empty : "EPSG: " + cs.EPSG;
            _wkt.Text = cs?.PrettyWKT ?? string.Empty;
            _units.Text = (cs as TGIS_CSProjectedCoordinateSystem)?.Units.ToString() ?? (cs as TGIS_CSGeographicCoordinateSystem)?.Units.ToString() ?? string.Empty;
        }
    }
}
#endif
