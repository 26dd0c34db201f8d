/*
 * Returns photo models for an inspection, from a ProjectItemDTO, or for an observation, from an
 * ObservationPhotosDTO.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;

public interface IPhotoService
{
    List<PhotoModel> GetPhotoForInspection(ProjectItemDTO dto);

    List<PhotoModel> GetPhotosForObservation(ObservationPhotosDTO dto);
}
