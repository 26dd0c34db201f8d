/*
 * Launches an external Spirallo TOF program for one measurement row. CanExecute accepts only a
 * MeasurementRowViewModel whose file exists in the folder given at construction. Execute repeats
 * that check, writes a JSON config beside the measurement, and starts the program with the
 * measurement path and the config path as quoted arguments. Failures while writing or launching
 * are logged, not thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX;
using Newtonsoft.Json;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    internal class RunTofSpiralloCommand : ICommand
    {
        private static readonly ILogger _logger = Logger.Get<RunTofSpiralloCommand>(VXComponent.TofSpirallo);

        private readonly string spiralloFolderPath;

        public RunTofSpiralloCommand(string spiralloFolderPath)
        {
            this.spiralloFolderPath = spiralloFolderPath;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (parameter is MeasurementRowViewModel measurement)
            {
                // A null MeasurementFile yields false here; the empty check comes later in
                // Execute.
                return measurement.MeasurementFile != null && File.Exists(Path.Combine(spiralloFolderPath, measurement.MeasurementFile));
            }
            else
            {
                return false;
            }
        }

        public void Execute(object parameter)
        {
            if (parameter is MeasurementRowViewModel measurement && CanExecute(parameter))
            {
                if (!string.IsNullOrEmpty(measurement.MeasurementFile))
                {
                    try
                    {
                        var config = new SpiralloTofConfig();
                        LaserScanInteraction.FillHeaderAndContractor(config.Contractor, config.Header);
                        // For a measurement file "a.ini" the config is written as
                        // "aSpiralloConfig.json" in the same folder, and an existing file of that
                        // name is overwritten.
                        var targetConfigFile = Path.Combine(spiralloFolderPath, Path.GetFileNameWithoutExtension(measurement.MeasurementFile) + "SpiralloConfig.json");
                        File.WriteAllText(targetConfigFile, JsonConvert.SerializeObject(config));
                        var processPath = @"..\LaserScan\ValvaRia.Spirallo.Tof.exe";
                        var devProcessPath = @"..\..\..\..\LinkedApps\ValvaRia.Spirallo.Tof\bin\Debug\net6.0-windows\ValvaRia.Spirallo.Tof.exe";
                        // File.Exists resolves the relative development path against the current
                        // directory; if a build is found there, it replaces the default path.
                        if (File.Exists(devProcessPath))
                        {
                            processPath = devProcessPath;
                        }
                        // Each path is wrapped in double quotes so that paths with spaces arrive
                        // as single arguments. The returned Process handle is disposed at once,
                        // which releases the handle without stopping the started program.
                        Process.Start(processPath, "\""+ Path.Combine(spiralloFolderPath, measurement.MeasurementFile) + "\" \"" + targetConfigFile + "\"")?.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.Exception(ex, "Failed to start ValvaRia.Spirallo.Tof.");
                    }                    
                }
                else
                {
                    _logger.Error("No measurement file found for the selected item.");
                }
            }
        }
    }
}
