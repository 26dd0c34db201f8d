/*
 * Resolves the clip video files of pipe-inspection observations from a SQLite project database and
 * maps them to paths under the project's folder. Both public methods open their own context, use
 * the key of the first PROJECT row to build Projects\<key> one level above the working directory,
 * and ask the injected project service's GuidMap whether the inspection is a section or a node.
 * Section and node data follow the same steps on separate tables (SECOBS/SECOBSMM or
 * NODOBS/NODOBSMM) and separate folders (Video\Sec or Video\Nod).
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models
{
    internal class SqliteVideoService : IVideoService
    {
        /// <summary>
        /// Only used by casting it to SqliteProjectService to reach GuidMap, so the service passed
        /// in must be of that type.
        /// </summary>
        private IProjectService m_dataService;
        public SqliteVideoService(IProjectService service)
        {
            m_dataService = service;
        }

        /// <summary>
        /// Returns the clip that is active at the given observation, or null when the id is "0",
        /// not a GUID, matches no observation or no clip precedes it.
        /// </summary>
        public FileInfo GetAssignedVideo(ObservationDTO dto)
        {
            if (dto == null || dto.ObservationId.Equals("0"))
                return null;

            if (!Guid.TryParse(dto.ObservationId, out Guid obsPk))
                return null;

            Guid? inspectionPk = null;
            using (var ctx = SqliteContext.Create())
            {
                var conn = ctx.Connection;
                // The parent of the working directory is the root, so a working directory of
                // App\bin gives App\Projects\<key> below.
                string currentDir = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "..\\")).FullName;

                string newProjectKey = conn.Table<PROJECT>().FirstOrDefault().PRJ_Key;
                // Section observations are looked up first; only when none matches is the node
                // table tried for the inspection key.
                SECOBS obs = conn.Table<SECOBS>().FirstOrDefault(t => t.OBS_PK == obsPk);
                if (obs == null)
                    inspectionPk = conn.Table<NODOBS>().FirstOrDefault(t => t.OBS_PK == obsPk)?.OBS_Inspection_FK;
                else
                    inspectionPk = obs.OBS_Inspection_FK;

                if (!inspectionPk.HasValue)
                    return null;

                // The inspection type from GuidMap, not the table the observation was found in,
                // picks the node or section lookup; any type other than Node goes to the section
                // path.
                WellKnownConst.DataType dataType = ((SqliteProjectService)m_dataService).GuidMap[inspectionPk.Value];

                string newProjectDir = Path.Combine(currentDir, "Projects", newProjectKey);
                if (dataType == WellKnownConst.DataType.Node)
                    return GetNodeObservationActiveVideoFile(conn, obsPk, newProjectDir);

                return GetSectionObservationActiveVideoFile(conn, obsPk, newProjectDir);
            }

        }

        /// <summary>
        /// Lists every clip of an inspection: null for a missing dto or id "0", but an empty list
        /// when the id is not a GUID.
        /// </summary>
        public List<FileInfo> GetFilePathToPlayForInspection(ProjectItemDTO dto)
        {
            if (dto == null || dto.InspectionId.Equals("0"))
                return null;

            if (!Guid.TryParse(dto.InspectionId, out Guid inspectionPk))
                return new List<FileInfo>();

            using (var ctx = SqliteContext.Create())
            {
                var conn = ctx.Connection;
                string currentDir = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "..\\")).FullName;

                string newProjectKey = conn.Table<PROJECT>().FirstOrDefault().PRJ_Key;
                WellKnownConst.DataType inspectionType = ((SqliteProjectService)m_dataService).GuidMap[inspectionPk];
                List<FileInfo> files = new List<FileInfo>();
                

                string newProjectDir = Path.Combine(currentDir, "Projects", newProjectKey);

                // Types other than Section and Node leave the list empty.
                switch (inspectionType)
                {
                    case WellKnownConst.DataType.Section:
                        // AddRange enumerates the lazy iterator here, so its queries run while the
                        // context is still open.
                        files.AddRange(PrepareSectionMedias(conn, inspectionPk, newProjectDir));
                        break;
                    case WellKnownConst.DataType.Node:
                        files.AddRange(PrepareNodeMedias(conn, inspectionPk, newProjectDir));
                        break;
                }
                return files;
            }
        }

        /// <summary>
        /// Keeps the non-deleted observations of the inspection, then the non-deleted "CLI" media
        /// rows attached to them, yielding one file per row under Video\Sec in query order.
        /// </summary>
        private IEnumerable<FileInfo> PrepareSectionMedias(SQLite.SQLiteConnection conn, Guid inspectionPk, string projectDir)
        {
            var observations = conn.Table<SECOBS>().Where(obs => obs.OBS_Inspection_FK.Equals(inspectionPk)).Where(obs => !obs.OBS_Deleted.HasValue).ToList()
                .Select(obs => obs.OBS_PK);

            var obsmm = conn.Table<SECOBSMM>().Where(obsmm => !obsmm.OMM_deleted.HasValue).Where(obsmm => obsmm.OMM_Type.Equals("CLI"))
                .Where(obsmm => observations.Contains(obsmm.OMM_Observation_FK)).ToList();

            foreach (var item in obsmm)
            {
                yield return new FileInfo(Path.Combine(projectDir, $"Video\\Sec", item.OMM_FileName));
            }
        }

        /// <summary>
        /// The active clip is the one on the observation with the highest sort order at or before
        /// the selected one. Example: observations with sort orders 1, 2 and 3, clips on 1 and 2,
        /// selection at 3: the clip of 2 is returned.
        /// </summary>
        private FileInfo GetSectionObservationActiveVideoFile(SQLite.SQLiteConnection conn, Guid observationPk, string projectDir)
        {
            var observation = conn.Table<SECOBS>().FirstOrDefault(t => t.OBS_PK == observationPk);

            // Deleted observations and deleted clips are filtered here, as in the inspection
            // listing.
            var allClosedObs = conn.Table<SECOBS>().Where(t => t.OBS_Inspection_FK == observation.OBS_Inspection_FK && t.OBS_SortOrder <= observation.OBS_SortOrder).Where(t => !t.OBS_Deleted.HasValue).ToList();
            var obsPks = allClosedObs.Select(t => t.OBS_PK).ToList();

            var videos = conn.Table<SECOBSMM>().Where(t => !t.OMM_deleted.HasValue).Where(t => obsPks.Contains(t.OMM_Observation_FK) && t.OMM_Type == "CLI").ToList();

            // When an observation has several clips, only the first one returned by the query
            // counts.
            var activeSortOrder = allClosedObs.Select(t => new { t.OBS_SortOrder, OBSMM = videos.FirstOrDefault(x => x.OMM_Observation_FK == t.OBS_PK) }).Where(t => t.OBSMM != null)
                .OrderByDescending(t => t.OBS_SortOrder).FirstOrDefault()?.OBSMM?.OMM_FileName;

            if (activeSortOrder != null)
            {
                return new FileInfo(Path.Combine(projectDir, $"Video\\Sec", activeSortOrder));
            }

            return null;
        }

        /// <summary>
        /// Node counterpart of PrepareSectionMedias, reading NODOBS/NODOBSMM and building paths
        /// under Video\Nod.
        /// </summary>
        private IEnumerable<FileInfo> PrepareNodeMedias(SQLite.SQLiteConnection conn, Guid inspectionPk, string projectDir)
        {
            var nodObservations = conn.Table<NODOBS>().Where(obs => obs.OBS_Inspection_FK.Equals(inspectionPk)).Where(obs => !obs.OBS_Deleted.HasValue).ToList()
                .Select(obs => obs.OBS_PK);

            var obsmm = conn.Table<NODOBSMM>().Where(obsmm => !obsmm.OMM_deleted.HasValue).Where(obsmm => obsmm.OMM_Type.Equals("CLI"))
                .Where(obsmm => nodObservations.Contains(obsmm.OMM_Observation_FK)).ToList();

            foreach (var item in obsmm)
            {
                yield return new FileInfo(Path.Combine(projectDir, $"Video\\Nod", item.OMM_FileName));
            }
        }

        /// <summary>
        /// Node counterpart of GetSectionObservationActiveVideoFile, with the same sort-order rule
        /// and the same skipping of deleted observations and clips.
        /// </summary>
        private FileInfo GetNodeObservationActiveVideoFile(SQLite.SQLiteConnection conn, Guid observationPk, string projectDir)
        {
            var observation = conn.Table<NODOBS>().FirstOrDefault(t => t.OBS_PK == observationPk);

            var allClosedObs = conn.Table<NODOBS>().Where(t => t.OBS_Inspection_FK == observation.OBS_Inspection_FK && t.OBS_SortOrder <= observation.OBS_SortOrder).Where(t => !t.OBS_Deleted.HasValue).ToList();
            var obsPks = allClosedObs.Select(t => t.OBS_PK).ToList();

            var videos = conn.Table<NODOBSMM>().Where(t => !t.OMM_deleted.HasValue).Where(t => obsPks.Contains(t.OMM_Observation_FK) && t.OMM_Type == "CLI").ToList();

            var activeSortOrder = allClosedObs.Select(t => new { t.OBS_SortOrder, OBSMM = videos.FirstOrDefault(x => x.OMM_Observation_FK == t.OBS_PK) }).Where(t => t.OBSMM != null)
                .OrderByDescending(t => t.OBS_SortOrder).FirstOrDefault()?.OBSMM?.OMM_FileName;

            // Null here means no earlier or current node observation has a clip.
            if (activeSortOrder != null)
            {
                return new FileInfo(Path.Combine(projectDir, $"Video\\Nod", activeSortOrder));
            }

            return null;
        }

    }
}
