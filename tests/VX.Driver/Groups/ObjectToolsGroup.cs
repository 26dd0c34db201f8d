using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Tools on a project's objects (issue jobs "Projects and object data"): the manhole symbols.
    /// </summary>
    public sealed class ObjectToolsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            // 7. the manhole symbols (no project needed): a symbol image added for the manholes named S1
            string image = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "S1-symbol.png"));
            using (var bitmap = new System.Drawing.Bitmap(32, 32))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            Post(() => Call(Main, "ShowManholeSymbolsDialog"));
            yield return ForDialog("ManholeSymbolsDialog", 20);
            Form symbols = Dialog;
            Post(() => Button(symbols, "Add...").PerformClick());
            // Mono's file dialog, taken before the driver answers it
            yield return ForDialog("DialogForm", 20);
            Form files = Dialog;
            yield return null;
            // the file dialog: its folder typed and opened, then the file's name (Mono's dialog starts in the folder it
            // was last left in, which may be a virtual one)
            foreach (object step in ChooseFile(files, image)) yield return step;
            yield return Until("the symbol added", () => ((ListBox)All(symbols).OfType<ListBox>().First()).Items.Count > 0, 20);
            Post(() =>
            {
                TextBox conditions = All(symbols).OfType<TextBox>().First(t => t.Multiline);
                conditions.Focus();
                conditions.Text = "S1";
                Button(symbols, "OK").PerformClick();
            });
            yield return Until("the symbols saved", () => !symbols.Visible, 20);
            string store = Path.Combine((string)Static("TORLATIX.ValvaRia.CommonBase.Helpers.ManholeSymbolStore, TORLATIX.ValvaRia.CommonBase", "SYMBOLS_DIR"), "custom_symbols.xml");
            Note("manhole symbols", File.Exists(store) ? File.ReadAllText(store) : "no " + store);
        }

        private IEnumerable<object> ChooseFile(Form files, string file)
        {
            foreach (string name in new[] { Path.GetDirectoryName(file), Path.GetFileName(file) })
            {
                yield return null;
                Post(() =>
                {
                    All(files).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                    Button(files, "Open").PerformClick();
                });
            }
        }

    }
}
