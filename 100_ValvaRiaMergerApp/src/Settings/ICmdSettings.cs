using System.Collections.Generic;

namespace Valvaria.Merger.App.Settings
{
    /// <summary>
    /// The port of the message queue through which the merger reports to ValvaRia VX.
    /// </summary>
    public interface IMQSettings
    {
        int Port { get; }
    }

    /// <summary>
    /// The merge asked for on the command line.
    /// </summary>
    public interface ICmdSettings
    {
        bool Gui { get; }
        string TargetPath { get; }
        List<string> SourcePath { get; }
        bool UseAddOnlyMergingForJobs { get; }
        bool UseAddOnlyMerging { get; }
        bool UseDifferentialMerging { get; }
    }
}
