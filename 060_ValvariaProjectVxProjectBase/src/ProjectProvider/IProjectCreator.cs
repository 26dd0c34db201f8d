using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.VxProjectBase.ProjectProvider;

/// <summary>
/// Builds projects through a platform; the log context receives messages during creation.
/// </summary>
public interface IProjectCreator
{
    /// <summary>
    /// Creates a project from the database specified by the database address.
    /// </summary>
    /// <param name="databaseAddress">The database address of the Valvaria project.</param>
    /// <param name="projectPlatform">The platform that handles the database address.</param>
    /// <returns>The project created from the database.</returns>
    IValvariaProject Create(IDatabaseAddress databaseAddress, IProjectPlatformProvider projectPlatform, LogContext logContext);

    /// <summary>
    /// Creates a temporary project that is not stored in a database.
    /// </summary>
    /// <param name="databaseAddress">The temporary database address of the Valvaria project.</param>
    /// <param name="projectPlatform">The platform to use when interacting with the database.</param>
    /// <param name="databaseModel">The temporary database model.</param>
    /// <returns>A temporary project.</returns>
    IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, IProjectPlatformProvider projectPlatform, TemporaryDatabaseModel databaseModel, LogContext logContext);
}
