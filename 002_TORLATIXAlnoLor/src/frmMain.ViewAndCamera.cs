/*
 * Manages the background plan block, the viewport camera and stepping through pipes and their
 * satellites for this form. Plan placement is read from config either as a stored transformation
 * string or as a matrix built from position, scale and rotation keys, and it is saved back from
 * the block reference's current transformation. Forward, Backward, EnterSat and EndSat each work
 * out a target pipe ID and a distance in metres, and all of them move the position through
 * PosChange. The four view methods switch the projection and mark the active button with border
 * size 3. CameraSave and CameraLoad store and restore the camera in the config's "view" section.
 */
#region IMPORTS =================================================================

using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

using System.IO;

using devDept;
using devDept.Eyeshot;
using devDept.Geometry;

using TORLATIX.Core;

#endregion

#region SOURCE ==================================================================

namespace TORLATIX.AlnoLor
{
    public partial class frmMain : Form
    {

        #region PLAN HANDLING =======================================================

        /// <summary>
        /// RemovePlan runs before TransformBy and AddPlan runs after it, so the block reference is
        /// taken out while its transformation changes and then put back. Nothing is done when
        /// either the block reference or t is null.
        /// </summary>
        private void TransformPlan(Transformation t)
        {
            if ((m_planBlockRef != null) & (t != null))
            {
                RemovePlan();
                m_planBlockRef.TransformBy(t);
                AddPlan();
            }
        }

        /// <summary>
        /// Scales the block reference in X and Y and keeps Z at 1. Unlike TransformPlan, this does
        /// not call RemovePlan or AddPlan around the change.
        /// </summary>
        internal void ScalePlan(double sx, double sy)
        {
            if (m_planBlockRef != null)
            {
                m_planBlockRef.Scale(sx, sy, 1);
            }
        }

        /// <summary>
        /// Sets m_planFI and m_planTransform from the "PlanInfo" section and leaves both untouched
        /// when config is null. A stored "Trafo" string is used first. The separate position, scale
        /// and rotation keys are read only when that string gives no transformation.
        /// </summary>
        private void LoadPlanInfo(clsConfiguration config)
        {
            double xini, yini, zini, sx, sy;
            Transformation rotZ, scale, tra;

            if (config != null)
            {
                // Config holds only the file name, which SavePlanInfo writes as m_planFI.Name. It
                // is turned back into a path by putting clsW3D.w3dPath in front of it.
                m_planFI = new FileInfo(clsW3D.w3dPath + "\\" + config.GetString("PlanInfo", "Filename", ""));
                m_planTransform = modAlnoLor.TransformationFromString(config.GetString("PlanInfo", "Trafo", ""));

                // Missing keys fall back to position 0, scale 1 and rotation 0, which gives an
                // identity placement. RotZ is in degrees: 90 becomes π/2 radians about the Z axis.
                if (m_planTransform == null)
                {
                    xini = config.GetDouble("PlanInfo", "PosX", 0);
                    yini = config.GetDouble("PlanInfo", "PosY", 0);
                    sx = config.GetDouble("PlanInfo", "ScaleX", 1);
                    sy = config.GetDouble("PlanInfo", "ScaleY", 1);
                    zini = config.GetDouble("PlanInfo", "RotZ", 0);

                    scale = new Transformation();
                    scale.Scale(devDept.Geometry.Point3D.Origin, sx, sy, 1);
                    tra = new Transformation();
                    tra.Translation(xini, yini, 0);
                    rotZ = new Transformation();
                    rotZ.Rotation(devDept.Geometry.Utility.DegToRad(zini), new devDept.Geometry.Vector3D(0, 0, 1));

                    // The matrices are multiplied in the order scale, translation, rotation,
                    // starting from identity. Matrix products do not commute, so reordering these
                    // lines changes where the plan lands.
                    m_planTransform = new Transformation();
                    m_planTransform.Identity();
                    m_planTransform *= scale;
                    m_planTransform *= tra;
                    m_planTransform *= rotZ;
                }
            }
        }

        /// <summary>
        /// Writes the placement as one "Trafo" string taken from the block reference's current
        /// transformation, so a later LoadPlanInfo uses that string instead of PosX/ScaleX/RotZ. An
        /// empty name is stored when the plan file does not exist, and an empty Trafo is stored
        /// when there is no block reference.
        /// </summary>
        private void SavePlanInfo(clsConfiguration config)
        {
            if (config != null)
            {
                config.Set("PlanInfo", "Filename", m_planFI == null || !m_planFI.Exists ? "" : m_planFI.Name);
                config.Set("PlanInfo", "Trafo", m_planBlockRef == null ? "" : modAlnoLor.TransformationToString(m_planBlockRef.Transformation));
            }
        }

        #endregion


        /// <summary>
        /// Recolours every entity in every block of the viewport that is brighter than
        /// prefs.dxfBrightness. Pure black entities are recoloured as well whenever the threshold
        /// is below 1.
        /// </summary>
        private void ApplyMinDXFColor()
        {
            foreach (devDept.Eyeshot.Block b in vpp.Blocks)
            {
                foreach (devDept.Eyeshot.Entities.Entity e in b.Entities)
                {
                    // Luma-style brightness scaled to roughly 0..1. White (255,255,255) gives
                    // (0.858·255+16)/256 ≈ 0.917 and black gives 16/256 = 0.0625. A threshold of
                    // 0.92 or more therefore matches no colour by brightness.
                    float br = (float)((0.256 * e.Color.R + 0.504 * e.Color.G + 0.098 * e.Color.B + 16) / 256);
                    if (br > m_currentMain.prefs.dxfBrightness | (e.Color == Color.Black & m_currentMain.prefs.dxfBrightness < 1))
                    {
                        e.Color = m_currentMain.prefs.colDXFBright;
                        // Only the entity colour is overwritten here; the colour method is then
                        // set to byEntity, so the drawn colour is the value just assigned.
                        e.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                    }
                }
            }
        }

        /// <summary>
        /// Every navigation step goes through here. With a COM interface, the position is sent as a
        /// "POSCHANGE" message in the form "id;millimetres", so 12.5 m is sent as 12500, and
        /// CurrentID and CurrentDistM are not set locally in that branch.
        /// </summary>
        internal void PosChange(string sID, double distM, bool forcePipeUpdate = false)
        {
            if (clsW3D.COMInterface != null)
            {
                // Records whether this form was active before the message is sent, so that focus
                // is put back on it only in that case.
                var fff = ActiveForm == this;
                clsW3D.SendMsg("POSCHANGE", sID + ";" + Conversions.ToString(distM * 1000));
                if (forcePipeUpdate) SceneUpdatePipeChange(distM);
                if (fff) this.Focus();
            }
            else
            {
                // CurrentID is set before SceneUpdatePipeChange runs and CurrentDistM after it.
                // Keep this order when editing.
                CurrentID = sID;
                if (forcePipeUpdate) SceneUpdatePipeChange(distM);
                CurrentDistM = distM;
            }
        }

        #region Gui and Camera ======================================================

        /// <summary>
        /// The active view button gets border 3 and the others get 1. Forward and back buttons are
        /// enabled only in perspective. Near and far planes are adjusted before ZoomFit, and the
        /// view is then repainted and focused.
        /// </summary>
        private void ViewPersp()
        {
            // View Perspective outlined
            btnViewPersp.FlatAppearance.BorderSize = 3;
            btnViewOrthoTop.FlatAppearance.BorderSize = 1;
            btnViewOrthoFront.FlatAppearance.BorderSize = 1;
            btnViewOrthoSide.FlatAppearance.BorderSize = 1;

            btnMoveForward.Enabled = true;
            btnMoveBack.Enabled = true;

            // Perspective view
            vpp.Camera.ProjectionMode = cameraProjectionType.Perspective;
            vpp.SetView(devDept.Eyeshot.viewType.Trimetric);
            vpp.AdjustNearAndFarPlanes();
            vpp.ZoomFit();

            // Refresh view
            vpp.Invalidate();
            vpp.Focus();
        }

        /// <summary>
        /// Same steps as ViewPersp but with an orthographic projection looking from the top. The
        /// move buttons are disabled.
        /// </summary>
        private void ViewOrthoTop()
        {
            // View Topview outlined
            btnViewPersp.FlatAppearance.BorderSize = 1;
            btnViewOrthoTop.FlatAppearance.BorderSize = 3;
            btnViewOrthoFront.FlatAppearance.BorderSize = 1;
            btnViewOrthoSide.FlatAppearance.BorderSize = 1;

            btnMoveForward.Enabled = false;
            btnMoveBack.Enabled = false;

            // Topview
            vpp.Camera.ProjectionMode = cameraProjectionType.Orthographic;
            vpp.SetView(devDept.Eyeshot.viewType.Top);
            vpp.AdjustNearAndFarPlanes();
            vpp.ZoomFit();

            // Refresh view
            vpp.Invalidate();
            vpp.Focus();
        }

        /// <summary>
        /// Orthographic front view. Button highlighting and disabled move buttons follow the same
        /// pattern as ViewOrthoTop.
        /// </summary>
        private void ViewOrthoFront()
        {
            // View Frontview outlined
            btnViewPersp.FlatAppearance.BorderSize = 1;
            btnViewOrthoTop.FlatAppearance.BorderSize = 1;
            btnViewOrthoFront.FlatAppearance.BorderSize = 3;
            btnViewOrthoSide.FlatAppearance.BorderSize = 1;

            btnMoveForward.Enabled = false;
            btnMoveBack.Enabled = false;

            // Frontview
            vpp.Camera.ProjectionMode = cameraProjectionType.Orthographic;
            vpp.SetView(devDept.Eyeshot.viewType.Front);
            vpp.AdjustNearAndFarPlanes();
            vpp.ZoomFit();

            // Refresh view
            vpp.Invalidate();
            vpp.Focus();
        }

        /// <summary>
        /// Orthographic side view, shown with Eyeshot's Right view type.
        /// </summary>
        private void ViewOrthoSide()
        {
            // View Sideview outlined
            btnViewPersp.FlatAppearance.BorderSize = 1;
            btnViewOrthoTop.FlatAppearance.BorderSize = 1;
            btnViewOrthoFront.FlatAppearance.BorderSize = 1;
            btnViewOrthoSide.FlatAppearance.BorderSize = 3;

            btnMoveForward.Enabled = false;
            btnMoveBack.Enabled = false;

            // Sideview
            vpp.Camera.ProjectionMode = cameraProjectionType.Orthographic;
            vpp.SetView(devDept.Eyeshot.viewType.Right);
            vpp.AdjustNearAndFarPlanes();
            vpp.ZoomFit();

            // Refresh view
            vpp.Invalidate();
            vpp.Focus();
        }

        #endregion

        /// <summary>
        /// Moves to the start of the next segment that has m_isIncCreated set, or to the pipe end
        /// when there is none. At the pipe end, it moves to the first in-pipe of the upper manhole
        /// at distance 0. m_currentDistM is updated here before PosChange is called.
        /// </summary>
        internal void Forward()
        {
            clsBase a;

            bool fff = m_currentPipe != null;
            if (!fff) return;

            if (m_currentDistM < m_currentPipe.LengthM)
            {
                a = m_currentPipe;
                // Both sides are rounded to 3 decimals, i.e. millimetres, so tiny float
                // differences do not stop the search on the current segment. For example, with
                // starts 0, 5 and 12 and a current distance of 5.0004, the segment at 5 is skipped
                // and the search stops at 12.
                while (a != null && Math.Round(a.m_distanceAtStart, 3) <= Math.Round(m_currentDistM, 3))
                    a = a.m_nextSegment;
                while (a != null && !a.m_isIncCreated)
                    a = a.m_nextSegment;

                if (a == null)
                    m_currentDistM = m_currentPipe.LengthM;
                else
                {
                    m_currentDistM = a.m_distanceAtStart;
                }
                PosChange(m_currentID, m_currentDistM);
            }
            else
            {
                // end of pipe, go to first pipe in the in-list of the upper manhole
                if (m_currentMain.UpperMH != null && m_currentMain.UpperMH.InPipeList.Count > 0)
                    PosChange(m_currentMain.UpperMH.InPipeList[0].IDString, 0);
            }
        }

        /// <summary>
        /// Steps back to the start of the previous segment that has m_isIncCreated set. When no
        /// such segment exists, EndSat is called. At distance 0 with a lower manhole on the pipe,
        /// it moves instead to the end of the lower manhole's out pipe.
        /// </summary>
        internal void Backward()
        {
            clsBase a;

            bool fff = m_currentPipe != null;
            if (!fff) return;

            if (m_currentDistM > 0 | m_currentPipe.LowerMH == null)
            {
                // Example: with starts 0, 5 and 12, lengths 5, 7 and 8, and a current distance of
                // 13, the loop stops on the segment at 12, and the move goes to the start of the
                // segment before it, which is 5. On the first segment, EndSat is called.
                a = m_currentPipe;
                // Find the segment containing the current distance: advance while the segment ends
                // at or before it, using the same millimetre rounding as Forward.
                while (a.m_nextSegment != null && Math.Round(a.m_distanceAtStart + a.m_lengthSegment, 3) <= Math.Round(m_currentDistM, 3))
                    a = a.m_nextSegment;
                if (a.m_previousSegment == null)
                    EndSat();
                else
                {
                    a = a.m_previousSegment;
                    while (a != null && !a.m_isIncCreated)
                        a = a.m_previousSegment;

                    if (a == null)
                        EndSat();
                    else
                    {
                        PosChange(m_currentID, a.m_distanceAtStart);
                    }
                }
            }
            else
            {
                // beginning of pipe, go to the end of the out pipe of the lower manhole
                if (m_currentMain.LowerMH != null && m_currentMain.LowerMH.OutPipe != null)
                    PosChange(m_currentMain.LowerMH.OutPipe.IDString, m_currentMain.LowerMH.OutPipe.LengthM);
            }
        }

        /// <summary>
        /// Cycles through the current satellites on repeated calls and enters each one at distance
        /// 0. When there are none and the position is exactly at a pipe end, it switches to a
        /// neighbouring main pipe at the relevant manhole. Any other distance does nothing.
        /// </summary>
        internal void EnterSat(bool nextMain)
        {
            if (m_currentSats != null && m_currentSats.Count > 0)
            {
                // The Count > 0 check rules out division by zero. The modulo wraps the index, so
                // with 3 satellites the fourth call picks index 0 again. A satellite with an empty
                // ID is skipped, but the counter still advances.
                m_currentSatNum = m_currentSatNum % m_currentSats.Count;
                if (Operators.CompareString(m_currentSats[m_currentSatNum].IDString, "", false) != 0)
                    PosChange(m_currentSats[m_currentSatNum].IDString, 0);
                m_currentSatNum++;
                vpp.Focus();
            }
            else
            {
                // The exact comparisons with 0 and LengthM match only positions set to those
                // values, as Forward and PosChange(…, 0) do. A distance just short of the end
                // falls through both cases.
                if (m_currentDistM == 0)
                {
                    if (m_currentMain.LowerMH != null)
                    {
                        if (m_currentMain.LowerMH.InPipeList.Count > 0)
                        {
                            int i;
                            var loopTo = m_currentMain.LowerMH.InPipeList.Count - 1;
                            for (i = 0; i <= loopTo; i++)
                            {
                                // The current main is found in the manhole's in-list by reference
                                // identity, not by ID.
                                if (ReferenceEquals(m_currentMain.LowerMH.InPipeList[i], m_currentMain))
                                {
                                    // With nextMain true, the next in-pipe is chosen. After the
                                    // last one comes the end of the out pipe, or the first in-pipe
                                    // when there is no out pipe. With nextMain false, the same
                                    // choices are made in reverse order.
                                    if (nextMain)
                                    {
                                        if (i < m_currentMain.LowerMH.InPipeList.Count - 1)
                                            PosChange(m_currentMain.LowerMH.InPipeList[i + 1].IDString, 0);
                                        else if (m_currentMain.LowerMH.OutPipe != null)
                                            PosChange(m_currentMain.LowerMH.OutPipe.IDString, m_currentMain.LowerMH.OutPipe.LengthM);
                                        else
                                            PosChange(m_currentMain.LowerMH.InPipeList[0].IDString, 0);
                                    }
                                    else if (i > 0)
                                        PosChange(m_currentMain.LowerMH.InPipeList[i - 1].IDString, 0);
                                    else if (m_currentMain.LowerMH.OutPipe != null)
                                        PosChange(m_currentMain.LowerMH.OutPipe.IDString, m_currentMain.LowerMH.OutPipe.LengthM);
                                    else
                                        PosChange(m_currentMain.LowerMH.InPipeList[m_currentMain.LowerMH.InPipeList.Count - 1].IDString, 0);

                                    // Stops after the first match, so only one PosChange is issued
                                    // even if the pipe appears more than once.
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (m_currentDistM == m_currentPipe.LengthM)
                {
                    if (m_currentMain.UpperMH != null)
                        if (m_currentMain.UpperMH.InPipeList.Count > 0)
                            if (nextMain)
                                PosChange(m_currentMain.UpperMH.InPipeList[0].IDString, 0);
                            else
                                PosChange(m_currentMain.UpperMH.InPipeList[m_currentMain.UpperMH.InPipeList.Count - 1].IDString, 0);
                }
            }
        }

        /// <summary>
        /// Returns to the parent pipe at the position stored in the current pipe's DistM. Without a
        /// parent, nothing happens.
        /// </summary>
        private void EndSat()
        {
            // this here works only for pipes that have just 1 sat!!!
            if (m_currentPipe != null && m_currentPipe.Parent != null)
                PosChange(m_currentPipe.Parent.IDString, m_currentPipe.DistM);
        }

        #region Load and Save Info ==================================================

        /// <summary>
        /// Stores location, target, rotation quaternion, distance, focal length, zoom factor and
        /// projection mode under "view". Nothing is written when config is null.
        /// </summary>
        private void CameraSave(clsConfiguration config)
        {
            if (config != null)
            {
                config.Set("view", "cx", vpp.Camera.Location.X);
                config.Set("view", "cy", vpp.Camera.Location.Y);
                config.Set("view", "cz", vpp.Camera.Location.Z);
                config.Set("view", "cdx", vpp.Camera.Target.X);
                config.Set("view", "cdy", vpp.Camera.Target.Y);
                config.Set("view", "cdz", vpp.Camera.Target.Z);
                config.Set("view", "crx", vpp.Camera.Rotation.X);
                config.Set("view", "cry", vpp.Camera.Rotation.Y);
                config.Set("view", "crz", vpp.Camera.Rotation.Z);
                config.Set("view", "crw", vpp.Camera.Rotation.W);
                config.Set("view", "cd", vpp.Camera.Distance);
                config.Set("view", "f", vpp.Camera.FocalLength);
                config.Set("view", "zoom", vpp.Camera.ZoomFactor);
                config.Set("view", "isPersp", vpp.Camera.ProjectionMode == cameraProjectionType.Perspective);
            }
        }

        /// <summary>
        /// Here config is used without a null check, so callers must pass one.
        /// </summary>
        private void CameraLoad(clsConfiguration config)
        {
            // A zoom of 0, which is also the default for a missing key, is treated as "no camera
            // stored". In that case the default perspective view is set up instead.
            if (config.GetDouble("view", "zoom", 0) == 0)
            {
                ViewPersp();
                vpp.ZoomFit();
            }
            else
            {
                // An orthographic restore highlights no view button, because CameraSave does not
                // record which orthographic direction was active.
                if (config.GetBool("view", "isPersp", true))
                {
                    vpp.Camera.ProjectionMode = cameraProjectionType.Perspective;
                    vpp.Camera.FocalLength = config.GetDouble("view", "f", 1);
                    btnViewPersp.FlatAppearance.BorderSize = 3;
                    btnViewOrthoTop.FlatAppearance.BorderSize = 1;
                    btnViewOrthoFront.FlatAppearance.BorderSize = 1;
                    btnViewOrthoSide.FlatAppearance.BorderSize = 1;
                }
                else
                {
                    vpp.Camera.ProjectionMode = cameraProjectionType.Orthographic;
                    vpp.Camera.ZoomFactor = config.GetDouble("view", "zoom", 1);
                    // A stored zoom factor that is infinite or NaN is replaced by 1, so the camera
                    // is never left with an unusable zoom.
                    if (double.IsInfinity(vpp.Camera.ZoomFactor) || double.IsNaN(vpp.Camera.ZoomFactor))
                        vpp.Camera.ZoomFactor = 1;
                    btnViewPersp.FlatAppearance.BorderSize = 1;
                    btnViewOrthoTop.FlatAppearance.BorderSize = 1;
                    btnViewOrthoFront.FlatAppearance.BorderSize = 1;
                    btnViewOrthoSide.FlatAppearance.BorderSize = 1;
                }

                // Position, target, rotation and distance are restored after the projection mode
                // and its focal length or zoom have been set.
                vpp.Camera.Move(config.GetDouble("view", "cx", 0), config.GetDouble("view", "cy", 0), config.GetDouble("view", "cz", 0));
                vpp.Camera.Target = new devDept.Geometry.Point3D(config.GetDouble("view", "cdx", 0), config.GetDouble("view", "cdy", 0), config.GetDouble("view", "cdz", 0));
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(config.GetDouble("view", "crx", 0), config.GetDouble("view", "cry", 0), config.GetDouble("view", "crz", 0), config.GetDouble("view", "crw", 0));
                vpp.Camera.Distance = config.GetDouble("view", "cd", 1);
            }
        }

        /// <summary>
        /// Restores the camera saved in the current main pipe's config. It does nothing when there
        /// is no current main pipe.
        /// </summary>
        internal void CameraLoadMainPipe()
        {
            if (m_currentMain != null)
                CameraLoad(m_currentMain.config);
        }

        #endregion

        /// <summary>
        /// Wrapps device dependent naming having a standard version SLEEP()
        /// </summary>
        /// <remarks>
        /// http://support.microsoft.com/kb/815202/en-us
        /// </remarks>
        public void Delay(double secs)
        {
            // Busy-waits until the clock passes the target time and calls DoEvents on each pass.
            // Other UI handlers can therefore run during the wait, and the loop keeps a CPU core
            // busy. A negative delay returns at once.
            DateTime dt = DateAndTime.Now.AddSeconds(secs);

            while (DateTime.Compare(DateAndTime.Now, dt) <= 0)
                System.Windows.Forms.Application.DoEvents();  // wait until given time and allow execution of windows loop (this is what sleep doesn't do in VB6/VBA)
        }

        #region BackgroundLayers ====================================================

        // Invoked by mouse click on object
        private devDept.Geometry.Point3D GetPointOnObject(System.Drawing.Point cursorPos)
        {
            // Returns null when no entity is under the cursor. Otherwise it first tries the
            // closest vertex within a tolerance of 10 and, when FindClosestVertex returns zero or
            // less, falls back to a point on the closest triangle of that entity.
            int entOnMouseIndex = vpp.GetEntityUnderMouseCursor(cursorPos);
            devDept.Geometry.Point3D onSurface = null;
            if (entOnMouseIndex != -1)
            {
                var ent = vpp.Entities[entOnMouseIndex];
                if (vpp.FindClosestVertex(cursorPos, 10, out onSurface) <= 0)
                {
                    // Look for the point on any tringle.
                    int vertIndex;
                    vpp.FindClosestTriangle(ent, cursorPos, out onSurface, out vertIndex);
                }
            }

            return onSurface;
        }

        // Invoked by mouse click on Z-beginning
        private devDept.Geometry.Point3D GetPointOnMinZPlane(System.Drawing.Point cursorPos)
        {
            // Projects the cursor onto a horizontal plane at z = m_planCurZ + LINESOVERPLANOFFSET,
            // the height at which the lines sit above the plan. The result is used as the clicked
            // world point.
            devDept.Geometry.Plane p;
            double minZ;
            devDept.Geometry.Point3D onSurface = new devDept.Geometry.Point3D();

            // get lowest Corner of main-lines e.g. cat
            minZ = m_planCurZ + LINESOVERPLANOFFSET;
            p = new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0, 0, minZ), new devDept.Geometry.Vector3D(0, 0, 1));
            vpp.ScreenToWorld(cursorPos, p, out onSurface);

            return onSurface;
        }

        #endregion


        #region Action Buttons ======================================================

        /// <summary>
        /// The four edit buttons exclude each other: checking this one unchecks the other three.
        /// Unchecking it restores the help text and saves MainOffset as "MainTranslation".
        /// m_currentMain must not be null here.
        /// </summary>
        private void ActionRootMoveXY()
        {
            if (btnRootMoveXY.Checked)
            {
                Statusbar.Text = "";
                btnPlanScaleXY.Checked = false;
                btnPlanMoveXY.Checked = false;
                btnMainRotateZ.Checked = false;
            }
            else
            {
                Statusbar.Text = HowToControlEyeshot.Text;
                if (m_currentMain.config != null)
                    m_currentMain.config.Set("MainPipe", "MainTranslation", modAlnoLor.VectorToString(m_currentMain.MainOffset));
            }

        }

        /// <summary>
        /// Same exclusive toggling as ActionRootMoveXY. On release, the current ClockH is saved
        /// under "MainPipe" as "MainRotationClockH".
        /// </summary>
        private void ActionMainRotateZ()
        {
            if (btnMainRotateZ.Checked)
            {
                Statusbar.Text = "";
                btnPlanScaleXY.Checked = false;
                btnPlanMoveXY.Checked = false;
                btnRootMoveXY.Checked = false;
            }
            else
            {
                Statusbar.Text = HowToControlEyeshot.Text;
                if (m_currentMain.config != null)
                    m_currentMain.config.Set("MainPipe", "MainRotationClockH", m_currentMain.ClockH);
            }
        }

        #endregion
    }
}

#endregion
