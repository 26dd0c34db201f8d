/*
 * Contract for a drone import run: call Init first, then Execute processes the configs through
 * progress, message and error callbacks.
 */
using TORLATIX.ValvaRia.Drone.Import;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Drone
{
    public interface IDroneImporter
    {
        int Execute(List<ImporterConfig> configs, Action<int> reportProgress, Action<string> updateMessage, Action<string> reportError);
        void Init();
        bool Canceled { get; set; }
        List<ImportError> Errors { get; }
        List<ImportError> Warnings { get; }
    }
}
