using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Core.Tools;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.Core
{
    /// <summary>
    /// The drawing surface of a page. It holds the shapes (GraphicsList, in drawing order), hands
    /// the mouse to the current tool, keeps the undo history, the current line, fill, arrow and
    /// font settings for new shapes (changing one also changes the selected shapes), the grid, and
    /// saves and loads the shapes of a page as XML.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        private readonly Dictionary<ToolType, Tool> m_tools = new Dictionary<ToolType, Tool>
        {
            { ToolType.ToolPointer, new ToolPointer() },
            { ToolType.ToolLine, new ToolLine() },
            { ToolType.ToolMeasurement, new ToolMeasurement() },
            { ToolType.ToolEllipse, new ToolEllipse() },
            { ToolType.ToolRectangle, new ToolRectangle() },
            { ToolType.ToolPencil, new ToolPencil() },
            { ToolType.ToolPolygon, new ToolPolygon() },
            { ToolType.ToolPolyline, new ToolPolyline() },
            { ToolType.ToolDropper, new ToolDropper() },
            { ToolType.ToolArc, new ToolArc() },
            { ToolType.ToolSector, new ToolSector() },
            { ToolType.ToolChord, new ToolChord() },
            { ToolType.ToolFreehandPolygon, new ToolFreehandPolygon() },
            { ToolType.ToolText, new ToolText() },
            { ToolType.ToolSymbol, new ToolSymbol() }
        };

        private readonly List<CommandBase> m_history = new List<CommandBase>();
        private int m_nextUndo = -1;
        private readonly DrawingVisual m_selectionVisual = new DrawingVisual();
        private ToolType m_tool = ToolType.ToolPointer;
        private double m_actualScale = 1;
        private bool m_showGrid;

        private double m_lineWidth = 1;
        private DashStyle m_lineStyle = DashStyles.Solid;
        private Color m_objectColor = Colors.Black;
        private Color m_fillColor = Colors.Transparent;
        private PropertiesFillBrush m_propertiesFillStyle = new PropertiesFillBrushEmpty();
        private ArrowStyles m_startArrowStyle;
        private ArrowStyles m_endArrowStyle;
        private Color m_startArrowColor = Colors.Black;
        private Color m_endArrowColor = Colors.Black;
        private double m_startArrowLength = 12;
        private double m_endArrowLength = 12;
        private double m_startArrowWidth = 12;
        private double m_endArrowWidth = 12;

        public DrawingCanvas()
        {
            GraphicsList = new VisualCollection(this);
            AddVisualChild(m_selectionVisual);
            ClipToBounds = true;
            Background = Brushes.Transparent;
            Focusable = true;
            GridSnapSize = new Size(10, 10);

            MouseDown += (s, e) => OnCanvasMouseDown(e);
            MouseMove += (s, e) => OnCanvasMouseMove(e);
            MouseUp += (s, e) => OnCanvasMouseUp(e);
            KeyDown += (s, e) =>
            {
                if (e.Key == Key.Escape)
                    CancelCurrentOperationIfNeeded();
                else if (e.Key == Key.Delete)
                    Delete();
            };
        }

        #region Shapes

        public VisualCollection GraphicsList { get; private set; }

        public int Count
        {
            get { return GraphicsList.Count; }
        }

        public GraphicsBase this[int index]
        {
            get { return (GraphicsBase)GraphicsList[index]; }
        }

        public IEnumerable<GraphicsBase> Selection
        {
            get { return GraphicsList.Cast<GraphicsBase>().Where(g => g.IsSelected).ToList(); }
        }

        public int SelectionCount
        {
            get { return GraphicsList.Cast<GraphicsBase>().Count(g => g.IsSelected); }
        }

        protected override int VisualChildrenCount
        {
            get { return base.VisualChildrenCount + GraphicsList.Count + 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            int baseCount = base.VisualChildrenCount;
            if (index < baseCount)
                return base.GetVisualChild(index);
            index -= baseCount;
            return index < GraphicsList.Count ? GraphicsList[index] : m_selectionVisual;
        }

        #endregion

        #region Settings for new and selected shapes

        /// <summary>Zoom of the page: shapes draw their lines and handles divided by it, so they keep their size on screen.</summary>
        public double ActualScale
        {
            get { return m_actualScale; }
            set
            {
                m_actualScale = value;
                foreach (GraphicsBase g in GraphicsList)
                    g.ActualScale = value;
            }
        }

        public double LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; ApplyToSelection(g => g.LineWidth = value); }
        }

        public DashStyle LineStyle
        {
            get { return m_lineStyle; }
            set { m_lineStyle = value; ApplyToSelection(g => g.LineStyle = value); }
        }

        public Color ObjectColor
        {
            get { return m_objectColor; }
            set { m_objectColor = value; ApplyToSelection(g => g.ObjectColor = value); }
        }

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; ApplyToSelection(g => g.FillColor = value); }
        }

        public PropertiesFillBrush PropertiesFillStyle
        {
            get { return m_propertiesFillStyle; }
            set { m_propertiesFillStyle = value ?? new PropertiesFillBrushEmpty(); ApplyToSelection(g => g.PropertiesFillStyle = m_propertiesFillStyle); }
        }

        public ArrowStyles StartArrowStyle
        {
            get { return m_startArrowStyle; }
            set { m_startArrowStyle = value; ApplyToSelection(g => g.StartArrowStyle = value); }
        }

        public ArrowStyles EndArrowStyle
        {
            get { return m_endArrowStyle; }
            set { m_endArrowStyle = value; ApplyToSelection(g => g.EndArrowStyle = value); }
        }

        public Color StartArrowColor
        {
            get { return m_startArrowColor; }
            set { m_startArrowColor = value; ApplyToSelection(g => g.StartArrowColor = value); }
        }

        public Color EndArrowColor
        {
            get { return m_endArrowColor; }
            set { m_endArrowColor = value; ApplyToSelection(g => g.EndArrowColor = value); }
        }

        public double StartArrowLength
        {
            get { return m_startArrowLength; }
            set { m_startArrowLength = value; ApplyToSelection(g => g.StartArrowLength = value); }
        }

        public double EndArrowLength
        {
            get { return m_endArrowLength; }
            set { m_endArrowLength = value; ApplyToSelection(g => g.EndArrowLength = value); }
        }

        public double StartArrowWidth
        {
            get { return m_startArrowWidth; }
            set { m_startArrowWidth = value; ApplyToSelection(g => g.StartArrowWidth = value); }
        }

        public double EndArrowWidth
        {
            get { return m_endArrowWidth; }
            set { m_endArrowWidth = value; ApplyToSelection(g => g.EndArrowWidth = value); }
        }

        public double TextFontSize { get; set; } = 12;
        public string TextFontFamilyName { get; set; } = "Tahoma";
        public FontStyle TextFontStyle { get; set; } = FontStyles.Normal;
        public FontWeight TextFontWeight { get; set; } = FontWeights.Normal;
        public FontStretch TextFontStretch { get; set; } = FontStretches.Normal;

        /// <summary>The stored preset last applied or saved.</summary>
        public UserPropertiesViewModel CurrentPreset { get; set; }

        /// <summary>The stored symbol that the symbol tool places.</summary>
        public PropertiesGraphicsBase CurrentSymbol { get; set; }

        /// <summary>Shapes copied or cut, kept in this program only.</summary>
        public PropertiesGraphicsBase[] ClipboardInMemory { get; set; }

        /// <summary>The grid holding the background image and this canvas; the dropper reads colours from it.</summary>
        public Grid ParentGrid { get; set; }

        public Point LastContextMenuPosition { get; set; }

        /// <summary>Set by every change recorded in the history; cleared by Save, Load and Clear.</summary>
        public bool IsDirty { get; set; }

        public bool ShowBackground { get; set; } = true;

        /// <summary>The page is upright: not wider than high.</summary>
        public bool PortraitOrientation
        {
            get { return !(Width > Height); }
        }

        public bool SnapToGrid { get; set; }

        public Size GridSnapSize { get; set; }

        public bool ShowGrid
        {
            get { return m_showGrid; }
            set { m_showGrid = value; }
        }

        /// <summary>
        /// Changes the selected shapes in one step of the history; nothing is recorded when no
        /// shape is selected.
        /// </summary>
        private void ApplyToSelection(Action<GraphicsBase> change)
        {
            if (SelectionCount == 0)
                return;

            var command = new CommandChangeState(this);
            foreach (GraphicsBase g in Selection)
                change(g);
            command.NewState(this);
            AddCommandToHistory(command);
        }

        #endregion

        #region Tools and mouse

        public ToolType Tool
        {
            get { return m_tool; }
            set
            {
                CancelCurrentOperationIfNeeded();
                m_tool = m_tools.ContainsKey(value) ? value : ToolType.ToolPointer;
                m_tools[m_tool].SetCursor(this);
            }
        }

        public void SetDefaultToolAndCursor()
        {
            Tool = ToolType.ToolPointer;
            Cursor = Cursors.Arrow;
        }

        /// <summary>Ends a polyline, polygon or arc that is still being drawn, keeping what was drawn so far.</summary>
        public void CancelCurrentOperationIfNeeded()
        {
            if (m_tools.TryGetValue(m_tool, out Tool tool) && tool is ToolPoly poly)
                poly.CancelCurrentOperation(this);
        }

        public bool IsShiftModifier()
        {
            return Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);
        }

        public Point GetNearestGridPointPosition(MouseEventArgs e)
        {
            return GetNearestGridPointPosition(e.GetPosition(this));
        }

        /// <summary>With SnapToGrid the point goes to the nearest grid crossing, else it stays.</summary>
        public Point GetNearestGridPointPosition(Point point)
        {
            if (!SnapToGrid || GridSnapSize.Width <= 0 || GridSnapSize.Height <= 0)
                return point;

            return new Point(Math.Round(point.X / GridSnapSize.Width) * GridSnapSize.Width,
                             Math.Round(point.Y / GridSnapSize.Height) * GridSnapSize.Height);
        }

        private void OnCanvasMouseDown(MouseButtonEventArgs e)
        {
            if (!IsFocused)
                Focus();

            if (e.ChangedButton == MouseButton.Right)
            {
                LastContextMenuPosition = GetNearestGridPointPosition(e);
                return;
            }

            if (e.ChangedButton != MouseButton.Left)
                return;

            Tool tool = m_tools[m_tool];
            if (e.ClickCount == 2 && tool is ToolPoly poly)
                poly.HandleDoubleClick(this, e);
            else
                tool.OnMouseDown(this, e);
        }

        private void OnCanvasMouseMove(MouseEventArgs e)
        {
            m_tools[m_tool].OnMouseMove(this, e);
        }

        private void OnCanvasMouseUp(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                m_tools[m_tool].OnMouseUp(this, e);
        }

        /// <summary>Shows the rubber band of the pointer tool; an empty rectangle hides it.</summary>
        internal void ShowSelectionRectangle(Rect rectangle)
        {
            using (DrawingContext dc = m_selectionVisual.RenderOpen())
            {
                if (!rectangle.IsEmpty)
                    dc.DrawRectangle(null, new Pen(Brushes.Black, 1 / (m_actualScale > 0 ? m_actualScale : 1)) { DashStyle = DashStyles.Dash }, rectangle);
            }
        }

        /// <summary>Asks for the text of a new text box; null when cancelled.</summary>
        internal string EditText(string text)
        {
            var window = new Controls.TextBoxWindow { EnteredText = text, Owner = Window.GetWindow(this) };
            return window.ShowDialog() == true ? window.EnteredText : null;
        }

        /// <summary>The colour on screen at the point of the canvas, background image included.</summary>
        public Color PickColor(double x, double y)
        {
            FrameworkElement source = (FrameworkElement)ParentGrid ?? this;
            Point p = TranslatePoint(new Point(x, y), source);
            int width = Math.Max(1, (int)Math.Ceiling(source.ActualWidth));
            int height = Math.Max(1, (int)Math.Ceiling(source.ActualHeight));
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(source);

            int px = Math.Min(width - 1, Math.Max(0, (int)p.X));
            int py = Math.Min(height - 1, Math.Max(0, (int)p.Y));
            var pixel = new byte[4];
            bitmap.CopyPixels(new Int32Rect(px, py, 1, 1), pixel, 4, 0);
            return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
        }

        #endregion

        #region Editing

        public bool CanSelectAll { get { return Count > 0; } }
        public void SelectAll() { HelperFunctions.SelectAll(this); }

        public bool CanUnselectAll { get { return SelectionCount > 0; } }
        public void UnselectAll() { HelperFunctions.UnselectAll(this); }

        public bool CanDelete { get { return SelectionCount > 0; } }
        public void Delete() { HelperFunctions.DeleteSelection(this); }

        public bool CanDeleteAll { get { return Count > 0; } }
        public void DeleteAll() { HelperFunctions.DeleteAll(this); }

        public bool CanCopy() { return HelperFunctionsClipboard.CanCopy(this); }
        public void Copy() { HelperFunctionsClipboard.Copy(this); }

        public bool CanCut() { return HelperFunctionsClipboard.CanCut(this); }
        public void Cut() { HelperFunctionsClipboard.Cut(this); }

        public bool CanPaste() { return HelperFunctionsClipboard.CanPaste(this); }
        public void Paste() { HelperFunctionsClipboard.Paste(this); }

        public bool CanGroupSelection() { return HelperFunctionsGrouping.CanGroup(this); }
        public void GroupSelection() { HelperFunctionsGrouping.Group(this); }

        public bool CanUngroupSelection() { return HelperFunctionsGrouping.CanUngroup(this); }
        public void UngroupSelection() { HelperFunctionsGrouping.Ungroup(this); }

        public bool CanCreateSymbolFromCurrentSelection() { return HelperFunctionsGrouping.CanCreateSymbolFromSelection(this); }
        public GraphicsGroupRectangle CreateSymbolFromCurrentSelection() { return HelperFunctionsGrouping.CreateSymbolFromSelection(this); }

        public bool CanMoveToFront { get { return SelectionCount > 0; } }
        public void MoveToFront() { HelperFunctionsOrdering.MoveSelectionToFront(this); }

        public bool CanMoveToBack { get { return SelectionCount > 0; } }
        public void MoveToBack() { HelperFunctionsOrdering.MoveSelectionToBack(this); }

        public bool CanMoveOneLevelUp { get { return SelectionCount > 0; } }
        public void MoveOneLevelUp() { HelperFunctionsOrdering.MoveOneLevelUp(this); }

        public bool CanMoveOneLevelDown { get { return SelectionCount > 0; } }
        public void MoveOneLevelDown() { HelperFunctionsOrdering.MoveOneLevelDown(this); }

        public bool CanChangeFont() { return true; }

        /// <summary>Asks for a font; the chosen one is used for new text and given to the selected texts.</summary>
        public void ChangeFont()
        {
            PropertiesFontData.ChangeFont(this);
            ApplyToSelection(g =>
            {
                if (g is GraphicsText text)
                {
                    text.TextFontSize = TextFontSize;
                    text.TextFontFamilyName = TextFontFamilyName;
                    text.TextFontStyle = TextFontStyle;
                    text.TextFontWeight = TextFontWeight;
                    text.TextFontStretch = TextFontStretch;
                }
            });
        }

        public bool CanShowDirection() { return Selection.OfType<GraphicsLine>().Any(); }

        /// <summary>Switches the direction mark of the selected lines on, or off where all have it.</summary>
        public void ShowDirection()
        {
            var lines = Selection.OfType<GraphicsLine>().ToList();
            if (lines.Count == 0)
                return;

            ArrowStyles style = lines.All(l => l.DirectionArrowStyle == ArrowStyles.ShowDirection) ? ArrowStyles.None : ArrowStyles.ShowDirection;
            ApplyToSelection(g =>
            {
                if (g is GraphicsLine line)
                    line.DirectionArrowStyle = style;
            });
        }

        /// <summary>Adds the image at its own size in the top-left corner, selected.</summary>
        public void CreateImageFromFile(ImageSource image)
        {
            if (image == null)
                return;

            HelperFunctions.UnselectAll(this);
            var graphics = new GraphicsImageRectangle(0, 0, image.Width, image.Height, ActualScale, image, 0, new Point()) { IsSelected = true };
            GraphicsList.Add(graphics);
            AddCommandToHistory(new CommandAdd(graphics));
            RefreshClip();
        }

        /// <summary>Clips every shape to the canvas and redraws it.</summary>
        public void RefreshClip()
        {
            var clip = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
            foreach (GraphicsBase g in GraphicsList)
            {
                g.Clip = clip;
                g.RefreshDrawing();
            }
        }

        #endregion

        #region History

        public bool CanUndo { get { return m_nextUndo >= 0; } }
        public bool CanRedo { get { return m_nextUndo < m_history.Count - 1; } }

        public void Undo()
        {
            if (!CanUndo)
                return;
            m_history[m_nextUndo].Undo(this);
            m_nextUndo--;
            IsDirty = true;
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            m_nextUndo++;
            m_history[m_nextUndo].Redo(this);
            IsDirty = true;
        }

        /// <summary>Records a change; commands undone before it can no longer be redone.</summary>
        internal void AddCommandToHistory(CommandBase command)
        {
            if (m_nextUndo < m_history.Count - 1)
                m_history.RemoveRange(m_nextUndo + 1, m_history.Count - m_nextUndo - 1);
            m_history.Add(command);
            m_nextUndo = m_history.Count - 1;
            IsDirty = true;
        }

        public void ClearHistory()
        {
            m_history.Clear();
            m_nextUndo = -1;
        }

        #endregion

        #region Save and load

        /// <summary>Removes every shape and the history.</summary>
        public void Clear()
        {
            GraphicsList.Clear();
            ClearHistory();
            IsDirty = false;
        }

        /// <summary>Writes the shapes to an XML file (see SerializationHelper).</summary>
        public void Save(string fileName, bool clearHistory = true)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                var helper = new SerializationHelper(GraphicsList);
                var serializer = new XmlSerializer(typeof(SerializationHelper));
                using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    serializer.Serialize(stream, helper);

                if (clearHistory)
                    ClearHistory();
                IsDirty = false;
            }
            catch (Exception ex)
            {
                throw new DrawingCanvasException(ex.Message, ex);
            }
        }

        /// <summary>Replaces the shapes with those of an XML file written by Save.</summary>
        public void Load(string fileName)
        {
            SerializationHelper helper;
            try
            {
                var serializer = new XmlSerializer(typeof(SerializationHelper));
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    helper = (SerializationHelper)serializer.Deserialize(stream);
            }
            catch (Exception ex)
            {
                throw new DrawingCanvasException(ex.Message, ex);
            }

            GraphicsList.Clear();
            foreach (PropertiesGraphicsBase properties in helper.Graphics ?? new PropertiesGraphicsBase[0])
            {
                GraphicsBase g = properties.CreateGraphics();
                g.ActualScale = m_actualScale;
                GraphicsList.Add(g);
            }

            ClearHistory();
            IsDirty = false;
            RefreshClip();
        }

        #endregion
    }
}
