using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.ProjectProvider;
using Valvaria.Project.VxSqLite;

namespace Merger.Tests;

/// <summary>
/// Creates small SQLite projects (user + meta database, schema from the EF model) in a fresh folder.
/// </summary>
public sealed class ProjectFiles : IDisposable
{
    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "merger-tests-" + Guid.NewGuid().ToString("N"));

    public ProjectFiles() => Directory.CreateDirectory(Folder);

    public static IProjectProvider Provider() => new VxProjectProvider(new VxSqliteProjectProvider(), new VxProjectCreator());

    /// <summary>A project folder with its databases in DB, as ValvaRia VX lays them out.</summary>
    public LocalDatabaseAddress Address(string name) => new LocalDatabaseAddress(DatabaseType.SqLite, Path.Combine(Folder, name, "DB", name + ".db3"));

    /// <summary>Creates a project with one PROJECT row and the given sections (key, type).</summary>
    public IValvariaProject Create(string name, Guid projectPk, params (Guid Pk, string Key, string Type)[] sections)
    {
        var project = Provider().Create(Address(name), new LogContext(name));
        Execute(project, "INSERT INTO PROJECT (PRJ_PK, PRJ_Key) VALUES (@pk, @key)", new { pk = projectPk, key = name });
        Execute(project, "INSERT INTO USRVER (VER_PK, VER_Version) VALUES (@pk, '2024.1.0.0')", new { pk = Guid.NewGuid() });
        foreach (var s in sections)
        {
            Execute(project, "INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@pk, @prj, @key, @type)",
                new { pk = s.Pk, prj = projectPk, key = s.Key, type = s.Type });
        }
        return project;
    }

    /// <summary>Adds a live TVI job whose section template is the given one.</summary>
    public static void AddJob(IValvariaProject project, string key, Guid sectionTemplate)
    {
        Execute(project, "INSERT INTO JOB (JOB_PK, JOB_Key, JOB_Type, JOB_DefSectionTpl_REF) VALUES (@pk, @key, 'TVI', @tpl)",
            new { pk = Guid.NewGuid(), key, tpl = sectionTemplate });
    }

    public static void Execute(IValvariaProject project, string sql, object parameters = null)
    {
        using var connection = project.UserDatabase.CreateConnection();
        project.UserDatabase.ExecuteAsync(connection, sql, parameters).GetAwaiter().GetResult();
    }

    public static List<T> Query<T>(IValvariaProject project, string sql, object parameters = null)
    {
        using var connection = project.UserDatabase.CreateConnection();
        return project.UserDatabase.Query<T>(connection, sql, parameters).ToList();
    }

    public void Dispose()
    {
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
