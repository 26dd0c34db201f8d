using System.Collections.Generic;
using System.IO;
using TORLATIX.UniDataProvider.Schema;

/// <summary>
/// A model's schema (.csdl and the index file) converted once per process and then shared, as the program keeps its own
/// (DataDescriptor.SchemaWCUSER): under Mono the conversion of the WCUSER model takes seconds, and every new project
/// database of the tests and of the layout VXInstall makes needs the same one. Keyed by the files' contents, as each
/// layout has its own copy of them.
/// </summary>
internal static class ConvertedSchemas
{
    private static readonly Dictionary<string, UniSchema> converted = new Dictionary<string, UniSchema>();

    public static UniSchema Of(string csdl, string indexes)
    {
        string key = File.ReadAllText(csdl) + "\0" + File.ReadAllText(indexes);
        lock (converted)
        {
            if (!converted.TryGetValue(key, out UniSchema schema))
                converted[key] = schema = UniSchemaConverter.ConvertEFCSDLDefinition(csdl, indexes);
            return schema;
        }
    }
}
