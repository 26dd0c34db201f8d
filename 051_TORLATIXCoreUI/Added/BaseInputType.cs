namespace TORLATIX
{
    /// <summary>
    /// The kind of input control a configured field is edited with.
    /// </summary>
    public enum BaseInputType
    {
        TextBox,
        TextArea,
        MultiLineTextBox,
        TextButton,
        MaskButton,
        DateButton,
        Button,
        FilePicker,
        LogoPicker,
        Combo,
        ComboBox,
        ComboList,
        ComboText,
        CheckCombo,
        DropDown
    }
}
