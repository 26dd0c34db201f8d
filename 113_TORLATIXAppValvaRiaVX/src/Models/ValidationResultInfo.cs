using System;
using TORLATIX.ValvaRia.DataValidator.BelleRen;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>Shared code for cache handling</summary>
    internal class ValidationResultInfo
    {
        /// <summary>Basic validation report with validation errors & warnings</summary>
        internal DatasetResult Results { get; set; }
        /// <summary>Validation row caches expired - need recalculation (validate data changed OR cache NULL)</summary>
        internal bool RecalculateValidation { get; set; }
        /// <summary>Object sent to validation changed - update bottom panel rows...</summary>
        internal bool UpdateResultsPanel { get; set; }
        /// <summary>No validation file for the object currently</summary>
        internal bool MissingValidationFile { get; set; }
        /// <summary>Used in cached items</summary>
        internal string AssetType { get; set; } = string.Empty;
    } // of class
}
