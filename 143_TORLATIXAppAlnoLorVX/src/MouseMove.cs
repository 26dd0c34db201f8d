/*
 * Defines bit-flag axis sets for rotating and translating, which combine with bitwise OR
 * (TranslateXYZ is 7, all three axes), and modes for free or axis-aligned plan lines.
 */
using System;

namespace TORLATIX.App.AlnoLor.VX
{
    [Flags]
    public enum RotateAxis
    {
        None = 0,
        RotateX = 1,
        RotateY = 2,
        RotateZ = 4
    }

    [Flags]
    public enum TranslateAxis
    {
        None = 0,
        TranslateX = 1,
        TranslateY = 2,
        TranslateZ = 4,
        TranslateXYZ = TranslateX + TranslateY + TranslateZ
    }

    public enum PlanLineMode
    {
        Free,
        AxisAlignXY,
        AxisAlignX,
        AxisAlignY
    }
}
