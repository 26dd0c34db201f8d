/*
 * Writes the EN 13508 model from the exchange context to one or more export files, as XML or as a
 * line-based text format, chosen by the export file name's extension. HandleRequestInternal stores
 * the context, config and model in fields that the helpers read, so those helpers must not run
 * before it. It checks the input, then lists target files: sections, laterals and nodes files next
 * to the export file when those lists have rows, and the configured file last for the main
 * inspection list. Each file's content is built in a StringBuilder and then written through the
 * injected stream provider, using the encoding taken from the model's character set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export
{
    public class En13508ExportDataToFileHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export.En13508ExportDataToFileHandler";
        /// <summary>
        /// Closes each inspection block in the text output.
        /// </summary>
        private const string EndLineTag = "#Z";
        /// <summary>
        /// Stripped from both ends of values in the XML output only; the text output writes values
        /// as stored and reports the model's own surround character in its #A5 header.
        /// </summary>
        private const char DefaultTextSeroundCharacter = '"';

        private DataExchangeExportConfig m_config;
        private DataExchangeContext m_context;
        private En13508StandardModel m_model;
        private readonly IFileStreamProvider m_fileStreamProvider;

        public En13508ExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider)
            : base(successor)
        {
            // A missing provider is rejected at construction, with the check typed as
            // FileNotFoundException.
            Ensure.Required<FileNotFoundException>(fileStreamProvider, Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty") );
            m_fileStreamProvider = fileStreamProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // These fields are overwritten on every request and act as shared state for the helper
            // methods below.
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetStandardModel<En13508StandardModel>();

            Ensure.Required(m_fileStreamProvider, Translation.Txt(CLASS_NAME, "CheckFileStreamProvider", "File stream(s) are not properly initialized"));
            Ensure.StringIsNotNullOrEmpty(m_config.ExportFileName, Translation.Txt(CLASS_NAME, "CheckExportFileName", "Export file name is not provided"));

            EnsureStandardIsValid(context, "EN13508_STANDARD");
            // Keeps the leading dot and lowercases it, so "Export.XML" gives ".xml"; GetFilename
            // reuses this dotted value for the extra files.
            var extension = Path.GetExtension(m_config.ExportFileName).ToLower();
            // Only names whose extension ends in xml or txt pass; anything else stops the export
            // before any file is written.
            Ensure.Required(extension?.EndsWith("xml") == true || extension?.EndsWith("txt") == true,
                Translation.Txt(CLASS_NAME, "CheckExtension", "Export file name is have incorrect extension"));
            var isXml = extension?.EndsWith("xml") == true;

            // Order matters: the secondary files are queued first and the configured file last,
            // because the skip test in the loop looks at the final position.
            var filesToBeCreated = new List<KeyValuePair<string, List<HeaderData>>>();
            if (m_model.SectionInspections?.Count > 0)
            {
                filesToBeCreated.Add(new KeyValuePair<string, List<HeaderData>>(
                    GetFilename("sections", extension), m_model.SectionInspections));
            }

            if (m_model.LateralInspections?.Count > 0)
            {
                filesToBeCreated.Add(new KeyValuePair<string, List<HeaderData>>(
                    GetFilename("laterals", extension), m_model.LateralInspections));
            }

            if (m_model.NodeInspections?.Count > 0)
            {
                filesToBeCreated.Add(new KeyValuePair<string, List<HeaderData>>(
                    GetFilename("nodes", extension), m_model.NodeInspections));
            }

            // The configured file is always queued, even when Inspections is null or empty; the
            // loop decides whether it is written.
            filesToBeCreated.Add(new KeyValuePair<string, List<HeaderData>>(
                m_config.ExportFileName, m_model.Inspections));
            var totalCount = 0;
            for (var index = 0; index < filesToBeCreated.Count; index++)
            {
                var fileToBeCreated = filesToBeCreated[index];
                var models = fileToBeCreated.Value ?? new List<HeaderData>();
                var exportFileName = fileToBeCreated.Key;
                // An entry is written when it has rows, or when it is the last entry and nothing
                // was written before it. With 3 section rows and no main rows, only sections is
                // written; with every list empty, only the configured file is written, holding
                // just the header.
                if (!(models?.Count > 0 || (index == filesToBeCreated.Count - 1 && totalCount == 0)))
                {
                    continue;
                }

                // A null list is treated as empty, so the final entry reached with no earlier
                // output is written without rows.
                totalCount += models.Count;

                // All files of one run share the same format, taken from the configured file's
                // extension.
                var builder = isXml ? ExportToXmlFile(models) : ExportToTextFile(models);
                SaveInFileStream(exportFileName, builder);
            }
        }

        /// <summary>
        /// Método que genera o obtiene el nombre de fichero con la extensión aplicable
        /// </summary>
        /// <param name="filenameWithoutExtension">Nombre base</param>
        /// <param name="extension">Extensión</param>
        /// <returns>Nombre gennerado</returns>
        private string GetFilename(string filenameWithoutExtension, string extension)
        {
            // With ExportFileName "C:\out\export.xml" and base "sections", this yields
            // "C:\out\sections.xml"; a bare file name has an empty directory, so the result is
            // just "sections.xml".
            return Path.Combine(
                Path.GetDirectoryName(m_config.ExportFileName),
                filenameWithoutExtension + extension);
        }

        /// <summary>
        /// Método que almacena los valores en el fichero especificado.
        /// </summary>
        /// <param name="exportFilename">Nombre del fichero</param>
        /// <param name="content">Contenido a generar en el fichero</param>
        private void SaveInFileStream(string exportFilename, StringBuilder content)
        {
            // Requests create-or-truncate with write access while allowing others to read; the
            // whole content is written in one call.
            using (var fileStreamWrapper = m_fileStreamProvider.Open(
                exportFilename,
                FileMode.Create, FileAccess.Write, FileShare.Read,
                GetExportEncoding()
            ))
            {
                fileStreamWrapper.Write(content.ToString());
            }
        }

        // The model's character set up to the first ':', or the system default when none is set.
        private Encoding GetExportEncoding()
        {
            return !string.IsNullOrEmpty(m_model.CharacterSet) ? Encoding.GetEncoding(m_model.CharacterSet.Split(':')[0]) : Encoding.Default;
        }

        private StringBuilder ExportToXmlFile(List<HeaderData> inspections)
        {
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true,
                IndentChars = "\t",
                NewLineOnAttributes = false
            };

            var sb = new StringBuilder();
            // The declaration is written by hand because OmitXmlDeclaration is set; the writer
            // over a StringBuilder would otherwise declare UTF-16. It names the same encoding
            // that SaveInFileStream uses.
            var encoding = GetExportEncoding();
            // WebName is uppercased, so a UTF-8 encoding is declared as "UTF-8".
            sb.AppendLine("<?xml version='1.0' encoding=\"" + encoding.WebName.ToUpperInvariant() + "\" standalone = 'yes' ?>");
            using (var writer = XmlWriter.Create(sb, settings))
            {
                // The root holds one ZA header element followed by one ZB element per inspection.
                writer.WriteStartElement("DATA");

                WriteXmlFileHeaderInformation(writer);
                WriteInspectionInformation(writer, inspections);

                writer.WriteEndElement();
            }

            return sb;      
        }


        private void WriteInspectionInformation(XmlWriter writer, List<HeaderData> inspections)
        {
            foreach (var inspection in inspections)
            {
                writer.WriteStartElement("ZB");

                // Header fields with empty values are dropped and the rest are sorted by key, so
                // element order follows the keys rather than the order stored in the model.
                foreach (var byInspectionKeysWithValues in inspection
                    .Where(f => !string.IsNullOrEmpty(f.Value))
                    .OrderBy(f => f.Key))
                {
                    // The CAB value is unquoted and split on ';' into X, Y and Z;
                    // "\"1.5;2.0;0.3\"" gives 1.5, 2.0 and 0.3. A value with fewer than three
                    // parts throws an index error here.
                    if (byInspectionKeysWithValues.Key.Equals("CAB"))
                    {
                        writer.WriteStartElement("CAB");
                        var coords = byInspectionKeysWithValues.Value.Trim(DefaultTextSeroundCharacter)
                            .Split(';');

                        writer.WriteElementString("X", coords[0]);
                        writer.WriteElementString("Y", coords[1]);
                        writer.WriteElementString("Z", coords[2]);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteElementString(byInspectionKeysWithValues.Key,
                           byInspectionKeysWithValues.Value.Trim(DefaultTextSeroundCharacter));
                    }
                }

                // Observations follow the header fields inside the same ZB element.
                WriteObservationInformation(inspection, writer);
                writer.WriteEndElement();
            }
        }

        private static void WriteObservationInformation(HeaderData inspection, XmlWriter writer)
        {
            // Unlike the header fields, observation keys keep their stored order and empty values
            // become empty elements instead of being dropped.
            foreach (var observation in inspection.ObservationData)
            {
                writer.WriteStartElement("ZC");
                foreach (var byObservationKeysWithValues in observation)
                {
                    writer.WriteElementString(byObservationKeysWithValues.Key,
                        string.IsNullOrEmpty(byObservationKeysWithValues.Value) ? string.Empty : byObservationKeysWithValues.Value.Trim(DefaultTextSeroundCharacter));
                }

                writer.WriteEndElement();
            }
        }

        private void WriteXmlFileHeaderInformation(XmlWriter writer)
        {

            writer.WriteStartElement("ZA");
            // The XML header carries A1, A2, A4 and a fixed A6 of 2010; the separator (A3) and
            // surround character (A5) appear only in the text header.
            writer.WriteElementString("A1", m_model.CharacterSet);
            writer.WriteElementString("A2", m_model.LanguageCode);
            writer.WriteElementString("A4", m_model.DecimalPoint.ToString());
            writer.WriteElementString("A6", 2010.ToString());
            writer.WriteEndElement();

        }

        private StringBuilder ExportToTextFile(List<HeaderData> inspections)
        {
            var builder = new StringBuilder();
            WriteTxtFileHeaderInformation(builder);

            // Two passes are made: inspections with any key starting with "A" come first, then
            // those with any key starting with "C". An inspection having both is written twice,
            // and one having neither is not written.
            foreach (var inspection in inspections.Where(t=> t.Any(x=> x.Key.StartsWith("A"))))
            {
                // Blocks #B01 to #B03 each give a line of keys and then a line of values; AC and
                // AD keys share block 3.
                WriteInspectionToTextStream(builder, 1, inspection.Where(f => f.Key.StartsWith("AA")).ToArray());
                WriteInspectionToTextStream(builder, 2, inspection.Where(f => f.Key.StartsWith("AB")).ToArray());
                WriteInspectionToTextStream(builder, 3, inspection.Where(f => f.Key.StartsWith("AC") || f.Key.StartsWith("AD")).ToArray());

                // The observation table and the #Z terminator close each inspection block.
                WriteObservationsToTextStream(inspection, builder);
                builder.AppendLine(EndLineTag);
            }

            foreach (var inspection in inspections.Where(t => t.Any(x => x.Key.StartsWith("C"))))
            {
                WriteInspectionToTextStream(builder, 1, inspection.Where(f => f.Key.StartsWith("CA")).ToArray());
                WriteInspectionToTextStream(builder, 2, inspection.Where(f => f.Key.StartsWith("CB")).ToArray());
                WriteInspectionToTextStream(builder, 3, inspection.Where(f => f.Key.StartsWith("CC") || f.Key.StartsWith("CD")).ToArray());

                WriteObservationsToTextStream(inspection, builder);
                builder.AppendLine(EndLineTag);
            }
            return builder;
        }

        private void WriteObservationsToTextStream(HeaderData inspection, StringBuilder builder)
        {
            // An inspection without observations gets no #C block at all.
            if (!inspection.ObservationData.Any())
            {
                return;
            }

            // Collects the union of observation keys in first-seen order, so every row can be laid
            // out against one shared column list.
            var availableKeys = inspection.ObservationData
                .SelectMany(f => f.Keys)
                .DistinctBy(f => f)
                .ToArray();
            builder.AppendLine(string.Format("#C={0}", string.Join(m_model.FieldSeparator.ToString(), availableKeys)));
            
            // Each observation is aligned to the shared columns, with missing keys left empty.
            // With ';' as separator, observations {A,B} and {B,C} give "#C=A;B;C", then "a;b;" and
            // ";b;c".
            foreach (var observationValues in inspection.ObservationData
                .Select(observationCopy => availableKeys
                    .Select(f => observationCopy.ContainsKey(f) ? observationCopy[f] : string.Empty))
            )
            {
                builder.AppendLine(string.Join(m_model.FieldSeparator.ToString(), observationValues));
            }
        }

        private void WriteInspectionToTextStream(StringBuilder builder, int index, KeyValuePair<string, string>[] fileSection)
        {
            // Keys and values are joined as stored, without added quoting or escaping; an empty
            // section still produces "#B0n=" followed by a blank line.
            builder.AppendLine(string.Format("#B0{0}={1}", index, string.Join(m_model.FieldSeparator.ToString(), fileSection.Select(f => f.Key).ToArray())));
            builder.AppendLine(string.Join(m_model.FieldSeparator.ToString(), fileSection.Select(f => f.Value).ToArray()));
        }

        private void WriteTxtFileHeaderInformation(StringBuilder builder)
        {
            // The text header lists A1 to A6 in order; A6 is always 2010, matching the XML header.
            builder.AppendLine(string.Format("#A1={0}", m_model.CharacterSet));
            builder.AppendLine(string.Format("#A2={0}", m_model.LanguageCode));
            builder.AppendLine(string.Format("#A3={0}", m_model.FieldSeparator));
            builder.AppendLine(string.Format("#A4={0}", m_model.DecimalPoint));
            builder.AppendLine(string.Format("#A5={0}", m_model.TextSeroundCharacter));
            builder.AppendLine(string.Format("#A6={0}", 2010));
        }
    }
}
