/*
 * Holds the outcome of attaching a scan: a result type, an optional path and context fixed at
 * construction, plus settable flags for what changed.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    public class AttachScanResult
    {
        public AttachScanResult(AttachScanResultType type, string fullScanPath = "",
            CleverScanContext scanContext = null)
        {
            Type = type;
            FullScanPath = fullScanPath;
            Context = scanContext;
        }

        /// <summary>
        /// These flags start false; callers set them after construction.
        /// </summary>
        public bool WasNodeAdded { get; set; }
        public bool WasInspectionAdded { get; set; }
        public bool WasScanReplaced { get; set; }

        /// <summary>
        /// Each read builds a new instance with an empty path and null context.
        /// </summary>
        public static AttachScanResult Cancelled => new AttachScanResult(AttachScanResultType.UserCancel);

        public static AttachScanResult Error => new AttachScanResult(AttachScanResultType.Error);

        /// <summary>
        /// Only Success returns true; UserCancel and Error both return false.
        /// </summary>
        public bool IsSuccess()
        {
            return Type == AttachScanResultType.Success;
        }

        public AttachScanResultType Type { get; }
        public string FullScanPath { get; }
        public CleverScanContext Context { get; }
    }
}
