/*
 * Maps between a saved work-order template id and the template chosen in a list that also holds a
 * caller-made None entry. The caller creates None once with CreateNoneTemplate and passes that
 * same instance to every call, because None is recognised by reference, not by value.
 * ResolveSelectedTemplate turns a saved id into a list item, and ResolveTemplateIdForSave turns
 * the selection back into an id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    public static class WorkOrderTemplateSelectionResolver
    {
        public static WOTemplateName CreateNoneTemplate(string description)
        {
            return new WOTemplateName
                   {
                       Description = description,
                       WOTemplateId = null
                   };
        }

        public static WOTemplateName ResolveSelectedTemplate(IEnumerable<WOTemplateName> templates, string savedTemplateId, WOTemplateName noneTemplate)
        {
            // The first match in list order wins, and a null list or no match yields None. Ids are
            // compared trimmed and case-insensitive, so a saved " ab1 " selects a template with id
            // "AB1".
            var selectedTemplate = templates?.FirstOrDefault(template =>
                                                             IsMatchingTemplate(template, savedTemplateId, noneTemplate));

            return selectedTemplate ?? noneTemplate;
        }

        public static string ResolveTemplateIdForSave(WOTemplateName selectedTemplate, string currentTemplateId, WOTemplateName noneTemplate)
        {
            // None saves null, a real template saves its trimmed id, and a null selection keeps
            // the current id, trimmed.
            if (IsNoneTemplate(selectedTemplate, noneTemplate))
                return null;

            if (selectedTemplate != null)
                return selectedTemplate.WOTemplateId?.Trim();

            return currentTemplateId?.Trim();
        }

        internal static bool IsNoneTemplate(WOTemplateName template, WOTemplateName noneTemplate)
        {
            return template != null && ReferenceEquals(template, noneTemplate);
        }

        private static bool IsMatchingTemplate(WOTemplateName template, string savedTemplateId, WOTemplateName noneTemplate)
        {
            if (IsNoneTemplate(template, noneTemplate))
                return string.IsNullOrWhiteSpace(savedTemplateId);

            if (template == null)
                return false;

            return string.Equals(template.WOTemplateId?.Trim(), savedTemplateId?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
