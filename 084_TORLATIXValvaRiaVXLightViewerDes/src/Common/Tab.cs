/*
 * Names the three grid tabs; the values 0 to 2 equal the ProjectConst tab constants.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common
{
    public enum Tab
    {
        Section = 0,
        Lateral = 1,
        Node = 2
    }
}
