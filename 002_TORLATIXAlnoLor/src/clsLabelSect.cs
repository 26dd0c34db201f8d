/*
 * Section-name label that shows the owner pipe's SectionText in the pipe-name font and color, with
 * a horizontal leader, a fixed height argument of 5 and a semi-transparent white fill.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Label Object
    /// </summary>
    /// <remarks></remarks>
    internal class clsLabelSect : LeaderAndText
    {
        //Owner Pipe
        private clsPipe m_ownerPipe;

        internal clsLabelSect(Point3D pos, clsPipe ownerPipe, clsPipe mainPipe)
            : base(pos, ownerPipe.SectionText, mainPipe.prefs.fontPipe, mainPipe.prefs.colPipeName, 5)
        {
            m_ownerPipe = ownerPipe;
            HorizontalLeader = true;

            Fill = true;
            FillColor = Color.FromArgb(150, 255, 255, 255);
        }

        /// <summary>
        /// Exposes the pipe this label belongs to, so a caller holding the label can get back to
        /// its section.
        /// </summary>
        internal clsPipe OwnerPipe
        {
            get
            {
                return m_ownerPipe;
            }
        }
    }
}
