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
            // "Export media files": H1's photo beside the file, under the name its media row carries
            string photo = (string)file.Element("SECOBSMM").Element("OMM_FileName");
            Assert.Equal(File.ReadAllBytes(Path.Combine(dx.Folder, "projects", "P1", "Picture", "Sec", "H1_BAB.jpg")),
                File.ReadAllBytes(Path.Combine(dx.Folder, "exchange", "Picture", "Sec", photo)));
        }

        [Fact]
        public void Exporting_without_media_copies_no_photo_and_only_data_leaves_out_the_media_rows()
        {
            // "Don't copy media files": the media row stays, no photo is copied; "Don't export media files (only data)": no media row
            XElement skip = XDocument.Load(Path.Combine(dx.Folder, "exchange-skip", "P1.xml")).Root;
            Assert.Equal("H1_BAB.jpg", (string)skip.Element("SECOBSMM").Element("OMM_FileName"));
            Assert.Equal(new[] { "P1.xml" }, Directory.GetFileSystemEntries(Path.Combine(dx.Folder, "exchange-skip")).Select(Path.GetFileName));
            XElement data = XDocument.Load(Path.Combine(dx.Folder, "exchange-data", "P1.xml")).Root;
            Assert.Equal(6, data.Elements("SECOBS").Count());
            Assert.Empty(data.Elements("SECOBSMM"));
            Assert.Equal(new[] { "P1.xml" }, Directory.GetFileSystemEntries(Path.Combine(dx.Folder, "exchange-data")).Select(Path.GetFileName));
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
            // "Import media files": the photo in the project's Picture/Sec, under the name its media row carries (no path: the project's own folder)
            Assert.Equal("|PI1", ExchangeTests.Query(db, "P1imp.db3", "SELECT IFNULL(OMM_FilePath, '') || '|' || OMM_Type FROM SECOBSMM"));
            string photo = ExchangeTests.Query(db, "P1imp.db3", "SELECT OMM_FileName FROM SECOBSMM");
            Assert.Equal(File.ReadAllBytes(Path.Combine(dx.Folder, "projects", "P1", "Picture", "Sec", "H1_BAB.jpg")),
                File.ReadAllBytes(Path.Combine(dx.Folder, "projects", "P1imp", "Picture", "Sec", photo)));
            Assert.True(dx.Ended);
        }
    }
}
