/*
 * Runs automatic scoring over inspections, in batches by the catalog each one references. The
 * single-inspection overload wraps its argument in a one-element array and calls the batch
 * overload. The batch overload filters the inspections, groups them by catalog key and passes each
 * group to a new AutoScoring evaluator, along with strings built from that loaded catalog's
 * settings.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.ValvaRia.LOGIC
{
    public static class AutoScoringCommon
    {        
        public static void DoAutoScoring(IObjectInspection insp, bool validateVirtualFields = true, WCUSEREntities dbContext = null)
        {
            DoAutoScoring(new IObjectInspection[] { insp }, validateVirtualFields, dbContext);
        }

        public static void DoAutoScoring(IEnumerable<IObjectInspection> insps, bool validateVirtualFields = true, WCUSEREntities dbContext = null)
        {
            // An inspection qualifies only when it has a catalog reference. Unless
            // validateVirtualFields is false, it must also be completed, abandoned or combined.
            // Groups whose catalog is not in LoadedCatalogs are skipped without notice.
            foreach (var gr in insps.Where(insp => insp.INS_Catalog_REF.HasValue && (!validateVirtualFields || insp.V_INS_Completed || insp.V_INS_Abandoned || insp.V_INS_Combined)).GroupBy(insp => insp.INS_Catalog_REF.Value).Where(group => CatalogHelper.LoadedCatalogs.ContainsKey(group.Key)))
            {
                CatalogHelper helper = CatalogHelper.LoadedCatalogs[gr.Key];
                // For example, base, custom and object types A, B and C give "A_B_C". The source
                // string then appends country and language, as in "A_B_C_X_y".
                string baseTypeCutomType = $"{helper.Catalog.BaseType}_{helper.Catalog.CustomType}_{helper.Catalog.ObjectType}";
                string lang = $"{helper.Catalog.Country}_{helper.Catalog.Language}";
                string source = $"{helper.Catalog.BaseType}_{helper.Catalog.CustomType}_{helper.Catalog.ObjectType}_{helper.Catalog.Country}_{helper.Catalog.Language}";
                var autoScoring = new AutoScoring();
                // A null dbContext selects the Evaluate overload that takes no context.
                if (dbContext != null)
                    autoScoring.Evaluate(gr.Cast<EntityObject>(), baseTypeCutomType, lang, source, dbContext);
                else
                    autoScoring.Evaluate(gr.Cast<EntityObject>(), baseTypeCutomType, lang, source);
            }
        }
    }
}
