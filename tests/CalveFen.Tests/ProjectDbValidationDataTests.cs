/*
 * Builds a throwaway SQLite database in memory with only the node, section, inspection,
 * measurement and observation tables the validation data provider reads. It fills them with one
 * node, one section, one inspection and one measurement, then reads the MeasurementGeometry the
 * provider returns. The measurement must keep all three of its heights. Its upstream node outline
 * must keep every polygon vertex, the closing one included.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using CalveFen.Validation.DataProviders;
using CalveFen.Validation.Models.Geometry;
using Xunit;

namespace CalveFen.Tests
{
    public class ProjectDbValidationDataTests
    {
        static void Execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void MeasurementAndNodeShapesKeepAllTheirPoints()
        {
            // An in-memory database exists only while this connection is open, so the inserts and
            // the provider read must all share it.
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                Execute(connection, @"CREATE TABLE NODE (OBJ_PK GUID, OBJ_Type TEXT, OBJ_Key TEXT, OBJ_DepthToInvert NUMERIC, OBJ_Shape_WKT TEXT, OBJ_Deleted DATETIME);
CREATE TABLE SECTION (OBJ_PK GUID, OBJ_Type TEXT, OBJ_Key TEXT, OBJ_FromNode_REF GUID, OBJ_ToNode_REF GUID, OBJ_Size1 NUMERIC, OBJ_Size2 NUMERIC, OBJ_Length NUMERIC,
  OBJ_FromNodeDepth NUMERIC, OBJ_ToNodeDepth NUMERIC, OBJ_FromNodeInvert NUMERIC, OBJ_ToNodeInvert NUMERIC, OBJ_Shape_WKT TEXT, OBJ_Deleted DATETIME);
CREATE TABLE SECINSP (INS_PK GUID, INS_Section_FK GUID, INS_Deleted DATETIME);
CREATE TABLE SECMES (MES_PK GUID, MES_Inspection_FK GUID, MES_Type TEXT, MES_Method TEXT, MES_Date DATETIME, MES_TxtValues TEXT, MES_Deleted DATETIME);
CREATE TABLE SECOBS (OBS_LateralSection_REF GUID, OBS_Shape_WKT TEXT, OBS_Deleted DATETIME);");
                Guid node = Guid.NewGuid(), section = Guid.NewGuid(), inspection = Guid.NewGuid();
                // A manhole outline (a polygon, two levels of parentheses) and a measurement stored
                // as a plain "x y z, x y z" list.
                Execute(connection, "INSERT INTO NODE (OBJ_PK, OBJ_Type, OBJ_Key, OBJ_Shape_WKT) VALUES (@p0, 'NOD', 'M1', 'POLYGON Z ((0 0 10, 2 0 10, 2 2 10, 0 0 10))')", node);
                // OBJ_FromNode_REF links the section to the node row; the assertion on
                // USNodeConnection depends on this link.
                Execute(connection, "INSERT INTO SECTION (OBJ_PK, OBJ_Type, OBJ_Key, OBJ_FromNode_REF, OBJ_Shape_WKT) VALUES (@p0, 'SEC', 'S1', @p1, 'LINESTRING Z (1 1 8, 11 1 7.5)')", section, node);
                // The measurement reaches the section only through this inspection row: SECMES
                // points at the inspection, and the inspection points at the section.
                Execute(connection, "INSERT INTO SECINSP (INS_PK, INS_Section_FK) VALUES (@p0, @p1)", inspection, section);
                Execute(connection, "INSERT INTO SECMES (MES_PK, MES_Inspection_FK, MES_Type, MES_Method, MES_TxtValues) VALUES (@p0, @p1, '3DGS', 'GNSS', '1 1 8, 6 1 7.8, 11 1 7.5')", Guid.NewGuid(), inspection);

                var measurement = new VXProjectDbValidationDataProvider(connection).GetData<MeasurementGeometry>().Single();

                // Three points are stored, and three heights must come back in stored order as the
                // decimals 8, 7.8 and 7.5.
                Assert.Equal(new decimal[] { 8m, 7.8m, 7.5m }, measurement.Points.Select(p => p.Z.Value));
                // The polygon text lists four vertices, the last repeating the first, and all four
                // must be kept.
                Assert.Equal(4, measurement.USNodeConnection.Node.Points.Count);
            }
        }
    }
}
