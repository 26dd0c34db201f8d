/*
 * Tests two import paths. CombineMultipleFilesIntoOne.CheckIfTheFilesMatch takes the wizard's
 * table of chosen files and fills in each row's detected standard. It returns either a combined
 * file in the configured temp folder or, for a single file, that file itself; three tests cover
 * XML files, IsyBau text files and an uncombined RIBX file. The PipeLogix test builds two SQLite
 * databases from the installation schemas, seeds a project and a meta version row, and writes a
 * one-code catalog. It then feeds three tables to PipelogixSqlServerProvider.Import and reads back
 * the section, nodes, inspection, observation, job and operator that were written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The import wizard's file check (several exchange files combined into one) and the PipeLogix import's write into a SQLite project.</summary>
    public class CombineAndPipeLogixTests
    {
        [Fact]
        public void TwoDwaM150FilesAreCombinedIntoOneFileWithTheFirstHeaderAndBothSections()
        {
            // Each test uses a folder with a fresh GUID in its name, so separate runs do not share
            // files.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VxCombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string first = Path.Combine(folder, "a.xml"), second = Path.Combine(folder, "b.xml");
            // Both files have an FD header and one HG section. Only the header text and section
            // key differ, which lets the assertions tell which file each part came from.
            File.WriteAllLines(first, new[] { "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>", "<DATA>", "<FD>", "<FD001>first</FD001>", "</FD>", "<HG>", "<HG001>S-1</HG001>", "</HG>", "</DATA>" });
            File.WriteAllLines(second, new[] { "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>", "<DATA>", "<FD>", "<FD001>second</FD001>", "</FD>", "<HG>", "<HG001>S-2</HG001>", "</HG>", "</DATA>" });
            // the wizard's list of the chosen files
            var list = new DataTable();
            foreach (var column in new[] { "fileName", "fileType", "Standard", "Licence" })
                list.Columns.Add(column, typeof(string));
            // Standard and Licence are left empty. The check writes the detected standard into
            // Standard, as the assertion on the second row shows.
            list.Rows.Add(first, ".xml");
            list.Rows.Add(second, ".xml");
            var fileName = new FileName();

            // TempPath ends in a directory separator, and the returned path's directory is
            // expected to equal folder.
            string combined = new CombineMultipleFilesIntoOne(new ConfigInfo { TempPath = folder + Path.DirectorySeparatorChar }, fileName)
                .CheckIfTheFilesMatch(list, new ErrorLogger());

            Assert.Equal("DWA M-150", list.Rows[1]["Standard"]);
            Assert.Equal(folder, Path.GetDirectoryName(combined));
            var data = XDocument.Load(combined).Root;
            // The combined file keeps a single FD header, taken from the first file, and both HG
            // sections in file order.
            Assert.Equal("first", Assert.Single(data.Elements("FD")).Element("FD001").Value);
            Assert.Equal(new[] { "S-1", "S-2" }, data.Elements("HG").Select(h => h.Element("HG001").Value).ToArray());
        }

        [Fact]
        public void IsyBau0196TextFilesOfTheStandardsCombinationAreNumberedByInspectionAndMergedTheOthersLeftOut()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            // The .k and .h extensions match the combination row below; .x matches neither and is
            // expected to be left out of the merge.
            var files = new[] { Path.Combine(folder, "a.k"), Path.Combine(folder, "a.h"), Path.Combine(folder, "a.x") };
            File.WriteAllLines(files[0], new[] { "##0196 pipes", "KS 1PIPE000001 first", "KS 2memo", "KS 1PIPE000002 second" });
            File.WriteAllLines(files[1], new[] { "##0196 shafts", "HI 1SHAFT00001 shaft" });
            File.WriteAllLines(files[2], new[] { "##0196 other", "XX 1OTHER00001 other" });
            var list = new DataTable();
            foreach (var column in new[] { "fileName", "fileType", "Standard", "Licence" })
                list.Columns.Add(column, typeof(string));
            foreach (var file in files)
                list.Rows.Add(file, Path.GetExtension(file));
            // the standard's file combination as the wizard's configuration lists it: the pipes' file and the shafts' beside it
            var combination = new DataTable("FileCombination");
            foreach (var column in new[] { "Standard", "Type", "Trunk", "Misc" })
                combination.Columns.Add(column);
            // Trunk and Misc name the two extensions that make up the IsyBau 0196 combination;
            // Type stays empty.
            combination.Rows.Add("IsyBau 0196", "", ".k", ".h");

            string combined = new CombineMultipleFilesIntoOne(new ConfigInfo { TempPath = folder + Path.DirectorySeparatorChar, FileCombination = combination }, new FileName())
                .CheckIfTheFilesMatch(list, new ErrorLogger());

            var data = new DataSet();
            // The combined file is XML that DataSet.ReadXml can load, with a text table whose
            // first column holds the line and whose second holds its number.
            data.ReadXml(combined);
            // Numbering restarts in each file. Each ## header gets 0, the first KS 1 line gets 1,
            // its KS 2 memo line keeps 1, and the next KS 1 line gets 2. The shafts' file counts
            // from 0 again, and the .x file's lines are absent. Numbers are padded to three
            // characters.
            Assert.Equal(new[] { "##0196 pipes|  0", "KS 1PIPE000001 first|  1", "KS 2memo|  1", "KS 1PIPE000002 second|  2", "##0196 shafts|  0", "HI 1SHAFT00001 shaft|  1" },
                data.Tables["text"].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray());
        }

        [Fact]
        public void ASingleFileOfAStandardImportedAsItIsIsPassedOnUncombined()
        {
            // A single file with the .ribx extension and minimal RIBX content.
            string file = Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N") + ".ribx");
            File.WriteAllText(file, "<RIBX/>");
            var list = new DataTable();
            foreach (var column in new[] { "fileName", "fileType", "Standard", "Licence" })
                list.Columns.Add(column, typeof(string));
            list.Rows.Add(file, ".ribx");
            var fileName = new FileName();

            // An empty ConfigInfo is enough here. With one file the check returns its path
            // unchanged and records the standard on the FileName object.
            Assert.Equal(file, new CombineMultipleFilesIntoOne(new ConfigInfo(), fileName).CheckIfTheFilesMatch(list, new ErrorLogger()));
            Assert.Equal("RIBX", fileName.FileStandard);
        }

        /// <summary>
        /// The catalog key ties together the written catalog file, the catalog list handed to the
        /// importer and the expected INS_Catalog_REF. CatalogName is also the catalog file's base
        /// name.
        /// </summary>
        private static readonly Guid SectionCatalog = Guid.Parse("a19dcefa-8415-48fa-8ef2-2da423a3c027");
        private const string CatalogName = "BRAREZA_PACP-6m_USA_ENG_SEC";

        [Fact]
        public void PipeLogixSectionsWithTheirSurveyAndObservationsAreWrittenIntoTheProject()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Static settings, the install root under the temp folder and the database definitions
            // read from the output's Schemas folder, are set before any database is created.
            VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxpipelogix-" + Guid.NewGuid().ToString("N"))).FullName;
            // Each database is created from its CSDL model plus the index schema: WCUSER becomes
            // Project.db3 and WCMETA becomes Meta.db3.
            foreach (var (schema, name) in new[] { ("WCUSER", "Project.db3"), ("WCMETA", "Meta.db3") })
                UniDataProvider.CreateSQLiteDb(Path.Combine(folder, name), ConvertedSchemas.Of(
                    Path.Combine(DataConnector.MetaResourcePath, "SQLite", schema + ".csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            // the importer's project, its meta database beside it
            var projectKey = Guid.NewGuid();
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // The project row records the meta database's type, folder and file name, so it
                // names the Meta.db3 that sits beside Project.db3.
                context.AddToPROJECT(new PROJECT { PRJ_PK = projectKey, PRJ_Key = "PIPELOGIX", PRJ_MetaDatabaseType = DatabaseType.SQLite.ToString(), PRJ_MetaServerOrPath = folder, PRJ_MetaDatabase = "Meta.db3" });
                context.SaveChanges();
            }
            // a meta database as the API creates it: with its version row
            var meta = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Meta.db3" };
            using (var connector = new DataConnector(new DataConnector(meta), "WCMETA", true))
            using (var context = new WCMETAEntities(connector.ToString()))
            {
                context.AddToMETAVER(new METAVER { VER_PK = Guid.NewGuid(), VER_Version = "1.0", VER_Type = "WCMETA" });
                context.SaveChanges();
            }
            // the installation's Common/Schemas (the data schemas and the catalog schema) and the metric section catalog the provider generates the observation texts with
            string schemas = Directory.CreateDirectory(Path.Combine(folder, "Schemas")).FullName;
            // Files from both the Schemas and Schema output folders are copied into one folder,
            // overwriting same-named files, and that folder becomes SchemaPath below.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Schemas")).Concat(Directory.GetFiles(Path.Combine(bin, "Schema"))))
                File.Copy(file, Path.Combine(schemas, Path.GetFileName(file)), true);
            // Every path of the common environment points into the test folder, so the catalog
            // written next lies under CatalogPath.
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { DataRoot = folder, CatalogPath = folder, SchemaPath = schemas, MemoPath = folder };
            WriteCatalog(Path.Combine(folder, CatalogName + ".xml"));
            var catalogs = new DataTable();
            catalogs.Columns.Add("CDIR_PK");
            catalogs.Columns.Add("CDIR_Key");
            // The import's catalog list maps the catalog key to its name, and that name matches
            // the catalog file written above.
            catalogs.Rows.Add(SectionCatalog.ToString(), CatalogName);
            // T_PIPES, T_VIDEO_SURVEY and T_OBS as the importer reads them from the Access file
            var input = new DataSet();
            input.Tables.Add(Table("T_PIPES", "P_PipeID", "P_FacilityNum", "P_ScheduleLength", "P_Material", "P_BySize", "P_Shape", "P_UpDepth", "P_DownDepth",
                "P_UpNumber", "P_DownNumber", "P_PlaceName", "P_RoadName", "P_UpLat", "P_UpLng", "P_DwLat", "P_DwLng"));
            // The first pipe is complete: P-7, from MH-1 to MH-2, 42.5 long, with upstream and
            // downstream coordinates. The second pipe has an empty facility number.
            input.Tables[0].Rows.Add(7, "P-7", "42.5", "VCP", "200", "C", "1.5", "2", "MH-1", "MH-2", "Springfield", "Main St", "40.1", "-75.2", "40.2", "-75.3");
            input.Tables[0].Rows.Add(8, "", "10", null, null, null, null, null, null, null, null, null, null, null, null, null);
            input.Tables.Add(Table("T_VIDEO_SURVEY", "Vid_PipeID", "Vid_SurveyID", "Vid_Sheet", "Vid_StartDate", "Vid_StartTime", "Vid_CertNum", "Vid_LengthSurveyed",
                "Vid_PreClean", "Vid_ProjectID", "Vid_Operator"));
            // The survey links pipe 7 to survey 70 and project 12, and 12 is the job key held in
            // ImportObjects.
            input.Tables[1].Rows.Add(7, 70, "SH-1", "2024-05-17", "2024-05-17 08:45", "C-99", "40", "Y", "12", "Jane Doe");
            input.Tables.Add(Table("T_OBS", "Obs_Id", "Obs_SurveyID", "Obs_Counter", "Obs_Code", "Obs_Q1", "Obs_Q2", "Obs_Q3", "Obs_ContDef"));
            // Both observations belong to survey 70. One has code 5 at 12.3 with continuous defect
            // S01; the other has code 99, which the code list lacks.
            input.Tables[2].Rows.Add(1, 70, "12.3", 5, null, null, null, "S01");
            input.Tables[2].Rows.Add(2, 70, "20", 99, null, null, null, null);
            var objects = new ImportObjects();
            // ImportObjects supplies the job keyed by project ID 12 and the code list that maps
            // code 5 to CL. The import is expected to reuse that job rather than create another.
            objects.Jobs.Add("12", new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "12", JOB_Type = "TVI" });
            objects.ObsCodes.Add(5, new ObservationCode { Code = "CL", Description = "Crack longitudinal" });
            var settings = new DbConnectionProperties { WcuserDbType = DatabaseType.SQLite, WcuserServer = folder, WcuserDatabase = "Project.db3" };
            var config = new ConfigInfo { CatalogsVx = catalogs };

            new PipelogixSqlServerProvider(input, projectKey, new FileName(), settings, new ErrorLogger(), config, false, objects, false, null).Import();

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // the pipe without a facility number is skipped
                SECTION section = Assert.Single(context.SECTION.ToList());
                Assert.Equal("P-7", section.OBJ_Key);
                Assert.Equal(42.5m, section.OBJ_Length);
                Assert.Equal(projectKey, section.OBJ_Project_FK);
                Assert.Equal("Main St", section.OBJ_Street);
                // the line runs from the downstream to the upstream point, longitude before latitude
                Assert.Equal(new decimal?[] { -75.3m, -75.2m }, ShapeWKTHelper.GetPoints(section.OBJ_Shape_WKT).Select(p => p.X).ToArray());
                // The nodes are found through the section's from and to references: MH-1, the
                // upstream number, is the from node and MH-2 is the to node.
                Assert.Equal("MH-1", context.NODE.Single(n => n.OBJ_PK == section.OBJ_FromNode_REF).OBJ_Key);
                Assert.Equal("MH-2", context.NODE.Single(n => n.OBJ_PK == section.OBJ_ToNode_REF).OBJ_Key);
                SECINSP inspection = Assert.Single(context.SECINSP.ToList());
                Assert.Equal(section.OBJ_PK, inspection.INS_Section_FK);
                Assert.Equal(objects.Jobs["12"].JOB_PK, inspection.INS_Job_FK);
                // The inspection's catalog reference is the key that the catalog list pairs with
                // the section catalog's name.
                Assert.Equal(SectionCatalog, inspection.INS_Catalog_REF);
                // the observation whose code the code list lacks is left out
                SECOBS observation = Assert.Single(context.SECOBS.ToList());
                Assert.Equal("CL", observation.OBS_OpCode);
                Assert.Equal(12.3m, observation.OBS_Distance);
                // 16 is the BC_TypeFlags value written into the catalog file for code CL, so the
                // flags come from the catalog.
                Assert.Equal(16L, observation.OBS_CodeTypeFlags);
                Assert.Equal("Crack longitudinal", observation.OBS_Observation);
                // a continuous defect's start without its end in the survey
                Assert.Equal(8, observation.OBS_Control);
                // There is still a single job: the preloaded one keyed 12.
                Assert.Equal("12", Assert.Single(context.JOB.ToList()).JOB_Key);
            }
            using (var connector = new DataConnector(new DataConnector(meta), "WCMETA", true))
            using (var context = new WCMETAEntities(connector.ToString()))
            {
                // The operator is written to the meta database, not the project database. It is
                // keyed by the survey's operator name and carries the certificate number.
                OPERATOR inspector = Assert.Single(context.OPERATOR.ToList());
                Assert.Equal("Jane Doe", inspector.OP_Key);
                Assert.Equal("C-99", inspector.OP_CertificateNo);
            }
        }

        /// <summary>
        /// Columns are added without a type, so they hold strings; the integers in the rows are
        /// stored as text and the nulls as DBNull.
        /// </summary>
        private static DataTable Table(string name, params string[] columns)
        {
            var table = new DataTable(name);
            foreach (var column in columns)
                table.Columns.Add(column);
            return table;
        }

        /// <summary>A one-code catalog file as VX reads them (the protected texts encoded as the catalog format stores them).</summary>
        private static void WriteCatalog(string file)
        {
            XNamespace ns = "http://tempuri.org/ValvaRiaCatalog.xsd";
            Guid codeClass = Guid.NewGuid();
            // Builds one element of a catalog table from alternating column names and values,
            // formatting each value with the invariant culture.
            XElement Row(string table, params object[] values)
            {
                var row = new XElement(ns + table);
                for (int i = 0; i < values.Length; i += 2)
                {
                    string column = (string)values[i], text = Convert.ToString(values[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                    // Columns ending in _Item, _Code or _ObsText are stored through
                    // CatalogCrypto.EnCrypt; all other columns are stored as plain text.
                    row.Add(new XElement(ns + column, column.EndsWith("_Item") || column.EndsWith("_Code") || column.EndsWith("_ObsText") ? CatalogCrypto.EnCrypt(text) : text));
                }
                return row;
            }
            // The catalog holds one CATALOG row, one CLASS row under it and one BASECODE row for
            // CL in that class, linked by their foreign keys.
            new XDocument(new XElement(ns + "ValvaRiaCatalog",
                Row("CATALOG", "CAT_PK", SectionCatalog, "CAT_Country", "USA", "CAT_Language", "ENG", "CAT_Version", "1", "CAT_Style", 0, "CAT_Created", "2024-01-01T00:00:00", "CAT_SortOrder", 1),
                Row("CLASS", "CLASS_PK", codeClass, "CLASS_Catalog_FK", SectionCatalog, "CLASS_Item", "Structural", "CLASS_IsVirtual", "false", "CLASS_SortOrder", 1),
                Row("BASECODE", "BC_PK", Guid.NewGuid(), "BC_Catalog_FK", SectionCatalog, "BC_Class_FK", codeClass, "BC_Code", "CL", "BC_Item", "Crack longitudinal", "BC_ObsText", "Crack longitudinal",
                    "BC_IsVirtual", "false", "BC_SortOrder", 1, "BC_TypeFlags", 16))).Save(file);
        }
    }
}
