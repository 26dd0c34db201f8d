/*
 * Abstract base for the creator chain, with helpers that turn template columns into bound property
 * names and display strings. The base Execute returns null, which ends a chain unless a subclass
 * overrides it. AdjustDisplayValues walks columns and values in parallel and rewrites the list in
 * place. It maps value-list columns through _template, which subclasses must set beforehand, and
 * normalizes decimal columns.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal abstract class BaseCreator
    {
        protected WCTemplate _template;

        public virtual BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            return null;
        }

        protected List<string> AdjustDisplayValues(List<TemplateColumn> columns, List<string> boundValues)
        {
            // boundValues needs at least columns.Count entries or the indexer throws; any extra
            // entries stay as they are.
            for (int i = 0; i < columns.Count; i++)
            {
                var col = columns[i];
                if (!String.IsNullOrWhiteSpace(col.ValueListName))
                {
                    boundValues[i] = GetValueFromTemplate(col, boundValues[i]);
                    continue;
                }

                if (col.DataType == TemplateColumnDataType.Decimal)
                {
                    // Parsing uses the current culture and output the invariant one, so under a
                    // German culture "1,5" becomes "1.5"; unparsable text becomes "0".
                    boundValues[i] = (decimal.TryParse(boundValues[i], out decimal value) ? value : decimal.Zero)
                            .ToString(CultureInfo.InvariantCulture);

                    continue;
                }
            }

            return boundValues;
        }

        private string GetValueFromTemplate(TemplateColumn col, string value)
        {
            var valueList = col.GetValueList(_template, true);
            if (valueList is null)
            {
                return value;
            }

            foreach (var item in valueList.ValueListItems)
            {
                // The first item whose data value matches the input as a string wins, with a null
                // data value compared as empty; with no match the input is returned unchanged.
                if ((item.DataValue ?? String.Empty).ToString() == value)
                {
                    return item.DisplayText;
                }
            }

            return value;
        }

        public List<string> GetBoundColumns(IEnumerable<TemplateColumn> cols)
        {
            List<string> names = new List<string>();
            foreach (var col in cols)
            {
                names.Add(GetBoundColumn(col));
            }

            return names;
        }

        public string GetBoundColumn(TemplateColumn col)
        {
            // A referencing property is named as a dotted path, so property "X" referring to
            // display property "Y" gives "X.Y".
            return col.BoundProperty.RefersTo is null
                ? col.BoundProperty.PropertyName
                : col.BoundProperty.PropertyName + "." + col.BoundProperty.RefersTo.DisplayPropertyName;
        }

        public bool CheckVisibilityCondition(TemplateColumn col)
        {
            var columnsToRemove = new[] { "obj_sortorder", "obs_sortorder" };

            // Sort-order columns are rejected before visibility is checked, comparing the
            // lowercased property name.
            if (col.BoundProperty.PropertyName.ToLower().In(columnsToRemove))
            {
                return false;
            }

            return IsColumnVisible(col);
        }

        public bool IsColumnVisible(TemplateColumn col) => col.VisibilityRestriction != null;
    }
}
