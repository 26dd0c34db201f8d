using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The data converter's two jobs (067) in one start of the converter (tests/DX.Driver), through its start
    /// window's buttons: "Convert a ... database to a different data format" exports the run's project database P1
    /// (VX_PROJECT, chosen in the file dialog the button opens) to an exchange file, under each of its media options,
    /// then "Convert external data to a ... database" imports the file exported with its media as the new project P1imp.
    /// </summary>
    public sealed class ConverterGroup : ExchangeGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string exchange = Path.Combine(run, "exchange", "P1.xml");
            // the wizard's protocols: in the converter's data root (<documents root>/VisionReportConverterTool/TORLATIX)
            string protocols = Path.Combine(run, "docs", "VisionReportConverterTool", "TORLATIX", "Common", "Protocols");
            Shot("converter-start");
            Note("converter buttons", string.Join("|", All(Main).OfType<Button>().Select(b => b.Text)));

            // the export under each media option offered beside its target file: "Don't copy media files" (into exchange-skip),
            // "Don't export media files (only data)" (exchange-data), then "Export media files" (exchange), whose file is imported
            foreach (var (folder, media) in new[] { ("exchange-skip", "radioSkipMediaFilesCopy"), ("exchange-data", "radioExcludeMediaFiles"), ("exchange", "radioImportExportMedia") })
            {
                Post(Button(Main, "Convert a VisionReport database to a different data format").PerformClick);
                yield return ForDialog("DialogForm");
                foreach (object step in ChooseInFileDialog(Dialog, Environment.GetEnvironmentVariable("VX_PROJECT"), "Open")) yield return step;
                // (the project is registered and brought up to date through the RPC server first)
                yield return ForDialog("Wizard", 120);
                foreach (object step in Export(Dialog, Path.Combine(run, folder, "P1.xml"), protocols, media)) yield return step;
            }

            Post(Button(Main, "Convert external data to a VisionReport database").PerformClick);
            yield return ForDialog("Wizard");
            foreach (object step in Import(Dialog, exchange, "P1imp", protocols)) yield return step;
        }
    }
}
