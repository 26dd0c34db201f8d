using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;


using TORLATIX.ValvaRia.CommonBase.Extensions;

namespace TORLATIX.ValvaRia
{

    /// <summary>
    /// Process-wide unit cache for the loaded template pair. All state lives in one private
    /// instance, so callers on different templates share and overwrite it.
    /// </summary>
    public class TemplateUnit
    {
        private static readonly TemplateUnit _instance = new TemplateUnit();
        private TemplateUnit() { }

        public static string s_TemplateUnitKey = "templateUnit";

        private Guid templatePk;
        private Guid sectionTemplatePk;
        private string loadedProjectUnit;
        private string projectUnit = "m";
        private Dictionary<string, string> fieldUnits = new Dictionary<string, string>();

        public static IReadOnlyDictionary<string, string> FieldUnits => _instance.fieldUnits;

        // Loads units from column unit templates for all views and views from section templates
        // Units are added only if column unit differs from project unit
        public static void LoadUnits(Guid nodeTemplateId, Guid sectionTemplateId, string projectUnit)
        {
            // The cache is keyed on the node template, the section template and the project unit.
            // A call with the same three values returns at once and keeps the loaded units.
            if (nodeTemplateId == _instance.templatePk &&
                sectionTemplateId == _instance.sectionTemplatePk &&
                projectUnit == _instance.loadedProjectUnit)
                return;

            // The project unit is stored before the template lookup. The key is stored only after
            // the node template is found, so later calls retry the load.
            _instance.projectUnit = projectUnit;

            var nodeTemplate = Template.TemplateCatalogProvider.GetWCTemplate(nodeTemplateId);
            if (nodeTemplate == null)
                return;

            _instance.templatePk = nodeTemplateId;
            _instance.sectionTemplatePk = sectionTemplateId;
            _instance.loadedProjectUnit = projectUnit;

            _instance.fieldUnits.Clear();
            // The fallback entry is always written first. Lookups for fields that have no
            // column-specific unit then resolve to the project unit.
            _instance.fieldUnits[s_TemplateUnitKey] = _instance.projectUnit;

            var nodeDetailViews = nodeTemplate.Views.Where(view => view.Name.StartsWith("detail_n"));
            foreach (var view in nodeDetailViews)
            {
                // Node keys have the form "viewName|boundColumn", for example
                // "detail_n1|OBJ_Depth". This matches the composite key that GetFieldUnit builds.
                var detailKey = view.Name + "|";
                // Columns whose unit already equals the project unit are skipped, so they resolve
                // through the fallback entry.
                var columnsWithUnit =
                    view.Columns.Where(col => col.Unit != Template.TemplateUnits.Unknown &&
                                              col.Unit != Template.TemplateUnits.Unknown &&
                                              col.Unit.ToString() != projectUnit);
                foreach (var col in columnsWithUnit)
                {
                    var boundColumn = col.GetBoundColumn();
                    var key = detailKey + boundColumn;
                    _instance.fieldUnits[key] = col.Unit.ToString();
                }
            }

            var sectionTemplate = Template.TemplateCatalogProvider.GetWCTemplate(sectionTemplateId);
            // If the section template is missing, the node units already collected stay valid, and
            // only section entries are absent.
            if (sectionTemplate == null)
                return;

            var sectionColumnNames = new List<string>
            {
                "OBJ_Length",
                "OBJ_Size1",
                "OBJ_Size2"
            };

            var sectionView = sectionTemplate.Views.FirstOrDefault(view => view.Name == "detail_s");
            // Section entries are keyed by the bare column name with no "detail|" prefix.
            // GetFieldUnit never builds such a key, so these entries are read only through
            // FieldUnits.
            var sectionColumnsWithUnit = sectionView?.Columns.Where(col => sectionColumnNames.Contains(col.GetBoundColumn()) &&
                                                                           col.Unit != Template.TemplateUnits.Unknown &&
                                                                           col.Unit != Template.TemplateUnits.Unknown &&
                                                                           col.Unit.ToString() != projectUnit);
            if (sectionColumnsWithUnit == null)
            {
                return;
            }


            foreach (var col in sectionColumnsWithUnit)
            {
                var boundColumn = col.GetBoundColumn();
                var key = boundColumn;
                _instance.fieldUnits[key] = col.Unit.ToString();
            }
        }

        /// <summary>
        /// Returns the column unit for "detail|field", otherwise the project unit. Before any
        /// successful load, the dictionary is empty and this returns null.
        /// </summary>
        public static string GetFieldUnit(string detail, string field)
        {
            string unit;
            if (!_instance.fieldUnits.TryGetValue(detail + "|" + field, out unit))
            {
                _instance.fieldUnits.TryGetValue(s_TemplateUnitKey, out unit);
            }
            return unit;
        }

        // Project unit should be same as the units of elements which measure previous to be converted
        public static double ToTemplateUnit(double val, string unit)
        {
            // The conversion assumes metric project values are kept in metres, so 250 mm becomes
            // 0.25 and 3 dm becomes 0.3.
            if (_instance.projectUnit == "m" || _instance.projectUnit == "mm")
            {
                // A null unit is treated as millimetres, so a value read from a template without a
                // unit is also divided by 1000.
                if (unit == "mm" || unit == null)   // in case the template unit is not set , by backward compatibility (supporting old xml template file) we set mm and return as val
                {
                    return val * 0.001;
                }
                else if (unit == "cm")
                {
                    return val * 0.01;
                }
                else if (unit == "dm")
                {
                    return val * 0.1;
                }
            }

            // Only inches are converted on imperial projects. For example, 18 in becomes 1.5. Any
            // other unit combination returns the value unchanged.
            if (_instance.projectUnit == "ft" || _instance.projectUnit == "feet")
            {
                if (unit == "in" || unit == "inch")
                {
                    return val / 12;
                }
            }

            return val;
        }
    }
}
