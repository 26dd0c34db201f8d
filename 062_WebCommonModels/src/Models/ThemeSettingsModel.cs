/*
 * Seven theme colour strings for the primary colour, buttons and header.
 */
namespace Web.CommonModels.Models
{
    public class ThemeSettingsModel
    {
        public string PrimaryColor { get; set; }
        public string ButtonColorLeft { get; set; }
        public string ButtonColorRight { get; set; }
        public string ButtonTextColor { get; set; }
        public string HeaderColorLeft { get; set; }
        public string HeaderColorRight { get; set; }
        public string HeaderTextColor { get; set; }
    }
}
