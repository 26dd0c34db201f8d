using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Interlis standard model
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false, ElementName = "TRANSFER")]
    public abstract class InterlisStandardModelBase
    {
        /// <summary>
        /// The headersection, which describes the models, this file contains data for.
        /// </summary>
        internal abstract HeaderSectionBase HeaderSectionBaseModel { get; set; }

        /// <summary>
        /// The datasection, which contains different datasets for different models,
        /// that might be included in the file
        /// </summary>
        internal abstract DataSectionBase DataSectionBaseModel { get; set; }

        /// <summary>
        /// Flags kept only in memory and never written to the file.
        /// </summary>
        [XmlIgnore]
        public abstract bool IsDATAVER { get; set; }

        [XmlIgnore]
        public abstract bool HasAliasesTagEntries { get; }

        /// <summary>
        /// Name of the extension model file, kept only in memory.
        /// </summary>
        [XmlIgnore]
        public string ValvaRiaExtensionFile { get; set; }

        /// <summary>
        /// Folds the contents of another transfer into this one; the concrete subclasses define
        /// how.
        /// </summary>
        public abstract void Merge(InterlisStandardModelBase mergeModel);
    }
}
