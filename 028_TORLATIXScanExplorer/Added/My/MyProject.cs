namespace TORLATIX.ScanExplorer.My
{
    /// <summary>The My object of the assembly: the computer it runs on (network, memory).</summary>
    internal static class MyProject
    {
        internal static Microsoft.VisualBasic.Devices.Computer Computer { get; } = new Microsoft.VisualBasic.Devices.Computer();
    }
}
