/*
 * Tests the DataSet-based import path. ExchangeFiles builds a project through
 * OldExportWorkflowTests, reads it into a DataSet and writes it to XML, turning one distance into
 * a decimal comma. It then loads the shipped data-exchange configuration and splits the file with
 * the ValvaRia norm's XSL transforms. Finally it supplies by hand the catalog, context and
 * catalog-directory tables. The tests run PrepareDataForValvaRiaFormat on the result and check the
 * new project's rows, or check how the configuration loads.
 */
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
        /// <summary>
        /// Every column is typed string, so the rows below are given as text, including GUIDs.
        /// </summary>
        private static DataTable Table(string name, params string[] columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            return table;
        }

        /// <summary>
        /// The GUIDs are created once per process, so ExchangeFiles and the tests compare against
        /// the same values.
        /// </summary>
        private static readonly Guid SectionCatalog = Guid.NewGuid(), Template = Guid.NewGuid();

        /// <summary>A project's export (in folder) as the import wizard takes it in: the shipped configuration, its ValvaRia norm's transformation into user and meta files, the standard's catalogs, the default template.</summary>
        internal static (FileName, ConfigInfo) ExchangeFiles(string folder)
        {
            // The folder gets a fresh project database; the returned connection is read right
            // below.
            var connection = OldExportWorkflowTests.CreateProject(folder);
            var config = OldExportWorkflowTests.NewConfig(folder);
            var logger = new ErrorLogger();
            // VxFilter is static and process-wide; NoFilter lets the reader take every object.
            VxFilterProvider.VxFilter = new OldExportWorkflowTests.NoFilter();
            var exported = new FileName();
            var reader = new ReadDataFromDatabase();
            // The reader fills exported.ExportDataSet, which is written out as the exchange file.
            reader.Read(exported, config, connection, logger);
            // the export's file, a distance written with a decimal comma, as some exchange files have them
            string exchangeFile = Path.Combine(folder, "export.xml");
            exported.ExportDataSet.WriteXml(exchangeFile);
            // Replace changes every exactly matching element, so each distance written as 30
            // becomes "30,5"; the first test expects it back as 30.5.
            File.WriteAllText(exchangeFile, File.ReadAllText(exchangeFile).Replace("<OBS_Distance>30</OBS_Distance>", "<OBS_Distance>30,5</OBS_Distance>"));

            // the shipped configuration of the data exchange and its ValvaRia norm split the file into its user and meta parts
            string dataExchange = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataExchange");
            var import = new ConfigInfo { ConfigPath = dataExchange, ConfigFile = Path.Combine("config", "ConfigDataExchange.xml"), Encode = System.Text.Encoding.UTF8 };
            // Loading reports failure through ErrorMessage, which the assert also shows as its
            // message.
            new TORLATIX.ValvaRia.DataExchange.Base.Config.LoadConfigFile().LoadFromDataExchangeConfigFile(import);
            Assert.True(string.IsNullOrEmpty(import.ErrorMessage), import.ErrorMessage);
            import.TempPath = config.TempPath;
            // Single fails unless the configuration holds exactly one template named ValvaRia.
            DataRow norm = import.Templates.Select("Name = 'ValvaRia'").Single();
            // The norm's row names the XSL file for each step; the local function joins it to the
            // configuration's xsl folder.
            string Xsl(string column) => Path.Combine(dataExchange, "xsl", (string)norm[column]);
            var files = new FileName { SchemaType = "ValvaRia", FileStandard = "ValvaRia", TmpDataFilename = exchangeFile, ImportFileExtension = ".xml",
                IdTransImport = Xsl("idTransImport"), UserTransImport = Xsl("userTransImport"), MetaTransImport = Xsl("metaTransImport") };
            // The transformation writes the user and meta parts of the exchange file, using the
            // three XSL paths in files.
            new Transformation(import).StartTransformation(files, logger);
            Assert.True(string.IsNullOrEmpty(import.ErrorMessage), import.ErrorMessage);
            // the schemas' paths as Mono's IOMAP reads the configuration's backslashes
            import.ImportSchemaFile = import.ImportSchemaFile.Replace('\\', Path.DirectorySeparatorChar);
            import.ImportMetaSchema = import.ImportMetaSchema.Replace('\\', Path.DirectorySeparatorChar);

            // The section catalog and template are the shared static ones the tests check; the
            // lateral and node catalogs are fresh on each call.
            Guid sectionCatalog = SectionCatalog, lateralCatalog = Guid.NewGuid(), nodeCatalog = Guid.NewGuid(), template = Template;
            var catalogs = Table("Catalogs", "Standard", "key", "sec", "lat", "nod", "country", "customType", "baseType", "default");
            // A single catalog row for the ValvaRia standard with country CHE, whose section,
            // lateral and node directories are the GUIDs above.
            catalogs.Rows.Add("ValvaRia", "EN13508", sectionCatalog.ToString(), lateralCatalog.ToString(), nodeCatalog.ToString(), "CHE", "EN13508", "EN", "1");
            var contexts = Table("SysCtx", "CTX_Template_FK", "CTX_CatalogDir_FK");
            // The system context ties the template to the section catalog directory.
            contexts.Rows.Add(template.ToString(), sectionCatalog.ToString());
            var catalogDirs = Table("CatalogsVx", "CDIR_PK", "CDIR_Key", "CDIR_Country", "CDIR_Language", "CDIR_CustomType");
            // Only the section and node catalogs get a directory row, both CHE with language "de".
            catalogDirs.Rows.Add(sectionCatalog.ToString(), "PIPES", "CHE", "de", "EN13508");
            catalogDirs.Rows.Add(nodeCatalog.ToString(), "MANHOLES", "CHE", "de", "EN13508");
            // the installed catalogs and templates (the program reads them from the system database and the template folder)
            import.StandardName = "ValvaRia";
            import.CatalogName = "EN13508";
            import.Catalogs = catalogs;
            import.SysCtx = contexts;
            import.CatalogsVx = catalogDirs;
            import.DefaultValvaRiaVxTemplate = template.ToString();
            import.WorkstationId = Guid.NewGuid().ToString();
            import.ImportInspections = true;
            import.MediaFilesSettings = MediaFilesOptions.UseSourcePath;
            // The caller gets the transformed files together with the completed configuration.
            return (files, import);
        }

        [Fact]
        public void ExchangeFilesBecomeANewProjectOnTheJobsStandardAndTemplate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vximport-" + Guid.NewGuid().ToString("N"));
            var (files, import) = ExchangeFiles(folder);
            Guid sectionCatalog = SectionCatalog, template = Template;
            var logger = new ErrorLogger();
            // The target is a new meta database, Imported_Meta.db3, created in the test folder
            // under the user key "Imported".
            var target = new DbConnectionProperties { WcuserKey = "Imported", WcmetaDbType = DatabaseType.SQLite, WcmetaServer = folder, WcmetaDatabase = "Imported_Meta.db3" };

            var prepare = new PrepareDataForValvaRiaFormat();
            // The last argument is false here, while the existing-database test passes true.
            Assert.True(prepare.GetDataForValvaRiaFormat(files, import, logger, target, false), import.ErrorMessage);

            DataSet result = files.ImportWcuserData;
            DataRow project = Assert.Single(result.Tables["PROJECT"].Rows.Cast<DataRow>());
            // The project takes its key from the target's WcuserKey, its template from the
            // configuration, and its country and language from the section catalog's directory
            // row.
            Assert.Equal(new object[] { "Imported", template, "CHE", "de" }, new[] { "PRJ_Key", "PRJ_DefTemplate_REF", "PRJ_Country", "PRJ_Language" }.Select(c => project[c]).ToArray());
            Assert.All(result.Tables["JOB"].Rows.Cast<DataRow>(), job => Assert.Equal(sectionCatalog, job["JOB_DefSectionCat_REF"]));
            Assert.All(result.Tables["SECINSP"].Rows.Cast<DataRow>(), inspection => Assert.Equal(sectionCatalog.ToString(), inspection["INS_Catalog_REF"].ToString()));
            // Every section is linked to the one new project's primary key.
            Assert.All(result.Tables["SECTION"].Rows.Cast<DataRow>(), section => Assert.Equal(project["PRJ_PK"], section["OBJ_Project_FK"]));
            // The two observations at sort order 2 were exported at 30 and edited to "30,5"; both
            // must read back as 30.5.
            Assert.Equal(new[] { 30.5m, 30.5m }, result.Tables["SECOBS"].Select("OBS_SortOrder = 2").Select(o => Convert.ToDecimal(o["OBS_Distance"])).ToArray());
            // Exactly one operator, the exported project's OP7, lands in the meta data.
            Assert.Equal("OP7", Assert.Single(files.ImportWcmetaData.Tables["OPERATOR"].Rows.Cast<DataRow>())["OP_Key"]);
        }

        [Fact]
        public void IntoAnExistingMetaDatabaseTheInspectionsTakeItsOperatorOfTheSameName()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vximport-" + Guid.NewGuid().ToString("N"));
            var (files, import) = ExchangeFiles(folder);
            // another project's meta database, whose operator OP7 has the same name under its own key
            var existing = OldExportWorkflowTests.CreateProject(folder + "-existing");
            // The existing project is reached under the same user key as the import target.
            existing.WcuserKey = "Imported";
            // The first OPERATOR row of the existing meta database gives the primary key the
            // inspections must end up with.
            Guid existingOperator = (Guid)new ReadDataFromDatabase().GetDataFromMetaDatabase(existing, import).Tables["OPERATOR"].Rows[0]["OP_PK"];

            Assert.True(new PrepareDataForValvaRiaFormat().GetDataForValvaRiaFormat(files, import, new ErrorLogger(), existing, true), import.ErrorMessage);

            // Every imported inspection must point at the existing operator's key rather than a
            // newly created one.
            Assert.All(files.ImportWcuserData.Tables["SECINSP"].Rows.Cast<DataRow>(), inspection => Assert.Equal(existingOperator, inspection["INS_Operator_REF"]));
        }

        [Fact]
        public void AConfigurationWhoseNormsHaveNoMediaFoldersStillLoadsTheirCatalogs()
        {
            // the shipped configuration without the ValvaRia norm's default video and photo folders
            string folder = Path.Combine(Path.GetTempPath(), "vxconfig-" + Guid.NewGuid().ToString("N"));
            // The edited copy keeps the shipped layout, a config folder under ConfigPath, so it
            // loads the same way.
            Directory.CreateDirectory(Path.Combine(folder, "config"));
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataExchange", "config", "ConfigDataExchange.xml"));
            File.WriteAllText(Path.Combine(folder, "config", "ConfigDataExchange.xml"),
                shipped.Replace("<DefaultVideoFileFolder folder=\"Video\" />", "").Replace("<DefaultPhotoFileFolder folder=\"Picture\" />", ""));
            var config = new ConfigInfo { ConfigPath = folder, ConfigFile = Path.Combine("config", "ConfigDataExchange.xml"), Encode = System.Text.Encoding.UTF8 };

            new TORLATIX.ValvaRia.DataExchange.Base.Config.LoadConfigFile().LoadFromDataExchangeConfigFile(config);

            Assert.True(string.IsNullOrEmpty(config.ErrorMessage), config.ErrorMessage);
            // With both folder elements removed, no media-file rows are loaded and no error is
            // reported.
            Assert.Empty(config.MediaFiles.Rows);
            // The norm's catalogs still load: exactly one catalog row, for the ValvaRia standard.
            Assert.Equal("ValvaRia", Assert.Single(config.Catalogs.Rows.Cast<DataRow>())["Standard"]);
        }
    }
}
