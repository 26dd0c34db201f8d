/*
 * Rewrites the PROJECT row of a merged project's user database so its key, meta-database type and
 * location, and optionally its path, describe the new project configuration. It opens its own
 * connection, reads the first row, changes fields in memory, then writes every property back in
 * one UPDATE.
 */
using System.ComponentModel;
using Valvaria.Merger.Configuration;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Model.UserDb.Entities;

namespace Valvaria.Merger;

internal class ProjectPropertiesManager
{
	public static async Task UpdateProjectAsync( IValvariaProject project, NewProjectConfiguration configuration, CancellationToken token )
	{
		using ( var connection = project.UserDatabase.CreateConnection() )
		{
			await connection.OpenAsync();

			// First throws if the PROJECT table has no rows.
			var newProjectProperties =
				(await project.UserDatabase.QueryAsync<PROJECT>( connection, @"SELECT * FROM [PROJECT]", token: token )).First();

			newProjectProperties.PRJ_Key = configuration.Name;
			newProjectProperties.PRJ_MetaDatabaseType = GetProjectTableDbTypeString( configuration.UserDbAddress.Type );

			var metaDbAddress = configuration.UserDbAddress.GetMetaDatabasePath();

			// If the meta address is none of these three kinds, the meta server and database
			// fields keep the values read from the table.
			if ( metaDbAddress is LocalDatabaseAddress localMetaDbAddress )
			{
				// Example: a local path C:\Data\meta.db gives PRJ_MetaServerOrPath "C:\Data" and
				// PRJ_MetaDatabase "meta.db".
				newProjectProperties.PRJ_MetaServerOrPath = Path.GetDirectoryName( localMetaDbAddress.DatabasePath );
				newProjectProperties.PRJ_MetaDatabase = Path.GetFileName( localMetaDbAddress.DatabasePath );
			}
			else if ( metaDbAddress is IRemoteAddress remoteMetaDbAddress )
			{
				newProjectProperties.PRJ_MetaServerOrPath = remoteMetaDbAddress.ServerAndServiceName;
				newProjectProperties.PRJ_MetaDatabase = remoteMetaDbAddress.DatabaseName;
			}
			else if ( metaDbAddress is InMemoryDatabaseAddress inMemoryMetaDbAddress )
			{
				newProjectProperties.PRJ_MetaServerOrPath = inMemoryMetaDbAddress.ShortName;
				newProjectProperties.PRJ_MetaDatabase = inMemoryMetaDbAddress.DatabasePath;
			}

			if ( configuration.SavePath && !string.IsNullOrEmpty( configuration.Path ) )
			{
				newProjectProperties.PRJ_Path = configuration.Path;
			}

			// The SET list names each public property of PROJECT as a parameter bound from
			// newProjectProperties; with no WHERE clause, every row in the table receives these
			// values.
			await project.UserDatabase.ExecuteAsync( connection,
				$"UPDATE PROJECT SET {string.Join( ",", typeof( PROJECT ).GetProperties().Select( p => $"{p.Name}=@{p.Name}" ) )}",
				newProjectProperties, token );
		}
	}

	/// <summary>
	/// Any type other than the three listed throws InvalidEnumArgumentException, which aborts the
	/// update.
	/// </summary>
	private static string GetProjectTableDbTypeString( DatabaseType type )
	{
		return type switch
		{
			DatabaseType.SqLite => "SQLITE",
			DatabaseType.SqlCe => "SQLCE",
			DatabaseType.SqlServer => "MSSQL",
			_ => throw new InvalidEnumArgumentException()
		};
	}
}
