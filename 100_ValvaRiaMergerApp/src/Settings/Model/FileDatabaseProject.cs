/*
 * Settings record for a file-based project database. Json.NET writes the database type as its enum
 * name rather than its number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Settings.Model
{
    public class FileDatabaseProject : IMergerProject
    {
        public string Path { get; set; }
        public string ProjectName { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public DatabaseType Type { get; set; }
    }
}
