// Device stand-in: IBAK SoftControl values that 074's grabber (clsMiveZaVideo) and 061's SoftControl driver
// (Device_MiveZa) name and that no source here holds: EISCExecuteCommand.Open and ShutdownSystem, EISCIntValue.InputMode
// with the EISCInputMode below, EISCCallbackValue.TEMP_CHANGED, SYSTEM_ERROR, BATTERYSTATUS_CHANGED,
// POWERSUPPLY_CHANGED, LIGHT_CHANGED and CAMERACRADLE_CHANGED, and the driver's members marked as stand-in values in
// UCx64.cs (added to those enums there, since an enum is declared in one place). Their numbers are placeholders, counted from First so
// they do not collide with the enums' existing members; a real SoftControl would not understand them. No such
// device is here.
namespace MiveZa.Params
{
    internal static class SoftControlStandIns
    {
        internal const int First = 900;
    }

    /// <summary>The input mode read through EISCIntValue.InputMode; only the name the grabber uses.</summary>
    public enum EISCInputMode
    {
        WithoutAudio = SoftControlStandIns.First
    }
}
