/*
 * Adds tests to the partial DatabaseTests class and uses its NewDatabase and NewEmptyDatabase
 * helpers: abort detection in a combined inspection, the update of virtual fields, the base filter
 * of a catalog source, making a meta index, and undoing the deletion of a clip. Tests that need
 * stored rows first write them through a WCUSEREntities context and dispose it, then run the
 * operation on a new connector and check with another, so each step reads what the previous one
 * saved to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace Database.Tests
{
    public partial class DatabaseTests
    {
        [Fact]
        public void ACombinedInspectionWithOneAbandonCodeBeforeItsLastObservationIsAbandonedThere()
        {
            // The second observation, at 12.5, is the only one with a nonzero code-type flag, and
            // a third follows at the same distance, so the flagged one is not the last; index 1 is
            // the entry the method is expected to report.
            var observations = new List<SECOBS>
            {
                new SECOBS { OBS_Distance = 0m, OBS_CodeTypeFlags = 0 },
                new SECOBS { OBS_Distance = 12.5m, OBS_CodeTypeFlags = 1 },
                new SECOBS { OBS_Distance = 12.5m, OBS_CodeTypeFlags = 0 },
            };
            // The ref outputs start at false and zero and the index list starts empty; the method
            // writes its findings into them.
            bool combined = false, abandoned = false;
            float distance = 0;
            var indices = new List<int>();

            // Although the inspection passed in is marked combined, the expected outcome is
            // combined false, abandoned true and only index 1 collected.
            UserDatabase.FindAbortInspection(observations, new SECINSP { V_INS_Combined = true }, ref combined, ref abandoned, ref distance, indices);

            Assert.False(combined);
            Assert.True(abandoned);
            Assert.Equal(new[] { 1 }, indices);
        }

        [Fact]
        public void TheVirtualFieldsAreUpdatedWithContinuousDefectStartsThatHaveNoCode1()
        {
            ConnectionInfo info = NewDatabase(WCSchemaType.WCUSER, "Project.db3");
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // One section observation and one node observation, each with a Code2 of "1" and
                // no Code1; the section, node and inspections hang on the project through
                // navigation properties, so the single SaveChanges stores all of them.
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToPROJECT(project);
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", PROJECT = project } };
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = 2m, OBS_OpCode = "BAB", OBS_CD_Code2 = "1" });
                var nodeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Key = "I2", NODE = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N1", PROJECT = project } };
                nodeInspection.NODOBS.Add(new NODOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "DAB", OBS_CD_Code2 = "1" });
                context.SaveChanges();
            }

            // The only check is that UpdateVirtualFields completes; Record.Exception returns null
            // when the delegate throws nothing.
            using (var project = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
                Assert.Null(Record.Exception(() => project.UpdateVirtualFields()));
        }

        [Fact]
        public void TheCatalogSourceOfABaseHoldsOnlyTheCatalogsOfThatBase()
        {
            // The two catalogs share country, language and object type and differ only in base
            // type, so the base type alone has to separate them.
            Guid dwa = Guid.NewGuid();
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                system.Entity.AddToCATDIR(new CATDIR { CDIR_PK = dwa, CDIR_Key = "DWA-M149", CDIR_BaseType = "DWA", CDIR_Country = "DE", CDIR_Language = "de", CDIR_ObjectType = "SEC" });
                system.Entity.AddToCATDIR(new CATDIR { CDIR_PK = Guid.NewGuid(), CDIR_Key = "EN13508", CDIR_BaseType = "EN", CDIR_Country = "DE", CDIR_Language = "de", CDIR_ObjectType = "SEC" });
                system.Commit();

                object first;
                // The source has to contain exactly one entry, and first receives the key of the
                // DWA catalog.
                var source = system.CreateCatalogSource("DWA", "DE", "de", "SEC", false, false, out first);
                Assert.Single(source);
                Assert.Equal(dwa, first);
            }
        }

        [Fact]
        public void ANewMetaIndexIsMadeForTheObjectWithoutSeekingFirst()
        {
            // A meta database created through the API from the WCMETA schema, holding no index for
            // the object yet.
            ConnectionInfo info = NewDatabase(WCSchemaType.WCMETA, "Meta.db3");
            using (var meta = new MetaDatabase(new DataConnector(new DataConnector(info), "WCMETA")))
            {
                Guid tableDir = Guid.NewGuid(), objectId = Guid.NewGuid();
                // The new index has to carry the object reference passed in.
                MetaIndex index = meta.NewMetaIndex(tableDir, objectId, "S1");
                Assert.NotNull(index);
                Assert.Equal(objectId, index.Data.MI_Object_REF);
            }
        }

        [Fact]
        public void AClipWhoseStoredNameHasNoExtensionIsRestored()
        {
            ConnectionInfo info = NewDatabase(WCSchemaType.WCUSER, "Project.db3");
            Guid mediaPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // PRJ_Path is set to the database folder; the clip's stored name "A12" has no
                // extension, and OMM_Deleted is set so the clip counts as deleted.
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_Path = info.DataSource };
                context.AddToPROJECT(project);
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", PROJECT = project } };
                var observation = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = 3m, OBS_OpCode = "BAB" };
                inspection.SECOBS.Add(observation);
                observation.SECOBSMM.Add(new SECOBSMM { OMM_PK = mediaPk, OMM_Type = "CLI", OMM_FileName = "A12", OMM_Deleted = DateTime.Now });
                context.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Undo runs on the media row read back in a fresh context, and SaveChanges has to
                // persist the change before the third context checks that OMM_Deleted is empty.
                UndoDeleteService.UndoDeleteStart(context, context.SECOBSMM.Single(m => m.OMM_PK == mediaPk));
                context.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
                Assert.Null(context.SECOBSMM.Single(m => m.OMM_PK == mediaPk).OMM_Deleted);
        }
    }
}
