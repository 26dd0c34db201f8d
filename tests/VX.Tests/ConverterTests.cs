using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>One start of the data converter (067) as installed, with the driver's ConverterGroup: its export, then its import of the exported file.</summary>
    public sealed class ConverterRun : VxRun
    {
        public ConverterRun() : base("Converter", converter: true) { }
    }

    public class ConverterTests : IClassFixture<ConverterRun>
    {
        private readonly ConverterRun dx;

        public ConverterTests(ConverterRun dx) => this.dx = dx;

        [Fact]
        public void Converting_a_project_database_to_another_format_writes_its_sections_to_an_exchange_file()
        {
            Assert.True(dx.Seen.ContainsKey("export protocol"), string.Join(" | ", dx.Seen) + dx.Output);
            Assert.Contains("Project was successfully exported.", dx.Seen["export protocol"]);
            XElement file = XDocument.Load(Path.Combine(dx.Folder, "exchange", "P1.xml")).Root;
            Assert.Equal("P1", (string)file.Element("PROJECT").Element("PRJ_Key"));
            Assert.Equal(new[] { "H1", "H2" }, file.Elements("SECTION").Select(e => (string)e.Element("OBJ_Key")).OrderBy(k => k));
            Assert.Equal(6, file.Elements("SECOBS").Count());
        }

        [Fact]
        public void Converting_an_exchange_file_makes_a_new_project_database_with_its_sections()
        {
            Assert.True(dx.Seen.ContainsKey("import protocol"), string.Join(" | ", dx.Seen) + dx.Output);
            Assert.Contains("Project was successfully imported.", dx.Seen["import protocol"]);
            Assert.StartsWith("The project name is empty or contains any illegal characters.", dx.Seen["import empty name"]);
            Assert.EndsWith(" next=False", dx.Seen["import empty name"]);
            string db = Path.Combine(dx.Folder, "projects", "P1imp", "DB");
            Assert.Equal("P1imp", ExchangeTests.Query(db, "P1imp.db3", "SELECT PRJ_Key FROM PROJECT"));
            Assert.Equal("H1|H2", ExchangeTests.Query(db, "P1imp.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("6", ExchangeTests.Query(db, "P1imp.db3", "SELECT COUNT(*) FROM SECOBS"));
            Assert.True(dx.Ended);
        }
    }
}
