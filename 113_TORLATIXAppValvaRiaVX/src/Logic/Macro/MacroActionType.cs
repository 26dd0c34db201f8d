/*
 * NoSpecified is zero, so any unset action takes that value; the twelve members after it name
 * concrete macro actions.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
  public enum MacroActionType
  {
    NoSpecified,
    ShowObjectData,
    ShowProjectBar,
    ResetDistance,
    StartVideoRecording,
    StopVideoRecording,
    Wait,
    StartForwardInclinationMeasurement,
    StartBackwardInclinationMeasurement,
    EndInclinationMeasurement,
    AddAmh,
    AddMwl,
    SetObservation
  }
}
