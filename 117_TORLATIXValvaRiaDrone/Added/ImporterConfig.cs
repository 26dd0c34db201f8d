using TORLATIX.Core.Units;

namespace TORLATIX.ValvaRia.Drone.Import
{
    /// <summary>
    /// One drone package to import: the folder holding its .efly file, trajectories, videos and
    /// pictures, and the length unit of the project it goes into.
    /// </summary>
    public class ImporterConfig
    {
        public string PackagePath { get; set; }
        public LengthUnit TargetUnit { get; set; } = LengthUnit.Meter;
    }
}
