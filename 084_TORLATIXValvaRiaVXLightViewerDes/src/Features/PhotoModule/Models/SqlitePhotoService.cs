/*
 * Builds sorted photo lists from the SQLite project database for an inspection or for a single
 * observation. Each method turns the id into a Guid and looks it up in a service's Guid map to
 * find its data type. Section and Lateral records are read from the SECOBS tables, Node records
 * from the NODOBS tables. Multimedia rows with no deletion marker and a type starting with "PI"
 * become PhotoModel objects. Each takes its distance from the parent observation, a path under
 * Projects\<project key>\Picture, and its own sort order. The list is then sorted by distance and
 * sort order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;
using System.IO;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models
{
    class SqlitePhotoService : IPhotoService
    {
        /// <summary>
        /// Both services are used only for their Guid maps. They must be the SQLite
        /// implementations, because the methods cast them to SqliteProjectService and
        /// SqliteObservationService, and that cast throws InvalidCastException for any other type.
        /// </summary>
        private IProjectService m_projDataService;
        private IObservationService m_obsDataService;

        public SqlitePhotoService(IProjectService projService, IObservationService obsService) 
        { 
            m_projDataService = projService;
            m_obsDataService = obsService;
        }

        public List<PhotoModel> GetPhotoForInspection(ProjectItemDTO dto)
        {
            var photoModels = new List<PhotoModel>();
            // An InspectionId of "0" is treated as no inspection and yields an empty list, as a
            // null DTO does.
            if (dto == null || dto.InspectionId.Equals("0"))
            {
                return photoModels;
            }

            using (var context = SqliteContext.Create())
            {
                SQLite.SQLiteConnection db = context.Connection;

                string fullPath = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, @"..\")).FullName;
                string projectName = db.Table<Infrastracture.SqliteProjectEntityModels.PROJECT>().FirstOrDefault().PRJ_Key;

                // An id that is not a Guid also yields an empty list instead of an exception.
                if (!Guid.TryParse(dto.InspectionId, out var guid))
                {
                    return photoModels;
                }

                // The map decides which table pair holds this inspection's observations. Data
                // types other than Section, Lateral and Node reach the default case and return an
                // empty list.
                var dataType = ((SqliteProjectService)m_projDataService).GuidMap[guid];

                switch (dataType)
                {
                case WellKnownConst.DataType.Section:
                case WellKnownConst.DataType.Lateral:
                    // Observations are loaded into memory first. Their keys then filter the
                    // multimedia rows, and their distances are looked up for each photo.
                    var observations = db.Table<SECOBS>().Where(obs => obs.OBS_Inspection_FK.Equals(guid)).ToList();
                    var obsPkList = observations.Select(obs => obs.OBS_PK);
                    // ToList runs the query before Select, so the projection runs in memory over
                    // rows that passed the type and deletion filters.
                    photoModels = db.Table<SECOBSMM>().Where(obsmm => obsmm.OMM_deleted == null && obsmm.OMM_Type.StartsWith("PI") && obsPkList.Contains(obsmm.OMM_Observation_FK)).ToList()
                        .Select(obsmm =>
                        {
                            var photoModel = new PhotoModel();
                            // Id is 0 for every photo built in this class, which is why its
                            // comparison has no Id tie-breaker. FileName keeps its extension, and
                            // no check is made that the file exists.
                            photoModel.Id = 0;
                            photoModel.FileName = obsmm.OMM_FileName;
                            // Example: project key P1 and file a.jpg give <parent of working
                            // directory>\Projects\P1\Picture\Sec\a.jpg. Node photos use
                            // Picture\Nod instead.
                            photoModel.FullPath = Path.Combine(fullPath, "Projects", projectName, @"Picture\Sec", obsmm.OMM_FileName);
                            // Every row here passed the key filter above, so its parent
                            // observation is in the loaded list.
                            photoModel.Distance = (decimal)observations.FirstOrDefault(obs => obs.OBS_PK == obsmm.OMM_Observation_FK).OBS_Distance;
                            photoModel.SortOrder = obsmm.OMM_SortOrder;
                            return photoModel;
                        })
                        .ToList();
                    break;
                case WellKnownConst.DataType.Node:
                    var nodObservations = db.Table<NODOBS>().Where(obs => obs.OBS_Inspection_FK.Equals(guid)).ToList();
                    var nodObsPkList = nodObservations.Select(obs => obs.OBS_PK);
                    photoModels = db.Table<NODOBSMM>().Where(obsmm => obsmm.OMM_deleted == null && obsmm.OMM_Type.StartsWith("PI") && nodObsPkList.Contains(obsmm.OMM_Observation_FK)).ToList()
                        .Select(obsmm =>
                        {
                            var photoModel = new PhotoModel();
                            photoModel.Id = 0;
                            photoModel.FileName = obsmm.OMM_FileName;
                            photoModel.FullPath = Path.Combine(fullPath, "Projects", projectName, @"Picture\Nod", obsmm.OMM_FileName);
                            photoModel.Distance = (decimal)nodObservations.FirstOrDefault(obs => obs.OBS_PK == obsmm.OMM_Observation_FK).OBS_Distance;
                            photoModel.SortOrder = obsmm.OMM_SortOrder;
                            return photoModel;
                        })
                        .ToList();
                    break;
                default:
                    return photoModels;
                }

                photoModels.Sort(ComparePhotoByDistanceAndSortOrder);
                return photoModels;
            }
        }

        public List<PhotoModel> GetPhotosForObservation(ObservationPhotosDTO dto)
        {
            var photoModels = new List<PhotoModel>();
            // A null DTO, or a null or empty ObservationId, yields an empty list.
            if (string.IsNullOrEmpty(dto?.ObservationId))
            {
                return photoModels;
            }

            using (var context = SqliteContext.Create())
            {
                SQLite.SQLiteConnection db = context.Connection;

                string fullPath = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, @"..\")).FullName;
                string projectName = db.Table<Infrastracture.SqliteProjectEntityModels.PROJECT>().FirstOrDefault().PRJ_Key;

                // Guid.Parse throws FormatException on a string that is not a Guid, so this path
                // needs a well-formed id, unlike the inspection path.
                var guid = Guid.Parse(dto.ObservationId);
                var dataType = ((SqliteObservationService)m_obsDataService).GuidMap[guid];

                switch (dataType)
                {
                case WellKnownConst.DataType.Section:
                case WellKnownConst.DataType.Lateral:
                    var observation = db.Table<SECOBS>().FirstOrDefault(obs => obs.OBS_PK.Equals(guid));
                    photoModels = db.Table<SECOBSMM>().Where(obsmm => obsmm.OMM_deleted == null && obsmm.OMM_Type.StartsWith("PI") && obsmm.OMM_Observation_FK.Equals(guid)).ToList()
                        .Select(obsmm =>
                        {
                            var photoModel = new PhotoModel();
                            photoModel.Id = 0;
                            photoModel.FileName = obsmm.OMM_FileName;
                            photoModel.FullPath = Path.Combine(fullPath, "Projects", projectName, @"Picture\Sec", obsmm.OMM_FileName);
                            // All photos share the single observation's distance, so their order
                            // comes from sort order alone.
                            photoModel.Distance = (decimal)observation.OBS_Distance;
                            photoModel.SortOrder = obsmm.OMM_SortOrder;
                            return photoModel;
                        })
                        .ToList();
                    break;
                case WellKnownConst.DataType.Node:
                    var nodObservation = db.Table<NODOBS>().FirstOrDefault(obs => obs.OBS_PK.Equals(guid));
                    photoModels = db.Table<NODOBSMM>().Where(obsmm => obsmm.OMM_deleted == null && obsmm.OMM_Type.StartsWith("PI") && obsmm.OMM_Observation_FK.Equals(guid)).ToList()
                        .Select(obsmm =>
                        {
                            var photoModel = new PhotoModel();
                            photoModel.Id = 0;
                            photoModel.FileName = obsmm.OMM_FileName;
                            photoModel.FullPath = Path.Combine(fullPath, "Projects", projectName, @"Picture\Nod", obsmm.OMM_FileName);
                            photoModel.Distance = (decimal)nodObservation.OBS_Distance;
                            photoModel.SortOrder = obsmm.OMM_SortOrder;
                            return photoModel;
                        })
                        .ToList();
                    break;
                default:
                    return photoModels;
                }

                photoModels.Sort(ComparePhotoByDistanceAndSortOrder);
                return photoModels;
            }
        }

        private int ComparePhotoByDistanceAndSortOrder(PhotoModel p1, PhotoModel p2)
        {
            int distanceComparison = p1.Distance.CompareTo(p2.Distance);
            if (distanceComparison == 0)
            {
                // Equal distances fall back to sort order. For example, two photos at 4.0 with
                // sort orders 3 and 1 put the second first. Photos equal in both keys have no
                // fixed order, because List.Sort is not stable.
                return p1.SortOrder.CompareTo(p2.SortOrder);
            }

            return distanceComparison;
        }
    }
}
