/*
 * Data classes for auto-naming: a shared context carrying the database context, the name format,
 * the truncation switch and a log of shortened values, the input parameters for one section or
 * lateral, the generated key and asset number, and one record per truncated value. They hold data
 * only; apart from the result's constructor they contain no logic.
 */
using static TORLATIX.Core.AutoNaming;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>
    /// Context object containing all necessary dependencies for auto-naming regeneration.
    /// </summary>
    public class RegenerateAutonamingContext
    {
        public WCUSEREntities DbContext { get; set; }
        public AutoNameFormat AutonamingFormat { get; set; }
        public bool ShouldTruncateLongPaths { get; set; }
        /// <summary>
        /// Get-only and created with the context, so callers add entries to one list per context
        /// instead of replacing it.
        /// </summary>
        public List<TruncatedKeyData> TruncatedKeysData { get; } = new List<TruncatedKeyData>();
        /// <summary>
        /// Declared const, so these values are read through the type name rather than through a
        /// context instance.
        /// </summary>
        public const int DEFAULT_KEY_LENGTH = 100;
        public const int DEFAULT_ASSET_LENGTH = 50;
    }

    /// <summary>
    /// Parameters for generating an auto-named section or lateral.
    /// </summary>
    public class SectionAutoNamingParameters
    {
        public Guid SectionPk { get; set; }
        public bool IsLateral { get; set; }
        public string SectionKey { get; set; }
        public string FromNodeKey { get; set; }
        public string ToNodeKey { get; set; }
        public string StartNodeKey { get; set; }
        public string EndNodeKey { get; set; }
        public string FromNodeAssetNumber { get; set; }
        public string ToNodeAssetNumber { get; set; }
        public string SectionPlrSuffix { get; set; }
        public string SectionObjGroup { get; set; }
        public string SectionObjGroupNo { get; set; }
        public string SectionAssetNumber { get; set; }
        public DateTime OldestInspectionDate { get; set; }
        public string LateralParentSectionKey { get; set; }
        public int SequentialNumber { get; set; }
        public int LateralSequentialNumberPerParent { get; set; }
    }

    /// <summary>
    /// Result containing the newly generated Autoname info for an object in the database
    /// </summary>
    public class ObjectAutoNamingResult
    {
        /// <summary>
        /// Both values are set only here, so a result cannot change after it is created.
        /// </summary>
        public ObjectAutoNamingResult(string newKey, string newAssetNumber)
        {
            NewKey = newKey;
            NewAssetNumber = newAssetNumber;
        }

        public string NewKey { get; }
        public string NewAssetNumber { get; }
    }

    /// <summary>
    /// Simple data holder for truncated keys logging
    /// </summary>
    public class TruncatedKeyData
    {
        public string ItemType { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
        public string TrimmedValue { get; set; }
    }
}
