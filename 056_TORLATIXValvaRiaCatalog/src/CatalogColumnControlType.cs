namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Control used to edit a catalog column; the numeric values may be stored in catalogs, so keep
/// them fixed.
/// </summary>
public enum CatalogColumnControlType
{
    /// <summary>
    /// Placeholder for error handling
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// TextBox displaying text without input mask 
    /// </summary>
    SimpleTextbox = 1,

    /// <summary>
    /// TextBox displaying text with input mask 
    /// (defined in value list node)
    /// </summary>
    MaskedTextbox = 2,

    /// <summary>
    /// ComboBox containing value list entries 
    /// (defined in value list node)
    /// </summary>
    ComboList = 3,

    /// <summary>
    /// Subclassed NumericUpDown value in "Forms"
    /// </summary>
    NumericUpDown = 4,

    /// <summary>
    /// DateTimePicker with date only
    /// </summary>
    DateOnlyPicker = 5,

    /// <summary>
    /// DateTimePicker with time only
    /// </summary>
    TimeOnlyPicker = 6,

    /// <summary>
    /// CheckBox
    /// </summary>
    CheckBox = 7,

    /// <summary>
    /// Button displaying a value list
    /// </summary>
    TextButton = 8,

    /// <summary>
    /// ComboBox where arbitrary text can be entered
    /// </summary>
    ComboTextBox = 9,

    /// <summary>
    /// CheckListBox where "ValueTrue" and "ValueFalse" 
    /// define the numeric
    /// value for one bit set or not set
    /// </summary>
    BitMask = 10,

    /// <summary>
    /// TextBox with "..." button for directory browser
    /// </summary>
    DirectoryPicker = 11,

    /// <summary>
    /// TextBox with "..." button for file browser
    /// </summary>
    FilePicker = 12,

    /// <summary>
    /// Button with color display
    /// </summary>
    ColorPicker = 13,

    /// <summary>
    /// Button with font name and size
    /// </summary>
    FontPicker = 14,

    /// <summary>
    /// Label representing a headline
    /// </summary>
    SectionTitle = 15,

    /// <summary>
    /// ValvaRia PictureBox
    /// </summary>
    PictureBox = 16,

    /// <summary>
    /// Command parameter defined by tag "Command"
    /// </summary>
    CommandButton = 17,

    /// <summary>
    ///  ListBox in Multiselection mode
    /// </summary>
    MultiChoiceList = 18,

    /// <summary>
    /// Multiline String
    /// </summary>
    MultiLineTextbox = 19
}
