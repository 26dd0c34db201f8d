using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using Xunit;

namespace DataExchange.Tests
{
    public class MiraculixCatalogTests
    {
        private static string Bin => Path.GetDirectoryName(typeof(MiraculixCatalogTests).Assembly.Location);

        static MiraculixCatalogTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        [Fact]
        public void TheMappingEditorOffersTheCatalogsNotMarkedDeletedByKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miraculix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema schema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "WCSYS.db3"), schema);
            var system = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCSYS.db3" };

            Guid pipes = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                context.AddToCATDIR(CATDIR.CreateCATDIR(pipes, "PIPES", "EN13508", "", "EU", "EN", "SEC"));
                context.AddToCATDIR(CATDIR.CreateCATDIR(Guid.NewGuid(), "MANHOLES", "EN13508", "", "EU", "EN", "NOD"));
                var removed = CATDIR.CreateCATDIR(Guid.NewGuid(), "ALPHA", "EN13508", "", "EU", "EN", "SEC");
                removed.CDIR_Deleted = DateTime.Now;
                context.AddToCATDIR(removed);
                context.SaveChanges();
            }
            TORLATIXCommon.Application.Environment.SystemDatabase = new SystemDatabase(new DataConnector(new DataConnector(system), "WCSYS", true), false);

            var catalogs = new CatalogService().LoadCatalogs();

            Assert.Equal(new[] { "MANHOLES", "PIPES" }, catalogs.Select(c => c.Name).ToArray());
            Assert.Equal(pipes, catalogs[1].Pk);
        }

        [Fact]
        public void CustomFieldsTheEditorSavesBecomeMappingFieldsOnlyWithTargetTableAndColumn()
        {
            var complete = new MiraculixEditorCustomFieldModel
            {
                TargetTable = new VxObject { Name = "SECTION", Pk = Guid.NewGuid() },
                TargetColumn = new VxObject { Name = "OBJ_Material", Pk = Guid.NewGuid() }
            };
            var withoutColumn = new MiraculixEditorCustomFieldModel { TargetTable = new VxObject { Name = "SECTION", Pk = Guid.NewGuid() } };

            var fields = new MiraculixEditorCustomeFieldsMappingFieldCreator().CreateList(new[] { withoutColumn, complete });

            var field = Assert.Single(fields);
            Assert.Same(complete, field.CustomField);
            Assert.Null(field.CatalogField);
        }
    }
}
