/*
 * Prepares an export: HandleRequest loads the export config, the exported model and the media
 * model, resolves the section, lateral and node templates from the database, and builds the input
 * media folders under the project path plus the output folder from the export file's directory.
 * When renaming is enabled, it also replaces the media renaming list, then continues with the base
 * handling. Derived handlers call the PrepareMediaModel overloads for picture, video, scan and
 * document records. These find where the file lives, choose its output name, add an input/output
 * pair to the media model and report the chosen name through a callback. The overloads rely on
 * fields that HandleRequest sets.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public abstract class ModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Maps each source media file name to its generated name; it stays null unless renaming
        /// has run, and entries with an empty generated name are ignored both in the renaming list
        /// and in PrepareMediaModel.
        /// </summary>
        protected IDictionary<string, string> m_mediaNames;

        /// <summary>
        /// Collects one MediaFileModel per prepared file; taken from the context, or a new empty
        /// model when the context has none.
        /// </summary>
        private MediaModel m_mediaModel;
        /// <summary>
        /// Default output folder for media: the directory part of the export file name.
        /// </summary>
        private string m_outputDirectoryPath;
        private DataExchangeExportConfig m_config;
        private ValvariaModelExport _valvariaModelExport;

        /// <summary>
        /// Fallback input folders under the project path, used when a media record has no usable
        /// folder of its own.
        /// </summary>
        protected string InputSectionPictureDirectoryPath { get; private set; }
        protected string InputSectionVideoDirectoryPath { get; private set; }
        protected string InputNodePictureDirectoryPath { get; private set; }
        protected string InputNodeVideoDirectoryPath { get; private set; }
        protected string InputDocumentsDirectoryPath { get; private set; }
        protected string InputScanExDirectoryPath { get; private set; }

        /// <summary>
        /// Filled by SetProjectTemplates; each stays unset when there is no database connection or
        /// no template id is found.
        /// </summary>
        protected WCTemplate ProjectTemplateSection { get; private set; }
        protected WCTemplate ProjectTemplateLateral { get; private set; }
        protected WCTemplate ProjectTemplateNode { get; private set; }

        protected ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        public override void HandleRequest(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            _valvariaModelExport = context.GetValvariaModel<ValvariaModelExport>();
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // Must follow the assignments above, since it reads the config and the export model.
            SetProjectTemplates();

            InputSectionPictureDirectoryPath = Path.Combine(m_config.ProjectPath, "Picture\\Sec");
            InputSectionVideoDirectoryPath = Path.Combine(m_config.ProjectPath, "Video\\Sec");
            InputNodePictureDirectoryPath = Path.Combine(m_config.ProjectPath, "Picture\\Nod");
            InputNodeVideoDirectoryPath = Path.Combine(m_config.ProjectPath, "Video\\Nod");
            InputDocumentsDirectoryPath = Path.Combine(m_config.ProjectPath, "Misc\\Docu");
            InputScanExDirectoryPath = Path.Combine(m_config.ProjectPath, "Module\\ScanEx");
            m_outputDirectoryPath = Path.GetDirectoryName(m_config.ExportFileName);

            // Renaming runs only when enabled and a real pattern is chosen; only generated names
            // that are not empty become renaming entries.
            if (m_config.ExecuteMediaRenaming && m_config.RenamingPatternName != "No preset")
            {
                m_config.ConfigInfo.ProjectPath = m_config.ProjectPath;
                var mediaNameGenerator = new MediaNameGenerator(m_config.FileName, m_config.ConfigInfo, m_config.DatabaseConnection, _valvariaModelExport);
                m_mediaNames = mediaNameGenerator.GenerateMediaNames(m_config.RenamingPatternName);
                var renamingMediaSettings = m_mediaNames.Where(keyValuePair => !string.IsNullOrEmpty(keyValuePair.Value)).Select(keyValuePair => new MediaRenamingModel
                {
                    SourceName = keyValuePair.Key,
                    TargetName = keyValuePair.Value
                }).ToList();

                // Clearing first means renamings already in the media model are discarded, not
                // merged.
                m_mediaModel.MediaRenamings.Clear();
                m_mediaModel.MediaRenamings.AddRange(renamingMediaSettings);
            }
            base.HandleRequest(context);
        }

        /// <summary>
        /// Picks one template id each for sections, laterals and nodes: first from the first
        /// inspection of that kind that has a template, then from the master TVI job (the default
        /// one, else the first), then from the section id. Lateral and node ids fall back to the
        /// section id before the job is consulted. If sections use template S and no lateral
        /// inspection has one, laterals get S, not JOB_DefLateralTpl_REF.
        /// </summary>
        private void SetProjectTemplates()
        {
            if (m_config.DatabaseConnection == null) return;

            var secProjectTemplateId = _valvariaModelExport.SectionInspections.FirstOrDefault(t => t.SECTION.OBJ_Type != "LAT" && t.INS_Template_REF != null)?.INS_Template_REF;
            var latProjectTemplateId = _valvariaModelExport.SectionInspections.FirstOrDefault(t => t.SECTION.OBJ_Type == "LAT" && t.INS_Template_REF != null)?.INS_Template_REF ?? secProjectTemplateId;
            var nodProjectTemplateId = _valvariaModelExport.NodeInspections.FirstOrDefault(t => t.INS_Template_REF != null)?.INS_Template_REF ?? secProjectTemplateId;

            var masterJob = _valvariaModelExport.Jobs.FirstOrDefault(t => t.JOB_Type == "TVI" && t.JOB_IsDefault == true) ?? _valvariaModelExport.Jobs.FirstOrDefault(t => t.JOB_Type == "TVI");
            secProjectTemplateId = secProjectTemplateId ?? masterJob?.JOB_DefSectionTpl_REF;
            latProjectTemplateId = latProjectTemplateId ?? masterJob?.JOB_DefLateralTpl_REF ?? secProjectTemplateId;
            nodProjectTemplateId = nodProjectTemplateId ?? masterJob?.JOB_DefNodeTpl_REF ?? secProjectTemplateId;

            var dataConnector = new TORLATIX.Data.DataConnector(m_config.DatabaseConnection.GetUserConnectorInfo());

            // Each found id is loaded as a merged template over the user's database connection.
            if (secProjectTemplateId != null)
                ProjectTemplateSection = Template.Conversion.TemplateConverter.GetMergedWcTemplate(dataConnector.Connection, secProjectTemplateId.Value);
            if (latProjectTemplateId != null)
                ProjectTemplateLateral = Template.Conversion.TemplateConverter.GetMergedWcTemplate(dataConnector.Connection, latProjectTemplateId.Value);
            if (nodProjectTemplateId != null)
                ProjectTemplateNode = Template.Conversion.TemplateConverter.GetMergedWcTemplate(dataConnector.Connection, nodProjectTemplateId.Value);
        }

        /// <summary>
        /// Shortcuts over the config's media export mode and its relative-path setting.
        /// </summary>
        protected bool IsExcludeMediaFiles
        {
            get { return m_config.ExportingMediaFilesType == ExportingMediaFilesType.ExcludeMediaFiles; }
        }
        protected bool IsSkipCopyMediaFiles
        {
            get { return m_config.ExportingMediaFilesType == ExportingMediaFilesType.SkipCopyMediaFiles; }
        }
        protected bool IsUseRelativeMediaFilesPath
        {
            get { return m_config.ConfigInfo.UseRelativeMediaFilesPath; }
        }
        /// <summary>
        /// An empty or non-existent folder falls back by type. Scans (SCA) read from the ScanEx
        /// folder plus the recorded path and write to that same subfolder of the output folder, so
        /// path Scan1 gives input ScanEx\Scan1 and output out\Scan1. Videos (CLI) use the section
        /// video folder, and all others use the section picture folder.
        /// </summary>
        protected void PrepareMediaModel(Data.EF.SECOBSMM media, Action<string> updateFileNameAction, string outputDirectoryPath = null, string targetFileName = null)
        {
            if (media == null) return;
            var inputFilePath = media.OMM_FilePath;
            if (string.IsNullOrEmpty(inputFilePath) || !Directory.Exists(inputFilePath))
            {
                if (media.OMM_Type == "SCA")
                {
                    outputDirectoryPath = Path.Combine(outputDirectoryPath ?? m_outputDirectoryPath, inputFilePath ?? string.Empty);
                    inputFilePath = Path.Combine(InputScanExDirectoryPath, inputFilePath ?? string.Empty);
                }
                else
                {
                    inputFilePath = media.OMM_Type == "CLI" ? InputSectionVideoDirectoryPath : InputSectionPictureDirectoryPath;
                }
            }
            PrepareMediaModel(inputFilePath, media.OMM_FileName, updateFileNameAction, outputDirectoryPath, targetFileName);
        }
        /// <summary>
        /// Same fallback for node media, except that scans keep the given or default output folder
        /// without adding the subfolder.
        /// </summary>
        protected void PrepareMediaModel(Data.EF.NODOBSMM media, Action<string> updateFileNameAction, string outputDirectoryPath = null, string targetFileName = null)
        {
            if (media == null) return;
            var inputFilePath = media.OMM_FilePath;
            if (string.IsNullOrEmpty(inputFilePath) || !Directory.Exists(inputFilePath))
            {
                inputFilePath = media.OMM_Type == "CLI" ? InputNodeVideoDirectoryPath : media.OMM_Type == "SCA" ? Path.Combine(InputScanExDirectoryPath, media.OMM_FilePath ?? string.Empty) : InputNodePictureDirectoryPath;
            }
            PrepareMediaModel(inputFilePath, media.OMM_FileName, updateFileNameAction, outputDirectoryPath, targetFileName);
        }
        /// <summary>
        /// Documents fall back to the documents folder only when their path is empty; a non-empty
        /// path is used without checking that it exists.
        /// </summary>
        protected void PrepareMediaModel(Data.EF.DOCU media, Action<string> updateFileNameAction, string outputDirectoryPath = null, string targetFileName = null)
        {
            if (media == null) return;
            PrepareMediaModel(string.IsNullOrEmpty(media.DOC_FilePath) ? InputDocumentsDirectoryPath : media.DOC_FilePath, media.DOC_FileName, updateFileNameAction, outputDirectoryPath, targetFileName);
        }
        protected virtual void PrepareMediaModel(string inputFilePath, string inputFileName, Action<string> updateFileNameAction, string outputDirectoryPath = null, string targetFileName = null)
        {
            // The caller's target name wins over the input name; with neither, nothing is recorded
            // and the callback is not called.
            targetFileName = targetFileName ?? inputFileName;
            outputDirectoryPath = outputDirectoryPath ?? m_outputDirectoryPath;
            if (string.IsNullOrEmpty(targetFileName)) return;

            var sourceFileName = inputFileName;

            // A generated name replaces the target name, even one the caller passed, when renaming
            // is on and the map holds a non-empty name for the source file.
            if (m_config.ExecuteMediaRenaming && m_mediaNames != null 
                && m_mediaNames.ContainsKey(sourceFileName) 
                && !(string.IsNullOrEmpty(m_mediaNames[sourceFileName])))
            {
                targetFileName = m_mediaNames[sourceFileName];
            }
            var fullPath = Path.Combine(inputFilePath, sourceFileName);
            // Some records hold a full file path instead of a folder; Pic\a.jpg with name a.jpg
            // would otherwise become Pic\a.jpg\a.jpg, so the existing file path is used as is.
            if (inputFilePath.Contains(sourceFileName) && File.Exists(inputFilePath)) 
            {
                fullPath = inputFilePath;
            }
            m_mediaModel.Files.Add(new MediaFileModel
            {
                InputFile = fullPath,
                OutputFile = Path.Combine(outputDirectoryPath, targetFileName)
            });
            // The callback is checked only after the file pair is added, so a missing callback
            // throws with the entry already in the media model.
            if (updateFileNameAction == null)
            {
                throw new InvalidOperationException("updateFileNameAction should be provided");
            }
            // Passes back the final output name so the caller can store it on its record.
            updateFileNameAction(targetFileName);
        }
    }
}
