/*
 * Observation-code label that takes its font and color from the main pipe's prefs and its height
 * from the staggering in clsBase.AddMeAndChildren. mainPipe and its prefs must be non-null,
 * because the base call reads them first.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// Label Object
    /// </summary>
    /// <remarks></remarks>
    internal class clsLabelObs : LeaderAndText
    {
        //Owner segment
        internal clsPipe m_ownerPipe;
        internal clsPipe m_mainPipe;

        internal clsLabelObs(Point3D pos, int labelHeight, string text, clsPipe ownerPipe, clsPipe mainPipe)
            : base(pos, text, mainPipe.prefs.fontObs, mainPipe.prefs.colObsCode, labelHeight)
        {
            //Pipes
            m_ownerPipe = ownerPipe;
            m_mainPipe = mainPipe;
        }

    }
}
