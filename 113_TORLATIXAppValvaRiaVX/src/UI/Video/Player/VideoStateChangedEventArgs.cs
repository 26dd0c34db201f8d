/*
 * Immutable pair of the previous and new video state; PreviousState is nullable, so a change can
 * be reported with no earlier state.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    public class VideoStateChangedEventArgs
    {
        public VideoStateChangedEventArgs(VideoState? previousState, VideoState newState)
        {
            PreviousState = previousState;
            NewState = newState;
        }

        public VideoState? PreviousState { get; }
        public VideoState NewState { get; }
    }
}
