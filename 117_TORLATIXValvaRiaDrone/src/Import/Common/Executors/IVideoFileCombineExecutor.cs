/*
 * Lets callers combine videos through an interface; results mirror
 * CombineMultipleVideoFiles.TryCombineVideoFiles, with the error and ffmpeg log lines as out
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Drone.Import.Common.Executors
{
    public interface IVideoFileCombineExecutor
    {
        bool TryCombineVideoFiles(List<string> videofiles, string destinationVideoFileName, Action<int> progressInfoMethod, out ImportError error, out List<string> ffmpegOutputLogLines);
    }
}
