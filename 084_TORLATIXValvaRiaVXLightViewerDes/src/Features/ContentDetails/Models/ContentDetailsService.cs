/*
 * Builds the column layout and the field values that the details views show, reading both from the
 * Lucene-backed store. GetTemplateColumnInfoForView maps a tab number to a content type and loads
 * that type's template rows in SortOrder. It hides reference columns and makes repeated captions
 * distinct. The data methods parse an id, fetch one matching document and pair its bound values
 * with the template columns by position. The template list passed in must therefore come from the
 * same content type and in the same order. Each public method opens its own LuceneContext and
 * disposes it before returning.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Inspections.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Inspections.Services;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Utils;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Models
{
    public class ContentDetailsService : IContentDetailsService
    {
        /// <summary>
        /// Tab 2 selects "detail_n" and every other tab selects "detail_s"; with inspectionView
        /// set, the "_inspection" variants of these names are used instead.
        /// </summary>
        public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab, bool inspectionView = false)
        {
            var viewName = inspectionView ? GetInspectionContentType(tab) : GetContentTypeName(tab);

            // The query is materialized with ToList inside the using block, so the returned
            // columns stay valid after the context is disposed.
            using (var context = LuceneContext.Create())
            {
                // The SortOrder order is load-bearing: PrepareContentDictionary and
                // GetDataForInspection match value i to column i.
                var results = context.Template.Where(f => f.ContentType == viewName).OrderBy(f => f.SortOrder).Select(col =>
                        new GridColumnInfo()
                        {
                            BoundColumn = col.BoundColumn,
                            Caption = col.Caption,
                            ToolTip = col.ToolTip,
                            DataType = col.DataType,
                            DisplayFormat = col.DisplayFormat,
                            // Mindeu inkább a DB-ből származó adatokat használnám, de itt hiba volt a beolvasásnál statikusan van beszúrva ez a logika itt   
                            Visible = col.Visible && !IsReferenceType(col),
                        })
                        .ToList();

                // The captions are changed in place on the listed objects before the list is
                // returned.
                TemplateFixDuplicateCaptions(results);
                return results;

            }
        }

        /// <summary>
        /// In each group of equal captions the first item keeps its caption and the i-th later item
        /// gets i trailing spaces. For example, three "Depth" columns become "Depth", "Depth " and
        /// "Depth  ". Distinct captions matter because PrepareContentDictionary uses captions as
        /// dictionary keys, and its Add call throws on a repeated key.
        /// </summary>
        private void TemplateFixDuplicateCaptions(IEnumerable<GridColumnInfo> columns)
        {
            // eziek mennek egy caption ala
            var results = columns.GroupBy(t => t.Caption).Select(t => new { t.Key, Items = t.ToList() }).Where(t => t.Items.Count > 1).ToList();
            foreach (var resultRow in results)
            {
                // an edited caption
                for (int i = 1; i < resultRow.Items.Count; i++)
                {
                    resultRow.Items[i].Caption = resultRow.Items[i].Caption + new string(' ', i);
                }
            }
        }

        /// <summary>
        /// The upper-invariant copy makes the match case-insensitive, and the text may appear
        /// anywhere in the name. For example, "pipe_fk_id" and "OWNER_REF" both count as reference
        /// columns.
        /// </summary>
        private bool IsReferenceType(TemplateDocument col)
        {
            string boundColumnName = col.BoundColumn.ToUpperInvariant();
            return boundColumnName.Contains("_REF") || boundColumnName.Contains("_FK");
        }

        /// <summary>
        /// An id that does not parse as an int leaves sectionDetails null, so the result is null
        /// rather than an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetDataForViewByContentId(int tab, List<GridColumnInfo> templateInfo, string id)
        {
            using (var context = LuceneContext.Create())
            {
                var viewName = GetContentTypeName(tab);
                int inspDocID = -1;
                ContentDetailsDataDocument sectionDetails = null;
                if (int.TryParse(id, out inspDocID))
                {
                    // Only the first document matching both the content type and the document id
                    // is used.
                    sectionDetails = context.ContentDetailsData.FirstOrDefault(f => f.ContentType == viewName && f.ContentDocumentId == inspDocID);
                }

                return PrepareContentDictionary(templateInfo, sectionDetails);
            }
        }

        /// <summary>
        /// Performs the same lookup and mapping as GetDataForViewByContentId, with the id named
        /// inspectionId.
        /// </summary>
        public Dictionary<string, string> GetDataForView(int tab, List<GridColumnInfo> templateInfo, string inspectionId)
        {
            using (var context = LuceneContext.Create())
            {
                var viewName = GetContentTypeName(tab);
                int inspDocID = -1;
                ContentDetailsDataDocument sectionDetails = null;
                if (int.TryParse(inspectionId, out inspDocID))
                {
                    sectionDetails = context.ContentDetailsData.FirstOrDefault(f => f.ContentType == viewName && f.ContentDocumentId == inspDocID);
                }

                return PrepareContentDictionary(templateInfo, sectionDetails);
            }
        }

        /// <summary>
        /// There are three outcomes: null when no document was found, an empty dictionary when the
        /// template and value counts differ, and otherwise a caption-to-text map of the visible
        /// columns only.
        /// </summary>
        private static Dictionary<string, string> PrepareContentDictionary(List<GridColumnInfo> templateInfo, ContentDetailsDataDocument sectionDetails)
        {
            var resultList = new Dictionary<string, string>(0);
            if (sectionDetails == null)
            {
                return null;
            }

            // Copied to a list so each value can be indexed alongside its template column.
            var boundValues = sectionDetails.BoundValues.ToList();
            // A count mismatch means a positional pairing would attach values to the wrong
            // captions, so nothing is returned.
            if (templateInfo.Count != boundValues.Count)
            {
                return resultList;
            }

            for (int i = 0; i < boundValues.Count; i++)
            {
                var info = templateInfo[i];
                if (!info.Visible)
                    continue;
                var caption = templateInfo[i].Caption;
                // Numbers are parsed with the invariant culture and written back with ToString in
                // the current culture. For example, a stored "12.50" becomes "12,50" under a
                // culture that uses a decimal comma. A value that fails to parse produces no entry
                // at all.
                if (info.DataType == typeof(decimal))
                {
                    // Add throws if the caption is already a key, whereas the other branches
                    // overwrite through the indexer.
                    if (decimal.TryParse(boundValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                        resultList.Add(caption, value.ToString());
                }
                else if (info.DataType == typeof(int))
                {
                    // NumberStyles.Float also accepts exponent forms, so a stored "1E3" yields
                    // "1000".
                    if (int.TryParse(boundValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                        resultList[caption] = value.ToString();
                }
                else
                {
                    // Values of any other type are kept as stored; a null value stays null.
                    resultList[caption] = boundValues[i]?.ToString();
                }
            }

            return resultList;
        }

        /// <summary>
        /// Get the data from classification. Inspections don't have special database, so we read it from inspections, but
        /// use only its content type specific columns
        /// </summary>
        /// <param name="tab"></param>
        /// <param name="templateInfo"></param>
        /// <param name="inspectionId"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, object>> GetDataForInspection(int tab, List<GridColumnInfo> templateInfo, string inspectionId)
        {
            // Unlike PrepareContentDictionary, this method ignores Visible, so hidden columns are
            // included. Because the result is a list, repeated captions are allowed here.
            using (var context = LuceneContext.Create())
            {
                var viewName = GetInspectionContentType(tab);
                int inspDocID = -1;
                InspectionDocument inspection = null;
                if (int.TryParse(inspectionId, out inspDocID))
                {
                    inspection = context.Inspections.FirstOrDefault(f => f.ContentType == viewName && f.ContentDocumentId == inspDocID);
                }
                // A null result covers both an unparseable id and no matching inspection; a count
                // mismatch gives an empty list instead.
                if (inspection == null)
                {
                    return null;
                }

                var resultList = new List<KeyValuePair<string, object>>(0);
                var boundValues = inspection.BoundValues.ToList();
                if (templateInfo.Count != boundValues.Count)
                {
                    return resultList;
                }

                for (int i = 0; i < boundValues.Count; i++)
                {
                    var info = templateInfo[i];
                    var caption = templateInfo[i].Caption;
                    if (info.DataType == typeof(decimal))
                    {
                        if (decimal.TryParse(boundValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                            resultList.Add(new KeyValuePair<string, object>(caption, value.ToString()));
                    }
                    else if (info.DataType == typeof(int))
                    {
                        var value = 0;
                        if (int.TryParse(boundValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                            resultList.Add(new KeyValuePair<string, object>(caption, value.ToString()));
                    }
                    else if (info.DataType == typeof(bool))
                    {
                        // Booleans are kept as boxed bool values, while every other type becomes a
                        // string.
                        bool value = false;
                        // bool.TryParse accepts only "True" or "False", in any case, so a value
                        // such as "1" is dropped.
                        if (bool.TryParse(boundValues[i], out value))
                            resultList.Add(new KeyValuePair<string, object>(caption, value));
                    }
                    else
                    {
                        resultList.Add(new KeyValuePair<string, object>(caption, boundValues[i]?.ToString()));
                    }
                }

                return resultList;
            }
        }

        private string GetContentTypeName(int tab) => tab switch
        {
            2 => "detail_n",
            _ => "detail_s", //lateral & section are within the same doc type
        };

        /// <summary>
        /// Uses the same tab mapping as GetContentTypeName, with an "_inspection" suffix.
        /// </summary>
        private string GetInspectionContentType(int tab) => tab switch
        {
            2 => "detail_n_inspection",
            _ => "detail_s_inspection"
        };
    }
}
