// Names the rehabilitation catalog editor reads a CatalogColumn's bits with (declared nowhere; written from
// RehabCatalogEditor.MethodViews.cs): the visibility bit of an editable field and the kinds of value an input shows.
using TORLATIX.ValvaRia.CONTENT_EDITORS;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>Bits of CatalogColumn.Visibility.</summary>
    public enum Visibility
    {
        Hidden = 0,
        /// <summary>The field is shown and edited (the bit the template settings switch).</summary>
        Editable = 2
    }

    /// <summary>The value kinds of CatalogColumn.Type (its low byte): dates, flags and numbers are shown as values, the rest as text.</summary>
    public static class ColumnType
    {
        public const int MaskColumnType = 0xFF;
        public const int DateTime = (int)CatalogColumn.FlagsLayout.DateTime;
        public const int Int32 = (int)CatalogColumn.FlagsLayout.Integer;
        public const int Boolean = (int)CatalogColumn.FlagsLayout.CheckBox;
        public const int SByte = 0x20;
        public const int Int16 = 0x21;
        public const int Int64 = 0x22;
        public const int Double = 0x23;
        public const int Guid = 0x24;
        public const int Binary = 0x25;
        public const int Image = 0x26;
    }
}
