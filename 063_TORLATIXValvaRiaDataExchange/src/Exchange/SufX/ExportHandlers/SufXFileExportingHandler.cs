/*
 * Writes the SufX standard model taken from the exchange context to the configured export file as
 * tab-indented XML in ISO-8859-1, with a ".ribx" extension forced on the name. While serializing,
 * the thread culture is swapped for a copy whose decimal separator is ".", so any number formatted
 * with the current culture is written as, say, 1.5 rather than 1,5. A finally block restores the
 * previous culture even if writing fails.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ExportHandlers
{
    class SufXFileExportingHandler : DataExchangeHandler
    {
        public SufXFileExportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetStandardModel<SufXStandardModel>();
            var config = context.GetConfig<DataExchangeExportConfig>();
            ExportDataToFile(model, config.ExportFileName);
        }

        private void ExportDataToFile(SufXStandardModel model, string exportFileName)
        {
            // The extension check ignores case; otherwise trailing dots are trimmed before appending,
            // so "data." becomes "data.ribx".
            if (!exportFileName.ToLowerInvariant().EndsWith(".ribx"))
                exportFileName = exportFileName.TrimEnd('.') + ".ribx";

            CultureInfo oldCulture = null;
            try
            {
                if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                {
                    oldCulture = Thread.CurrentThread.CurrentCulture;
                    // A fresh culture is built from the name rather than changing the current
                    // object, so the saved culture stays untouched and only the separator differs
                    // from the named culture's defaults.
                    var newCulture = new CultureInfo(oldCulture.Name);
                    newCulture.NumberFormat.NumberDecimalSeparator = ".";
                    Thread.CurrentThread.CurrentCulture = newCulture;
                }

                // false overwrites an existing file; the XmlWriter is disposed first, so its
                // output is flushed into the StreamWriter before the file closes.
                using (var writer = new StreamWriter(exportFileName, false, Encoding.GetEncoding("ISO-8859-1")))
                using (var xmlWriter = XmlWriter.Create(writer,
                           new XmlWriterSettings
                           {
                               Indent = true,
                               IndentChars = "\t"
                           }))
                {
                    var serializer = new XmlSerializer(typeof(SufXStandardModel));
                    // Registering these prefixes makes the serializer declare gml and xsi on the
                    // root element instead of generating its own prefixes.
                    var ns = new XmlSerializerNamespaces();
                    ns.Add("gml", "http://www.opengis.net/gml");
                    ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    serializer.Serialize(xmlWriter, model, ns);
                }
            }
            finally
            {
                // The original culture object is put back, so its customisations are kept.
                if (oldCulture != null)
                    Thread.CurrentThread.CurrentCulture = oldCulture;
            }
        }
    }
}
