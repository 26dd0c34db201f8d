using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace Graph3D.Tests
{
    public class ManholeSymbolsEditorTests
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "symbols_" + System.Guid.NewGuid().ToString("N"));

        // The symbol store reads the data root once, when it is first touched: the program's
        // paths are set before the test method (and its store calls) runs.
        public ManholeSymbolsEditorTests()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.AppDomain.CurrentDomain.BaseDirectory;
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { DataRoot = root };
        }

        // The ribbon's manhole symbols editor (MANHOLE_SYMBOLS): removing a default symbol and
        // pressing OK writes the user's list, after which the graphs no longer find that symbol for
        // its nodes while the other symbols stay.
        [Fact]
        public void RemovingADefaultSymbolHidesItFromTheGraphs()
        {
            string symbolsDir = Path.Combine(root, "Common", "Symbols");
            Directory.CreateDirectory(symbolsDir);
            var defaults = new ManholeSymbolList(false, new List<ManholeSymbol>
            {
                new ManholeSymbol("shaft.png", new List<string> { "SCH*" }),
                new ManholeSymbol("inlet.png", new List<string> { "EIN" })
            });
            using (var file = File.Create(Path.Combine(symbolsDir, "symbols.xml")))
                new XmlSerializer(typeof(ManholeSymbolList)).Serialize(file, defaults);
            Assert.Equal(symbolsDir, ManholeSymbolStore.SYMBOLS_DIR);
            Assert.EndsWith("shaft.png", ManholeSymbolStore.GetSymbolPathFor("K1", "SCHACHT"));

            using (var dialog = new ManholeSymbolsDialog())
            {
                dialog.Show();
                var list = dialog.Controls.OfType<ListBox>().Single();
                Assert.Equal(2, list.Items.Count);
                list.SelectedIndex = 0;
                ButtonOf(dialog, "Remove").PerformClick();
                ButtonOf(dialog, "OK").PerformClick();
            }

            Assert.Equal(string.Empty, ManholeSymbolStore.GetSymbolPathFor("K1", "SCHACHT"));
            Assert.EndsWith("inlet.png", ManholeSymbolStore.GetSymbolPathFor("K2", "EIN"));
            Directory.Delete(root, true);
        }

        private static Button ButtonOf(Form form, string text) => form.Controls.OfType<Button>().Single(b => b.Text == text);
    }
}
