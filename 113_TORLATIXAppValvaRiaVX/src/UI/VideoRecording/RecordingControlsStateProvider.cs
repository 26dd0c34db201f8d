/*
 * Maps each recorder state to the recording controls it enables and wraps the result in
 * RecordingControlStates. Recording enables Pause and Stop, Paused enables Record and Stop, and
 * NotInitialized enables none.
 */
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    public class RecordingControlsStateProvider
    {
        private readonly Dictionary<VideoRecorderState, IEnumerable<RecordingControlType>> _stateToEnabledControls =
            new Dictionary<VideoRecorderState, IEnumerable<RecordingControlType>>()
            {
                {VideoRecorderState.NotInitialized, new RecordingControlType[0] },
                {VideoRecorderState.Playing, new RecordingControlType[1] },
                {VideoRecorderState.Recording, new RecordingControlType[] { RecordingControlType.Pause, RecordingControlType.Stop } },
                {VideoRecorderState.Paused, new RecordingControlType[] { RecordingControlType.Record, RecordingControlType.Stop } },
            };

        public RecordingControlStates GetEnabledControls(VideoRecorderState videoState)
        {
            // For a state with no entry, TryGetValue leaves controls null, which
            // RecordingControlStates reports as every control disabled.
            _stateToEnabledControls.TryGetValue(videoState, out var controls);
            return new RecordingControlStates(controls);
        }
    }
}
