/*
 * Finds the video files to play for an inspection, as a list, and the single video assigned to an
 * observation.
 */
using System.Collections.Generic;
using System.IO;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;

public interface IVideoService
{
    List<FileInfo> GetFilePathToPlayForInspection(ProjectItemDTO dto);

    FileInfo GetAssignedVideo(ObservationDTO dto);
}
