/*
 * Asks the other side to load the project at the given path. The path is written as path in the
 * JSON, and the envelope key is LOADPROJECT.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class LoadProjectMessage : ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("path")]
        public string ProjectPath { get; set; }

        public override string ToString()
        {
            return $"{nameof(LoadProjectMessage)}: {new { ProjectPath }}";
        }
    }
}
