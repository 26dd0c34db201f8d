/*
 * Builds the object selection for an export. For each requested kind (section, lateral, node) it
 * takes the explicit ids when that kind's open form is in multi-select mode, and the active filter
 * otherwise.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Common;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

#region ExportQueriesDefinitionProvider -----------

internal class ExportQueriesDefinitionProvider : ExportQueriesDefinitionProviderBase
{
    /// <summary>
    /// Must be called before the base class's Instance is used; each call replaces the previous
    /// instance.
    /// </summary>
    public static void CreateInstance()
    {
        Instance = new ExportQueriesDefinitionProvider();
    }

    public override VxFilterExportQueriesDefinition PrepareExportQueries(FilterToApply filterToApply)
    {
        var result = new VxFilterExportQueriesDefinition();

        // None yields a definition with no ids and no filters.
        if (filterToApply == FilterToApply.None) return result;

        var wcProject = WCProject.CurrentProject;
        var vxFilter = VxFilterProvider.VxFilter;

        // Each else belongs to the innermost if, so a kind whose form is not open stays unset even
        // when requested.
        if (filterToApply.HasFlag(FilterToApply.Section))
            if (wcProject.SectionForm is SectionForm sectionForm)
                if (sectionForm.IsMultiSelectActive())
                    result.SectionIds = sectionForm.CurrentMainObjectIds().ToList();
                else result.SectionFilter = vxFilter.SectionActiveFilter;

        if (filterToApply.HasFlag(FilterToApply.Lateral))
            if (wcProject.LSForm is LSForm lateralForm)
                if (lateralForm.IsMultiSelectActive())
                    result.LateralIds = lateralForm.CurrentMainObjectIds().ToList();
                else result.LateralFilter = vxFilter.LateralActiveFilter;

        if (filterToApply.HasFlag(FilterToApply.Node))
            if (wcProject.NodeForm is NodeForm nodeForm)
                if (nodeForm.IsMultiSelectActive())
                    result.NodeIds = nodeForm.CurrentMainObjectIds().ToList();
                else result.NodeFilter = vxFilter.NodeActiveFilter;

        return result;
    }
}

#endregion
