/*
 * Defines the modes for a mouse-driven rotate or scale action, where Unknown is the zero default,
 * and the handler signature for that event.
 */
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
    public enum RotScaleByMouseMode
    {
        Unknown,
        Rotate,
        ScaleX,
        ScaleY,
        ScaleXY,
    }

    public delegate void RotScaleByMouseEventHandler(object sender, RotScaleByMouseEventArgs e);
}
