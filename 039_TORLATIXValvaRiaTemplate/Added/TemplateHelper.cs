using System.Linq;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>What the loaded templates allow for an object's fields.</summary>
    public static class TemplateHelper
    {
        /// <summary>
        /// The maximum text length of the column bound to <paramref name="column"/> in the view of
        /// <paramref name="viewType"/>, from the first loaded template that has that view and restricts the
        /// column's length; null where none does.
        /// </summary>
        public static int? GetMaximumObjectFieldLength(TemplateViewType viewType, string column)
        {
            var templates = TemplateCatalogProvider.Instance.TemplateFiles
                .Select(file => file.CachedInstance).Where(template => template != null).Distinct();
            foreach (var template in templates)
            {
                var max = template.GetView(viewType)?.Columns
                    .FirstOrDefault(c => c.BoundProperty?.PropertyName == column)?.TextLengthRestriction?.Max;
                if (max > 0)
                    return max;
            }
            return null;
        }
    }
}
