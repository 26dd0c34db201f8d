/*
 * Builds the media records for one inspection of a V4_4 export and queues the matching file
 * copies. Execute first maps each undeleted document of the inspection classed as DOC_CLI, then
 * each one classed as DOC_PIC. Both sets are appended to the standard model's media list, and each
 * record is renamed to a target name that BrarezaHelper resolves against the shared media model.
 * Each queued file copies the document from the project's Misc\Docu folder to an InspectionMedia
 * folder next to the export file.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    public class MhV4_4InspectionsMediaCreator
    {
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        /// <summary>
        /// Starts at 1 and is shared by video and picture mapping across every call. For example,
        /// two videos and one picture get MediaIds 1, 2 and 3, and the next call continues at 4.
        /// </summary>
        private int index;
        private ValvariaModelExport m_model { get; set; }

        private MacpV4_4 m_standardModel { get; set; }

        public MhV4_4InspectionsMediaCreator(ValvariaModelExport model, MacpV4_4 standardModel,
            DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // Falls back to a new MediaModel when the context has none; files queued then stay in
            // a model that only this creator holds.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        public void Execute(int inspectionIndex, Guid insPk)
        {
            // Videos are built before pictures, so within one call they receive the lower
            // MediaIds.
            BuildInspectionVids(inspectionIndex, insPk);
            BuildInspectionPics(inspectionIndex, insPk);
        }

        private void BuildInspectionVids(int inspectionIndex, Guid insPk)
        {
            // ToList fixes the mapped records once. Without it, AddRange and the loop below would
            // each rerun Select, create fresh objects and advance the counter again.
            var map = m_model.Documents.Where(doc =>
                insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue &&
                DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_CLI").Select(doc =>
                MapLacpInspectionVids(doc, inspectionIndex)).ToList();

            // The list holds the same objects the loop renames, so the target names also appear in
            // the standard model.
            m_standardModel.InspectionsMedias.AddRange(map);

            foreach (var inc in map)
            {
                string exportFileName = inc.VideoName;
                // The target name is resolved against the shared media model, so it may differ
                // from the source file name. The record takes the target name.
                string exportFileName2 =
                    BrarezaHelper
                        .GetTargetFileName(exportFileName,m_mediaModel);
                inc.VideoName = exportFileName2;
                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Misc\\Docu", exportFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", exportFileName2)
                });
            }

        }

        private void BuildInspectionPics(int inspectionIndex, Guid insPk)
        {
            var map = m_model.Documents.Where(doc =>
                insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue &&
                DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_PIC").Select(doc =>
                MapLacpInspectionPics(doc, inspectionIndex)).ToList();

            m_standardModel.InspectionsMedias.AddRange(map);

            foreach (var inc in map)
            {
                string exportFileName = inc.ImageName;
                string exportFileName2 =
                    BrarezaHelper
                        .GetTargetFileName(exportFileName,m_mediaModel);
                inc.ImageName = exportFileName2;
                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Misc\\Docu", exportFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", exportFileName2)
                });
            }

        }

     

        /// <summary>
        /// Only the video fields are set, and the image fields are left unset. The post-increment
        /// gives this record the current counter value before advancing it.
        /// </summary>
        private MacpInspectionMedia MapLacpInspectionVids(Data.EF.DOCU doc, int inspId)
        {
            return new MacpInspectionMedia()
            {
                MediaId = index++,
                InspectionId = inspId,
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia",
            };
        }

        private MacpInspectionMedia MapLacpInspectionPics(Data.EF.DOCU doc, int inspId)
        {
            return new MacpInspectionMedia()
            {
                MediaId = index++,
                InspectionId = inspId,
                ImageName = doc.DOC_FileName,
                ImageLocation = "InspectionMedia",
            };
        }


    }
}
