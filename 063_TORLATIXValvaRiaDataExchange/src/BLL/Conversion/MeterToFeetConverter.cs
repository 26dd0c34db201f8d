/*
 * Converts length and depth fields of known tables in a DataSet from meters to feet, in place.
 * Convert walks a fixed map of table names to column names and visits every row of each table that
 * is present. It rewrites each parseable value as the value times the feet factor, rounded to four
 * decimals. Missing tables or columns are skipped, and the DataSet's pending changes are then
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Conversion
{
    public class MeterToFeetConverter : IFieldConverter
    {
        /// <summary>
        /// Feet per meter; for example, 10 m becomes 32.80839895 before rounding.
        /// </summary>
        private const double FEET_FACTOR = 3.280839895;
        /// <summary>
        /// Results keep four decimals, so 32.80839895 is stored as 32.8084.
        /// </summary>
        private const int ROUND_PLACES = 4;
        /// <summary>
        /// Maps each table name to the columns it holds in meters; a table or column missing from
        /// the DataSet is skipped.
        /// </summary>
        private readonly Dictionary<string, List<string>> m_tableColumnToConvert = new Dictionary<string, List<string>>
                                                                                   {
                                                                                       {
                                                                                           "SECOBS", new List<string> { "OBS_Distance", "OBS_DistanceToGo" }
                                                                                       },
                                                                                       {
                                                                                           "NODOBS", new List<string> { "OBS_Depth", "OBS_DepthToGo" }
                                                                                       },
                                                                                       {
                                                                                           "NODE", new List<string> { "OBJ_DepthToInvert" }
                                                                                       },
                                                                                       {
                                                                                           "SECTION", new List<string> { "OBJ_Length", "OBJ_CMPLength", "OBJ_RealLength", "OBJ_LengthRef", "OBJ_FromNodeDepth", "OBJ_ToNodeDepth" }
                                                                                       },
                                                                                       {
                                                                                           "SECINSP", new List<string> { "INS_EstimatedLength", "INS_InspectedLength" }
                                                                                       }
                                                                                   };

        /// <summary>
        /// Not idempotent: each call multiplies the values again, so converting the same DataSet
        /// twice scales them by the factor squared.
        /// </summary>
        public void Convert(DataSet data)
        {
            CovertToFeet(data);
        }

        private void CovertToFeet(DataSet data)
        {
            foreach (var tableColumn in m_tableColumnToConvert)
            {
                ConvertTable(data, tableColumn);
            }
        }

        private void ConvertTable(DataSet data, KeyValuePair<string, List<string>> tableColumn)
        {
            // A table that is absent from the DataSet is passed over without an error.
            if (data.Tables.Contains(tableColumn.Key))
            {
                foreach (DataRow row in data.Tables[tableColumn.Key].Rows)
                {
                    foreach (string column in tableColumn.Value)
                    {
                        ConvertRowValues(row, column);
                    }
                }
            }
            // Runs after every map entry, even when its table is absent, and commits all pending
            // changes in the whole DataSet, including any edits made by the caller, so rows end in
            // the Unchanged state.
            data.AcceptChanges();
        }

        private void ConvertRowValues(DataRow row, string column)
        {
            // A column missing from this table is ignored rather than throwing.
            if (!row.Table.Columns.Contains(column))
                return;
            double value;
            // Parsing the text form accepts values stored either as numbers or as numeric text.
            // DBNull gives an empty string, which fails to parse, so nulls and non-numeric text
            // stay unchanged.
            if (row[column] != null && (double.TryParse(row[column].ToString(), out value)))
            {
                // A product whose fifth decimal is an exact half rounds away from zero rather than
                // to even.
                row[column] = Math.Round(value * FEET_FACTOR, ROUND_PLACES, MidpointRounding.AwayFromZero);
            }
        }


    }
}
