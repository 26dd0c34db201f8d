/*
 * Fills in missing values on the imported model from the context: null flow directions become 1,
 * and every inspection is stamped with the application title as its version. Empty units on
 * sections, nodes and jobs are taken from templates. A section or node unit comes from the
 * template's OBJ_Unit default value for the matching detail view, else from the template's system
 * of units as ft or m. Inspections without their own template, or with the default one, use the
 * model's default section or node template.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    public class UpdatingUnitsHandler : DataExchangeHandler
    {
        /// <summary>
        /// Context name for the translation lookup of the status text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UpdatingUnitsHandler";
        private readonly ImportDatabaseProvider m_importDatabaseProvider;
        private DataExchangeContext m_context;

        protected override string StatusText
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectCatalogCreatingHandler_UpdatingUnitsHandler", "Updating units"); }
        }

        public UpdatingUnitsHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            m_importDatabaseProvider = importDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            var model = m_context.GetValvariaModel<ValvariaModelImport>();
            EnsureFlowDirectionIsSet(model);
            UpdateValvaRiaRuntimeVersion(model);
            UpdateSectionsUnit(model);
            UpdateJobUnit(model);
            UpdateNodeUnit(model);
        }

        /// <summary>
        /// Overwrites the version on every section and node inspection, not only empty ones; a null
        /// inspection list is skipped.
        /// </summary>
        private void UpdateValvaRiaRuntimeVersion(ValvariaModelImport model)
        {
            model.SectionInspections?.ForEach(t => t.INS_ValvaRiaVersion = TORLATIXCommon.Application.Title);
            model.NodeInspections?.ForEach(t => t.INS_ValvaRiaVersion = TORLATIXCommon.Application.Title);
        }

        /// <summary>
        /// The default template's unit is worked out once; other templates are looked up only when
        /// the id differs from the previous inspection's, so only the last one is cached. Templates
        /// A, A, B, A cause three lookups: A, B, then A again.
        /// </summary>
        private void UpdateSectionsUnit(ValvariaModelImport model)
        {
            var defTemplate = TemplateCatalogProvider.GetWCTemplate(model.DefaultSecTemplateId);
            var templateSoU = GetTemplateUnit(defTemplate);
            var defaultValueForSecUnit = GetDefaultValue(defTemplate, "SECTION", "OBJ_Unit", "detail_s") ?? templateSoU;
            var currentTplId = Guid.Empty;
            string currentSoU = null;
            string valueForSecUnit = null;
            foreach (var inspection in model.SectionInspections)
            {
                var valueToSetInSecUnit = defaultValueForSecUnit;
                // A null template reference or the default template keeps the default unit.
                if (inspection.INS_Template_REF != null && model.DefaultSecTemplateId != inspection.INS_Template_REF)
                {
                    if (currentTplId != inspection.INS_Template_REF)
                    {
                        currentTplId = inspection.INS_Template_REF.Value;
                        var tpl = TemplateCatalogProvider.GetWCTemplate(currentTplId);
                        currentSoU = GetTemplateUnit(tpl);
                        valueForSecUnit = GetDefaultValue(tpl, "SECTION", "OBJ_Unit", "detail_s") ?? currentSoU;
                    }
                    valueToSetInSecUnit = valueForSecUnit;
                }
                // Uses the loaded section, else finds it by foreign key; inspections without a
                // matching section are skipped.
                var sectionEntity = inspection.SECTION ?? (model.Sections.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Section_FK));
                if (sectionEntity == null) continue;
                // An existing unit is never overwritten.
                if (string.IsNullOrEmpty(sectionEntity.OBJ_Unit) && string.IsNullOrEmpty(sectionEntity.OBJ_Unit))
                    sectionEntity.OBJ_Unit = valueToSetInSecUnit;
            }
        }

        /// <summary>
        /// Same steps as UpdateSectionsUnit, with the default node template, the NODE scope and the
        /// detail_n view.
        /// </summary>
        private void UpdateNodeUnit(ValvariaModelImport model)
        {
            var defTemplate = TemplateCatalogProvider.GetWCTemplate(model.DefaultNodTemplateId);
            var templateSoU = GetTemplateUnit(defTemplate);
            var defaultValueForNodeUnit = GetDefaultValue(defTemplate, "NODE", "OBJ_Unit", "detail_n") ?? templateSoU;
            var currentTplId = Guid.Empty;
            string currentSoU = null;
            string valueForNodeUnit = null;
            foreach (var inspection in model.NodeInspections)
            {
                var valueToSetInNodeUnit = defaultValueForNodeUnit;
                if (inspection.INS_Template_REF != null && model.DefaultNodTemplateId != inspection.INS_Template_REF)
                {
                    if (currentTplId != inspection.INS_Template_REF)
                    {
                        currentTplId = inspection.INS_Template_REF.Value;
                        var tpl = TemplateCatalogProvider.GetWCTemplate(currentTplId);
                        currentSoU = GetTemplateUnit(tpl);
                        valueForNodeUnit = GetDefaultValue(tpl, "NODE", "OBJ_Unit", "detail_n") ?? currentSoU;
                    }
                    valueToSetInNodeUnit = valueForNodeUnit;
                }
                var nodeEntity = inspection.NODE ?? (model.Nodes.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Node_FK));
                if (nodeEntity == null) continue;
                if (string.IsNullOrEmpty(nodeEntity.OBJ_Unit))
                    nodeEntity.OBJ_Unit = valueToSetInNodeUnit;
            }
        }

        /// <summary>
        /// Jobs get the default section template's system-of-units value, not its OBJ_Unit default;
        /// only jobs with an empty JOB_DefUnit change.
        /// </summary>
        private void UpdateJobUnit(ValvariaModelImport model)
        {
            var defTemplate = TemplateCatalogProvider.GetWCTemplate(model.DefaultSecTemplateId);
            var templateSoU = GetTemplateUnit(defTemplate);
            if (templateSoU == null) return;
            foreach (var job in model.Jobs.Where(x => string.IsNullOrEmpty(x.JOB_DefUnit)))
                job.JOB_DefUnit = templateSoU;
        }

        /// <summary>
        /// Only the first supported identifier decides: Imperial gives ft, while any other system
        /// or a null template gives m. First throws if a template has no supported identifiers.
        /// </summary>
        private string GetTemplateUnit(WCTemplate template)
        {
            var systemOfUnits = template?.SupportedIdentifiers.Select(x => x.SystemOfUnits).First();
            return systemOfUnits == TemplateSystemOfUnits.Imperial ? "ft" : "m";
        }

        /// <summary>
        /// Searches only the first scope named after the table and returns the value of the first
        /// item bound to the column in the given view. It returns null when the template, scope,
        /// bound items or matching view are missing.
        /// </summary>
        public string GetDefaultValue(WCTemplate template, string tableName, string col, string templateView)
        {
            var values = template?.DefaultValues.Scopes.FirstOrDefault(x => x.ObjectName == tableName)?.Items.Where(x => (string)x.BoundProperty == col)?.ToList();
            if (values == null || values.Count == 0) return null;
            return values.FirstOrDefault(x => x.View == templateView)?.Value;
        }

        /// <summary>
        /// Sections whose flow direction is null get 1; values already set and a null section list
        /// are left alone.
        /// </summary>
        private static void EnsureFlowDirectionIsSet(ValvariaModelImport model)
        {
            if (model.Sections == null) return;

            model.Sections
            .Where(t => t.OBJ_FlowDir == null)
            .ForEach(t => t.OBJ_FlowDir = 1);
        }


    }
}
