using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalveFen.Rpc.ClientNet48;
using CalveFen.Rpc.Common;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.DatabaseUpdater;
using Xunit;

namespace DatabaseUpdater.Tests
{
    /// <summary>The schema update as ValvaRia VX runs it on a SQLite project database it opens.</summary>
    [Collection(RpcServerFixture.Collection)]
    public class DatabaseUpdaterTests
    {
        readonly RpcServerFixture _rpc;

        public DatabaseUpdaterTests(RpcServerFixture rpc) => _rpc = rpc;

        /// <summary>
        /// A project database of the version before: its sections lack a column the current model has and its
        /// version row says 7.9. Opening it updates the schema, keeps the rows, records the current version, runs
        /// the migrations of the update and then the data migrations the old version still needs.
        /// </summary>
        [Fact]
        public void AnOlderProjectDatabaseIsBroughtToTheCurrentSchema()
        {
            var info = _rpc.NewProjectDatabase();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Offset = 1.5m, PROJECT = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } };
                section.SECINSP.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", INS_InspectionDir = 1 });
                context.AddToSECTION(section);
                context.SaveChanges();
            }
            // one version back
            RpcServerFixture.Query(info, "ALTER TABLE SECTION DROP COLUMN OBJ_FromHorizontalOffset");
            RpcServerFixture.Query(info, "UPDATE USRVER SET VER_Version = '7.9.0.0'");

            Assert.True(CheckForUpdate.CheckForUpdateWCUSER(new DataConnector(info), null, out var previousVersion));

            Assert.Equal("7.9.0.0", previousVersion);
            Assert.Equal(ValvaRiaData.SCHEMAS.SCHEMAList.Single(v => v.VER_Type == "WCUSER").VER_Version, RpcServerFixture.Query(info, "SELECT VER_Version FROM USRVER"));
            Assert.Equal(1L, RpcServerFixture.Query(info, "SELECT COUNT(*) FROM pragma_table_info('SECTION') WHERE name = 'OBJ_FromHorizontalOffset'"));
            Assert.Equal("S1", RpcServerFixture.Query(info, "SELECT OBJ_Key FROM SECTION"));
            Assert.Equal(1L, RpcServerFixture.Query(info, "SELECT COUNT(*) FROM USRLOG WHERE L_Key = 'USRCOL/AfterNewGeoAndLocationMigration'"));

            // behind the update, as the project is opened: the data migrations that the old version needs
            using (var database = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                foreach (var migration in TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.DataMigrationsList.Where(m => m.ShouldRun(new Version(previousVersion))))
                    migration.Run(database);
            }
            Assert.Equal(1.5m, Convert.ToDecimal(RpcServerFixture.Query(info, "SELECT OBJ_FromHorizontalOffset FROM SECTION")));
        }

        /// <summary>
        /// An older meta database: the update brings its version row up and then moves each participant's
        /// contact into the participant's own fields, deleting the contacts.
        /// </summary>
        [Fact]
        public void AnOlderMetaDatabaseGetsItsContactsMovedIntoTheParticipants()
        {
            var info = _rpc.NewProjectDatabase(WCSchemaType.WCMETA);
            var participantPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCMETA", true))
            using (var context = new WCMETAEntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                context.AddToPARTICIPANT(new PARTICIPANT { P_PK = participantPk, P_Key = "OWNER" });
                context.AddToCONTACT(new CONTACT { C_PK = Guid.NewGuid(), C_Participant_FK = participantPk, C_Name1 = "Miller", C_Phone = "555-1" });
                context.SaveChanges();
            }
            RpcServerFixture.Query(info, "UPDATE METAVER SET VER_Version = '7.9.0.0'");

            Assert.True(CheckForUpdate.CheckForUpdateWCMETA(new DataConnector(info), null));

            Assert.Equal(ValvaRiaData.SCHEMAS.SCHEMAList.Single(v => v.VER_Type == "WCMETA").VER_Version, RpcServerFixture.Query(info, "SELECT VER_Version FROM METAVER"));
            Assert.Equal("Miller|555-1", RpcServerFixture.Query(info, "SELECT P_Responsible || '|' || P_Phone FROM PARTICIPANT"));
            Assert.Equal(0L, RpcServerFixture.Query(info, "SELECT COUNT(*) FROM CONTACT"));
        }

        /// <summary>On opening a project, section usages stored as text become the Interlis keys the scoring reads.</summary>
        [Fact]
        public void UsageTextsOfAProjectBecomeInterlisKeys()
        {
            var info = _rpc.NewProjectDatabase();
            using (var database = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                database.Entity.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Usage = "Mischabwasser", PROJECT = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } });
                database.Entity.SaveChanges();
                Assert.True(UpdateInterlisKeysForScoring.IsUpdateRequired(database));

                UpdateInterlisKeysForScoring.PerformUpdate(database);

                Assert.Equal("E", RpcServerFixture.Query(info, "SELECT OBJ_Usage FROM SECTION"));
                Assert.False(UpdateInterlisKeysForScoring.IsUpdateRequired(database));
            }
        }

        /// <summary>
        /// The node shape update VX runs when it opens a project: a manhole stored as a POINT gets the MULTIPOINT of its cover
        /// and its chamber (the depth to invert below it), a connection stored as a MULTIPOINT gets a POINT; after it no node
        /// needs the update.
        /// </summary>
        [Fact]
        public void NodeShapesOfTheWrongTypeAreRebuiltForTheirNodeType()
        {
            var info = _rpc.NewProjectDatabase();
            Guid manhole = Guid.NewGuid(), connection = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToNODE(new NODE { OBJ_PK = manhole, OBJ_Key = "MH1", OBJ_Type = "MAN", OBJ_DepthToInvert = 2.5m, OBJ_Shape_WKT = "POINT ZM (10 20 100 4)", PROJECT = project });
                context.AddToNODE(new NODE { OBJ_PK = connection, OBJ_Key = "C1", OBJ_Type = "CON", OBJ_Shape_WKT = "MULTIPOINT ZM ((30 40 99 4), (30 40 97 4))", PROJECT = project });
                context.SaveChanges();
            }

            using (var database = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                Assert.True(NodeShapeUpdater.RequiresNodeShapeUpdate(database));
                new NodeShapeUpdater().Update(database);
                Assert.False(NodeShapeUpdater.RequiresNodeShapeUpdate(database));
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                NODE man = context.NODE.Single(n => n.OBJ_PK == manhole), con = context.NODE.Single(n => n.OBJ_PK == connection);
                Assert.StartsWith("MULTIPOINT", man.OBJ_Shape_WKT);
                Assert.Equal(100.0, man.V_OBJ_Shape_WKT_Cover.Value.Z, 6);
                Assert.Equal(97.5, man.V_OBJ_Shape_WKT_Chamber.Value.Z, 6);
                Assert.Equal(10.0, man.V_OBJ_Shape_WKT_Chamber.Value.X, 6);
                Assert.StartsWith("POINT", con.OBJ_Shape_WKT);
                Assert.Equal(30.0, con.V_OBJ_Shape_WKT_Cover.Value.X, 6);
                Assert.Null(con.V_OBJ_Shape_WKT_Chamber);
            }
        }

        /// <summary>A database of the current version is left as it is; a database that is not there gives the error.</summary>
        [Fact]
        public void ACurrentDatabaseIsLeftAsItIsAndAMissingOneReportsTheError()
        {
            var info = _rpc.NewProjectDatabase();

            var error = TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.Update(info, WCSchemaType.WCUSER, out bool updated, out string previous);

            Assert.Equal(string.Empty, error);
            Assert.False(updated);
            Assert.Equal(ValvaRiaData.SCHEMAS.SCHEMAList.Single(v => v.VER_Type == "WCUSER").VER_Version, previous);
            Assert.Equal(0L, RpcServerFixture.Query(info, "SELECT COUNT(*) FROM USRLOG"));

            Assert.False(CheckForUpdate.CheckForUpdateWCUSER(new DataConnector(new ConnectionInfo(info, "Missing.db3")), null, out _));
        }
    }
}
