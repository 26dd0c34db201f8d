/*
 * Plain property bag describing the job in progress. It groups the job's identifiers, its asset,
 * the package file details and the pipe diameter, and has no behaviour of its own.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Interfaces
{
    public class JobData
    {
        public Guid CurrentSection { get; set; }
        public Guid CurrentInspection { get; set; }
        public Guid CurrentObservation { get; set; }
        public string AssetName { get; set; }
        public string PackageFile { get; set; }
        public long PackageSize { get; set; }
        public double PipeDiameter { get; set; }
    }
}
