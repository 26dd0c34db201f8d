/*
 * Describes what to export. A GisExportModel holds a list of file descriptions, and each file has
 * a target path, a coordinate system, a shape format, column definitions and rows. A row maps
 * column names to values and carries its geometry separately as WKT text.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities
{
    public class GisExportModel
    {
        public GisExportModel()
        {
            FileModel = new List<GisFileModel>();
        }

        public List<GisFileModel> FileModel { get; set; }
    }

    public class GisFileModel
    {
        public GisFileModel()
        {
            Columns = new List<GisColumnModel>();
            Rows = new List<GisRowModel>();
        }

        public string ExportFullPath { get; set; }
        public string CoordinateSystem { get; set; }
        public ShapeExportFormat ShapeFormat { get; set; }

        public List<GisColumnModel> Columns { get; set; }
        public List<GisRowModel> Rows { get; set; }
    }

    public class GisRowModel : Dictionary<string, object>
    {
        /// <summary>
        /// Hides the dictionary indexer: reading an absent key gives null instead of throwing, and
        /// writing either adds the key or replaces its value. This applies only when the row is
        /// typed as GisRowModel.
        /// </summary>
        public new object this[string key]
        {
            get => ContainsKey(key) ? base[key] : null;
            set
            {
                if (ContainsKey(key))
                    base[key] = value;
                else
                    Add(key, value);
            }
        }

        public string ShapeWKT { get; set; }
    }

    public class GisColumnModel
    {
        public string MapColumnName { get; set; }
        public string FieldType { get; set; }
        public int FieldLength { get; set; }
        public int Precision { get; set; }
    }
}
