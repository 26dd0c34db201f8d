/*
 * Describes how an observation dialog ended. The static members build the results: Success carries
 * the observation, whether the clock position was modified and the clock type. Cancelled, Error
 * and NotSet carry only their result type, with no observation, an unmodified clock position and
 * ObservationClockType.None. The private constructor rejects a Success without an observation.
 */
using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;

public struct ObservationDialogResult
{
    private ObservationDialogResult(
        ObservationResultType observationResultType,
        Boolean wasClockPositionModified = false,
        ObservationClockType clockType = ObservationClockType.None,
        IObservation observation = null
    )
    {
        // A success without an observation throws ArgumentNullException, so a Success built here
        // always has Observation set.
        if (observationResultType == ObservationResultType.Success && observation == null)
            throw new ArgumentNullException("Observation must be passed for success result");

        Type = observationResultType;
        WasClockPositionModified = wasClockPositionModified;
        ClockType = clockType;
        Observation = observation;
    }

    public static ObservationDialogResult Success(
        IObservation observation, 
        Boolean wasClockPositionModified,
        ObservationClockType clockType
    ) => new ObservationDialogResult(ObservationResultType.Success, wasClockPositionModified, clockType, observation);

    /// <summary>
    /// Each access builds a new value, and the three non-success results differ only in Type.
    /// </summary>
    public static ObservationDialogResult Cancelled 
        => new ObservationDialogResult(ObservationResultType.Cancelled);

    public static ObservationDialogResult Error 
        => new ObservationDialogResult(ObservationResultType.Error);

    public static ObservationDialogResult NotSet 
        => new ObservationDialogResult(ObservationResultType.NotSet);

    public ObservationClockType ClockType { get; }

    public IObservation Observation { get; }

    public ObservationResultType Type { get; }
    
    public Boolean WasClockPositionModified { get; }
}
