namespace TORLATIX.ValvaRia.AI.SDK.Interfaces
{
    using Models;

    /// <summary>
    /// Live Recorder interface. Used to grab frames from e.g. a video source or a camera stream. 
    /// </summary>
    public interface ILiveRecorder
    {
        /// <summary>
        /// Grabs a single frame from a video source or a device.
        /// </summary>
        /// <returns>A @VideoFrame object.</returns>
        VideoFrame GetRecordFrame();
    }
}
