/*
 * Builds the 3D model of one straight pipe segment and forwards its frame down the pipe tree;
 * edits on the segment are applied to bend records held by the pipe at the head of the chain.
 * MakeMeAndChildren takes the transformation returned by TransformAndCreateCylinder, places a
 * centre line and, in most cases, a sphere joint with it, then recurses into the next segment and
 * every child with that same transformation. LocalTrans sets the segment's placement: a shift
 * along Z, the clock rotation about Z, the bend rotation about X, then a roll correction.
 * ChangeDistance, ChangeClockAngle and ChangeAngle find the head pipe through m_previousSegment
 * and edit the first bend whose DistM equals this segment's m_distanceAtStart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;

namespace TORLATIX.AlnoLor
{
    internal class clsSegment : clsBase
    {
        /// <summary>
        /// before is dereferenced here, so it must not be null; the new segment takes its selection
        /// state and crawler distance from it.
        /// </summary>
        internal clsSegment(ref clsPipe main, ref clsPipe parent, clsBase before, clsSegment after, double length, double radius, double distance, double angle, double clockangle, bool isIncCreated) : base(main, ref parent, before, after, length, radius, distance, angle, clockangle, isIncCreated)
        {
            m_selected = before.m_selected;

            // merging parameters
            m_crawlerDist = before.m_crawlerDist;
        }

        internal override void MakeMeAndChildren(clsPipe rootPipe, Transformation transformation, int inspDir)
        {
            // The returned transformation places the centre line and the joint, and is the
            // starting frame handed to the next segment and the children.
            transformation = TransformAndCreateCylinder(transformation, 0);

            // The line runs from the local origin to (0, 0, m_lengthSegment); the two null checks
            // tell it whether this is the last or the first segment.
            m_dxfLine = new clsLineCenter(0, 0, 0, 0, 0, m_lengthSegment, m_isIncCreated, m_nextSegment == null, m_previousSegment == null, false, false, this);

            m_dxfLine.TransformBy(transformation);

            // draw joint between segments
            if (m_lengthSegment > 0 && !(m_isIncCreated))
            {
                // Do not draw joins around the radial bends
                bool flagDraw;
                // The joint is skipped only when both the parent and the grandparent have zero
                // length; with a zero-length parent but a grandparent of length 2, the sphere is
                // still drawn.
                if (((m_parentSegment != null)
                     && (m_parentSegment.m_lengthSegment == 0)
                     && ((object)m_parentSegment.m_parentSegment != null)
                     && (m_parentSegment.m_parentSegment.m_lengthSegment == 0)))
                {
                    flagDraw = true;
                }
                else
                {
                    flagDraw = false;
                }

                if (flagDraw)
                {
                    // go ahead without creating joins
                }
                else
                {
                    m_Joint = new Mesh(meshNatureType.ColorSmooth);
                    m_Joint.ColorMethod = colorMethodType.byLayer;
                    m_Joint.Material = m_mainPipe.prefs.matUnselectedPipe;
                    m_Joint.Color = m_mainPipe.prefs.matUnselectedPipe.Diffuse;

                    // The sphere is built with 16 by 16 divisions and radius m_radiusM, is not
                    // pickable, and is moved by the same transformation as the centre line.
                    m_Joint.MakeSphere((double)m_radiusM, 16, 16);
                    m_Joint.Selectable = false;
                    m_Joint.TransformBy(transformation);
                }
            }

            if (m_nextSegment is object)
                m_nextSegment.MakeMeAndChildren(rootPipe, transformation, inspDir);
            foreach (clsBase segment in m_childrenSegment)
                segment.MakeMeAndChildren(rootPipe, transformation, inspDir);
        }

        protected override Transformation LocalTrans(Transformation globalTrans)
        {
            double A, B, C, D;
            Vector3D vZ, vY, vX;
            Transformation temp = new Transformation(1);

            A = Utility.RadToDeg(m_angleRAD);
            C = Utility.RadToDeg(m_clockAngleRAD);
            D = modAlnoLor.ClockFromAngle(m_clockAngleRAD);

            float sign = Math.Sign(C);

            // temp points at XYZ
            Transformation tr = globalTrans;
            vZ = tr * Vector3D.AxisZ - tr * new Vector3D(0, 0, 0);
            vY = tr * Vector3D.AxisY - tr * new Vector3D(0, 0, 0);
            vX = tr * Vector3D.AxisX - tr * new Vector3D(0, 0, 0);
            B = Utility.RadToDeg(vZ.AngleFromXY);

            Vector3D saZSigned = vZ;

            // The order of the products matters: shift along Z by m_distanceFromStart, turn by the
            // clock angle about Z, tilt by the bend angle about X, and finally the roll
            // correction.
            temp *= new Translation(0, 0, m_distanceFromStart);

            tr = globalTrans * temp;
            vZ = tr * Vector3D.AxisZ - tr * new Vector3D(0, 0, 0);
            vY = tr * Vector3D.AxisY - tr * new Vector3D(0, 0, 0);
            vX = tr * Vector3D.AxisX - tr * new Vector3D(0, 0, 0);
            B = Utility.RadToDeg(vZ.AngleFromXY);

            temp *= new Rotation(m_clockAngleRAD, Vector3D.AxisZ);

            tr = globalTrans * temp;
            vZ = tr * Vector3D.AxisZ - tr * new Vector3D(0, 0, 0);
            vY = tr * Vector3D.AxisY - tr * new Vector3D(0, 0, 0);
            vX = tr * Vector3D.AxisX - tr * new Vector3D(0, 0, 0);
            B = Utility.RadToDeg(vZ.AngleFromXY);

            temp *= new Rotation(m_angleRAD, Vector3D.AxisX);

            tr = globalTrans * temp;
            vZ = tr * Vector3D.AxisZ - tr * new Vector3D(0, 0, 0);
            vY = tr * Vector3D.AxisY - tr * new Vector3D(0, 0, 0);
            vX = tr * Vector3D.AxisX - tr * new Vector3D(0, 0, 0);
            B = Utility.RadToDeg(vZ.AngleFromXY);

            // If the tilted Z axis is parallel to world Z the cross product has zero length,
            // Normalize fails, and temp is returned without the roll correction.
            Vector3D normalToZAndXY = Vector3D.Cross(vZ, Vector3D.AxisZ);
            bool bIsValid = normalToZAndXY.Normalize();
            if (!bIsValid)
                return temp;

            // vNormal is perpendicular to vZ and lies in the plane of vZ and world Z; the roll is
            // the angle between it and the local Y axis.
            Vector3D vNormal = Vector3D.Cross(normalToZAndXY, vZ);
            bIsValid = vNormal.Normalize();

            D = Vector3D.AngleBetween(vNormal, vY);
            double E = Utility.RadToDeg(D);

            // The roll direction follows the sign of the clock angle; a clock angle of 0 gives
            // sign 0, so no roll is applied.
            temp *= new Rotation(sign * (-D), Vector3D.AxisZ);

            return temp;
        }

        internal override void ChangeDistance(double delta)
        {
            // Walks back to the head of the chain, which must be a clsPipe or the cast throws;
            // m_previousSegment must not be null.
            clsBase myBase = m_previousSegment;
            while (myBase.m_previousSegment != null)
            {
                myBase = myBase.m_previousSegment;
            }
            clsPipe my = (clsPipe)myBase;
            foreach (clsBend bend in my.bendsInPipe)
            {
                // Matching uses exact double equality, and only the first match changes; with no
                // match, nothing changes. For example, DistM 3.0 and delta 0.5 give 3.5.
                if (bend.DistM == m_distanceAtStart)
                {
                    bend.DistM = bend.DistM + delta;
                    break;
                }
            }
        }

        internal override void ChangeClockAngle(double delta)
        {
            clsBase myBase = m_previousSegment;
            while (myBase.m_previousSegment != null)
            {
                myBase = myBase.m_previousSegment;
            }
            clsPipe my = (clsPipe)myBase;
            foreach (clsBend bend in my.bendsInPipe)
            {
                if (bend.DistM == m_distanceAtStart)
                {
                    // delta arrives in degrees and is converted before it is added to the radian
                    // clock angle.
                    bend.ClockAngleRAD = bend.ClockAngleRAD + Utility.DegToRad(delta);
                    break;
                }
            }
        }

        internal override void ChangeAngle(double delta)
        {
            clsBase myBase = m_previousSegment;
            while (myBase.m_previousSegment != null)
            {
                myBase = myBase.m_previousSegment;
            }
            clsPipe my = (clsPipe)myBase;
            foreach (clsBend bend in my.bendsInPipe)
            {
                if (bend.DistM == m_distanceAtStart)
                {
                    // The bend angle is stored in degrees, so delta is added without conversion.
                    bend.BendAngleDEG = bend.BendAngleDEG + delta;
                    break;
                }
            }
        }

        internal override void ChangeRadius(double delta)
        {
        }

    }

}
