using System.Xml.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class XElementExtensions
    {
        /// <summary>The text of the first child element of that name, or defaultValue where the element has none.</summary>
        public static string TryGetElementValue(this XElement parent, string name, string defaultValue = null)
        {
            return parent?.Element(name)?.Value ?? defaultValue;
        }
    }
}
