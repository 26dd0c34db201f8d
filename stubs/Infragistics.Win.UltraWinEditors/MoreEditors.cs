// Stand-in for Infragistics.Win.UltraWinEditors (not served by any registry): colour picker,
// font name editor, track bar and picture box, built on WinForms controls.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Shows a colour; a click opens the colour dialog.</summary>
    public partial class UltraColorPicker : UltraWinEditorMaskedControlBase
    {
        private readonly Button _swatch = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat };
        private Color _color = Color.Empty;

        public UltraColorPicker()
        {
            Height = 22;
            Controls.Add(_swatch);
            _swatch.Click += (s, e) =>
            {
                using (var dialog = new ColorDialog { Color = Color })
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK) Color = dialog.Color;
            };
        }

        public Color Color
        {
            get => _color;
            set
            {
                if (_color == value) return;
                _color = value;
                _swatch.BackColor = value.IsEmpty ? SystemColors.Control : value;
                _swatch.Text = value.IsEmpty ? string.Empty : value.Name;
                OnValueChanged();
                ColorChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Raised when the colour changed (picked in the dialog or set).</summary>
        public event EventHandler ColorChanged;

        public Color DefaultColor { get; set; }

        public object Value { get => Color; set => Color = value is Color c ? c : Color.Empty; }

        /// <summary>The colour as the picker shows it (a name, or "R, G, B"); a text given sets the colour.</summary>
        public override string Text
        {
            get => Color.IsEmpty ? string.Empty : Color.IsNamedColor ? Color.Name : $"{Color.R}, {Color.G}, {Color.B}";
            set => Color = string.IsNullOrEmpty(value) ? Color.Empty : (Color)new ColorConverter().ConvertFromString(value);
        }

        public new bool AutoSize { get; set; }

    }

    /// <summary>A combo of the installed font names.</summary>
    public partial class UltraFontNameEditor : UltraComboEditor
    {
        public UltraFontNameEditor()
        {
            foreach (var family in FontFamily.Families)
                Items.Add(family.Name, family.Name);
        }
    }

    public partial class UltraTrackBar : UltraControlBase
    {
        private readonly TrackBar _bar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None };

        public UltraTrackBar()
        {
            Height = 30;
            Controls.Add(_bar);
            _bar.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            _bar.MouseDown += (s, e) => OnMouseDown(e);
            _bar.MouseUp += (s, e) => OnMouseUp(e);
            _bar.LostFocus += (s, e) => OnLostFocus(e);
        }

        public event EventHandler ValueChanged;

        public int Value { get => _bar.Value; set => _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, value)); }

        public int MinValue { get => _bar.Minimum; set => _bar.Minimum = value; }

        public int MaxValue { get => _bar.Maximum; set => _bar.Maximum = value; }
    }

    public partial class UltraPictureBox : PictureBox
    {
        public Color BorderShadowColor { get; set; }

        public new bool AutoSize { get => SizeMode == PictureBoxSizeMode.AutoSize; set => SizeMode = value ? PictureBoxSizeMode.AutoSize : PictureBoxSizeMode.Zoom; }
    }
}
