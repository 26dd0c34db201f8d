using System.Xml.Serialization;

namespace TORLATIX.Core.Integration
{
    /// <summary>
    /// Types used for notification messages from the Merger
    /// </summary>
    public enum ValvaRiaMergerMessageType
    {
        /// <summary>
        /// The numbers are exchanged with the merger, so keep them fixed.
        /// </summary>
        MergingFinished = 1,
        CloseMerger = 2

    }

   

}
