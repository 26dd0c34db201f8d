/*
 * Builds the editable list of field mappings for a template, optionally carrying catalog-field
 * choices over from an earlier model. Both public methods share CreateMapping and differ only in
 * the rule used to pair an old template field with a new one.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public class MappingFieldService
    {
        public BindingList<MappingField> CreateMiraculixMapping(List<TemplateField> templateColumns, MiraculixEditorModel basedOnModel = null)
        {
            return CreateMapping(templateColumns, basedOnModel, FindMatchedField);
        }

        /// <summary>
        /// Создает маппинг на основе дефолотного конверта
        /// </summary>
        public BindingList<MappingField> AssignDefaultMapping(List<TemplateField> templateColumns, MiraculixEditorModel basedOnModel = null)
        {
            return CreateMapping(templateColumns, basedOnModel, FindMatchedFieldForDefaultMapping);
        }

        /// <summary>
        /// Produces one entry per template column, in template order. The old model's custom fields
        /// are appended after them with their catalog field. An old template field that matches
        /// nothing is dropped. If several old fields match the same entry, the last one processed
        /// wins. A null basedOnModel yields unassigned template entries.
        /// </summary>
        private BindingList<MappingField> CreateMapping(List<TemplateField> templateColumns, MiraculixEditorModel basedOnModel, System.Func<TemplateField, List<MappingField>, List<MappingField>> MatchField)
        {
            var mappings = templateColumns.Select(x => new MappingField { TemplateField = x }).ToList();

            if (basedOnModel != null)
            {
                // Only template entries are matched. The loop appends custom entries only, so this
                // list stays the same throughout.
                var templateMappings = mappings.Where(m => m.TemplateField != null).ToList();
                foreach (var basedField in basedOnModel.Fields)
                {
                    if (basedField.TemplateField != null)
                    {
                        // A single old field may match several new entries, and each of them
                        // receives its catalog field.
                        var matched = MatchField(basedField.TemplateField, templateMappings);
                        foreach (var mapping in matched)
                            mapping.CatalogField = basedField.CatalogField;
                    }
                    else
                    {
                        mappings.Add(new MappingField { CustomField = basedField.CustomField, CatalogField = basedField.CatalogField });
                    }
                }
            }

            return new BindingList<MappingField>(mappings);
        }

        /// <summary>
        /// Pairs entries only when both the bound column and the caption are equal under
        /// EqualsCaseLess.
        /// </summary>
        private List<MappingField> FindMatchedField(TemplateField templateField, List<MappingField> list)
        {
            return list.Where(x => x.TemplateField.COL_Bound_Column.EqualsCaseLess(templateField.COL_Bound_Column)
                && x.TemplateField.COL_Caption.EqualsCaseLess(templateField.COL_Caption)).ToList();
        }

        /// <summary>
        /// Compares only the bound column, so an entry still matches after its caption has changed.
        /// </summary>
        private List<MappingField> FindMatchedFieldForDefaultMapping(TemplateField templateField, List<MappingField> list)
        {
            return list.Where(x => x.TemplateField.COL_Bound_Column.EqualsCaseLess(templateField.COL_Bound_Column)).ToList();
        }
    }
}
