using System.Xml.Serialization;

namespace TORLATIX.Core
{
    /// <summary>
    /// This enumeration does defines how to write the node number
    /// </summary>
    public enum ZeroPointBottom
    {
        #region enumerations
        /// <summary>
        ///	Write the zero_node at first position 
        /// </summary>
        Default = 0,

        /// <summary>
        ///	Write the zero_node at the end of inspction
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Write the zero_node at the start of inspctions
        /// </summary>
        Top = 2,

        /// <summary>
        /// Not in use
        /// </summary>
        Invalid = 3
        #endregion
    }
}
