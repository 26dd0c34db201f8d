using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// The button of the layout bar (save layout, show hidden windows) that VX's object and
    /// observation windows place; the windows set its image and text and handle its click.
    /// </summary>
    public class ButtonSaveLayout : Button
    {
    }
}
