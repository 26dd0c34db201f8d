using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void btnRotateDown_Click(object sender, System.EventArgs e)
        {
            devDept.Geometry.Vector3D V1, V2;
            var E = new double[4, 4];

            V2 = modAlnoLor.VectorFromPoint(vpp.Camera.Target - vpp.Camera.Location);
            V2.Normalize();
            vpp.Camera.Rotation.ToMatrix(ref E);
            var tempVector3D = new devDept.Geometry.Vector3D(E[0, 2], E[1, 2], E[2, 2]);
            tempVector3D.Normalize();
            V1 = tempVector3D;

            V1 = devDept.Geometry.Vector3D.Cross(V2, V1);
         
            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)) // smaller increment
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(V1, 0.01) * vpp.Camera.Rotation;
            }
            else
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(V1, m_angleIncrement) * vpp.Camera.Rotation;
            }

            vpp.Camera.UpdateLocation();

            vpp.AdjustNearAndFarPlanes();
            vpp.Invalidate();
            vpp.Focus();
        }

        private void btnRotateLeft_Click(object sender, System.EventArgs e)
        {
            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)) // smaller increment
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(devDept.Geometry.Vector3D.AxisZ, -0.01) * vpp.Camera.Rotation;
            }
            else
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(devDept.Geometry.Vector3D.AxisZ, -m_angleIncrement) * vpp.Camera.Rotation;
            }

            vpp.Camera.UpdateLocation();

            vpp.AdjustNearAndFarPlanes();
            vpp.Invalidate();
            vpp.Focus();
        }

        private void btnRotateRight_Click(object sender, System.EventArgs e)
        {
            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)) // smaller increment
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(devDept.Geometry.Vector3D.AxisZ, 0.01) * vpp.Camera.Rotation;
            }
            else
            {
                vpp.Camera.Rotation = new devDept.Geometry.Quaternion(devDept.Geometry.Vector3D.AxisZ, m_angleIncrement) * vpp.Camera.Rotation;
            }

            vpp.Camera.UpdateLocation();

            vpp.AdjustNearAndFarPlanes();
            vpp.Invalidate();
            vpp.Focus();
        }

        private void btnDecDist_Click(object sender, System.EventArgs e)
        {
            Backward();
            vpp.Focus();
        }

        private void btnIncDist_Click(object sender, System.EventArgs e)
        {
            Forward();
            vpp.Focus();
        }

        private void btnSat_Click(object sender, System.EventArgs e)
        {
            EnterSat(true);
        }

        private void btnOpenProject_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            dlgOpen.Filter = "w3d, xml|*.w3d;*.xml";
            dlgOpen.DefaultExt = "xml";
            dlgOpen.CheckFileExists = true;
            if (dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (Load_W3D_or_XML(dlgOpen.FileName, true))
                {
                    PosChange(CurrentID, CurrentDistM, true);
                    CameraLoad(m_currentMain.config);
                }
            }
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            var dlg = new dlgExp();
            clsW3D.translator.Translate(dlg);
            dlg.ShowDialog(this);
            Load_W3D_or_XML(clsW3D.ProjectFI.FullName, true);
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            System.Drawing.Rectangle rect;
            devDept.Eyeshot.backgroundStyleType style = default;
            style = vpp.Background.Style;
            vpp.Background.Style = devDept.Eyeshot.backgroundStyleType.None;
            vpp.PrintResolution = m_currentMain.prefs.printDPI;
            vpp.PageSetup();
            rect = System.Windows.Forms.Screen.GetWorkingArea(this);
            vpp.PrintPreview(rect.Size);
            vpp.Background.Style = style;
            vpp.Invalidate();
        }

        private void btnPhoto_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            var dlg = new dlgPic(this);
            clsW3D.translator.Translate(dlg);
            dlg.ShowDialog(this);
        }

        private void btnPlanOpen_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            dlgOpen.Filter = "jpg, bmp, png, gif, tiff, exif, dxf|*.jpg;*.jpeg;*.gif;*.exif;*.tiff;*.bmp;*.png;*.dxf";
            dlgOpen.DefaultExt = "jpg";

            bool flag = dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            if (flag)
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                vpp.Entities.Clear();
                vpp.Blocks.Clear();
                vpp.Materials.Clear();
                vpp.Labels.Clear();
                m_planBlockRef = null;
                m_planBlock = null;
                m_planTransform = null;
                m_planCurZ = 0.0;

                System.GC.Collect();

                var info = new System.IO.FileInfo(dlgOpen.FileName);
                m_planFI = new System.IO.FileInfo(clsW3D.w3dPath + @"\" + info.Name);

                flag = !m_planFI.Exists;
                if (flag)
                {
                    System.IO.File.Copy(dlgOpen.FileName, m_planFI.FullName, true);
                    m_planFI.Refresh();
                }

                flag = !(clsW3D.projectConfig == null);
                if (flag)
                    SavePlanInfo(clsW3D.projectConfig);

                foreach (var p in clsPipe.mainPipeList)
                    SavePlanInfo(p.config);

                flag = m_planFI.Exists;
                if (flag)
                    LoadPlan();
                else
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("btnOpenPlan_Click: Failed to copy plan file: " + dlgOpen.FileName + " to " + m_planFI.FullName, Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
                }

                SceneBuild();
                PosChange(CurrentID, CurrentDistM, false);

                Cursor = System.Windows.Forms.Cursors.Default;
            }

            SetButtonsAndMenus();
            vpp.ZoomFit();
            vpp.Invalidate();
        }

        private void btnPlanRemove_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            if ((m_planFI != null) && (m_planFI.Exists))
            {

                try
                {
                    bool flag = System.Windows.Forms.MessageBox.Show(this, MBRemovePlan.Text, "AlnoLor", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
                    if (flag)
                    {
                        vpp.Entities.Clear();
                        vpp.Blocks.Clear();
                        vpp.Materials.Clear();
                        vpp.Labels.Clear();
                        m_planBlockRef = null;
                        m_planBlock = null;
                        flag = !(m_planImg == null);
                        if (flag)
                        {
                            m_planImg.Dispose();
                            m_planImg = null;
                        }
                        m_planTransform = null;
                        m_planCurZ = 0.0;
                        m_planFI = null;
                        System.GC.Collect();
                        flag = !(clsW3D.projectConfig == null);
                        if (flag)
                            SavePlanInfo(clsW3D.projectConfig);
                        foreach (var p in clsPipe.mainPipeList)
                            SavePlanInfo(p.config);
                        SceneBuild();
                        PosChange(CurrentID, CurrentDistM, true);
                        SetButtonsAndMenus();
                        vpp.ZoomFit();
                        vpp.Invalidate();
                    }
                }
                catch (System.Exception ex)
                {
                    TORLATIX.Core.clsMB.ErrMsg("Exception in frmMain.btnRemovePlan_Click: " + ex.ToString());
                }
            }
        }

        private void btnUndo_Click(object sender, System.EventArgs e)
        {
            UndoTransform();
        }

        private void btnPlanRotate90_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, enmUndoType.PlanRotateZ, 90.0 * Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Interaction.IIf((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control), 1, -1))), true);
        }

        private void btnPlanScaleXY_Click(object sender, System.EventArgs e)
        {
            btnDrawCircle.Checked = false;
            if (btnPlanScaleXY.Checked)
            {
                bool flag = System.Windows.Forms.MessageBox.Show(this, MBScaleXY.Text, "AlnoLor", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK;
                if (flag)
                {
                    Statusbar.Text = HowToScale.Text;
                    m_firstClick = null;
                    flag = m_planBlockRef == null;
                    if (flag)
                        btnPlanScaleXY.Checked = false;
                    btnPlanMoveXY.Checked = false;
                    btnMainRotateZ.Checked = false;
                    btnRootMoveXY.Checked = false;
                }
                else
                {
                    btnPlanScaleXY.Checked = false;
                }
            }
            else
            {
                Statusbar.Text = HowToControlEyeshot.Text;
            }
        }

        private void btnDrawCircle_Click(object sender, System.EventArgs e)
        {
            bool flag = btnDrawCircle.Checked;
            if (flag)
            {
                btnEnterLabel.Checked = false;
                m_centerCircle = null;
                flag = m_planBlockRef == null;
                if (flag)
                    btnDrawCircle.Checked = false;
            }
            else
                btnDrawCircle.Checked = false;

            Statusbar.Text = HowToControlEyeshot.Text;
        }

        private void btnEnterLabel_Click(object sender, System.EventArgs e)
        {
            bool flag = btnEnterLabel.Checked;
            if (flag)
            {
                btnDrawCircle.Checked = false;
                flag = vpp.Layers.IndexOf("w3d_Labels") < 0;
                if (flag)
                {
                    vpp.Layers.Add("w3d_Labels");
                    vpp.Refresh();
                }
                flag = m_planBlockRef == null;
                if (flag)
                    btnEnterLabel.Checked = false;
            }
            else
                btnEnterLabel.Checked = false;

            Statusbar.Text = HowToControlEyeshot.Text;
        }

        private void btnPlanMoveXY_Click(object sender, System.EventArgs e)
        {
            if (btnPlanMoveXY.Checked)
            {
                Statusbar.Text = "";
                btnPlanScaleXY.Checked = false;
                btnMainRotateZ.Checked = false;
                btnRootMoveXY.Checked = false;
                btnDrawCircle.Checked = false;
            }
            else
            {
                Statusbar.Text = HowToControlEyeshot.Text;
            }
        }

        private void btnRootMoveXY_Click(object sender, System.EventArgs e)
        {
            ActionRootMoveXY();
            btnDrawCircle.Checked = false;
        }

        private void btnMainRotateZ_Click(object sender, System.EventArgs e)
        {
            ActionMainRotateZ();
            btnDrawCircle.Checked = false;
        }

        private void btnPrefs_Click(object sender, System.EventArgs e)
        {
            clsPipe p;

            bool flag = !(clsW3D.prefs == null);
            if (flag)
            {
                var frm = new dlgPrefs(ref m_currentMain.prefs);
                clsW3D.translator.Translate(frm);
                frm.chkApplyToAll.Enabled = !(clsW3D.projectConfig == null);
                flag = frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK;
                if (flag)
                {
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    m_currentMain.prefs.Save(m_currentMain.config);
                    flag = frm.chkSaveStandard.Checked;
                    if (flag)
                        m_currentMain.prefs.Save(clsW3D.programConfig);
                    flag = frm.chkApplyToAll.Checked & !(clsW3D.projectConfig == null);
                    if (flag)
                    {
                        foreach (var p_loopVariable in clsPipe.mainPipeList)
                        {
                            p = p_loopVariable;
                            m_currentMain.prefs.Save(p.config);
                            p.prefs.Load(p.config, null);
                        }
                    }
                    SceneBuild();
                    ApplyMinDXFColor();
                    PosChange(CurrentID, CurrentDistM, true);
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            var dlg = new dlgAbout(this);
            clsW3D.translator.Translate(dlg);
            dlg.ShowDialog();
        }

        private void vpp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            clsLabelText lab;
            clsLabelText circ;

            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                try
                {
                    vpp.ZoomFit();
                    vpp.Invalidate();
                }
                catch (System.Exception)
                {
                    ViewPersp();
                    vpp.ZoomFit();
                    vpp.Invalidate();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                if (m_videoMode)
                {
                    m_videoMode = false;
                }
                else if (ToolStrip1.Visible)
                    mnuContext.Show(vpp, 0, ToolStrip1.Height);
                else
                    mnuContext.Show(vpp, 0, 0);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.D && e.Control && e.Alt)
            {
                m_videoMode = true;
                while (m_videoMode)
                {
                    vpp.Camera.Rotation = new devDept.Geometry.Quaternion(devDept.Geometry.Vector3D.AxisZ, -1.0) * vpp.Camera.Rotation;
                    vpp.Camera.UpdateLocation();
                    vpp.AdjustNearAndFarPlanes();
                    vpp.Invalidate();
                    Delay(0.1);
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                if (vpp.DisplayMode == devDept.Eyeshot.viewportDisplayType.Rendered)
                    vpp.DisplayMode = devDept.Eyeshot.viewportDisplayType.Shaded;
                else if (vpp.DisplayMode == devDept.Eyeshot.viewportDisplayType.Shaded)
                    vpp.DisplayMode = devDept.Eyeshot.viewportDisplayType.Wireframe;
                else if (vpp.DisplayMode == devDept.Eyeshot.viewportDisplayType.Wireframe)
                    vpp.DisplayMode = devDept.Eyeshot.viewportDisplayType.Rendered;
                vpp.Invalidate();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F10)
            {
                vpp.BoundingBox.Visible = !vpp.BoundingBox.Visible;
                vpp.Invalidate();
                this.Invalidate();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Z && e.Control)
            {
                if (btnEnterLabel.Checked)
                {
                    if (m_LabelStack.Count > 0)
                    {
                        this.TopMost = false;
                        lab = m_LabelStack.Pop();
                        if (vpp.Entities.Contains(lab.Entity))
                            vpp.Entities.Remove(lab.Entity);
                        if (vpp.Labels.Contains(lab.Label))
                            vpp.Labels.Remove(lab.Label);
                        this.Invalidate();
                        vpp.Refresh();
                        this.TopMost = mnuTopmost.Checked;
                    }
                }
                else if (btnDrawCircle.Checked)
                {
                    if (m_CircleStack.Count > 0)
                    {
                        this.TopMost = false;
                        circ = m_CircleStack.Pop();
                        if (vpp.Entities.Contains(circ.Entity))
                            vpp.Entities.Remove(circ.Entity);
                        if (vpp.Labels.Contains(circ.Label))
                            vpp.Labels.Remove(circ.Label);
                        this.Invalidate();
                        vpp.Refresh();
                        this.TopMost = mnuTopmost.Checked;
                    }
                }
                else
                {
                    btnUndo.Checked = true;
                    this.Invalidate();
                    UndoTransform();
                    btnUndo.Checked = false;
                    this.Invalidate();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.R)
            {
                if (btnMainRotateZ.Enabled)
                {
                    btnMainRotateZ.Checked = !btnMainRotateZ.Checked;
                    ActionMainRotateZ();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.T)
            {
                if (btnRootMoveXY.Enabled)
                {
                    btnRootMoveXY.Checked = !btnRootMoveXY.Checked;
                    ActionRootMoveXY();
                }
            }
        }

        private void vpp_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            devDept.Geometry.Point3D pnt = new devDept.Geometry.Point3D();

            var cPoint = new System.Drawing.Point(checked(e.X + 6), checked(e.Y - 6));

            clsVPP v = vpp;
            int ent_id = v.GetEntityUnderMouseCursor(cPoint);
            if (ent_id >= 0)
            {
                devDept.Eyeshot.Entities.Entity entity = vpp.Entities[ent_id];
                if (entity is clsSegment)
                {
                    clsSegment segment = (clsSegment)entity;
                    vpp.ScreenToWorld(e.Location, new devDept.Geometry.Plane(segment.m_dxfLine.Vertices[0], segment.m_up), out pnt);
                    if(pnt is null)
                    {
                        devDept.Geometry.Vector3D saveV = devDept.Geometry.Vector3D.Cross(segment.m_up, segment.m_direction);
                        vpp.ScreenToWorld(e.Location, new devDept.Geometry.Plane(segment.m_dxfLine.Vertices[0], saveV), out pnt);
                    }
                    if(!(pnt is null))
                    { 
                        if ((new devDept.Eyeshot.Entities.Line(segment.m_dxfLine.StartPoint, pnt).Length() <
                            new devDept.Eyeshot.Entities.Line(pnt, segment.m_dxfLine.EndPoint).Length()))
                            PosChange(segment.First.IDString, segment.m_distanceAtStart);
                        else
                        {
                            PosChange(segment.First.IDString, segment.m_distanceAtStart + segment.m_lengthSegment);
                        }
                    }
                }
                else if (entity is clsPipe)
                {
                    clsPipe pipe = (clsPipe)entity;
                    vpp.ScreenToWorld(e.Location, new devDept.Geometry.Plane(pipe.m_dxfLine.Vertices[0], pipe.m_up), out pnt);
                    if (pnt is null)
                    {
                        devDept.Geometry.Vector3D saveV = devDept.Geometry.Vector3D.Cross(pipe.m_up, pipe.m_direction);
                        vpp.ScreenToWorld(e.Location, new devDept.Geometry.Plane(pipe.m_dxfLine.Vertices[0], saveV), out pnt);
                    }
                    if (!(pnt is null))
                    {
                        if ((new devDept.Eyeshot.Entities.Line(pipe.m_dxfLine.StartPoint, pnt).Length() <
                            new devDept.Eyeshot.Entities.Line(pnt, pipe.m_dxfLine.EndPoint).Length()))
                            PosChange(pipe.IDString, pipe.m_distanceAtStart);
                        else
                        {
                            PosChange(pipe.IDString, pipe.m_distanceAtStart + pipe.m_lengthSegment);
                        }
                    }
                }
            }
        }
    }
}
