/*
 * User control that connects the drawing canvas to the shared ViewModelData. Outside the designer,
 * the constructor copies stored settings onto the canvas and registers each ribbon command's key
 * gestures on the main window. It also hooks the main window's Closing event, which saves screen
 * settings and, for a new or modified project, writes canvas settings back and lets the user
 * cancel the close. Holding Ctrl flips snap-to-grid until release, and the ribbon galleries and
 * user-properties selector push their selections straight onto the canvas. After the canvas loads,
 * any pending ProjectLoadAction receives the canvas and the background image.
 */
using System.ComponentModel;
using System.Linq;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.ViewModel;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.Settings;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Interaktionslogik für RibbonControlMvvm.xaml
    /// </summary>
    public partial class RibbonControlMvvm : UserControl
    {
        #region "Members"

        /// <summary>
        /// Snap-to-grid value captured at the first Ctrl key-down and restored on key-up.
        /// </summary>
        private bool m_oldValueOfSnapToGrid;
        /// <summary>
        /// Guards the capture, so auto-repeated key-down events while Ctrl stays held do not
        /// overwrite the saved value.
        /// </summary>
        private bool m_isFirstValueOfSnapToGridCaptured;

        #endregion

        #region "CTor"

        public RibbonControlMvvm()
        {
            InitializeComponent();
            // In design mode only the XAML initialisation runs; the constructor returns before
            // touching ViewModelData or Application.Current.MainWindow.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeDrawingCanvas();
            InitializeGlobalShortcuts();
            CanvasBorder.BorderThickness = new Thickness(0.5);
            Application.Current.MainWindow.Closing += MainWindow_Closing;
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Screen settings are saved on every close attempt, before the save prompt, so they
            // are stored even when the close is then cancelled.
            ScreenSettings.Save((MainWindow)sender);

            if (ProjectManager.ProjectIsNewOrModified(drawingCanvas))
            {
                // Canvas settings are written back to ViewModelData.Settings only in this branch,
                // before the dialog. A Cancel answer sets e.Cancel and keeps the window open.
                SaveDrawingCanvasSettings();
                e.Cancel = ProjectManager.ShowSaveMessageDialog(gridContainer) == MessageBoxResult.Cancel;
            }
        }

        private void InitializeGlobalShortcuts()
        {
            // Only items that have both a command and gestures are kept. Each gesture becomes one
            // InputBinding on the main window, so the shortcut fires while focus is anywhere in
            // that window.
            var datas = ViewModelData.RibbonData.AllDataItems.Where(item => item.Command != null && item.CommandInputGestures != null).ToList();
            foreach (ControlData data in datas)
            {
                // Application menu items receive gridContainer as their command parameter; every
                // other item receives drawingCanvas.
                foreach (KeyGesture g in data.CommandInputGestures)
                    Application.Current.MainWindow.InputBindings.Add(
                        new InputBinding(data.Command, g) { CommandParameter = data is ApplicationMenuItemData ? gridContainer : (object)drawingCanvas });
            }
        }

        /// <summary>
        /// Mirrors the loading in InitializeDrawingCanvas, converting the dash style and the font
        /// style, weight and stretch to strings for storage.
        /// </summary>
        private void SaveDrawingCanvasSettings()
        {
            ViewModelData.Settings.LineWidth = drawingCanvas.LineWidth;
            ViewModelData.Settings.LineStyle = InternalDashStyles.ToDashString(drawingCanvas.LineStyle);
            ViewModelData.Settings.ObjectColor = drawingCanvas.ObjectColor;
            ViewModelData.Settings.FillColor = drawingCanvas.FillColor;
            ViewModelData.Settings.TextFontSize = drawingCanvas.TextFontSize;
            ViewModelData.Settings.TextFontFamilyName = drawingCanvas.TextFontFamilyName;
            ViewModelData.Settings.TextFontStyle = FontConversions.FontStyleToString(drawingCanvas.TextFontStyle);
            ViewModelData.Settings.TextFontWeight = FontConversions.FontWeightToString(drawingCanvas.TextFontWeight);
            ViewModelData.Settings.TextFontStretch = FontConversions.FontStretchToString(drawingCanvas.TextFontStretch);
        }

        private void InitializeDrawingCanvas()
        {
            if (drawingCanvas == null)
                return;

            drawingCanvas.LineWidth = ViewModelData.Settings.LineWidth;
            drawingCanvas.LineStyle = InternalDashStyles.ToDashStyle(ViewModelData.Settings.LineStyle);
            drawingCanvas.ObjectColor = ViewModelData.Settings.ObjectColor;
            drawingCanvas.FillColor = ViewModelData.Settings.FillColor;
            // The fill style is taken from the first fill brush in the tool bar data, not from
            // stored settings.
            drawingCanvas.PropertiesFillStyle = ViewModelData.ToolBarData.FillBrushes.FirstOrDefault().PropertiesFillBrush;

            // Arrow colours and sizes are fixed defaults, not read from settings: black, with
            // length and width 12 at both ends.
            drawingCanvas.StartArrowColor = Colors.Black;
            drawingCanvas.EndArrowColor = Colors.Black;

            drawingCanvas.StartArrowLength = drawingCanvas.StartArrowWidth = 12;
            drawingCanvas.EndArrowLength = drawingCanvas.EndArrowWidth = 12;

            drawingCanvas.TextFontSize = ViewModelData.Settings.TextFontSize;
            drawingCanvas.TextFontFamilyName = ViewModelData.Settings.TextFontFamilyName;
            drawingCanvas.TextFontStyle = FontConversions.FontStyleFromString(ViewModelData.Settings.TextFontStyle);
            drawingCanvas.TextFontWeight = FontConversions.FontWeightFromString(ViewModelData.Settings.TextFontWeight);
            drawingCanvas.TextFontStretch = FontConversions.FontStretchFromString(ViewModelData.Settings.TextFontStretch);

            // this grid contains the drawingCanvas also (see RibbonControlMvvm.xaml)
            drawingCanvas.ParentGrid = gridContainer;
            // Project loading waits until the canvas raises Loaded.
            drawingCanvas.Loaded += drawingCanvas_Loaded;
            KeyDown += RibbonControlMvvm_KeyDown;
            KeyUp += RibbonControlMvvm_KeyUp;
        }

        /// <summary>
        /// With SnapToGrid true, the first Ctrl down captures true and sets false. Repeats set
        /// !true = false again, and key-up restores true.
        /// </summary>
        void RibbonControlMvvm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.RightCtrl || e.Key == Key.LeftCtrl)
            {
                if (!m_isFirstValueOfSnapToGridCaptured)
                {
                    m_oldValueOfSnapToGrid = drawingCanvas.SnapToGrid;
                    m_isFirstValueOfSnapToGridCaptured = true;
                }
                drawingCanvas.SnapToGrid = !m_oldValueOfSnapToGrid;
            }
        }

        void RibbonControlMvvm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.RightCtrl || e.Key == Key.LeftCtrl)
            {
                m_isFirstValueOfSnapToGridCaptured = false;
                drawingCanvas.SnapToGrid = m_oldValueOfSnapToGrid;
            }
        }

        void drawingCanvas_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The null-conditional call means nothing runs when no load action is set.
            ViewModelData.ProjectLoadAction?.Invoke(drawingCanvas, imageBackground);
        }

        #endregion

        #region "Ribbon Commands"

        private void RibbonGalleryThickness_OnSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The gallery item's Tag holds the width as text; int.Parse throws if that text is not
            // an integer.
            int lineWidth = int.Parse(((RibbonGalleryItem)((RibbonGallery)sender).SelectedItem).Tag.ToString());

            if (drawingCanvas != null)
                drawingCanvas.LineWidth = lineWidth;
        }

        private void RibbonGalleryStyles_OnSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Here the Tag holds a DashStyle object directly and is cast, not parsed.
            var style = (DashStyle)((RibbonGalleryItem)((RibbonGallery)sender).SelectedItem).Tag;

            if (drawingCanvas != null)
                drawingCanvas.LineStyle = style;
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is used, and only when it is a UserPropertiesViewModel.
            if (e.AddedItems.Count > 0 && e.AddedItems[0] is UserPropertiesViewModel)
            {
                var vm = (UserPropertiesViewModel)e.AddedItems[0];

                if (vm != null && drawingCanvas != null)
                {
                    // The selected view model is matched by Id to a stored user-properties entry,
                    // whose presets are then applied to the canvas.
                    var settingsUserProperty = ViewModelData.Settings.UserPropertiesCollection.FirstOrDefault(f => f.Id == vm.Id);
                    HelperFunctions.LoadPresets(drawingCanvas, settingsUserProperty);
                }
            }
        }

        #endregion
    }
}
