/*
 * Answers whether a recording control is enabled by searching the list it was given; a null list
 * means every control is disabled.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    public class RecordingControlStates
    {
        private readonly IEnumerable<RecordingControlType> _enabledControls;

        internal RecordingControlStates(IEnumerable<RecordingControlType> enabledControls)
        {
            _enabledControls = enabledControls;
        }

        public bool IsControlEnabled(RecordingControlType controlType)
        {
            if (_enabledControls == null)
            {
                return false;
            }
            // Linear search; duplicates in the list make no difference.
            return _enabledControls.Contains(controlType);
        }
    }
}
