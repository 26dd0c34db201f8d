/*
 * Creates a SQLite project database from the schema files with one section, one inspection and one
 * inclination measurement, then reads it back in three ways. The measurement holds 101 points at a
 * constant 0.4, taken backwards from 10 m to 0 m, plus one extra point beyond the section's
 * length. The first test reads, filters and classifies the measurement through
 * ValvaRiaInclination, and the second shows that a deletion mark on the inspection stops the read.
 * The third checks the CSV-like export from SECMES for chosen section keys. Every test starts from
 * CreateProjectWithInclination, which also sets the static UniDataProvider.DatabaseDefinitions.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Inclination;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The inclination report's data (ValvaRiaInclination, as InclinationReport.CreateMeasurement reads it) from a SQLite project database.</summary>
    public class InclinationReportDataTests
    {
        [Fact]
        public void SectionInclinationIsReadFilteredAndClassifiedFromTheProject()
        {
            var info = CreateProjectWithInclination(out Guid inspPk, out _);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // The measurement is looked up through the inspection key, with "m" passed as the
                // unit.
                var inclination = new ValvaRiaInclination(inspPk, context, "m");
                // The calls run in this order: CheckExistence, then ReadDataFromDB, then Filter;
                // the assertions below depend on the data that ReadDataFromDB loaded.
                Assert.True(inclination.CheckExistence());
                Assert.True(inclination.ReadDataFromDB());
                inclination.Filter(false);

                // The loop in the helper stores 101 points (i = 0 to 100); the point at 12 m lies
                // beyond the 10 m section and is not counted.
                Assert.Equal(101, inclination.Measurement.Count);
                // The name is the section key and the inspection key, joined by ", ".
                Assert.Equal("SEC-1, I1", inclination.SecMesName);
                // The stored distances fall from 10 m to 0 m, so the run counts as backward.
                Assert.False(inclination.IsForward);
                // a backward run flips the readings' sign
                Assert.All(inclination.Measurement, m => Assert.Equal(-1, m.InclinationFactor));
                // Math.Abs is used because the sign was flipped; the check is to three decimals.
                Assert.Equal(0.4, Math.Abs(inclination.MeasurementInc), 3);
                // required slope of a 300 mm pipe: 0.66 - 1.2 * 0.3 = 0.30 %, with the measured slope's sign
                Assert.Equal(0.30 * Math.Sign(inclination.MeasurementInc), inclination.ReqInc, 3);
                // below 6 per mille, a pipe of 226-400 mm gets the classes 40 / 60 / 80 mm
                Assert.Equal(0.040, inclination.ClassATolerance, 6);
                // Classes B and C are the 60 mm and 80 mm tolerances, written in metres.
                Assert.Equal(0.060, inclination.ClassBTolerance, 6);
                Assert.Equal(0.080, inclination.ClassCTolerance, 6);
            }
        }

        /// <summary>An inspection deleted in VX keeps its measurement; the report finds the measurement but has no section to read it against.</summary>
        [Fact]
        public void InclinationOfADeletedInspectionIsNotRead()
        {
            var info = CreateProjectWithInclination(out Guid inspPk, out _);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // The mark is saved before ValvaRiaInclination is built, so the report reads the
                // deleted state.
                context.SECINSP.Single(i => i.INS_PK == inspPk).INS_Deleted = DateTime.Now;
                context.SaveChanges();

                var inclination = new ValvaRiaInclination(inspPk, context, "m");
                Assert.True(inclination.CheckExistence());
                // CheckExistence still finds the measurement, yet ReadDataFromDB returns false for
                // the deleted inspection.
                Assert.False(inclination.ReadDataFromDB());
            }
        }

        /// <summary>VX's inclination export (the measurement tool of its main window) over the chosen sections.</summary>
        [Fact]
        public void InclinationExportWritesTheReadingsOfTheChosenSectionsOnly()
        {
            var info = CreateProjectWithInclination(out _, out Guid sectionPk);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // A section key with no measurement gives null, not an empty file.
                Assert.Null(context.SECMES.GetExportData(new[] { Guid.NewGuid() }));

                // The return value is the path of the written file.
                string file = context.SECMES.GetExportData(new[] { sectionPk });
                var lines = File.ReadAllLines(file);
                Assert.Equal("Distance [m];Inclination [%];Altitude [m]", lines[0]);
                // 102 lines are one header plus the 101 points inside the section; the 12 m point
                // is left out.
                Assert.Equal(102, lines.Length);
                // The values are parsed with InvariantCulture to match the file's number format;
                // Math.Abs allows for a flipped sign.
                Assert.All(lines.Skip(1), l => Assert.Equal(0.4, Math.Abs(double.Parse(l.Split(';')[1], System.Globalization.CultureInfo.InvariantCulture)), 3));
            }
        }

        /// <summary>
        /// Returns the connection to a fresh database in its own temp folder and hands out the
        /// inspection and section keys through out parameters.
        /// </summary>
        private static ConnectionInfo CreateProjectWithInclination(out Guid inspPk, out Guid sectionPk)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The definitions are static, so every later UniDataProvider call in the process uses
            // them.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            string folder = Path.Combine(Path.GetTempPath(), "vxinc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The SQLite schema comes from the WCUSER entity model combined with the index
            // definitions.
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            inspPk = Guid.NewGuid();
            sectionPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                // Only the project is added directly; the section, inspection, measurement and
                // points join the context through their navigation references.
                context.AddToPROJECT(project);
                // a 10 m pipe of 300 mm, inspected downstream; the probe ran backwards (10 m -> 0 m) at a constant 0.4 %
                var section = new SECTION { OBJ_PK = sectionPk, OBJ_Key = "SEC-1", OBJ_Length = 10m, OBJ_Size1 = 0.3m, OBJ_Unit = "m", PROJECT = project };
                // With INS_InspectionDir = 1 and distances falling from 10 m to 0 m, the test
                // expects IsForward to be false.
                var inspection = new SECINSP { INS_PK = inspPk, INS_Key = "I1", INS_InspectionDir = 1, SECTION = section };
                var mes = new SECMES { MES_PK = Guid.NewGuid(), MES_Type = "INC", MES_Name = "INC", MES_X_AxisUnit = "m", SECINSP = inspection };
                // MP_X_Value = 10 - i * 0.1: i = 0 gives 10 m, i = 50 gives 5 m and i = 100 gives
                // 0 m, with sort orders 1 to 101.
                for (int i = 0; i <= 100; i++)
                    mes.SECMP.Add(new SECMP { MP_PK = Guid.NewGuid(), MP_X_Value = 10m - i * 0.1m, MP_Y_Value = 0.4m, MP_SortOrder = i + 1 });
                // a point beyond the section's length is not read
                mes.SECMP.Add(new SECMP { MP_PK = Guid.NewGuid(), MP_X_Value = 12m, MP_Y_Value = 9m, MP_SortOrder = 200 });
                // One save stores the whole graph.
                context.SaveChanges();
            }

            return info;
        }
    }
}
