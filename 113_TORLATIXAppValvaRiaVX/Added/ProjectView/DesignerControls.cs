namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    /// <summary>The non-generic section list that SectionsControl derives from (as JobControl derives from JobObjectEditDesignerControl).</summary>
    public class SectionListDesignerControl : ListEditBaseControl<SectionRowModel>
    {
    }

    /// <summary>The non-generic section editor that SectionEditControl creates (as NodInspectionObjectEditDesignerControl, nothing added to the base).</summary>
    public class SectionObjectEditDesignerControl : ObjectEditControl<SectionRowModel>
    {
    }
}

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>The non-generic node list that NodesControl derives from.</summary>
    public class NodeListDesignerControl : ListEditBaseControl<NodeRowModel>
    {
    }
}
