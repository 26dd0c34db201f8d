using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Settings.Model
{
    /// <summary>
    /// A project remembered in the settings: a database file or a database on a server.
    /// </summary>
    public interface IMergerProject
    {
        DatabaseType Type { get; set; }
        string ProjectName { get; set; }
    }
}
