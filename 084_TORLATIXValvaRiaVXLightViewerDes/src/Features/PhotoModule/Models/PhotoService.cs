/*
 * Builds sorted photo lists for an inspection or for an observation from the media index. Each
 * method opens a context and selects media entries of content type "PIC" that match the given id.
 * It resolves each file under a Projects folder beside the working directory, drops entries whose
 * file is missing, and copies the rest into PhotoModel objects. Both methods sort with the same
 * comparison: distance, then sort order, then Id. A null DTO yields an empty list.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models
{
    public class PhotoService : IPhotoService
    {
        public List<PhotoModel> GetPhotoForInspection(ProjectItemDTO dto)
        {
            if (dto == null)
            {
                return new List<PhotoModel>();
            }

            var inspectionId = dto.InspectionId;

            string fullPath = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, @"../")).FullName;

            using (var context = LuceneContext.Create())
            {
                var indexPath = context.Project.Path;
                // InspectionId arrives as a string and is parsed to int for the comparison, so a
                // non-numeric id makes int.Parse throw FormatException.
                var mediaDocuments = context.Media.Where(f => f.ContentType == "PIC" && f.InspectionDocumentId == int.Parse(inspectionId)).ToList();
                decimal distance;
                var photoModels = new List<PhotoModel>();
                foreach (var item in mediaDocuments)
                {
                    var photoModel = new PhotoModel();
                    photoModel.FullPath = Path.Combine(fullPath, "Projects", indexPath, item.FileName);
                    // Entries whose file is absent on disk are skipped, so the list can be shorter
                    // than the query result.
                    if (!File.Exists(photoModel.FullPath))
                    {
                        continue;
                    }

                    photoModel.Id = item.Id;
                    // Keeps only the bare name, without folder or extension: "P001.jpg" becomes
                    // "P001".
                    photoModel.FileName = Path.GetFileNameWithoutExtension(item.FileName);
                    photoModel.Unit = item.Unit;
                    // Parses with the invariant culture, so a dot is the decimal separator
                    // whatever the machine locale. "1,234.5" becomes 1234.5, while null or
                    // unparsable text becomes 0, which places those photos before any positive
                    // distance.
                    photoModel.Distance = decimal.TryParse(item.Distance, NumberStyles.Number, CultureInfo.InvariantCulture, out distance) ? distance : decimal.Zero;
                    photoModel.TimeCtr = item.TimeCtr;
                    photoModel.Description = item.Description;
                    photoModel.SortOrder = item.SortOrder;
                    photoModels.Add(photoModel);
                }

                photoModels.Sort(ComparePhotoByDistanceSortOrderAndId);

                return photoModels;
            }
        }

        public List<PhotoModel> GetPhotosForObservation(ObservationPhotosDTO dto)
        {
            if (dto == null)
            {
                return new List<PhotoModel>();
            }

            var observationId = dto.ObservationId;
            string fullPath = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "../")).FullName;

            using (var context = LuceneContext.Create())
            {
                var indexPath = context.Project.Path;
                // ObservationId is compared as it is, with no parsing, unlike the inspection id
                // above.
                var mediaDocuments = context.Media.Where(f => f.ContentType == "PIC" && f.ObservationDocumentId == observationId).ToList();
                decimal distance;
                var photoModels = new List<PhotoModel>();
                foreach (var item in mediaDocuments)
                {
                    var photoModel = new PhotoModel();
                    photoModel.FullPath = Path.Combine(fullPath, "Projects", indexPath, item.FileName);
                    if (!File.Exists(photoModel.FullPath))
                    {
                        continue;
                    }

                    photoModel.Id = item.Id;
                    photoModel.FileName = Path.GetFileNameWithoutExtension(item.FileName);
                    photoModel.Unit = item.Unit;
                    photoModel.Distance = decimal.TryParse(item.Distance, NumberStyles.Number, CultureInfo.InvariantCulture, out distance) ? distance : decimal.Zero;
                    photoModel.TimeCtr = item.TimeCtr;
                    photoModel.Description = item.Description;
                    photoModel.SortOrder = item.SortOrder;
                    photoModels.Add(photoModel);
                }

                photoModels.Sort(ComparePhotoByDistanceSortOrderAndId);

                return photoModels;
            }
        }

        /// <summary>
        /// 先按Distance排序, 再按照Sortorder, 最后按Id排序
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        private int ComparePhotoByDistanceSortOrderAndId(PhotoModel p1, PhotoModel p2)
        {
            // Example: two photos at distance 3.0 tie, so their sort orders 2 and 1 decide and the
            // second photo comes first. Id breaks any remaining tie, so List.Sort, which is not
            // stable, still gives a fixed order when ids differ.
            int distanceComparison = p1.Distance.CompareTo(p2.Distance);
            if (distanceComparison == 0)
            {
                int sortorderComparison = p1.SortOrder.CompareTo(p2.SortOrder);
                if (sortorderComparison == 0)
                {
                    return p1.Id.CompareTo(p2.Id);
                }
                return sortorderComparison;
            }

            return distanceComparison;
        }
    }
}
