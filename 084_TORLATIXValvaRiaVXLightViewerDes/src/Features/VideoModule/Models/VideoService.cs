/*
 * Finds video files for observations and inspections through a Lucene-backed context. Each public
 * method opens and disposes its own LuceneContext. Files are resolved under "Projects/<project
 * path>" in the parent of the current working directory. For an observation, the method returns
 * the video attached to the nearest observation in the same inspection whose sort order is at or
 * below its own. For an inspection, it returns every VIDEO media entry. A missing or non-numeric
 * observation id, or an empty inspection id, yields null.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models
{
    public class VideoService : IVideoService
    {

        public FileInfo GetAssignedVideo(ObservationDTO dto)
        {
            int id;
            if (string.IsNullOrEmpty(dto?.ObservationId) || !int.TryParse(dto.ObservationId, out id))
            {
                return null;
            }

            // The path is relative to the process working directory, not the executable's folder,
            // so the result depends on where the process was started.
            DirectoryInfo di = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "../"));
            string FullPath = di.FullName;

            using (LuceneContext luceneContext = LuceneContext.Create())
            {
                var projectPath = luceneContext.Project.Path;

                var observation = luceneContext.Observations.FirstOrDefault(t => t.Id == id);
                if (observation == null)
                {
                    return null;
                }

                // Every observation of the same inspection is a candidate source for the video.
                var inspObservations = luceneContext.Observations.Where(t => t.InspectionDocumentId == observation.InspectionDocumentId).ToList();

                var videoFileName = GetObservationActiveVideoFileName(luceneContext, observation, inspObservations);

                return videoFileName == null
                    ? null
                    : new FileInfo(Path.Combine(FullPath, "Projects", projectPath, videoFileName));
            }
        }

        private string GetObservationActiveVideoFileName(LuceneContext luceneContext, ObservationDocument observation, List<ObservationDocument> inspObservations)
        {
            // The OBS_SortOrder column index is taken from the target observation and reused for
            // every candidate, so all candidates are read with that same column layout.
            var idxSortOrder = observation.BoundColumns.ToList().IndexOf("OBS_SortOrder");
            // A sort order that fails to parse leaves obsSortOrder at 0.
            int.TryParse(observation.BoundValues.ElementAt(observation.BoundColumns.ToList().IndexOf("OBS_SortOrder")), out int obsSortOrder);

            // Example: sort orders 1 (video a), 2 (no video) and 3 (the target, with no video) are
            // filtered to those at or below 3 and ordered 3, 2, 1. The first one with a video
            // gives a.
            var videoFileName = inspObservations
                .Select(t => new
                {
                    SortOrder = int.TryParse(t.BoundValues.ElementAt(idxSortOrder), out int sortOrder) ? sortOrder : 0,
                    VideoFileName = luceneContext.Media.FirstOrDefault(x => x.ContentType == "VIDEO" && x.ObservationDocumentId == t.Id.ToString())?.FileName
                })
                .Where(t => t.SortOrder <= obsSortOrder)
                .OrderByDescending(t => t.SortOrder)
                .Where(t => t.VideoFileName != null)
                ?.FirstOrDefault()?.VideoFileName;

            return videoFileName;
        }

        public List<FileInfo> GetFilePathToPlayForInspection(ProjectItemDTO dto)
        {
            if (string.IsNullOrEmpty(dto?.InspectionId))
            {
                return null;
            }

            DirectoryInfo di = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "../"));
            string FullPath = di.FullName;

            string id = dto.InspectionId;
            using (LuceneContext luceneContext = LuceneContext.Create())
            {
                var projectPath = luceneContext.Project.Path;

                // int.Parse runs inside the filter, so a non-numeric InspectionId throws instead
                // of returning null.
                var mediaList = luceneContext.Media.Where(f => f.ContentType == "VIDEO" && f.InspectionDocumentId == int.Parse(id)).ToList();
                if (mediaList == null)
                {
                    return null;
                }

                List<FileInfo> result = new List<FileInfo>();
                mediaList.ForEach(t =>
                {
                    result.Add(new FileInfo(Path.Combine(FullPath, "Projects", projectPath, t.FileName)));
                });

                return result;
            }
        }
    }
}
