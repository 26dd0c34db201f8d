using System;
using System.Drawing;
using Infragistics.Win;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Extends grid column configuration information.
    /// </summary>
    public class GridColumnInfo : ICloneable
    {
        /// <summary>
        /// Gets or set bound column (model property name).
        /// </summary>
        public string BoundColumn { get; set; }


        /// <summary>
        /// Gets or set column owner (e.g. module) where is the grid located.
        /// </summary>
        public Type OwnerType { get; set; }


        /// <summary>
        /// Gets or sets the type of the object where the value of bound column is obtained via reflection.
        /// </summary>
        /// <remarks>
        /// In most cases, because the derivative type of objects (such as different rows) can be bound to the grid, 
        /// we are able to get the values from various types of objects, therefore we need to specify the type since 
        /// it is different from OwnerType.
        /// </remarks>
        public Type ValueSourceObjectType { get; set; }


        /// <summary>
        /// Gets or sets the type of the template.
        /// </summary>
        public Type TemplateType { get; set; }


        /// <summary>
        /// Gets or set data type.
        /// </summary>
        public Type DBType { get; set; }

        /// <summary>
        /// When true, SetValue converts to the underlying type of DBType, so DBType must then be a
        /// Nullable type.
        /// </summary>
        public bool IsDBTypeNullable { get; set; }


        /// <summary>
        /// Gets or sets the type of the control.
        /// </summary>
        public BaseInputType ControlType { get; set; }


        /// <summary>
        /// Takes effect if data type is number, otherwise it has no meaning
        /// </summary>
        public double? RangeFrom { get; set; }


        /// <summary>
        /// Takes effect if data type is number, otherwise it has no meaning
        /// </summary>
        public double? RangeTo { get; set; }


        /// <summary>
        /// Gets or sets the numner of digits after the decimal point.
        /// </summary>
        public int? Precision { get; set; }


        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        public string RefersTo { get; set; }


        /// <summary>
        /// Gets or sets the reference (key) to the referenced object (property of an object being queried for values via reflection).
        /// </summary>
        public string Reference { get; set; }


        /// <summary>
        /// Gets or sets the type of the reference.
        /// </summary>
        public Type ReferenceType { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is reference selection.
        /// </summary>
        public bool IsReferenceSelection { get; set; }

        public string RefDisplayPropertyName { get; set; }

        public string RefIdPropertyName { get; set; }

        /// <summary>
        /// Takes effect if data type is character or string, otherwise it has no meaning.
        /// </summary>
        public int? MinLength { get; set; }


        /// <summary>
        /// Takes effect if data type is character or string, otherwise it has no meaning.
        /// </summary>
        public int? MaxLength { get; set; }

        
        /// <summary>
        /// Gets or sets the caption of the column.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets ToolTip for the column.
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Gets or sets display format for values.
        /// </summary>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Gets or sets input format.
        /// </summary>
        public string InputFormat { get; set; }

        /// <summary>
        /// Gets or sets number of visible characters.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets whether column will be visible in grid.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Group level by which is the column grouped.
        /// </summary>
        public int? GroupLevel { get; set; }


        /// <summary>
        /// Gets or sets the value list.
        /// </summary>
        public ValueList ValueList { get; set; }


        /// <summary>
        /// Gets or sets whether becomes ReadOnly via source settings.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Sets a value indicating whether to mandatory.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Gets or sets whether the column has been modified.
        /// </summary>
        public bool Modified { get; set; }


        /// <summary>
        /// Align values center.
        /// </summary>
        public bool AlignCenter { get; set; }


        /// <summary>
        /// Gets or sets whether the cell content should be right aligned.
        /// </summary>
        public bool AlignRight { get; set; }


        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color BackColor { get; set; }


        /// <summary>
        /// Gets or sets the fore color.
        /// </summary>
        public Color ForeColor { get; set; }


        /// <summary>
        /// Determines whether the selected value will be transferred.
        /// </summary>
        public bool ValueTransfer { get; set; }

        /// <summary>
        /// Specifying the destination for the value transfer.
        /// </summary>
        public string TransferTo { get; set; }


        /// <summary>
        /// Gets or sets the ordinal position of the column.
        /// </summary>
        public int Ordinal { get; set; }


        /// <summary>
        /// Cloning column.
        /// </summary>
        /// <returns>A cloned column.</returns>
        public object Clone()
        {
            // This is a shallow copy: ValueList and the Type references are shared with the source
            // column.
            return this.MemberwiseClone();
        }


        /// <summary>
        /// Gets string representation of the instance.
        /// </summary>
        /// <returns>String representation of grid column info.</returns>
        public override string ToString()
        {
            if (this.ReferenceType == null)
            {
                // A null BoundColumn is shown as a placeholder instead of an empty string.
                return (this.BoundColumn ?? "{NoBoundColumSpecified}");
            }
            else
            {
                return (this.BoundColumn??"{NoBoundColumSpecified}") + ", ReferenceType = " + this.ReferenceType.Name;
            }
        }
    }
}
