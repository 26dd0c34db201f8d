// Stand-in for devDept Eyeshot's viewport control and its collections (devDept.Eyeshot; the 3D
// renderer is not rebuilt): a plain WinForms control that keeps the entities, blocks and labels
// the code adds and raises SelectionChanged when the selection is cleared; it draws nothing and
// ZoomFit only repaints. Blocks, hits and labels keep their data. Only the members the project's
// code calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public enum actionType { None, SelectByPick, SelectVisibleByPick, SelectVisibleByPickDynamic, SelectByBoxWindow, Rotate, Pan, Zoom }

    /// <summary>A named group of entities that block references place.</summary>
    /// <summary>The viewport's camera.</summary>
    public partial class Camera
    {
        public Quaternion Rotation { get; set; } = new Quaternion();
        public Point3D Target { get; set; } = Point3D.Origin;
        public double Distance { get; set; } = 1;
        public double ZoomFactor { get; set; } = 1;
    }

    /// <summary>Look of the viewport's toolbar buttons.</summary>
    public partial class ButtonSettings
    {
    }

    /// <summary>The grid drawn in a viewport.</summary>
    public partial class Grid
    {
    }

    /// <summary>The orientation cube in a corner of a viewport.</summary>
    public partial class ViewCubeIcon
    {
    }

    /// <summary>One view of the model: its background, grids and orientation cube, kept as given.</summary>
    public partial class Viewport
    {
        public devDept.Graphics.BackgroundSettings Background { get; set; }
        public Grid[] Grids { get; } = { new Grid() };
        public ViewCubeIcon ViewCubeIcon { get; set; }
    }

    /// <summary>A named layer of the viewport: its colour, material and whether it is shown.</summary>
    public partial class Layer
    {
        public Layer(string name, System.Drawing.Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; set; }
        public System.Drawing.Color Color { get; set; }
        public string MaterialName { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>The viewport's layers, found by name.</summary>
    public partial class LayerKeyedCollection : System.Collections.ObjectModel.KeyedCollection<string, Layer>
    {
        protected override string GetKeyForItem(Layer item) => item.Name;
    }

    /// <summary>The viewport's labels.</summary>
    public class LabelList : List<Labels.Label>
    {
    }

    /// <summary>An axis-aligned box given by its smallest and largest corner.</summary>
    public class BoundingBox
    {
        public BoundingBox() { }

        public BoundingBox(Point3D min, Point3D max)
        {
            Min = min;
            Max = max;
        }

        public Point3D Min { get; set; }
        public Point3D Max { get; set; }
        public Point3D Center => new Point3D((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);
        public Vector3D Size => new Vector3D(Max.X - Min.X, Max.Y - Min.Y, Max.Z - Min.Z);
    }

    public partial class Block
    {
        public string Name { get; }
        public List<Entity> Entities { get; } = new List<Entity>();

        public Block(string name)
        {
            Name = name;
        }
    }

    public partial class EntityList : List<Entity>
    {
        private readonly Model owner;
        private readonly Dictionary<Entity, int> layers = new Dictionary<Entity, int>();

        internal EntityList(Model owner)
        {
            this.owner = owner;
        }

        public void Add(Entity entity, int layerIndex)
        {
            Add(entity);
            layers[entity] = layerIndex;
        }

        public int LayerIndexOf(Entity entity) => layers.TryGetValue(entity, out var index) ? index : 0;

        public void ClearSelection()
        {
            bool changed = false;
            foreach (var entity in this.Where(e => e.Selected))
            {
                entity.Selected = false;
                changed = true;
            }
            if (changed) owner.OnSelectionChanged(EventArgs.Empty);
        }
    }

    public partial class BlockKeyedCollection
    {
        private readonly Dictionary<string, Block> blocks = new Dictionary<string, Block>();

        public bool Contains(string name) => blocks.ContainsKey(name);

        public bool Remove(string name) => blocks.Remove(name);

        public void Add(string name, Block block) => blocks.Add(name, block);

        public Block this[string name] => blocks[name];
    }

    /// <summary>The 3D viewport control.</summary>
    public partial class Model : Environment
    {
        public Model()
        {
            Entities = new EntityList(this);
        }

        public EntityList Entities { get; }
        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();
        public LabelList Labels { get; } = new LabelList();
        public actionType ActionMode { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        protected internal virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e as SelectionChangedEventArgs ?? new SelectionChangedEventArgs());

        public void ZoomFit() => Invalidate();

        /// <summary>Fits the view to the entities (or only the selected ones), with a margin in pixels.</summary>
        public void ZoomFit(bool selectedOnly, int margin) => Invalidate();

        /// <summary>The camera: where it looks and how it is turned.</summary>
        public Camera Camera { get; } = new Camera();

        /// <summary>Turns the camera, aims it at the target and sets its distance and zoom.</summary>
        public void SetView(Quaternion rotation, Point3D target, double distance, double zoomFactor)
        {
            Camera.Rotation = rotation;
            Camera.Target = target;
            Camera.Distance = distance;
            Camera.ZoomFactor = zoomFactor;
            Invalidate();
        }

        /// <summary>The style of the viewport's toolbar buttons, kept as given.</summary>
        public ButtonSettings ButtonStyle { get; set; }

        /// <summary>The viewport the user works in: the first one added, else a default one.</summary>
        public Viewport ActiveViewport => Viewports.Count > 0 ? Viewports[0] : defaultViewport;
    }
}

namespace devDept.Eyeshot.Labels
{
    public abstract partial class Label
    {
        public Point3D AnchorPoint { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public object Tag { get; set; }

        /// <summary>Moves the anchor point.</summary>
        public void Translate(double dx, double dy, double dz = 0)
        {
            AnchorPoint = new Point3D(AnchorPoint.X + dx, AnchorPoint.Y + dy, AnchorPoint.Z + dz);
        }

        public void Translate(Vector3D delta) => Translate(delta.X, delta.Y, delta.Z);
    }

    /// <summary>A text at an anchor point.</summary>
    public class TextOnly : Label
    {
        public TextOnly(Point3D anchorPoint, string text)
        {
            AnchorPoint = anchorPoint;
            Text = text;
        }

        public string Text { get; set; }
        public System.Drawing.Font Font { get; set; }
        public System.Drawing.Color Color { get; set; }
        public System.Drawing.Color FillColor { get; set; }
    }

    /// <summary>A text with a leader line to an anchor point.</summary>
    public class LeaderAndText : TextOnly
    {
        /// <summary>Where the text stands from the anchor point, in screen pixels.</summary>
        public Vector2D Offset { get; set; }

        public LeaderAndText(Point3D anchorPoint, string text) : base(anchorPoint, text)
        {
        }

        public LeaderAndText(Point3D anchorPoint, string text, System.Drawing.Font textFont, System.Drawing.Color fillColor, Vector2D offset)
            : this(anchorPoint, text)
        {
            Font = textFont;
            FillColor = fillColor;
            Offset = offset;
        }
    }
}
