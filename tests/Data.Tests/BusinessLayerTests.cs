/*
 * Writes records through the business classes into fresh project databases and reads them back
 * through new connections. The tests cover inserts, updates, deletions kept in the trash, document
 * links, a cursor, lookups after unsaved deletions, paging and criteria. Each test gets its own
 * database from ProjectDatabaseTests.NewProject and opens a DataConnector for a schema (WCUSER or
 * WCMETA) around another connector for that ConnectionInfo. It builds an entity context from the
 * outer connector's ToString. Work is committed with SaveChanges inside the using block, and
 * reading in a new context shows the data was stored, not just held in memory.
 */
using System;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace Data.Tests
{
    public class BusinessLayerTests
    {
        /// <summary>
        /// Runs once before any test in the class, so every connector finds the schema resources in
        /// the Schemas folder of the test output path.
        /// </summary>
        static BusinessLayerTests()
        {
            // the program sets it from its data root (TORLATIXCommon.Application.Environment.SchemaPath)
            DataConnector.SchemaResourcePath = System.IO.Path.Combine(ProjectDatabaseTests.Bin, "Schemas");
        }

        [Fact]
        public void TwoSectionsWithAnInspectionAndObservationsAreWrittenThroughTheBusinessClassesAndReadBack()
        {
            // A new, empty database per test keeps counts and Single calls exact.
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            Guid projectPk;
            // The inner connector is made from the connection info and the outer one names the
            // WCUSER schema; both it and the context are disposed at the end of the block.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var project = new Project("P1");
                // Insert returns a result whose Executed flag the tests check; the project's
                // primary key is read right after, before SaveChanges, and becomes the sections'
                // foreign key.
                Assert.True(Project.Insert(ent, project).Executed);
                projectPk = project.PrimaryKey;
                foreach (string key in new[] { "S1", "S2" })
                {
                    var section = new Section(key);
                    section.Data.OBJ_Project_FK = project.PrimaryKey;
                    Assert.True(Section.Insert(ent, section).Executed);
                    var inspection = new SecInspection("I-" + key, "UKN", new DateTime(2026, 3, 4));
                    inspection.Data.INS_Section_FK = section.PrimaryKey;
                    Assert.True(BaseObjects.Insert(ent, inspection).Executed);
                    // Two observations per inspection, at distances 0 and 12.5, so the read-back
                    // can order them by distance.
                    foreach (var (distance, code) in new[] { (0m, "BCD"), (12.5m, "BAB") })
                    {
                        var observation = new SecObservation(distance, code);
                        observation.Data.OBS_Inspection_FK = inspection.PrimaryKey;
                        Assert.True(BaseObjects.Insert(ent, observation).Executed);
                    }
                    // Saving after each section puts it among the stored ones before the next
                    // section is inserted.
                    ent.SaveChanges();
                }
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // Criteria and sort strings address the table through the alias T0, with the key
                // written as a GUID literal; skip 0 and take 0 return every match, as the
                // subscription test also shows.
                SECTION[] sections = Section.SECTIONS(ent, "T0.OBJ_Project_FK = GUID '" + projectPk + "'", "T0.OBJ_Key", 0, 0);
                Assert.Equal(new[] { "S1", "S2" }, sections.Select(s => s.OBJ_Key).ToArray());
                // Insert gives a new section the next free sort order of the stored ones
                Assert.NotEqual(sections[0].OBJ_SortOrder, sections[1].OBJ_SortOrder);
                foreach (SECTION section in sections)
                {
                    // Each section is expected to have exactly one inspection; its observations
                    // are reached through SECOBS and ordered by distance before the codes are
                    // compared.
                    SECINSP inspection = SecInspection.SECINSPS(ent, "T0.INS_Section_FK = GUID '" + section.OBJ_PK + "'", null, 0, 0).Single();
                    Assert.Equal("I-" + section.OBJ_Key, inspection.INS_Key);
                    Assert.Equal(new[] { "BCD", "BAB" }, inspection.SECOBS.OrderBy(o => o.OBS_Distance).Select(o => o.OBS_OpCode).ToArray());
                }
            }
        }

        [Fact]
        public void ASectionRenamedAndAnObservationDeletedThroughTheBusinessClassesAreStoredSoWithTheDeletionInTheTrash()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            Guid observationPk;
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var section = new Section("S1");
                Assert.True(Section.Insert(ent, section).Executed);
                var inspection = new SecInspection("I1", "UKN", new DateTime(2026, 3, 4));
                inspection.Data.INS_Section_FK = section.PrimaryKey;
                Assert.True(BaseObjects.Insert(ent, inspection).Executed);
                var observation = new SecObservation(2m, "BAB");
                observation.Data.OBS_Inspection_FK = inspection.PrimaryKey;
                Assert.True(BaseObjects.Insert(ent, observation).Executed);
                // The observation's key is kept to find it again in the later contexts.
                observationPk = observation.PrimaryKey;
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // The section is found by key in a new context and wrapped in a business object
                // before its key is changed and Update is called.
                var section = new Section(Section.FindByKey(ent, "S1"));
                section.Data.OBJ_Key = "S1a";
                Assert.True(Section.Update(ent, section).Executed);
                var observation = new SecObservation(ent.SECOBS.Single(o => o.OBS_PK == observationPk));
                // Delete receives the current time, the strings "tester" and "ws" and 0; the next
                // context is expected to show the row gone and a trash entry for it.
                Assert.True(BaseObjects.Delete(ent, observation, DateTime.Now, "tester", "ws", 0).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                Assert.Equal("S1a", ent.SECTION.Single().OBJ_Key);
                // The only observation was deleted, so none are left.
                Assert.False(ent.SECOBS.Any());
                // One trash row, whose T_Record_REF is the deleted observation's key.
                Assert.Equal(observationPk, ent.USRTRASH.Single().T_Record_REF);
            }
        }

        [Fact]
        public void ADocumentAddedToASectionAsItsOwnIsStoredForTheSectionAndFoundByIt()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            Guid sectionPk;
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var section = new Section("S1");
                Assert.True(Section.Insert(ent, section).Executed);
                sectionPk = section.PrimaryKey;
                var docu = new Docu("S1.pdf", "Docs", "PDF");
                // With true, the document becomes the section's own before it is inserted; the
                // second document has no link, so the lookup below has to tell them apart.
                section.AddDocument(docu, true);
                Assert.True(BaseObjects.Insert(ent, docu).Executed);
                Assert.True(BaseObjects.Insert(ent, new Docu("Other.pdf", "Docs", "PDF")).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // Looked up by the section's key, this is expected to return S1.pdf and not the
                // unlinked Other.pdf.
                DOCU docu = Docu.FindByForeignKey(ent, sectionPk);
                Assert.NotNull(docu);
                Assert.Equal("S1.pdf", docu.DOC_FileName);
            }
        }

        [Fact]
        public void EquipmentFunctionsWalkedWithACursorEndOnTheLastAndStepBackFromBeyondIt()
        {
            // This test uses the WCMETA schema and its own entity type.
            ConnectionInfo info = ProjectDatabaseTests.NewProject("WCMETA");
            using (var connector = new DataConnector(new DataConnector(info), "WCMETA", true))
            using (var ent = new WCMETAEntities(connector.ToString()))
            {
                int sortOrder = 0;
                foreach (string function in new[] { "Pump", "Camera", "Crawler" })
                {
                    // With BypassSortOrder set, the sort order is given by hand as 1, 2, 3 for
                    // Pump, Camera and Crawler.
                    var equipmentFunction = new EqFunc(0, function) { BypassSortOrder = true };
                    equipmentFunction.Data.F_SortOrder = ++sortOrder;
                    Assert.True(BaseObjects.Insert(ent, equipmentFunction).Executed);
                }
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCMETA", true))
            using (var ent = new WCMETAEntities(connector.ToString()))
            {
                // The cursor walks the "EQFUNCS" set, expected here in that sort order.
                var cursor = new EntityCursor<EqFunc>(ent, "EQFUNCS");
                Assert.Equal("Pump", cursor.MoveFirst().Data.F_Function);
                Assert.Equal("Crawler", cursor.MoveLast().Data.F_Function);
                // From the last item, two MoveNext calls pass the end; EOF is then set, and
                // MovePrev is expected to return the last item, Crawler.
                cursor.MoveNext();
                cursor.MoveNext();
                Assert.True(cursor.EOF);
                Assert.Equal("Crawler", cursor.MovePrev().Data.F_Function);
            }
        }

        [Fact]
        public void AReportDeletedButNotYetSavedIsNotFoundAgainByItsMethodTypeAndDate()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                Assert.True(BaseObjects.Insert(ent, new LsReport("M1", "T1", new DateTime(2026, 3, 4))).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                LSREP report = LsReport.FindByMethodAndTypeAndDate(ent, "M1", "T1", new DateTime(2026, 3, 4));
                Assert.NotNull(report);
                // Marks the report deleted without SaveChanges; the finder is still expected not
                // to return it.
                ent.DeleteObject(report);
                Assert.Null(LsReport.FindByMethodAndTypeAndDate(ent, "M1", "T1", new DateTime(2026, 3, 4)));
                // With an empty lateral key and no date there is no match either.
                Assert.Null(LsReport.FindByLateralAndMethodAndTypeAndDate(ent, Guid.Empty, "M1", "T1", null));
            }
        }

        [Fact]
        public void SubscriptionsInsertedAreListedWithoutCriteriaAndCounted()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                foreach (string description in new[] { "B", "A" })
                {
                    var subscription = new _Subscription();
                    // The key is set by hand before Insert.
                    subscription.Data.SUB_PK = Guid.NewGuid();
                    subscription.Data.SUB_Description = description;
                    Assert.True(BaseObjects.Insert(ent, subscription).Executed);
                }
                ent.SaveChanges();
                Assert.Equal(2, _Subscription.SUBSCRIPTIONS(ent, null, null, 0, 0).Length);
                // Take -1 with no criteria and no sort is expected to return a single row, "A",
                // though it was inserted second.
                Assert.Equal("A", _Subscription.SUBSCRIPTIONS(ent, null, null, 0, -1).Single().SUB_Description);
                // Count with null criteria counts every row.
                Assert.Equal(2, _Subscription.Count(ent, null));
            }
        }

        [Fact]
        public void TheFirstLocationsOfTheNavigatorAreReadWithoutASortOrder()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                foreach (string city in new[] { "Town", "Village", "City" })
                    Assert.True(BaseObjects.Insert(ent, new _Location(null, city)).Executed);
                ent.SaveChanges();
                // Take 2 with no sort string returns two of the three locations.
                Assert.Equal(2, _Location.NavigatorShortList(ent, null, null, 0, 2).Length);
            }
        }

        [Fact]
        public void AReportDeletedButNotYetSavedDoesNotHideAnotherOfTheSameMethod()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                Assert.True(BaseObjects.Insert(ent, new SecReport("M1", "T1")).Executed);
                Assert.True(BaseObjects.Insert(ent, new SecReport("M1", "T2")).Executed);
                ent.SaveChanges();
                // Finds the T1 report and marks it deleted without saving.
                ent.DeleteObject(SecReport.FindByMethodAndTypeAndDate(ent, "M1", "T1", null));
                // Searching by method alone must still find the T2 report, so the pending deletion
                // hides only the T1 object.
                Assert.Equal("T2", SecReport.FindByMethodAndTypeAndDate(ent, "M1", null, null).REP_Type);
            }
        }

        [Fact]
        public void LateralHistoriesAreReadPageByPageAndTheFirstOnesWithANegativeTake()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                foreach (string text in new[] { "H1", "H2", "H3" })
                    Assert.True(BaseObjects.Insert(ent, new LsHistory(text)).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // Skip 1 and take 2 over three histories gives a page of two.
                Assert.Equal(2, LsHistory.LSHISTS(ent, null, null, 1, 2).Length);
                // A criterion true for all three, with take -2, returns two rows; this criterion
                // uses the alias T rather than T0.
                Assert.Equal(2, LsHistory.LSHISTS(ent, "T.H_ShortText <> 'H9'", null, 0, -2).Length);
            }
        }

        [Fact]
        public void UserDefinedClassesAndObservationStatisticsInsertedAreListedByACriterion()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                foreach (string text in new[] { "C1", "C2", "C3" })
                {
                    Assert.True(BaseObjects.Insert(ent, new SecUdc(text)).Executed);
                    Assert.True(BaseObjects.Insert(ent, new SecObsStat(text)).Executed);
                }
                ent.SaveChanges();
                // No sort string is passed, so the results are sorted in memory before comparing;
                // the criterion drops C1 for both record types.
                Assert.Equal(new[] { "C2", "C3" }, SecUdc.SECUDCS(ent, "T0.UDC_Description <> 'C1'", null, 0, 0).Select(r => r.UDC_Description).OrderBy(d => d).ToArray());
                Assert.Equal(new[] { "C2", "C3" }, SecObsStat.SECOBSSTATS(ent, "T0.OS_Type <> 'C1'", null, 0, 0).Select(r => r.OS_Type).OrderBy(d => d).ToArray());
            }
        }
    }
}
