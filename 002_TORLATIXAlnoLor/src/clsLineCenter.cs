/*
 * Center line for a pipe piece, drawn with the DXF line weight and color from the main pipe's
 * prefs and not selectable. It carries flags for its start and end shadows and for its first-line
 * and manhole-line roles.
 */
using System;
using System.Windows.Forms;

using devDept.Geometry;
using devDept.Eyeshot.Entities;
using System.Drawing;

namespace TORLATIX.AlnoLor
{
    public class clsLineCenter : Line
    {
        internal bool m_hasStartShadow;
        internal bool m_hasEndShadow;
        internal bool m_isFirstLine;
        internal bool m_isLowerMHLine;
        internal bool m_isUpperMHLine;

        internal clsBase m_base;

        internal clsLineCenter(double x1, double y1, double z1, double x2, double y2, double z2, bool incCreated, bool isLastPart, bool isFirstPart, bool isLowerMHLine, bool isUpperMHLine, clsBase @base)
            : base(x1, y1, z1, x2, y2, z2)
        {
            LineWeightMethod = colorMethodType.byEntity;
            LineWeight = Convert.ToSingle(@base.m_mainPipe.prefs.weightDXFLines);
            Color = @base.m_mainPipe.prefs.colDXFLines;
            Selectable = false;

            m_hasStartShadow = !incCreated;
            m_hasEndShadow = isLastPart;
            m_isFirstLine = isFirstPart;
            m_isLowerMHLine = isLowerMHLine;
            m_isUpperMHLine = isUpperMHLine;

            m_base = @base;
        }
    }
}
