// ValvaRia.VideoInterfaces: the OSD colour numbers the COMM and its devices exchange (foreground << 8 | background);
// they count as the console colours do (0 black ... 15 white), as the drivers' colour tables read them.
namespace ValvaRia.VideoInterfaces
{
    public enum Colors
    {
        Black = 0, DarkBlue, DarkGreen, DarkCyan, DarkRed, DarkMagenta, DarkYellow, Gray,
        DarkGray, Blue, Green, Cyan, Red, Magenta, Yellow, White
    }
}
