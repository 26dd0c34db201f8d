/*
 * Applies a modification template to a base template and returns a clone of the base with the
 * changes applied. Default values, views and value lists are merged in that order, and each step
 * edits the clone's collections in place. Scopes, items, views, columns and value lists taken from
 * the modification are added by reference, not copied here.
 */
namespace TORLATIX.ValvaRia.Template
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::ValvaRia.Core.Models.Conditions;

    /// <summary>
    /// Class for merging two templates
    /// </summary>
    public static class MergeTemplates
    {
        public static WCTemplate Execute(WCTemplate baseTemplate, WCTemplate modification)
        {
            // The base must not be a modification and the second template must be one; any other
            // combination throws.
            if (baseTemplate.IsModification || !modification.IsModification)
            {
                throw new ArgumentException("Can't merge templates because either base template is a modification or template to be merged, is not a modification");
            }

            var result = (WCTemplate)baseTemplate.Clone();

            MergeDefaultValues(result, modification);
            MergeViews(result, modification);
            MergeValueLists(result, modification);

            return result;
        }

        private static void MergeDefaultValues(WCTemplate baseTemplate, WCTemplate modification)
        {
            foreach (var defaultValueScope in modification.DefaultValues.Scopes)
            {
                // Scopes match by ObjectName; an unmatched scope is added whole.
                var existingScope = baseTemplate.DefaultValues.Scopes.FirstOrDefault(t => t.ObjectName == defaultValueScope.ObjectName);

                if (existingScope == null)
                {
                    baseTemplate.DefaultValues.Scopes.Add(defaultValueScope);
                }
                else
                {
                    foreach (var item in defaultValueScope.Items)
                    {
                        // Items match by BoundProperty; each modification item replaces every base
                        // item bound to the same property.
                        existingScope.Items.RemoveAll(t => t.BoundProperty.Equals(item.BoundProperty));

                        existingScope.Items.Add(item);
                    }
                }
            }
        }

        private static void MergeViews(WCTemplate baseTemplate, WCTemplate modification)
        {
            // Views in the modification that are not flagged IsModified are ignored; view names
            // match case-insensitively.
            foreach (var modifiedView in modification.Views.Where(t => t.IsModified))
            {
                var existingView = baseTemplate.Views.FirstOrDefault(t => t.Name.Equals(modifiedView.Name, StringComparison.OrdinalIgnoreCase));

                if (existingView == null)
                {
                    baseTemplate.Views.Add(modifiedView);
                }
                else
                {
                    foreach (var modifiedColumn in modifiedView.Columns.Where(t => t.IsModified).ToList())
                    {
                        ReplaceModifiedColumn(existingView, modifiedColumn);
                    }

                    // Removals and inserts can leave gaps or out-of-order ordinals; for example,
                    // removing the column at 2 from 1,2,3 leaves 1,3. Sorting and renumbering from
                    // 1 turns them into 1,2. OrderBy is stable, so ties keep their list order.
                    var sortedColumns = existingView.Columns.OrderBy(t => t.Ordinal).ToList();

                    for (int i = 1; i <= sortedColumns.Count; i++)
                    {
                        sortedColumns[i - 1].Ordinal = i;
                    }

                    // The columns are re-added in sorted order so that list order matches the
                    // ordinals.
                    existingView.Columns.Clear();

                    existingView.Columns.AddRange(sortedColumns);
                }
            }
        }

        private static void ReplaceModifiedColumn(TemplateView view, TemplateColumn modifiedColumn)
        {
            view.Columns.RemoveAll(t => t.BoundProperty.Equals(modifiedColumn.BoundProperty));

            // When the named previous column is found, the column goes right after it. For
            // example, with A=1, B=2, C=3 and a previous property of A, the column gets 2 and B
            // and C shift to 3 and 4. Otherwise the column keeps its own Ordinal.
            if (modifiedColumn.OrdinalPreviousBoundProperty != null)
            {
                var previousColumn =
                    view.Columns.FirstOrDefault(t => t.BoundProperty.Equals(modifiedColumn.OrdinalPreviousBoundProperty));

                if (previousColumn != null)
                {
                    modifiedColumn.Ordinal = previousColumn.Ordinal + 1;
                }
            }

            // Moving every column at or after the target slot up by one makes room for the
            // inserted column.
            foreach (var column in view.Columns.Where(t => t.Ordinal >= modifiedColumn.Ordinal))
            {
                column.Ordinal++;
            }

            view.Columns.Add(modifiedColumn);
        }

        private static void MergeValueLists(WCTemplate baseTemplate, WCTemplate modification)
        {
            foreach (var valuelist in modification.ValueLists)
            {
                // Every value list in the modification replaces any base list with the same name,
                // ignoring case, or is added when there is none.
                baseTemplate.ValueLists.RemoveAll(t => t.Name.Equals(valuelist.Name, StringComparison.OrdinalIgnoreCase));
                baseTemplate.ValueLists.Add(valuelist);
            }
        }
    }
}
