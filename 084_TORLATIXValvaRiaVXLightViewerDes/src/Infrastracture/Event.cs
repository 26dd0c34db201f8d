/*
 * Holds one Prism EventAggregator, reached through the EventInstance singleton and created on the
 * first read of EventAggregator. Bootstrapper registers this same instance in the container. The
 * file also defines two plain property-bag DTOs.
 */
using Prism.Events;
using Prism.Regions;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.WellKnownConst;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    public sealed class Event
    {
        internal static Event EventInstance => eventInstance;

        private Event() { }

        private static readonly Event eventInstance = new Event();
        private IEventAggregator eventAggregator;


        internal IEventAggregator EventAggregator
        {
            get { return eventAggregator ?? (eventAggregator = new EventAggregator()); }
        }
    }

    internal class VideoPositionDTO
    {
        public string TimeCtr { get; set; }
    }

    public class ProjectItemDTO 
    {
        public string ContentDocumentId { get; set; }
        public string InspectionId { get; set; }
        public int SelectedTab { get; set; }
    }
}
