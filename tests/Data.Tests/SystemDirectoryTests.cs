/*
 * Checks that a project registered in the system directory can be opened again from the connection
 * details stored with its entry. The test first writes one PROJECT row into a new project database
 * through WCUSER. It then lists that database in a second, WCSYS database as a PROJDIR row.
 * Finally it reads the entry back and reaches the same PROJECT row only through that entry.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace Data.Tests
{
    public class SystemDirectoryTests
    {
        [Fact]
        public void AProjectListedInTheSystemDirectoryOpensThroughItsConnection()
        {
            ConnectionInfo project = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(new DataConnector(project), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                context.AddToPROJECT(new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "Main street" });
                context.SaveChanges();
            }
            // The directory is a second connection of its own, opened under the WCSYS schema
            // rather than WCUSER.
            ConnectionInfo system = ProjectDatabaseTests.NewProject("WCSYS");
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                // The entry copies the project's data source and database name, and these stored
                // values are all the later lookup has to reach the project.
                context.AddToPROJDIR(new PROJDIR
                {
                    PDIR_PK = Guid.NewGuid(), PDIR_Key = "Main street", PDIR_DatabaseType = "SQLite",
                    PDIR_ServerOrPath = project.DataSource, PDIR_Database = project.DatabaseName, PDIR_Authentication = 0
                });
                context.SaveChanges();
            }

            PROJDIR listed;
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                // Single throws unless exactly one entry carries the key, so a duplicate or a
                // missing entry fails here.
                listed = context.PROJDIR.Single(p => p.PDIR_Key == "Main street");
            }
            ConnectionInfo info = listed.GetConnectionInfo();
            Assert.Equal(DatabaseType.SQLite, info.DatabaseType);
            // The project is reopened through the listed entry's connector rather than through
            // project, so finding the row proves the stored fields were enough.
            using (var connector = new DataConnector(listed.CreateDataConnector(), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                Assert.Equal("Main street", context.PROJECT.Single().PRJ_Key);
            }
        }
    }
}
