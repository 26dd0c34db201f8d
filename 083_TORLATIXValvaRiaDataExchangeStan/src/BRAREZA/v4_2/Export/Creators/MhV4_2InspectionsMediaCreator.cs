/*
 * Builds the inspection media rows for one manhole inspection and queues the matching files to be
 * copied. For the given inspection key, it selects the documents that are not deleted, first those
 * whose extension maps to the clip type and then those mapping to the picture type. Each document
 * becomes a MacpInspectionMedia row added to the standard model. Each row's stored name is then
 * replaced by the target name, and a copy from the project's Misc\Docu folder to an
 * InspectionMedia folder beside the export file is queued. The MediaId counter lives on the
 * instance, so one creator reused across inspections keeps IDs unique and sequential.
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
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
	public class MhV4_2InspectionsMediaCreator
	{
		private ValvariaModelExport m_model { get; set; }
		private MacpV4_2 m_standardModel { get; set; }
		private readonly MediaModel m_mediaModel;
		private readonly DataExchangeExportConfig m_config;
		/// <summary>
		/// Next MediaId, starting at 1 and advanced by both mappers. For example, two videos and
		/// one picture for the first inspection get 1, 2, 3, and the next inspection starts at 4.
		/// </summary>
		private int index;

		public MhV4_2InspectionsMediaCreator(ValvariaModelExport model, MacpV4_2 standardModel, DataExchangeContext context)
		{
			m_config = context.GetConfig<DataExchangeExportConfig>();
			// With no media model in the context, a new one is used, and only this instance holds
			// the files queued into it.
			m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
			m_model = model;
			m_standardModel = standardModel;
			index = 1;
		}

		/// <summary>
		/// Videos are handled before pictures, which sets the order of MediaIds within an
		/// inspection.
		/// </summary>
		public void Execute(int inspectionIndex, Guid insPk)
		{
			BuildInspectionVids(inspectionIndex, insPk);
			BuildInspectionPics(inspectionIndex, insPk);
		}

		private void BuildInspectionVids(int inspectionIndex, Guid insPk)
		{
			// A document counts only when its record reference equals insPk and DOC_Deleted has no
			// value; the extension decides between clip and picture.
			var inspectionMedias =
				m_model.Documents.Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue
					&& DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_CLI")
					.Select(doc => MapLacpInspectionVids(doc, inspectionIndex)).ToList();

			// The rows are added before renaming, but they are the same objects, so the renames in
			// the loop below also show in the model.
			m_standardModel.InspectionsMedias.AddRange(inspectionMedias);

			// Add media files to export
			foreach (var media in inspectionMedias)
			{
				// The original file name is kept here for the input path, because the row's
				// VideoName is overwritten with the target name next.
				var mediaFile = media.VideoName;
				var targetFileName = BrarezaHelper.GetTargetFileName(mediaFile, m_mediaModel);
				media.VideoName = targetFileName;
				m_mediaModel.Files.Add(new MediaFileModel
				{
					InputFile = Path.Combine(m_config.ProjectPath, @"Misc\Docu", mediaFile),
					OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"InspectionMedia", targetFileName),
				});
			}
		}

		private void BuildInspectionPics(int inspectionIndex, Guid insPk)
		{
			var inspectionMedias =
				m_model.Documents.Where(doc => insPk.Equals(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue
					&& DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_PIC")
					.Select(doc => MapLacpInspectionPics(doc, inspectionIndex)).ToList();

			m_standardModel.InspectionsMedias.AddRange(inspectionMedias);

			// Add media files to export
			foreach (var media in inspectionMedias)
			{
				var mediaFile = media.ImageName;
				var targetFileName = BrarezaHelper.GetTargetFileName(mediaFile, m_mediaModel);
				media.ImageName = targetFileName;
				m_mediaModel.Files.Add(new MediaFileModel
				{
					InputFile = Path.Combine(m_config.ProjectPath, @"Misc\Docu", mediaFile),
					OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"InspectionMedia", targetFileName),
				});
			}
		}

		/// <summary>
		/// inspId receives the inspection index passed to Execute, not the inspection key.
		/// </summary>
		private MacpInspectionMedia MapLacpInspectionVids(DOCU doc, int inspId)
		{
			return new MacpInspectionMedia
			{
				MediaId = index++,
				InspectionId = inspId,
				VideoName = doc.DOC_FileName,
				VideoLocation = "InspectionMedia",
			};
		}

		private MacpInspectionMedia MapLacpInspectionPics(DOCU doc, int inspId)
		{
			return new MacpInspectionMedia
			{
				MediaId = index++,
				InspectionId = inspId,
				ImageName = doc.DOC_FileName,
				ImageLocation = "InspectionMedia",
			};
		}


	}
}
