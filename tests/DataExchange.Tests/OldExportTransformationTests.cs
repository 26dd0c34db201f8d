/*
 * Runs the old export transformation with multiple files on, in a temp folder that serves as both
 * the documents root and the export folder. A minimal type table lists two XML types of one
 * standard, A and B, and both use a stylesheet that writes an empty EXPORT element. Each enabled
 * type yields a file named after the export file with its index appended. When that name is taken,
 * the existing file is left alone and the new one gets a _1 suffix. The documents root is
 * process-wide, so it is saved before the run and restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The export wizard's old workflow: the transformation that writes the exported data set as the standard's files.</summary>
    public class OldExportTransformationTests
    {
        [Fact]
        public void AnExportOfTwoTypesWritesOneFilePerTypeAndLeavesAnExistingFileAsItIs()
        {
            // The folder is created up front because the stylesheet and the existing export file
            // are written into it before the run.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxoldexport-" + Guid.NewGuid().ToString("N"))).FullName;
            string documents = TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath;
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = folder; // the schemas' folder below it (none is named here)
            // The stylesheet ignores its input and always writes an empty EXPORT element; only
            // which files appear is checked.
            File.WriteAllText(Path.Combine(folder, "std.xsl"),
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><EXPORT/></xsl:template></xsl:stylesheet>");
            // A file already holding the name type B would get, with the text "old" to check it is
            // not overwritten.
            File.WriteAllText(Path.Combine(folder, "export_B.xml"), "old");
            // the configuration's export types: the standard's two types, both XML
            var types = new DataTable("TypeTable");
            foreach (var column in new[] { "Standard", "Index", "Extension", "FileName", "SchemaFile", "pattern" })
                types.Columns.Add(column);
            // Each row gives the standard, the type index, the extension and the stylesheet; the
            // schema file and pattern are empty.
            types.Rows.Add("STD", "A", "xml", "std.xsl", "", "");
            types.Rows.Add("STD", "B", "xml", "std.xsl", "", "");
            var data = new DataSet("WCUSER");
            data.Tables.Add("SECTION").Columns.Add("OBJ_Key");
            data.Tables["SECTION"].Rows.Add("S1");
            // StandardType keys join standard and index with a space; both are true, so both types
            // are exported.
            var fileName = new FileName { SchemaType = "STD", MultipleFiles = true, StandardType = new Dictionary<string, bool> { { "STD A", true }, { "STD B", true } },
                TransExport = folder, ExportFilename = Path.Combine(folder, "export.xml"), ExportDataSet = data };

            try
            {
                new Transformation(new ConfigInfo { TypeTable = types }).StartExportTransformation(fileName, new ErrorLogger(), new ErrorLogger());
            }
            finally
            {
                TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = documents;
            }

            // The export file name export.xml plus index A gives export_A.xml.
            Assert.True(File.Exists(Path.Combine(folder, "export_A.xml")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "export_B.xml")));
            // export_B.xml was taken, so type B went to export_B_1.xml.
            Assert.True(File.Exists(Path.Combine(folder, "export_B_1.xml")));
        }
    }
}
