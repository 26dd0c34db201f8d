/*
 * Builds the inspection media rows of the MacpV6 model for one inspection and queues the linked
 * files for copying into an InspectionMedia folder beside the export file. Execute takes the
 * running media id from the caller and passes it through the shared index field to
 * BuildInspectionVids and then BuildInspectionPics. It hands the advanced value back, so ids keep
 * increasing across inspections. Each build step selects the inspection's undeleted documents of
 * one type, maps them to rows, renames each file against the shared media model and records the
 * source and target paths there.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators
{
    public class MhV6InspectionsMediaCreator
    {
        ValvariaModelExport m_model { get; set; }

        MacpV6 m_standardModel { get; set; }

        /// <summary>
        /// Taken from the context so that target names are chosen against every file already
        /// queued; a new empty model is used when the context returns none.
        /// </summary>
        readonly MediaModel m_mediaModel;

        readonly DataExchangeExportConfig m_config;
        public MhV6InspectionsMediaCreator(
           ValvariaModelExport model
            , MacpV6 standardModel
            , DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            m_model = model;
            m_standardModel = standardModel;
            // Only a starting value; Execute replaces it with the caller's counter before any
            // mapping happens.
            index = 1;
        }

        private int index;
        /// <summary>
        /// Videos are built before pictures, so they take the lower ids. Example: with
        /// inspectionMediaIndex 5, two videos and one picture, the videos get ids 5 and 6 and the
        /// picture gets 7. The value 8 is handed back.
        /// </summary>
        public void Execute(int inspectionIndex, Guid insPk, ref int inspectionMediaIndex)
        {
            index = inspectionMediaIndex;
            BuildInspectionVids(inspectionIndex, insPk);
            BuildInspectionPics(inspectionIndex, insPk);
            inspectionMediaIndex = index;
        }


        private void BuildInspectionVids(int inspectionIndex, Guid insPk)
        {
            // Matches documents whose record reference equals insPk, whose deletion value is unset
            // and whose extension is classed as DOC_CLI; a null reference compares as Guid.Empty.
            // ToList runs the mapping only once. The mapping advances index, so enumerating the
            // query again in the loop below would build new rows and use up further ids.
            var insVids = m_model
                .Documents
                .Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue && DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_CLI")
                .Select(doc => MapMacpInspectionVids(doc, inspectionIndex)).ToList();

            m_standardModel.InspectionsMedias.AddRange(insVids);

            foreach (var insVidMedia in insVids)
            {

                var fileName = insVidMedia.VideoName;
                // The target name is chosen against files already queued, so it may differ from
                // the document's file name; the row takes the target name.
                var newFileName = BrarezaHelper.GetTargetFileName(fileName, m_mediaModel);
                insVidMedia.VideoName = newFileName;
                // The source is read under its stored name from the project's Misc\Docu folder.
                // The copy goes, under the new name, to the InspectionMedia folder that each row
                // names as its location.
                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = System.IO.Path.Combine(m_config.ProjectPath, "Misc\\Docu", fileName),
                    OutputFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", newFileName)
                });
            }
        }

        private void BuildInspectionPics(int inspectionIndex, Guid insPk)
        {
            var insPhotos = m_model
              .Documents
              .Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue && DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_PIC")
              .Select(doc => MapMacpInspectionPics(doc, inspectionIndex)).ToList();

            m_standardModel.InspectionsMedias.AddRange(insPhotos);

            foreach (var insPhotoMedia in insPhotos)
            {

                var fileName = insPhotoMedia.ImageName;
                var newFileName = BrarezaHelper.GetTargetFileName(fileName, m_mediaModel);
                insPhotoMedia.ImageName = newFileName;
                m_mediaModel.Files.Add(new MediaFileModel()
                {
                    InputFile = System.IO.Path.Combine(m_config.ProjectPath, "Misc\\Docu", fileName),
                    OutputFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", newFileName)
                });
            }
        }

        MacpInspectionMedia MapMacpInspectionVids(DOCU doc, int inspId)
        {
            return new MacpInspectionMedia
            {
                MediaId = index++,
                InspectionId = inspId,
                VideoName = doc.DOC_FileName,
                VideoLocation = "InspectionMedia"
            };
        }

        MacpInspectionMedia MapMacpInspectionPics(DOCU doc, int inspId)
        {
            return new MacpInspectionMedia
            {
                MediaId = index++,
                InspectionId = inspId,
                ImageName = doc.DOC_FileName,
                ImageLocation = "InspectionMedia"
            };
        }
    }
}
