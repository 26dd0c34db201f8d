namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    /// <summary>Published when an observation is chosen: the video goes to its position.</summary>
    public class ObservationDTO
    {
        public string ObservationId { get; set; }
    }

    /// <summary>Published when the photos of an observation are to be shown.</summary>
    public class ObservationPhotosDTO
    {
        public string ObservationId { get; set; }
    }

    /// <summary>Published when a project item (section, node) has no inspection: its own data are shown instead.</summary>
    public class MissingInspectionEventArgs
    {
        public string ItemId { get; set; }
    }
}
