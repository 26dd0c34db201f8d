/*
 * Gives the playback buttons that are allowed in each video state. The provider looks the state up
 * in a fixed table and wraps the result in VideoControlStates, which answers whether one control
 * type is in that set. States missing from the table, such as Closed or Error, give a null set, so
 * every control then reports as disabled.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class VideoControlStateProvider
    {
        /// <summary>
        /// Playing omits Play and PlayingBackwards omits PlayReverse, so the button for the current
        /// direction is off; Stopped allows only Play and TakePicture.
        /// </summary>
        private readonly Dictionary<VideoState, IEnumerable<VideoControlType>> _stateToEnabledControls =
            new Dictionary<VideoState, IEnumerable<VideoControlType>>()
            {
                {
                    VideoState.PlayingBackwards,
                    new []
                    {
                        VideoControlType.Play,
                        VideoControlType.Pause,
                        VideoControlType.Stop,
                        VideoControlType.TakePicture
                    }
                },
                {
                    VideoState.Playing,
                    new []
                    {
                        VideoControlType.PlayReverse,
                        VideoControlType.Pause,
                        VideoControlType.Stop,
                        VideoControlType.TakePicture
                    }
                },
                {
                    VideoState.Paused,
                    new []
                    {
                        VideoControlType.PlayReverse,
                        VideoControlType.Play,
                        VideoControlType.Stop,
                        VideoControlType.TakePicture
                    }
                },
                {
                    VideoState.Stopped,
                    new []
                    {
                        VideoControlType.Play,
                        VideoControlType.TakePicture
                    }
                },
            };

        public VideoControlStates GetEnabledControls(VideoState videoState)
        {
            // When the state is missing, TryGetValue leaves enabledControls null.
            _stateToEnabledControls.TryGetValue(videoState, out var enabledControls);

            return new VideoControlStates(enabledControls);
        }
    }

    public class VideoControlStates
    {
        private readonly IEnumerable<VideoControlType> _enabledControls;

        internal VideoControlStates(IEnumerable<VideoControlType> enabledControls)
        {
            _enabledControls = enabledControls;
        }

        public bool IsControlEnabled(VideoControlType controlType)
        {
            // A null set means the state had no table entry, for example Closed, so every control
            // is disabled.
            if (_enabledControls == null)
                return false;

            // A linear scan over at most four entries.
            return _enabledControls.Contains(controlType);
        }
    }
}
