namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    /// <summary>
    /// One source file of the shape import step (its name in the source directory), the mapping
    /// chosen for it (a mapping file's name without ".xml") and whether it is imported.
    /// </summary>
    public class FileMappingRelation
    {
        public string FileName { get; set; }
        public string SelectedMapping { get; set; }
        public bool IsSelectedToImport { get; set; }
    }

    /// <summary>
    /// One feature class of the source geodatabase, the mapping chosen for it and whether it is
    /// imported.
    /// </summary>
    public class GeoTableMappingRelation
    {
        public string Name { get; set; }
        public string SelectedMapping { get; set; }
        public bool IsSelectedToImport { get; set; }
    }
}
