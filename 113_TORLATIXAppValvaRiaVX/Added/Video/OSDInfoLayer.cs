namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The OSD text layers of the device's overlay VX writes to. User is the layer the observation
    /// text is shown on (Obs1.DisplayOSDInfo: ShowOSDObsText on layer 2), which the OSD timer clears.
    /// </summary>
    public enum OSDInfoLayer
    {
        User = 2
    }
}
