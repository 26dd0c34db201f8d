/*
 * Holds a tree of pipes loaded from an XML inspection file and draws it as 3D geometry in an
 * Eyeshot viewport. LoadXML, LoadXMLStartNode and LoadMeAndChildren read each pipe's dimensions,
 * manholes, labels, bends and optional slope data. Slope changes become inclination bends, and
 * pipes with a negative inspection direction get their bends re-expressed for the reversed run.
 * TreeBuild resets the root's tree, splits each pipe into a chain of segments at its sorted bends,
 * and lays out geometry recursively; it repeats while the shared static rebuild flag asks for
 * another pass. UpdateDistance then places a crawler cone with observation labels along the
 * selected pipe, and SetCurrent applies selected or unselected materials by ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using TORLATIX.Core;
using Translation = devDept.Geometry.Translation;
using TORLATIX.AlnoLor.My;

namespace TORLATIX.AlnoLor
{
    internal partial class clsPipe : clsBase
    {
        #region Constructor
        /// <summary>
        /// Creates a pipe and, when a parent is given, adds it to the parent's child list. The
        /// parent's list is re-sorted by distance after every add, so the children always stay in
        /// distance order for MakeBends and LocalChildren.
        /// </summary>
        internal clsPipe(clsPipe mainPipe, ref clsPipe parent,double length, double radius, double distance, double angle, double clockangle): base (mainPipe, ref parent, null, null, length, radius, distance, angle, clockangle, false)
        {
            // Per-pipe collections start empty; the loader and AddBend fill them later.
            bendsInPipe = new List<clsBend>();
            isInTree = false;

            m_childrenPipe = new List<clsBase>();
            m_labelsPipe = new List<clsLabel>();

            // A root pipe has no parent, so it is left unregistered here.
            if (!object.ReferenceEquals(parent, null))
            {
                parent.m_childrenPipe.Add(this);
                parent.m_childrenPipe.Sort(CompareDistanceDistM);
            }
        }
        #endregion

        #region fields
        internal TORLATIX.Core.clsConfiguration config;
        internal clsPrefs prefs;

        /// <summary>
        /// Bends along this pipe, kept by distance. Besides real bends this holds inclination bends
        /// from slope data and zero-angle bends added at each label, so every label also splits the
        /// pipe into segments.
        /// </summary>
        internal List<clsBend> bendsInPipe;
        internal bool isInTree;

        /// <summary>
        /// Child pipes sorted by m_distM. Reset, MakeBends, SetCurrent and LocalChildren cast the
        /// entries to clsPipe.
        /// </summary>
        private List<clsBase> m_childrenPipe;
        /// <summary>
        /// Observation labels in load order; UpdateDistance searches them in this order.
        /// </summary>
        private List<clsLabel> m_labelsPipe;

        private Guid m_idPipe;

        /// <summary>
        /// Only 1 or -1, as enforced by the InspDir setter. A negative value flips the crawler cone
        /// and selects the reversed paths in the inclination and bend handling.
        /// </summary>
        private Int32 m_inspDir = 1;
        /// <summary>
        /// Vertical offset that MakeMeAndChildren applies along Z before the cylinder and centre
        /// line are built.
        /// </summary>
        private double m_dropHeightM = 0.0;

        private string m_sectCntr = "";
        private string m_sectName = "";
        private string m_inspCntr = "";
        private string m_inspName = "";

        private clsMH m_upperMH;
        private clsMH m_lowerMH;

        /// <summary>
        /// Static, so one flag is shared by every pipe. MakeMeAndChildren sets it after adding a
        /// correction bend, and TreeBuild loops while it stays true.
        /// </summary>
        internal static bool m_rebuild;
        internal static string m_XMLError;

        internal static List<clsPipe> mainPipeList = new List<clsPipe>();
        internal static List<clsPipe> rootPipeList = new List<clsPipe>();

        #endregion

        #region properties
        internal clsPipe Parent
        {
            get
            {
                return m_parentPipe;
            }
        }

        internal List<clsBase> Children
        {
            get
            {
                return m_childrenPipe;
            }
        }

        internal override clsPipe First
        {
            get
            {
                return this;
            }
        }

        internal double LengthM
        {
            get
            {
                return m_lengthM;
            }
            set
            {
                m_lengthM = value;
            }
        }

        internal double RadiusM
        {
            get
            {
                return m_radiusM;
            }
            set
            {
                m_radiusM = value;
            }
        }

        /// <summary>
        /// Exposes the clock angle in clock units; modAlnoLor does the conversion both ways, while
        /// the field stays in radians.
        /// </summary>
        internal double ClockH
        {
            get
            {
                return modAlnoLor.ClockFromAngle(m_clockAngleRAD);
            }
            set
            {
                m_clockAngleRAD = modAlnoLor.AngleFromClock(value);
            }
        }

        internal Vector3D MainOffset
        {
            get
            {
                return m_mainOffset;
            }
            set
            {
                m_mainOffset = value;
            }
        }

        /// <summary>
        /// The angle is stored in radians and exposed in degrees.
        /// </summary>
        internal double AngleDeg
        {
            get
            {
                return Utility.RadToDeg(m_angleRAD);
            }
            set
            {
                m_angleRAD = Utility.DegToRad(value);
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

        /// <summary>
        /// Normalises any input to a sign. For example 5 becomes 1, while 0 and -3 both become -1,
        /// so zero counts as a reversed inspection.
        /// </summary>
        internal Int32 InspDir
        {
            get
            {
                return m_inspDir;
            }
            set
            {
                if (value > 0)
                    m_inspDir = 1;
                else
                    m_inspDir = -1;
            }
        }

        internal string SectCntr
        {
            get
            {
                return m_sectCntr;
            }
            set
            {
                m_sectCntr = value;
            }
        }

        internal string SectName
        {
            get
            {
                return m_sectName;
            }
            set
            {
                m_sectName = value;
            }
        }

        internal string InspCntr
        {
            get
            {
                return m_inspCntr;
            }
            set
            {
                m_inspCntr = value;
            }
        }

        internal string InspName
        {
            get
            {
                return m_inspName;
            }
            set
            {
                m_inspName = value;
            }
        }

        /// <summary>
        /// Upper-case GUID wrapped in braces, or an empty string for Guid.Empty. SetCurrent
        /// compares this exact form against the requested ID.
        /// </summary>
        internal string IDString
        {
            get
            {
                if (m_idPipe != Guid.Empty)
                    return "{" + m_idPipe.ToString().ToUpper() + "}";
                else
                    return "";
            }
        }

        internal clsMH UpperMH
        {
            get
            {
                return m_upperMH;
            }
            set
            {
                m_upperMH = value;
            }
        }

        internal clsMH LowerMH
        {
            get
            {
                return m_lowerMH;
            }
            set
            {
                m_lowerMH = value;
            }
        }

        /// <summary>
        /// Falls back to an empty string when no upper manhole is attached.
        /// </summary>
        internal string UpperMHName
        {
            get
            {
                if (!object.ReferenceEquals(m_upperMH, null))
                    return m_upperMH.Name;
                else
                    return "";
            }
        }

        internal string LowerMHName
        {
            get
            {
                if (!object.ReferenceEquals(m_lowerMH, null))
                    return m_lowerMH.Name;
                else
                    return "";
            }
        }

        internal double DropHeightM
        {
            get
            {
                return m_dropHeightM;
            }           
        }

        internal Guid ID
        {
            get
            {
                return m_idPipe;
            }
        }

        /// <summary>
        /// Builds the section caption from three menu toggles. Example: with all three on, SectCntr
        /// "3", InspCntr "2", SectName "A" and RadiusM 0.15, it returns "[3.2] A" followed by a
        /// fixed character and 300 (diameter times 1000, rounded). An InspCntr of "1" or less drops
        /// the ".2" part, an empty name drops " A", and with every toggle off the result is "".
        /// </summary>
        internal string SectionText
        {            
            get
            {
                bool showCnt = clsW3D.frmM.mnuShowSectCounter.Checked;
                bool showNam = clsW3D.frmM.mnuShowSectNames.Checked;
                bool showDim = clsW3D.frmM.mnuShowSectDiameter.Checked;

                if ((showCnt || showNam) || showDim)
                    return Convert.ToString(Interaction.IIf(showCnt, "[" + SectCntr + Convert.ToString(Interaction.IIf((clsNum.ToInt(InspCntr) > 1), "." + InspCntr, "")) + "]", ""))
                        + Convert.ToString(Interaction.IIf(showNam && (SectName != ""), " " + SectName, ""))
                        + Convert.ToString(Interaction.IIf(showDim, " " + Strings.Chr(216) + Convert.ToInt32(Math.Round(RadiusM * 2D * 1000.0)).ToString(), ""));

                return "";
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Orders entries by ascending m_distM for List.Sort; equal distances compare as 0.
        /// </summary>
        private static int CompareDistanceDistM(clsBase a, clsBase b)
        {
            if (a.m_distM > b.m_distM)
                return 1;
            else if (a.m_distM == b.m_distM)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Clears the segment state of this pipe and, first, of all its descendants, so MakeBends
        /// can rebuild the segment chains from scratch. Only the pipe that matches the selection
        /// keeps the crawler distance; every other pipe gets 0.
        /// </summary>
        protected void Reset(clsPipe selected, double crawlerdist)
        {
            foreach (clsPipe item in m_childrenPipe) 
                item.Reset(selected, crawlerdist);

            if (object.ReferenceEquals(selected, this))
            {
                m_selected = true;
                m_crawlerDist = crawlerdist;
            }
            else
            {
                m_selected = false;
                m_crawlerDist = 0;
            }

            // Before splitting, the pipe is one segment covering its whole length from 0. Its
            // distance from the parent's start is its own m_distM, which MakeBends later rebases
            // onto the segment it lands in.
            m_lengthSegment = m_lengthM;
            m_distanceAtStart = 0;
            m_distanceFromStart = m_distM;

            m_childrenSegment.Clear();
            m_labelsSegment.Clear();
            // Unlinking the old chain is required; otherwise MakeBends would append new bend
            // segments after stale ones.
            m_nextSegment = null;
        }

        internal override void ChangeDistance(double delta)
        {
            m_distM += delta;
        }

        /// <summary>
        /// Converts the caller's degree angle and clock position into radians before building the
        /// child. The constructor registers the child with this pipe.
        /// </summary>
        internal clsPipe AddChild(clsPipe mainPipe, double length, double radius, double distance, double angledeg, double clockpos)
        {
            clsPipe parentPipe = this;
            return new clsPipe(mainPipe, ref parentPipe, length, radius, distance, Utility.DegToRad(angledeg), modAlnoLor.AngleFromClock(clockpos));
        }

        /// <summary>
        /// Creates an empty child that the loader fills in afterwards.
        /// </summary>
        internal clsPipe AddChild()
        {
            return AddChild(m_mainPipe, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Only records the bend. Segments are created later in MakeBends, which sorts the list
        /// first, so bends may be added in any order.
        /// </summary>
        internal clsBend AddBend(double distance, double position, double angledeg, double clockpos, bool isIncBend)
        {           
            clsBend bendTemp = new clsBend(distance, position, Utility.DegToRad(angledeg), modAlnoLor.AngleFromClock(clockpos), isIncBend);
            bendsInPipe.Add(bendTemp);
            return (bendTemp);
        }

        #region MakeBends
        /// <summary>
        /// Splits this pipe into a linked chain of segments, one per bend in distance order, then
        /// hangs each child pipe and each label on the segment whose range covers its distance.
        /// Finally it recurses into the child pipes. It relies on Reset having run first, because
        /// Reset sets every child's m_distanceFromStart to its m_distM.
        /// </summary>
        private void MakeBends()
        {
            bendsInPipe.Sort(clsBend.CompareDistM);

            clsBase currBase = this;

            foreach (clsBend bend in bendsInPipe)
            {
                // Each MakeBend call returns the new segment that begins at that bend, and the
                // next bend is applied to it.
                currBase = currBase.MakeBend(bend);
            }

            foreach (clsBase item in m_childrenPipe)
            {
                currBase = this;
                // Walks forward while the child lies beyond the current segment's end. A child
                // exactly at a segment's end stays on the earlier segment. Example: with segments
                // [0,5) and [5,8), a child at 5 stays on the first segment, while a child at 6
                // goes to the second with a local distance of 6 - 5 = 1.
                while (!(currBase.m_nextSegment == null) && (item.m_distM > currBase.m_distanceAtStart + currBase.m_lengthSegment))
                {
                    currBase = currBase.m_nextSegment;
                }

                currBase.m_childrenSegment.Add(item);
                item.m_parentSegment = currBase;
                // Rebases the child's distance so it is measured from the start of its own
                // segment; LocalTrans uses this value for the translation along Z.
                item.m_distanceFromStart = item.m_distanceFromStart - currBase.m_distanceAtStart;
            }

            foreach (clsLabel item in m_labelsPipe)
            {
                currBase = this;
                while (!(currBase.m_nextSegment == null) && (item.Dist > currBase.m_distanceAtStart + currBase.m_lengthSegment))
                {
                    currBase = currBase.m_nextSegment;
                }

                currBase.m_labelsSegment.Add(item);
                // Label distances are rebased the same way, relative to the start of the segment
                // they belong to.
                item.m_distFromBend = item.Dist - currBase.m_distanceAtStart;
            }

            foreach (clsPipe item in m_childrenPipe)
                item.MakeBends();
        }
        #endregion

        /// <summary>
        /// Stores an offset on this pipe and in the configuration, then passes each pipe entering
        /// the upper manhole the end point of this pipe's upper manhole line. Every call writes the
        /// same configuration key, so after the recursion the stored value is the one from the last
        /// pipe visited. m_upperMHLine must already exist, which TreeBuild provides.
        /// </summary>
        internal void StoreMainOffetsRecursive(Vector3D mainOffset)
        {            
            m_mainOffset = mainOffset;

            config.Set("MainPipe", "MainTranslation", modAlnoLor.VectorToString(m_mainOffset));

            if (!object.ReferenceEquals(UpperMH, null))
            {
                foreach (clsPipe item in UpperMH.InPipeList)
                    item.StoreMainOffetsRecursive(modAlnoLor.VectorFromPoint(m_upperMHLine.EndPoint));
            }
        }

        /// <summary>
        /// Builds this tree and then, for each pipe entering the upper manhole, builds that pipe's
        /// tree starting at the end of the manhole line. The transformation object is reset and
        /// reused for each of them, and the ref outputs are overwritten by every call, so they end
        /// up holding the last tree's results.
        /// </summary>
        internal void TreeWithMHBuild(ViewportStandard inViewport, clsPipe inRootPipe, clsPipe inSelected, double inCrawlerdist, Transformation inTransformation, ref clsBend outLastBend, ref List<clsPipe> outSats)
        {
            TreeBuild(inViewport, inRootPipe, inSelected, inCrawlerdist, inTransformation, ref outLastBend, ref outSats);

            if (!object.ReferenceEquals(UpperMH, null))
            {
                foreach (clsPipe item in UpperMH.InPipeList)
                {
                    inTransformation.Identity();
                    inTransformation.Translation(modAlnoLor.VectorFromPoint(m_upperMHLine.EndPoint));
                    // The manhole translation already positions the incoming pipe, so its own main
                    // offset is cleared.
                    item.MainOffset = new Vector3D(0, 0, 0);
                    item.TreeWithMHBuild(inViewport, inRootPipe, inSelected, inCrawlerdist, inTransformation, ref outLastBend, ref outSats);
                }
            }
        }

        /// <summary>
        /// Does the full build only when called on a pipe without a parent; for any other pipe it
        /// just clears both outputs. outLastBend is always returned as null.
        /// </summary>
        internal void TreeBuild(ViewportStandard inViewport, clsPipe inRootPipe, clsPipe inSelected, double inCrawlerdist, Transformation inTransformation, ref clsBend outLastBend, ref List<clsPipe> outSats)
        {
            Point3D lastPoint;
            Vector3D lastDir;
            Point3D startPoint;

            if (object.ReferenceEquals(m_parentPipe, null))
            {
                // MakeMeAndChildren may add an average-inclination bend and set m_rebuild. The
                // whole reset, split and lay-out sequence then runs again so the new bend becomes
                // a segment. The bend clears that pipe's inclination flag, which limits how many
                // passes one pipe can trigger.
                do
                {
                    m_rebuild = false;

                    Reset(inSelected, inCrawlerdist);
                    MakeBends();
                    MakeMeAndChildren(inRootPipe, inTransformation, m_inspDir);

                }
                while (m_rebuild);

                // The upper manhole line starts at the pipe's end and runs along its end direction
                // into the chamber. Example: with a chamber radius of 0.6 and an intrusion
                // distance of 0.1, it reaches 0.5 past the end. A radius of 0 or less gives a
                // zero-length line.
                if (!object.ReferenceEquals(UpperMH, null))
                {
                    lastPoint = GetEndPoint();
                    startPoint = lastPoint;
                    lastDir = GetEndDir();
                    lastDir.Normalize();

                    if (UpperMH.RadiusChambM > 0)
                        startPoint += lastDir * (UpperMH.RadiusChambM - clsMH.intrusionDistM);

                    m_upperMHLine = new clsLineCenter(lastPoint.X, lastPoint.Y, lastPoint.Z, startPoint.X, startPoint.Y, startPoint.Z, m_isIncCreated, false, false, false, true, this);
                }

                AddMeAndChildren(inViewport);

                // Satellites are the child pipes that branch at the crawler's current distance on
                // the selected pipe.
                if (!object.ReferenceEquals(inSelected, null))
                    outSats = inSelected.LocalChildren(inCrawlerdist);
                else
                    outSats = null;
            }
            else
                outSats = null;

            outLastBend = null;            
        }

        /// <summary>
        /// Marks this pipe as current if its braced ID matches NewId exactly (case-sensitive),
        /// otherwise unselects it. It then copies the selection and material to every later segment
        /// of this pipe and recurses into all children. inoutcurrentpipe is set only on a match, so
        /// it keeps its old value when nothing matches.
        /// </summary>
        internal void SetCurrent(ref clsPipe inoutcurrentpipe, string NewId)  
        {
            clsSegment tmpSegment;

            if (Operators.CompareString(NewId, IDString, false) == 0)
            {
                inoutcurrentpipe = this;
                m_selected = true;
                Material = m_mainPipe.prefs.matSelectedPipe;
                if (!object.ReferenceEquals(m_Joint, null))
                    m_Joint.Material = m_mainPipe.prefs.matSelectedPipe;
            }
            else
            {
                m_selected = false;
                Material = m_mainPipe.prefs.matUnselectedPipe;
                if (!object.ReferenceEquals(m_Joint, null))
                    m_Joint.Material = m_mainPipe.prefs.matUnselectedPipe;
            }

            // Bend segments are separate entities that need the same material as the pipe's first
            // segment.
            tmpSegment = m_nextSegment;
            while (tmpSegment != null) 
            {
                tmpSegment.m_selected = m_selected;
                tmpSegment.Material = Material;

                if (!object.ReferenceEquals(tmpSegment.m_Joint, null))
                    tmpSegment.m_Joint.Material = tmpSegment.Material;

                tmpSegment = tmpSegment.m_nextSegment;
            }

            foreach (clsPipe item in m_childrenPipe)
            {
                item.SetCurrent(ref inoutcurrentpipe, NewId);
            }
        }

        /// <summary>
        /// Moves the crawler to a distance along the current pipe. It removes the previous crawler
        /// and its labels from the viewport, finds the segment that contains the distance, creates
        /// a new cone there, and attaches observation text from the first label at or beyond that
        /// distance. The crawler reference is replaced by the new cone.
        /// </summary>
        internal void UpdateDistance(frmMain frmM, ViewportStandard inViewport, clsPipe current, double dist, ref clsCrawler crawler, ref List<clsPipe> outSats, ref double outBendAngleDeg)
        {
            clsBase currSegment;
            bool foundSegment =false;
            Int32 sign;

            if(!(object.ReferenceEquals(crawler, null)))
            {
                if (inViewport.Entities.Contains( crawler ))
                    inViewport.Entities.Remove(crawler);

                if (crawler.m_LabelObsText != null && inViewport.Labels.Contains(crawler.m_LabelObsText)) 
                    inViewport.Labels.Remove(crawler.m_LabelObsText);

                if (crawler.m_LabelPic1 != null && inViewport.Labels.Contains(crawler.m_LabelPic1))
                    inViewport.Labels.Remove(crawler.m_LabelPic1);

                if (crawler.m_LabelPic2 != null && inViewport.Labels.Contains(crawler.m_LabelPic2))
                    inViewport.Labels.Remove(crawler.m_LabelPic2);
            }
            sign = current.InspDir;
            currSegment = current;

            // Skips zero-length segments unless one is the last. The last segment accepts any
            // distance from its start onward, so a distance past the pipe's end still places the
            // crawler on that segment.
            while (currSegment != null && !foundSegment)
            {
                if (currSegment.m_lengthSegment > 0 || currSegment.m_nextSegment == null)
                {
                    if (dist >= currSegment.m_distanceAtStart && (dist < currSegment.m_distanceAtStart + currSegment.m_lengthSegment || currSegment.m_nextSegment == null))
                        foundSegment = true;
                    else
                        currSegment = currSegment.m_nextSegment;
                }
                else
                    currSegment = currSegment.m_nextSegment;
            }

            // If no segment matched, for example with a negative distance, the first segment is
            // used.
            if (currSegment == null)
                currSegment = current;

            if (!object.ReferenceEquals(current, null))
                outSats = current.LocalChildren(dist);
            else
                outSats = null;

            outBendAngleDeg = 0.0;
            if (!object.ReferenceEquals(current, null))
                outBendAngleDeg = current.BendAngleAtDistance(dist);

            crawler = new clsCrawler();
            // The cone length is scaled by camSizeFactor and multiplied by the inspection sign, so
            // a reversed inspection points the cone backwards.
            crawler.MakeCone(current.m_radiusM, current.m_radiusM * m_mainPipe.prefs.camSizeFactor, current.m_radiusM * m_mainPipe.prefs.camSizeFactor * sign, 16);            

            crawler.Material = m_mainPipe.prefs.matCrawler;
            crawler.Color = m_mainPipe.prefs.matCrawler.Diffuse;

            // Places the cone along the segment's direction at its distance from the segment
            // start, then applies the segment's transformation. If either is missing and there is
            // no owner pipe, the method returns before anything is added.
            if ((!object.ReferenceEquals(currSegment.m_direction, null)) && (!object.ReferenceEquals(currSegment.m_oTransformation, null)))
                crawler.Transformation = new Translation((dist - currSegment.m_distanceAtStart) * currSegment.m_direction) * currSegment.m_oTransformation;
            else if (object.ReferenceEquals(m_ownerPipe, null))
                return;

            inViewport.Entities.Add ( crawler, "w3d_Camera" );
            
            // Takes the first label in load order whose distance, rounded to 3 decimals, is not
            // before the crawler. Its position is formatted in the current unit after multiplying
            // by 1000.
            foreach (clsLabel label in current.m_labelsPipe)
            {
                if (Math.Round(label.Dist, 3) >= Math.Round(dist, 3))
                {
                    String sPosM;
                    sPosM = TORLATIX.Core.clsUC.LenStr(((float)label.PosM * 1000), clsW3D.m_unit);
                    crawler.m_ObsText = label.obsText + " (" + sPosM + ")";
                    crawler.m_Pic1 = label.Photo1;
                    crawler.m_Pic2 = label.Photo2;
                    // The label height grows by the font height, which stacks the observation text
                    // above the label's own offset.
                    crawler.m_labelHeight = label.m_labelHeight + m_ownerPipe.prefs.fontObs.Height;
                    break;                    
                }
            }

            // Labels are created only when the observation-text menu item is checked. The two
            // camera icons sit side by side, 16 pixels apart, below the text height.
            if (frmM.mnuShowObsText.Checked)
            {
                crawler.m_LabelObsText = new devDept.Eyeshot.Labels.LeaderAndText(crawler.Transformation * new Point3D(0, 0, 0), crawler.m_ObsText, prefs.fontObs, prefs.colObsText, crawler.m_labelHeight);
                if ((Operators.CompareString(crawler.m_Pic1, "", false) != 0))
                {
                    crawler.m_LabelPic1 = new devDept.Eyeshot.Labels.ImageOnly(crawler.Transformation * new Point3D(0, 0, 0), TORLATIX.AlnoLor.My.Resources.Resources.camera, 0, -crawler.m_labelHeight - 16);
                    inViewport.Labels.Add(crawler.m_LabelPic1);
                }

                if ((Operators.CompareString(crawler.m_Pic2, "", false) != 0))
                {
                    crawler.m_LabelPic2 = new devDept.Eyeshot.Labels.ImageOnly(crawler.Transformation * new Point3D(0, 0, 0), TORLATIX.AlnoLor.My.Resources.Resources.camera, -16, -crawler.m_labelHeight - 16);
                    inViewport.Labels.Add(crawler.m_LabelPic2);
                }


                inViewport.Labels.Add(crawler.m_LabelObsText);
            }
        }

        /// <summary>
        /// Builds this segment's geometry and then, recursively, its next segment and any child
        /// pipes hanging on it. First the drop height is applied along Z and the cylinder is
        /// created, passing the lower manhole's minimum chamber radius minus the intrusion
        /// distance, or minus the intrusion alone when there is no lower manhole.
        /// </summary>
        internal override void MakeMeAndChildren(clsPipe rootPipe, Transformation transformation, Int32 inspDir)  
        {
            double lowerMinRadiusM = 0;
            Transformation dropTransformation = new Transformation();
            dropTransformation.Translation(new Vector3D(0, 0, m_dropHeightM));
            transformation *= dropTransformation;

            if (!(LowerMH == null))
                lowerMinRadiusM = LowerMH.MinRadiusChambM;
            transformation = TransformAndCreateCylinder(transformation, lowerMinRadiusM - clsMH.intrusionDistM);

            // Compares the target slope angle with the segment's current angle from the XY plane,
            // both rounded to 6 decimals. If they differ, it adds a correction bend at distance 0
            // and asks for a rebuild instead of finishing this pass.
            if (m_hasAverageInclination && (Utility.DegToRad(modAlnoLor.AngleDEGFromPercent(Math.Round(m_averageInclinationPC, 6))) != Math.Round(m_direction.AngleFromXY,6)))
            {
                double targetDirAngleRAD;
                double currDirAngleRAD;

                currDirAngleRAD = m_direction.AngleFromXY;
                targetDirAngleRAD = Utility.DegToRad(modAlnoLor.AngleDEGFromPercent(m_averageInclinationPC));

                // A current angle above the target gets a bend at clock position 6 for the
                // difference; otherwise the bend goes to clock position 12.
                if (currDirAngleRAD > targetDirAngleRAD)
                    AddBend(0, 0, Utility.RadToDeg(currDirAngleRAD - targetDirAngleRAD), 6, true);
                else
                    AddBend(0, 0, Utility.RadToDeg(targetDirAngleRAD - currDirAngleRAD), 12, true);

                m_hasAverageInclination = false;
                m_rebuild = true;
            }
            else
            {                
                // The centre line runs along local Z for the segment's length. It is flagged as
                // last when there is no next segment and as first when there is no previous one.
                m_dxfLine = new clsLineCenter(0, 0, 0, 0, 0, this.m_lengthSegment, m_isIncCreated, m_nextSegment == null, m_previousSegment == null, false, false, this);
                m_dxfLine.TransformBy(transformation);

                // For a chamber with a positive radius, a short line drops from the segment origin
                // to -(MinRadiusChambM - intrusionDistM) on Z. It stays zero-length when the
                // minimum radius is 0.
                if (!(LowerMH == null) && LowerMH.RadiusChambM > 0)
                {
                    Point3D lowerMHLineStart;
                    lowerMHLineStart = new Point3D(0, 0, 0);
                    if (LowerMH.MinRadiusChambM > 0)
                        lowerMHLineStart.Z = -(LowerMH.MinRadiusChambM - clsMH.intrusionDistM);

                    m_lowerMHLine = new clsLineCenter(0, 0, 0, lowerMHLineStart.X, lowerMHLineStart.Y, lowerMHLineStart.Z, m_isIncCreated, false, false, true, false, this);
                    m_lowerMHLine.TransformBy(transformation);
                }

                // Every segment of this pipe's chain records the tree root and this pipe as its
                // owner, and UpdateDistance relies on the owner when it reads label preferences.
                clsBase curr = this;
                while (curr != null)
                {
                    curr.m_rootPipe = rootPipe;
                    curr.m_ownerPipe = this;
                    curr = curr.m_nextSegment;
                }

                if (!object.ReferenceEquals(m_nextSegment, null)) m_nextSegment.MakeMeAndChildren(rootPipe, transformation, inspDir);

                foreach (clsBase item in m_childrenSegment)
                {
                    item.MakeMeAndChildren(rootPipe, transformation, inspDir);
                }
            }
        }

        /// <summary>
        /// Returns the end of the last segment's centre line, so MakeMeAndChildren must already
        /// have built every m_dxfLine in the chain.
        /// </summary>
        internal Point3D GetEndPoint()
        {
            clsBase currSegment;
            Point3D outPoint = new Point3D();
            currSegment = this;
            while (!(currSegment == null))
            {
                outPoint = currSegment.m_dxfLine.EndPoint;
                currSegment = currSegment.m_nextSegment;
            }
            return outPoint;
        }

        internal Point3D GetStartPoint()
        {
            if (!(m_dxfLine == null))
                return m_dxfLine.StartPoint;
            else
                return null;
        }

        /// <summary>
        /// Returns the unnormalised direction of the last segment whose length, rounded to 3
        /// decimals, is above 0. A chain of only zero-length segments gives the zero vector.
        /// </summary>
        internal Vector3D GetEndDir()
        {
            clsBase currSegment;
            Vector3D outDir = new Vector3D();
            currSegment = this;
            while (!(currSegment == null))
            {
                if (Math.Round(currSegment.m_dxfLine.Length(), 3) > 0)
                    outDir = modAlnoLor.VectorFromPoint(currSegment.m_dxfLine.EndPoint - currSegment.m_dxfLine.StartPoint);
                currSegment = currSegment.m_nextSegment;
            }
            return outDir;
        }

        /// <summary>
        /// Composes the placement of a segment relative to its parent. The products read right to
        /// left: a Z-axis correction first (only for segments with a parent segment), then the tilt
        /// about X, the clock rotation about Z, the main offset, and the shift along Z by the
        /// distance from the segment start.
        /// </summary>
        protected override Transformation LocalTrans(Transformation globalTrans)
        {
            double alpha;
            Transformation returnTranformation;

            if (!object.ReferenceEquals(m_parentSegment, null))
            {
                alpha = m_parentSegment.m_direction.AngleFromXY;

                // The correction depends on the parent's slope alpha. Example: with alpha = 0 and
                // tilt = 0 the argument reduces to tan(clock), so the rotation is -clock and
                // cancels the later clock rotation about Z.
                returnTranformation = new Rotation(-Math.Atan(Math.Sin(m_clockAngleRAD) * Math.Cos(alpha) / (Math.Cos(m_angleRAD) * Math.Cos(m_clockAngleRAD) * Math.Cos(alpha) + Math.Sin(m_angleRAD) * Math.Sin(alpha))), Vector3D.AxisZ);
                returnTranformation = new Rotation(m_angleRAD, Vector3D.AxisX) * returnTranformation;
            }
            else
            {
                returnTranformation = new Transformation(1);
                returnTranformation = new Rotation(m_angleRAD, Vector3D.AxisX) * returnTranformation;
            }

            returnTranformation = new Rotation(m_clockAngleRAD, Vector3D.AxisZ) * returnTranformation;
            returnTranformation = new Translation(m_mainOffset) * returnTranformation;
            returnTranformation = new Translation(0, 0, m_distanceFromStart) * returnTranformation;

            return returnTranformation;
        }

        /// <summary>
        /// Deltas for the clock angle, tilt angle and radius arrive in degrees or metres and are
        /// added to the stored values; angles are converted to radians first.
        /// </summary>
        internal override void ChangeClockAngle(double delta)
        {
            m_clockAngleRAD = m_clockAngleRAD + Utility.DegToRad(delta);
        }

        internal override void ChangeAngle(double delta)
        {
            m_angleRAD = m_angleRAD + Utility.DegToRad(delta);
        }

        internal void ChangeLength(double delta)
        {
            m_lengthM = m_lengthM + delta;
        }

        internal override void ChangeRadius(double delta)
        {
            m_radiusM = m_radiusM + delta;
        }

        /// <summary>
        /// With the crawler at distance 0 on a child pipe, the result includes siblings that branch
        /// from the parent at exactly the same distance. At any distance it also includes this
        /// pipe's children whose DistM equals the crawler distance rounded to 2 decimals, for
        /// example 3.456 matches a child at 3.46.
        /// </summary>
        private List<clsPipe> LocalChildren(double crawlerdistance)
        {
            List<clsPipe> tmpList = new List<clsPipe>();
            if ((crawlerdistance == 0) && (!object.ReferenceEquals(m_parentPipe, null)))
            {
                foreach (clsPipe item in m_parentPipe.Children)
                {
                    if (m_distM == item.DistM && !object.ReferenceEquals(item, this))
                        tmpList.Add(item);
                }
            }

            foreach (clsPipe item in m_childrenPipe)
            {
                if (Math.Round(crawlerdistance, 2) == item.DistM)
                    tmpList.Add(item);
            }

            return tmpList;
        }

        /// <summary>
        /// Scans the bends from the end, which assumes the list is sorted by distance, and takes
        /// the last non-inclination bend at or before the rounded distance. If that bend has angle
        /// 0, such as a label bend, and the bend just before it sits at the same distance with a
        /// positive angle, that bend's angle is returned instead. No match gives 0.
        /// </summary>
        private double BendAngleAtDistance(double crawlerdistance)
        {
            double tmpAngle = 0;

            for (Int32 i = bendsInPipe.Count - 1; i >= 0; i += -1)
            {
                if ((bendsInPipe[i].DistM <= Math.Round(crawlerdistance, 2)) && !bendsInPipe[i].IsIncBend)
                {
                    tmpAngle = bendsInPipe[i].BendAngleDEG;

                    if (i > 0)
                    {
                        if ((bendsInPipe[i - 1].DistM == bendsInPipe[i].DistM) && !bendsInPipe[i - 1].IsIncBend)
                        {
                            if ((tmpAngle == 0) && (bendsInPipe[i - 1].BendAngleDEG > 0))
                                tmpAngle = bendsInPipe[i - 1].BendAngleDEG;
                        }
                    }
                    break;
                }
            }
            return tmpAngle;
        }

        /// <summary>
        /// Forward scan that stops at the first bend past the rounded distance, so it also assumes
        /// distance order; returns null when the first bend already lies beyond it.
        /// </summary>
        private clsBend LastBend(double crawlerdistance)
        {
            clsBend tmpBend = null;

            foreach (clsBend item in bendsInPipe)
            {
                if (item.DistM <= Math.Round(crawlerdistance, 2))
                    tmpBend = item;
                else
                    break;
            }

            return tmpBend;
        }

        /// <summary>
        /// Returns the loaded root pipe, or null when loading reports failure.
        /// </summary>
        public static clsPipe LoadXML(String filePath)
        {
            clsPipe loadPipe = new clsPipe(1);
            if(loadPipe.LoadXMLStartNode(filePath))
                return (loadPipe);
            else
                return (null);
            
        }

        /// <summary>
        /// Loads the file without resolving external resources and applies its language to the main
        /// form. The unit is metres only when the unit node reads "m" in any case; any other value
        /// means feet. Each /AlnoLor/root node is loaded into this same instance, and the first
        /// failure stops loading.
        /// </summary>
        private bool LoadXMLStartNode(string filePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            clsW3D.translator.SetCurrentLanguage(clsW3D.translator.ValvaRiaName2EnmLanguages(xmlDoc.SelectSingleNode("/AlnoLor/ValvaRiaInfo/language").InnerText));
            clsW3D.translator.Translate(clsW3D.frmM);
            clsW3D.frmM.SetTranslatedStrings();

            if (Operators.CompareString(xmlDoc.SelectSingleNode("/AlnoLor/ValvaRiaInfo/unit").InnerText.ToLower(), "m", false) == 0)
                clsW3D.m_unit = TORLATIX.Core.clsUC.enmMeasureUnit.Meter;
            else
                clsW3D.m_unit = TORLATIX.Core.clsUC.enmMeasureUnit.Foot;
            
            foreach (XmlNode start in xmlDoc.SelectNodes("/AlnoLor/root"))
            {
                if (!LoadMeAndChildren(start))
                    return (false);
            }
            return (true);

        }

        /// <summary>
        /// Reads one pipe element whose values are identified by child position, not name, so the
        /// element order in the file must match these indexes. InspDir is read before the
        /// inclination file is handled because HandleInclinationFile branches on it. Returns false
        /// only when manhole loading or a child's load fails.
        /// </summary>
        private bool LoadMeAndChildren(XmlNode node)
        {
            XmlNode dropHeightNode;

            LengthM = clsNum.ToDbl(node.ChildNodes[0].InnerText);

            DistM = clsNum.ToDbl(node.ChildNodes[1].InnerText);
            PosM = clsNum.ToDbl(node.ChildNodes[2].InnerText);
            AngleDeg = clsNum.ToDbl(node.ChildNodes[3].InnerText);
            ClockH = clsNum.ToDbl(node.ChildNodes[4].InnerText);
            // The file stores a diameter, which is halved into the radius.
            RadiusM = clsNum.ToDbl(node.ChildNodes[5].InnerText) / 2;
            m_idPipe = new Guid(node.ChildNodes[6].InnerText);
            InspDir = Conversions.ToInteger(node.ChildNodes[7].InnerText);
            SectCntr = node.ChildNodes[8].InnerText;
            SectName = node.ChildNodes[9].InnerText;
            InspCntr = node.ChildNodes[10].InnerText;
            InspName = node.ChildNodes[11].InnerText;

            string inclinationFilePath;

            // An inclination file next to the configured folder takes priority. Without one, a
            // non-empty average slope in percent is stored and applied later by MakeMeAndChildren.
            inclinationFilePath = clsW3D.valvariaInlinationPath + @"\" + node.ChildNodes[14].InnerText.Trim();
            if (File.Exists(inclinationFilePath))
                HandleInclinationFile(inclinationFilePath);
            else if(node.ChildNodes[15].InnerText.Length > 0)
            {
                m_averageInclinationPC = clsNum.ToDbl(node.ChildNodes[15].InnerText);
                m_hasAverageInclination = true;
            }

            // Only the main pipe loads manholes from its node.
            if (object.ReferenceEquals(this, m_mainPipe))
            {
                if (!clsMH.AddMH(this, node))
                    return (false);
            }

            dropHeightNode = node.SelectSingleNode("dropHeightM");
            if (!object.ReferenceEquals(dropHeightNode, null))
                m_dropHeightM = clsNum.ToDbl(dropHeightNode.InnerText);


            foreach (XmlNode labelItem in node.SelectNodes("labels/label"))
            {
                double labelDistM;
                double labelPosM;
                string labelText;
                string labelImgName;
                System.Drawing.Color labelColor;
                string labelPhoto1;
                string labelPhoto2;

                labelDistM = clsNum.ToDbl(labelItem.ChildNodes[0].InnerText);
                labelPosM = clsNum.ToDbl(labelItem.ChildNodes[1].InnerText);
                labelText = labelItem.ChildNodes[2].InnerText;
                labelImgName = labelItem.ChildNodes[3].InnerText;
                labelColor = System.Drawing.Color.FromArgb(Convert.ToInt32(Math.Round(clsNum.ToDbl(labelItem.ChildNodes[4].InnerText))));
                labelPhoto1 = labelItem.ChildNodes[5].InnerText;
                labelPhoto2 = labelItem.ChildNodes[6].InnerText;

                m_labelsPipe.Add(new clsLabel(labelDistM, labelPosM, labelText, labelImgName, labelColor, labelPhoto1, labelPhoto2));
                // Every label also adds a zero-angle bend at its distance, so MakeBends starts a
                // new segment there.
                AddBend(labelDistM, labelPosM, 0, 12, false);
            }

            foreach (XmlNode bendItem in node.SelectNodes("bends/bend"))
            {
                double bendDistM;
                double bendPosM;
                double bendAngleDg;
                double bendClockDg;

                // In bend elements the position comes first and the distance second, the reverse
                // of label elements.
                bendPosM = clsNum.ToDbl(bendItem.ChildNodes[0].InnerText);
                bendDistM = clsNum.ToDbl(bendItem.ChildNodes[1].InnerText);
                bendAngleDg = clsNum.ToDbl(bendItem.ChildNodes[2].InnerText);
                bendClockDg = clsNum.ToDbl(bendItem.ChildNodes[3].InnerText);

                AddBend(bendDistM, bendPosM, bendAngleDg, bendClockDg, false);
            }

            System.Diagnostics.Debug.WriteLine("--------------------------------");
            System.Diagnostics.Debug.WriteLine(m_idPipe);
            // Runs after all bends and labels are added, so every bend of this pipe is converted
            // for the reversed inspection. Children are loaded afterwards and convert their own
            // bends.
            if (m_inspDir == -1)
                InvertDownstreamInspection();

            foreach (XmlNode childItem in node.SelectNodes("children/child"))
            {                
                if(!AddChild().LoadMeAndChildren(childItem))
                    return (false);                
            }

            return (true);
        }
        
        /// <summary>
        /// Re-expresses this pipe's bends for an inspection that runs against the stored direction.
        /// It walks the bends in position order through an accumulated transformation, computes a
        /// new clock angle for each, and keeps the old one in ClockAngleReverseRAD. The final
        /// direction's slope becomes the average inclination, and the list is re-sorted by distance
        /// at the end.
        /// </summary>
        private void InvertDownstreamInspection() 
        {
            double correctionAngleRAD = 0;
            double correctionAngleDEG;

            // A stored average slope is first turned into a real bend at the pipe's end, at clock
            // position 6, so it takes part in the conversion.
            if (m_hasAverageInclination)
                AddBend(m_lengthM, 0, modAlnoLor.AngleDEGFromPercent(m_averageInclinationPC), 6, false);

            bendsInPipe.Sort(clsBend.ComparePosM);

            Transformation tmpTransformation;

            // Starting frame: a 90-degree rotation about X followed by the rotation for clock
            // position 9 about Z.
            tmpTransformation = new Transformation(1);
            tmpTransformation = new Rotation(Utility.DegToRad(90), Vector3D.AxisX) * tmpTransformation;
            tmpTransformation = new Rotation(modAlnoLor.AngleFromClock(9), Vector3D.AxisZ) * tmpTransformation;

            foreach (clsBend bend in bendsInPipe)
            {
                Vector3D initDir, testDir;
                Vector3D initSumDir, testSumDir;
                Vector3D orthDir;
                Transformation bendTransformation;
                double clockAngleDEG;
                double clockHDeg;
                double bendAngleDeg;
                Int32 bendSign;
                double reverseClockAngleDEG;
                double reverseClockHDeg;
                bool isReverseComplete = false;

                bendTransformation = new Transformation(1);
                bendAngleDeg = bend.BendAngleDEG;
                clockAngleDEG = Utility.RadToDeg(bend.ClockAngleRAD);
                clockHDeg = modAlnoLor.ClockFromAngle(bend.ClockAngleRAD);
                bendSign = Convert.ToInt32(Math.Sign(clockAngleDEG));

                initDir = tmpTransformation * new Vector3D(0, 0, 1) - tmpTransformation * new Vector3D(0, 0, 0);
                testDir = tmpTransformation * new Vector3D(0, 1, 0) - tmpTransformation * new Vector3D(0, 0, 0);                

                initSumDir = initDir;
                correctionAngleRAD = initDir.AngleFromXY;

                // The bend's local transform moves along Z to the bend position, rotates about Z
                // by its clock angle, then about X by its bend angle. initDir and testDir are the
                // local Z and Y axes after the transform.
                bendTransformation = new Translation(0, 0, bend.PosM) * bendTransformation;
                Transformation tmpTransformation2 = tmpTransformation * bendTransformation;
                testDir = tmpTransformation2 * new Vector3D(0, 1, 0) - tmpTransformation2 * new Vector3D(0, 0, 0);
                initDir = tmpTransformation2 * new Vector3D(0, 0, 1) - tmpTransformation2 * new Vector3D(0, 0, 0);

                bendTransformation = bendTransformation * new Rotation(bend.ClockAngleRAD, Vector3D.AxisZ);
                tmpTransformation2 = tmpTransformation * bendTransformation;
                testDir = tmpTransformation2 * new Vector3D(0, 1, 0) - tmpTransformation2 * new Vector3D(0, 0, 0);
                initDir = tmpTransformation2 * new Vector3D(0, 0, 1) - tmpTransformation2 * new Vector3D(0, 0, 0);

                bendTransformation = bendTransformation * new Rotation(bend.BendAngleRAD, Vector3D.AxisX);
                tmpTransformation2 = tmpTransformation * bendTransformation;
                initDir = tmpTransformation2 * new Vector3D(0, 0, 1) - tmpTransformation2 * new Vector3D(0, 0, 0);
                testDir = tmpTransformation2 * new Vector3D(0, 1, 0) - tmpTransformation2 * new Vector3D(0, 0, 0);

                // The double cross product gives the unit vector perpendicular to the pipe
                // direction inside the vertical plane that holds it. Its angle to the local Y axis
                // measures how far the frame has rolled.
                orthDir = Vector3D.Cross(initDir, Vector3D.AxisZ);
                isReverseComplete = orthDir.Normalize();

                orthDir = Vector3D.Cross(orthDir, initDir);
                isReverseComplete = orthDir.Normalize();

                double orgOrthAngle;
                orgOrthAngle = Vector3D.AngleBetween(orthDir, testDir);
                bendAngleDeg = Utility.RadToDeg(orgOrthAngle);

                // Removes that roll, signed by the clock angle's sign. A clock angle of exactly 0
                // gives sign 0, so no roll correction is applied.
                bendTransformation = bendTransformation * new Rotation(bendSign * (-orgOrthAngle), Vector3D.AxisZ);
                tmpTransformation2 = tmpTransformation * bendTransformation;
                initDir = tmpTransformation2 * new Vector3D(0, 0, 1) - tmpTransformation2 * new Vector3D(0, 0, 0);
                testDir = tmpTransformation2 * new Vector3D(0, 1, 0) - tmpTransformation2 * new Vector3D(0, 0, 0);
                correctionAngleRAD = initDir.AngleFromXY;

                // This is the part of the previous direction perpendicular to the new direction,
                // negated. Its angle to the negated perpendicular, signed as above, becomes the
                // bend's new clock angle.
                testSumDir = initDir * Vector3D.Dot(initDir, initSumDir) - initSumDir;
                isReverseComplete = testSumDir.Normalize();

                reverseClockAngleDEG = -Vector3D.AngleBetween(-1 * orthDir, testSumDir) * bendSign;
                reverseClockHDeg = modAlnoLor.ClockFromAngle(reverseClockAngleDEG);
                System.Diagnostics.Debug.WriteLine("Dist: " + bend.DistM + ", Pos: " + bend.PosM + ", BendAngle: " + bend.BendAngleDEG + "°, BendClock: " + bend.ClockH + ", ReverseClock: " + reverseClockHDeg + ", AngleFromXY: " + Utility.RadToDeg(correctionAngleRAD));

                bend.ClockAngleReverseRAD = bend.ClockAngleRAD;
                bend.ClockAngleRAD = reverseClockAngleDEG;                
                // The corrected bend transform is added to the running frame, so each later bend
                // is measured after all earlier ones.
                tmpTransformation *= bendTransformation;
            }

            correctionAngleDEG = Utility.RadToDeg(correctionAngleRAD);
            System.Diagnostics.Debug.WriteLine("correctionAngleDEG:" + correctionAngleDEG);

            // The slope of the last direction is stored as a percentage. For example a tangent of
            // 0.02 gives 2. With no bends the angle stays 0, so the result is 0 percent, still
            // flagged as present.
            m_averageInclinationPC = Math.Abs(Math.Tan(correctionAngleRAD)) * 100;
            System.Diagnostics.Debug.WriteLine("averageInclinationPC:" + m_averageInclinationPC);
            m_hasAverageInclination = true;

            // Restores the distance order that MakeBends and BendAngleAtDistance expect.
            bendsInPipe.Sort(clsBend.CompareDistM);

            foreach (clsBend item in bendsInPipe)
            {
                System.Diagnostics.Debug.WriteLine("Dist: " + item.DistM + ", BendAngle: " + item.BendAngleDEG + "°, BendClock: " + item.ClockH + ", ReverseClock: " + modAlnoLor.ClockFromAngle(item.ClockAngleReverseRAD));
            }
        }

        /// <summary>
        /// Turns a slope profile file into inclination bends, one wherever the slope in percent
        /// changes between readings. A drop adds a bend at clock position 6 and a rise at clock
        /// position 12, both for the change; equal slopes add none. The running slope starts at 0,
        /// so a first nonzero reading also adds a bend. Readings with a negative resulting distance
        /// are skipped.
        /// </summary>
        private void HandleInclinationFile(string filePath)
        {
            System.Collections.ArrayList inclinationDist;
            System.Collections.ArrayList inclinationSlope;
            double inclinationSlopePC;
            double lastSlopePC;
            System.IO.StreamReader sr;
            string inclinationLine;
            double distM;
            string[] values;
            double firstDist;
            double lastDist;
            int forCounter;

            if (File.Exists(filePath))
            {
                // The reader detects the encoding from a byte-order mark when there is one.
                sr = new System.IO.StreamReader(filePath, true);
                lastSlopePC = 0;
                inclinationSlopePC = 0;
                inclinationDist = new System.Collections.ArrayList();
                inclinationSlope = new System.Collections.ArrayList();
                lastDist = 0;
                firstDist = 0;

                inclinationLine = sr.ReadLine();
                // Skips header lines up to the one starting with "values" in any case, or until
                // the file runs out.
                while (Operators.CompareString(Strings.Left(inclinationLine, 6).ToLower(), "values", false) != 0)
                {                    
                    if(sr.Peek() == -1)
                        break;

                    inclinationLine = sr.ReadLine();
                }

                while (sr.Peek() != -1)
                {                    
                    inclinationLine = sr.ReadLine();
                    if (Strings.Len(inclinationLine) > 0)
                    {
                        // Both ':' and ';' are accepted as separators. The first value is a
                        // distance, converted from feet unless the unit is metres, and the second
                        // is the slope in percent.
                        inclinationLine = Strings.Replace(inclinationLine, ":", ";", 1, -1);
                        values = inclinationLine.Split(';');
                        if (clsW3D.m_unit == TORLATIX.Core.clsUC.enmMeasureUnit.Meter)
                            distM = clsNum.ToDbl(values[0]);
                        else
                            distM = TORLATIX.Core.clsUC.ftTom(clsNum.ToDbl(values[0]));
                        inclinationDist.Add(distM);
                        inclinationSlope.Add(clsNum.ToDbl(values[1]));                        
                    }                    
                }

                firstDist = Convert.ToDouble(inclinationDist[0]);
                lastDist = Convert.ToDouble(inclinationDist[inclinationDist.Count-1]);

                sr.Close();

                // Four cases, by inspection direction and by whether the file's distances rise.
                // Only a forward inspection with rising distances reads the data as stored; the
                // other three read it backwards with the slope negated.
                if (m_inspDir > 0)
                {
                    if (firstDist < lastDist)
                    {
                        // Example: readings (0, 1.0), (10, 1.5), (20, 0.5) give a 1% rise at 0 and
                        // a 0.5% rise at 10, both at clock position 12, then a 1% drop at 20 at
                        // clock position 6.
                        for (forCounter = 0; forCounter <= inclinationDist.Count - 1; forCounter++)
                        {
                            double currDistM;
                            currDistM = Convert.ToDouble(inclinationDist[forCounter]);
                            inclinationSlopePC = Convert.ToDouble(inclinationSlope[forCounter]);

                            if (currDistM >= 0)
                            {                                
                                if (inclinationSlopePC - lastSlopePC < 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(lastSlopePC - inclinationSlopePC), 6, true);
                                else if (inclinationSlopePC - lastSlopePC > 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(inclinationSlopePC - lastSlopePC), 12, true);

                                lastSlopePC = inclinationSlopePC;
                            }
                        }
                    }
                    else
                    {
                        for (forCounter = inclinationDist.Count - 1; forCounter >= 0; forCounter += -1)
                        {
                            double currDistM;
                            currDistM = Convert.ToDouble(inclinationDist[forCounter]);

                            // Distances are re-measured from lastDist, the distance of the final
                            // reading in the file.
                            currDistM = lastDist - currDistM;

                            inclinationSlopePC = -Convert.ToDouble(inclinationSlope[forCounter]);

                            if (currDistM >= 0)
                            {                                
                                if(inclinationSlopePC - lastSlopePC < 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(lastSlopePC - inclinationSlopePC), 6, true);
                                else if (inclinationSlopePC - lastSlopePC > 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(inclinationSlopePC - lastSlopePC), 12, true);

                                lastSlopePC = inclinationSlopePC;
                            }
                        }
                    }
                }
                else
                {
                    if (firstDist < lastDist)
                    {
                        // Example: rising readings at 0, 10 and 20 read backwards map to 20 - 20 =
                        // 0, 20 - 10 = 10 and 20 - 0 = 20, each with its slope negated, so the
                        // profile runs from the far end.
                        for (forCounter = inclinationDist.Count - 1; forCounter >= 0; forCounter += -1)
                        {
                            double currDistM;
                            currDistM = Convert.ToDouble(inclinationDist[forCounter]);

                            currDistM = lastDist - currDistM;

                            inclinationSlopePC = -Convert.ToDouble(inclinationSlope[forCounter]);

                            if (currDistM >= 0)
                            {                                
                                if(inclinationSlopePC - lastSlopePC < 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(lastSlopePC - inclinationSlopePC), 6, true);
                                else if (inclinationSlopePC - lastSlopePC > 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(inclinationSlopePC - lastSlopePC), 12, true);

                                lastSlopePC = inclinationSlopePC;
                            }
                        }
                    }
                    else
                    {
                        // For a reversed inspection with falling distances, the stored distances
                        // are kept and only the order and the slope sign change.
                        for (forCounter = inclinationDist.Count - 1; forCounter >= 0; forCounter += -1)
                        {
                            double currDistM;
                            currDistM = Convert.ToDouble(inclinationDist[forCounter]);
                            inclinationSlopePC = -Convert.ToDouble(inclinationSlope[forCounter]);
                            if (currDistM >= 0)
                            {                                
                                if (inclinationSlopePC - lastSlopePC < 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(lastSlopePC - inclinationSlopePC), 6, true);
                                else if (inclinationSlopePC - lastSlopePC > 0)
                                    AddBend(currDistM, 0.0, modAlnoLor.AngleDEGFromPercent(inclinationSlopePC - lastSlopePC), 12, true);

                                lastSlopePC = inclinationSlopePC;
                            }
                        }
                    }
                }
                sr.Close();
            }
        }
        #endregion
    }
}
