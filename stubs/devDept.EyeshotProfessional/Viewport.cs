// Stand-in for the older Eyeshot's viewport control (devDept.Eyeshot in devDept.EyeshotProfessional; the
// 3D renderer is not rebuilt), as the classic AlnoLor (002) calls it: a plain WinForms control that keeps
// the entities with their layer names, the layers with their visibility, the blocks, materials, labels,
// camera and display settings the code hands it. It draws no 3D: it paints, one line each, the texts of
// its visible labels (the pipes', manholes' and observations' labels). No entity is
// ever under the mouse, a screen point lies on a plane at its own X and Y, a view is printed blank,
// and DXF/DWG files are neither read nor written. Only the members 002 calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public enum viewportDisplayType { Wireframe, Shaded, Rendered }
    public enum viewType { Top, Front, Right, Trimetric }
    public enum cameraProjectionType { Perspective, Orthographic }
    public enum backgroundStyleType { None, Solid, LinearGradient }
    public enum backfaceColorMethodType { SingleColor }
    public enum originSymbolStyleType { Ball }
    public enum pickBoxSizeType { Small, Medium, Large }
    public enum rotationStyleType { Trackball }
    public enum viewportWaitCursorType { Auto }
    public enum autodeskExportType { DXF_R9, DXF_R10, DWG_R12, DXF_R12, DWG_R13, DXF_R13, DWG_R14, DXF_R14, DWG_2000_02, DXF_2000_02, DWG_2004_05_06, DXF_2004_05_06, DWG_2007_08, DXF_2007_08 }
    public enum unitSystemType { unitSystemMeters }

    /// <summary>A named layer; the labels and entities on it are shown while it is on.</summary>
    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public bool Visible { get; set; } = true;
    }

    public class LayerList : List<Layer>
    {
        public void Add(string name) => Add(new Layer(name));

        public int IndexOf(string name) => FindIndex(l => l.Name == name);

        public void Remove(string name) => RemoveAll(l => l.Name == name);

        public void TurnOn(string name) => ForEach(l => l.Visible |= l.Name == name);

        public void TurnOff(string name) => ForEach(l => l.Visible &= l.Name != name);
    }

    /// <summary>The viewport's entities, each with the name of its layer.</summary>
    public class EntityList : List<Entity>
    {
        internal readonly Dictionary<Entity, string> LayerNames = new Dictionary<Entity, string>();

        public bool FrontFacingOnly { get; set; }
        public Point3D BoxMin { get; private set; } = Point3D.Origin;
        public Point3D BoxMax { get; private set; } = Point3D.Origin;

        public void Add(Entity entity, string layerName)
        {
            Add(entity);
            LayerNames[entity] = layerName;
        }

        public new void Clear()
        {
            base.Clear();
            LayerNames.Clear();
        }

        /// <summary>Measures the box around all entities.</summary>
        public void UpdateBoundingBox()
        {
            if (Count == 0) return;
            BoxMin = new Point3D(this.Min(e => e.BoxMin.X), this.Min(e => e.BoxMin.Y), this.Min(e => e.BoxMin.Z));
            BoxMax = new Point3D(this.Max(e => e.BoxMax.X), this.Max(e => e.BoxMax.Y), this.Max(e => e.BoxMax.Z));
        }

        public void Regen() => RegenAll(0);

        public void RegenAll(double chordalError) => ForEach(e => e.Regen(chordalError));
    }

    /// <summary>A named group of entities that block references place.</summary>
    public class Block
    {
        public Block(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<Entity> Entities { get; } = new List<Entity>();
    }

    /// <summary>Where the viewport looks from and how it is turned; kept as given.</summary>
    public class Camera
    {
        public Quaternion Rotation { get; set; } = new Quaternion();
        public Point3D Target { get; set; } = Point3D.Origin;
        public Point3D Location { get; private set; } = new Point3D(0, 0, 100);
        public double Distance { get; set; } = 100;
        public double ZoomFactor { get; set; } = 1;
        public double FocalLength { get; set; } = 50;
        public cameraProjectionType ProjectionMode { get; set; }

        /// <summary>Sets the location from the target, the rotation and the distance.</summary>
        public void UpdateLocation()
        {
            double[,] m = null;
            Rotation.ToMatrix(ref m);
            Location = new Point3D(Target.X + m[0, 2] * Distance, Target.Y + m[1, 2] * Distance, Target.Z + m[2, 2] * Distance);
        }

        public void Move(double x, double y, double z) => Location = new Point3D(x, y, z);
    }

    /// <summary>The viewport's background colours and style.</summary>
    public class Background
    {
        public Background(backgroundStyleType style, Color topColor, Color bottomColor, Image image)
        {
            Style = style;
            TopColor = topColor;
            BottomColor = bottomColor;
        }

        public backgroundStyleType Style { get; set; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
    }

    /// <summary>Display settings the viewport keeps as given and does not use.</summary>
    public class KeptSettings
    {
        protected KeptSettings(params object[] values)
        {
            Values = values;
        }

        public object[] Values { get; }
    }

    public class Backface : KeptSettings { public Backface(params object[] v) : base(v) { } }
    public class CoordinateSystemIcon : KeptSettings { public CoordinateSystemIcon(params object[] v) : base(v) { } }
    public class Grid : KeptSettings { public Grid(params object[] v) : base(v) { } }
    public class Light : KeptSettings { public Light(params object[] v) : base(v) { } }
    public class OriginSymbol : KeptSettings { public OriginSymbol(params object[] v) : base(v) { } }
    public class Rotate : KeptSettings { public Rotate(params object[] v) : base(v) { } }
    public class Shadow : KeptSettings { public Shadow(params object[] v) : base(v) { } }

    public class BoundingBoxSettings
    {
        public bool Visible { get; set; }
    }

    /// <summary>The 3D viewport control.</summary>
    public class ViewportStandard : UserControl
    {
        public ViewportStandard()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public EntityList Entities { get; } = new EntityList();
        public LayerList Layers { get; } = new LayerList();
        public List<Labels.Label> Labels { get; } = new List<Labels.Label>();
        public List<Block> Blocks { get; } = new List<Block>();
        public List<devDept.Graphics.Material> Materials { get; } = new List<devDept.Graphics.Material>();
        public Camera Camera { get; } = new Camera();
        public BoundingBoxSettings BoundingBox { get; } = new BoundingBoxSettings();

        public Background Background { get; set; } = new Background(backgroundStyleType.Solid, Color.White, Color.White, null);
        public viewportDisplayType DisplayMode { get; set; }
        public Color AmbientLight { get; set; }
        public bool AntiAliasing { get; set; }
        public bool AskForFSAA { get; set; }
        public bool AskForHardwareAcceleration { get; set; }
        public bool ForceHardwareAcceleration { get; set; }
        public Backface Backface { get; set; }
        public CoordinateSystemIcon CoordinateSystemIcon { get; set; }
        public Grid Grid { get; set; }
        public Light Light1 { get; set; }
        public Light Light2 { get; set; }
        public Light Light3 { get; set; }
        public Light Light4 { get; set; }
        public OriginSymbol OriginSymbol { get; set; }
        public pickBoxSizeType PickBoxSize { get; set; }
        public string PrintDocumentName { get; set; }
        public int PrintResolution { get; set; }
        public Rotate Rotate { get; set; }
        public Shadow Shadow { get; set; }
        public viewportWaitCursorType WaitCursorMode { get; set; }

        /// <summary>What the real control reads from the graphics card; the stand-in has none.</summary>
        public string OpenglVersion => "none (stand-in)";
        public string OpenglRenderer => "none (stand-in)";
        public int MaxTextureSize => 4096;

        public void ZoomFit() => Invalidate();

        public void AdjustNearAndFarPlanes() { }

        public void SetView(viewType view) => Invalidate();

        /// <summary>The point of a plane under a screen position: without a projection, the screen X and Y on the plane.</summary>
        public bool ScreenToWorld(Point mousePosition, Plane plane, out Point3D point)
        {
            point = new Point3D(mousePosition.X, mousePosition.Y, plane.Origin.Z);
            return true;
        }

        /// <summary>The index of the entity under the mouse: nothing is drawn, so none (-1).</summary>
        public int GetEntityUnderMouseCursor(Point mousePosition) => -1;

        public int FindClosestVertex(Point mousePosition, int pickBoxSize, out Point3D closest)
        {
            closest = null;
            return -1;
        }

        public bool FindClosestTriangle(Entity entity, Point mousePosition, out Point3D closest, out int triangleIndex)
        {
            closest = null;
            triangleIndex = -1;
            return false;
        }

        public void PageSetup() { }

        /// <summary>Shows the print preview of the view: a blank page, as nothing is drawn.</summary>
        public void PrintPreview(Size size)
        {
            using (var dialog = new PrintPreviewDialog { Document = new System.Drawing.Printing.PrintDocument { DocumentName = PrintDocumentName } })
                dialog.ShowDialog(this);
        }

        public void ReadAutodesk(string fileName, string password, double resolution, ref Entity[] entities, ref unitSystemType units) =>
            throw new NotSupportedException("The Eyeshot stand-in reads no DXF/DWG file: " + fileName);

        public void WriteAutodesk(string fileName, autodeskExportType type, bool selectedOnly) =>
            throw new NotSupportedException("The Eyeshot stand-in writes no DXF/DWG file: " + fileName);

        /// <summary>Lists the texts of the visible labels, one a line, in place of the 3D view.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float y = 4;
            foreach (var label in Labels.Where(l => l.Visible).OfType<LeaderAndText>())
            {
                var font = label.Font ?? Font;
                using (var brush = new SolidBrush(label.Color))
                    e.Graphics.DrawString(label.Text, font, brush, 4, y);
                y += font.GetHeight(e.Graphics) + 2;
            }
        }
    }

    public class ViewportProfessional : ViewportStandard
    {
    }
}
