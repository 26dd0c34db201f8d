/*
 * Writes an INTERLIS standard model taken from the exchange context to XML files on disk, as one
 * step in the handler chain. The request handler reads the export config into a field that the
 * private methods share, then validates the model and the file name, creates the target directory
 * and saves. Saving either serializes the whole model to the configured file or splits it into a
 * section file and a node file, rewriting the model and the configured file name between the two
 * writes. When the config asks for it, a ValvaRia extension file from the data exchange config
 * folder is copied next to the export.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using TORLATIX.ValvaRia.Database;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers
{
    public class InterlisExportDataToFileHandler : DataExchangeHandler
    {
        /// <summary>
        /// Opens the export file that the serialized XML is written to.
        /// </summary>
        private readonly IFileStreamProvider m_StreamProvider;

        /// <summary>
        /// Set on each request and read by all private methods, so they can only run after
        /// HandleRequestInternal has assigned it; SaveToSeparateFiles also changes its
        /// ExportFileName.
        /// </summary>
        private InterlisDataExchangeExportConfig m_config;

        public InterlisExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider streamProvider) : base(successor)
        {
            m_StreamProvider = streamProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "INTERLIS_2", "INTERLIS SIA405" });


            // The config must be read before validation, because the validation step checks its
            // export file name.
            m_config = context.GetConfig<InterlisDataExchangeExportConfig>();
            var model = context.GetStandardModel<InterlisStandardModel>();

            // SIA405 models are checked through Abwasser.HasData, and other INTERLIS 2 models must
            // have at least one inspection.
            EnsureThatStandardModelIsValid(model, context.StandardName == "INTERLIS SIA405");

            // Runs after validation, so no directory is created for a rejected export.
            CreateExportedProjectDirectoryIfNotExist();

            CheckConfigAndSave(model);
        }

        private void SerializeModelAndSaveToFile(InterlisStandardModel model)
        {
            var xmlWriterSettings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = false,
                Encoding = new UTF8Encoding(false)
            };

            // FileMode.Create replaces an existing file of the same name, and FileShare.Read lets
            // other readers open it while it is being written.
            using (var streamWrapper = m_StreamProvider.Open(m_config.ExportFileName, FileMode.Create, FileAccess.Write, FileShare.Read, new UTF8Encoding(false)))
            {
                using (var memoryStream = new MemoryStream())
                { 
                    var xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
                    // Passing true writes standalone="yes" in the XML declaration.
                    xmlWriter.WriteStartDocument(true);

                    XmlSerializer xmlSerializer = new XmlSerializer(model.GetType());

                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // An empty prefix makes the INTERLIS 2.3 namespace the default one, so
                    // elements are written without a prefix.
                    ns.Add("", "http://www.interlis.ch/INTERLIS2.3");

                    xmlSerializer.Serialize(xmlWriter, model, ns);

                    // The buffer is rewound to the start so the reader returns the whole
                    // serialized document as one string.
                    memoryStream.Position = 0;
                    using (var reader = new StreamReader(memoryStream))
                    {
                        streamWrapper.Write(reader.ReadToEnd());
                    }
                }

            }
        }

        private void CheckConfigAndSave(InterlisStandardModel model)
        {
            if (m_config.SeparateSectionAndNode)
            {
                SaveToSeparateFiles(model);
            }
            else
            {
                SerializeModelAndSaveToFile(model);
            }

            // The extension is copied only when the config asks for it and the model names an
            // extension file; a missing source file is skipped without an error.
            if (m_config.AppendValvaRiaExtensions && !string.IsNullOrEmpty(model.ValvaRiaExtensionFile))
            {
                var valvaRiaIliExtensionFile = new FileInfo(Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, "Config", InterlisConst.ValvaRiaIliExtensionFile));
                if (valvaRiaIliExtensionFile.Exists)
                {
                    // The copy goes into the export file's directory and overwrites any file of
                    // the same name there; after a split save ExportFileName holds the _NOD name,
                    // which is in the same directory.
                    var fileNameInModelResult = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), valvaRiaIliExtensionFile.Name);
                    valvaRiaIliExtensionFile.CopyTo(fileNameInModelResult, true);
                }
            }
        }

        private void SaveToSeparateFiles(InterlisStandardModel model)
        {
            var fileName = m_config.ExportFileName;
            // The extension's position is where the "_SEC"/"_NOD" suffix goes, e.g. "out.xtf"
            // gives "out_SEC.xtf". A name without extension gets the suffix at its end.
            var index = fileName.Length - Path.GetExtension(fileName).Length;
            // These stay null when the model has no medium or file list, so neither split output
            // then has one.
            MediumData[] secMediums = null, nodMediums = null;
            FileData[] secFiles = null, nodFiles = null;

            // ToArray takes a snapshot of each list before the model's lists are replaced below,
            // so both halves are built from the original data.
            var sectionObservations = model.DataSectionModel.VsaKekModel.ObservationDataModel.ToArray();
            // Inspections of any other type go into neither file.
            var sectionInspections = model.DataSectionModel.VsaKekModel.InspectionDataModel.Where(ins => ins.InspectionType == InspectionType.SectionInspection).ToArray();
            var nodeObservations = model.DataSectionModel.VsaKekModel.ManholeDataModel.ToArray();
            var nodeInspections = model.DataSectionModel.VsaKekModel.InspectionDataModel.Where(ins => ins.InspectionType == InspectionType.NodeInspection).ToArray();

            if (model.DataSectionModel.VsaKekModel.MediumDataModel != null)
            {
                // A medium belongs to a half when some inspection of that half has the same
                // VideoRef and a VideoMedia equal to the medium's Art.
                secMediums = model.DataSectionModel.VsaKekModel.MediumDataModel.Where(medium => sectionInspections.Any(ins => ins.VideoRef == medium.VideoRef && ins.VideoMedia == medium.Art)).ToArray();
                nodMediums = model.DataSectionModel.VsaKekModel.MediumDataModel.Where(medium => nodeInspections.Any(ins => ins.VideoRef == medium.VideoRef && ins.VideoMedia == medium.Art)).ToArray();
            }

            if (model.DataSectionModel.VsaKekModel.FileDataModel != null)
            {
                // A file belongs to a half when its Objekt equals the ObjId of an observation or
                // inspection of that half; it can land in both halves or, if it matches none, in
                // neither.
                secFiles = model.DataSectionModel.VsaKekModel.FileDataModel.Where(file => sectionObservations.Any(obs => obs.ObjId.Equals(file.Objekt)) || sectionInspections.Any(insp => insp.ObjId.Equals(file.Objekt))).ToArray();
                nodFiles = model.DataSectionModel.VsaKekModel.FileDataModel.Where(file => nodeObservations.Any(obs => obs.ObjId.Equals(file.Objekt)) || nodeInspections.Any(insp => insp.ObjId.Equals(file.Objekt))).ToArray();
            }

            // The model is changed in place: the section half keeps the observations and drops the
            // manhole data.
            model.DataSectionModel.VsaKekModel.InspectionDataModel = sectionInspections;
            model.DataSectionModel.VsaKekModel.ObservationDataModel = sectionObservations;
            model.DataSectionModel.VsaKekModel.FileDataModel = secFiles;
            model.DataSectionModel.VsaKekModel.ManholeDataModel = null;
            model.DataSectionModel.VsaKekModel.MediumDataModel = secMediums;

            m_config.ExportFileName = fileName.Insert(index, "_SEC");
            SerializeModelAndSaveToFile(model);


            // The node half uses the manhole data as its observations; after this method returns,
            // the model and ExportFileName keep the node state.
            model.DataSectionModel.VsaKekModel.InspectionDataModel = nodeInspections;
            model.DataSectionModel.VsaKekModel.ObservationDataModel = null;
            model.DataSectionModel.VsaKekModel.FileDataModel = nodFiles;
            model.DataSectionModel.VsaKekModel.ManholeDataModel = nodeObservations;
            model.DataSectionModel.VsaKekModel.MediumDataModel = nodMediums;

            m_config.ExportFileName = fileName.Insert(index, "_NOD");
            SerializeModelAndSaveToFile(model);
        }


        private void EnsureThatStandardModelIsValid(InterlisStandardModel model, bool isSIA405)
        {
            Ensure.Required(model, "There is no data to save in file. Standard model don't exist");
            Ensure.Required(model.DataSectionModel, "Standard model does not contain any data to save in file");
            if (isSIA405)
                Ensure.Required(model.DataSectionModel.Abwasser.HasData(),
                    "Standard model does not contain any data to save in file");
            else Ensure.CollectionMustHaveItems(model.DataSectionModel.VsaKekModel.InspectionDataModel,
                    "Standard model does not contain any data to save in file");

            Ensure.StringIsNotNullOrEmpty(m_config.FileName.ExportFilename, $"Export file name '{m_config.FileName.ExportFilename}' is not provided");
        }

        private void CreateExportedProjectDirectoryIfNotExist()
        {
            var directoryName = Path.GetDirectoryName(m_config.FileName.ExportFilename);
            // A null or empty directory comes from a root, empty or bare file name path, so there
            // is nothing to create.
            if (string.IsNullOrEmpty(directoryName) || Directory.Exists(directoryName))
            {
                return;
            }

            Directory.CreateDirectory(directoryName);
        }
    }
}
