/*
 * Reads one or more INTERLIS XML transfer files into an InterlisStandardModel and stores it in the
 * context. Each file is checked for content and loaded as an XDocument. If the file declares tag
 * aliases, it is rewritten to a temporary file with the renamed tags. It is then deserialized with
 * XmlSerializer, and later files are merged into the first. Afterwards, Abwasser or VsaKek
 * sections without data are set to null, and Ensure checks demand that some data remains.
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
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ImportHandlers
{
    public class Interlis2020ModelParsingHandler : DataExchangeHandler
    {
        private readonly PlainTextFileReader m_fileReader;
        DataExchangeImportConfig m_config;

        public Interlis2020ModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader mFileReader) : base(successor)
        {
            // Every read in this class goes through this reader, so null is rejected at
            // construction.
            m_fileReader = mFileReader ?? throw new ArgumentNullException(nameof(mFileReader)); ;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INTERLIS_2020", "INTERLIS SIA405");

            m_config = context.GetConfig<DataExchangeImportConfig>();

            // Order matters: CleanUpModel nulls sections without data, so the check that follows
            // treats a present but empty section as missing.
            var standardModel = DeserializeInterlisFile();
            CleanUpModel(standardModel);
            EnsureThatStandardModelIsValid(standardModel);

            context.SetStandardModel(standardModel);
        }

        void CleanUpModel(InterlisStandardModel model)
        {
            if (model?.DataSectionModel?.Abwasser != null && !model.DataSectionModel.Abwasser.HasData())
            {
                model.DataSectionModel.Abwasser = null;
            }

            if (model?.DataSectionModel?.VsaKekModel != null && !model.DataSectionModel.VsaKekModel.HasData())
            {
                model.DataSectionModel.VsaKekModel = null;
            }
        }

        /// <summary>
        /// Requires a data section and at least one of VsaKekModel or Abwasser. If VsaKekModel is
        /// present, its InspectionDataModel must have items. Every check uses a message naming
        /// ImportFileName, even when several files were read.
        /// </summary>
        private void EnsureThatStandardModelIsValid(InterlisStandardModel standardModel)
        {
            var noDataErrorMessage = "No data to process - no data returned from the file: " + m_config.ImportFileName;
            Ensure.Required<InvalidOperationException>(standardModel.DataSectionModel != null, noDataErrorMessage);
            Ensure.Required<InvalidOperationException>(standardModel.DataSectionModel.VsaKekModel != null || standardModel.DataSectionModel.Abwasser != null, noDataErrorMessage);

            if (standardModel.DataSectionModel.VsaKekModel != null)
            {
                Ensure.CollectionMustHaveItems(standardModel.DataSectionModel.VsaKekModel.InspectionDataModel, noDataErrorMessage);
            }
        }

        private static string GetAliasNameTo(string value)
        {
            // Leider passiert es immer wieder, dass es unterschiedliche Versionsnummern gibt. Um den Mapping-Prozess hier angenehmer zu halten, wird aus alias-Bezeichnungen wie VSA_KEK_2020_LV95_DATAVER.KEK der Wert VSA_KEK_2020_LV95.KEK
            if (value.StartWithSafe("VSA_KEK_DATAVER.KEK") || value.StartWithSafe("VSA_KEK_2020_LV95_DATAVER.KEK")) return "VSA_KEK_2020_LV95.KEK";
            // Any value starting with either prefix is replaced in full, not just at the prefix:
            // VSA_KEK_DATAVER.KEK.X also becomes VSA_KEK_2020_LV95.KEK.
            return value;
        }

        /// <summary>
        /// Renames tags line by line from FROM to the GetAliasNameTo form of TO, and skips pairs
        /// that are already equal. The result is written to a new GUID-named file in the temp
        /// folder, whose path is returned; the caller deletes it. Each pattern includes the
        /// character after the name, so a FROM of A changes &lt;A&gt; and &lt;A.x but leaves
        /// &lt;AB&gt; alone.
        /// </summary>
        private string ApplyAliases(List<KeyValuePair<string, string>> listTranslations, string fileToRead)
        {
            var tempFileName = Path.GetTempPath() + Guid.NewGuid().ToString();

            var readData = m_fileReader.ReadLines(fileToRead, Encoding.UTF8);

            foreach (var item in listTranslations)
            {
                var aliasFrom = item.Key;
                var aliasTo = GetAliasNameTo(item.Value);
                if (aliasFrom != aliasTo)
                {
                
                    // Each tag form is replaced on its own: plain close, dotted close, dotted
                    // open, open with attributes, self-closing and bare open.
                    var from = "</" + aliasFrom + ">";
                    var to = "</" + aliasTo + ">";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();

                    from = "</" + aliasFrom + ".";
                    to = "</" + aliasTo + ".";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();

                    from = $"<{aliasFrom}.";
                    to = $"<{aliasTo}.";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();

                    from = $"<{aliasFrom} ";
                    to = $"<{aliasTo} ";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();

                    from = $"<{aliasFrom}/";
                    to = $"<{aliasTo}/";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();

                    from = $"<{aliasFrom}>";
                    to = $"<{aliasTo}>";
                    readData = readData.Select(x => x.Replace(from, to)).ToArray();
                }
            }

            File.WriteAllLines(tempFileName, readData);

            return tempFileName;
        }

        private InterlisStandardModel DeserializeInterlisFile()
        {
            InterlisStandardModel result = null;
            var listOfFilesToRead = new List<string>();
            // A non-empty ImportFilesNames wins; ImportFileName is read only when that list is
            // null or empty.
            if (m_config.ImportFilesNames?.Count > 0)
            {
                listOfFilesToRead.AddRange(m_config.ImportFilesNames);
            }
            else
            {
                listOfFilesToRead.Add(m_config.ImportFileName);
            }

            foreach (var fileToRead in listOfFilesToRead)
            {
                var toMerge = DeserializeInterlisFile(fileToRead);
                if (result == null)
                {
                    result = toMerge;
                }
                else
                {
                    result.Merge(toMerge);
                }
            }
            
            return result;
        }

        private InterlisStandardModel DeserializeInterlisFile(string fileToRead)
        {
            // In case of stream is empty the error message will be not so clear.
            using (var checkStream = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
            {
                // This stream is disposed and a fresh one is opened below, so XDocument.Load
                // starts from the beginning of the file.
                Ensure.StreamIsNotEmpty(checkStream,
                    "No data to process - no data returned from the file: " + fileToRead);
            }

            InterlisStandardModel importedData = null;

            var isModelWasModified = false;

            XDocument doc;
            using (var docStream = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
            {
                doc = XDocument.Load(docStream);
            }
            // Only the first ALIAS element in the document is used. A TAGENTRY without a FROM or
            // TO attribute makes Attribute return null, and .Value then throws.
            var aliasDescendants = doc.Descendants().FirstOrDefault(t => t.Name.LocalName == "ALIAS")?.Descendants().Where(t => t.Name.LocalName == "TAGENTRY").ToList();
            if (aliasDescendants?.Count > 0)
            {
                isModelWasModified = true;

                var listTranslations = aliasDescendants.Select(t =>
                    new KeyValuePair<string, string>(t.Attribute("FROM").Value, t.Attribute("TO").Value)).ToList();

                // From here on, fileToRead names the rewritten temporary file, which is
                // deserialized and then deleted.
                fileToRead = ApplyAliases(listTranslations, fileToRead);
            }

            try
            {
                using (var textReader = m_fileReader.GetStream(fileToRead, Encoding.UTF8))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(InterlisStandardModel));
                    importedData =
                        (InterlisStandardModel) serializer.Deserialize(textReader);
                }
            }
            finally
            {
                // The flag is set only when fileToRead was replaced, so only the temporary file is
                // deleted, even if deserialization throws.
                if (isModelWasModified)
                {
                    File.Delete(fileToRead);
                }
            }


            // doc was loaded from the original file before alias rewriting, so this search sees
            // the untranslated names. The first match is an element named Abwasser or ending in
            // _Abwasser. Failing that, it is an element ending in waesserung.
            var abwasser = doc.Descendants()
                .FirstOrDefault(t => t.Name.LocalName == "Abwasser" || 
                               t.Name.LocalName.EndsWith("_Abwasser")
                );

            if (abwasser == null)
            {
                abwasser = doc.Descendants().FirstOrDefault(t => t.Name.LocalName.EndsWith("waesserung"));
            }

            if (abwasser != null)
            {
                // The same list of direct child elements is handed to each of the seven Abwasser
                // collections in turn.
                var abwasserElements = abwasser.Elements().ToList();

                importedData.DataSectionModel.Abwasser.Kanal.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Haltung.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Haltungspunkt.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Normschacht.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Abwasserknoten.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Deckel.AddRange(abwasserElements);
                importedData.DataSectionModel.Abwasser.Rohrprofil.AddRange(abwasserElements);

            }

            return importedData;
        }
    }
}
