/*
 * Checks node data against a fresh SQLite project database from ProjectDatabaseTests.NewProject.
 * Rows are written through BaseObjects, Project, UserTrash or the context's AddTo methods, and
 * each insert's Executed flag is asserted. Most tests then read through a second DataConnector and
 * WCUSEREntities pair, so the assertions see what SaveChanges stored rather than objects the first
 * context still tracks. Listing goes through the business classes' static query methods, which
 * take a criterion over alias T0, a sort order, and two integers. The test expects a negative
 * second integer to also return rows marked deleted.
 */
using System;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using Xunit;

namespace Data.Tests
{
    public class NodeTests
    {
        /// <summary>
        /// Runs once before the class is first used, so the schema folder is set before any
        /// connector in these tests is built, whatever order the tests run in.
        /// </summary>
        static NodeTests()
        {
            DataConnector.SchemaResourcePath = System.IO.Path.Combine(ProjectDatabaseTests.Bin, "Schemas");
        }

        [Fact]
        public void AManholeWithItsInspectionAndObservationsIsReadBackThroughTheDataInterfaces()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            Guid nodePk;
            // The inner connector opens the project file and the outer one is built on it for the
            // WCUSER model; its ToString() is the connection string the entity context is created
            // from.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var project = new Project("P1");
                Assert.True(Project.Insert(ent, project).Executed);
                var node = new Node("MH1");
                // The project foreign key is set on the node's Data before the insert, so the
                // stored node belongs to P1.
                node.Data.OBJ_Project_FK = project.PrimaryKey;
                Assert.True(BaseObjects.Insert(ent, node).Executed);
                // The key is kept outside the using block because the second context has to look
                // the node up by it.
                nodePk = node.PrimaryKey;
                var inspection = new NodeInspection("I-MH1", "UKN", new DateTime(2026, 3, 4));
                inspection.Data.INS_Node_FK = node.PrimaryKey;
                Assert.True(BaseObjects.Insert(ent, inspection).Executed);
                // Two observations at depths 0.5 and 1.2; sorted by depth on read-back they must
                // come out as DAB, then DBA.
                foreach (var (depth, code) in new[] { (0.5m, "DAB"), (1.2m, "DBA") })
                {
                    var observation = new NodeObservation(depth, code);
                    observation.Data.OBS_Inspection_FK = inspection.PrimaryKey;
                    Assert.True(BaseObjects.Insert(ent, observation).Executed);
                }
                // Only what this call commits is visible to the second context below.
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // Include loads the inspections and their observations together with the node, so
                // the interface navigations below have them in this context.
                IMainSewerObject node = ent.NODE.Include("NODINSP.NODOBS").Single(n => n.OBJ_PK == nodePk);
                Assert.Equal(MainObjectType.Node, node.ObjectType);
                IObjectInspection inspection = node.Inspections.Single();
                Assert.Equal(nodePk, inspection.MainObjectFk);
                // Assert.Same requires the inspection's parent to be the very instance returned by
                // the query, not an equal copy.
                Assert.Same(node, inspection.ParentMainObject);
                // The observations' order is not fixed, so they are cast to NODOBS and ordered by
                // depth before the codes are compared.
                Assert.Equal(new[] { "DAB", "DBA" }, inspection.Observations.Cast<NODOBS>().OrderBy(o => o.OBS_Depth).Select(o => o.OBS_OpCode).ToArray());
                Assert.All(inspection.Observations, o => Assert.Same(inspection, o.ParentInspection));
            }
        }

        [Fact]
        public void NodesAreListedThroughTheBusinessClassesWithoutTheOnesMarkedDeletedUntilTheMarkIsUndone()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // The keys are inserted out of order so that the sorted listing below is shown to
                // come from the sort order, not insertion order.
                foreach (string key in new[] { "MH3", "MH1", "MH2" })
                    Assert.True(BaseObjects.Insert(ent, new Node(key)).Executed);
                ent.SaveChanges();
                var marked = new Node(ent.NODE.Single(n => n.OBJ_Key == "MH2"));
                // Marking MH2 also writes a USRTRASH row, whose state is checked further down.
                Assert.True(BaseObjects.DeleteUndo(ent, marked, DateTime.Now, "tester", "ws", 0).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                // With 0 and 0 and no criterion, the marked MH2 is left out, leaving MH1, MH3. The
                // next call expects MH2, MH3 from 1 and -2, which matches skipping the first of
                // MH1, MH2, MH3 and taking two.
                Assert.Equal(new[] { "MH1", "MH3" }, Node.NODES(ent, null, Node.SortOrderBy.NameType, 0, 0).Select(n => n.OBJ_Key).ToArray());
                // A negative count takes the marked ones too.
                Assert.Equal(new[] { "MH2", "MH3" }, Node.NODES(ent, null, Node.SortOrderBy.NameType, 1, -2).Select(n => n.OBJ_Key).ToArray());
                // A criterion is query text over alias T0; LIKE '%3' matches only MH3, and a null
                // sort order is accepted.
                Assert.Equal("MH3", Node.NODES(ent, "T0.OBJ_Key LIKE '%3'", null, 0, 0).Single().OBJ_Key);
                Assert.Equal("MRK", ent.USRTRASH.Single().T_State);

                // Undoing the mark lists the node again and clears its trash entry.
                var marked = new Node(ent.NODE.Single(n => n.OBJ_Key == "MH2"));
                // UndoDelete runs on the same node wrapper type that DeleteUndo was given.
                Assert.True(UserTrash.UndoDelete(ent, marked, DateTime.Now, "tester", "ws", 0).Executed);
                ent.SaveChanges();
                // Three nodes again, listed with neither criterion nor sort order.
                Assert.Equal(3, Node.NODES(ent, null, null, 0, 0).Length);
                Assert.False(ent.USRTRASH.Any());
            }
        }

        [Fact]
        public void ANodeSubscriptionPageAskedForWithoutASortOrderIsRead()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var node = new Node("MH1");
                Assert.True(BaseObjects.Insert(ent, node).Executed);
                // The subscription row is added straight to the context, pointing at the node
                // through OSX_Node_FK.
                ent.AddToNODSUBX(new NODSUBX { OSX_PK = Guid.NewGuid(), OSX_Node_FK = node.PrimaryKey });
                ent.SaveChanges();
                // A null sort order with a count of 1 still returns the single row.
                Assert.Equal(node.PrimaryKey, NodeSubX.NODSUBXS(ent, null, null, 0, 1).Single().OSX_Node_FK);
            }
        }

        [Fact]
        public void NodeFieldsAreInsertedWithTheNextSortOrderAndListedByTheirCriteria()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                foreach (string caption in new[] { "Depth", "Cover" })
                {
                    // Saving after each insert stores Depth before Cover is inserted, so Cover
                    // gets the next sort order. The Default order then lists Depth, Cover rather
                    // than alphabetically.
                    Assert.True(BaseObjects.Insert(ent, new NodeUdf(caption, "N", null, null)).Executed);
                    ent.SaveChanges();
                }
                Assert.Equal(new[] { "Depth", "Cover" }, NodeUdf.NODUDFS(ent, null, NodeUdf.SortOrderBy.Default, 0, 0).Select(f => f.UDF_Caption).ToArray());
                // A criterion combined with a count of -1 still finds the one matching field.
                Assert.Equal("Cover", NodeUdf.NODUDFS(ent, "T0.UDF_Caption = 'Cover'", null, 0, -1).Single().UDF_Caption);
            }
        }

        [Fact]
        public void ANodesInspectionsAskedForWithAnOrCriterionAreOnlyItsOwn()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                var nodes = new[] { new Node("MH1"), new Node("MH2") };
                foreach (Node node in nodes)
                {
                    Assert.True(BaseObjects.Insert(ent, node).Executed);
                    var inspection = new NodeInspection("I-" + node.Data.OBJ_Key, "UKN", new DateTime(2026, 3, 4));
                    inspection.Data.INS_Node_FK = node.PrimaryKey;
                    Assert.True(BaseObjects.Insert(ent, inspection).Executed);
                }
                ent.SaveChanges();
                // The callback forwards the node's query to NodeInspection.NODINSPS, unpacking
                // criterion, sort order and the two integers from the argument array by position.
                nodes[0].OnSelectCallBack = (t, a) => NodeInspection.NODINSPS(ent, (string)a[0], (string)a[1], (int)a[2], (int)a[3]);
                // The OR criterion matches both nodes' inspections, yet only I-MH1 must come back,
                // so the node's own restriction must still hold around the OR.
                Assert.Equal("I-MH1", nodes[0].NODINSPS("T0.INS_Key = 'I-MH2' OR T0.INS_Key = 'I-MH1'").Single().INS_Key);
            }
        }
    }
}
