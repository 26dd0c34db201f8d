namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The document tabs of the main window; a tab's key is its name upper-cased (MainForm.Designer: PROJECT, SECTION,
    /// LATERAL, MANHOLE).
    /// </summary>
    public enum ViewType
    {
        PROJECT,
        SECTION,
        LATERAL,
        MANHOLE
    }
}
