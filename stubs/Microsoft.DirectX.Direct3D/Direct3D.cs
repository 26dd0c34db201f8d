// Stand-in for Managed DirectX 9's Direct3D (Microsoft.DirectX.Direct3D.dll) as the scan explorer's 3D view (101 cls3DDX,
// clsTextureDX) calls it. A renderer is not rebuilt: the device keeps the states, transforms, lights, material,
// textures and vertex buffers handed to it and draws nothing; textures and vertex buffers hold their data in memory,
// so the code that fills them runs as written. The adapter reports the capabilities of a plain hardware device.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.DirectX;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware = 1, Reference = 2, Software = 3 }
    [Flags] public enum CreateFlags { SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40 }
    public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }
    public enum DepthFormat { Unknown = 0, D16 = 80, D24S8 = 75 }
    public enum FillMode { Point = 1, WireFrame = 2, Solid = 3 }
    public enum Cull { None = 1, Clockwise = 2, CounterClockwise = 3 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2, Stencil = 4 }
    public enum LightType { Point = 1, Spot = 2, Directional = 3 }
    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }
    public enum BackBufferType { Mono = 0 }
    public enum ImageFileFormat { Bmp = 0, Jpg = 1, Png = 3 }
    [Flags] public enum Usage { None = 0, WriteOnly = 8, Dynamic = 0x200 }
    public enum Pool { Default = 0, Managed = 1, SystemMemory = 2 }
    public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22 }
    [Flags] public enum LockFlags { None = 0, ReadOnly = 16, Discard = 0x2000 }
    [Flags] public enum VertexFormats { None = 0, Position = 2, Normal = 16, Texture1 = 0x100, Texture = Texture1 }
    public enum TextureOperation { Disable = 1, SelectArg1 = 2, SelectArg2 = 3, Modulate = 4 }
    public enum TextureArgument { Diffuse = 0, Current = 1, TextureColor = 2 }
    public enum TextureFilter { None = 0, Point = 1, Linear = 2 }

    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public Control DeviceWindow;
    }

    public struct Material { public Color Ambient; public Color Diffuse; public Color Specular; public Color Emissive; public float SpecularSharpness; }

    public class Light
    {
        public LightType Type;
        public Vector3 Position, Direction;
        public Color Ambient, Diffuse, Specular;
        public float Attenuation0, Attenuation1, Attenuation2, Range;
        public bool Enabled;
    }

    public class Lights { private readonly Light[] m_Lights = new Light[8]; public Light this[int i] => m_Lights[i] ?? (m_Lights[i] = new Light()); }
    public class Transforms { public Matrix World = Matrix.Identity, View = Matrix.Identity, Projection = Matrix.Identity; }
    public class RenderStates { public FillMode FillMode = FillMode.Solid; public Cull CullMode = Cull.CounterClockwise; public bool Lighting = true, ZBufferEnable; }
    public class TextureState { public TextureOperation ColorOperation, AlphaOperation; public TextureArgument ColorArgument1, ColorArgument2; }
    public class SamplerState { public TextureFilter MinFilter, MagFilter; }
    public class TextureStates { private readonly TextureState[] m_S = new TextureState[8]; public TextureState this[int i] => m_S[i] ?? (m_S[i] = new TextureState()); }
    public class SamplerStates { private readonly SamplerState[] m_S = new SamplerState[8]; public SamplerState this[int i] => m_S[i] ?? (m_S[i] = new SamplerState()); }

    public class DeviceCaps { public bool SupportsHardwareTransformAndLight = true, SupportsTextureVideoMemory = true; }
    public class TextureCaps { public bool SupportsPower2, SupportsNonPower2Conditional, SupportsMipMap = true, SupportsSquareOnly; }
    public class Caps
    {
        public DeviceCaps DeviceCaps = new DeviceCaps();
        public TextureCaps TextureCaps = new TextureCaps();
        public int MaxTextureWidth = 8192, MaxTextureHeight = 8192, MaxActiveLights = 8;
    }

    public class AdapterInformation { public int Adapter; }
    public class AdapterListCollection { public AdapterInformation Default { get; } = new AdapterInformation(); }
    public static class Manager
    {
        public static AdapterListCollection Adapters { get; } = new AdapterListCollection();
        /// <summary>
        /// Returns the same fixed capabilities for every adapter and device type: both arguments
        /// are ignored, where Managed DirectX asks the driver.
        /// </summary>
        public static Caps GetDeviceCaps(int adapter, DeviceType type) => new Caps();
    }

    /// <summary>A resource that frees its memory on Dispose.</summary>
    public abstract class Resource : IDisposable
    {
        public bool Disposed { get; private set; }
        public event EventHandler Disposing;
        protected virtual void Free() { }
        public void Dispose()
        {
            if (Disposed) return;
            Disposing?.Invoke(this, EventArgs.Empty);
            Free();
            Disposed = true;
        }
    }

    public class Surface : Resource
    {
        internal Bitmap Image;
        protected override void Free() => Image?.Dispose();
    }

    public class Texture : Resource
    {
        private IntPtr m_Data;
        public int Width { get; }
        public int Height { get; }
        public Texture(Device device, int width, int height, int levels, Usage usage, Format format, Pool pool)
        {
            Width = width; Height = height;
            // Only one level of width × height × 4 bytes is allocated, and levels, usage, format
            // and pool are ignored; Managed DirectX creates a device texture with the requested
            // levels and format.
            m_Data = Marshal.AllocHGlobal(width * height * 4);
        }
        /// <summary>
        /// The level and lock flags are ignored and the pitch is always Width × 4; a real driver
        /// reports the pitch, which may be larger than one row of pixels.
        /// </summary>
        public GraphicsStream LockRectangle(int level, LockFlags flags, out int pitch) { pitch = Width * 4; return new GraphicsStream(m_Data); }
        public void UnlockRectangle(int level) { }
        protected override void Free() { Marshal.FreeHGlobal(m_Data); m_Data = IntPtr.Zero; }
    }

    public class VertexBuffer : Resource
    {
        private readonly Array m_Vertices;
        public event EventHandler Created;
        public VertexBuffer(Type vertexType, int numVerts, Device device, Usage usage, VertexFormats format, Pool pool)
        {
            m_Vertices = Array.CreateInstance(vertexType, numVerts);
            device.Created += (s, e) => Created?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>The vertices themselves (writes go straight into the buffer).</summary>
        public Array Lock(int offsetToLock, LockFlags flags) => m_Vertices;
        public Array Lock(int offsetToLock, int sizeToLock) => m_Vertices;
        public void Unlock() { }
    }

    public static class CustomVertex
    {
        public struct PositionNormalTextured
        {
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;
            public Vector3 Position, Normal;
            public float Tu, Tv;
        }
    }

    public class Device : IDisposable
    {
        private readonly Control m_Window;
        private readonly Texture[] m_Textures = new Texture[8];
        /// <summary>
        /// None of these events is ever raised in this stub, so handlers tied to them (such as a
        /// vertex buffer's Created) never run; Managed DirectX raises them when a device is
        /// created, lost or reset.
        /// </summary>
        public event EventHandler DeviceReset, DeviceLost, Created;
        public Transforms Transform { get; } = new Transforms();
        public RenderStates RenderState { get; } = new RenderStates();
        public Lights Lights { get; } = new Lights();
        public TextureStates TextureState { get; } = new TextureStates();
        public SamplerStates SamplerState { get; } = new SamplerStates();
        public Material Material { get; set; }
        public VertexFormats VertexFormat { get; set; }
        public VertexBuffer StreamSource { get; private set; }
        public bool InScene { get; private set; }
        public PresentParameters PresentationParameters { get; }

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            m_Window = renderWindow;
            PresentationParameters = presentationParameters.Length > 0 ? presentationParameters[0] : new PresentParameters();
        }

        public void SetTexture(int stage, Texture texture) => m_Textures[stage] = texture;
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) => StreamSource = streamData;
        /// <summary>
        /// Clear, DrawPrimitives and Present do nothing here, while in Managed DirectX they fill
        /// the buffers, draw and show the frame in the window.
        /// </summary>
        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void BeginScene() => InScene = true;
        public void EndScene() => InScene = false;
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void Present() { }
        /// <summary>The back buffer: an empty image of the window's size (nothing is drawn).</summary>
        public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType type) =>
            new Surface { Image = new Bitmap(Math.Max(1, m_Window?.ClientSize.Width ?? 1), Math.Max(1, m_Window?.ClientSize.Height ?? 1)) };
        /// <summary>
        /// Disposing the device releases nothing here, unlike Managed DirectX, which frees the
        /// device.
        /// </summary>
        public void Dispose() { }
    }

    public static class SurfaceLoader
    {
        public static void Save(string destFile, ImageFileFormat destFormat, Surface srcSurface) =>
            srcSurface.Image.Save(destFile, destFormat == ImageFileFormat.Png ? System.Drawing.Imaging.ImageFormat.Png
                : destFormat == ImageFileFormat.Jpg ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp);
    }
}
