/*
 * A theme entry pairing a variable name with its value.
 */
namespace Web.CommonModels.Models
{
    public class ThemeModel
    {
        public string Variable { get; set; }
        public string Value { get; set; }
    }
}
