/*
 * Enumerates four picture-size options, with Screen as the zero default.
 */
namespace TORLATIX.App.AlnoLor.VX
{
    public enum PictureSize
    {
        Screen,
        ScreenX2,
        Screen512,
        Screen1024
    }
}
