namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The kind of content a document window (Document) holds: the manager's project content or a template
    /// being edited (MainForm opens the template document; its editor and menus follow from this).
    /// </summary>
    public enum DocumentType
    {
        None = 0,
        Manager,
        Template,
        // the main window's spelling
        TEMPLATE = Template
    }
}
