/*
 * Adds Has, true only when a field exists and is not JSON null.
 */
using Newtonsoft.Json.Linq;

namespace EvteVik
{
public static class JObjectExtensions
{
    public static bool Has(this JObject obj, string field)
    {
        return obj[field] != null && obj[field].Type != JTokenType.Null;
    }
}
}
