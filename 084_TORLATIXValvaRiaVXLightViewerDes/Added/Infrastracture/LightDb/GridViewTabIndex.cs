namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.LightDb
{
    /// <summary>The project grid's tabs, numbered as WellKnownConst.TabType (section 0, lateral 1, node 2), then the observations.</summary>
    public enum GridViewTabIndex
    {
        Section = 0,
        Lateral = 1,
        Node = 2,
        Observation = 3
    }
}
