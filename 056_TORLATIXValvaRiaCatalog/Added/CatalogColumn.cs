// The catalog editors' column description (declared nowhere; written from its callers in VX's catalog
// and rehabilitation editors, TORLATIX.ValvaRia's catalog dialogs and the MetaDB index editor).
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>Which applications a column is enabled in.</summary>
    public enum ID_ENABLED_BITS
    {
        APP_ALL = 999
    }

    /// <summary>How a column's input is edited (the dialogs' column lists name it in the state place).</summary>
    public enum ColumnEditStyle
    {
        None = 0,
        Text = 1,
        TextLabel = 2,
        Combo = 3
    }

    /// <summary>The role of a column in its table (the dialogs' rehabilitation column lists).</summary>
    public enum CatalogField
    {
        None,
        PrimaryKey,
        Ordinal,
        ViewKey,
        Caption,
        CatalogColumns
    }

    [System.Flags]
    public enum CatalogFlag
    {
        None = 0,
        Hidden = 1,
        ReadOnly = 2,
        Mandatory = 4,
        AllowNull = 8,
        CalculatedAdd = 16,
        CalculatedReadOnly = 32
    }

    /// <summary>The value type of a column.</summary>
    public enum CatalogType
    {
        String,
        Integer,
        DateTime,
        GUID,
        Enum
    }

    /// <summary>The column groups of a column list.</summary>
    public enum CatalogGroups
    {
        System = 1
    }

    /// <summary>
    /// One column of a catalog table as an editor shows it: its field name and caption, its visibility bits, its
    /// state bits (1 = not bound to the data, 2 = read-only), its input kind (low byte: the BaseInputType, second
    /// byte: a group panel), the grid width, the text length and the default value of a new row; Input is the
    /// input control the editor made for it.
    /// </summary>
    public class CatalogColumn
    {
        [System.Flags]
        public enum ColType
        {
            None = 0,
            DataCode = 1,
            DataItem = 2,
            DataType = 4,
            DataMemo = 8,
            DataExtra = 16,
            DataArea = 32
        }

        public enum ColMode
        {
            Hidden = 0,
            Default = 1,
            ReadOnly = 2,
            Custom = 3
        }

        public enum FlagsLayout
        {
            Simple = 1,
            Alt = 2,
            DD_Combo = 3,
            Color = 4,
            DateTime = 5,
            Integer = 6,
            CheckBox = 7,
            FilePath = 8,
            ToolTip = 9,
            BitMask = 10,
            Unit = 11
        }

        public CatalogColumn(string name, string caption, int visibility, int state, int type, int width, int textLength, object defaultValue = null, int enabled = (int)ID_ENABLED_BITS.APP_ALL)
            : this(name, caption, visibility, state, type, width, textLength, defaultValue, (ID_ENABLED_BITS)enabled)
        {
        }

        public CatalogColumn(string name, string caption, int visibility, int state, int type, int width, int textLength, object defaultValue, ID_ENABLED_BITS enabled)
        {
            Name = name;
            Caption = caption;
            Visibility = visibility;
            State = state;
            Type = type;
            Width = width;
            TextLength = textLength;
            Default = defaultValue;
            Enabled = enabled;
        }

        public CatalogColumn(string name, string caption, int visibility, ColumnEditStyle style, int type, int width, int textLength, object defaultValue, int enabled)
            : this(name, caption, visibility, (int)style, type, width, textLength, defaultValue, enabled)
        {
        }

        /// <summary>A column described by its role, flags and value type: hidden columns get no visibility bit, read-only ones the read-only state, the type its input kind.</summary>
        public CatalogColumn(string name, string caption, CatalogField field, CatalogFlag flags, CatalogType dataType, int width, int textLength, object defaultValue, int groups)
            : this(name, caption,
                  (flags & CatalogFlag.Hidden) != 0 ? 0 : (int)ColType.DataItem,
                  (flags & (CatalogFlag.ReadOnly | CatalogFlag.CalculatedReadOnly)) != 0 ? (int)ColMode.ReadOnly : (int)ColMode.Default,
                  dataType == CatalogType.DateTime ? (int)FlagsLayout.DateTime : dataType == CatalogType.Integer ? (int)FlagsLayout.Integer : dataType == CatalogType.Enum ? (int)FlagsLayout.DD_Combo : (int)FlagsLayout.Simple,
                  width, textLength, defaultValue, groups)
        {
            Field = field;
            Flags = flags;
            DataType = dataType;
        }

        public CatalogColumn(string name, string caption, ColType visibility, ColMode state, FlagsLayout type, int width, int textLength, object defaultValue)
            : this(name, caption, (int)visibility, (int)state, (int)type, width, textLength, defaultValue)
        {
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public int Visibility { get; set; }

        public int State { get; set; }

        public int Type { get; set; }

        public int Width { get; set; }

        public int TextLength { get; set; }

        public object Default { get; set; }

        public ID_ENABLED_BITS Enabled { get; set; }

        public CatalogField Field { get; set; }

        public CatalogFlag Flags { get; set; }

        public CatalogType DataType { get; set; }

        /// <summary>The input control the editor made for this column (null before CreateControls).</summary>
        public BaseInput Input { get; set; }

        /// <summary>The group panel the input shares one row in with other inputs (type's second byte), if any.</summary>
        public System.Windows.Forms.Control StaticInput { get; set; }

        /// <summary>The entries of a combo or bit mask column.</summary>
        public List<AdvancedItem> ListItems { get; set; }

        /// <summary>The input's value, or the default while no input exists.</summary>
        public object Value
        {
            get { return Input != null ? Input.Value : Default; }
            set { if (Input != null) Input.Value = value; else Default = value; }
        }

        /// <summary>Gives the input its combo entries from ListItems.</summary>
        public void SetComboList()
        {
            if (Input != null) Input.SetComboList(ListItems);
        }

        /// <summary>Gives the input its bit mask entries from ListItems.</summary>
        public void SetBitMask()
        {
            if (Input != null) Input.SetBitMask(ListItems);
        }

        /// <summary>Drops the cached entries and empties the input's list (they are built again from new ListItems).</summary>
        public void Clear()
        {
            ListItems = null;
            if (Input != null) Input.SetComboList(null);
        }

        public CatalogColumn Clone()
        {
            var clone = (CatalogColumn)MemberwiseClone();
            clone.Input = null;
            clone.ListItems = ListItems == null ? null : new List<AdvancedItem>(ListItems);
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class CatalogColumnExtensions
    {
        /// <summary>A copy of the column list with fresh columns (no inputs), for another editor.</summary>
        public static List<CatalogColumn> Clone(this List<CatalogColumn> columns)
        {
            return columns?.ConvertAll(c => c.Clone());
        }
    }
}
