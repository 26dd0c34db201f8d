/*
 * Handles the viewer's menu toggles, loads a project and builds the Eyeshot scene in the viewport
 * `vpp`. Load_W3D_or_XML picks a loader by file extension: a single XML main goes through
 * LoadSingleMain, and a .w3d project goes through LoadMultipleMain, which calls LoadSingleMain
 * once per listed file. A successful load sets m_currentMain and adds it to clsPipe.mainPipeList,
 * then LoadPlan and SceneBuild run. SceneBuild clears the viewport, finds one root pipe per
 * connected tree of mains and draws each tree. It then adds manholes, derived from the
 * clsLineCenter entities among the drawn entities, plus shadow lines and the plan. The code shares
 * static state in clsW3D and clsPipe with the form fields m_currentMain and m_currentPipe.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162, 105

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Technology;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Geometry;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
    public partial class frmMain : Form
    {

        // ######################################################
        #region "Menu Handlers"


        private void mnuLayerSectInfo_Click(System.Object sender, System.EventArgs e)
        {
            // Only switches the layer's visibility; the scene is not rebuilt.
            if (mnuLayerSectInfo.Checked)
                vpp.Layers.TurnOn("w3d_SectInfo");
            else
                vpp.Layers.TurnOff("w3d_SectInfo");
            // Requests a repaint so that the visibility change shows.
            vpp.Invalidate();
        }

        private void mnuLayerMHInfo_Click(System.Object sender, System.EventArgs e)
        {
            if (mnuLayerMHInfo.Checked)
                vpp.Layers.TurnOn("w3d_MHInfo");
            else
                vpp.Layers.TurnOff("w3d_MHInfo");
            vpp.Invalidate();
        }

        private void mnuShowObsText_Click(System.Object sender, System.EventArgs e)
        {
            // The scene is rebuilt from scratch, and PosChange then re-applies the stored
            // CurrentID and CurrentDistM to the new scene.
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }

        private void mnuShowObsCodes_Click(System.Object sender, System.EventArgs e)
        {
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }

        private void mnuShowSectCounter_Click(System.Object sender, System.EventArgs e)
        {
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }


        private void mnuShowSectNames_Click(System.Object sender, System.EventArgs e)
        {
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }

        private void mnuShowSectDiameter_Click(System.Object sender, System.EventArgs e)
        {
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }

        private void mnuShowMHInfo_Click(System.Object sender, System.EventArgs e)
        {
            SceneBuild();
            PosChange(CurrentID, CurrentDistM, true);
        }

        private void mnuShowObsPics_Click(System.Object sender, System.EventArgs e)
        {
            // Unlike the other display toggles, this one does no rebuild and only refreshes the
            // position; turning it off also hides the picture form clsW3D.frmP.
            PosChange(CurrentID, CurrentDistM, true);
            if (!mnuShowObsPics.Checked)
            {
                clsW3D.frmP.Hide();
            }

        }

        private void mnuTopmost_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Keeps the form's TopMost flag equal to the menu check state.
            TopMost = mnuTopmost.Checked;
        }
        #endregion

        // ######################################################
        #region "Loading"
        internal bool Load_W3D_or_XML(string pathfilename, bool isFirstLoad)
        {
            // Every exit resets the cursor; the .w3d success path relies on LoadMultipleMain to do
            // it.
            Cursor = Cursors.WaitCursor;
            // when a W3D Project is opened, then it always will create a new main again
            // else, it will remove the old pipe and create a new one
            if (isFirstLoad)
            {
                // first Main....
                if (m_currentMain != null)
                    SaveAndCloseProject();
            }
            else
                DeleteSceneGraph();

            // create new fileInfo
            clsW3D.ProjectFI = new FileInfo(pathfilename);


            // if file does not exist -> doe nothing
            if (!clsW3D.ProjectFI.Exists)
            {
                // By this point the previous project has already been closed or the scene graph
                // deleted, even if the new file does not exist.
                Cursor = Cursors.Default;
                return false;
            }

            // now decide what to do in case of w3d or an xml file is opened
            if ((string)clsW3D.ProjectFI.Extension.ToLower() == (string)".xml")
            {
                // An XML file that fails validation falls through to the false return.
                if (clsW3D.ValidateXML(pathfilename))
                {
                    // first create a main
                    if (LoadSingleMain(pathfilename, isFirstLoad))
                    {
                        // load Plan, if any exists
                        m_currentPipe = m_currentMain;
                        // m_currentPipe must be set before SceneBuild, which passes it to every
                        // tree build.
                        LoadPlan();
                        SceneBuild();
                        Cursor = Cursors.Default;
                        return true;
                    }

                }

            }
            else if ((string)clsW3D.ProjectFI.Extension.ToLower() == (string)".w3d")
            {
                // The extension check ignores case; any extension other than .xml or .w3d returns
                // false.
                if (LoadMultipleMain(pathfilename, isFirstLoad))
                    return true;
            }

            Cursor = Cursors.Default;
            return false;
        }

        private bool LoadMultipleMain(string projectFile, bool isFirstLoad)
        {
            var fi = new FileInfo(projectFile);
            if (fi.Exists)
            {
                if ((string)fi.Extension.ToLower() == (string)".w3d")
                {
                    // The .w3d file is read as a configuration, and every key in its MainPipes
                    // section names one main.
                    clsW3D.projectConfig = new clsConfiguration(projectFile);
                    var pipeFiles = clsW3D.projectConfig.GetKeyNames("MainPipes", true);
                    if (pipeFiles.Length > 0)
                    {
                        foreach (var f in pipeFiles)
                        {
                            // The key's value, not the key itself, is the file name, joined to the
                            // project folder; e.g. project C:\P\a.w3d with the value Pipe1.xml
                            // gives C:\P\Pipe1.xml.
                            var newFile = new FileInfo(fi.Directory.FullName + "\\" + clsW3D.projectConfig.GetString("MainPipes", f, ""));
                            if (newFile.Exists)
                            {
                                // Each file gets the same isFirstLoad. On a first load, every call
                                // resets the clsW3D paths and undo list from its own file, so the
                                // last file sets the final values. Mains loaded before a failure
                                // stay in mainPipeList.
                                if (!LoadSingleMain(newFile.FullName, isFirstLoad))
                                    return false;
                            }
                            else
                            {
                                MessageBox.Show("Error in LoadProject: XML file not found: " + newFile.FullName);
                                return false;
                            }
                        }
                        // m_currentMain is whichever main was loaded last.
                        m_currentPipe = m_currentMain;
                        LoadPlan();
                        SceneBuild();
                        Cursor = Cursors.Default;
                        return true;
                    }
                    else
                        MessageBox.Show("Error in LoadProject: No pipes in the MainPipe Section");

                }
            }
            // A missing file or a wrong extension returns false without a message.
            return false;
        }

        private bool LoadSingleMain(string filePath, bool isFirstLoad)
        {
            if (isFirstLoad)
            {
                var fi = new FileInfo(filePath);
                clsW3D.w3dPath = fi.Directory.FullName;
                clsW3D.w3dPicPath = fi.Directory.FullName + "\\Pictures\\" + fi.Name;
                // Strips the extension from the end of the path; e.g. "Pipe1.xml" gives
                // "...\Pictures\Pipe1".
                clsW3D.w3dPicPath = clsW3D.w3dPicPath.Substring(0, clsW3D.w3dPicPath.Length - fi.Extension.Length);
                // The Picture and Inclination folders sit one level above the XML's folder.
                clsW3D.valvariaPicturePath = fi.Directory.Parent.FullName + "\\Picture";
                clsW3D.valvariaInlinationPath = fi.Directory.Parent.FullName + "\\Inclination";
                if (!Directory.Exists(clsW3D.w3dPicPath))
                    Directory.CreateDirectory(clsW3D.w3dPicPath);
                clsW3D.UndoSteps.Clear();

            }
            else
            {
                // when this XML belongs a Main of an already opened w3D project
                // then remove this main and reload it
                var fi = new FileInfo(filePath);
                // The file name without its extension must equal the IDString of an already loaded
                // main for that main to be replaced.
                var name = fi.Name.Replace(fi.Extension, "");
                clsPipe removeMain = null;
                foreach (var c in clsPipe.mainPipeList)
                {
                    if ((string)c.IDString == (string)name)
                    {
                        removeMain = c;
                        break;
                    }
                }
                if (removeMain != null)
                {
                    // The camera is stored in the old main's config before its manholes are
                    // detached and it leaves the list.
                    CameraSave(removeMain.config);
                    clsMH.RemoveMH(removeMain);
                    clsPipe.mainPipeList.Remove(removeMain);
                    removeMain = null;
                    GC.Collect();
                }
            }
            m_currentMain = clsPipe.LoadXML(filePath);
            if (m_currentMain == null)
            {
                // The placeholder keeps m_currentMain non-null but is not added to mainPipeList.
                m_currentMain = new clsPipe(0); ;
                return false;
            }
            else
            {
                clsPipe.mainPipeList.Add(m_currentMain);
                // Each main has its own settings section keyed by its IDString under the project
                // folder.
                m_currentMain.config = new clsConfiguration(clsW3D.w3dPath, "Settings", m_currentMain.IDString);
                m_currentMain.prefs = new clsPrefs();
                m_currentMain.prefs.Load(m_currentMain.config, clsW3D.prefs);
                // espacially for pressure main in w3d projects
                var tmp = m_currentMain.config.GetDouble("PlanInfo", "RootRotationClockH", 0);
                // A nonzero PlanInfo rotation overrides the main's rotation and is written back.
                // The read on the following line then returns it: PlanInfo 3 gives ClockH 3. With
                // 0, a stored MainRotationClockH is used, or else the ClockH already on the main.
                if (tmp != 0)
                {
                    m_currentMain.ClockH = tmp;
                    m_currentMain.config.Set("MainPipe", "MainRotationClockH", m_currentMain.ClockH);
                }
                m_currentMain.ClockH = m_currentMain.config.GetDouble("MainPipe", "MainRotationClockH", m_currentMain.ClockH);
                // The translation is stored as an "x;y;z" string and defaults to zero.
                m_currentMain.MainOffset = modAlnoLor.VectorFromString(m_currentMain.config.GetString("MainPipe", "MainTranslation", "0;0;0"));
                return true;
            }
        }
        #endregion
        // ######################################################
        #region "Scene Graph"
        internal void SceneBuild()
        {
            // Runs before any list or entity is cleared.
            StoreMainOffetsRecursive();


            // before build a new scene graph
            RemovePlan();

            // from here the whole visualisation is built
            vpp.Entities.Clear();
            vpp.Labels.Clear();
            // The label counter restarts together with the cleared labels.
            clsBase.m_labelCnt = 0;
            // set colors
            vpp.Background.TopColor = m_currentMain.prefs.colBackTop;
            vpp.Background.BottomColor = m_currentMain.prefs.colBackBot;


            // now center all main clock rotations and get the main xyz offset
            clsPipe.rootPipeList.Clear();
            // Clearing every flag lets each tree be found again from scratch.
            foreach (var c in clsPipe.mainPipeList)
                c.isInTree = false;
            clsMH.ClearAll3D();



            // For each main not yet marked, the walk follows LowerMH.OutPipe until there is no
            // lower manhole or no out pipe. The pipe reached is the root. Marking from its lower
            // manhole (or upper, if it has none) flags the other mains in the tree, so the tree is
            // listed only once.
            foreach (clsPipe a in clsPipe.mainPipeList)
            {
                if (!a.isInTree)
                {
                    // from here we assume that we have a tree which starts with a root pipe
                    var act = a;
                    // going down to the root of act
                    while (((act.LowerMH != null) && (act.LowerMH.OutPipe != null)))
                        act = act.LowerMH.OutPipe;
                    // now we are in the root pipe we can add it to a list

                    act.isInTree = true;
                    if (act.LowerMH != null)
                        act.LowerMH.UpstreamSetTreeFlag(true);
                    else if (act.UpperMH != null)
                        act.UpperMH.UpstreamSetTreeFlag(true);

                    // The root is added once per tree.
                    clsPipe.rootPipeList.Add(act);
                }
            }




            // from the first plot the tree need to be plottet
            // the tree includes all CAM, PIC, PAS and VID Container and the path to the chimney and MHs
            foreach (var a in clsPipe.rootPipeList)
            {
                // With a lower manhole, drawing starts at each pipe in its InPipeList, with the
                // root as the base. Otherwise it starts at the root itself. Both start from an
                // identity transformation, and m_currentBend and m_currentSats are passed by ref.
                if ((a.LowerMH != null))
                {
                    foreach (var outPipe in a.LowerMH.InPipeList)
                        outPipe.TreeWithMHBuild(vpp, a, m_currentPipe, m_currentDistM, new Transformation(1), ref m_currentBend, ref m_currentSats);

                }
                else
                    a.TreeWithMHBuild(vpp, a, m_currentPipe, m_currentDistM, new Transformation(1), ref m_currentBend, ref m_currentSats);

            }

            // Must follow the tree build, because manholes are derived from the clsLineCenter
            // entities that it added.
            AddManholes();
            AddShadowLines();

            AddPlan();

            // Regeneration comes last, once every entity is in place.
            vpp.Entities.RegenAll(0.01);
        }
        // ##########################################################################################################################################
        // Extends MHs
        private void AddManholes()
        {


            // The meshes are collected first so that vpp.Entities is not modified while it is
            // being enumerated.
            var mhTMP3D = new List<Mesh>();


            foreach (var e in vpp.Entities)
            {
                if (e is clsLineCenter)
                {
                    var lc = (clsLineCenter)e;
                    // A centre line is tied to a main through m_base.m_mainPipe.
                    clsPipe base_pipe = lc.m_base.m_mainPipe;
                    // The lower and upper flags are checked independently, so a line with both
                    // flags adds both manholes.
                    if (lc.m_isLowerMHLine)
                    {
                        if ((base_pipe.LowerMH != null))
                            base_pipe.LowerMH.Add3D(mhTMP3D, base_pipe, lc);
                    }

                    if (lc.m_isUpperMHLine)
                    {
                        if ((base_pipe.UpperMH != null))
                            base_pipe.UpperMH.Add3D(mhTMP3D, base_pipe, lc);
                    }
                }
            }


            // All manhole meshes go on the w3d_MH3D layer.
            foreach (var m in mhTMP3D)
                vpp.Entities.Add(m, "w3d_MH3D");

        }
        #endregion


    }
}
