using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    /// <summary>
    /// Some reports must not show the dates when they don't contain anything,
    /// so we have to clear the values for start, stop date before printing.
    /// But the reports must still be printable with these values afterwards, so the values 'must not be lost'
    /// </summary>
    public static class DatesClearingHelper
    {
        #region Constants

        /// <summary>
        /// Fields to clear
        /// </summary>
        static List<string> FieldsToCheck = new List<string>() { "StartDate", "StartTime", "EndDate", "EndTime",
            "DateOfStart","TimeOfStart","DateOfEnd","TimeOfEnd"};

        #endregion
        /// <summary>
        /// Clear values in the starting end ending dates, because those values must not be shown,
        /// but we also want to keep these values so need clone object and on the clone do the 'clean'.
        /// </summary>
        public static void ClearDatesInCollection(IEnumerable<object> fields)
        {
            // Each item is changed in place, so callers must pass copies if they need to keep the
            // original values.
            foreach (var field in fields)
            {
                ClearDatesInObject(field);
            }
        }

        public static void ClearDatesInObject(object dataSource)
        {
            //exit when no work to do
            if (dataSource == null)
            {
                return;
            }
            // Matching is a case-insensitive substring check. For example, "PlannedStartDate"
            // contains "StartDate" and is cleared too.
            var propertyInfosToClean = dataSource.GetType().GetProperties().Where(x => FieldsToCheck.Any(field => x.Name.ContainsCaseLess(field)));

            //clear every field
            foreach (var propertyInfo in propertyInfosToClean)
            {
                // Sets null through reflection. This works only for properties that can hold null
                // and have a public setter.
                propertyInfo.SetValue(dataSource, null);
            }
        }

        internal static void ClearDatesInDataSet(DataSet dataset)
        {
            //for all tables - only the one that are considered 'time', sections etc, no need to replace in for text-only ones
            foreach (DataTable dTable in dataset.Tables)
            {
                // Columns are matched by Caption, not ColumnName, so a column whose caption was
                // changed may be skipped.
                var columnsToClean = dTable.Columns.Cast<DataColumn>().Where(x => FieldsToCheck.Any(field => x.Caption.ContainsCaseLess(field)));

                //all rows, column with
                foreach (DataRow row in dTable.Rows)
                {
                    foreach (var column in columnsToClean)
                    {
                        // DBNull is the empty value for DataRow cells, so the date fields print as
                        // blank.
                        row[column] = DBNull.Value;
                    }
                }
            }
        }
    }
}
