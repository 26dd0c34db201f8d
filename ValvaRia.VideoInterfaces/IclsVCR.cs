// ValvaRia.VideoInterfaces: the video recorder (TORLATIX.Tech.Multimedia.clsVCR) as the device layer sees it,
// written from ValvaRiaCOMM's calls: the recorder's instance, the distance shown in its overlay and the
// distances written to the video index file while recording.
namespace ValvaRia.VideoInterfaces
{
    public interface IclsVCR
    {
        int InstanceID { get; }
        /// <summary>Unit of the overlay distance (the COMM's SetDistanceUnit argument).</summary>
        int OSDDistanceUnit { get; set; }
        double OSDDistance { get; set; }
        void WriteToIndexFile(double lateralDistance, double mainDistance);
    }
}
