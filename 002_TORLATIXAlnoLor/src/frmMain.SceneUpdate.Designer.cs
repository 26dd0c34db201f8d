using System;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
    public partial class frmMain
    {
        private void AddShadowLines()
        {
            vpp.Layers.Remove("w3d_Lines2DH");
            vpp.Layers.Remove("w3d_Lines2DV");
            vpp.Layers.Remove("w3d_Arrows");
            vpp.Layers.Remove("w3d_SectInfo");
            vpp.Layers.Remove("w3d_MH2D");
            vpp.Layers.Remove("w3d_MHInfo");
            vpp.Layers.Remove("w3d_Drawing");
            vpp.Layers.Remove("w3d_Labels");
            vpp.Layers.Add("w3d_Lines2DH");
            vpp.Layers.Add("w3d_Lines2DV");
            vpp.Layers.Add("w3d_Arrows");
            vpp.Layers.Add("w3d_SectInfo");
            vpp.Layers.Add("w3d_MH2D");
            vpp.Layers.Add("w3d_MHInfo");
            vpp.Layers.Add("w3d_Drawing");
            vpp.Layers.Add("w3d_Labels");
            SetLayerVisibility();

            // Delete section labels:
            var b = vpp.Labels.GetEnumerator();
            var L = new System.Collections.Generic.List<devDept.Eyeshot.Labels.Label>();
            while (b.MoveNext())
            {
                if (b.Current is clsLabelSect)
                {
                    L.Add(b.Current);
                }
            }
            b.Dispose();

            foreach (var a in L)
            {
                vpp.Labels.Remove(a);
            }

            vpp.Entities.UpdateBoundingBox();
            m_planMinZ = vpp.Entities.BoxMin.Z; // real minimum
            m_planMaxZ = vpp.Entities.BoxMax.Z;
            m_planCurZ = m_planMinZ + trackBarPlan.Value / 1000d * (m_planMaxZ - m_planMinZ);
            double Z = m_planCurZ + LINESOVERPLANOFFSET;
            var S = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Line>(); // Horizontal Main Lines
            var SDim = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Line>(); // Vertical Main Lines 
            var arrowLines = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Line>(); // Arrows Lines
            var Tw = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Text>();
            var T2 = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Text>();
            var C = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Circle>();
            var PL = new System.Collections.Generic.List<devDept.Eyeshot.Entities.LinearPath>();
            devDept.Geometry.Vector3D firstPoint = null;
            devDept.Geometry.Vector3D last1 = null;
            devDept.Geometry.Vector3D lastSat = null;
            devDept.Geometry.Vector3D last2 = null;
            var A = vpp.Entities.GetEnumerator();
            while (A.MoveNext())
            {
                if (A.Current is clsLineCenter)
                {
                    var lc = (clsLineCenter)A.Current;
                    clsPipe pipe = lc.m_base.m_mainPipe;
                    var je0 = lc.Vertices[0];
                    var je1 = lc.Vertices[1];
                    var l = new devDept.Eyeshot.Entities.Line(je0.X, je0.Y, Z, je1.X, je1.Y, Z); // from 3D point at Z-mid level + offset to drawing plane
                    l.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                    l.LineWeight = (float)(pipe.prefs.weightShadowLines);
                    l.Color = pipe.prefs.colShadowLines;
                    S.Add(l);
                    if (lc.m_isLowerMHLine)
                    {
                        l = new devDept.Eyeshot.Entities.Line(je1.X, je1.Y, lc.Vertices[1].Z, je1.X, je1.Y, Z);
                        l.LineWeight = 1f;
                        l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        l.Color = pipe.prefs.colShadowLines;
                        SDim.Add(l);
                        if (pipe.LowerMH is not null)
                            pipe.LowerMH.Add2D(C, PL, Tw, pipe, lc, Z);
                    }

                    if (lc.m_isFirstLine)
                    {
                        l = new devDept.Eyeshot.Entities.Line(je0.X, je0.Y, je0.Z, je0.X, je0.Y, Z);
                        l.LineWeight = 1f;
                        l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        l.Color = pipe.prefs.colShadowLines;
                        SDim.Add(l);
                        firstPoint = new devDept.Geometry.Vector3D(je0.X, je0.Y, Z);
                        lc.m_base.m_ownerPipe.m_lowerPoint = new devDept.Geometry.Point3D(je0.X, je0.Y, je0.Z);
                    }

                    if (lc.m_hasStartShadow && je0 != je1)
                    {
                        l = new devDept.Eyeshot.Entities.Line(je0.X, je0.Y, je0.Z, je0.X, je0.Y, Z);
                        l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        l.Color = System.Drawing.Color.Black; // overlapping  
                        SDim.Add(l);
                        last1 = new devDept.Geometry.Vector3D(je0.X, je0.Y, Z);
                    }

                    if (lc.m_isUpperMHLine)
                    {
                        l = new devDept.Eyeshot.Entities.Line(je1.X, je1.Y, je1.Z, je1.X, je1.Y, Z);
                        l.LineWeight = 1f;
                        l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        l.Color = pipe.prefs.colShadowLines;
                        SDim.Add(l);
                        if (pipe.UpperMH is not null)
                            pipe.UpperMH.Add2D(C, PL, Tw, pipe, lc, Z);
                    }

                    if (lc.m_hasEndShadow)
                    {
                        l = new devDept.Eyeshot.Entities.Line(je1.X, je1.Y, je1.Z, je1.X, je1.Y, Z);
                        l.LineWeight = 1f;
                        l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        l.Color = pipe.prefs.colShadowLines;
                        SDim.Add(l);
                        lastSat = new devDept.Geometry.Vector3D(je1.X, je1.Y, Z);
                        last2 = new devDept.Geometry.Vector3D(je1.X, je1.Y, Z);
                        lc.m_base.m_ownerPipe.m_upperPoint = new devDept.Geometry.Point3D(je1.X, je1.Y, je1.Z);
                        if (Operators.CompareString(lc.m_base.m_ownerPipe.IDString, "", false) != 0)
                        {
                            var vArrowStart = firstPoint - lastSat;
                            vArrowStart.Normalize();
                            var vArrowShift = new devDept.Geometry.Vector3D(-vArrowStart.Y, vArrowStart.X, vArrowStart.Z);
                            var PArrowO = lastSat + vArrowShift*pipe.RadiusM*3 + vArrowStart*FLOWARROWLEN;
                            var PArrowT = PArrowO + vArrowStart*FLOWARROWLEN;
                            var PArrowL = PArrowT - vArrowStart*FLOWARROWLEN*.5 + vArrowShift*FLOWARROWOFF*FLOWARROWOFF;
                            var PArrowR = PArrowT - vArrowStart*FLOWARROWLEN*.5 - vArrowShift*FLOWARROWOFF*FLOWARROWOFF;
                            l = new devDept.Eyeshot.Entities.Line(PArrowO, PArrowT);
                            l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.Color = pipe.prefs.colPipeName;
                            l.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.LineWeight = (float)(pipe.prefs.weightShadowLines);
                            arrowLines.Add(l);
                            l = new devDept.Eyeshot.Entities.Line(PArrowT, PArrowL);
                            l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.Color = pipe.prefs.colPipeName;
                            l.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.LineWeight = (float)(pipe.prefs.weightShadowLines);
                            arrowLines.Add(l);
                            l = new devDept.Eyeshot.Entities.Line(PArrowT, PArrowR);
                            l.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.Color = pipe.prefs.colPipeName;
                            l.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            l.LineWeight = (float)(pipe.prefs.weightShadowLines);
                            arrowLines.Add(l);

                            // pipe SectName Label:
                            if (Operators.CompareString(lc.m_base.m_ownerPipe.SectionText, "", false) != 0)
                            {
                                var _ls = new clsLabelSect(PArrowO, lc.m_base.m_ownerPipe, lc.m_base.m_mainPipe);
                                vpp.Labels.Add(_ls);
                            }

                            var vAngle = PArrowT - PArrowO;
                            double angle = vAngle.AngleInXY + System.Math.PI;
                            var BasePt = PArrowO + vArrowShift*FLOWARROWOFF*.5;
                            var tx = new devDept.Eyeshot.Entities.Text(BasePt, lc.m_base.m_ownerPipe.SectionText, pipe.prefs.text3DHeight);
                            tx.Alignment = devDept.Eyeshot.Entities.textAlignment.TopRight;
                            tx.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            tx.Color = pipe.prefs.colPipeName;
                            tx.Rotate(angle, new devDept.Geometry.Vector3D(0, 0, 1), BasePt);
                            T2.Add(tx);
                        }
                    }
                }
            }

            A.Dispose();
            var q = S.GetEnumerator();
            while (q.MoveNext())
                vpp.Entities.Add(q.Current, "w3d_Lines2DH");
            q.Dispose();
            var q2 = SDim.GetEnumerator();
            while (q2.MoveNext())
                vpp.Entities.Add(q2.Current, "w3d_Lines2DV"); // shadow 
            q2.Dispose();
            var qa = arrowLines.GetEnumerator();
            while (qa.MoveNext())
                vpp.Entities.Add(qa.Current, "w3d_Arrows");
            qa.Dispose();
            var q4 = T2.GetEnumerator();
            while (q4.MoveNext())
                vpp.Entities.Add(q4.Current, "w3d_SectInfo");
            q4.Dispose();
            var q5 = C.GetEnumerator();
            while (q5.MoveNext())
                vpp.Entities.Add(q5.Current, "w3d_MH2D");
            q5.Dispose();
            var q6 = PL.GetEnumerator();
            while (q6.MoveNext())
                vpp.Entities.Add(q6.Current, "w3d_MH2D");
            q6.Dispose();
            var q3 = Tw.GetEnumerator();
            while (q3.MoveNext())
                vpp.Entities.Add(q3.Current, "w3d_MHInfo");
            q3.Dispose();
        }

        internal void SceneUpdatePipeChange(double distM)
        {
            // Pipe Change
            SetButtonsAndMenus();
            if (m_currentMain is not null && btnPlanScaleXY.Checked == false && m_currentPipe is not null)
            {
                var b = clsPipe.mainPipeList.GetEnumerator();
                while (b.MoveNext())
                {
                    var main = b.Current;
                    main.SetCurrent(ref m_currentPipe, m_currentID);
                    if (main == m_currentPipe)
                    {
                        m_currentMain = m_currentPipe;
                        main.UpdateDistance(this, vpp, m_currentPipe, distM, ref m_crawler, ref m_currentSats, ref m_currentBendAngleDeg);
                        if (m_currentSats is not null && m_currentSats.Count > 0)
                            btnSat.Enabled = true;
                        else
                        {
                            btnSat.Enabled = false;
                            m_currentSatNum = 0;
                        }

                        btnIncDist.Enabled = m_currentPipe.LengthM != m_currentDistM;
                        btnDecDist.Enabled = m_currentDistM != 0d | m_currentPipe.m_parentSegment is not null;
                        btnMainRotateZ.Enabled = (btnSat.Enabled | m_currentBendAngleDeg > 0d | !btnDecDist.Enabled) & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
                    }
                }

                b.Dispose();
                var be0x = vpp.Labels.GetEnumerator();
                while (be0x.MoveNext())
                {
                    var l = be0x.Current;
                    if (l is clsLabelObs)
                    {
                        l.Visible = ((clsLabelObs)l).m_ownerPipe == m_currentPipe & mnuShowObsCodes.Checked;
                    }
                }

                be0x.Dispose();
            }
        }

        private void SceneUpdateDistChange()
        {
            // Distance Change
            SetButtonsAndMenus();
            if (m_currentMain is not null && btnPlanScaleXY.Checked == false && m_currentPipe is not null)
            {
                m_currentMain.UpdateDistance(this, vpp, m_currentPipe, m_currentDistM, ref m_crawler, ref m_currentSats, ref m_currentBendAngleDeg);
                Text = "AlnoLor: [" + m_currentPipe.SectCntr + "." + m_currentPipe.InspCntr + "] " + m_currentPipe.SectName + " " + Conversions.ToString(Strings.Chr(216)) + Math.Round(m_currentPipe.RadiusM * 2d * 1000d) + ", " + m_crawler.m_ObsText;
                bool satFound = false;
                if (m_currentSats is not null && m_currentSats.Count > 0)
                {
                    btnSat.Enabled = false;
                    var c = m_currentSats.GetEnumerator();
                    while (c.MoveNext())
                    {
                        var s = c.Current;
                        if (Operators.CompareString(s.IDString, "", false) != 0)
                        {
                            btnSat.Enabled = true;
                            satFound = true;
                            break;
                        }
                    }

                    c.Dispose();
                }
                // no satellite connections
                else
                {
                    btnSat.Enabled = false;
                    if (m_currentDistM == 0d && m_currentPipe.LowerMH is not null)
                    {
                        if (m_currentPipe.LowerMH.InPipeList.Count > 1)
                            btnSat.Enabled = true;
                    }
                    else if (m_currentDistM == m_currentPipe.LengthM && m_currentPipe.UpperMH is not null)
                    {
                        if (m_currentPipe.UpperMH.InPipeList.Count > 1)
                            btnSat.Enabled = true;
                    }

                    m_currentSatNum = 0;
                }

                btnIncDist.Enabled = m_currentPipe.LengthM != m_currentDistM | (m_currentMain.UpperMH is not null && m_currentMain.UpperMH.InPipeList.Count != 0);
                btnDecDist.Enabled = m_currentDistM != 0d | m_currentPipe.m_parentSegment is not null | (m_currentMain.LowerMH is not null && m_currentMain.LowerMH.OutPipe is not null);
                btnMainRotateZ.Enabled = (satFound | m_currentBendAngleDeg > 0d | m_currentDistM == 0d & m_currentPipe == m_currentMain | m_currentDistM == m_currentPipe.LengthM & m_currentPipe == m_currentMain) & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
                if (clsW3D.frmP.Pic1.Image is not null)
                {
                    clsW3D.frmP.Pic1.Image.Dispose();
                    clsW3D.frmP.Pic1.Image = null;
                }

                if (clsW3D.frmP.Pic2.Image is not null)
                {
                    clsW3D.frmP.Pic2.Image.Dispose();
                    clsW3D.frmP.Pic2.Image = null;
                }

                if (mnuShowObsPics.Checked && (Operators.CompareString(m_crawler.m_Pic1, "", false) != 0 | Operators.CompareString(m_crawler.m_Pic2, "", false) != 0))
                {
                    bool flag = ActiveForm == this;
                    if (Operators.CompareString(m_crawler.m_Pic1, "", false) != 0)
                    {
                        clsW3D.frmP.Pic1.Image = Image.FromFile(m_crawler.m_Pic1);
                        clsW3D.frmP.Pic1.Visible = true;
                    }
                    else
                    {
                        clsW3D.frmP.Pic1.Visible = false;
                    }

                    if (Operators.CompareString(m_crawler.m_Pic2, "", false) != 0)
                    {
                        clsW3D.frmP.Pic2.Image = Image.FromFile(m_crawler.m_Pic2);
                        clsW3D.frmP.Pic2.Visible = true;
                    }
                    else
                    {
                        clsW3D.frmP.Pic2.Visible = false;
                    }

                    clsW3D.frmP.Text = m_crawler.m_ObsText;
                    clsW3D.frmP.SetPictureSize();
                    clsW3D.frmP.Show();
                    clsW3D.frmP.Invalidate();
                    if (flag)
                        Focus();
                }
                else
                {
                    clsW3D.frmP.Hide();
                }

                vpp.Invalidate();
            }
        }

        private void SetButtonsAndMenus()
        {
            btnPhoto.Enabled = m_currentMain is not null;
            btnPrint.Enabled = m_currentMain is not null;
            btnExport.Enabled = m_currentMain is not null;
            btnPlanOpen.Enabled = m_currentMain is not null & m_planBlockRef is null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnPlanRemove.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnPlanScaleXY.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnPlanMoveXY.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnPlanRotate90.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnMainRotateZ.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnRootMoveXY.Enabled = m_planBlockRef is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnPrefs.Enabled = m_currentMain is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            trackBarPlan.Enabled = m_planBlockRef is not null & m_currentMain is not null;
            btnIncDist.Enabled = m_planBlockRef is not null & m_currentMain is not null;
            btnDecDist.Enabled = m_planBlockRef is not null & m_currentMain is not null;
            btnSat.Enabled = m_planBlockRef is not null & m_currentMain is not null;
            btnEnterLabel.Enabled = m_currentMain is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            btnDrawCircle.Enabled = m_currentMain is not null & clsW3D.m_startApp != clsW3D.enmAppStarter.VIEWER;
            mnuContext.Enabled = m_currentMain is not null;
        }
    }
}
