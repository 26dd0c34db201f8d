using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
	/// <summary>
	/// Builds the file H model (inspections, sections, observations) from the export model;
	/// HandleRequestInternal must run before CreateModel, since it sets the fields CreateModel
	/// reads.
	/// </summary>
	public abstract class IsyBauCommonModelCreatingTypeHHandler : ModelCreatingHandler
	{

        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;
		private string m_outputDirectoryPath;
		private int m_fotoNumber;

        public IsyBauCommonModelCreatingTypeHHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Captures model, config and photo folder for the later CreateModel call, and restarts
        /// photo numbering at zero for each request.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_config = context.GetConfig<DataExchangeExportConfig>();
			// Photos go into a FOTOH folder beside the export file, e.g. an export file in C:\out
			// gives C:\out\FOTOH.
			m_outputDirectoryPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "FOTOH");
			m_fotoNumber = 0;
        }

		/// <summary>
		/// Function <c>CreateModel</c> fills the given standard model with file H data in accordance with IsyBau0196 standard.<para/>
		/// It defines following operations:<para/>
		/// - creating headers A and B<para/>
		/// - transformation of prepared data (in ValvariaModel) to IsyBauCommon standard data
		/// </summary>
		/// <param name="headerCreator">object responsible for creating headers A and B for files H and K</param>
		/// <param name="recordHCreator">object responsible for creating records for file H</param>
		/// <param name="standardModel">object of type <see cref="IsyBau0196StandardModel"/> that will be fulfill with new data</param>
		public void CreateModel(IIsyBauHeaderCreator headerCreator, IIsyBauToRecordHCreator recordHCreator, IsyBau0196StandardModel standardModel)
		{
			var fileH = new FileH();
			standardModel.FileH = fileH;

			fileH.HeaderA = headerCreator.CreateHeaderA();
			fileH.HeaderB = headerCreator.CreateHeaderB();

			// Headers are assigned before the records are built.
			fileH.Inspections = this.CreateInspections(recordHCreator);
		}

		/// <summary>
		/// Function <c>CreateInspections</c> creates inspections for IsyBauCommon standard in accordance with IsyBau0196 standard
		/// </summary>
		/// <param name="recordHCreator">object responsible for creating records for file H</param>
		private List<FileHRecord1> CreateInspections(IIsyBauToRecordHCreator recordHCreator)
		{
			// One record 1 per (start date, town) pair; each holds its record 2 sections in
			// INS_SortOrder.
			List<FileHRecord1> fileHRecord1List = new List<FileHRecord1>();

			// Inspections grouped by (INS_StartDate, OBJ_City)
			List<IGrouping<Tuple<DateTime?, string>, SECINSP>> inspections =
			(from insp in m_model.SectionInspections
			join sec in m_model.FilteredSections on insp.INS_Section_FK equals sec.OBJ_PK
			where sec.OBJ_Type == "SEC"
			select new Tuple<SECINSP, SECTION>(insp, sec)).
			GroupBy(a => new Tuple<DateTime?, string>(a.Item1.INS_StartDate, a.Item2.OBJ_City), a => a.Item1).Select(grp => grp).ToList();

            // The first participant of type CON is used as client for every record 1; null when
            // there is none.
            var firstClient = (from p in m_model.Participants
                               where p.P_Type == "CON"
                               select p.P_Name1).FirstOrDefault();

			foreach (var inspection in inspections)
			{
				Tuple<DateTime?, string> insG = inspection.Key;
				FileHRecord1 fileHRecord1 = recordHCreator.CreateRecord1(insG.Item1, firstClient, insG.Item2);
				fileHRecord1.Sections = new List<FileHRecord2>();

				foreach (var insp in inspection.OrderBy(x => x.INS_SortOrder))
				{
					// Looks up the section in Sections, not FilteredSections; First throws if the
					// foreign key has no match there.
					SECTION sec = m_model.Sections.First(x => x.OBJ_PK == insp.INS_Section_FK);
					FileHRecord2 fileHRecord2 = recordHCreator.CreateRecord2(insp, sec);

					fileHRecord2.SectionDetails = recordHCreator.CreateRecord3(insp, sec);
					fileHRecord2.Observations = this.CreateObservations(recordHCreator, insp, sec);
					fileHRecord1.Sections.Add(fileHRecord2);
				}
				fileHRecord1List.Add(fileHRecord1);
			}

			return fileHRecord1List;
		}

		/// <summary>
		/// Function <c>CreateObservations</c> creates observations for IsyBauCommon standard in accordance with IsyBau0196 standard
		/// </summary>
		/// <param name="recordHCreator">object responsible for creating records for file H</param>
		/// <param name="inspection">inspection for which the observations should be created</param>
		/// <param name="section">section for which the observations should be created</param>
		private List<FileHRecord4> CreateObservations(IIsyBauToRecordHCreator recordHCreator, SECINSP inspection, SECTION section)
		{
			var fileHRecord4List = new List<FileHRecord4>();

			// Observations are ordered by sort order, then distance, and materialised before the
			// loop runs.
			foreach (var observation in (m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance)).ToList())
			{
				// for PI1 media type - fileName content
				var media = m_model.SectionObservationMedias.FirstOrDefault(x => x.OMM_Observation_FK == observation.OBS_PK && x.OMM_Type == "PI1");
				// create FileHRecord4 - ZD (in management summary of IsyBau - 1 SF)
				var fileHRecord4 = recordHCreator.CreateRecord4(inspection, section, observation, media, fileHRecord4List);
				fileHRecord4List.Add(fileHRecord4);
				// A PI1 record is written even with no media; only the file name is then left
				// unset.
				if (media != null)
				{
					var fileName = this.BuildDefaultFileName(fileHRecord4, inspection);
					this.PrepareMediaModel(media, (x) => { fileHRecord4.FileName = x; }, m_outputDirectoryPath, fileName);
				}
				// for PI2 media type - fileName content
				media = m_model.SectionObservationMedias.FirstOrDefault(x => x.OMM_Observation_FK == observation.OBS_PK && x.OMM_Type == "PI2");
				if (media != null)
				{
					// create FileHRecord4 - ZD (in management summary of IsyBau - 2 SF)
					var fileHRecord4Pi2 = recordHCreator.CreateRecord4Picture2(inspection, section, observation, media);
					fileHRecord4List.Add(fileHRecord4Pi2);
					var fileName = this.BuildDefaultFileName(fileHRecord4Pi2, inspection);
					this.PrepareMediaModel(media, (x) => { fileHRecord4Pi2.FileName = x; }, m_outputDirectoryPath, fileName);
				}
			}

			return fileHRecord4List;
		}

		/// <summary>
		/// Name pattern is hour, minute, second and screen counter, two digits each, then a dot and
		/// the video reference or a three digit counter; e.g. 1:02:03 screen 4 with counter 7 gives
		/// 01020304.007.
		/// </summary>
		private string BuildDefaultFileName(FileHRecord4 record4, SECINSP inspection)
		{
			// Keeps the counter in 001..999: once 999 has been used, the next name starts again at
			// 001, so names can repeat after 999 photos.
			if(m_fotoNumber >= 999)
			{
				m_fotoNumber = 0;
			}
			// The counter only advances when the inspection has no video reference.
			var bildDateiName = !string.IsNullOrEmpty(inspection.INS_VideoRef) ? inspection.INS_VideoRef : (++m_fotoNumber).ToString("000");
			var fileName = $"{record4.TimeCtr:00}{record4.TimeCtrMin:00}{record4.TimeCtrSec:00}{record4.TimeCtrScreen:00}.{bildDateiName}";
			return fileName;
		}


    }
}
