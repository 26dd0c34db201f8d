/*
 * Before validation, runs SQLite's foreign_key_check on the target project and on each source
 * project, then deletes every row the check reports. Only projects whose user database is SQLite
 * are touched; other database types are skipped. Each project gets its own connection, which is
 * disposed when the helper returns.
 */
using System.Collections.Generic;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Database
{
    class DeleteBrokenForeignKeysDatabaseAction : IPreValidateAction
    {
        public void PerformAction(Configuration.MergerConfiguration configuration)
        {
            var targetProject = configuration.TargetProject;

            if (targetProject.UserDatabase.Address.Type == DatabaseType.SqLite)
                DeleteDBBrokenForeignKeys(targetProject);

            foreach (var project in configuration.SourceProjects)
            {
                if (project.UserDatabase.Address.Type == DatabaseType.SqLite)
                    DeleteDBBrokenForeignKeys(project);
            }
        }

        private void DeleteDBBrokenForeignKeys(IValvariaProject project)
        {
            using var connection = project.UserDatabase.CreateConnection();
            var command = connection.CreateCommand();
            // SQLite's foreign_key_check returns one row per violating row, with the child table
            // name in column 0 and the violating rowid in column 1; both columns are read below.
            command.CommandText = "PRAGMA foreign_key_check;";

            connection.Open();
            // Reported rows are read in full first, then deleted on the same connection, one
            // statement per reported row.
            var brokenRows = new List<(string TableName, long RowId)>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    brokenRows.Add((reader.GetString(0), reader.GetInt64(1)));
            }
            foreach (var (tableName, rowId) in brokenRows)
            {
                // Identifiers cannot be bound as parameters, so the table name is quoted with
                // embedded double quotes doubled, e.g. a"b becomes "a""b", while the rowid is
                // bound as a parameter.
                var deleteQuery = $"DELETE FROM \"{tableName.Replace("\"", "\"\"")}\" WHERE rowid = @rowId";
                using var deleteCommand = connection.CreateCommand();
                deleteCommand.CommandText = deleteQuery;
                var rowIdParameter = deleteCommand.CreateParameter();
                rowIdParameter.ParameterName = "@rowId";
                rowIdParameter.Value = rowId;
                deleteCommand.Parameters.Add(rowIdParameter);
                deleteCommand.ExecuteNonQuery();
            }
        }
    }
}
