using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// The user's settings of the drawing program, kept as XML by SettingsManager: the last
    /// folder, the line, fill and font settings for new shapes, the stored presets and symbols.
    /// </summary>
    public class ApplicationSettings
    {
        public string InitialDirectory { get; set; }

        /// <summary>Set at each start from the command line, not stored.</summary>
        [XmlIgnore]
        public bool IsProjectFromVX { get; set; }

        public double LineWidth { get; set; } = 1;
        public string LineStyle { get; set; }
        public Color ObjectColor { get; set; } = Colors.Black;
        public Color FillColor { get; set; } = Colors.Transparent;

        public double TextFontSize { get; set; } = 12;
        public string TextFontFamilyName { get; set; } = "Tahoma";
        public string TextFontStyle { get; set; }
        public string TextFontWeight { get; set; }
        public string TextFontStretch { get; set; }

        public ObservableCollection<UserPropertiesSettings> UserPropertiesCollection { get; set; } = new ObservableCollection<UserPropertiesSettings>();

        public ObservableCollection<UserSymbolSettings> UserSymbolCollection { get; set; } = new ObservableCollection<UserSymbolSettings>();

        /// <summary>Adds the default symbols (by key) that the user's stored settings do not have yet.</summary>
        public void UpdateSymbols()
        {
            var defaults = Draw.Settings.DefaultSettings.Settings?.UserSymbolCollection;
            if (defaults == null)
                return;

            foreach (UserSymbolSettings symbol in defaults)
            {
                if (!string.IsNullOrEmpty(symbol.SymbolKey) && !UserSymbolCollection.Any(s => s.SymbolKey == symbol.SymbolKey))
                    UserSymbolCollection.Add(symbol);
            }
        }
    }
}
