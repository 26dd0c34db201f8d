/*
 * Holds one layer's table as a map from column name to position, plus rows stored as object lists,
 * and reads typed values out of a row by column name. Instance members use the layer's own column
 * map. The static helpers take the map as an argument, so handlers can read rows of any layer.
 * Most getters return null when the column is missing or the cell cannot be read. The two point
 * builders instead throw ArgumentException, which the rule handlers catch and report as the
 * failure message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.GISValidator.Model
{
    /// <summary>
    /// Classe para armazenar dados da camada e suas respectivas linhas. (Tabela da Camada)
    /// </summary>
    public class DataRows
    {
        public readonly string Name;
        /// <summary>
        /// Maps each column name to its position inside every row list, and every lookup below goes
        /// through it. Each row must therefore be at least as long as the largest index held here,
        /// or indexing throws.
        /// </summary>
        public Dictionary<string, int> Columns { get; }
        /// <summary>
        /// Each inner list is one record whose cells line up with the indexes in Columns.
        /// </summary>
        public List<List<object>> Rows { get; }

        /// <summary>
        /// Keeps references to the given collections without copying or checking them, so later
        /// changes the caller makes to them are seen through this object.
        /// </summary>
        public DataRows(Dictionary<string, int> columns, List<List<object>> rows, string name)
        {
            Columns = columns;
            Rows = rows;
            Name = name;
        }

        /// <summary>
        /// Verifica a existência de uma coluna.
        /// </summary>
        public bool ColumnExist(string column)
        {
            return Columns.ContainsKey(column);
        }

        /// <summary>
        /// Retorna os valores de uma coluna específica.
        /// </summary>
        public List<object> GetColumnValues(string column)
        {
            // An unknown column yields null, while a known column on a layer with no rows yields
            // an empty list.
            if (Columns.ContainsKey(column))
            {
                int columnIndex = Columns[column];
                return Rows.Select(row => row[columnIndex]).ToList();
            }
            return null;
        }

        /// <summary>
        /// Retorna os dados de um campo de uma linha específica.
        /// </summary>
        public string GetDbValue(List<object> row, string fieldName)
        {
            if (Columns.ContainsKey(fieldName))
            {
                int columnIndex = Columns[fieldName];

                // A plain null cell and a DBNull cell both come back as null, so callers see a
                // single empty marker. Any other cell is turned into text with ToString.
                if (row[columnIndex] is null)
                {
                    return null;
                }
                else if (row[columnIndex].GetType() == typeof(System.DBNull))
                {
                    return null;
                }

                return row[columnIndex].ToString();
            }

            return null;
        }

        /// <summary> Gets the database value. </summary>
        /// <param name="row">     The row. </param>
        /// <param name="columns"> The columns. </param>
        /// <param name="fieldName">   Name of the field. </param>
        /// <returns> The database value. </returns>
        public static string GetDbValue(List<object> row, Dictionary<string, int> columns, string fieldName)
        {
            // Reads a cell the same way as the instance method, but against a caller-supplied
            // column map, so it needs no DataRows instance.
            if (columns.ContainsKey(fieldName))
            {
                int columnIndex = columns[fieldName];

                if (row[columnIndex] is null)
                {
                    return null;
                }
                else if (row[columnIndex].GetType() == typeof(System.DBNull))
                {
                    return null;
                }

                return row[columnIndex].ToString();
            }

            return null;
        }

        /// <summary>
        /// Retorna o uid de uma linha.
        /// </summary>
        public static long? GetShapeUid(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_UID"))
            {
                var shapeUID = singleRow[columns["SHAPE_UID"]];
                // The cell is turned into text and then parsed as an integer. A stored long or the
                // text "42" gives 42, while "abc", "4.2" or a DBNull cell (empty text) give null.
                if (shapeUID != null && long.TryParse(shapeUID.ToString(), out long uid))
                {
                    return uid;
                }
            }
            return null;
        }

        /// <summary>
        /// Retorna o tatuk de uma linha.
        /// </summary>
        public static object GetShapeTatuk(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_TATUK"))
            {
                // Returns the raw cell without any conversion, so a DBNull cell is passed through
                // as it is.
                return singleRow[columns["SHAPE_TATUK"]];
            }
            return null;
        }

        public static string GetShapeWkt(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_WKT"))
            {
                // A DBNull cell becomes an empty string here, not null. The handlers test the
                // result with IsNullOrWhiteSpace, which covers both cases.
                return singleRow[columns["SHAPE_WKT"]]?.ToString();
            }
            return null;
        }

        public static double? GetShapeFirstPointX(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_FirstPoint_X"))
            {
                var shapeFirstPointX = singleRow[columns["SHAPE_FirstPoint_X"]];
                // double.TryParse without a culture argument uses the current culture. The text
                // "12.5" therefore reads as 12.5 only where the period is the decimal separator.
                if (shapeFirstPointX != null && double.TryParse(shapeFirstPointX.ToString(), out double x))
                {
                    return x;
                }
            }
            return null;
        }

        public static double? GetShapeFirstPointY(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_FirstPoint_Y"))
            {
                var shapeFirstPointY = singleRow[columns["SHAPE_FirstPoint_Y"]];
                if (shapeFirstPointY != null && double.TryParse(shapeFirstPointY.ToString(), out double y))
                {
                    return y;
                }
            }
            return null;
        }

        public static double? GetShapeLastPointX(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_LastPoint_X"))
            {
                var shapeLastPointX = singleRow[columns["SHAPE_LastPoint_X"]];
                if (shapeLastPointX != null && double.TryParse(shapeLastPointX.ToString(), out double x))
                {
                    return x;
                }
            }
            return null;
        }

        public static double? GetShapeLastPointY(List<object> singleRow, Dictionary<string, int> columns)
        {
            if (columns.ContainsKey("SHAPE_LastPoint_Y"))
            {
                var shapeLasttPointY = singleRow[columns["SHAPE_LastPoint_Y"]];
                if (shapeLasttPointY != null && double.TryParse(shapeLasttPointY.ToString(), out double y))
                {
                    return y;
                }
            }
            return null;
        }

        public static Point3D GetFirstPoint(List<object> singleRow, Dictionary<string, int> columns)
        {
            double? x = GetShapeFirstPointX(singleRow, columns);
            double? y = GetShapeFirstPointY(singleRow, columns);

            // Both coordinates must be present and parse, and Z is always 0, so distances between
            // these points are planar. For example, X "10" and Y "20" give (10, 20, 0), while a
            // missing or unparsable Y throws.
            if (x.HasValue && y.HasValue)
            {
                return new Point3D(x.Value, y.Value, 0);
            }

            // Throws instead of returning null, and the handlers that build points catch this and
            // use its message as the failure text.
            throw new ArgumentException("Point coordinates are not available in the provided row.", nameof(singleRow));
        }

        public static Point3D GetLastPoint(List<object> singleRow, Dictionary<string, int> columns)
        {
            // Mirrors GetFirstPoint for the SHAPE_LastPoint columns, with the same exception when
            // a coordinate is missing.
            double? x = GetShapeLastPointX(singleRow, columns);
            double? y = GetShapeLastPointY(singleRow, columns);

            if (x.HasValue && y.HasValue)
            {
                return new Point3D(x.Value, y.Value, 0);
            }

            throw new ArgumentException("Point coordinates are not available in the provided row.", nameof(singleRow));
        }
    }
}
