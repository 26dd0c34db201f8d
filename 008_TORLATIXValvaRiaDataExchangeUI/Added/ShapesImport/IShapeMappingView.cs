namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    /// <summary>
    /// The shape mapping step as its presenter sees it: shows the mapping view model and tells the
    /// user what is missing.
    /// </summary>
    public interface IShapeMappingView
    {
        void Show(ShapeMappingViewModel viewModel);
        void DisplayMessage(string title, string content);
    }
}
