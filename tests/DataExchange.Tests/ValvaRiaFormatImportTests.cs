using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>
    /// The import wizard's preparation: PrepareDataForValvaRiaFormat turns the exchange files of a
    /// project (here a project's own export) into the data sets of a new ValvaRia project.
    /// </summary>
    [Collection("Old export and import")]
    public class ValvaRiaFormatImportTests
    {
        private static DataTable Table(string name, params string[] columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            return table;
        }

        private static readonly Guid SectionCatalog = Guid.NewGuid(), Template = Guid.NewGuid();

        /// <summary>The exchange files of a project's export (in folder) and the import's configuration: the standard's catalogs, the default template.</summary>
        internal static (FileName, ConfigInfo) ExchangeFiles(string folder)
        {
            var connection = OldExportWorkflowTests.CreateProject(folder);
            var config = OldExportWorkflowTests.NewConfig(folder);
            var logger = new ErrorLogger();
            VxFilterProvider.VxFilter = new OldExportWorkflowTests.NoFilter();
            var exported = new FileName();
            var reader = new ReadDataFromDatabase();
            reader.Read(exported, config, connection, logger);
            DataSet meta = reader.GetDataFromMetaDatabase(connection, config);
            // the user tables, the parents first as in the import schema (the export reads them side by side, in no order)
            var user = new DataSet(exported.ExportDataSet.DataSetName);
            string[] parents = { "PROJECT", "JOB", "NODE", "SECTION" };
            foreach (DataTable table in exported.ExportDataSet.Tables.Cast<DataTable>().Where(t => !meta.Tables.Contains(t.TableName))
                .OrderBy(t => parents.Contains(t.TableName) ? Array.IndexOf(parents, t.TableName) : parents.Length))
            {
                user.Tables.Add(table.Copy());
            }
            var files = new FileName { SchemaType = "ValvaRia", TmpDataFilename = Path.Combine(folder, "user.xml"), TmpMetaDataFilename = Path.Combine(folder, "meta.xml") };
            user.Tables["PROJECT"].Columns["PRJ_Key"].MaxLength = 50; // as the exchange schema has it
            user.WriteXml(files.TmpDataFilename);
            user.WriteXmlSchema(Path.Combine(folder, "user.xsd"));
            meta.WriteXml(files.TmpMetaDataFilename);
            meta.WriteXmlSchema(Path.Combine(folder, "meta.xsd"));
            // a distance written with a decimal comma, as some exchange files have them
            File.WriteAllText(files.TmpDataFilename, File.ReadAllText(files.TmpDataFilename).Replace("<OBS_Distance>30</OBS_Distance>", "<OBS_Distance>30,5</OBS_Distance>"));

            Guid sectionCatalog = SectionCatalog, lateralCatalog = Guid.NewGuid(), nodeCatalog = Guid.NewGuid(), template = Template;
            var catalogs = Table("Catalogs", "Standard", "key", "sec", "lat", "nod", "country", "customType", "baseType", "default");
            catalogs.Rows.Add("ValvaRia", "EN13508", sectionCatalog.ToString(), lateralCatalog.ToString(), nodeCatalog.ToString(), "CHE", "EN13508", "EN", "1");
            var contexts = Table("SysCtx", "CTX_Template_FK", "CTX_CatalogDir_FK");
            contexts.Rows.Add(template.ToString(), sectionCatalog.ToString());
            var catalogDirs = Table("CatalogsVx", "CDIR_PK", "CDIR_Key", "CDIR_Country", "CDIR_Language", "CDIR_CustomType");
            catalogDirs.Rows.Add(sectionCatalog.ToString(), "PIPES", "CHE", "de", "EN13508");
            catalogDirs.Rows.Add(nodeCatalog.ToString(), "MANHOLES", "CHE", "de", "EN13508");
            var import = new ConfigInfo
            {
                ImportSchemaFile = Path.Combine(folder, "user.xsd"), ImportMetaSchema = Path.Combine(folder, "meta.xsd"), TempPath = config.TempPath,
                StandardName = "ValvaRia", CatalogName = "EN13508", Catalogs = catalogs, SysCtx = contexts, CatalogsVx = catalogDirs,
                DefaultValvaRiaVxTemplate = template.ToString(), WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0",
                ImportInspections = true, MediaFilesSettings = MediaFilesOptions.UseSourcePath,
            };
            return (files, import);
        }

        [Fact]
        public void ExchangeFilesBecomeANewProjectOnTheJobsStandardAndTemplate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vximport-" + Guid.NewGuid().ToString("N"));
            var (files, import) = ExchangeFiles(folder);
            Guid sectionCatalog = SectionCatalog, template = Template;
            var logger = new ErrorLogger();
            var target = new DbConnectionProperties { WcuserKey = "Imported", WcmetaDbType = DatabaseType.SQLite, WcmetaServer = folder, WcmetaDatabase = "Imported_Meta.db3" };

            var prepare = new PrepareDataForValvaRiaFormat();
            Assert.True(prepare.GetDataForValvaRiaFormat(files, import, logger, target, false), import.ErrorMessage);

            DataSet result = files.ImportWcuserData;
            DataRow project = Assert.Single(result.Tables["PROJECT"].Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "Imported", template, "CHE", "de" }, new[] { "PRJ_Key", "PRJ_DefTemplate_REF", "PRJ_Country", "PRJ_Language" }.Select(c => project[c]).ToArray());
            Assert.All(result.Tables["JOB"].Rows.Cast<DataRow>(), job => Assert.Equal(sectionCatalog, job["JOB_DefSectionCat_REF"]));
            Assert.All(result.Tables["SECINSP"].Rows.Cast<DataRow>(), inspection => Assert.Equal(sectionCatalog.ToString(), inspection["INS_Catalog_REF"].ToString()));
            Assert.All(result.Tables["SECTION"].Rows.Cast<DataRow>(), section => Assert.Equal(project["PRJ_PK"], section["OBJ_Project_FK"]));
            Assert.Equal(new[] { 30.5m, 30.5m }, result.Tables["SECOBS"].Select("OBS_SortOrder = 2").Select(o => Convert.ToDecimal(o["OBS_Distance"])).ToArray());
            Assert.Equal("OP7", Assert.Single(files.ImportWcmetaData.Tables["OPERATOR"].Rows.Cast<DataRow>())["OP_Key"]);
        }

        [Fact]
        public void IntoAnExistingMetaDatabaseTheInspectionsTakeItsOperatorOfTheSameName()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vximport-" + Guid.NewGuid().ToString("N"));
            var (files, import) = ExchangeFiles(folder);
            // another project's meta database, whose operator OP7 has the same name under its own key
            var existing = OldExportWorkflowTests.CreateProject(folder + "-existing");
            existing.WcuserKey = "Imported";
            Guid existingOperator = (Guid)new ReadDataFromDatabase().GetDataFromMetaDatabase(existing, import).Tables["OPERATOR"].Rows[0]["OP_PK"];

            Assert.True(new PrepareDataForValvaRiaFormat().GetDataForValvaRiaFormat(files, import, new ErrorLogger(), existing, true), import.ErrorMessage);

            Assert.All(files.ImportWcuserData.Tables["SECINSP"].Rows.Cast<DataRow>(), inspection => Assert.Equal(existingOperator, inspection["INS_Operator_REF"]));
        }
    }
}
