/*
 * Bundles a project with open connections to its user and meta databases, each paired with a
 * schema model. CreateAsync opens both connections, and the models come from a template project
 * when one is given, so a project can be read using another project's schema. Dispose closes only
 * the two connections, not the project.
 */
using System.Data.Common;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project;
using IValvariaProject = Valvaria.Project.IValvariaProject;

namespace Valvaria.Merger
{
    public class ProjectWrapper : IDisposable
    {
        public IValvariaProject Project { get; }
        public DatabaseWrapper UserDatabase { get; }
        public DatabaseWrapper MetaDatabase { get; }

        public ProjectWrapper(IValvariaProject project, DatabaseWrapper userDatabase, DatabaseWrapper metaDatabase)
        {
            Project = project;
            UserDatabase = userDatabase;
            MetaDatabase = metaDatabase;
        }

        public void Dispose()
        {
            UserDatabase.Connection.Dispose();
            MetaDatabase.Connection.Dispose();
        }

        /// <summary>
        /// Opens meta before user; if either open fails, both connections are disposed and the
        /// exception is rethrown, so the caller never gets a half-open wrapper.
        /// </summary>
        public static async Task<ProjectWrapper> CreateAsync(IValvariaProject project, CancellationToken token, IValvariaProject? templateProject = null)
        {
            DbConnection metaConnection = project.MetaDatabase.CreateConnection();
            DbConnection userConnection = project.UserDatabase.CreateConnection();

            try
            {
                await metaConnection.OpenAsync(token);
                await userConnection.OpenAsync(token);
            }
            catch
            {
                userConnection.Dispose();
                metaConnection.Dispose();
                throw;
            }

            // With templateProject null, each database is paired with its own model; with a
            // template, the template's user and meta models are used.
            return new ProjectWrapper(project,
                                      new DatabaseWrapper(project.UserDatabase, (templateProject ?? project).UserDatabase.Model, userConnection),
                                      new DatabaseWrapper(project.MetaDatabase, (templateProject ?? project).MetaDatabase.Model, metaConnection));
        }
    }
}
