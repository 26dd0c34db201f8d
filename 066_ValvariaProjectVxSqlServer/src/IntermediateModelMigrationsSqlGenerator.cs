/*
 * Replaces EF Core's SQL Server migration SQL generator with one that adjusts every created table
 * from a temporary database model and writes nothing for unique constraints or indexes. The model
 * is a static property shared by all instances. It must be assigned before any table creation is
 * generated, or generation throws.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;

namespace Valvaria.Project.VxSqlServer
{
    internal class IntermediateModelMigrationsSqlGenerator : SqlServerMigrationsSqlGenerator
    {
        public IntermediateModelMigrationsSqlGenerator(
            MigrationsSqlGeneratorDependencies dependencies,
            Microsoft.EntityFrameworkCore.Update.ICommandBatchPreparer commandBatchPreparer) : base(dependencies, commandBatchPreparer)
        {
        }

        public static TemporaryDatabaseModel DatabaseModel { get; set; }

        protected override void Generate(CreateTableOperation operation, IModel model, MigrationCommandListBuilder builder, bool terminate)
        {
            if (DatabaseModel == null)
            {
                throw new Exception("Temporary database model not provided");
            }

            TemporaryDatabaseCreateTableOperationHandler.ApplyTemporaryDatabaseSettings(operation, DatabaseModel);
            base.Generate(operation, model, builder, terminate);
        }

        /// <summary>
        /// Left empty, so tables built through this generator get no unique constraints and,
        /// through the override below, no indexes.
        /// </summary>
        protected override void Generate(AddUniqueConstraintOperation operation, IModel model, MigrationCommandListBuilder builder)
        {
        }

        protected override void Generate(CreateIndexOperation operation, IModel model, MigrationCommandListBuilder builder, bool terminate = true)
        {
        }
    }
}
