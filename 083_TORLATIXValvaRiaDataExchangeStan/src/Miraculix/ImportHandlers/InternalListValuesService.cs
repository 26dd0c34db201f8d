/*
 * Builds a lookup for the inspection-direction value list of a template. It finds the column bound
 * to INS_InspectionDir in the detail_s_inspection view, follows that column's value list name, and
 * maps each item's Key to its InternalKey.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Template;
using System.Linq;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    internal class InternalListValuesService
    {
        public Dictionary<string, string> GetInspectionDirectionInternalList(Guid templateId)
        {
            var templateInfo = TemplateCatalogProvider.GetWCTemplate(templateId);
            var detailSTemplateInfo = templateInfo.Views.FirstOrDefault(x => x.Name == "detail_s_inspection");
            var templateColumnInfo = detailSTemplateInfo?.Columns.FirstOrDefault(x => x.BoundProperty.PropertyName == "INS_InspectionDir");

            if (templateColumnInfo == null ||
                string.IsNullOrWhiteSpace(templateColumnInfo.ValueListName))
            {
                // A missing view, a missing column or a blank value list name all end here with an
                // empty map.
                return new Dictionary<string, string>();
            }

            var inspectionDirectionTemplateValueListInfo = templateInfo.ValueLists.FirstOrDefault(x => x.Name == templateColumnInfo.ValueListName);
            // ToDictionary throws on duplicate item Keys, so each Key in the list must be unique.
            return inspectionDirectionTemplateValueListInfo.Items.ToDictionary(x => x.Key, x => x.InternalKey);
        }
    }
}
