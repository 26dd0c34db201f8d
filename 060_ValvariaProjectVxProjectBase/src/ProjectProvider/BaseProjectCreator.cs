/*
 * Abstract project creator whose two public entry points funnel into one protected Create. The
 * regular path passes isTemporary false and no model. The temporary path passes true along with
 * the TemporaryDatabaseModel.
 */
using Valvaria.Project.Connection;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.VxProjectBase.ProjectProvider
{
    public abstract class BaseProjectCreator : IProjectCreator
    {
        /// <summary>
        /// Subclasses do the actual work here. When isTemporary is false, databaseModel is left
        /// null.
        /// </summary>
        protected abstract IValvariaProject Create(IDatabaseAddress databaseAddress, IProjectPlatformProvider projectPlatform, LogContext logContext, bool isTemporary = false, TemporaryDatabaseModel? databaseModel = null);

        public IValvariaProject Create(IDatabaseAddress databaseAddress, IProjectPlatformProvider projectPlatform, LogContext logContext)
        {
            // The literal false makes this call select the protected five-parameter overload
            // instead of recursing into this method.
            return Create(databaseAddress, projectPlatform, logContext, false);
        }

        public IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, IProjectPlatformProvider projectPlatform, TemporaryDatabaseModel databaseModel, LogContext logContext)
        {
            // This is the only path that supplies a TemporaryDatabaseModel to the subclass.
            return Create(databaseAddress, projectPlatform, logContext, true, databaseModel);
        }
    }
}
