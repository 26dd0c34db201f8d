/*
 * Turns custom field models into mapping fields that carry only the custom part. Models whose
 * IsValid is false are dropped, and each remaining one becomes a MappingField with no catalog or
 * template field, in input order.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public class MiraculixEditorCustomeFieldsMappingFieldCreator
    {
        public List<MappingField> CreateList(IEnumerable<MiraculixEditorCustomFieldModel> customFields)
        {
            var result = new List<MappingField>();

            // Null input is not checked here, so passing null throws from Where.
            customFields
                .Where(x => x.IsValid)
                .ForEach(x => result.Add(CreateMappingField(x)));

            return result;
        }

        private MappingField CreateMappingField(CustomField field)
        {
            return new MappingField
            {
                CatalogField = null,
                TemplateField = null,
                CustomField = field
            };
        }
    }
}
