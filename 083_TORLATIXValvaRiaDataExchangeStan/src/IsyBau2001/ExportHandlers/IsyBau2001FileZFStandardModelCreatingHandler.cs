/*
 * Builds the identification block (FileZf) of an ISYBAU 0601 export model from the exported
 * ValvaRia data and stores it in the exchange context. HandleRequestInternal checks the standard
 * and reads the model and configuration. It then sets up the time-counter service before
 * GetIdentifikation runs, because film frame ranges depend on that service. GetUntersuchungs
 * groups section and node inspections by start date and city. For each group it joins inspections,
 * observations and media of type "CLI" to collect the inspected objects and their films. GetFilms
 * then derives frame ranges and hands each clip to PrepareMediaModel along with the video output
 * folder.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers
{
	public class IsyBau2001FileZfStandardModelCreatingHandler : IsyBauCommonModelCreatingTypeHHandler
	{
		/// <summary>
		/// Export configuration for the current request; GetFileExportFileName uses it for the file
		/// name and GetFrame for the fallback frame rate.
		/// </summary>
		DataExchangeExportConfig m_config;
		/// <summary>
		/// Video output folders under the project path, one for sections and one for nodes, passed
		/// to PrepareMediaModel for each clip.
		/// </summary>
		string m_outputSectionDirectoryPath;
		string m_outputNodeDirectoryPath;
		/// <summary>
		/// Converts OBS_TimeCtr values into time spans when an inspection has no recorded frame
		/// numbers.
		/// </summary>
		ValvariaModelStandardService m_valvariaStandardService;

		/// <summary>
		/// Context key for the translated error text.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau2001.ExportHandlers.IsyBau2001FileZFStandardModelCreatingHandler";

		public IsyBau2001FileZfStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			EnsureStandardIsValid(context, "ISYBAU 0601");

			var valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
			m_config = context.GetConfig<DataExchangeExportConfig>();

			Ensure.Required(valvariaModel, Core.Translation.Txt(CLASS_NAME, "IsyBau2001StandardModel", "Unable to read ValvaRia VX data"));

			// Reuses a standard model that an earlier handler may already have filled, so only
			// FileZf is replaced.
			var model = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();

			m_valvariaStandardService = new ValvariaModelStandardService(valvariaModel);

			model.FileZf = GetIdentifikation(valvariaModel);

			context.SetStandardModel(model);

			m_outputSectionDirectoryPath = Path.Combine(m_config.ProjectPath, "Video\\Sec");
			m_outputNodeDirectoryPath = Path.Combine(m_config.ProjectPath, "Video\\Nod");
		}

		private Identifikation GetIdentifikation(ValvariaModelExport model)
		{
			Identifikation identifikation = new Identifikation();

			// The version written out matches the standard checked at the start of the request.
			identifikation.Versionsnummer = "0601";

			// Only the first project feeds the header; First throws if the model holds no
			// projects.
			var project = model.Projects.First();

			identifikation.Liegenschaftsnummer = project.PRJ_ObjectNumber;
			identifikation.Liegenschaftsbezeichnung = project.PRJ_ObjectDescription;
			identifikation.Liegenschaftskennnummer = project.PRJ_ObjectID;
			identifikation.Aktenzeichen = project.PRJ_OfficeId;
			identifikation.Zustaendigkeitsbereich = project.PRJ_Perimeter;

			// The date is copied and flagged as specified only when the project has one, so
			// otherwise the Specified flag stays false.
			if (project.PRJ_Date != null)
			{
				identifikation.Erstellungsdatum = (DateTime)project.PRJ_Date;
				identifikation.ErstellungsdatumSpecified = true;
			}

			identifikation.BezeichnungNutzer = project.PRJ_AdminManager;
			identifikation.Bearbeitung = project.PRJ_AdminOffice;
			identifikation.Tam = project.PRJ_Competence;
			identifikation.Dienststelle = project.PRJ_AdminExecute;
			identifikation.Bauamtsnummer = project.PRJ_AdminNo;
			identifikation.Text = project.PRJ_Memo;

			identifikation.Untersuchung = GetUntersuchungs(model);

			return identifikation;
		}

		private List<UntersuchungType> GetUntersuchungs(ValvariaModelExport model)
		{
			List<UntersuchungType> untersuchungList = new List<UntersuchungType>();

			// Anonymous types compare by value, so Union and Distinct merge inspections that share
			// both date and city. For example, two section inspections and one node inspection on
			// the same day in one city give a single group. Inspections without a start date are
			// skipped, and groups come out in ascending date order.
			var grouped = model.SectionInspections
				.Where(x => x.INS_StartDate != null)
				.Select(x => new { StartDate = (DateTime)x.INS_StartDate, Location = x.SECTION.OBJ_City })
				.Union(
					model.NodeInspections
					.Where(x => x.INS_StartDate != null)
					.Select(x => new { StartDate = (DateTime)x.INS_StartDate, Location = x.NODE.OBJ_City })
				)
				.Distinct()
				.OrderBy(x => x.StartDate)
				.ToList();

			foreach (var isybauInspection in grouped)
			{
				// Header data for this group: date, city, contracting firm and this application's
				// name and version.
				var untersuchung = GetUntersuchungType(model, isybauInspection.StartDate, isybauInspection.Location);

				untersuchung.InspizierteAbwassertechnischeAnlage = new List<InspizierteAbwassertechnischeAnlageType>();
				untersuchung.Film = new List<FilmType>();

				// One row per qualifying clip, reduced to distinct inspections so that each object
				// and its films are added once.
				var inspectionLines = model.SectionInspections
					.Join(model.SectionObservations, insp => insp.INS_PK, obs => obs.OBS_Inspection_FK, (insp, obs) => new { insp, obs })
					.Join(model.SectionObservationMedias, a => a.obs.OBS_PK, media => media.OMM_Observation_FK, (a, media) => new { a, media })
					.Where(a => a.media.OMM_Type == "CLI" && !string.IsNullOrEmpty(a.media.OMM_FileName) && a.a.insp.INS_StartDate == isybauInspection.StartDate && a.a.insp.SECTION.OBJ_City == isybauInspection.Location)
					.Select(a => a.a.insp)
					.Distinct()
					.ToList();

				foreach (var inspection in inspectionLines)
				{
					// First throws if the inspection points to a section missing from the model.
					var section = model.Sections.First(x => x.OBJ_PK == inspection.INS_Section_FK);

					var inspectionObject = GetInspizierteAbwassertechnischeAnlage(section.OBJ_Key, section.OBJ_Type, inspection.INS_InspectionDir);
					untersuchung.InspizierteAbwassertechnischeAnlage.Add(inspectionObject);

					var films = GetFilms(model, section, inspection);
					untersuchung.Film.AddRange(films);
				}

				var inspectionNodes = model.NodeInspections
					.Join(model.NodeObservations, insp => insp.INS_PK, obs => obs.OBS_Inspection_FK, (insp, obs) => new { insp, obs })
					.Join(model.NodeObservationMedias, a => a.obs.OBS_PK, media => media.OMM_Observation_FK, (a, media) => new { a, media })
					.Where(a => a.media.OMM_Type == "CLI" && !string.IsNullOrEmpty(a.media.OMM_FileName) && a.a.insp.INS_StartDate == isybauInspection.StartDate && a.a.insp.NODE.OBJ_City == isybauInspection.Location)
					.Select(a => a.a.insp)
					.Distinct()
					.ToList();

				foreach (var inspection in inspectionNodes)
				{
					var node = model.Nodes.First(x => x.OBJ_PK == inspection.INS_Node_FK);

					// Nodes have no inspection direction, so null is passed and Urichtung becomes
					// empty.
					var inspectionObject = GetInspizierteAbwassertechnischeAnlage(node.OBJ_Key, node.OBJ_Type, null);
					untersuchung.InspizierteAbwassertechnischeAnlage.Add(inspectionObject);

					var films = GetFilms(model, node, inspection);
					untersuchung.Film.AddRange(films);
				}

				// A group adds a record only if at least one of its inspections has a clip with a
				// file name.
				if (untersuchung.Film.Any())
				{
					untersuchungList.Add(untersuchung);
				}
			}


			return untersuchungList;
		}

		private UntersuchungType GetUntersuchungType(ValvariaModelExport model, DateTime inspectionStartDate, String inspectionLocation)
		{
			// The contractor lookup is tied to the first job of type "TVI"; First throws if there
			// is none.
			var tviJob = model.Jobs.First(x => x.JOB_Type == "TVI");

			UntersuchungType untersuchungType = new UntersuchungType();
			untersuchungType.Inspektionsdatum = inspectionStartDate;
			untersuchungType.Inspektionsort = inspectionLocation;

			// Participants link to jobs through Jobpxs; the cast to Guid? lets the key match the
			// nullable reference column. Only a participant of type "CON" counts as the inspection
			// firm.
			var firma = model.Participants
				.Join(model.Jobpxs, part => (Guid?)part.P_PK, jobpx => jobpx.JPX_Participant_REF, (part, jobpx) => new { part, jobpx })
				.Where(a => a.jobpx.JPX_Job_FK == tviJob.JOB_PK && a.part.P_Type == "CON")
				.Select(a => a.part)
				.FirstOrDefault();

			if (firma != null)
			{
				untersuchungType.Inspektionsfirma = firma.P_Name1;
			}

			untersuchungType.Systemname = Core.Core.Application.Name;
			untersuchungType.Version = Core.Core.Application.Version;

			return untersuchungType;
		}

		private InspizierteAbwassertechnischeAnlageType GetInspizierteAbwassertechnischeAnlage(string objectName, string objectType, int? direction)
		{
			InspizierteAbwassertechnischeAnlageType inspizierteAbwassertechnischeAnlage = new InspizierteAbwassertechnischeAnlageType
			{
				Name = objectName,
				Typ = GetObjectType(objectType),
				Urichtung = GetInspectionDirection(direction),
			};

			return inspizierteAbwassertechnischeAnlage;
		}

		/// <summary>
		/// Lazy iterator run by AddRange in GetUntersuchungs; it yields one film per clip of the
		/// section inspection.
		/// </summary>
		private IEnumerable<FilmType> GetFilms(ValvariaModelExport model, SECTION section, SECINSP inspection)
		{
			var videoObservations = model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).ToList();


			var videos = videoObservations
				.Join(model.SectionObservationMedias, obs => obs.OBS_PK, media => media.OMM_Observation_FK, (obs, media) => new { obs, media })
				.Where(a => a.obs.OBS_Inspection_FK == inspection.INS_PK && a.media.OMM_Type == "CLI" && !string.IsNullOrEmpty(a.media.OMM_FileName))
				.Select(a => a.media).ToList();

			foreach (var video in videos)
			{
				// The observation that owns the clip supplies the frame rate.
				var analogCameraOperationData = videoObservations.First(x => x.OBS_PK == video.OMM_Observation_FK);

				// The range covers every observation of the inspection, not only the clip's own
				// observation. An empty text means no frame number was recorded.
				var minFrame = videoObservations.Min(x => x.OBS_TimeFrame).ToString();
				var maxFrame = videoObservations.Max(x => x.OBS_TimeFrame).ToString();

				if (string.IsNullOrEmpty(minFrame))
				{
					// Fallback: converts the earliest time counter to a frame number at the
					// configured default frame rate.
					var minTimeCtr = videoObservations.Min(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);

					minFrame = GetFrame(minTimeCtr).ToString();
				}

				// The maximum is also rebuilt from time counters when it equals the minimum. For
				// example, a single recorded frame 120 gives min and max "120", so the end is
				// taken from the latest time counter instead.
				if (string.IsNullOrEmpty(maxFrame) || maxFrame == minFrame)
				{
					var maxTimeCtr = videoObservations.Max(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);

					maxFrame = GetFrame(maxTimeCtr).ToString();
				}


				var filmType = GetFilmType(section.OBJ_Key, section.OBJ_Type, inspection.INS_InspectionDir, video.OMM_FileName, analogCameraOperationData.OBS_FrameRate, minFrame, maxFrame);

				// The base class processes the clip and may set a new Filmname through the
				// callback.
				PrepareMediaModel(video, (x) => filmType.Filmname = x, m_outputSectionDirectoryPath, null);

				yield return filmType;
			}
		}

		/// <summary>
		/// Node counterpart of the section overload: it writes to the node folder, passes no
		/// direction, and rebuilds the maximum only when it is empty.
		/// </summary>
		private IEnumerable<FilmType> GetFilms(ValvariaModelExport model, NODE node, NODINSP inspection)
		{
			var videoObservations = model.NodeObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).ToList();

			var videos = videoObservations
				.Join(model.NodeObservationMedias, obs => obs.OBS_PK, media => media.OMM_Observation_FK, (obs, media) => new { obs, media })
				.Where(a => a.obs.OBS_Inspection_FK == inspection.INS_PK && a.media.OMM_Type == "CLI" && !string.IsNullOrEmpty(a.media.OMM_FileName))
				.Select(a => a.media).ToList();

			foreach (var video in videos)
			{
				var analogCameraOperationData = videoObservations.First(x => x.OBS_PK == video.OMM_Observation_FK);

				var minFrame = videoObservations.Min(x => x.OBS_TimeFrame).ToString();
				var maxFrame = videoObservations.Max(x => x.OBS_TimeFrame).ToString();

				if (string.IsNullOrEmpty(minFrame))
				{
					var minTimeCtr = videoObservations.Min(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);

					minFrame = GetFrame(minTimeCtr).ToString();
				}

				if (string.IsNullOrEmpty(maxFrame))
				{
					var maxTimeCtr = videoObservations.Max(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);

					maxFrame = GetFrame(maxTimeCtr).ToString();
				}


				var filmType = GetFilmType(node.OBJ_Key, node.OBJ_Type, null, video.OMM_FileName, analogCameraOperationData.OBS_FrameRate, minFrame, maxFrame);

				PrepareMediaModel(video, (x) => filmType.Filmname = x, m_outputNodeDirectoryPath, null);

				yield return filmType;
			}
		}

		/// <summary>
		/// When no frame rate is known, Fps defaults to "25". The offset pairs the start frame with
		/// itself as both the time-code and MPEG frame number.
		/// </summary>
		private FilmType GetFilmType(string objectKey, string objectType, int? direction, string fileName,int? frameRate, string minFrame, string maxFrame)
		{
			FilmType filmType = new FilmType
			{
				Filmname = fileName,
				Frame = new FrameType { Fps = frameRate != null ? frameRate.ToString() : "25", Start = minFrame, Ende = maxFrame },
				Offset = new List<OffsetType>
				{
					new OffsetType
					{
						TcFrameNr = minFrame,
						MpegFrameNr = minFrame
					}
				},
				Datendatei = GetFileExportFileName(objectType),
				AbwassertechnischeAnlage = new List<AbwassertechnischeAnlageType>
				{
					new AbwassertechnischeAnlageType
					{
						Name = objectKey,
						Typ = GetObjectType(objectType),
						Urichtung = GetInspectionDirection(direction),
					}
				}
			};

			return filmType;
		}

		/// <summary>
		/// Picks the data file that holds the object by swapping the export file's extension. For
		/// example, "export.xml" becomes "export.h" for SEC, "export.lh" for LAT and "export.s" for
		/// NOD; any other type gives an empty name.
		/// </summary>
		private string GetFileExportFileName(string objType)
		{
			switch (objType)
			{
				case "SEC":
					return $"{Path.GetFileNameWithoutExtension(m_config.ExportFileName)}.h";
				case "LAT":
					return $"{Path.GetFileNameWithoutExtension(m_config.ExportFileName)}.lh";
				case "NOD":
					return $"{Path.GetFileNameWithoutExtension(m_config.ExportFileName)}.s";
			}

			return "";
		}

		/// <summary>
		/// Truncates toward zero. For example, 4.2 s at 25 fps gives 105.
		/// </summary>
		protected int GetFrame(TimeSpan timeCtr)
		{
			return (int)(timeCtr.TotalSeconds * m_config.ConfigInfo.DefaultFrameRate);
		}

		/// <summary>
		/// Direction code 1 maps to "O" and 2 maps to "U"; null or any other value gives an empty
		/// string.
		/// </summary>
		private string GetInspectionDirection(int? insInspectionDir)
		{
			if (insInspectionDir != null && insInspectionDir == 1)
			{
				return "O";
			}
			if (insInspectionDir != null && insInspectionDir == 2)
			{
				return "U";
			}

			return String.Empty;
		}

		/// <summary>
		/// LAT and BLD map to "2" and NOD maps to "3"; every other value, including SEC and null,
		/// falls to "1".
		/// </summary>
		private string GetObjectType(string objType)
		{
			switch (objType)
			{
				case "LAT":
				case "BLD":
					return "2";
				case "NOD":
					return "3";
				default:
					return "1";
			}
		}
	}
}
