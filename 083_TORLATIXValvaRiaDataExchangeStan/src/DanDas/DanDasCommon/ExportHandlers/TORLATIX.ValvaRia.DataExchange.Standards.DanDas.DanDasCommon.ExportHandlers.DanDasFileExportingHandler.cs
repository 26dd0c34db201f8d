/*
 * Writes the DanDas groups of the standard model to XML files and then splits each written file
 * into one file per report. HandleRequestInternal picks each group that is present and whose
 * export flag is on, and builds a unique path next to the configured export file. It then
 * serializes the group with its XML namespace as the default. SplitDanDasFiles copies the result
 * once per distinct report, trims each copy to that report, and rewrites the Tekstfil values in
 * both the copies and the combined file.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers
{
    public class DanDasFileExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Both fields are assigned at the start of each request, and GetExportFilename reads
        /// _config, so the filename helpers only work after HandleRequestInternal has set them.
        /// </summary>
        private DataExchangeExportConfigDanDas _config;
        private DanDasModelCommon _model;

        public DanDasFileExportingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeExportConfigDanDas>();
            _model = context.GetStandardModel<DanDasModelCommon>();

            // A group is written only when the model holds it and its flag is set; the Ledning
            // group is tied to ExportLaterals and the Stik group to ExportSections, each with its
            // own filename setting and default stem.
            if (_model.TVInspektionLedningGroup != null && _config.ExportLaterals)
            {
                WriteFile(_model.TVInspektionLedningGroup, GetExportFilename(_config.ExportFileNameLateral, "Ledning"));
            }

            if (_model.TVInspektionStikGroup != null && _config.ExportSections)
            {
                WriteFile(_model.TVInspektionStikGroup, GetExportFilename(_config.ExportFileNameSection, "Stik"));
            }

            if (_model.Broendrapport2010Group != null && _config.ExportNodes)
            {
                WriteFile(_model.Broendrapport2010Group, GetExportFilename(_config.ExportFileNameNode, "Broend"));
            }
        }

        private string GetExportFilename(string customExportFileName, string defaultName)
        {
            // Example: ExportFileName C:\out\job.xml with no custom name and default Stik gives
            // C:\out\job_Stik.xml, while a custom name data.txt gives C:\out\job_data.txt and
            // keeps its own extension.
            var baseName = string.IsNullOrEmpty(customExportFileName)
                ? defaultName
                : customExportFileName;

            var extension = Path.GetExtension(baseName);
            extension = string.IsNullOrEmpty(extension) ? ".xml" : extension;

            var path = Path.Combine(Path.GetDirectoryName(_config.ExportFileName),
                Path.GetFileNameWithoutExtension(_config.ExportFileName) + "_" + Path.GetFileNameWithoutExtension(baseName) + extension);

            return GetUniqueFileName(path);
        }

        /// <summary>
        /// The stem is taken once, before the loop, so the suffixes replace each other rather than
        /// pile up: job_Stik.xml, then job_Stik_1.xml, then job_Stik_2.xml, never job_Stik_1_2.xml.
        /// </summary>
        private string GetUniqueFileName(string fullPath)
        {
            var directoryName = Path.GetDirectoryName(fullPath);
            var fileName = Path.GetFileNameWithoutExtension(fullPath);
            var fileExtension = Path.GetExtension(fullPath);

            var fileNumber = 1;
            while (File.Exists(fullPath))
            {
                fullPath = Path.Combine(directoryName, string.Format("{0}_{1}{2}", fileName, fileNumber, fileExtension));
                fileNumber++;
            }

            return fullPath;
        }

        /// <summary>
        /// A non-empty namespace on XmlRootAttribute wins over one on XmlTypeAttribute, and the
        /// result is an empty string when neither has one.
        /// </summary>
        private static string GetNamespace(System.Type type)
        {
            var namespaceValue = string.Empty;
            if (type.GetCustomAttributes().Any(t => t is XmlRootAttribute xmlRootAttribute && !string.IsNullOrEmpty(xmlRootAttribute.Namespace)))
            {
                namespaceValue = type.GetCustomAttribute<XmlRootAttribute>().Namespace;
            }
            else if (type.GetCustomAttributes().Any(t => t is XmlTypeAttribute xmlTypeAttribute && !string.IsNullOrEmpty(xmlTypeAttribute.Namespace)))
            {
                namespaceValue = type.GetCustomAttribute<XmlTypeAttribute>().Namespace;
            }

            return namespaceValue;
        }

        private void WriteFile(object standardModel, string exportFilename)
        {
            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n"
            };

            var standardModelType = standardModel.GetType();

            var xmlSerializerNamespaces = new XmlSerializerNamespaces();
            // The namespace goes under the empty prefix, so the serializer writes it as the
            // default namespace of the root element.
            xmlSerializerNamespaces.Add("", GetNamespace(standardModelType));

            var xmlSerializer = new XmlSerializer(standardModelType);
            using (var xmlWriter = XmlWriter.Create(exportFilename, xmlWriterSettings))
            {
                xmlSerializer.Serialize(xmlWriter, standardModel, xmlSerializerNamespaces);
            }

            // The split reads the file back from disk, so it must run after the writer above is
            // disposed and the file is complete.
            SplitDanDasFiles(exportFilename);
        }

        private void SplitDanDasFiles(string fullExportPath)
        {
            var tmpDoc = new XmlDocument();
            tmpDoc.Load(fullExportPath);
            var splitFileNames = new System.Collections.Generic.Dictionary<string, string>();

            foreach (var tvinspektion in tmpDoc.DocumentElement.ChildNodes)
            {
                if (tvinspektion is XmlElement element)
                {
                    if (element.Name == "TVInspektion" || element.Name == "Broendrapport2010")
                    {
                        var name = element.Name;
                        var originalReportNo = element.GetAttribute("Rapportnr");
                        // The key joins the element name and the report number, so a TVInspektion
                        // and a Broendrapport2010 with the same Rapportnr still get separate
                        // files.
                        var splitKey = name + "\n" + originalReportNo;

                        // Reports sharing a Rapportnr already went into one split file; point this
                        // report at that file instead of writing another.
                        if (splitFileNames.TryGetValue(splitKey, out var existingFileName))
                        {
                            foreach (var t in element.GetElementsByTagName("Tekstfil"))
                            {
                                if (t is XmlElement existingTextFileElement)
                                {
                                    existingTextFileElement.InnerText = existingFileName;
                                }
                            }

                            continue;
                        }

                        // Each character that is invalid in a file name becomes an underscore, so
                        // Rapportnr 12/3 gives 12_3.xml.
                        var reportNo = _regexInvalidFileChars.Replace(originalReportNo, "_");

                        var fullPath = Path.Combine(Path.GetDirectoryName(fullExportPath), reportNo + ".xml");

                        // Existing files are never overwritten: a taken 12_3.xml moves on to
                        // 12_3_1.xml, then 12_3_2.xml.
                        var r = 0;
                        while (File.Exists(fullPath))
                        {
                            fullPath = Path.Combine(Path.GetDirectoryName(fullExportPath), string.Format("{0}_{1}.xml", reportNo, ++r));
                        }

                        // The copy starts as the whole combined document, so every element other
                        // than the filtered reports stays in each split file.
                        File.Copy(fullExportPath, fullPath);
                        splitFileNames[splitKey] = Path.GetFileName(fullPath);

                        var doc = new XmlDocument();
                        doc.Load(fullPath);
                        // Nodes are collected first and removed after the loop, because removing
                        // them while enumerating the live GetElementsByTagName list would change
                        // that list mid-iteration.
                        var removableNodes = new System.Collections.Generic.List<XmlNode>();

                        foreach (var obj in doc.DocumentElement.GetElementsByTagName(name))
                        {
                            if (obj is XmlElement targetTVInspektion)
                            {
                                // Only elements with the same name are compared; those with
                                // another Rapportnr are dropped, while those sharing it stay
                                // together in this file.
                                if (targetTVInspektion.GetAttribute("Rapportnr") != originalReportNo)
                                {
                                    removableNodes.Add(obj as XmlNode);
                                }
                                else
                                {
                                    foreach (var t in targetTVInspektion.GetElementsByTagName("Tekstfil"))
                                    {
                                        if (t is XmlElement textFileElement)
                                        {
                                            textFileElement.InnerText = Path.GetFileName(fullPath);
                                        }
                                    }

                                    // This sets the matching element in the combined document too,
                                    // and the final tmpDoc.Save persists that change.
                                    foreach (var t in element.GetElementsByTagName("Tekstfil"))
                                    {
                                        if (t is XmlElement textFileElement)
                                        {
                                            textFileElement.InnerText = Path.GetFileName(fullPath);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (var node in removableNodes)
                        {
                            doc.DocumentElement.RemoveChild(node);
                        }

                        doc.Save(fullPath);
                    }
                }
            }

            // This overwrites the combined export with the Tekstfil values set above.
            tmpDoc.Save(fullExportPath);
        }

        private static readonly Regex _regexInvalidFileChars = new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]");
    }
}
