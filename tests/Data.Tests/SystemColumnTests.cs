/*
 * Builds a chain of rows in a WCSYS system database: a template, a column in it, an extension of
 * that column, and a condition on that extension, each pointing at the previous one's primary key.
 * After SaveChanges, a fresh context reads them back in the same order through the classes'
 * criterion queries.
 */
using System;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace Data.Tests
{
    public class SystemColumnTests
    {
        /// <summary>
        /// Runs once before this class is first used, so the schema folder is set before any
        /// connector is built.
        /// </summary>
        static SystemColumnTests()
        {
            DataConnector.SchemaResourcePath = System.IO.Path.Combine(ProjectDatabaseTests.Bin, "Schemas");
        }

        [Fact]
        public void AColumnOfASystemTemplateKeepsItsExtensionAndItsCondition()
        {
            ConnectionInfo system = ProjectDatabaseTests.NewProject("WCSYS");
            Guid column;
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var ent = new WCSYSEntities(connector.ToString()))
            {
                var template = new SysTemplate("DE");
                Assert.True(BaseObjects.Insert(ent, template).Executed);
                // The first argument ties the column to the template; the OBJ_Material column is
                // expected to come back with the caption Material.
                var sysColumn = new SysColumn(template.PrimaryKey, Guid.NewGuid(), null, "OBJ_Material", "Material");
                Assert.True(BaseObjects.Insert(ent, sysColumn).Executed);
                column = sysColumn.PrimaryKey;
                var extension = new SysColExt(column, "VIS");
                extension.Data.EXT_Property = "Visible";
                extension.Data.EXT_Operator = "=";
                Assert.True(BaseObjects.Insert(ent, extension).Executed);
                // The condition is tied to the extension by its primary key.
                var condition = new SysColCond(extension.PrimaryKey);
                condition.Data.COND_Bound_Column = "OBJ_Type";
                condition.Data.COND_Operator = "=";
                condition.Data.COND_Value = "SEC";
                Assert.True(BaseObjects.Insert(ent, condition).Executed);
                ent.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var ent = new WCSYSEntities(connector.ToString()))
            {
                // The column's key is written into the criterion as a GUID literal. The extension
                // found by it supplies the key for the condition query on the next lines.
                SYSCOLEXT extension = SysColExt.SYSCOLEXTS(ent, "T0.EXT_Column_FK = GUID '" + column + "'", null, 0, 0).Single();
                Assert.Equal("VIS", extension.EXT_Type);
                SYSCOLCOND condition = SysColCond.SYSCOLCONDS(ent, "T0.COND_Extension_FK = GUID '" + extension.EXT_PK + "'", null, 0, 0).Single();
                Assert.Equal("SEC", condition.COND_Value);
                Assert.Equal("Material", SysColumn.SYSCOLS(ent, "T0.COL_PK = GUID '" + column + "'", null, 0, 0).Single().COL_Caption);
            }
        }
    }
}
