/*
 * Adds two output methods to the JSON model. Each opens a writer on the model's Filename, fills it
 * through Compose and writes one format, and the using block disposes the writer afterwards.
 */
using Newtonsoft.Json;

namespace ExportDwgConsoleWrapper
{
    public class ExportHandler : ExportDwgModels.ExportHandler
    {
        public void WriteDwg()
        {
            using (TORLATIX.ValvaRia.ExportMap.ExportHandler writer = new TORLATIX.ValvaRia.ExportMap.ExportHandler(this.Filename))
            {
                // Compose must run before the write call so that the writer holds every layer.
                this.Compose(writer);
                writer.WriteDwg();
            }
        }

        public void WriteDxf()
        {
            using (TORLATIX.ValvaRia.ExportMap.ExportHandler writer = new TORLATIX.ValvaRia.ExportMap.ExportHandler(this.Filename))
            {
                this.Compose(writer);
                writer.WriteDxf();
            }
        }
    }
}
