/*
 * Checks that the WELLATOR file export replaces an earlier result rather than adding to it, in
 * both its single-file mode and its per-group mode. The model, the section and the export steps
 * are internal types. They are made by reflection from the assembly that holds the WELLATOR config
 * and are filled through their public properties.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>WELLATOR (.TV) export: the standard model written as one file or as one file per group.</summary>
    public class WellatorExportTests
    {
        /// <summary>
        /// This namespace prefix is joined to each type name passed to Make.
        /// </summary>
        private const string Ns = "TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.";

        /// <summary>The WELLATOR model and steps are internal to the data exchange; they are made as the chain makes them.</summary>
        private static object Make(string name, params object[] args) =>
            Activator.CreateInstance(typeof(DataExchangeExportConfigWellator).Assembly.GetType(Ns + name, true), args);

        [Fact]
        public void ExportingAgainToTheSameFileReplacesIt()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxwellator-" + Guid.NewGuid().ToString("N"))).FullName;
            object model = Make("Entities.WellatorStandardModel");
            object section = Make("Entities.SectionWellator");
            section.GetType().GetProperty("SectionName").SetValue(section, "N1......N2......");
            // In per-group mode this name becomes the output file, A1.dat.
            section.GetType().GetProperty("ExportFileName").SetValue(section, "A1");
            ((IList)model.GetType().GetProperty("Sections").GetValue(model)).Add(section);

            foreach (bool multiple in new[] { false, true })
            {
                // Per-group mode takes a folder as its target. Single-file mode takes a path
                // ending in a dot, and the step writes out.dat from it.
                var config = new DataExchangeExportConfigWellator { ExportFileName = multiple ? folder : Path.Combine(folder, "out."), ExportToMultipleFiles = multiple, ExportFileEncoding = Encoding.ASCII };
                var context = new DataExchangeContext("WELLATOR", config);
                context.SetStandardModel(model);
                var step = (IDataExchangeHandler)Make(multiple ? "ExportHandlers.WellatorFileExportingMultipleFilesHandler" : "ExportHandlers.WellatorFileExportingHandler", null, new FileStreamProvider());
                string file = Path.Combine(folder, multiple ? "A1.dat" : "out.dat");

                step.HandleRequest(context);
                string first = File.ReadAllText(file);
                // A second run on the same context must leave the same content, not a file with
                // the output written twice.
                step.HandleRequest(context);

                Assert.Equal(first, File.ReadAllText(file));
            }
        }
    }
}
