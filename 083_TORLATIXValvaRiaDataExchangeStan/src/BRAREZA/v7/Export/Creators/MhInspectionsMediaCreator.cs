using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
	/// <summary>
	/// The 'MH_Inspection_Media' table contains the link between camera video images
	/// and the particular inspection that they belong to.
	/// Each row in this table represents a link between inspection's media and
	/// relevant inspection data.
	/// </summary>
	public class MhInspectionsMediaCreator
	{
		private readonly MediaModel m_mediaModel;
		private readonly DataExchangeExportConfig m_config;

		/// <summary>
		/// Database model for current inspection project
		/// </summary>
		private ValvariaModelExport m_model { get; set; }

		/// <summary>
		/// MACP7 standard model
		/// </summary>
		private MACP7Model m_standardModel { get; set; }

		/// <summary>
		/// Unique identification number for MH_Inspections_Media table
		/// </summary>
		private int index;

		public MhInspectionsMediaCreator(ValvariaModelExport model, MACP7Model standardModel, DataExchangeContext context)
		{
			m_config = context.GetConfig<DataExchangeExportConfig>();
			m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

			m_model = model;
			m_standardModel = standardModel;

			// Execute overwrites this from the caller's counter, so this start value only matters
			// if the map methods run before Execute.
			index = 1;
		}

		/// <summary>
		/// Build 'MH_Inspections_Media' table entries (rows) from 'DOCU' .dbf file entries (rows)
		/// </summary>
		public void Execute(int inspectionIndex, Guid insPk, ref int inspectionMediaIndex)
		{
			// The shared media counter comes in by reference and goes back out, so MediaId stays
			// unique across all inspections; videos take the lower ids, then pictures continue
			// from there. Example: counter 5 with two videos and one picture gives ids 5, 6, 7 and
			// returns 8.
			index = inspectionMediaIndex;

			BuildInspectionVids(inspectionIndex, insPk);
			BuildInspectionPics(inspectionIndex, insPk);

			inspectionMediaIndex = index;
		}

		private void BuildInspectionVids(int inspectionIndex, Guid insPk)
		{
			// ToList runs the Select once here, so index++ in the mapper advances exactly once per
			// matching document, not again when the list is enumerated a second time.
			var list = m_model.Documents
					.Where(doc => insPk.Equals(doc.DOC_Record_REF ?? Guid.Empty)
						   && !doc.DOC_Deleted.HasValue
						   && DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_CLI")
					.Select(doc => MapMacpInspectionVids(doc, inspectionIndex))
					.ToList();

			// Rows go into the table before the copy jobs are queued, and both use the same list,
			// so every row has exactly one matching file entry.
			m_standardModel.InspectionsMedias.AddRange(list);

			foreach (var macpInspectionMedia in list)
			{
				var sourceName = macpInspectionMedia.VideoName;

				// find a target file name to render the media file with.
				var targetName = GetTargetFileName(sourceName, m_mediaModel);
				macpInspectionMedia.VideoName = targetName;

				// The row's VideoName follows the output name; the input is always read from the
				// project's Misc\Docu folder under the original file name.
				m_mediaModel.Files.Add(new MediaFileModel()
				{
					InputFile = Path.Combine(m_config.ProjectPath, "Misc\\Docu", sourceName),
					OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", targetName)
				});
			}
		}

		/// <summary>
		/// Same as the video pass, but for picture documents, filling ImageName and ImageLocation
		/// instead of VideoName and VideoLocation.
		/// </summary>
		private void BuildInspectionPics(int inspectionIndex, Guid insPk)
		{
			var list = m_model.Documents
				.Where(doc => insPk.Equals(doc.DOC_Record_REF ?? Guid.Empty)
					   && !doc.DOC_Deleted.HasValue
					   && DocumentHelpers.GetDocumentTypeFromExtension(doc.DOC_FileName) == "DOC_PIC"
				)
				.Select(doc => MapMacpInspectionPics(doc, inspectionIndex))
				.ToList();

			m_standardModel.InspectionsMedias.AddRange(list);

			foreach (var macpInspectionMedia in list)
			{
				var sourceName = macpInspectionMedia.ImageName;

				// find a target file name to render the media file with.
				var targetName = GetTargetFileName(sourceName, m_mediaModel);
				macpInspectionMedia.ImageName = targetName;

				m_mediaModel.Files.Add(new MediaFileModel()
				{
					InputFile = Path.Combine(m_config.ProjectPath, "Misc\\Docu", sourceName),
					OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia", targetName)
				});
			}
		}

		/// <summary>
		/// Map given database entry (row) from 'DOCU' .dbf file to a new database entry(row) in 'MH_Inspection_Media' table.
		/// </summary>
		private MacpInspectionMedia MapMacpInspectionVids(DOCU doc, int inspId)
		{
			// VideoLocation must match the "InspectionMedia" folder used for OutputFile, so the
			// exported path points at the copied file.
			return new MacpInspectionMedia()
			{
				MediaId = index++,
				InspectionId = inspId,
				VideoName = doc.DOC_FileName,
				VideoLocation = "InspectionMedia"
			};
		}

		private MacpInspectionMedia MapMacpInspectionPics(DOCU doc, int inspId)
		{
			return new MacpInspectionMedia()
			{
				MediaId = index++,
				InspectionId = inspId,
				ImageName = doc.DOC_FileName,
				ImageLocation = "InspectionMedia"
			};
		}

		/// <summary>
		/// The first renaming with the same source name wins; with no match, or an empty target
		/// name, the file keeps its source name.
		/// </summary>
		private string GetTargetFileName(string sourceName, MediaModel mediaModel)
		{
			var renaming = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);

			if (renaming == null || string.IsNullOrEmpty(renaming.TargetName))
				return sourceName;

			return renaming.TargetName;
		}
	}
}
