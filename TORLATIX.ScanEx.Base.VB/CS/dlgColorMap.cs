/*
 * The dialog starts with the five-stop default map and zero scale values until LoadConfig fills
 * the stops, the scale and the list. The stops are kept sorted by position, and each colour is
 * found by linear interpolation between two neighbouring stops. Both the 256-entry palette and the
 * painted colour bar sample the same interpolation. Cancel reloads the file, which discards
 * unsaved colour changes. A user close only hides the form so that it can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ScanEx.Base.CS
{
    public delegate void UpdateRadiusPaletteEvent(ColorPalette newPalette);

    /// <summary>
    /// The colour map of a radius scan: colours at positions 0..1 of the radius scale (minRadiusScaleMM ..
    /// maxRadiusScaleMM), interpolated between them; the 256 colours of the 8 bit radius pictures. It is kept in the
    /// scan's header file, section "LaserScan" (the scale and measured radii that ColorMapDialogSetup writes there, and
    /// "colorMap" = position:ARGB pairs separated by ';'). The dialog shows the map and lets the user recolour a point
    /// of it; where saving is allowed OK writes it back. UpdateRadiusPalette tells the views of a new palette: at every
    /// change when applyImmediately, else at OK.
    /// </summary>
    public class dlgColorMap : Form
    {
        private const string SECTION = "LaserScan";
        /// <summary>
        /// This default is used whenever fewer than two stored stops can be parsed.
        /// </summary>
        private static readonly (float, Color)[] DefaultMap =
            { (0f, Color.Blue), (0.25f, Color.Cyan), (0.5f, Color.Lime), (0.75f, Color.Yellow), (1f, Color.Red) };

        private readonly string m_headerFile;
        private readonly bool m_allowSave;
        private readonly bool m_applyImmediately;
        /// <summary>
        /// The stops stay in ascending position order because ParseMap sorts them and ChangeColor
        /// only ever replaces a colour.
        /// </summary>
        private List<(float Pos, Color Color)> m_map = DefaultMap.ToList();
        private float m_minScaleMM, m_maxScaleMM, m_minMM, m_maxMM, m_avgMM;

        private readonly PictureBox picMap = new PictureBox { Dock = DockStyle.Top, Height = 40 };
        private readonly ListBox lstPoints = new ListBox { Dock = DockStyle.Fill };
        private readonly Label lblRange = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly Button btnColor = new Button { Text = "Colour ...", Width = 90 };
        private readonly Button btnOK = new Button { Text = "OK", Width = 75 };
        private readonly Button btnCancel = new Button { Text = "Cancel", Width = 75 };

        public event UpdateRadiusPaletteEvent UpdateRadiusPalette;

        public clsUC.enmMeasureUnit Unit { get; set; }

        public dlgColorMap(string headerFile, bool allowSave, bool applyImmediately)
        {
            m_headerFile = headerFile;
            m_allowSave = allowSave;
            m_applyImmediately = applyImmediately;
            Text = "Color map";
            ClientSize = new Size(320, 300);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnColor });
            Controls.Add(lstPoints);
            Controls.Add(lblRange);
            Controls.Add(picMap);
            Controls.Add(buttons);
            // When saving is not allowed, only Cancel or closing the window can dismiss the
            // dialog.
            btnOK.Enabled = allowSave;
            picMap.Paint += (s, e) => DrawMap(e.Graphics, picMap.ClientRectangle);
            btnColor.Click += (s, e) => ChangeColor();
            btnOK.Click += (s, e) => { SaveConfig(); UpdateRadiusPalette?.Invoke(Palette); Hide(); };
            // Reloading from the file and publishing again makes views that took immediate updates
            // go back to the saved colours.
            btnCancel.Click += (s, e) => { LoadConfig(); UpdateRadiusPalette?.Invoke(Palette); Hide(); };
            // Only a user close is turned into Hide; closes for any other reason go through
            // normally.
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }

        /// <summary>Reads the scale, the measured radii and the colour map from the header file.</summary>
        public void LoadConfig()
        {
            var config = new clsConfiguration(m_headerFile);
            m_minScaleMM = (float)config.GetDouble(SECTION, "minRadiusScaleMM", 0);
            m_maxScaleMM = (float)config.GetDouble(SECTION, "maxRadiusScaleMM", 0);
            m_minMM = (float)config.GetDouble(SECTION, "minRadiusMM", 0);
            m_maxMM = (float)config.GetDouble(SECTION, "maxRadiusMM", 0);
            m_avgMM = (float)config.GetDouble(SECTION, "avgRadiusAllMM", 0);
            // A missing key gives an empty string, which ParseMap turns into the default map.
            m_map = ParseMap(config.GetString(SECTION, "colorMap", ""));
            ShowMap();
        }

        private void SaveConfig()
        {
            var config = new clsConfiguration(m_headerFile);
            // Each stop is written as position:ARGB; for example Blue at 0 and Red at 1 are stored
            // as "0:-16776961;1:-65536".
            config.Set(SECTION, "colorMap", string.Join(";", m_map.Select(p => p.Pos.ToString(CultureInfo.InvariantCulture) + ":" + p.Color.ToArgb())));
        }

        private static List<(float, Color)> ParseMap(string text)
        {
            var map = new List<(float, Color)>();
            foreach (string pair in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = pair.Split(':');
                // Pairs that do not split into exactly two parts, or whose parts do not parse, are
                // skipped; positions are clamped, so 1.5 becomes 1.
                if (f.Length == 2 && float.TryParse(f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float pos) && int.TryParse(f[1], out int argb))
                    map.Add((Math.Max(0f, Math.Min(1f, pos)), Color.FromArgb(argb)));
            }
            // A valid map needs at least two stops; OrderBy is stable, so stops with equal
            // positions keep their stored order.
            return map.Count >= 2 ? map.OrderBy(p => p.Item1).ToList() : DefaultMap.ToList();
        }

        /// <summary>The colour at a position 0..1 of the radius scale, linear between the map's points.</summary>
        public Color interpolateColorAtPosition(double position)
        {
            if (position <= m_map[0].Pos) return m_map[0].Color;
            for (int i = 1; i < m_map.Count; i++)
            {
                if (position <= m_map[i].Pos)
                {
                    var (p0, c0) = m_map[i - 1];
                    var (p1, c1) = m_map[i];
                    // For example, position 0.375 lies between Cyan (0.25) and Lime (0.5), so t is
                    // 0.5 and blue becomes Round(127.5), which is 128. Two stops at the same
                    // position give t = 1 and avoid a division by zero.
                    double t = p1 > p0 ? (position - p0) / (p1 - p0) : 1.0;
                    // Alpha is not interpolated, so every result is opaque.
                    return Color.FromArgb((int)Math.Round(c0.R + (c1.R - c0.R) * t), (int)Math.Round(c0.G + (c1.G - c0.G) * t), (int)Math.Round(c0.B + (c1.B - c0.B) * t));
                }
            }
            return m_map[m_map.Count - 1].Color;
        }

        /// <summary>The 256 colours of the 8 bit radius pictures: grey value v stands at position v / 255 of the scale.</summary>
        public ColorPalette Palette
        {
            get
            {
                using (var b = new Bitmap(1, 1, PixelFormat.Format8bppIndexed))
                {
                    ColorPalette pal = b.Palette;
                    for (int v = 0; v < 256; v++)
                        pal.Entries[v] = interpolateColorAtPosition(v / 255f);
                    return pal;
                }
            }
        }

        private void ShowMap()
        {
            lstPoints.Items.Clear();
            foreach (var (pos, color) in m_map)
                lstPoints.Items.Add(RadiusText(m_minScaleMM + pos * (m_maxScaleMM - m_minScaleMM)) + "  " + ColorTranslator.ToHtml(color));
            lblRange.Text = "min " + RadiusText(m_minMM) + ", max " + RadiusText(m_maxMM) + ", average " + RadiusText(m_avgMM);
            picMap.Invalidate();
        }

        private string RadiusText(float mm) => clsUC.LenStr(mm, Unit);

        private void DrawMap(Graphics g, Rectangle rc)
        {
            // One vertical line is drawn per pixel column, from position 0 at the left to 1 at the
            // right; a one-pixel-wide box uses position 0.
            for (int x = 0; x < rc.Width; x++)
                using (var pen = new Pen(interpolateColorAtPosition(rc.Width > 1 ? x / (float)(rc.Width - 1) : 0f)))
                    g.DrawLine(pen, rc.X + x, rc.Top, rc.X + x, rc.Bottom);
        }

        private void ChangeColor()
        {
            int i = lstPoints.SelectedIndex;
            if (i < 0) return;
            using (var dlg = new ColorDialog { Color = m_map[i].Color })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                m_map[i] = (m_map[i].Pos, dlg.Color);
            }
            ShowMap();
            // ShowMap clears the list, so the selection is set again here.
            lstPoints.SelectedIndex = i;
            if (m_applyImmediately)
                UpdateRadiusPalette?.Invoke(Palette);
        }
    }
}
