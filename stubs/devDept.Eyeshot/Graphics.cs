// Stand-in for Eyeshot's display settings (devDept.Graphics; the renderer is not rebuilt): the values the
// project's code hands the viewport, kept as given.
using System.Drawing;

namespace devDept.Graphics
{
    /// <summary>
    /// Display enums, a named surface material and viewport background settings, held as plain
    /// values: each constructor only stores what it is given, and the two-colour Material reuses
    /// its one colour as ambient and diffuse, with black specular and zero shininess.
    /// </summary>
    public enum projectionType { Perspective, Orthographic }
    public enum colorThemeType { Auto, Light, Dark }
    public enum shadowType { None, Realistic }
    public enum realisticShadowQualityType { Low, Medium, High }
    public enum backgroundStyleType { Solid, LinearGradient, CubicGradient, Image }

    /// <summary>A named surface material: its ambient, diffuse and specular colours and its shininess.</summary>
    public partial class Material
    {
        public Material(string name, Color diffuse) : this(name, diffuse, diffuse, Color.Black, 0f)
        {
        }

        public Material(string name, Color ambient, Color diffuse, Color specular, float shininess)
        {
            Name = name;
            Ambient = ambient;
            Diffuse = diffuse;
            Specular = specular;
            Shininess = shininess;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public Color Ambient { get; set; }
        public Color Diffuse { get; set; }
        public Color Specular { get; set; }
        public float Shininess { get; set; }
    }

    /// <summary>The viewport background: style, colours and gradient position.</summary>
    public partial class BackgroundSettings
    {
        public BackgroundSettings(backgroundStyleType styleMode, Color topColor, Color intermediateColor, Color bottomColor,
            double intermediateColorPosition, Image image, colorThemeType colorTheme, double shadowIntensity)
        {
            StyleMode = styleMode;
            TopColor = topColor;
            IntermediateColor = intermediateColor;
            BottomColor = bottomColor;
            IntermediateColorPosition = intermediateColorPosition;
            Image = image;
            ColorTheme = colorTheme;
            ShadowIntensity = shadowIntensity;
        }

        public backgroundStyleType StyleMode { get; set; }
        public Color TopColor { get; set; }
        public Color IntermediateColor { get; set; }
        public Color BottomColor { get; set; }
        public double IntermediateColorPosition { get; set; }
        public Image Image { get; set; }
        public colorThemeType ColorTheme { get; set; }
        public double ShadowIntensity { get; set; }
    }
}

namespace devDept.Eyeshot
{
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines }
}
