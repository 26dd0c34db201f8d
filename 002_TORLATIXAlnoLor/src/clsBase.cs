/*
 * Abstract mesh base for one straight piece of pipe in an Eyeshot 3D view, linking each piece to
 * its previous and next pieces, its parent piece and its child branches. MakeBend splits a piece
 * at a bend by inserting a new clsSegment between it and its old successor, and shortens the drawn
 * length of the current piece. TransformAndCreateCylinder appends the subclass LocalTrans to the
 * incoming transformation, corrects the roll about the pipe axis against the neighbouring piece,
 * builds the cylinder and stores the final transformation. AddMeAndChildren walks the chain
 * depth-first, adding meshes, center lines, joints and labels to the viewport. It places labels
 * with that stored transformation, so the cylinder must be built before any labels are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using devDept.Eyeshot.Labels;
using TORLATIX.AlnoLor;
namespace TORLATIX.AlnoLor
{
    internal abstract class clsBase : Mesh
    {
        //Initial resolution on objects
        protected const int STACKS = 16;
        /// <summary>
        /// Number of slices around the circumference passed to MakeCylinder; a higher value gives a
        /// rounder tube with more triangles.
        /// </summary>
        protected const int SLICES = 16;

        //My "Objects"                                            
        internal clsPipe m_rootPipe;        //pipe object who own root segment        (clsBase = root pipe segment)
        internal clsPipe m_mainPipe;        //main pipe of view 
        protected clsPipe m_parentPipe;     //pipe object who own segment             (clsBase = segments)
        internal clsPipe m_ownerPipe;        //pipe object who own segment             (clsBase = segments)
        internal clsBase m_parentSegment;    //base object who own this segment        (clsBase = root pipe segment + segments)
        /// <summary>
        /// MakeBend replaces this with a new clsSegment whose own successor is the old value, so a
        /// bend inserts a piece into the chain instead of overwriting one.
        /// </summary>
        internal clsSegment m_nextSegment;    //next base object                        (clsBase = root pipe segment + segments)
        internal clsBase m_previousSegment;    //previous base object                    (clsBase = segments)
        internal clsLineCenter m_dxfLine;      //DXF center line
        internal clsLineCenter m_lowerMHLine;  //center line between section and lower mh
        internal clsLineCenter m_upperMHLine;  //center line between section and upper mh
        internal Point3D m_lowerPoint;        //point on center line to start from, even if below ground (mh access)
        internal Point3D m_upperPoint;        //point on center line to end to, even if below ground (mh access)

        internal bool  m_selected;            //is true if mouse has clicked on this segment

        //Parameters and length
        protected double m_lengthM;            //center length + radius around bend (if begin or end of bend) to center 
        protected double m_radiusM;            //pipe radius
        protected double m_clockAngleRAD;      //angle to turn pipe (k on bend) in radians
        protected double m_angleRAD;           //angle to inclination pipe (e.g. m on bend) in radians

        internal double m_distM;                //distance to start (root pipe)
        internal double m_posM;                 //position = distance to start (of section)
        /// <summary>
        /// Starts equal to m_lengthM. MakeBend lowers it to the part before the bend while
        /// m_lengthM keeps the full length, and the cylinder is built with this value.
        /// </summary>
        internal double m_lengthSegment;        //center length

        //Children in the pipe hierarchy
        internal List<clsBase> m_childrenSegment;   //base objects y bend)

        //Pipe and bend labels
        internal List<clsLabel> m_labelsSegment;     //text-labels

        //Distances for children
        internal double m_distanceAtStart;     //length to bend
        /// <summary>
        /// Set from the constructor's distance argument, as m_distM is. m_distanceAtStart is set by
        /// MakeBend to where a new piece begins within the original length.
        /// </summary>
        internal double m_distanceFromStart;     //length to bend

        //Create pipe with offset to lower, to get it on end of MH and not in center
        internal Vector3D m_mainOffset;     //offset with normal vector

        //Direction and Up vector for the pipe
        internal Vector3D m_direction;
        /// <summary>
        /// m_direction and m_up are the world-space images of the local Z and Y axes.
        /// TransformAndCreateCylinder writes them, and a later piece or child reads them to match
        /// its roll.
        /// </summary>
        internal Vector3D m_up;

        //Crawler on pipe
        internal double m_crawlerDist;

        //Segment was created by an incorrect bend
        internal bool m_isIncCreated;

        //Average incline of pipe in percent (overriden by user in section dialog)
        internal double m_averageInclinationPC;
        internal bool m_hasAverageInclination;

        //Create Labels
        internal static int m_labelCnt = 0;

        //Transformation of pipe
        internal Transformation m_oTransformation;

        //MH Joint
        internal Mesh m_Joint;

        //Tolerance for overhangs in radians
        internal static double m_overhangToleranceRadians;

        /// <summary>
        /// Stores links and geometry without building any mesh, and fills both m_lengthM and
        /// m_lengthSegment from length. ColorMethod byEntity lets the entity Color show, and that
        /// color is set from the unselected-pipe material only when the main pipe and its prefs
        /// exist.
        /// </summary>
        protected clsBase(clsPipe main, ref clsPipe parent, clsBase before, clsSegment after,
                        double length, double radius, double distance, double angle, double clockangle, bool isIncCreated)
            : base(meshNatureType.NotSmooth)
        {
            m_childrenSegment = new List<clsBase>();
            m_labelsSegment = new List<clsLabel>();

            m_mainOffset = new Vector3D(0, 0, 0);

            m_mainPipe = main;
            m_parentPipe = parent;
            m_previousSegment = before;
            m_nextSegment = after;

            m_lengthM = length;
            m_lengthSegment = length;

            m_radiusM = radius;

            m_distM = distance;
            m_distanceFromStart = distance;

            m_clockAngleRAD = clockangle;
            m_angleRAD = angle;

            m_isIncCreated = isIncCreated;

            ColorMethod = colorMethodType.byEntity;
            EdgeStyle = meshEdgeStyleType.NoEdges;

            if ((m_mainPipe != null) && (m_mainPipe.prefs != null))
                Color = m_mainPipe.prefs.matUnselectedPipe.Diffuse;
        }

        /// <summary>
        /// Follows m_previousSegment links back to the piece that has no predecessor and casts it
        /// to clsPipe. It starts from m_previousSegment, so that field must be non-null, and the
        /// head of the chain must be a clsPipe or the cast throws.
        /// </summary>
        internal virtual clsPipe First
        {
            get
            {
                clsBase ret = m_previousSegment;

                while (ret.m_previousSegment != null)
                    ret = ret.m_previousSegment;

                return (clsPipe)ret;
            }
        }


        //Create a bend of object themselves

        internal clsBase MakeBend(clsBend bend)
        {
            // Passes the bend's distance, clock angle, bend angle and incorrect-bend flag to the
            // private overload.
            return MakeBend(bend.DistM, bend.ClockAngleRAD, bend.BendAngleRAD, bend.IsIncBend);
        }

        /// <summary>
        /// Splits this piece at the absolute distance dist. The new piece gets the remaining length
        /// m_lengthM - (dist - m_distanceAtStart) and the offset dist - m_distanceAtStart, takes
        /// the old successor as its next piece, and has this piece as its parent. Example:
        /// m_lengthM 10, m_distanceAtStart 2 and dist 5 give a new piece of length 7. If that piece
        /// keeps 7 as its m_lengthM, this piece's m_lengthSegment becomes 3 and the new piece
        /// starts at 2 + 3 = 5, which is the bend position.
        /// </summary>
        private clsBase MakeBend(double dist, double clockangle, double bendAngle, bool isIncBend)
        {
            m_nextSegment = new clsSegment(ref m_mainPipe, ref m_parentPipe, this, m_nextSegment, m_lengthM - (dist - m_distanceAtStart),
                                        m_radiusM, dist - m_distanceAtStart, bendAngle, clockangle, isIncBend);

            m_nextSegment.m_parentSegment = this;
            m_lengthSegment = m_lengthM - m_nextSegment.m_lengthM;
            // The new piece's start is this piece's start plus its shortened length, so a later
            // MakeBend on the new piece computes its offsets from the right base.
            m_nextSegment.m_distanceAtStart = m_distanceAtStart + m_lengthSegment;

            return m_nextSegment;
        }

        /// <summary>
        /// Adds this mesh and its joint to the w3d_Pipe3D layer and its center lines to
        /// w3d_Lines3D, then the labels. It recurses into the next piece before the child branches,
        /// so everything below this piece ends up in the viewport.
        /// </summary>
        internal void AddMeAndChildren(ViewportStandard vpp)
        {
            int h;
            double preDist = -1000;
            int preLabelHeight = 0;

            vpp.Entities.Add(this, "w3d_Pipe3D");
            // Unlike the manhole lines and the joint, m_dxfLine is added without a null check, so
            // it must already exist at this point.
            vpp.Entities.Add(m_dxfLine, "w3d_Lines3D");

            h = m_mainPipe.prefs.fontObs.Height;

            if (m_lowerMHLine != null)
                vpp.Entities.Add(m_lowerMHLine, "w3d_Lines3D");
            if (m_upperMHLine != null)
                vpp.Entities.Add(m_upperMHLine, "w3d_Lines3D");
            if (m_Joint != null)
                vpp.Entities.Add(m_Joint, "w3d_Pipe3D");

            // Label heights cycle through h, 2h and 3h using the static m_labelCnt. That counter
            // is shared by every piece, so the staggering continues from one piece to the next.
            // With a font height of 12 and counts 0 to 3, the heights are 12, 24, 36 and 12.
            foreach (clsLabel obj in m_labelsSegment)
            {
                //LabelHeigt calculation
                preLabelHeight = h + ((m_labelCnt % 3) * h);

                // Moves from the piece's local origin along its axis by m_distFromBend and maps
                // the result through the stored transformation, giving the label's world point on
                // the pipe axis.
                Point3D p = m_oTransformation * new Translation(0, 0, obj.m_distFromBend) * new Point3D(0, 0, 0);
                vpp.Labels.Add(new clsLabelObs(p, preLabelHeight, obj.Text, m_ownerPipe, m_mainPipe));
                // The chosen height is recorded on the clsLabel data as well as being used for the
                // screen label.
                obj.m_labelHeight = preLabelHeight;
                preDist = obj.m_distFromBend + m_distanceAtStart;

                m_labelCnt = m_labelCnt + 1;
            }


            //my children
            if (m_nextSegment != null)                           // normal segment
                m_nextSegment.AddMeAndChildren(vpp);             // do same for next

            foreach (clsBase obj in m_childrenSegment)          // all bends
                obj.AddMeAndChildren(vpp);
        }



        /// <summary>
        /// Takes the transformation of the piece this one follows. It appends LocalTrans, fixes the
        /// roll about the local Z axis, optionally shifts along that axis, builds the cylinder, and
        /// returns the final transformation for the caller to pass on.
        /// </summary>
        protected Transformation TransformAndCreateCylinder(Transformation transformation, double lowerMHRadius)
        {
            Transformation tranMHTranslate;


            // Applies the subclass's local placement inside the incoming frame, so each piece is
            // positioned relative to the one before it.
            transformation = transformation * LocalTrans(transformation);

            // The difference between the transformed unit and zero vectors gives the world
            // direction of the local Z axis, which is the pipe axis. The same for local Y gives
            // the up vector used to match roll.
            m_direction = transformation * new Vector3D(0, 0, 1) - transformation * new Vector3D(0, 0, 0);
            m_up = transformation * new Vector3D(0, 1, 0) - transformation * new Vector3D(0, 0, 0);

            // An up vector lying exactly in the XY plane is aligned with the predecessor, or with
            // the parent when there is no predecessor, by rotating about the pipe axis.
            if (m_up.AngleFromXY == 0.0)
            {
                if (m_previousSegment != null)
                {
                    if (!Equals(m_direction, m_previousSegment.m_direction))
                    {
                        // When the direction changed at a bend, the roll is set to a quarter turn
                        // plus the angle between the bend axis (the cross product of the new and
                        // old directions) and the current up. A downward direction gets an extra
                        // half turn.
                        transformation = transformation * new Rotation(Math.PI / 2.0 + modAlnoLor.AngleBetweenRAD(Vector3D.Cross(m_direction, m_previousSegment.m_direction), m_up), Vector3D.AxisZ);

                        if (m_direction.Z < 0)
                            transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);

                    }
                    else if (!Equals(m_up, m_previousSegment.m_up))
                        transformation = transformation * new Rotation(modAlnoLor.AngleBetweenRAD(m_previousSegment.m_up, m_up), Vector3D.AxisZ);
                }
                else if (m_parentSegment != null)
                {
                    // Same rule as for a predecessor, applied to the parent piece when this piece
                    // has no predecessor.
                    if (!Equals(m_direction, m_parentSegment.m_direction))
                    {
                        transformation = transformation * new Rotation(Math.PI / 2.0 + modAlnoLor.AngleBetweenRAD(Vector3D.Cross(m_direction, m_parentSegment.m_direction), m_up), Vector3D.AxisZ);

                        if (m_direction.Z < 0)
                            transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);

                    }
                    else if (!Equals(m_up, m_parentSegment.m_up))
                        transformation = transformation * new Rotation(modAlnoLor.AngleBetweenRAD(m_parentSegment.m_up, m_up), Vector3D.AxisZ);
                }
            }
            else
            {
                // Otherwise the up vector is tilted. Below minus the tolerance it points downward
                // and is turned by a half turn. Inside the tolerance band it is turned only when
                // the neighbour checks call for it, and at or above the tolerance it is left
                // alone. With a tolerance of 0.05, an AngleFromXY of -0.3 turns, 0.02 checks the
                // neighbours, and 0.3 stays as it is.
                if (m_up.AngleFromXY < -m_overhangToleranceRadians)
                    transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);
                else if (m_up.AngleFromXY < m_overhangToleranceRadians)
                {
                    if (m_previousSegment != null)
                    {
                        // With a predecessor, a half turn needs a rising direction plus one of
                        // three things: an unchanged direction with a changed up, an up equal to
                        // the predecessor's direction, or an up less than a quarter turn from that
                        // direction.
                        if (m_direction.Z > 0 && ((Equals(m_direction, m_previousSegment.m_direction) && (!Equals(m_up, m_previousSegment.m_up)))
                            || Equals(m_up, m_previousSegment.m_direction)))
                            transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);
                        else if (m_direction.Z > 0 && (modAlnoLor.AngleBetweenRAD(m_up, m_previousSegment.m_direction) < Math.PI / 2))
                            transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);
                    }
                    else if (m_parentSegment != null)
                    {
                        // With only a parent, the same three conditions apply without requiring a
                        // rising direction.
                        if ((Equals(m_direction, m_parentSegment.m_direction) && (!Equals(m_up, m_parentSegment.m_up)))
                            || Equals(m_up, m_parentSegment.m_direction)
                            || modAlnoLor.AngleBetweenRAD(m_up, m_parentSegment.m_direction) < Math.PI / 2)
                            transformation = transformation * new Rotation(Math.PI, Vector3D.AxisZ);
                    }

                }
            }


            //Up vector after correction
            m_up = transformation * new Vector3D(0, 1, 0) - transformation * new Vector3D(0, 0, 0);

            // m_up is recomputed above so that later pieces match against the corrected roll. A
            // positive lowerMHRadius then shifts the cylinder start along the pipe axis by that
            // radius; zero or a negative value leaves it at the origin.
            if (lowerMHRadius > 0)
            {
                tranMHTranslate = new Transformation();
                tranMHTranslate.Translation(0, 0, lowerMHRadius);

                transformation = transformation * tranMHTranslate;

            }

            Material = m_mainPipe.prefs.matUnselectedPipe;
            EdgeStyle = meshEdgeStyleType.NoEdges;

            // If the next piece came from an incorrect bend, this cylinder is lengthened by its
            // radius times the sine of that piece's angle. For a radius of 0.15 and an angle of
            // π/6, this adds 0.075.
            if (m_nextSegment != null && m_nextSegment.m_isIncCreated)
                MakeCylinder(m_radiusM, m_lengthSegment + m_radiusM * Math.Sin(m_nextSegment.m_angleRAD), SLICES);
            else
            {
                MakeCylinder(m_radiusM, m_lengthSegment, SLICES);
            }
            // The cylinder is built along local Z at the origin and then moved into place. The
            // same transformation is stored for label placement in AddMeAndChildren.
            TransformBy(transformation);

            m_oTransformation = transformation;

            return transformation;
        }

        #region Subclasses

        //Class for Bends which hold bend parameters

        internal class clsBend
        {
            private double m_distM;
            private double m_posM;
            private double m_bendAngleRAD;
            private double m_clockAngleRAD;
            private double m_clockAngleReverseRAD;
            private bool m_isIncBend;

            /// <summary>
            /// Holds one bend's distance, position, angles and flag. The reverse clock angle is not
            /// set here and stays 0 until it is assigned.
            /// </summary>
            internal clsBend(double distM, double posM, double angle, double clockangle, bool isIncBend)
            {
                m_distM = distM;
                m_posM = posM;
                m_bendAngleRAD = angle;
                m_clockAngleRAD = clockangle;
                m_isIncBend = isIncBend;
            }

            /// <summary>
            /// ComparePosM and CompareDistM are comparers for List.Sort-style ordering by PosM or
            /// DistM, returning 1, 0 or -1. Equal values compare as 0, so their relative order
            /// after sorting is not fixed.
            /// </summary>
            internal static int ComparePosM(clsBend a, clsBend b)
            {
                if (a.m_posM > b.m_posM)
                    return 1;
                else if (a.m_posM == b.m_posM)
                    return 0;

                return -1;
            }

            internal static int CompareDistM(clsBend a, clsBend b)
            {
                if (a.m_distM > b.m_distM)
                    return 1;
                else if (a.m_distM == b.m_distM)
                    return 0;

                return -1;
            }

            /// <summary>
            /// Converts between the stored radian clock angle and a clock value through modAlnoLor.
            /// </summary>
            internal double ClockH
            {
                get
                {
                    return modAlnoLor.ClockFromAngle(m_clockAngleRAD);
                }
                set
                {
                    this.m_clockAngleRAD = modAlnoLor.AngleFromClock(value);
                }
            }

            internal double ClockAngleRAD
            {
                get
                {
                    return m_clockAngleRAD;
                }
                set
                {
                    m_clockAngleRAD = value;
                }
            }

            internal double ClockAngleReverseRAD
            {
                get
                {
                    return m_clockAngleReverseRAD;
                }
                set
                {
                    m_clockAngleReverseRAD = value;
                }
            }

            /// <summary>
            /// Degree view of the same stored radian value, converted with Eyeshot's Utility.
            /// </summary>
            internal double BendAngleDEG
            {
                get
                {
                    return Utility.RadToDeg(m_bendAngleRAD);
                }
                set
                {
                    this.m_bendAngleRAD = Utility.DegToRad(value);
                }
            }

            internal double BendAngleRAD
            {
                get
                {
                    return m_bendAngleRAD;
                }
                set
                {
                    m_bendAngleRAD = value;
                }
            }

            internal double DistM
            {
                get
                {
                    return m_distM;
                }
                set
                {
                    m_distM = value;
                }
            }

            internal double PosM
            {
                get
                {
                    return m_posM;
                }
                set
                {
                    m_posM = value;
                }
            }

            internal bool IsIncBend
            {
                get
                {
                    return m_isIncBend;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gives the piece's local placement within the frame it receives;
        /// TransformAndCreateCylinder applies it before anything else.
        /// </summary>
        protected abstract Transformation LocalTrans(Transformation globalTrans);

        internal abstract void ChangeDistance(double delta);

        internal abstract void ChangeClockAngle(double delta);

        internal abstract void ChangeAngle(double delta);

        internal abstract void ChangeRadius(double delta);

        internal abstract void MakeMeAndChildren(clsPipe rootPipe, Transformation transformation, int inspDir);

    }
}
