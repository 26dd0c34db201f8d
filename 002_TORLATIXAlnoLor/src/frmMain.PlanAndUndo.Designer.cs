using System;
using System.IO;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using TORLATIX.Tech;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        internal void SetLayerVisibility()
        {
            LayerList layers = vpp.Layers;
            if (mnuLayerPipes.Checked)
                layers.TurnOn("w3d_Pipe3D");
            else
                layers.TurnOff("w3d_Pipe3D");

            if (mnuLayerLines.Checked)
                layers.TurnOn("w3d_Lines3D");
            else
                layers.TurnOff("w3d_Lines3D");

            if (mnuLayerShadows.Checked)
            {
                layers.TurnOn("w3d_Lines2DH");
                layers.TurnOn("w3d_Lines2DV");
                layers.TurnOn("w3d_MH2D");
            }
            else
            {
                layers.TurnOff("w3d_Lines2DH");
                layers.TurnOff("w3d_Lines2DV");
                layers.TurnOff("w3d_MH2D");
            }

            if (mnuLayerMH.Checked)
                layers.TurnOn("w3d_MH3D");
            else
                layers.TurnOff("w3d_MH3D");

            if (mnuLayerCamera.Checked)
                layers.TurnOn("w3d_Camera");
            else
                layers.TurnOff("w3d_Camera");

            if (mnuLayerPlan.Checked)
                layers.TurnOn("w3d_Plan");
            else
                layers.TurnOff("w3d_Plan");

            if (mnuLayerFlow.Checked)
                layers.TurnOn("w3d_Arrows");
            else
                layers.TurnOff("w3d_Arrows");

            if (mnuLayerSectInfo.Checked)
                layers.TurnOn("w3d_SectInfo");
            else
                layers.TurnOff("w3d_SectInfo");

            if (mnuLayerMHInfo.Checked)
                layers.TurnOn("w3d_MHInfo");
            else
                layers.TurnOff("w3d_MHInfo");

            if (mnuLayerMHInfo.Checked)
                layers.TurnOn("w3d_Drawing");
            else
                layers.TurnOff("w3d_Drawing");

            if (mnuLayerMHInfo.Checked)
                layers.TurnOn("w3d_Labels");
            else
                layers.TurnOff("w3d_Labels");
        }

        internal void SetTranslatedStrings()
        {
            Statusbar.Text = HowToControlEyeshot.Text;
            mnuShowBar.Text = ShowStatusbar.Text;
            mnuShowStrip.Text = ShowToolbar.Text;
            mnuShowMoveButtons.Text = ShowMoveButtons.Text;
            mnuShowNavigationButtons.Text = ShowNavButtons.Text;
            mnuShowViewButtons.Text = ShowViewButtons.Text;
            mnuShowPlanSlider.Text = ShowPlanSlider.Text;

            mnuLayer.Text = VisibleLayer.Text;
            mnuLayerPipes.Text = LayerPipes.Text;
            mnuLayerLines.Text = LayerLines.Text;
            mnuLayerShadows.Text = LayerGroundLines.Text;
            mnuLayerMH.Text = LayerMH.Text;
            mnuLayerCamera.Text = LayerCamera.Text;
            mnuLayerPlan.Text = LayerPlan.Text;
            mnuLayerFlow.Text = LayerFlow.Text;
            mnuLayerSectInfo.Text = LayerSectInfo.Text;
            mnuLayerMHInfo.Text = LayerMHInfo.Text;

            mnuLabels.Text = VisibleLabels.Text;
            mnuShowObsCodes.Text = ShowObsCodes.Text;
            mnuShowObsText.Text = ShowObsText.Text;
            mnuShowSectCounter.Text = ShowSectCounter.Text;
            mnuShowSectNames.Text = ShowSectNames.Text;
            mnuShowSectDiameter.Text = ShowSectDiameter.Text;
            mnuShowMHInfo.Text = ShowMHInfos.Text;
            mnuShowObsPics.Text = ShowObsPics.Text;

            mnuTopmost.Text = AlwaysOnTop.Text;

            m_ttBtnViewPersp = new ToolTip();
            m_ttBtnViewPersp.SetToolTip(btnViewPersp, ttViewPersp.Text);
            m_ttBtnViewOrthoTop = new ToolTip();
            m_ttBtnViewPersp.SetToolTip(btnViewOrthoTop, ttViewOrthoTop.Text);
            m_ttBtnViewOrthoFront = new ToolTip();
            m_ttBtnViewPersp.SetToolTip(btnViewOrthoFront, ttViewOrthoFront.Text);
            m_ttBtnViewOrthoSide = new ToolTip();
            m_ttBtnViewPersp.SetToolTip(btnViewOrthoSide, ttViewOrthoSide.Text);

            m_ttBtnIncDist = new ToolTip();
            m_ttBtnIncDist.SetToolTip(btnIncDist, ttIncDist.Text);
            m_ttBtnDecDist = new ToolTip();
            m_ttBtnDecDist.SetToolTip(btnDecDist, ttDecDist.Text);
            m_ttBtnEnterSat = new ToolTip();
            m_ttBtnEnterSat.SetToolTip(btnSat, ttEnterSat.Text);
            m_ttOptiZoom = new ToolTip();
            m_ttOptiZoom.SetToolTip(btnReset, ttOptiZoom.Text);

            m_ttForeward = new ToolTip();
            m_ttForeward.SetToolTip(btnMoveForward, ttForward.Text);
            m_ttBackwards = new ToolTip();
            m_ttBackwards.SetToolTip(btnMoveBack, ttBackwards.Text);
            m_ttUp = new ToolTip();
            m_ttUp.SetToolTip(btnMoveUp, ttUp.Text);
            m_ttDown = new ToolTip();
            m_ttDown.SetToolTip(btnMoveDown, ttDown.Text);
            m_ttLeft = new ToolTip();
            m_ttLeft.SetToolTip(btnMoveLeft, ttLeft.Text);
            m_ttRight = new ToolTip();
            m_ttRight.SetToolTip(btnMoveRight, ttRight.Text);

            m_ttRotUp = new ToolTip();
            m_ttRotUp.SetToolTip(btnRotateUp, ttRotUp.Text);
            m_ttRotDown = new ToolTip();
            m_ttRotDown.SetToolTip(btnRotateDown, ttRotDown.Text);
            m_ttRotLeft = new ToolTip();
            m_ttRotLeft.SetToolTip(btnRotateLeft, ttRotLeft.Text);
            m_ttRotRight = new ToolTip();
            m_ttRotRight.SetToolTip(btnRotateRight, ttRotRight.Text);

            m_ttPlanSlider = new ToolTip();
            m_ttPlanSlider.SetToolTip(trackBarPlan, ttPlanSlider.Text);
        }

        internal void StoreMainOffetsRecursive()
        {
            foreach (clsPipe rootPipe in clsPipe.rootPipeList)
            {
                if (rootPipe.LowerMH == null)
                    rootPipe.StoreMainOffetsRecursive(rootPipe.MainOffset);
                else
                {
                    foreach (clsPipe upstream in rootPipe.LowerMH.InPipeList)
                        upstream.StoreMainOffetsRecursive(rootPipe.MainOffset);
                }
            }
        }

        internal void SaveAndCloseProject()
        {
            m_videoMode = false;
            try
            {
                {
                    var withBlock = clsW3D.programConfig;
                    if (withBlock != null)
                    {
                        withBlock.Set("form", "top", Top);
                        withBlock.Set("form", "left", Left);
                        withBlock.Set("form", "height", Height);
                        withBlock.Set("form", "width", Width);

                        if (clsW3D.frmP.Created)
                        {
                            withBlock.Set("formPic", "top", clsW3D.frmP.Top);
                            withBlock.Set("formPic", "left", clsW3D.frmP.Left);
                            withBlock.Set("formPic", "height", clsW3D.frmP.Height);
                            withBlock.Set("formPic", "width", clsW3D.frmP.Width);
                        }

                        withBlock.Set("view", "strip", mnuShowStrip.Checked);
                        withBlock.Set("view", "bar", mnuShowBar.Checked);
                        withBlock.Set("view", "buttons", mnuShowViewButtons.Checked);
                        withBlock.Set("view", "move", mnuShowMoveButtons.Checked);
                        withBlock.Set("view", "navigate", mnuShowNavigationButtons.Checked);

                        withBlock.Set("view", "planSlider", mnuShowPlanSlider.Checked);

                        withBlock.Set("view", "LayerPipes", mnuLayerPipes.Checked);
                        withBlock.Set("view", "LayerLines", mnuLayerLines.Checked);
                        withBlock.Set("view", "LayerShadows", mnuLayerShadows.Checked);
                        withBlock.Set("view", "LayerMH", mnuLayerMH.Checked);
                        withBlock.Set("view", "LayerCamera", mnuLayerCamera.Checked);
                        withBlock.Set("view", "LayerPlan", mnuLayerPlan.Checked);
                        withBlock.Set("view", "LayerFlow", mnuLayerFlow.Checked);
                        withBlock.Set("view", "LayerSectInfo", mnuLayerSectInfo.Checked);
                        withBlock.Set("view", "LayerMHInfo", mnuLayerMHInfo.Checked);
                        withBlock.Set("view", "obsCodes", mnuShowObsCodes.Checked);
                        withBlock.Set("view", "obsText", mnuShowObsText.Checked);
                        withBlock.Set("view", "sectCounter", mnuShowSectCounter.Checked);
                        withBlock.Set("view", "sectNames", mnuShowSectNames.Checked);
                        withBlock.Set("view", "sectDiameter", mnuShowSectDiameter.Checked);
                        withBlock.Set("view", "showMHInfo", mnuShowMHInfo.Checked);
                        withBlock.Set("view", "showObsPics", mnuShowObsPics.Checked);
                        withBlock.Set("view", "topmost", mnuTopmost.Checked);
                        withBlock.Set("view", "language", clsW3D.translator.GetCurrentLanguage());
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.ClearProjectError();
            }

            if (clsW3D.projectConfig != null)
            {
                CameraSave(clsW3D.projectConfig);
                SavePlanInfo(clsW3D.projectConfig);
                clsW3D.projectConfig = null;
            }

            foreach (clsPipe currPipe in clsPipe.mainPipeList)
            {
                CameraSave(currPipe.config);
                SavePlanInfo(currPipe.config);
                currPipe.config = null;
            }

            vpp.Entities.Clear();
            vpp.Blocks.Clear();
            vpp.Materials.Clear();
            vpp.Labels.Clear();

            m_crawler = null;
            m_currentMain = null;
            clsPipe.mainPipeList.Clear();
            clsPipe.rootPipeList.Clear();
            clsMH.mhList.Clear();

            if (m_planImg != null)
            {
                m_planImg.Dispose();
                m_planImg = null;
            }

            m_planFI = null;
            m_planBlockRef = null;
            m_planBlock = null;
            m_planPic = null;

            clsW3D.ProjectFI = null;

            System.GC.Collect();
            vpp.Invalidate();
        }

        internal void DeleteSceneGraph()
        {
            m_videoMode = false;
            CameraSave(clsW3D.projectConfig);

            foreach (clsPipe currPipe in clsPipe.mainPipeList)
                CameraSave(currPipe.config);

            vpp.Entities.Clear();
            vpp.Labels.Clear();
            clsPipe.mainPipeList.Clear();
            clsPipe.rootPipeList.Clear();
            clsMH.mhList.Clear();

            System.GC.Collect();
            vpp.Invalidate();
        }

        internal void DoTransform(clsUndoStep transformStep, bool saveAsUndoStep = true)
        {
            double a;
            double b;

            if (saveAsUndoStep)
            {
                clsW3D.UndoSteps.Insert(0, transformStep);
                btnUndo.Enabled = true;
            }

            if ((transformStep.pipe != m_currentPipe) | (transformStep.distM != m_currentDistM))
                PosChange(transformStep.pipe.IDString, transformStep.distM, transformStep.pipe != m_currentPipe);

            if (transformStep.type == enmUndoType.AngleChangeZ)
            {
                clsW3D.SendMsg("ANGLECHANGE", Conversions.ToString(Math.Round(transformStep.z, 2)));
                btnMainRotateZ.Checked = false;
            }
            else if (transformStep.type == enmUndoType.MainRotateZ)
            {
                if (transformStep.rotationIsAtUpperEnd)
                {
                    m_currentMain.ChangeClockAngle(transformStep.z);
                    a = Utility.DegToRad(transformStep.z);
                    b = Math.Cos(a);
                    double d = Math.Sin(a);

                    var center = new Point2D(transformStep.x * b - transformStep.y * d, transformStep.x * d + transformStep.y * b);

                    var offset = new Point2D(center.X - transformStep.x, center.Y - transformStep.y);
                    m_currentMain.m_rootPipe.MainOffset.X += offset.X;
                    m_currentMain.m_rootPipe.MainOffset.Y += offset.Y;

                    transformStep.x = center.X;
                    transformStep.y = center.Y;

                    if (m_currentMain.config != null)
                        m_currentMain.config.Set("MainPipe", "MainRotationClockH", m_currentMain.ClockH);

                }
                else
                {
                    UpdateRotationUpstreams(m_currentMain, transformStep.z, transformStep.rotationIsRecursive);
                }

                btnMainRotateZ.Checked = false;
                SceneBuild();
                PosChange(CurrentID, CurrentDistM, true);
                vpp.Invalidate();
            }
            else if (transformStep.type == enmUndoType.RootMoveXY)
            {
                {
                    var withBlock = m_currentMain.m_rootPipe;
                    withBlock.MainOffset = withBlock.MainOffset + new Vector3D(transformStep.x, transformStep.y, 0d);
                }

                btnRootMoveXY.Checked = false;
                SceneBuild();
                PosChange(CurrentID, CurrentDistM, true);
                vpp.Invalidate();
            }
            else if (transformStep.type == enmUndoType.PlanScaleXY)
            {
                m_planBlockRef.Scale(Point3D.Origin, transformStep.x, transformStep.y, 1d);
                btnPlanScaleXY.Checked = false;
                vpp.Entities.Regen();
                vpp.ZoomFit();
                vpp.Invalidate();
            }
            else if (transformStep.type == enmUndoType.PlanMoveXY)
            {
                m_planBlockRef.Translate(transformStep.x, transformStep.y, 0d);

                vpp.Cursor = Cursors.WaitCursor;
                vpp.Entities.Regen();
                vpp.Entities.UpdateBoundingBox();

                vpp.Cursor = Cursors.Default;
                btnPlanMoveXY.Checked = false;

                vpp.Invalidate();
            }
            else if (transformStep.type == enmUndoType.PlanRotateZ)
            {
                m_planBlockRef.Rotate(Utility.DegToRad(transformStep.z), new Vector3D(0d, 0d, 1d));
                vpp.Entities.Regen();
                vpp.Entities.UpdateBoundingBox();
                vpp.Invalidate();
            }
        }

        internal void UndoTransform()
        {
            if (clsW3D.UndoSteps.Count == 0)
                return;

            clsW3D.UndoSteps[0].Invert();
            DoTransform(clsW3D.UndoSteps[0], false);
            clsW3D.UndoSteps.RemoveAt(0);
            btnUndo.Enabled = clsW3D.UndoSteps.Count > 0;
        }

        internal void UpdateRotationUpstreams(clsPipe mainPipe, double angleDeg, bool recursive)
        {
            mainPipe.ChangeClockAngle(angleDeg);
            if ((recursive) && (mainPipe.UpperMH != null))
            {
                foreach (clsPipe upstream in mainPipe.UpperMH.InPipeList)
                    UpdateRotationUpstreams(upstream, angleDeg, recursive);
            }

            if (mainPipe.config != null)
                mainPipe.config.Set("MainPipe", "MainRotationClockH", mainPipe.ClockH);
        }

        private void LoadPlan()
        {
            if (m_planBlockRef == null)
            {
                if (clsW3D.projectConfig == null)
                    LoadPlanInfo(m_currentMain.config);
                else
                    LoadPlanInfo(clsW3D.projectConfig);

                if (m_planFI.Exists)
                {
                    if (clsW3D.projectConfig != null)
                    {
                        foreach (clsPipe currPipe in clsPipe.mainPipeList)
                            SavePlanInfo(currPipe.config);
                    }

                    if (Operators.CompareString(m_planFI.Extension.ToLower(), ".dxf", false) == 0)
                    {
                        try
                        {
                            var dxfDXF = new FileInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\DWGdirectX 3.2\DWGdirectX_3.02_9.dll");
                            if (!dxfDXF.Exists)
                            {
                                if (MessageBox.Show(this, InstallDXF.Text, "AlnoLor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    string dxfExePath = clsW3D.AppPath3D + @"\TORLATIX.AlnoLor.DXFModule.exe";
                                    if (System.IO.File.Exists(dxfExePath))
                                        Interaction.Shell(dxfExePath, AppWinStyle.NormalFocus, true);
                                    else
                                        MessageBox.Show("DXF Installer not found: " + dxfExePath);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Exception in LoadXML: DXF-file: " + m_planFI.FullName + "\r\nException: " + ex.ToString());
                            ProjectData.ClearProjectError();
                        }
                    }

                    MakePlan();
                    if ((Operators.CompareString(m_planFI.Extension.ToLower(), ".dxf", false) == 0) & m_planTransform.IsIdentity(0.00001d))
                    {
                        TransformPlan(m_planTransform);
                        m_planTransform.Translation(-m_planBlockRef.BoxMin.X, -m_planBlockRef.BoxMin.Y, -m_planBlockRef.BoxMin.Z);
                    }

                    TransformPlan(m_planTransform);
                }
            }
        }

        private void MakePlan()
        {
            if ((m_planBlock == null) && (vpp != null) && m_planFI.Exists)
            {
                Cursor pointer = this.Cursor;

                if (Operators.CompareString(m_planFI.Extension.ToLower(), ".dxf", false) == 0)
                {
                    try
                    {
                        Entity[] ent = null;

                        double defResolution = 0.001d;
                        unitSystemType dxfUnits = unitSystemType.unitSystemMeters;
                        vpp.ReadAutodesk(m_planFI.FullName, "", defResolution, ref ent, ref dxfUnits);

                        if (vpp.Blocks.Contains(m_planBlock))
                            vpp.Blocks.Remove(m_planBlock);

                        if (vpp.Entities.Contains(m_planBlockRef))
                            vpp.Entities.Remove(m_planBlockRef);

                        m_planBlock = new Block("w3d_Plan");
                        m_planBlock.Entities.AddRange(ent);
                        vpp.Blocks.Add(m_planBlock);

                        ApplyMinDXFColor();

                        m_planBlockRef = new BlockReference(new Transformation(1d), "w3d_Plan");
                        m_planBlockRef.Selectable = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception in MakePlan: DXF-File: " + m_planFI.FullName + "\r\nException: " + ex.ToString());
                        ProjectData.ClearProjectError();
                    }
                }
                else
                {
                    try
                    {
                        m_planImg = new clsBMP(m_planFI.FullName);

                        int maxPixels = vpp.MaxTextureSize;
                        var cfg = clsW3D.programConfig;
                        int i = cfg.GetInt("Texture", "MaxSize", 0);
                        if (i > 0)
                            maxPixels = i;

                        if ((m_planImg.width > maxPixels) | (m_planImg.height > maxPixels))
                        {
                            double ratioH = (double)maxPixels / m_planImg.width;
                            double ratioV = (double)maxPixels / m_planImg.height;
                            double resizeRatio = Math.Min(ratioH, ratioV);
                            m_planImg.Resize(checked((int)Math.Round((m_planImg.width * resizeRatio))), checked((int)Math.Round((m_planImg.height * resizeRatio))), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                        }

                        var mat = new Material("plan");
                        mat.Texture = m_planImg.bitmap;
                        vpp.Materials.Add(mat);

                        if (m_planImg.width > m_planImg.height)
                            m_planPic = new Picture(Plane.XY, Point3D.Origin, 100d, 100d * m_planImg.height / m_planImg.width, mat.Texture);
                        else
                            m_planPic = new Picture(Plane.XY, Point3D.Origin, 100d * m_planImg.width / m_planImg.height, 100d, mat.Texture);

                        m_planPic.DrawEdge = false;
                        m_planBlock = new Block("w3d_Plan");
                        m_planBlock.Entities.Add(m_planPic);

                        vpp.Blocks.Add(m_planBlock);
                        m_planBlockRef = new BlockReference(new Transformation(1d), "w3d_Plan");
                        m_planBlockRef.Selectable = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception in MakePlan: Image file: " + m_planFI.FullName + "\r\nException: " + ex.ToString());
                        ProjectData.ClearProjectError();
                    }
                }

                this.Cursor = pointer;
            }
        }

        internal void RemovePlan()
        {
            if ((m_planBlockRef != null) && vpp.Entities.Contains(m_planBlockRef))
            {
                vpp.Entities.Remove(m_planBlockRef);
                if (vpp.Entities.Contains(m_crawler))
                    vpp.Entities.Remove(m_crawler);
            }
        }

        internal void AddPlan()
        {
            if (m_planBlockRef != null)
            {
                if ((m_crawler != null) && vpp.Entities.Contains(m_crawler))
                    vpp.Entities.Remove(m_crawler);

                vpp.Entities.UpdateBoundingBox();

                if (m_crawler != null)
                    vpp.Entities.Add(m_crawler, "w3d_Camera");

                vpp.Entities.Add(m_planBlockRef, "w3d_Plan");

                if (m_planPic != null)
                    m_planPic.MinifyingFunction = textureMinifyingFunctionType.LinearMipmaplinear;

                var trfMat = default(double[,]);

                trfMat = m_planBlockRef.Transformation.Matrix;
                trfMat[2, 3] = m_planCurZ;
                m_planBlockRef.Transformation.Matrix = trfMat;

                vpp.Entities.Regen();
                vpp.Entities.UpdateBoundingBox();

                vpp.Invalidate();
            }
        }
	}
}
