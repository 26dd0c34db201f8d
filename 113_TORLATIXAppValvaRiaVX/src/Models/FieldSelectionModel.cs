using System;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// A selectable field with its description and the table it belongs to
    /// </summary>
    public class FieldSelectionModel
    {
        /// <summary>
        /// These constants name the properties below so bindings can refer to them by string.
        /// </summary>
        public const string COLUMN_NAME = "Column";
        public const string DESCRIPTION_NAME = "Description";

        public string Column { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null when the field is not tied to a specific table.
        /// </summary>
        public Guid? TableRef { get; set; }
    }
}
