using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// The text a template column shows for an object's field: for a reference the referred
        /// object's display field, else the value list's text or the formatted value; with showKey
        /// the stored value stands before a value list's text.
        /// </summary>
        public string GetDisplayValue(TemplateColumn column, WCTemplate template, EntityObject obj, ObjectContext dbContext, bool showKey)
        {
            if (column?.BoundProperty?.PropertyName == null || obj == null)
                return string.Empty;
            object value = obj.GetType().GetProperty(column.BoundProperty.PropertyName)?.GetValue(obj, null);
            var refersTo = column.BoundProperty.RefersTo;
            if (refersTo != null)
            {
                if (!(value is Guid id) || dbContext == null || refersTo.ObjectName == null || refersTo.PropertyName == null)
                    return string.Empty;
                var key = new EntityKey(dbContext.DefaultContainerName + "." + refersTo.ObjectName, refersTo.PropertyName, id);
                if (!dbContext.TryGetObjectByKey(key, out object referred))
                    return string.Empty;
                return Convert.ToString(referred.GetType().GetProperty(refersTo.DisplayPropertyName ?? "")?.GetValue(referred, null));
            }
            string text = template != null ? template.GetTextForValue(column, value) : Convert.ToString(value);
            string stored = Convert.ToString(value);
            return showKey && !string.IsNullOrEmpty(stored) && text != stored ? stored + " - " + text : text;
        }
    }
}
