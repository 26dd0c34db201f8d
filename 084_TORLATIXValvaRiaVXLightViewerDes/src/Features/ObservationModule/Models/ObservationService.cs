/*
 * Builds grid columns and rows for observation views from documents read through a context opened
 * for each call. GetTemplateColumnInfoForView reads the template for a tab's content type and puts
 * a "#" row-number column first. GetDataForInspection takes that column list and loads one
 * inspection's observations of the same content type. It sorts them, numbers them from 1 and
 * converts numeric cells using descriptors built from the first document. Callers pass the first
 * method's list into the second, because descriptors are paired with template entries by position,
 * with "#" at index 0 on both sides.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models
{
    public class ObservationService : IObservationService
    {
        /// <summary>
        /// Columns come in template SortOrder. A column is visible only if the template marks it
        /// visible and its upper-cased name contains neither a flag word nor "_REF". For example, a
        /// visible entry bound to "OBS_Clip" is hidden because "OBS_CLIP" contains "CLIP".
        /// </summary>
        public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab)
        {
            var viewName = GetContentTypeName(tab);
            using (var context = LuceneContext.Create())
            {
                var fromDocuments = context.Template.Where(f => f.ContentType == viewName)
                                   .OrderBy(f => f.SortOrder)
                                   .Select(document => new GridColumnInfo
                                   {
                                       BoundColumn = document.BoundColumn,
                                       Caption = document.Caption,
                                       ToolTip = document.ToolTip,
                                       DataType = document.DataType,
                                       DisplayFormat = document.DisplayFormat,
                                       Visible = document.Visible && !IsFlagType(document.BoundColumn) && !IsReferenceType(document.BoundColumn)
                                   })
                                   .ToList();
                // Putting "#" at index 0 keeps column positions aligned with the rows built in
                // GetDataForInspection, which also put "#" first.
                fromDocuments.Insert(0, new GridColumnInfo
                {
                    BoundColumn = "#",
                    Caption = "#",
                    DataType = typeof(int),
                    Visible = true
                });
                return fromDocuments;
            }
        }
        /// <summary>
        /// Case-insensitive substring test, so "Obs_Ref_Id" counts as a reference column because
        /// "OBS_REF_ID" contains "_REF".
        /// </summary>
        private bool IsReferenceType(string columnName)
        {
            return columnName.ToUpperInvariant().Contains("_REF");
        }
        private bool IsFlagType(string columnName)
        {
            // Define a list of flag column names (uppercase for consistency)
            var flagColumns = new[] { "CLIP", "PICTURE", "SCAN" };
            // Check if the column name represents a flag
            var check = columnName.ToUpperInvariant();
            // The test is substring, not equality, so a name such as "SCANNER_TYPE" also counts as
            // a flag.
            if (flagColumns.Any(check.Contains))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns null when inspectionID is not an integer. When the ID parses but no observation
        /// matches, the descriptor collection is null, the loop has nothing to do, and an empty
        /// list is returned.
        /// </summary>
        public List<GridItemRow> GetDataForInspection(int tab, List<GridColumnInfo> templateInfo, string inspectionID)
        {
            using (var context = LuceneContext.Create())
            {
                var viewName = GetContentTypeName(tab);
                int inspDocID = -1;
                List<ObservationDocument> fromDocuments = null; 
                if (int.TryParse(inspectionID, out inspDocID))
                {
                    fromDocuments = context.Observations.Where(f => f.ContentType == viewName && f.InspectionDocumentId == inspDocID)
                          .ToList();
                }
                if (fromDocuments == null)
                {
                    return null;
                }
                var fromGrid = new List<GridItemRow>(fromDocuments.Count);
                // Descriptors are built from the first document only, so every row is typed by
                // that document's column layout.
                var descriptorCollection = PrepareDescriptorCollection(fromDocuments.FirstOrDefault(), templateInfo);
                int counter = 0;
                fromDocuments = fromDocuments
                        .OrderBy(x => Convert.ToInt32(x.BoundValues.ElementAtOrDefault(
                                        x.BoundColumns.IndexOf(c => c == "OBS_SortOrder"))))
                        .ThenBy(x => Convert.ToDouble(x.BoundValues.ElementAtOrDefault(
                                        x.BoundColumns.IndexOf(c => c == "OBS_Distance")),
                                        System.Globalization.CultureInfo.InvariantCulture))
                        .ThenBy(x => Convert.ToDouble(x.BoundValues.ElementAtOrDefault(
                                        x.BoundColumns.IndexOf(c => c == "OBS_Depth")),
                                        System.Globalization.CultureInfo.InvariantCulture))
                        .ThenBy(x => x.BoundValues.ElementAtOrDefault(
                                        x.BoundColumns.IndexOf(c => c == "OBS_TimeCtr")))
                        .ToList();
                // counter follows the sorted order, so the "#" cells number the rows 1, 2, 3 in
                // the order they are displayed.
                foreach (var entry in fromDocuments)
                {
                    var bndCols = entry.BoundColumns.ToList();
                    bndCols.Insert(0, "#");
                    var bndVals = entry.BoundValues.ToList();
                    bndVals.Insert(0, (++counter).ToString());
                    // The loop stops at the shorter of the value list and the descriptor list, so
                    // surplus values are kept as text.
                    for (var i = 0; i < bndVals.Count && i < descriptorCollection.Count; i++)
                    {
                        // Descriptors are indexed by value position; values beyond the first
                        // document's columns are left unconverted.
                        if (descriptorCollection[i].PropertyType == typeof(decimal))
                        {
                            // use custom conversion
                            decimal d;
                            // NumberStyles.Float with invariant culture accepts input such as
                            // "1.50" or "1e2". The result is written back in the current culture's
                            // format, so "1.50" may become "1,50". Text that fails to parse stays
                            // unchanged.
                            if (decimal.TryParse(bndVals[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                            {
                                bndVals[i] = d.ToString();
                            }
                        }
                        else if (descriptorCollection[i].PropertyType == typeof(int))
                        {
                            int d;
                            // With NumberStyles.Float, "3.0" parses to 3 because its fractional
                            // digits are zero. "3.5" fails to parse and stays as it was.
                            if (int.TryParse(bndVals[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                            {
                                bndVals[i] = d.ToString();
                            }
                        }
                    }
                    // A document whose value count differs from its column count is left out of
                    // the grid, but it has already used up a "#" number.
                    if (bndCols.Count == bndVals.Count)
                    {
                        // The row's Id is the document's Id, so a row can be traced back to its
                        // observation document.
                        var gridItemRow = new GridItemRow(descriptorCollection)
                        {
                            Id = entry.Id.ToString()
                        };
                        for (int i = 0; i < bndCols.Count; i++)
                        {
                            gridItemRow.Add(bndCols[i], bndVals[i]);
                        }
                        fromGrid.Add(gridItemRow);
                    }
                }
                return fromGrid;
            }
        }
        /// <summary>
        /// Builds one descriptor per column of the given document, plus "#", and pairs column i
        /// with templateInfo[i] by position rather than by name. Returns null for a null document
        /// or an empty template. The resulting collection is read-only.
        /// </summary>
        private System.ComponentModel.PropertyDescriptorCollection PrepareDescriptorCollection(ObservationDocument document, List<GridColumnInfo> templateInfo)
        {
            if (document == null || templateInfo.Count == 0)
            {
                return null;
            }
            var bndCols = document.BoundColumns.ToList();
            bndCols.Insert(0, "#");
            var descriptors = new GridItemRowDescriptor[bndCols.Count];
            for (var i = 0; i < bndCols.Count; i++)
            {
                descriptors[i] = new GridItemRowDescriptor(bndCols[i], templateInfo[i]);
            }
            System.ComponentModel.PropertyDescriptor[] descriptors2 = descriptors;
            return new System.ComponentModel.PropertyDescriptorCollection(descriptors2, true);
        }
        /// <summary>
        /// Tab 2 maps to "grid_no"; every other value, including 0 and 1, maps to "grid_so".
        /// </summary>
        private string GetContentTypeName(int tab)
        {
            return tab == 2 ? "grid_no" : "grid_so";
        }
    }
}
