// Stand-in for Eyeshot's display settings (devDept.Graphics; the renderer is not rebuilt): the values the
// project's code hands the viewport, kept as given.
using System.Drawing;

namespace devDept.Graphics
{
    public enum projectionType { Perspective, Orthographic }
    public enum colorThemeType { Auto, Light, Dark }
    public enum shadowType { None, Realistic }
    public enum realisticShadowQualityType { Low, Medium, High }
    public enum backgroundStyleType { Solid, LinearGradient, CubicGradient, Image }

    /// <summary>The viewport background: style, colours and gradient position.</summary>
    public class BackgroundSettings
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
