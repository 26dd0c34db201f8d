// Stand-in for Infragistics.Win (not served by any registry): the shared enumerations the
// controls of the other stand-in assemblies take.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Left, Center, Right }

    public enum VAlign { Default, Top, Middle, Bottom }

    public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded4, TwoColor, WindowsVista }

    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture }

    public enum DropDownStyle { Default, DropDown, DropDownList }

    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }

    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50 }

    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, Never, OnCellActivate, OnRowActivate, OnFocus }

    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007, Office2010, Office2013, WindowsVista }

    public enum UIElementButtonStyle { Default, Button, Flat, PopupBorderless, Button3D, Borderless, WindowsVistaButton, Office2010Button }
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
