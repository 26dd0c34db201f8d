/*
 * Runs the validation command-line tool from the test output folder in a child process and checks
 * its exit code and standard output text. Sample files ship in a samples folder beside it. Catalog
 * builds altered copies of the sample catalog by plain text replacement, and the first test writes
 * one such copy to a temp file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace API.Tests
{
    /// <summary>
    /// Runs ValvaRia.API.Validations.Clt.exe as a user would and reads its output.
    /// </summary>
    public class CltTests
    {
        private static string Sample(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", name);

        internal static string SchemaFile => Sample("schema.xsd");

        /// <summary>
        /// The sample catalog, with extra elements for the TXT column and another step for the
        /// PARAMX row.
        /// </summary>
        internal static string Catalog(string colExtra, string pxSteps) => File.ReadAllText(Sample("catalog.xml"))
            .Replace("<COL_DataType>TXT</COL_DataType>", "<COL_DataType>TXT</COL_DataType>" + colExtra)
            .Replace("<PX_Steps>10</PX_Steps>", "<PX_Steps>" + pxSteps + "</PX_Steps>");

        private static int Run(out string output, params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValvaRia.API.Validations.Clt.exe");
            // Under Mono the exe is not started directly but passed to mono as its first argument.
            var onMono = Type.GetType("Mono.Runtime") != null;
            // Every argument is wrapped in double quotes so paths with spaces stay single
            // arguments.
            var start = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so the child cannot block on a
                // full output pipe while the test waits for it to exit.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ValidateCatalogXml_ReportsGoodAndBadCatalogsAndMissingSwitch()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "clt-" + Guid.NewGuid())).FullName;
            var schema = SchemaFile;
            var good = Sample("catalog.xml");
            var bad = Path.Combine(dir, "bad.xml");
            // A range start on the TXT column is what the validator must report; steps stay at 10.
            File.WriteAllText(bad, Catalog("<COL_RangeFrom>1</COL_RangeFrom>", "10"));

            Assert.Equal(0, Run(out var output, "ValidateCatalogXml", "-f", good, "-s", schema));
            Assert.Contains("[COL] Valid records: 2", output);
            Assert.Contains("Template is valid", output);

            // The long switch names are accepted as well as -f and -s.
            Assert.NotEqual(0, Run(out output, "ValidateCatalogXml", "--catalogfileuri", bad, "--schemafileuri", schema));
            Assert.Contains("- (1) COL_DataType: Column type \"TXT\" does not support range/steps/precision but has values set", output);
            Assert.Contains("[COL] Update suggestions: 1", output);

            // Only the message is checked here, not the exit code.
            Run(out output, "ValidateCatalogXml", "-f", good);
            Assert.Contains("Missing required argument \"schemaFileUri\"", output);
        }

        [Fact]
        public void ValidateRangeStepsPrecision_ExitCodeFollowsTheCheck()
        {
            Assert.Equal(0, Run(out var output, "ValidateRangeStepsPrecision", "-d", "DEC", "-f", "10.5", "-t", "99.5", "-s", "0.5", "-p", "1"));
            Assert.Contains("Data is valid", output);
            Assert.NotEqual(0, Run(out output, "ValidateRangeStepsPrecision", "-d", "INT", "-f", "0", "-t", "10", "-s", "3"));
            Assert.DoesNotContain("Data is valid", output);
        }
    }
}
