/*
 * Writes an INTERLIS standard model from the exchange context to XML transfer output.
 * HandleRequestInternal checks the standard name, loads the export config into m_config, validates
 * the model and creates the target directory. It then serializes either the whole model to one
 * file or, when SeparateSectionAndNode is set, a section subset and a node subset to two files
 * with suffixed names. Every private method reads m_config, so it must be loaded before any of
 * them runs. After the data is written, an extension file from the DataExchangePath Config folder
 * may be copied next to the export.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers
{
    public class Interlis2020ExportDataToFileHandler : DataExchangeHandler
    {
        /// <summary>
        /// Opens the output with the given mode, access, share and encoding and returns the writer
        /// that the serialized text is written to.
        /// </summary>
        private readonly IFileStreamProvider m_StreamProvider;

        /// <summary>
        /// Replaced on every request; SaveToSeparateFiles overwrites its ExportFileName, so after a
        /// split export it holds the node file path.
        /// </summary>
        private InterlisDataExchangeExportConfig m_config;

        public Interlis2020ExportDataToFileHandler(
            DataExchangeHandler successor,
            IFileStreamProvider streamProvider
        ) : base(successor)
        {
            m_StreamProvider = streamProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The SIA405 name passed here also selects the validation rule in
            // EnsureThatStandardModelIsValid.
            EnsureStandardIsValid(context, "INTERLIS_2020", "INTERLIS SIA405");
            m_config = context.GetConfig<InterlisDataExchangeExportConfig>();
            var model = context.GetStandardModel<InterlisStandardModel>();
            // The flag is true only for the SIA405 standard, which then requires the Abwasser part
            // to have data; otherwise the KEK inspection list must have items.
            EnsureThatStandardModelIsValid(model, context.StandardName == "INTERLIS SIA405");
            // The directory must exist before the output file is opened in create mode.
            CreateExportedProjectDirectoryIfNotExist();
            CheckConfigAndSave(model);
        }

        private void SerializeModelAndSaveToFile(InterlisStandardModel model)
        {
            // Output is indented, keeps the XML declaration and uses UTF-8 without a byte order
            // mark.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = false,
                Encoding = new UTF8Encoding(false)
            };

            // FileMode.Create truncates an existing file, and FileShare.Read lets other readers
            // open it while it is being written.
            using (var fileWriter = m_StreamProvider.Open(m_config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read, new UTF8Encoding(false)))
            {
                // The XML is serialized into memory first, then copied as text into the file
                // writer.
                using (var tempXmlstream = new MemoryStream())
                {
                    XmlWriter writer = XmlWriter.Create(tempXmlstream, settings);
                    // Passing true writes standalone="yes" into the declaration.
                    writer.WriteStartDocument(true);
                    XmlSerializer serializer = new XmlSerializer(model.GetType());
                    XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the INTERLIS 2.3 namespace makes it the default
                    // namespace, and supplying a namespace set stops XmlSerializer from adding its
                    // own xsi and xsd declarations.
                    xmlSerializerNamespaces.Add("", @"http://www.interlis.ch/INTERLIS2.3");
                    serializer.Serialize(writer, model, xmlSerializerNamespaces);
                    // Rewinds the buffer so the reader starts at the first serialized byte.
                    tempXmlstream.Position = 0;
                    using (StreamReader reader = new StreamReader(tempXmlstream))
                    {
                        fileWriter.Write(reader.ReadToEnd());
                    }
                }
            }
        }

        private void CheckConfigAndSave(InterlisStandardModel model)
        {
            // The data files are written before the extension file is copied, so the copy lands
            // next to an export that already exists.
            if (m_config.SeparateSectionAndNode)
            {
                SaveToSeparateFiles(model);
            }
            else
            {
                SerializeModelAndSaveToFile(model);
            }

            if (m_config.AppendValvaRiaExtensions)
            {
                // The source path is DataExchangePath, then the Config folder, then the constant
                // extension file name.
                var extensionFilePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataExchangePath, "Config", InterlisConst.ValvaRiaIliExtensionFile);
                var extensionFile = new FileInfo(extensionFilePath);
                if (extensionFile.Exists)
                {
                    // Copies into the export file's directory and overwrites any file of the same
                    // name. After a split export this is the directory of the _NOD path, which is
                    // the same directory.
                    string destFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), extensionFile.Name);
                    extensionFile.CopyTo(destFile, true);
                }
            }
        }

        /// <summary>
        /// Splits the KEK data by inspection type and writes a section file and then a node file.
        /// It mutates both the model and m_config.ExportFileName, and the model keeps the node
        /// subset afterwards.
        /// </summary>
        private void SaveToSeparateFiles(InterlisStandardModel model)
        {
            var modelFilePath = m_config.ExportFileName;
            // Index where the trailing extension starts, where the suffix goes. For
            // "C:\out\data.xtf" this gives "C:\out\data_SEC.xtf" and "C:\out\data_NOD.xtf". With
            // no extension, GetExtension returns "" and the suffix ends up at the end of the path.
            int pointIndex = modelFilePath.Length - Path.GetExtension(modelFilePath).Length;
            MediumData[] mediumSection = null;
            MediumData[] mediumNode = null;
            FileData[] fileSection = null;
            FileData[] fileNode = null;
            // The section file gets every observation, and the node file gets every manhole entry.
            // Inspections whose type is neither section nor node go into neither file.
            var observationSection = model.DataSectionModel.VsaKekModel.ObservationDataModel.ToArray();
            var inspectionSection = model.DataSectionModel.VsaKekModel.InspectionDataModel.Where(ins=> ins.InspectionType == ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InspectionType.SectionInspection).ToArray();
            var observationNode = model.DataSectionModel.VsaKekModel.ManholeDataModel.ToArray();
            var inspNode = model.DataSectionModel.VsaKekModel.InspectionDataModel.Where(ins => ins.InspectionType == ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InspectionType.NodeInspection).ToArray();

            if (model.DataSectionModel.VsaKekModel.MediumDataModel != null)
            {
                // A medium is kept when an inspection in the subset has the same VideoRef and a
                // VideoMedia equal to its Art. A medium used by both kinds is written twice, and
                // an unmatched medium is not written at all.
                mediumSection = model.DataSectionModel.VsaKekModel.MediumDataModel
                    .Where(medium => inspectionSection
                        .Any(ins => ins.VideoRef == medium.VideoRef && ins.VideoMedia == medium.Art))
                    .ToArray();
                mediumNode = model.DataSectionModel.VsaKekModel.MediumDataModel
                    .Where(medium => inspNode
                        .Any(ins => ins.VideoRef == medium.VideoRef && ins.VideoMedia == medium.Art))
                    .ToArray();
            }

            if (model.DataSectionModel.VsaKekModel.FileDataModel != null)
            {
                // A file record is kept when its Objekt equals the object id of an observation or
                // inspection in the section subset. The node list below uses manholes and node
                // inspections instead.
                fileSection = model.DataSectionModel.VsaKekModel.FileDataModel
                    .Where(file => observationSection
                                       .Any(obs => obs.GetObjId().Equals(file.Objekt)) ||
                                   inspectionSection
                                       .Any(insp => insp.GetObjId().Equals(file.Objekt)))
                    .ToArray();
                fileNode = model.DataSectionModel.VsaKekModel.FileDataModel
                    .Where(file => observationNode
                                       .Any(obs => obs.GetObjId().Equals(file.Objekt)) ||
                                   inspNode
                                       .Any(insp => insp.GetObjId().Equals(file.Objekt)))
                    .ToArray();
            }

            // Section content: manholes are removed so that only section data is serialized.
            model.DataSectionModel.VsaKekModel.InspectionDataModel = inspectionSection;
            model.DataSectionModel.VsaKekModel.ObservationDataModel = observationSection;
            model.DataSectionModel.VsaKekModel.FileDataModel = fileSection;
            model.DataSectionModel.VsaKekModel.ManholeDataModel = null;
            model.DataSectionModel.VsaKekModel.MediumDataModel = mediumSection;

            // For "C:\out\data.xtf" this writes "C:\out\data_SEC.xtf". The original path is kept
            // in modelFilePath because ExportFileName is overwritten.
            m_config.ExportFileName = modelFilePath.Insert(pointIndex, "_SEC");
            SerializeModelAndSaveToFile(model);

            // Node content: observations are removed, and the manhole list is restored from the
            // copy taken before the section pass.
            model.DataSectionModel.VsaKekModel.InspectionDataModel = inspNode;
            model.DataSectionModel.VsaKekModel.ObservationDataModel = null;
            model.DataSectionModel.VsaKekModel.FileDataModel = fileNode;
            model.DataSectionModel.VsaKekModel.ManholeDataModel = observationNode;
            model.DataSectionModel.VsaKekModel.MediumDataModel = mediumNode;

            // For "C:\out\data.xtf" this writes "C:\out\data_NOD.xtf".
            m_config.ExportFileName = modelFilePath.Insert(pointIndex, "_NOD");
            SerializeModelAndSaveToFile(model);
        }

        private void EnsureThatStandardModelIsValid(InterlisStandardModel model, bool isSIA405)
        {
            // Each Ensure call is given the message to report when its check fails.
            Ensure.Required(model, "There is no data to save in file. Standard model don't exist");
            Ensure.Required(model.DataSectionModel, "Standard model does not contain any data to save in file");

            if (isSIA405)
            {
                Ensure.Required(model.DataSectionModel.Abwasser.HasData(),
                    "Standard model does not contain any data to save in file");
            }
            else
            {
                Ensure.CollectionMustHaveItems(model.DataSectionModel.VsaKekModel.InspectionDataModel,
                    "Standard model does not contain any data to save in file");
            }

            // This checks FileName.ExportFilename, a different member from the ExportFileName that
            // the writers open.
            Ensure.StringIsNotNullOrEmpty(m_config.FileName.ExportFilename,
                string.Format("Export file name '{0}' is not provided", m_config.FileName.ExportFilename)
            );
        }

        private void CreateExportedProjectDirectoryIfNotExist()
        {
            var dir = Path.GetDirectoryName(m_config.FileName.ExportFilename);
            // A bare file name yields an empty directory, so there is nothing to create.
            if (string.IsNullOrEmpty(dir) || Directory.Exists(dir))
            {
                return;
            }

            Directory.CreateDirectory(dir);
        }
    }
}
