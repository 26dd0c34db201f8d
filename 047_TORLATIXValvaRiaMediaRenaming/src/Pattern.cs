/*
 * Defines the serializable renaming patterns read from the config XML: a named Pattern holds an
 * optional PatternModel per standard media type plus a list of custom-type patterns.
 * GetPatternByMediaType maps a media type to its model, and lateral and node types fall back to
 * the section model of the same kind when their own is unset.
 */
namespace TORLATIX.ValvaRia.MediaRenaming
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Type is compared with the composite key MediaNameProvider builds, the custom media type
    /// name, an underscore and the parent type, for example "CustomNodePhoto_Section".
    /// </summary>
    [Serializable]
    public class CustomTypePattern
    {
        public string Type { get; set; }

        public PatternModel Pattern { get; set; }
    }

    [Serializable]
    public class Pattern
    {
        public string Name { get; set; }

        public PatternModel SectionPhotoPatternModel { get; set; }
        public PatternModel SectionVideoPatternModel { get; set; }

        public PatternModel LateralPhotoPatternModel { get; set; }

        public PatternModel LateralVideoPatternModel { get; set; }

        public PatternModel NodeVideoPatternModel { get; set; }

        public PatternModel NodePhotoPatternModel { get; set; }

        public PatternModel PanoramoPatternModel { get; set; }

        public PatternModel SectionPDFPatternModel { get; set; }

        public PatternModel LateralPDFPatternModel { get; set; }
        public PatternModel NodePDFPatternModel { get; set; }

        public PatternModel SectionInspectionPDFPatternModel { get; set; }
        public PatternModel NodeInspectionPDFPatternModel { get; set; }
        public PatternModel LateralInspectionPDFPatternModel { get; set; }

        /// <summary>
        /// In the XML the list appears as a CustomTypePatternList element with one
        /// CustomTypePatternElement per entry.
        /// </summary>
        [XmlArray("CustomTypePatternList"), XmlArrayItem("CustomTypePatternElement")]
        public List<CustomTypePattern> CustomTypePatterns { get; set; }

        /// <summary>
        /// Only serialize the element if there are custom lisrt for "CUSTOM" MediaTypes
        /// </summary>
        /// <returns>whether to serialize the element</returns>
        public bool ShouldSerializeCustomTypePatterns() =>
            CustomTypePatterns?.Count > 0;

        /// <summary>
        /// Return name of the Pattern Name
        /// </summary>
        /// <returns>Pattern Name</returns>
        public override string ToString() => this.Name;

        /// <summary>
        /// Returns null for media types not listed here, including the custom types, which are
        /// looked up through CustomTypePatterns instead. For example, LateralPhoto with no lateral
        /// model returns the section photo model.
        /// </summary>
        public PatternModel GetPatternByMediaType(MediaType type)
        {
            switch (type)
            {
                case MediaType.SectionPhoto:
                    return this.SectionPhotoPatternModel;

                case MediaType.SectionVideo:
                    return this.SectionVideoPatternModel;

                case MediaType.LateralPhoto:
                    return this.LateralPhotoPatternModel ?? this.SectionPhotoPatternModel;

                case MediaType.LateralVideo:
                    return this.LateralVideoPatternModel ?? this.SectionVideoPatternModel;

                case MediaType.NodePhoto:
                    return this.NodePhotoPatternModel ?? this.SectionPhotoPatternModel;

                case MediaType.NodeVideo:
                    return this.NodeVideoPatternModel ?? this.SectionVideoPatternModel;

                case MediaType.Panoramo:
                    // Panoramo has no fallback, so an unset model yields null.
                    return this.PanoramoPatternModel;

                case MediaType.SectionPDF:
                    return this.SectionPDFPatternModel;

                case MediaType.LateralPDF:
                    return this.LateralPDFPatternModel ?? this.SectionPDFPatternModel;

                case MediaType.NodePDF:
                    return this.NodePDFPatternModel ?? this.SectionPDFPatternModel;

                case MediaType.NodeInspectionPDF:
                    // Node inspection PDFs fall back to the section inspection PDF model, not the
                    // plain section PDF model.
                    return this.NodeInspectionPDFPatternModel ?? this.SectionInspectionPDFPatternModel;

                case MediaType.SectionInspectionPDF:
                    return this.SectionInspectionPDFPatternModel;

                case MediaType.LateralInspectionPDF:
                    return this.LateralInspectionPDFPatternModel ?? this.SectionInspectionPDFPatternModel;

                default:
                    return null;
            }
        }
    }
}
