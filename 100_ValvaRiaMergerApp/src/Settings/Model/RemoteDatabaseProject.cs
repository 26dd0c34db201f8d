/*
 * Settings record for a server-hosted project database, with the database type written as its enum
 * name. PresetViewModelConverter stores Password encrypted; a null Port means no port was given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Settings.Model
{
    public class RemoteDatabaseProject : IMergerProject
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public DatabaseType Type { get; set; }

        public string ServerName { get; set; }
        public int? Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }
        public string ProjectName { get; set; }
    }
}
