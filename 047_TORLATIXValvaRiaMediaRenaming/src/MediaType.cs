namespace TORLATIX.ValvaRia.MediaRenaming
{
    /// <summary>
    /// Enum which represents media types
    /// </summary>
    public enum MediaType
    {
        /// <summary>
        /// invalid media type
        /// </summary>
        NotSupported,

        /// <summary>
        /// foto for section
        /// </summary>
        SectionPhoto,

        /// <summary>
        /// video for section
        /// </summary>
        SectionVideo,

        /// <summary>
        /// photo for lateral
        /// </summary>
        LateralPhoto,

        /// <summary>
        /// vido for lateral
        /// </summary>
        LateralVideo,

        /// <summary>
        /// photo for node
        /// </summary>
        NodePhoto,

        /// <summary>
        /// video for node
        /// </summary>
        NodeVideo,

        /// <summary>
        /// photo panoramo
        /// </summary>
        Panoramo,

        /// <summary>
        /// pdf document for section
        /// </summary>
        SectionPDF,

        /// <summary>
        /// pdf document for lateral
        /// </summary>
        LateralPDF,

        /// <summary>
        /// pdf document for node
        /// </summary>
        NodePDF,

        /// <summary>
        /// section inspection pdf
        /// </summary>
        SectionInspectionPDF,

        /// <summary>
        /// node inspection pdf
        /// </summary>
        NodeInspectionPDF,

        /// <summary>
        /// lateral inspection pdf
        /// </summary>
        LateralInspectionPDF,

        /// <summary>
        /// custom photo for pipe
        /// </summary>
        CustomPipePhoto,

        /// <summary>
        /// custom video for pipe
        /// </summary>
        CustomPipeVideo,

        /// <summary>
        /// custom photo for node
        /// </summary>
        CustomNodePhoto,

        /// <summary>
        /// custom video for node
        /// </summary>
        CustomNodeVideo,

        /// <summary>
        /// custom pdf document id for pipe
        /// </summary>
        CustomSectionInspectionNaming,

        /// <summary>
        /// custom pdf document id for lateral
        /// </summary>
        CustomLateralInspectionNaming,

        /// <summary>
        /// custom pdf document id for node
        /// </summary>
        CustomNodeInspectionNaming,
    }
}
