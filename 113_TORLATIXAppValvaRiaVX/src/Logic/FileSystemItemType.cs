/*
 * Tells directories from files; Directory is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public enum FileSystemItemType
    {
        Directory,
        File
    }
}
