using TORLATIX.ValvaRia.DataValidator.BelleRen;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>Infragistics cell validation specific validation infos (and other more)</summary>
    class ValidationData : ValidationInfo
    {
        /// <summary>Set by code for cached validations</summary>
        internal UltraGridCell TargetCell { get; private set; }
        /// <summary>Catalog key of item being validated.</summary>
        /// <remarks>Cache validation may use this to generate result</remarks>
        internal Guid CatalogKey { get; set; }
        /// <summary>Primary key of item being validated (asset or inspection)</summary>
        /// <remarks>Used by cache validation to generate result and refresh data</remarks>
        internal Guid? InspPk { get; set; }

        /// <summary>Type-less constructor because some of these are not passed from the user interface</summary>
        internal ValidationData(Guid objectToValidate, bool isSection, bool isLateral, bool isNode, bool isJobPosOnly, bool skipObjectType, UltraGridCell cell) : 
            base(objectToValidate, isSection, isLateral, isNode, isJobPosOnly, skipObjectType)
        {
            TargetCell = cell;
        }

        /// <summary>For cached validation - make a copy of basic data, and then records catalog key and inspection/asset id</summary>
        internal ValidationData(ValidationInfo info) : base(info.ObjectToValidate, info.IsSection, info.IsLateral, info.IsNode, info.IsJobPosOnly, info.SkipObjectType)
        {
        }

        /// <summary>
        /// Equality and the hash look only at ObjectToValidate, so data for the same object counts
        /// as one entry in hashed collections whatever its cell or flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as ValidationInfo;
            return info != null && info.ObjectToValidate == this.ObjectToValidate;
        }

        public override int GetHashCode() => this.ObjectToValidate.GetHashCode();
    }
}
