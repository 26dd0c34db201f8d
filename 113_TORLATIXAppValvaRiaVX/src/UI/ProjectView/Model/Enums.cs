namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// Container class only; it nests the enums used by the project view.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// image enum to be used in grifview cells with images
        /// </summary>
        public enum CellImage
        {
            /// <summary>
            /// Values are explicit, so renumbering would change any stored or mapped integer.
            /// </summary>
            NoImage = 0,
            InspCombined = 1,
            InspAbandoned = 2,
            InspCompleted = 3,
            MultiInspections = 4,
            FlowDir1 = 5,
            FlowDir2 = 6,
            MultiDocuments = 7
        };


        /// <summary>
        /// scan type
        /// </summary>
        public enum ScanType
        {
            /// <summary>
            /// Without explicit values, None is 0 and the default.
            /// </summary>
            None,
            ScanEx,
            CleverScan
        };

    }
}
