/*
 * Builds the media records of one inspection for export and queues a file copy for each. Execute
 * first gathers documents whose extension maps to type DOC_CLI, then those of type DOC_PIC, all
 * linked to the source inspection key. Each becomes a MacpInspectionMedia tied to the export
 * inspection Guid and is appended to the shared standard model. Its file name may then be replaced
 * through the context media model's renamings, and a source-to-target copy entry is added to that
 * same media model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    public class MhInspectionsMediaCreator
    {
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private ValvariaModelExport m_model { get; set; }
        private MACP8Model m_standardModel { get; set; }

        public MhInspectionsMediaCreator(ValvariaModelExport model, MACP8Model standardModel, DataExchangeContext context) 
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // Falls back to a new MediaModel when the context supplies none, so the renaming
            // lookups and copy list below always have a model to use.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            m_model = model;
            m_standardModel = standardModel;
        }


        /// <summary>
        /// inspectionIndex is the Guid written into the records; insPk is the key matched against
        /// each document's DOC_Record_REF.
        /// </summary>
        public void Execute(Guid inspectionIndex, Guid insPk)
        {
            BuildInspectionVids(inspectionIndex, insPk);
            BuildInspectionPics(inspectionIndex, insPk);
        }

        

        private void BuildInspectionVids(Guid inspectionIndex, Guid insPk)
        {
            // A document qualifies only if its DOC_Record_REF equals insPk, DOC_Deleted is null
            // and its extension maps to DOC_CLI. A null DOC_Record_REF becomes Guid.Empty, which
            // matches only an empty insPk. ToList runs the query once, so each record gets one
            // MediaId.
            var inspMedias = m_model.Documents.Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && doc.DOC_Deleted == null && (DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_CLI")).Select(doc =>
            {
                return MapMacpInspectionVids(doc, inspectionIndex);
            }).ToList();

            m_standardModel.InspectionsMedias.AddRange(inspMedias);

            //copy to file location
            foreach (var node in inspMedias)
            {
                var fileName = node.FileName;
                // The copy target and the media record take the renamed name. The copy source
                // keeps the source file name.
                var finalFileName = GetTargetFileName(fileName, m_mediaModel);
                node.FileName = finalFileName;
                
                // Source is the original name under the project's Misc\Docu folder, target the
                // export file's directory plus InspectionMedia and the final name: a renaming of
                // a.avi to b.avi copies Misc\Docu\a.avi to InspectionMedia\b.avi.
                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Misc\Docu", fileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"InspectionMedia", finalFileName)
                });
            }
        }

        /// <summary>
        /// Follows the same steps as BuildInspectionVids for DOC_PIC documents, so pictures are
        /// added after the DOC_CLI records.
        /// </summary>
        private void BuildInspectionPics(Guid inspectionIndex, Guid insPk)
        {
            var inspMedias = m_model.Documents.Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && doc.DOC_Deleted == null && (DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_PIC")).Select(doc =>
            {
                return MapMacpInspectionPics(doc, inspectionIndex);
            }).ToList();

            m_standardModel.InspectionsMedias.AddRange(inspMedias);

            //copy to file location
            foreach (var node in inspMedias)
            {
                var fileName = node.FileName;
                var finalFileName = GetTargetFileName(fileName, m_mediaModel);
                node.FileName = finalFileName;

                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Misc\Docu", fileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"InspectionMedia", finalFileName)
                });
            }
        }

        /// <summary>
        /// Both mappers give each record a new random MediaId and a FilePath of InspectionMedia,
        /// the folder that the copy targets use.
        /// </summary>
        private MacpInspectionMedia MapMacpInspectionVids(DOCU doc, Guid inspId)
        {
            return new MacpInspectionMedia()
            {
                MediaId = Guid.NewGuid(),
                InspectionId = inspId,
                FileName = doc.DOC_FileName,
                FilePath = "InspectionMedia"
            };
        }

        private MacpInspectionMedia MapMacpInspectionPics(DOCU doc, Guid inspId)
        {
            return new MacpInspectionMedia()
            {
                MediaId = Guid.NewGuid(),
                InspectionId = inspId,
                FileName = doc.DOC_FileName,
                FilePath = "InspectionMedia"
            };
        }

        /// <summary>
        /// Returns the target of the first renaming whose SourceName matches exactly, case
        /// included. It returns the source name when no renaming matches or the match has a null or
        /// empty target: with no entry for x.jpg, x.jpg is kept.
        /// </summary>
        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            var renaming = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);
            if (renaming == null || string.IsNullOrEmpty(renaming.TargetName))
            {
                return sourceName;
            }

            return renaming.TargetName;
        }
    }
}
