/*
 * Builds FilmType entries for SECOBSMM and NODOBSMM videos, with one overload for each. Each
 * overload goes from the video to its observation, then to the inspection and the inspected
 * object. It collects every observation of that inspection and uses their lowest and highest time
 * values as the film's start and end frames. The video folder is Video/Sec or Video/Nod, prefixed
 * by the project path in absolute mode. The inherited m_config, GetObjectName, GetFilmObjectType
 * and GetFrame are used along the way.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
    internal class FilmeCreator : IsyBau2006BaseCreator
    {
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Built on the same export model; used only to turn an observation's OBS_TimeCtr into a
        /// TimeSpan when the time frame gives no value.
        /// </summary>
        private DataExchange.Base.Common.ValvariaModelStandardService m_valvariaStandardService;

        public FilmeCreator(DataExchangeContext context)
          : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_valvariaStandardService = new TORLATIX.ValvaRia.DataExchange.Base.Common.ValvariaModelStandardService(m_model);
        }

        /// <summary>
        /// Each First() call below throws InvalidOperationException if the video's observation,
        /// inspection or section is missing from the model.
        /// </summary>
        internal FilmType GetFilm(SECOBSMM video, JOB job)
        {
            var filmType = new FilmType();
            filmType.Filmname = video.OMM_FileName;
            filmType.Auftragskennung = string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;
            // FilmpfadIstAbsolut is set to "1" in Absolute mode and to "0" otherwise, and is marked
            // as specified. The project path is prefixed in Absolute mode.
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.Absolute)
            {
                filmType.Filmpfad = System.IO.Path.Combine(m_config.ProjectPath, "Video", "Sec");
                filmType.FilmpfadIstAbsolut = "1";
                filmType.FilmpfadIstAbsolutSpecified = true;
            }
            else
            {
                filmType.Filmpfad = System.IO.Path.Combine("Video", "Sec");
                filmType.FilmpfadIstAbsolut = "0";
                filmType.FilmpfadIstAbsolutSpecified = true;
            }

            var observation = m_model.SectionObservations.First(x => x.OBS_PK == video.OMM_Observation_FK);
            var inspection = m_model.SectionInspections.First(x => x.INS_PK == observation.OBS_Inspection_FK);
            // This list always contains observation itself, because its inspection was found
            // through the observation's own foreign key, so Min and Max below never run on an
            // empty sequence.
            var observations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).ToList();
            var sec = m_model.Sections.First(x => x.OBJ_PK == inspection.INS_Section_FK);

            filmType.Videoablagereferenz = inspection.INS_VideoRef ?? string.Empty;

            // Frames come from OBS_TimeFrame first; the text form of the minimum and maximum is
            // what gets written.
            var minFrame = observations.Min(x => x.OBS_TimeFrame).ToString();
            var maxFrame = observations.Max(x => x.OBS_TimeFrame).ToString();

            // An empty result falls back to the time counters: the smallest TimeSpan from
            // GetTimeCtrModel is converted with GetFrame. Start and end fall back independently of
            // each other.
            if (string.IsNullOrEmpty(minFrame))
            {
                var minFrameSpan = observations.Min(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);
                var minframeInt = GetFrame(minFrameSpan);
                minFrame = minframeInt.ToString();
            }

            if (string.IsNullOrEmpty(maxFrame))
            {
                var maxFrameSpan = observations.Max(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);
                var maxframeInt = GetFrame(maxFrameSpan);
                maxFrame = maxframeInt.ToString();
            }

            // The frame rate is read only from the video's own observation, not from the other
            // observations of the inspection; with no rate it is "25".
            filmType.Frame = new FrameType
            {
                fps = observation.OBS_FrameRate?.ToString() ?? "25",
                Start = minFrame,
                Ende = maxFrame
            };
            // The two offsets pair the start frame and the end frame, with the timecode and MPEG
            // frame numbers set to the same value.
            var offset1 = new OffsetType { TcFrameNr = minFrame, MPEGFrameNr = minFrame };
            var offset2 = new OffsetType { TcFrameNr = maxFrame, MPEGFrameNr = maxFrame };

            filmType.Offsets = new List<OffsetType> { offset1, offset2 };

            var filmObjekt = new FilmObjektType
            {
                Objektbezeichnung = GetObjectName(sec),
                Strang = m_config.IsAustrianProject ? sec.OBJ_Group : null,
                Typ = GetFilmObjectType((sec.OBJ_Type)),
                Inspektionsrichtung = inspection.INS_InspectionDir == 1 ? "O" :
                    inspection.INS_InspectionDir == 2 ? "U" : string.Empty
            };

            filmType.FilmObjekte = new List<FilmObjektType> { filmObjekt };
            return filmType;
        }

        /// <summary>
        /// Same steps as the section overload, but reading node observations, node inspections and
        /// nodes, and using the Video/Nod folder; the film object gets no inspection direction.
        /// </summary>
        internal FilmType GetFilm(NODOBSMM video, JOB job)
        {
            var filmType = new FilmType();
            filmType.Filmname = video.OMM_FileName;
            filmType.Auftragskennung = string.IsNullOrEmpty(job.JOB_ContractNumber) ? "000001" : job.JOB_ContractNumber;
            // Absolute mode combines ProjectPath with Video and Nod and sets the flag to "1";
            // otherwise the relative Video/Nod path is used with flag "0". In both cases the flag
            // is marked specified.
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.Absolute)
            {
                filmType.Filmpfad = System.IO.Path.Combine(m_config.ProjectPath, "Video", "Nod");
                filmType.FilmpfadIstAbsolut = "1";
                filmType.FilmpfadIstAbsolutSpecified = true;
            }
            else
            {
                filmType.Filmpfad = System.IO.Path.Combine("Video", "Nod");
                filmType.FilmpfadIstAbsolut = "0";
                filmType.FilmpfadIstAbsolutSpecified = true;
            }

            // These three First() calls throw InvalidOperationException if the chain from video to
            // observation to inspection to node is broken.
            var observation = m_model.NodeObservations.First(x => x.OBS_PK == video.OMM_Observation_FK);
            var inspection = m_model.NodeInspections.First(x => x.INS_PK == observation.OBS_Inspection_FK);
            var observations = m_model.NodeObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).ToList();
            var node = m_model.Nodes.First(x => x.OBJ_PK == inspection.INS_Node_FK);

            filmType.Videoablagereferenz = inspection.INS_VideoRef ?? string.Empty;

            var minFrame = observations.Min(x => x.OBS_TimeFrame).ToString();
            var maxFrame = observations.Max(x => x.OBS_TimeFrame).ToString();

            // Same independent fallback to the time counters as in the section overload.
            if (string.IsNullOrEmpty(minFrame))
            {
                var minFrameSpan = observations.Min(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);
                var minframeInt = GetFrame(minFrameSpan);
                minFrame = minframeInt.ToString();
            }

            if (string.IsNullOrEmpty(maxFrame))
            {
                var maxFrameSpan = observations.Max(x => m_valvariaStandardService.GetTimeCtrModel(x.OBS_TimeCtr).TimeSpan);
                var maxframeInt = GetFrame(maxFrameSpan);
                maxFrame = maxframeInt.ToString();
            }

            filmType.Frame = new FrameType
            {
                fps = observation.OBS_FrameRate?.ToString() ?? "25",
                Start = minFrame,
                Ende = maxFrame
            };
            var offset1 = new OffsetType { TcFrameNr = minFrame, MPEGFrameNr = minFrame };
            var offset2 = new OffsetType { TcFrameNr = maxFrame, MPEGFrameNr = maxFrame };

            filmType.Offsets = new List<OffsetType> { offset1, offset2 };

            // Objektbezeichnung and Typ come from the inherited helpers, applied to the node.
            var filmObjekt = new FilmObjektType
            {
                Objektbezeichnung = GetObjectName(node),
                Strang = m_config.IsAustrianProject ? node.OBJ_Group : null,
                Typ = GetFilmObjectType((node.OBJ_Type))
            };
            filmType.FilmObjekte = new List<FilmObjektType> { filmObjekt };
            return filmType;
        }
    }
}
