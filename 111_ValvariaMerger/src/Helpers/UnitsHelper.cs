/*
 * Resolves the unit of a node template column and turns a unit into a decimal step value. GetUnit
 * loads a template through TemplateCatalogProvider and searches its views for a named view and
 * bound column that has a concrete unit. When no such column exists, it falls back to the project
 * unit given by the template's first supported system of units. A null id or a template that is
 * not found yields metres.
 */
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.CrossStandards;
using System;
using System.Linq;
using System.Transactions;
using ValvaRia.Core.Models.Conditions;

namespace Valvaria.Merger.Helpers
{
    public class UnitsHelper
    {
        public static TemplateUnits GetNodePartPrecision(Guid? templateId)
            => GetUnit("detail_n_part", "NOP_Size1", templateId);

        public static TemplateUnits GetNodeEntryPrecision(Guid? templateId)
            => GetUnit("detail_n_entry", "NOE_Drop", templateId);

        public static TemplateUnits GetProjectUnit(WCTemplate template)
        {
            // Only the first supported identifier is read. Imperial gives ft, and anything else,
            // including an empty list, gives m.
            var unit = template.SupportedIdentifiers.Select(x => x.SystemOfUnits).FirstOrDefault();
            if (unit == TemplateSystemOfUnits.Imperial)
            {
                return TemplateUnits.ft;
            }
            return TemplateUnits.m;
        }

        /// <summary>
        /// Unknown, Unspecified and m share 0.1. For example, ft maps to a third and inch to 4. Any
        /// unit not listed throws NotImplementedException.
        /// </summary>
        public static decimal ToPrecision(TemplateUnits units)
            => units switch
            {
                TemplateUnits.Unknown or TemplateUnits.Unspecified or TemplateUnits.m => 0.1M,
                TemplateUnits.cm => 100,
                TemplateUnits.dm => 10,
                TemplateUnits.mm => 1,
                TemplateUnits.inch => 4,
                TemplateUnits.ft => 0.3333333333333333333333333333M,
                _ => throw new NotImplementedException($"{nameof(TemplateUnits)}: {units}")
            };

        /// <summary>
        /// Looks up the unit of a bound column in a named template view, ignoring Unknown and
        /// Unspecified, and otherwise falls back to the project-wide unit.
        /// </summary>
        private static TemplateUnits GetUnit(string view, string column, Guid? templateId)
        {
            if (templateId is null)
            {
                return TemplateUnits.m;
            }

            var template = TemplateCatalogProvider.GetWCTemplate((Guid)templateId);
            if (template is null)
            {
                return TemplateUnits.m;
            }

            // View and column names are compared ordinally and case-sensitively. The direct cast
            // needs every column scanned before the match to carry a BoundProperty.
            var unit = template.Views
                .SelectMany(v => v.Columns.Select(c => new { viewName = v.Name, columnName = ((BoundProperty)c.BoundProperty).PropertyName, unit = c.Unit }))
                .FirstOrDefault(x => x.viewName.Equals(view) && x.columnName.Equals(column) && x.unit != TemplateUnits.Unknown && x.unit != TemplateUnits.Unspecified)?.unit;

            return unit ?? GetProjectUnit(template);
        }
    }
}
