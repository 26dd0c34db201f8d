/*
 * Leader-and-text label for a manhole with a semi-transparent white fill at alpha 150. It passes a
 * fixed 30 in the argument where clsLabelObs passes its staggered height.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Obs-Labels
    /// </summary>
    /// <remarks></remarks>
    internal class clsLabelMH : LeaderAndText
    {
        //Owner MH
        private clsMH m_ownerMH;

        internal clsLabelMH(Point3D p, string t, Font f, Color c, clsMH ownerMH)
            : base(p, t, f, c, 30)
        {
            m_ownerMH = ownerMH;

            Fill = true;
            FillColor = Color.FromArgb(150, 255, 255, 255);
        }
    }
}
