/*
 * Collects the photos and documents that belong to observations, inspections and assets, and turns
 * them into copy jobs and comma-separated file-name references for an export.
 * PrepareMediaDictionary must run first: it rebuilds the three id-keyed dictionaries and fills
 * them through the AddTo…Dictionary helpers. Each helper adds a MediaFileModel to the caller's
 * MediaModel.Files and also records it, with its export name, under the owning id. The
 * Get…References methods then read those dictionaries and format each entry through the
 * GetExportFileNames delegate. The three delegate properties must be set before use, because the
 * code calls them without checking for null.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export
{
    public class GisMediaExportHelper: IGisMediaExportHelper
    {
        /// <summary>
        /// Documents whose extension is not in this list are skipped unless their DOC_Type is
        /// "DOC_PIC"; the match is an exact string comparison, so case matters.
        /// </summary>
        protected string[] exportDocuExtensions = new string[] {".pdf", ".txt", ".doc", ".docx", ".xls", ".xlsx"};
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.FromShapeFiles.Export.GisStandardModelCreatingHandler";

        /// <summary>
        /// Each list entry pairs the export file name with the same MediaFileModel instance that
        /// was added to MediaModel.Files, so both views share one object.
        /// </summary>
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _observationsMedia;
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _inspectionMedia;
        protected Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>> _assetMedia;

        /// <summary>
        /// Turns one stored entry into the text written into a reference list; every Get…References
        /// method formats its entries with it.
        /// </summary>
        public Func<KeyValuePair<string, MediaFileModel>, string> GetExportFileNames { get; set; }
        
        /// <summary>
        /// Maps an export file name to the output path stored as MediaFileModel.OutputFile; the
        /// AddTo…Dictionary helpers call it for every file they record.
        /// </summary>
        public Func<string, string> PrepareExportPath { get; set; }

        /// <summary>
        /// Receives the warnings for missing pictures and documents; the file is then left out, and
        /// processing goes on.
        /// </summary>
        public Action<string> LogWarning { get; set; }

        /// <summary>
        /// Returns null when the asset has no entry, otherwise the formatted names of all its files
        /// joined with commas.
        /// </summary>
        public string GetAssetMediaReferences(Guid assetId)
        {
            string assetcmr = null;
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;

            if (_assetMedia.TryGetValue(assetId, out mediaFiles)) 
                assetcmr = string.Join(",", mediaFiles.Select(GetExportFileNames));

            return assetcmr;
        }

        public string GetInspectionMediaReferences(Guid inspectionId)
        {
            string obscmr = null;
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;

            if (_inspectionMedia.TryGetValue(inspectionId, out mediaFiles))
                obscmr = string.Join(",", mediaFiles.Select(GetExportFileNames));

            return obscmr;
        }

        /// <summary>
        /// maxTextLength is applied to each observation's list on its own, not to the joined
        /// result; observations without media are skipped, and an empty sequence gives an empty
        /// string.
        /// </summary>
        public string GetObservationMediaReferences(IEnumerable<IObservation> observations, int? maxTextLength = null)
        {
            var obscmr = new List<string>();

            foreach (var observation in observations)
            {
                var value = GetPhotoReferences(observation.OBS_PK, maxTextLength: maxTextLength);
                if (value != null)
                {
                    obscmr.Add(value);
                }
            }

            return string.Join(",", obscmr);
        }

        /// <summary>
        /// Joins the media of obsId and, if given, of endObsId into one comma list, then trims it
        /// to maxTextLength when that is positive.
        /// </summary>
        public string GetPhotoReferences(Guid obsId, Guid? endObsId = null, int? maxTextLength = null)
        {
            string obscmr = null;
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;

            if (_observationsMedia.TryGetValue(obsId, out mediaFiles))
                obscmr = string.Join(",", mediaFiles.Select(GetExportFileNames));

            if (endObsId.HasValue && _observationsMedia.TryGetValue(endObsId.Value, out mediaFiles))
            {
                // When only endObsId has media, the result starts empty instead of with a comma;
                // for example, "a.jpg" plus "b.jpg,c.jpg" becomes "a.jpg,b.jpg,c.jpg".
                obscmr = obscmr != null ? obscmr + "," : string.Empty;
                obscmr += string.Join(",", mediaFiles.Select(GetExportFileNames));
            }

            // A null maxTextLength makes this lifted comparison false, so the list is returned
            // untrimmed.
            if (maxTextLength > 0)
                return TrimPhotoReferenceSize(obscmr, maxTextLength.Value);
            return obscmr;
        }

        /// <summary>
        /// Null input collections are treated as empty; mediaNames and mediaModel are filled as a
        /// side effect for the caller.
        /// </summary>
        public void PrepareMediaDictionary(IEnumerable<NODOBSMM> NodeObservationMedias, IEnumerable<SECOBSMM> SectionObservationMedias, IEnumerable<DOCU> Documents, string ProjectPath, IDictionary<string, string> mediaNames, ExportingMediaFilesType ExportingMediaFilesType, MediaModel mediaModel)
        {
            var nodeMedias = NodeObservationMedias ?? new List<NODOBSMM>();
            var sectionMedias = SectionObservationMedias ?? new List<SECOBSMM>();
            var documents = Documents ?? new List<DOCU>();

            // The dictionaries are recreated before the NoFiles check, so the getters return null
            // instead of failing after a NoFiles call, and results from an earlier call are
            // discarded.
            _observationsMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();
            _inspectionMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();
            _assetMedia = new Dictionary<Guid, List<KeyValuePair<string, MediaFileModel>>>();

            if (ExportingMediaFilesType == ExportingMediaFilesType.NoFiles)
                return;

            var secPhotoDir = Path.Combine(ProjectPath, "Picture\\Sec");
            var nodePhotoDir = Path.Combine(ProjectPath, "Picture\\Nod");

            // Only observation media whose OMM_Type starts with "PI" are treated as pictures;
            // section pictures default to Picture\Sec and node pictures to Picture\Nod.
            foreach (var media in sectionMedias.Where(x => x.OMM_Type.StartsWith("PI")))
            {
                AddPhotoToDictionary(mediaNames, secPhotoDir, media, mediaModel);
            }

            foreach (var media in nodeMedias.Where(x => x.OMM_Type.StartsWith("PI")))
            {
                AddPhotoToDictionary(mediaNames, nodePhotoDir, media, mediaModel);
            }

            // ObservationDocuments and Documents
            foreach (var doc in documents.Where(x => x.DOC_Record_REF != null && (x.DOC_Deleted == null)))
            {
                // Only documents that have a record reference and no DOC_Deleted value get here,
                // so DOC_Record_REF.Value is safe to read later.
                AddDocToDictionary(doc, mediaNames, ProjectPath, mediaModel);
            }
        }

        private void AddPhotoToDictionary(IDictionary<string, string> mediaNames, string secPhotoDir, IObservationMedia media, MediaModel mediaModel)
        {
            // The media's own folder is used only if that directory exists; otherwise the file is
            // looked for in the default picture folder passed in.
            string pic = Path.Combine(media.OMM_FilePath != null && Directory.Exists(media.OMM_FilePath) ? media.OMM_FilePath : secPhotoDir, media.OMM_FileName);
            if (CoreLib.IsValidImageFile(pic))
            {
                string newPicName = string.Empty;
                // mediaNames maps an original file name to a renamed one; without a mapping, the
                // original file name is exported as is.
                if (mediaNames == null || !mediaNames.TryGetValue(media.OMM_FileName, out newPicName))
                {
                    newPicName = media.OMM_FileName;
                }

                this.AddToObservationDictionary(media.OMM_Observation_FK, pic, newPicName, mediaModel);
            }
            else
            {
                LogWarning(Translation.Msg(CLASS_NAME, "MissingFile", "Missing observation picture: {0}", pic));
            }
        }

        private void AddDocToDictionary(DOCU doc, IDictionary<string, string> mediaNames, string projectPath, MediaModel mediaModel)
        {
            // Without a name map, no documents are exported at all.
            if (mediaNames == null)
                return;

            // A missing directory reference becomes Guid.Empty, which matches no case below, so
            // such a document is dropped after its file checks.
            var dirId = doc.DOC_TableDir_REF ?? Guid.Empty;
            var filepath = string.Empty;
            if (doc.DOC_FilePath != null)
            {
                // DOC_FilePath may already hold the full path including the file name, so the name
                // is appended only when it is not already at the end.
                if (doc.DOC_FilePath.EndsWith(doc.DOC_FileName))
                    filepath = doc.DOC_FilePath;
                else
                    filepath = Path.Combine(doc.DOC_FilePath, doc.DOC_FileName);

                // A stale absolute path is re-rooted under the project: for example,
                // "X:\Old\Misc\Docu\a.pdf" with project path "P:\Proj" becomes
                // "P:\Proj\Misc\Docu\a.pdf".
                if (!File.Exists(filepath) && filepath.ContainsCaseLess("Misc\\Docu\\"))
                {
                    var path = filepath.Substring(filepath.IndexOf("Misc\\Docu\\", StringComparison.OrdinalIgnoreCase));
                    filepath = Path.Combine(projectPath, path);
                }
            }
            else
                filepath = Path.Combine(new DirectoryInfo(Path.Combine(projectPath, "Misc", "Docu")).FullName, doc.DOC_FileName);

            var fileInfo = new FileInfo(filepath);
            // The extension filter runs before the existence check, so files with the wrong type
            // are skipped silently, without a warning.
            if (!exportDocuExtensions.Contains(fileInfo.Extension) && doc.DOC_Type != "DOC_PIC")
                return;

            if (!fileInfo.Exists)
            {
                LogWarning(Translation.Msg(CLASS_NAME, "MissingDcoumentFile", "Missing document file: {0}", fileInfo.FullName));
                return;
            }

            // Guid.ToString() yields lowercase hex, so it is upper-cased to match the case labels;
            // each pair of ids routes to one of the three dictionaries.
            switch (dirId.ToString().ToUpper())
            {
                case ("8524D730-9D96-4F03-9504-FBA7C6861EEB"):   //Asset 'Picture' //Foto, docs
                case ("DCD22357-6358-4024-96B0-2CED3ED790DB"):   //Asset 'Document'
                    this.AddToAssetDictionary(doc.DOC_Record_REF.Value, filepath, doc.DOC_FileName, mediaModel);
                    // Records the resolved full path with the name it is exported under; the key
                    // here is a path, while AddPhotoToDictionary looks names up by file name.
                    mediaNames[filepath] = doc.DOC_FileName;
                    break;
                case ("9A02C9D3-D23D-4335-B0C9-745115B73D09"):  //INSP 'Picture'   //Foto, docs
                case ("484D74EF-8253-441B-986D-482D227DC080"):  //INSP 'Document'    
                    this.AddToInspectionDictionary(doc.DOC_Record_REF.Value, filepath, doc.DOC_FileName, mediaModel);
                    mediaNames[filepath] = doc.DOC_FileName;
                    break;
                case ("ECC78DFF-9638-49F1-8793-6E3C9308082B"):   //OBSN 'Picture' 
                case ("0F55C029-66AA-4118-A64E-F247FDC5F469"):   //OBSN 'Document'    
                    this.AddToObservationDictionary(doc.DOC_Record_REF.Value, filepath, doc.DOC_FileName, mediaModel);
                    mediaNames[filepath] = doc.DOC_FileName;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Creates the observation's list on first use; a repeated file is added again, both to
        /// MediaModel.Files and to the list.
        /// </summary>
        private void AddToObservationDictionary(Guid observationId, string filePath, string exportFileName, MediaModel mediaModel)
        {
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;
            if (!_observationsMedia.TryGetValue(observationId, out mediaFiles))
            {
                mediaFiles = new List<KeyValuePair<string, MediaFileModel>>();
                _observationsMedia.Add(observationId, mediaFiles);
            }

            var outputPath = PrepareExportPath(exportFileName);
            MediaFileModel model = new MediaFileModel
            {
                InputFile = filePath,
                OutputFile = outputPath
            };
            mediaModel.Files.Add(model);

            mediaFiles.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, model));
        }

        private void AddToInspectionDictionary(Guid inspectionId, string filePath, string exportFileName, MediaModel mediaModel)
        {
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;

            if (!_inspectionMedia.TryGetValue(inspectionId, out mediaFiles))
            {
                mediaFiles = new List<KeyValuePair<string, MediaFileModel>>();
                _inspectionMedia.Add(inspectionId, mediaFiles);
            }

            var outputPath = PrepareExportPath(exportFileName);

            // Unlike the asset and observation helpers, an inspection file is skipped if any
            // existing job already has the same input and output; the list is still created first,
            // so such an inspection can yield an empty string rather than null.
            if (!mediaModel.Files.Any(t => t.InputFile == filePath && t.OutputFile == outputPath))
            {
                MediaFileModel model = new MediaFileModel
                {
                    InputFile = filePath,
                    OutputFile = outputPath
                };
                mediaModel.Files.Add(model);

                mediaFiles.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, model));
            }
        }

        /// <summary>
        /// Like the observation helper: every call appends a new job and a list entry, with no
        /// duplicate check.
        /// </summary>
        private void AddToAssetDictionary(Guid assetId, string filePath, string exportFileName, MediaModel mediaModel)
        {
            List<KeyValuePair<string, MediaFileModel>> mediaFiles;

            if (!_assetMedia.TryGetValue(assetId, out mediaFiles))
            {
                mediaFiles = new List<KeyValuePair<string, MediaFileModel>>();
                _assetMedia.Add(assetId, mediaFiles);
            }

            var outputPath = PrepareExportPath(exportFileName);
            MediaFileModel model = new MediaFileModel
            {
                InputFile = filePath,
                OutputFile = outputPath
            };
            mediaModel.Files.Add(model);

            mediaFiles.Add(new KeyValuePair<string, MediaFileModel>(exportFileName, model));
        }

        /// <summary>
        /// Cuts the list at the last comma at or before maxTextLength, so no name is split:
        /// "a.jpg,b.jpg,c.jpg" with limit 10 finds the comma at 5 and returns "a.jpg"; with no
        /// comma before the limit, or one only at index 0, it returns null.
        /// </summary>
        private static string TrimPhotoReferenceSize(string refs, int maxTextLength)
        {
            if (refs != null && refs.Length > maxTextLength)
            {
                var lastCommaIndex = refs.LastIndexOf(',', maxTextLength);
                if (lastCommaIndex > 0)
                {
                    return refs.Substring(0, lastCommaIndex);
                }
                else
                {
                    return null;
                }
            }
            return refs;
        }

    }
}
