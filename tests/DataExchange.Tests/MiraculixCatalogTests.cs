/*
 * Exercises the Miraculix mapping editor's support code. It checks five things: loading catalogs
 * from a system database, turning saved custom fields into mapping fields, building a mapping from
 * template columns and an earlier mapping, finding a saved mapping file by its template key, and
 * the import step that swaps a section's start and end nodes. The static constructor points the
 * database definitions and schema path at the Schemas folder beside the test assembly, which the
 * SQLite creation in the first test relies on. Tests that need files work in a fresh GUID-named
 * temp folder, so runs never share a database or mapping file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using Xunit;

namespace DataExchange.Tests
{
    public class MiraculixCatalogTests
    {
        /// <summary>
        /// The folder holding the test assembly; every schema file is looked up in its Schemas
        /// subfolder.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(MiraculixCatalogTests).Assembly.Location);

        /// <summary>
        /// Runs once, before the first test of the class, so the process-wide definitions and
        /// schema path are in place for every test here.
        /// </summary>
        static MiraculixCatalogTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        [Fact]
        public void TheMappingEditorOffersTheCatalogsNotMarkedDeletedByKey()
        {
            // A new GUID-named folder per run keeps the SQLite file apart from any earlier run's.
            string folder = Path.Combine(Path.GetTempPath(), "miraculix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The system schema is converted from its CSDL plus the index definitions, and an
            // empty SQLite file is created from it before any rows are written.
            UniSchema schema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "WCSYS.db3"), schema);
            var system = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCSYS.db3" };

            Guid pipes = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                // Three catalogs go in: PIPES, whose key is kept for the last assertion, MANHOLES,
                // and ALPHA with a deletion stamp. ALPHA sorts first by name, so had it been
                // returned it would head the list.
                context.AddToCATDIR(CATDIR.CreateCATDIR(pipes, "PIPES", "EN13508", "", "EU", "EN", "SEC"));
                context.AddToCATDIR(CATDIR.CreateCATDIR(Guid.NewGuid(), "MANHOLES", "EN13508", "", "EU", "EN", "NOD"));
                var removed = CATDIR.CreateCATDIR(Guid.NewGuid(), "ALPHA", "EN13508", "", "EU", "EN", "SEC");
                removed.CDIR_Deleted = DateTime.Now;
                context.AddToCATDIR(removed);
                context.SaveChanges();
            }
            // The catalog service reads through the application-wide system database, so that
            // global is pointed at the new file; it stays set after the test.
            TORLATIXCommon.Application.Environment.SystemDatabase = new SystemDatabase(new DataConnector(new DataConnector(system), "WCSYS", true), false);

            var catalogs = new CatalogService().LoadCatalogs();

            // The expected names are in name order, not in the order they were added, and the
            // deleted catalog is absent; index 1 is PIPES, whose key must be the one it was stored
            // with.
            Assert.Equal(new[] { "MANHOLES", "PIPES" }, catalogs.Select(c => c.Name).ToArray());
            Assert.Equal(pipes, catalogs[1].Pk);
        }

        [Fact]
        public void CustomFieldsTheEditorSavesBecomeMappingFieldsOnlyWithTargetTableAndColumn()
        {
            // One model has both a target table and a target column; the other has only a table.
            var complete = new MiraculixEditorCustomFieldModel
            {
                TargetTable = new VxObject { Name = "SECTION", Pk = Guid.NewGuid() },
                TargetColumn = new VxObject { Name = "OBJ_Material", Pk = Guid.NewGuid() }
            };
            var withoutColumn = new MiraculixEditorCustomFieldModel { TargetTable = new VxObject { Name = "SECTION", Pk = Guid.NewGuid() } };

            // The incomplete model is passed first, so a single result that is the complete model
            // shows it was dropped, not that only the last entry was kept.
            var fields = new MiraculixEditorCustomeFieldsMappingFieldCreator().CreateList(new[] { withoutColumn, complete });

            var field = Assert.Single(fields);
            Assert.Same(complete, field.CustomField);
            // The field built from a custom field carries no catalog field of its own.
            Assert.Null(field.CatalogField);
        }

        [Fact]
        public void AMappingBasedOnOneWithACustomFieldFirstKeepsTheCatalogFieldsOfTheTemplateColumns()
        {
            // The earlier mapping lists a custom field first and the depth column second, so a
            // match by position would pair the depth column with the wrong catalog field.
            var depth = new TemplateField { COL_Caption = "Depth", COL_Bound_Column = "OBJ_Depth", TDIR_Key = "SECTION" };
            var depthSource = new MiraculixField();
            var basedOn = new MiraculixEditorModel
            {
                Fields = new BindingList<MappingField>
                {
                    new MappingField { CustomField = new CustomField(), CatalogField = new MiraculixField() },
                    new MappingField { TemplateField = depth, CatalogField = depthSource },
                }
            };

            // Worked through: the template has one column, Depth. The result puts it at index 0
            // with the catalog field it had in the earlier mapping, and the custom field follows
            // at index 1. Template columns come first, and their catalog fields are matched by
            // column, not by place.
            var mapping = new MappingFieldService().CreateMiraculixMapping(new List<TemplateField> { depth }, basedOn);

            Assert.Same(depthSource, mapping[0].CatalogField);
            Assert.NotNull(mapping[1].CustomField);
        }

        [Fact]
        public void AMappingFileWithEmptyHeaderValuesIsFoundForItsTemplate()
        {
            // The folder is not created here; the file is found afterwards, so Save makes the
            // folder itself.
            string folder = Path.Combine(Path.GetTempPath(), "miraculix-" + Guid.NewGuid().ToString("N"));
            Guid template = Guid.NewGuid();
            // CnamePrefix and TemplateName are empty; the file must still be saved and matched by
            // its TemplatePk.
            new MappingService().Save(Path.Combine(folder, "pipes.xml"), new MiraculixEditorModel
            {
                CatalogBase = "EN13508", CatalogCustom = "PIPES", CnamePrefix = "", CatalogName = "PIPES", TemplateName = "", TemplatePk = template,
                Fields = new BindingList<MappingField>()
            });

            // No second argument is given, so the only condition is the template key.
            var found = new SearchMappingFileService().FindMappingFile(folder, null, new SearchMappingFileService.ConditionCatalog(template));

            Assert.NotNull(found);
            Assert.Equal("PIPES", found.CatalogName);
        }

        [Fact]
        public void ASectionWithTwoAgainstFlowInspectionsHasItsNodesSwappedOnce()
        {
            // The section runs from `from` at depth 1.5 to `to` at depth 2.5; both inspections
            // below carry direction 2.
            Guid from = Guid.NewGuid(), to = Guid.NewGuid();
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_FromNode_REF = from, OBJ_FromNodeDepth = 1.5m, OBJ_ToNode_REF = to, OBJ_ToNodeDepth = 2.5m };
            var model = new ValvariaModelImport();
            model.Sections.Add(section);
            // Two inspections of the same section: swapping once per inspection would put the
            // nodes back, so the assertions below show one swap per section.
            model.SectionInspections.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_InspectionDir = 2 });
            model.SectionInspections.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_InspectionDir = 2 });
            // The swap step acts only when the mapping's InvertPcdStartEnd is set.
            var context = new DataExchangeContext("MIRACULIX", new DataExchangeImportConfigMiraculix { Mapping = new MiraculixEditorModel { InvertPcdStartEnd = true } });
            context.SetValvariaModel(model);

            new MiraculixVxModelInvertPcdStartEndHandler(null).HandleRequest(context);

            // Nodes and depths move together: the old end node and its 2.5 become the start, the
            // old start node and its 1.5 become the end.
            Assert.Equal(to, section.OBJ_FromNode_REF);
            Assert.Equal(2.5m, section.OBJ_FromNodeDepth);
            Assert.Equal(from, section.OBJ_ToNode_REF);
            Assert.Equal(1.5m, section.OBJ_ToNodeDepth);
        }
    }
}
