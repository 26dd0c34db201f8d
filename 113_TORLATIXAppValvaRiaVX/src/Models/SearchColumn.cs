using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// Gets the static definition information for a specific filter column
    /// </summary>
    public class SearchColumn
    {
        public string ViewName { get; set; }
        public string BoundColumn { get; set; }
        public string DisplayText{ get; set; }
        [XmlIgnore]
        public Type DbDataType { get; set; }

        /// <summary>
        /// Gets a string containing the Assembly Qualified name representing that type data type
        /// of this instance..
        /// </summary>
        public string DbDataTypeName
        {
            // DbDataType is not serialized, so this string carries the type through XML; a null
            // type reads back as an empty string.
            get { return DbDataType?.AssemblyQualifiedName ?? string.Empty; }
            set
            {
                // An empty or missing name leaves DbDataType unchanged rather than clearing it.
                if (!string.IsNullOrEmpty(value))
                {
                    // Type.GetType returns null when the name cannot be resolved, so an unknown
                    // type silently ends up as null.
                    DbDataType = Type.GetType(value);
                }
            }
        }

        /// <summary>
        /// Could be TXT, INT ,VAR, BOL, REE ,DAT, TIM, BLO , GUI
        /// </summary>
        public string DataType{ get; set; }
        /// <summary>
        /// Column input format , IPF
        /// </summary>
        public string InputFormat{ get; set; }

        public bool HasList { get; set; }
        public string COL_DataSource { get; set; }
        public bool UseInternal { get; set; }
        public string ColumnName { get; set; }
        public string TableName { get; set; }
        public string TablePrefix { get; set; }
        public string ParentColumnName { get; set; }

        [XmlIgnore]
        public ListClassTypeFlag COL_DataSourceType { get; set; }

        [XmlIgnore]
        public bool HasListOnlyNumericValues { get; set; }
        /// <summary>
        /// Gets or sets the template column.
        /// </summary>
        /// <value>The template column.</value>
        [XmlIgnore]
        public TemplateColumn TemplateColumn { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is nullable.
        /// </summary>
        /// <value><c>true</c> if this instance is nullable; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsNullable { get; set; }

        /// <summary>
        /// Gets the type of the column.
        /// </summary>
        /// <returns>Return the CLR type of this columns data type</returns>
        public Type GetColumnType()
        {
            // Codes not listed here, including VAR, REE and BLO from the list above, fall through
            // to string. DAT and TIM both map to DateTime.
            switch (DataType)
            {
                case "TXT":
                    return typeof(string);
                case "INT":
                    return typeof(Int32);
                case "DEC":
                    return typeof(Decimal);
                case "DAT":
                case "TIM":
                    return typeof(DateTime);
                case "BOL":
                    return typeof(Boolean);
                case "GUI":
                    return typeof(Guid);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Gives the form "Table.Column", for example "JOB.JOB_Number".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}.{1}", TableName, BoundColumn);
        }
    }
}
