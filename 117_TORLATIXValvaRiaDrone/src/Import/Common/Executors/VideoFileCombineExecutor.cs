/*
 * Forwards to the static CombineMultipleVideoFiles.TryCombineVideoFiles so the combine step can be
 * reached through IVideoFileCombineExecutor and swapped via ExecutorProvider.
 */
using TORLATIX.ValvaRia.Drone.Helpers;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Drone.Import.Common.Executors
{
    internal class VideoFileCombineExecutor : IVideoFileCombineExecutor
    {
        public bool TryCombineVideoFiles(List<string> videofiles, string destinationVideoFileName, Action<int> progressInfoMethod, out ImportError error, out List<string> ffmpegOutputLogLines)
        {
            return CombineMultipleVideoFiles.TryCombineVideoFiles(videofiles, destinationVideoFileName, progressInfoMethod, out error, out ffmpegOutputLogLines);
        }
    }
}
