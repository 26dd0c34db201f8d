/*
 * Event data sent after an observation edit. It holds the observation, the dialog result and a
 * CleverScan session id, which, unlike the other two, handlers can reassign.
 */
using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;

public class ObservationEditedArgs : EventArgs
{
    public ObservationEditedArgs(IObservation observation, ObservationDialogResult editResult, string cleverscanSessionId)
    {
        CleverScanSessionId = cleverscanSessionId;
        Observation = observation;
        EditResult = editResult;
    }

    public string CleverScanSessionId { get; set; }
    public IObservation Observation { get; }
    public ObservationDialogResult EditResult { get; }
}
