// Stand-in for Infragistics.Win (not served by any registry): the shared enumerations the
// controls of the other stand-in assemblies take.
namespace Infragistics.Win
{
    /// <summary>When an editor shows its button (the grid's columns have their own ButtonDisplayStyle in UltraWinGrid).</summary>
    public enum ButtonDisplayStyle { Always, Never }

    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Left, Center, Right }

    public enum VAlign { Default, Top, Middle, Bottom }

    public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded4, TwoColor, WindowsVista, SolidAlphaBlend, RaisedSoftCompact, LowSouthEastLowNorthWest }

    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture }

    public enum DropDownStyle { Default, DropDown, DropDownList }

    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }

    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }

    public enum DropDownResizeHandleStyle { Default, None, DiagonalResize, VerticalResize }

    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50 }

    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007, Office2010, Office2013, WindowsVista }

    public enum UIElementButtonStyle { Default, Button, Flat, PopupBorderless, Button3D, Borderless, WindowsVistaButton, Office2010Button, FlatBorderless, WindowsVista }
}

namespace Infragistics.Win
{
    public enum EditorWithComboValueSource { SelectedItem, CheckedItems }

    public enum ItemCheckArea { CheckBox, Item }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
}

namespace Infragistics.Win
{
    public enum ToolTipImage { Default, None, Info, Warning, Error, Application, Custom }
}

namespace Infragistics.Win.Layout
{
    public enum FillType { None, Horizontal, Vertical, Both }

    /// <summary>Where a control sits in a grid-bag layout and how it fills its cell.</summary>
    public partial class GridBagConstraint
    {
        public GridBagConstraint() { }

        public GridBagConstraint(int originX, int originY) { OriginX = originX; OriginY = originY; }

        public int OriginX { get; set; } = -1;
        public int OriginY { get; set; } = -1;
        public int SpanX { get; set; } = 1;
        public int SpanY { get; set; } = 1;
        public FillType Fill { get; set; }
        public float WeightX { get; set; }
        public float WeightY { get; set; }
        public System.Windows.Forms.Padding Insets { get; set; }
    }
}
