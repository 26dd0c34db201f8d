/*
 * Holds the inputs for an import merge, read-only after construction: an external application
 * path, source and target paths, and a status callback taking an int and a string.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.BLL
{
    public class ImportMergerParameters
    {
        public readonly string ExternalAppPath;
        public readonly Action<int, string> StatusCallback;
        public readonly string SourcePath;
        public readonly string TargetPath;

        public ImportMergerParameters(string externalAppPath, string sourcePath, string targetPath, Action<int, string> statusCallback)
        {
            ExternalAppPath = externalAppPath;
            SourcePath = sourcePath;
            TargetPath = targetPath;
            StatusCallback = statusCallback;
        }
    }
}
