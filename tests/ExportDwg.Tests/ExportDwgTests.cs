/*
 * Runs the export program's entry point in-process on a JSON drawing description and checks the
 * DXF it writes by parsing the file back into entities. Each test instance gets its own temp
 * folder, created in the constructor and deleted with its contents in Dispose. The JSON names the
 * output file inside that folder. The dwg case and the missing-argument case check that nothing is
 * written there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ExportDwg.Tests
{
    /// <summary>The program ExportDwgConsoleWrapper.exe (dxf|dwg) pathToJson, started through its Main.</summary>
    public class ExportDwgProgramTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "ExportDwg.Tests." + Guid.NewGuid().ToString("N"));

        public ExportDwgProgramTests()
        {
            Directory.CreateDirectory(mFolder);
        }

        public void Dispose()
        {
            Directory.Delete(mFolder, true);
        }

        private static void Run(params string[] args)
        {
            // Main is invoked by reflection, so anything the program throws arrives wrapped in
            // TargetInvocationException.
            typeof(ExportDwgConsoleWrapper.ExportHandler).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        private string WriteJson(string drawing)
        {
            // Three layers: a red polyline with a label, blue circle markers and green cross
            // markers. Backslashes become forward slashes so the path stays a valid JSON string.
            string json = "{ \"Filename\": \"" + Path.Combine(mFolder, drawing).Replace("\\", "/") + "\", \"Layers\": ["
                + "{ \"Name\": \"ValvaRia_Sections\", \"Properties\": [ { \"R\": 255, \"G\": 0, \"B\": 0, \"Width\": 0.5 } ],"
                + "  \"lines\": [ { \"vertices\": [ { \"X\": 0, \"Y\": 0 }, { \"X\": 10, \"Y\": 0 }, { \"X\": 10, \"Y\": 5 } ] } ],"
                + "  \"Labels\": [ { \"Text\": \"S1 DN300\", \"Type\": \"Line\", \"Position\": { \"X\": 5, \"Y\": 0.5 }, \"Direction\": { \"X\": 0, \"Y\": 1 } } ] },"
                + "{ \"Name\": \"ValvaRia_Manholes\", \"Properties\": [ { \"R\": 0, \"G\": 0, \"B\": 255, \"Size\": 0.8, \"Style\": \"Circle\" } ],"
                + "  \"points\": [ { \"vertices\": [ { \"X\": 9, \"Y\": 9 }, { \"X\": 10, \"Y\": 5 } ] } ] },"
                + "{ \"Name\": \"ValvaRia_Observations\", \"Properties\": [ { \"R\": 0, \"G\": 255, \"B\": 0, \"Size\": 0.3, \"Style\": \"Cross\" } ],"
                + "  \"points\": [ { \"vertices\": [ { \"X\": 4, \"Y\": 0 } ] } ] } ] }";
            string path = Path.Combine(mFolder, "in.json");
            File.WriteAllText(path, json);
            return path;
        }

        /// <summary>The DXF as its entities: each a list of (group code, value) pairs, the layer table included.</summary>
        private static List<List<KeyValuePair<int, string>>> ReadDxf(string path)
        {
            string[] lines = File.ReadAllLines(path);
            var entities = new List<List<KeyValuePair<int, string>>>();
            for (int index = 0; index + 1 < lines.Length; index += 2)
            {
                int code = int.Parse(lines[index].Trim());
                if (code == 0)
                    entities.Add(new List<KeyValuePair<int, string>>());
                entities.Last().Add(new KeyValuePair<int, string>(code, lines[index + 1]));
            }
            return entities;
        }

        /// <summary>
        /// First throws when the entity has no pair with that code, which fails the test.
        /// </summary>
        private static string Value(List<KeyValuePair<int, string>> entity, int code)
        {
            return entity.First(pair => pair.Key == code).Value;
        }

        [Fact]
        public void Dxf_WritesEachLayerWithItsLinesMarkersAndTexts()
        {
            Run("dxf", WriteJson("map.dxf"));

            var entities = ReadDxf(Path.Combine(mFolder, "map.dxf"));
            // Group 2 is the layer name and group 62 its colour number: the red, blue and green
            // layers come out as 1, 5 and 3.
            var layers = entities.Where(e => Value(e, 0) == "LAYER").ToDictionary(e => Value(e, 2), e => Value(e, 62));
            Assert.Equal(new Dictionary<string, string> { { "ValvaRia_Sections", "1" }, { "ValvaRia_Manholes", "5" }, { "ValvaRia_Observations", "3" } }, layers);

            var polyline = entities.Single(e => Value(e, 0) == "POLYLINE");
            // Group 8 is the entity's layer, and group 40 is the polyline width 0.5 from the JSON.
            Assert.Equal(new[] { "ValvaRia_Sections", "0.5" }, new[] { Value(polyline, 8), Value(polyline, 40) });
            var vertices = entities.Where(e => Value(e, 0) == "VERTEX").Select(e => Value(e, 10) + "," + Value(e, 20));
            Assert.Equal(new[] { "0.0,0.0", "10.0,0.0", "10.0,5.0" }, vertices);

            var text = entities.Single(e => Value(e, 0) == "TEXT");
            // The label's direction (0,1) becomes a rotation of 90 degrees in group 50.
            Assert.Equal(new[] { "ValvaRia_Sections", "S1 DN300", "5.0", "0.5", "90.0" },
                new[] { Value(text, 8), Value(text, 1), Value(text, 10), Value(text, 20), Value(text, 50) });

            // A point keeps one vertex, the last one given; Circle draws a circle, Cross two lines.
            var circle = entities.Single(e => Value(e, 0) == "CIRCLE");
            // The Size of 0.8 becomes the circle's radius in group 40.
            Assert.Equal(new[] { "ValvaRia_Manholes", "10.0", "5.0", "0.8" }, new[] { Value(circle, 8), Value(circle, 10), Value(circle, 20), Value(circle, 40) });
            var cross = entities.Where(e => Value(e, 0) == "LINE").ToList();
            Assert.Equal(2, cross.Count);
            Assert.All(cross, line => Assert.Equal("ValvaRia_Observations", Value(line, 8)));
            // The cross is centred on (4,0) with Size 0.3. Its first line runs from (4-0.3, 0-0.3)
            // to (4+0.3, 0+0.3), that is, from (3.7,-0.3) to (4.3,0.3).
            Assert.Equal(new[] { "3.7", "-0.3", "4.3", "0.3" }, new[] { Value(cross[0], 10), Value(cross[0], 20), Value(cross[0], 11), Value(cross[0], 21) });
        }

        [Fact]
        public void Dwg_IsRefusedByTheEngineStandInAndWritesNothing()
        {
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Run("dwg", WriteJson("map.dwg")));

            // The program's NotSupportedException is checked as the inner exception of the
            // reflection wrapper.
            Assert.IsType<NotSupportedException>(error.InnerException);
            Assert.False(File.Exists(Path.Combine(mFolder, "map.dwg")));
        }

        [Fact]
        public void MissingArguments_PrintUsageAndWriteNothing()
        {
            // Console.Error is redirected to capture the usage text and is restored in finally,
            // even if Main throws.
            TextWriter before = Console.Error;
            var error = new StringWriter();
            Console.SetError(error);
            try
            {
                Run("dxf");
            }
            finally
            {
                Console.SetError(before);
            }

            Assert.Contains("usage: ExportDwgConsoleWrapper (dxf|dwg) pathToJson", error.ToString());
            // No JSON was written in this test, so any file in the folder would have come from the
            // program.
            Assert.Empty(Directory.GetFiles(mFolder));
        }
    }
}
