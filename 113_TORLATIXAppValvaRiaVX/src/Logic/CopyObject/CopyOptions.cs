using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject
{
    /// <summary>
    /// Defines options fr copy object data.
    /// </summary>
    public class CopyOptions
    {
        /// <summary>
        /// Value indicating whether copy to new or existing
        /// </summary>
        public bool CopyToNew { get; set; }

        /// <summary>
        /// Id of the existing object if CopyToExisting is selected
        /// </summary>
        public Guid ExistingObjectId { get; set; }

        /// <summary>
        /// Gets or sets selected data.
        /// </summary>
        public CopyDataType SelectedData { get; set; }

        /// <summary>
        /// Gets or sets object insert type.
        /// </summary>
        public string INS_Type { get; set; }
    }
}
