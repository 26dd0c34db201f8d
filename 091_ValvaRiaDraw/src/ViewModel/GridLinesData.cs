/*
 * Toggles the drawing canvas grid from a ribbon toggle button. The command reads the canvas
 * ShowGrid flag and switches to the opposite state, keeping the canvas background, that flag, the
 * button's IsChecked and the project setting in step, then marks the canvas dirty.
 */
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    internal class GridLinesData : ToggleButtonData
    {
        #region Construction

        public GridLinesData()
        {
            Command = new DelegateCommand<DrawingCanvas>(SwitchGridLines);
        }

        #endregion 

        private void SwitchGridLines(DrawingCanvas canvas)
        {
            if(canvas.ShowGrid)
            {
                HideGridLines(canvas);
            } else
            {
                ShowGridLines(canvas);
            }
            // Set in both branches, so any toggle counts as an unsaved change.
            canvas.IsDirty = true;
        }

        private void ShowGridLines(DrawingCanvas canvas)
        {
            canvas.Background = GridBrushData.CreateGridBrush(canvas);
            canvas.ShowGrid = true;
            IsChecked = true;
            ViewModelData.SettingsProjectSettings.ShowGrid = true;
        }

        private void HideGridLines(DrawingCanvas canvas)
        {
            canvas.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            canvas.ShowGrid = false;
            IsChecked = false;
            ViewModelData.SettingsProjectSettings.ShowGrid = false;
        }
    }
}
