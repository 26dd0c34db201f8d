/*
 * Reads one or more INTERLIS XML transfer files into an InterlisStandardModel and stores it on the
 * exchange context. HandleRequestInternal checks the standard and takes the import config. It then
 * deserializes each configured file and merges the results into the first model. For each file,
 * tag aliases declared in an ALIAS block are applied to a temporary copy before XmlSerializer
 * reads it, and the children of a wastewater section are copied into the model as raw elements.
 * Afterwards, empty sections are dropped, and the model must still hold data or the import fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers
{
    /// <summary>
    /// Ответственность: обработать файл заданного typedef Interlis
    /// </summary>
    public class InterlisModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Source of every read: the emptiness check, the XML tree, the line rewrite for aliases
        /// and the deserializer stream.
        /// </summary>
        private PlainTextFileReader m_fileReader;
        /// <summary>
        /// Assigned at the start of each request; the file helpers and the final check read it, so
        /// they must run after this assignment.
        /// </summary>
        private DataExchangeImportConfig m_config;

        /// <summary>
        /// Инициализирует a <see cref="InterlisModelParsingHandler"/> class.
        /// </summary>
        public InterlisModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader mFileReader) : base(successor)
        {
            m_fileReader = mFileReader ?? throw new ArgumentNullException(nameof(mFileReader));
        }

        /// <summary>
        /// Order matters: m_config must be set before deserializing, and cleanup runs before
        /// validation so that a section that is present but holds no data counts as missing.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, "INTERLIS_2", "INTERLIS SIA405");

            m_config = context.GetConfig<DataExchangeImportConfig>();
            var model = DeserializeInterlisFile();
            CleanUpModel(model);
            EnsureThatStandardModelIsValid(model);

            context.SetStandardModel(model);
        }

        /// <summary>
        /// Приводит модель к корректному виду
        /// </summary>
        private void CleanUpModel(InterlisStandardModel model)
        {
            if (model?.DataSectionModel?.Abwasser != null && !model.DataSectionModel.Abwasser.HasData())
            {
                model.DataSectionModel.Abwasser = null;
            }

            // Remove VSA_KEK model if there is no data
            if (model?.DataSectionModel?.VsaKekModel != null && !model.DataSectionModel.VsaKekModel.HasData())
            {
                model.DataSectionModel.VsaKekModel = null;
            }
        }

        private void EnsureThatStandardModelIsValid(InterlisStandardModel standardModel)
        {
            var message = "No data to process - no data returned from the file: " + m_config.ImportFileName;

            Ensure.Required<InvalidOperationException>(standardModel.DataSectionModel != null, message);
            // If CleanUpModel nulled both sections, or neither was read, this check fails; a
            // VSA_KEK section that remains must also have inspection rows.
            Ensure.Required<InvalidOperationException>(standardModel.DataSectionModel.VsaKekModel != null || standardModel.DataSectionModel.Abwasser != null, message);
            if (standardModel.DataSectionModel.VsaKekModel != null)
            {
                Ensure.CollectionMustHaveItems(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel, message);
            }
        }

        /// <summary>
        /// - чтение списока псевдонимов - словарь
        /// - чтение данных - если нужно понизить тип данных, / если нужно
        /// переименовать
        /// - сведение данных воедино </summary>
        private string ApplyAliases(List<KeyValuePair<string, string>> listTranslations, string fileToRead)
        {
            // The temp file is named by a GUID, has no extension and sits in the system temp
            // folder; the caller deletes it.
            var output = Path.GetTempPath() + Guid.NewGuid().ToString();

            var linesOld = m_fileReader.ReadLines(fileToRead, Encoding.UTF8);

            // Pairs apply in list order over lines that earlier pairs already rewrote, so a later
            // pair can rename a tag produced by an earlier one: A→B followed by B→C turns <A> into
            // <C>.
            foreach (var pairTranslate in listTranslations)
            {
                string from;
                string to;

                var item = pairTranslate.Key;
                var newValue = pairTranslate.Value;

                // Any target starting with VSA_KEK_DATAVER.KEK is collapsed to the single name
                // VSA_KEK.KEK.
                if (pairTranslate.Value == pairTranslate.Value && pairTranslate.Value.StartWithSafe("VSA_KEK_DATAVER.KEK"))
                {
                    newValue = "VSA_KEK.KEK";
                }

                // Pairs whose source equals the target are skipped, including one whose target was
                // just collapsed to VSA_KEK.KEK and already matches its source.
                if (item == newValue)
                {
                    continue;
                }

                // The patterns rename closing tags, dotted qualified names, opening tags followed
                // by attributes, self-closing and bare opening tags. Matching on the following
                // character keeps a tag that merely starts with the same text from being renamed.
                from = "</" + item + ">";
                to = "</" + newValue + ">";

                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray();

                from = "</" + item + ".";
                to = "</" + newValue + ".";
                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray();
                from = $"<{item}.";
                to = $"<{newValue}.";
                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray();

                // With item A and newValue B, "<A x='1'>" becomes "<B x='1'>" here, while "<AB>"
                // matches none of the six patterns.
                from = $"<{item} ";
                to = $"<{newValue} ";
                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray();
                from = $"<{item}/";
                to = $"<{newValue}/";
                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray(); // <DataVersion />
                from = $"<{item}>";
                to = $"<{newValue}>";
                linesOld = linesOld.Select(x => x.Replace(from, to)).ToArray();
            }

            // The rewritten copy is saved with the default UTF-8 encoding of File.WriteAllLines,
            // and deserialization reads this copy instead of the source.
            File.WriteAllLines(output, linesOld);

            return output;
        }

        private InterlisStandardModel DeserializeInterlisFile()
        {
            InterlisStandardModel model = null;

            var listFiles = new List<string>();
            // A non-empty ImportFilesNames list takes precedence; ImportFileName is used only when
            // that list is null or empty.
            if (m_config.ImportFilesNames?.Count > 0)
            {
                listFiles.AddRange(m_config.ImportFilesNames);
            }
            else
            {
                listFiles.Add(m_config.ImportFileName);
            }

            foreach (var importFile in listFiles)
            {
                var modelCurrent = DeserializeInterlisFile(importFile);
                // The first file's model becomes the accumulator, and each later model is merged
                // into it in list order.
                if (model == null)
                {
                    model = modelCurrent;
                }
                else
                {
                    model.Merge(modelCurrent);
                }
            }

            return model;
        }

        private InterlisStandardModel DeserializeInterlisFile(string fileToRead)
        {
            // A separate stream is opened only for the emptiness check, so an empty file fails
            // with a message that names it before XML parsing starts.
            using (var checkStream = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
            {
                Ensure.StreamIsNotEmpty(checkStream, "No data to process - no data returned from the file: " + fileToRead);
            }

            InterlisStandardModel model = null;
            var bHasAliases = false;

            XDocument tree;
            using (var treeStream = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
            {
                tree = XDocument.Load(treeStream);
            }
            // Only the first ALIAS element in the document is used; its TAGENTRY descendants at
            // any depth supply the FROM and TO attribute pairs.
            var listAliases = tree.Descendants().FirstOrDefault(t => t.Name.LocalName == "ALIAS")?.Descendants().Where(t => t.Name.LocalName == "TAGENTRY").ToList();

            if (listAliases?.Count > 0)
            {
                bHasAliases = true;
                var listTranslations = listAliases.Select(t => new KeyValuePair<string, string>(t.Attribute("FROM").Value, t.Attribute("TO").Value))
                    .ToList();

                // From here on, fileToRead points at the temporary rewritten copy, which the
                // finally block deletes.
                fileToRead = ApplyAliases(listTranslations, fileToRead);
            }

            try
            {
                using (var reader = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
                {
                    var ser = new XmlSerializer(typeof(InterlisStandardModel));
                    model = (InterlisStandardModel)ser.Deserialize(reader);
                }
            }
            finally
            {
                // Only the temp file is deleted, also when an exception is thrown above.
                if (bHasAliases)
                {
                    // чистка
                    File.Delete(fileToRead);
                }
            }

            // This search runs on the tree loaded before aliases were applied, so it matches the
            // names in the source file. The first element named Abwasser or ending in _Abwasser
            // wins; otherwise a name ending in waesserung is accepted.
            var treeCSV = tree.Descendants()
                .FirstOrDefault(t => t.Name.LocalName == "Abwasser" || t.Name.LocalName.EndsWith("_Abwasser"));

            if (treeCSV == null)
            {
                treeCSV = tree.Descendants().FirstOrDefault(t => t.Name.LocalName.EndsWith("waesserung"));
            }

            if (treeCSV != null)
            {
                // Every child element of that section is appended to all seven lists, so each list
                // receives the same elements.
                var listCSV = treeCSV.Elements().ToList();
                model.DataSectionModel.Abwasser.Kanal.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Haltung.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Haltungspunkt.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Normschacht.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Abwasserknoten.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Deckel.AddRange(listCSV);
                model.DataSectionModel.Abwasser.Rohrprofil.AddRange(listCSV);
            }

            return model;
        }
    }
}
