// Stand-in for more of Eyeshot's viewport control (devDept.Eyeshot; the 3D renderer is not
// rebuilt), as the AlnoLor programs call it: the scene's layers, materials, text styles and line
// types, the designer's viewports with their camera, toolbars and grids, the object manipulator
// and the overlay hooks. It keeps what the code hands it and draws nothing: a picture of the view
// is blank, a screen position lies on a plane at its own X and Y, and no entity is under the mouse.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>The base of the viewport control: its event and drawing parameter types.</summary>
    public abstract class Environment : UserControl
    {
        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

        public class SelectionChangedEventArgs : EventArgs
        {
        }

        /// <summary>What the overlay of a frame is drawn with.</summary>
        public class DrawSceneParams
        {
        }
    }

    public partial class Model : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>The box around the scene's entities.</summary>
        public BoundingBox BoundingBox => new BoundingBox(Entities.Select(e => e.BoxMin).DefaultIfEmpty(Point3D.Origin).Aggregate((p, q) => new Point3D(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Min(p.Z, q.Z))),
            Entities.Select(e => e.BoxMax).DefaultIfEmpty(Point3D.Origin).Aggregate((p, q) => new Point3D(Math.Max(p.X, q.X), Math.Max(p.Y, q.Y), Math.Max(p.Z, q.Z))));

        private readonly Viewport defaultViewport = new Viewport();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection { new Layer("Default", Color.Black) };
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        public NamedList<TextStyle> TextStyles { get; } = new NamedList<TextStyle>(s => s.Name);
        public NamedList<LinePattern> LineTypes { get; } = new NamedList<LinePattern>(l => l.Name);
        public List<Viewport> Viewports { get; } = new List<Viewport>();
        public ObjectManipulator ObjectManipulator { get; } = new ObjectManipulator();
        public devDept.Graphics.Material DefaultMaterial { get; } = new devDept.Graphics.Material("Default", Color.Gray);
        public displayType DisplayMode { get; set; }
        public DisplayModeSettingsRendered Rendered { get; set; }
        public bool UseShaders { get; set; }
        public bool AntiAliasing { get; set; }
        public bool AskForAntiAliasing { get; set; }
        public bool ShowNormals { get; set; }
        public Color SelectionColor { get; set; }

        /// <summary>What the scene is drawn with: there once the control has its window, else null.</summary>
        public object renderContext => IsHandleCreated ? this : null;

        public void ZoomFit(bool selectedOnly) => ZoomFit(selectedOnly, 0);

        /// <summary>Fits the view to the given entities, with or without their labels.</summary>
        public void ZoomFit(IList<Entity> entList, bool includeLabels) => Invalidate();

        /// <summary>The licence of the real control; the stand-in keeps nothing.</summary>
        public void Unlock(string serialNumber) { }

        public Point3D WorldToScreen(Point3D point) => ActiveViewport.WorldToScreen(point);

        /// <summary>The point of a plane under a screen position: without a projection, the screen X and Y on the plane.</summary>
        public bool ScreenToPlane(System.Drawing.Point mousePosition, Plane plane, out Point3D point)
        {
            point = plane.PointAt(mousePosition.X, mousePosition.Y);
            return true;
        }

        /// <summary>The index of the entity under the mouse: nothing is drawn, so none (-1).</summary>
        public int GetEntityUnderMouseCursor(System.Drawing.Point mousePosition, bool firstOnly = false) => -1;

        /// <summary>The triangles of an entity under a screen position: none, as nothing is drawn.</summary>
        public IList<HitTriangle> FindClosestTriangle(IFace entity, System.Drawing.Point mousePosition) => new List<HitTriangle>();

        /// <summary>Makes the block reference the one edited (null: the scene); kept as given.</summary>
        public void SetCurrent(BlockReference blockReference) => CurrentBlockReference = blockReference;

        public BlockReference CurrentBlockReference { get; private set; }

        public void CompileUserInterfaceElements() { }

        public void AdjustNearAndFarPlanes() { }

        public void PreviousView() => Invalidate();

        /// <summary>Stops (true) or resumes (false) repainting while many entities change.</summary>
        public void SuspendUpdate(bool suspend)
        {
            if (!suspend) Invalidate();
        }

        /// <summary>A picture of the view of the given size: blank, as nothing is drawn.</summary>
        public Bitmap RenderToBitmap(Size size) => new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));

        /// <summary>Draws a text on the overlay; nothing is drawn here.</summary>
        public void DrawText(int x, int y, string text, Font font, Color color, ContentAlignment alignment) { }

        /// <summary>Draws what lies over the scene; nothing is drawn here.</summary>
        protected virtual void DrawOverlay(DrawSceneParams data) { }
    }

    public partial class Camera
    {
        public enum perspectiveFitType { Quick, Accurate }
        public enum navigationType { Examine, Walk, Fly }

        public Camera() { }

        /// <summary>The designer's camera: target, distance, rotation, projection, field of view and zoom.</summary>
        public Camera(Point3D target, double distance, Quaternion rotation, devDept.Graphics.projectionType projectionMode, double fieldOfView, double zoomFactor, bool locked, double minimumTargetDistance)
        {
            Target = target;
            Distance = distance;
            Rotation = rotation;
            ProjectionMode = projectionMode;
            ZoomFactor = zoomFactor;
        }

        public devDept.Graphics.projectionType ProjectionMode { get; set; }
    }

    public partial class ButtonSettings
    {
        public ButtonSettings() { }

        public ButtonSettings(int size, int margin, int radius, Color color)
        {
            Size = size;
            Color = color;
        }

        public int Size { get; set; }
        public Color Color { get; set; }
    }

    public partial class Grid
    {
        public Grid() { }

        /// <summary>The designer's grid: corners, step, plane, colours and flags, kept as given.</summary>
        public Grid(params object[] values)
        {
            Values = values;
        }

        public object[] Values { get; }
        public bool Visible { get; set; } = true;
        public double Step { get; set; } = 10;
        public Color ColorAxisX { get; set; }
        public Color ColorAxisY { get; set; }
    }

    public partial class ViewCubeIcon
    {
        public ViewCubeIcon() { }

        /// <summary>The designer's view cube: position, colours and face texts, kept as given.</summary>
        public ViewCubeIcon(params object[] values)
        {
            Values = values;
        }

        public object[] Values { get; }
        public bool Visible { get; set; } = true;
        public bool FitAfterViewChange { get; set; }
        public Font Font { get; set; }
        public Quaternion InitialRotation { get; set; }
    }

    public partial class Viewport
    {
        /// <summary>Saved views of a viewport, kept as given.</summary>
        public class SavedViewsManager
        {
            public SavedViewsManager(int count) { }
        }

        public Viewport() { }

        /// <summary>The designer's viewport: place, size, background, camera and toolbars; its grids and origin symbol are taken from the rest.</summary>
        public Viewport(System.Drawing.Point location, Size size, devDept.Graphics.BackgroundSettings background, Camera camera, ToolBar[] toolBars, params object[] rest)
        {
            Background = background;
            Camera = camera;
            ToolBars = toolBars;
            Grids = rest.OfType<Grid[]>().FirstOrDefault() ?? Grids;
            OriginSymbol = rest.OfType<OriginSymbol[]>().FirstOrDefault()?.FirstOrDefault() ?? OriginSymbol;
        }

        public Grid Grid => Grids[0];
        public Camera Camera { get; set; } = new Camera();
        public ToolBar[] ToolBars { get; } = { new ToolBar(ToolBar.positionType.HorizontalTopCenter, true, new ToolBarButton[0]) };
        public ToolBar ToolBar => ToolBars[0];
        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();
        public CoordinateSystemIcon CoordinateSystemIcon { get; set; }
        public Legend[] Legends { get; set; }
        public Point3D CenterOfRotation { get; set; } = Point3D.Origin;

        /// <summary>Where a point of the scene shows on the screen: without a projection, the point's own X and Y.</summary>
        public Point3D WorldToScreen(Point3D point) => new Point3D(point.X, point.Y);
    }

    public partial class Layer
    {
        public bool Exportable { get; set; } = true;
    }

    public partial class LayerKeyedCollection
    {
        /// <summary>Adds a (black) layer of that name and returns its index.</summary>
        public int Add(string name)
        {
            Add(new Layer(name, Color.Black));
            return Count - 1;
        }
    }

    /// <summary>The scene's materials, found by name; AddOrReplace replaces one of the same name.</summary>
    public class MaterialKeyedCollection : System.Collections.ObjectModel.KeyedCollection<string, devDept.Graphics.Material>
    {
        protected override string GetKeyForItem(devDept.Graphics.Material item) => item.Name;

        public void AddOrReplace(devDept.Graphics.Material material)
        {
            Remove(material.Name);
            Add(material);
        }
    }

    /// <summary>Named items (text styles, line types): TryAdd adds one whose name is new, Remove takes one by name.</summary>
    public class NamedList<T> : List<T>
    {
        private readonly Func<T, string> nameOf;

        public NamedList(Func<T, string> nameOf)
        {
            this.nameOf = nameOf;
        }

        public bool TryAdd(T item)
        {
            if (this.Any(x => nameOf(x) == nameOf(item))) return false;
            Add(item);
            return true;
        }

        public bool Remove(string name) => RemoveAll(x => nameOf(x) == name) > 0;
    }

    /// <summary>A named text style: font family, height and style.</summary>
    public class TextStyle
    {
        public TextStyle(string name, string fontFamilyName, FontStyle fontStyle)
        {
            Name = name;
            FontFamilyName = fontFamilyName;
            Style = fontStyle;
        }

        public TextStyle(string name, string fontFamilyName, FontStyle fontStyle, double height) : this(name, fontFamilyName, fontStyle)
        {
            Height = height;
        }

        public double Height { get; set; }

        public string Name { get; set; }
        public string FontFamilyName { get; set; }
        public string FileName { get; set; }
        public FontStyle Style { get; set; }
    }

    /// <summary>A named line pattern.</summary>
    public class LinePattern
    {
        public LinePattern(string name, float[] pattern)
        {
            Name = name;
            Pattern = pattern;
        }

        public string Name { get; set; }
        public float[] Pattern { get; set; }
    }

    public partial class Block
    {
        public Block(string name, Point3D basePoint) : this(name)
        {
            BasePoint = basePoint;
        }

        public Point3D BasePoint { get; } = Point3D.Origin;
    }

    public partial class BlockKeyedCollection
    {
        public void Add(Block block) => Add(block.Name, block);

        public bool Remove(Block block) => Remove(block.Name);

        public IEnumerable<Block> Where(Func<Block, bool> predicate) => blocks.Values.Where(predicate).ToList();
    }

    public partial class EntityList
    {
        public void Add(Entity entity, string layerName)
        {
            entity.LayerName = layerName;
            Add(entity);
        }

        public void AddRange(IEnumerable<Entity> entities, string layerName)
        {
            foreach (var entity in entities.ToList()) Add(entity, layerName);
        }

        /// <summary>Rebuilds the display data of the entities marked for it; nothing is displayed here.</summary>
        public void Regen()
        {
            foreach (var entity in this) entity.RegenMode = regenType.None;
            owner.Invalidate();
        }

        /// <summary>Measures the scene again; the stand-in measures entities when asked.</summary>
        public void UpdateBoundingBox() { }
    }

    /// <summary>What an entity is drawn with.</summary>
    public class DrawParams
    {
    }
}
