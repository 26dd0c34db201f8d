/*
 * Integer codes for the media-info library's interop calls: file-open options and parse status are
 * power-of-two flags that can be combined, while InfoKind and InfoOptions are plain sequential
 * selectors.
 */
using MediaInfoLib;

#region Mux declarations




namespace MediaInfoLib
{
    public enum InfoFileOptions
    {
        FileOption_Nothing = 0,
        FileOption_NoRecursive = 0x01,
        FileOption_CloseAll = 0x02,
        FileOption_Max = 0x04
    }

    public enum InfoKind
    {
        Name = 0,
        Text = 1,
        Measure = 2,
        Options = 3,
        NameText = 4,
        MeasureText = 5,
        Info = 6,
        HowTo = 7
    }

    public enum InfoOptions
    {
        ShowInInform = 0,
        Support = 1,
        ShowInSupported = 2,
        TypeOfValue = 3
    }

    public enum Status
    {
        None = 0,
        Accepted = 0x01,
        Filled = 0x02,
        Updated = 0x04,
        Finalized = 0x08
    }

}
#endregion
