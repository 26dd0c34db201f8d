/*
 * Builds the import media model from the imported data model: each section-observation media,
 * node-observation media and document record becomes a file entry keyed by its primary key. The
 * handler reads the data model, media model and import config from the shared context and keeps
 * them in fields for the private helpers. Every source path is resolved against the folder of the
 * import file. Entries with missing names or paths that resolve outside that folder are dropped.
 * For observation media it may also rewrite the record's own file path.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public class CreateMediaModelFromValvariaModelHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set from the context on each request; the AddMedia overloads read these instead of
        /// taking parameters, so they are only valid during HandleRequestInternal.
        /// </summary>
        private ValvariaModelImport m_model;
        private MediaImportModel m_mediaModel;
        private DataExchangeImportConfig m_config;

        public CreateMediaModelFromValvariaModelHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_mediaModel = context.GetMediaModel<MediaImportModel>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            ExtractMediaModelFromValvariaModel();
        }

        private void ExtractMediaModelFromValvariaModel()
        {
            // Section and node observation media go through the IObservationMedia overload;
            // documents go through the DOCU overload.
            foreach (var sectionOMM in m_model.SectionMedias)
            {
                AddMedia(sectionOMM, m_mediaModel.SectionMedias);
            }
            foreach (var nodeOMM in m_model.NodeObservationMedias)
            {
                AddMedia(nodeOMM, m_mediaModel.NodeMedias);
            }
            foreach (var doc in m_model.Documents)
            {
                AddMedia(doc, m_mediaModel.Documents);
            }
        }

        private void AddMedia(Data.EF.DOCU doc, System.Collections.Generic.Dictionary<Guid, MediaImportFileModel> documents)
        {
            var inputFolder = Path.GetDirectoryName(m_config.ImportFileName);

            // Leading and trailing slashes are trimmed so Path.Combine treats the value as
            // relative. A rooted segment would otherwise discard inputFolder.
            var filePath = doc.DOC_FilePath?.Trim('/', '\\');
            // Unlike observation media, a document needs a non-empty file path as well as a file
            // name.
            if (string.IsNullOrEmpty(inputFolder) || string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(doc.DOC_FileName))
            {
                return;
            }
            var inputFile = Path.Combine(inputFolder, filePath, doc.DOC_FileName);
            // Drops entries whose combined path escapes the import folder, for example a file path
            // of "../other".
            if (!IsInsideFolder(inputFolder, inputFile))
            {
                return;
            }
            var model = new MediaImportFileModel()
            {
                InputFile = inputFile,
                Type = doc.DOC_Type,
                FilePath = doc.DOC_FilePath,
            };
            // Dictionary.Add throws if the same primary key is added twice to one collection.
            documents.Add(doc.DOC_PK, model);
        }

        private void AddMedia(IObservationMedia media, System.Collections.Generic.Dictionary<Guid, MediaImportFileModel> collection)
        {
            var inputFolder = Path.GetDirectoryName(m_config.ImportFileName);
            // A missing path becomes empty, so the file is looked up directly in the import
            // folder.
            var filePath = media.OMM_FilePath?.Trim(new char[] { '/', '\\' }) ?? string.Empty;
            if (string.IsNullOrEmpty(inputFolder) || string.IsNullOrEmpty(media.OMM_FileName))
            {
                return;
            }
            var inputFile = Path.Combine(inputFolder, filePath, media.OMM_FileName);
            if (!IsInsideFolder(inputFolder, inputFile))
            {
                return;
            }
            var model = new MediaImportFileModel()
            {
                InputFile = inputFile,
                Type = media.OMM_Type,
                FilePath = media.OMM_FilePath
            };
            collection.Add(media.OMM_PK, model);

            // For "SCA" media, the section key is found by joining observation → inspection →
            // section. The path becomes "<key>_<new guid>" in both the model and the record. If no
            // section matches, the key is null and the path starts with "_".
            if (media.OMM_Type == "SCA")
            {
                var fileName = m_model.SectionObservations.Where(secobs => secobs.OBS_PK == media.OMM_Observation_FK)
                       .Join(m_model.SectionInspections, secobs => secobs.OBS_Inspection_FK, secinsp => secinsp.INS_PK, (secobs, secinsp) => secinsp)
                       .Join(m_model.Sections, secinsp => secinsp.INS_Section_FK, sec => sec.OBJ_PK, (secinsp, sec) => sec.OBJ_Key)
                       .FirstOrDefault();

                var filePathMedia = $"{fileName}_{Guid.NewGuid()}";
                model.FilePath = filePathMedia;
                media.OMM_FilePath = filePathMedia;
            }
            else if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.DonNotRelocate)
            {
                // The model entry added above keeps the original FilePath; only the record's path
                // is cleared.
                media.OMM_FilePath = null;
            }
        }

        /// <summary>
        /// Returns whether path, once made absolute, lies under folder, ignoring case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // The separator is appended so that "C:\in" does not match "C:\input\a.jpg". "C:\in\"
            // is not a prefix of it, while "C:\in\x\a.jpg" does match.
            var baseFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
