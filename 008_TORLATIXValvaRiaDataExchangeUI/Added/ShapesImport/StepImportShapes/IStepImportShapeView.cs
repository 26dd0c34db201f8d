namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    /// <summary>
    /// The shape import step as its presenter sees it.
    /// </summary>
    public interface IStepImportShapeView
    {
        void Show(StepImportShapeViewModel viewModel);

        /// <summary>
        /// Asks for the source files (or, with subfolders, the source folder); null when cancelled.
        /// </summary>
        string[] SelectFileDialog(string startPath, string description);

        void DisplayErrorMessage(string message);
    }
}
