namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The kinds of text a window shows, each with its own font made from Super.Fontname and
    /// Super.Fontsize (titles two points larger).
    /// </summary>
    public enum FontTopic
    {
        GridList,
        GridEdit,
        Input,
        Label,
        Title
    }
}
