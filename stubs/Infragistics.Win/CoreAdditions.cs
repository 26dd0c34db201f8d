// Stand-in for Infragistics.Win (not served by any registry): members the splash screen sets
// on an Appearance (kept, not drawn).
namespace Infragistics.Win
{
    public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }

    public partial class AppearanceBase
    {
        public Alpha ForegroundAlpha { get; set; }
        public Alpha BorderAlpha { get; set; }
        public System.Drawing.Color BorderColor2 { get; set; }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)System.Enum.Parse(typeof(HAlign), value, true); }
        }

        public string TextVAlignAsString
        {
            get { return TextVAlign.ToString(); }
            set { TextVAlign = (VAlign)System.Enum.Parse(typeof(VAlign), value, true); }
        }
    }
}
