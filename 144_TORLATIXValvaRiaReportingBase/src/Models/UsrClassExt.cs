using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting.Base.Models;

/// <summary>
/// Copy of a USRCLASS with two extra values that are not filled from the source.
/// </summary>
public class UsrClassExt : USRCLASS
{
    public int CLASS_ColorRGB { get; set; }
    public string CLASS_ClassificationTitle { get; set; }

    public UsrClassExt(USRCLASS baseClass)
    {
        // use property as they exist in USRCLASS
        var baseProps = baseClass.GetType().GetProperties()
            .Where(x => x.CanWrite).ToList();

        // map all properties, exist in both source and target
        foreach (var prop in baseProps)
        {
            // Lookup by name on the runtime type; a property hidden by the same name in a subclass
            // would make this ambiguous.
            var prop2 = this.GetType().GetProperty(prop.Name);
            if (prop2 != null)
            {
                var value = prop.GetValue(baseClass);
                prop2.SetValue(this, value);
            }
        }
    }

}
