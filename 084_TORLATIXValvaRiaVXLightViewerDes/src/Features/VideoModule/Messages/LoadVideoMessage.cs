namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Messages
{
    /// <summary>
    /// Message being sent to the ViewModel in order to load a Video
    /// </summary>
    public class LoadVideoMessage
    {
        /// <summary>
        /// Path to the video file
        /// </summary>
        public string VideoPath { get; }

        /// <summary>
        /// Creates a new instance of the LoadVideoMessage
        /// </summary>
        /// <param name="videoPath">Path to the Video</param>
        public LoadVideoMessage(string videoPath)
        { 
            // The path is stored as given; no check is made that the file exists.
            this.VideoPath = videoPath;
        }

    }
}
