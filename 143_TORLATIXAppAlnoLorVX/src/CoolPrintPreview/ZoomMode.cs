/*
 * Defines five zoom settings, from actual size and page fits to a custom zoom.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CoolPrintPreview
{
    internal enum ZoomMode
    {
        ActualSize,
        FullPage,
        PageWidth,
        TwoPages,
        Custom
    }
}
