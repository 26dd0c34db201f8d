/*
 * Replaces EF Core's SQLite migration SQL generator so that each CREATE TABLE operation is first
 * adjusted from a TemporaryDatabaseModel, while unique constraints and indexes produce no SQL at
 * all.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;

namespace Valvaria.Project.VxSqLite
{
    // Create tables according to custom Model
    internal class IntermediateModelMigrationsSqlGenerator : SqliteMigrationsSqlGenerator
    {
        public IntermediateModelMigrationsSqlGenerator(MigrationsSqlGeneratorDependencies dependencies, IRelationalAnnotationProvider migrationsAnnotations)
            : base(dependencies, migrationsAnnotations) { }

        /// <summary>
        /// Static, so one model is shared by every generator instance; it is set by
        /// GetTemporaryContextOptions, must be set before migrations run, and is overwritten by the
        /// next call.
        /// </summary>
        public static TemporaryDatabaseModel DatabaseModel { get; set; }

        protected override void Generate(CreateTableOperation operation, IModel model, MigrationCommandListBuilder builder, bool terminate = true)
        {
            if (DatabaseModel == null)
            {
                throw new Exception("Temporary database model not provided");
            }

            TemporaryDatabaseCreateTableOperationHandler.ApplyTemporaryDatabaseSettings(operation, DatabaseModel);

            base.Generate(operation, model, builder, terminate);
        }

        protected override void Generate(AddUniqueConstraintOperation operation, IModel model, MigrationCommandListBuilder builder)
        {
            // not needed
            return;
        }

        /// <summary>
        /// Indexes, like unique constraints, are left out of the generated script.
        /// </summary>
        protected override void Generate(CreateIndexOperation operation, IModel model, MigrationCommandListBuilder builder, bool terminate = true)
        {
            return;
        }
    }
}
