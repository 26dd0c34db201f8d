using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.BLL;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The import wizard's file check: the chosen files' standard found and several files combined into one.</summary>
    public class ImportFileCombinationTests
    {
        [Fact]
        public void ASufribFileWhoseFirstLineIsItsShortHeaderIsRecognised()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string file = Path.Combine(folder, "survey.txt");
            File.WriteAllLines(file, new[] { "*ALGE", "#A1=1" });
            var list = new DataTable();
            foreach (var column in new[] { "fileName", "fileType", "Standard", "Licence" })
                list.Columns.Add(column, typeof(string));
            list.Rows.Add(file, ".txt");

            new CombineMultipleFilesIntoOne(new ConfigInfo { TempPath = folder + Path.DirectorySeparatorChar }, new FileName()).CheckIfTheFilesMatch(list, new ErrorLogger());

            Assert.Equal("SUFRIB_21", list.Rows[0]["Standard"]);
        }

        [Fact]
        public void CombiningDwaM150FilesAgainIntoTheSameFileReplacesIt()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxcombine-" + Guid.NewGuid().ToString("N"))).FullName;
            string first = Path.Combine(folder, "a.xml"), second = Path.Combine(folder, "b.xml"), target = Path.Combine(folder, "combined.xml");
            File.WriteAllLines(first, new[] { "<DATA>", "<FD>", "<FD001>first</FD001>", "</FD>", "<HG>", "<HG001>S-1</HG001>", "</HG>", "</DATA>" });
            File.WriteAllLines(second, new[] { "<DATA>", "<FD>", "<FD001>second</FD001>", "</FD>", "<HG>", "<HG001>S-2</HG001>", "</HG>", "</DATA>" });

            new DwaM150FileCombiner(new[] { first, second }, target, new ErrorLogger()).CombineFiles();
            new DwaM150FileCombiner(new[] { first, second }, target, new ErrorLogger()).CombineFiles();

            Assert.Equal(new[] { "S-1", "S-2" }, XDocument.Load(target).Root.Elements("HG").Select(h => h.Element("HG001").Value).ToArray());
        }
    }
}
