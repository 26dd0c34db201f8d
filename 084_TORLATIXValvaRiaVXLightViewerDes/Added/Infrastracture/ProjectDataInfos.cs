namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    /// <summary>The project view's data tabs, numbered as WellKnownConst.TabType and GridViewTabIndex.</summary>
    public enum ProjectDataInfos
    {
        Sections = WellKnownConst.TabType.SectionTab,
        Lateral = WellKnownConst.TabType.LateralTab,
        Nodes = WellKnownConst.TabType.NodeTab
    }
}
