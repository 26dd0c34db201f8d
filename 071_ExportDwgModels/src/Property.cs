/*
 * Styling settings: fill and outline RGB colors, widths, a size factor and a marker style; every
 * value is nullable so unset ones stay null.
 */
namespace ExportDwgModels
{
    public enum ValvaRiaMarkerStyle
    {
        Circle,
        Cross
    }
    public class Property
    {
        /// <summary>
        /// Channels are bytes, 0 to 255; SetColor writes all three at once, so a partial color only
        /// arises from assigning properties directly.
        /// </summary>
        public byte? R { get; set; }  // 背景色
        public byte? G { get; set; }  // 背景色
        public byte? B { get; set; }  // 背景色
        public byte? outlineR { get; set; }  // 輪郭色
        public byte? outlineG { get; set; }  // 輪郭色
        public byte? outlineB { get; set; }  // 輪郭色
        public double? Width { get; set; }
        public double? OutlineWidth { get; set; }   // 輪郭の太さ
        public double? Size { get; set; }    // 図形サイズ（倍率）
        /// <summary>
        /// Nullable so an unset style is distinguishable from Circle, the enum's zero value.
        /// </summary>
        public ValvaRiaMarkerStyle? Style { get; set; } // 図形の種類

        // 色設定メソッド
        public void SetColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        // 枠色設定メソッド
        public void SetOutlineColor(byte r, byte g, byte b)
        {
            outlineR = r;
            outlineG = g;
            outlineB = b;
        }

        /// <summary>
        /// No range check; any double, negative included, is stored.
        /// </summary>
        public void SetWidth(double width)
        {
            Width = width;
        }

        // 枠幅設定メソッド
        public void SetOutlineWidth(double outlineWidth)
        {
            OutlineWidth = outlineWidth;
        }

        // 図形サイズ設定メソッド
        public void SetSize(double size)
        {
            Size = size;
        }

        // 図形スタイル設定メソッド
        public void SetStyle(ValvaRiaMarkerStyle style)
        {
            Style = style;
        }
    }
}
