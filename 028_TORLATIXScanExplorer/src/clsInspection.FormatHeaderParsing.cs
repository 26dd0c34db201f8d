/*
 * Turns the key/value pairs of a scan header into inspection settings, with one parser for each
 * scan format: RPP, IPF, R3D and RAD. Each call handles a single key and ignores keys it does not
 * know. Values go into fields of clsInspection and into the static sSSPos limits, so a later key
 * can overwrite an earlier one, and the result depends on the order of keys. Diameter and sample
 * height feed the scale m_pxMM and the unfold limit, which are recomputed whenever the inputs
 * allow it. Each parser returns true to go on, or false after a message when a file is missing,
 * cannot be prepared or holds a rejected value.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    partial class clsInspection
    {
        /// <summary>
        /// Handles one RPP header key. The caller passes the header file path so that a video
        /// folder can be derived when videopath is empty. Only the VIDEO_FILE branch can return
        /// false.
        /// </summary>
        internal bool ParseHeaderFor_RPP(string key, string inival, string pathfilename, string videopath)
        {
            switch (key)
            {
                case "DIAMETER":
                    {
                        // The scale is computed only once both DIAMETER and SAMPLEHEIGHT are
                        // positive, so the pair may arrive in either order. Example: a height of
                        // 1000 px and a diameter of 300 mm give 1000 / 300 / π ≈ 1.061 px per mm.
                        // The unfold limit is 1000 / 1.061, which is π · 300 and rounds to 942 mm.
                        m_iDiameterMM = TORLATIX.Core.clsNum.ToInt(inival);
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            // Dividing the height by the scale cancels the height, so maxUnfoldMM
                            // is always the rounded circumference of the diameter.
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                            // Math.Round rounds halves to even, so a 301 mm diameter gives a
                            // radius limit of 150 (150.5 rounded down), while 303 mm gives 152.
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM = (int)System.Math.Round(m_iDiameterMM / 2.0);
                        }

                        break;
                    }

                case "SAMPLEHEIGHT":
                    {
                        m_iSSH = TORLATIX.Core.clsNum.ToInt(inival);
                        // As under DIAMETER, both values must be positive: the diameter check
                        // guards the division by the diameter when SAMPLEHEIGHT arrives before
                        // DIAMETER, and a zero sample height would give a zero scale.
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM = (int)System.Math.Round(m_iDiameterMM / 2.0);
                        }

                        break;
                    }

                case "STARTHOUR":
                    {
                        // The start hour goes straight into the static sSSPos, so it is not held
                        // per inspection instance.
                        TORLATIX.ScanEx.Base.VB.sSSPos.startH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "UNFOLDDIR":
                    {
                        m_iUnfoldDir = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "VIDEO_FILE":
                    {
                        // With no video folder given, it is derived from the header's location.
                        // The loop walks up from the header's directory to the nearest folder
                        // named ScanExplorer; the comparison is upper-cased, so any letter case
                        // matches. The parent of that folder plus \Video is then used. Example: a
                        // header inside ...\ScanExplorer\Job1 resolves to the Video folder beside
                        // ScanExplorer. videopath is a by-value parameter, so the derived folder
                        // is not passed back to the caller.
                        if (Operators.CompareString(videopath, "", false) == 0)
                        {
                            System.IO.FileInfo p1 = new System.IO.FileInfo(pathfilename);
                            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(p1.DirectoryName);
                            while (d != null)
                            {
                                if (Operators.CompareString(d.Name.ToUpper(), "SCANEXPLORER", false) == 0)
                                    break;
                                d = d.Parent;
                            }

                            // d is null when the walk passed the root without a match. The method
                            // then reports this and returns false, the default of bool, without
                            // setting m_oRPPVideoFileInfo.
                            if (d == null)
                            {
                                frmBase.SE.Msg((System.Windows.Forms.Form)null, "clsInspection.ParseHeaderFor_RPP: Can't locate the folder ScanExplorer for finding the folder video!");
                                return default;
                            }
                            d = d.Parent;
                            videopath = d.FullName + @"\Video";
                        }

                        // inival is the video file name, joined to the folder with a backslash.
                        // The FileInfo is stored before the existence check, so it stays set even
                        // when false is returned.
                        m_oRPPVideoFileInfo = new System.IO.FileInfo(videopath + @"\" + inival);
                        if (!m_oRPPVideoFileInfo.Exists)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("Video file: " + m_oRPPVideoFileInfo.FullName + " does not exist.");
                            return default;
                        }

                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Handles one IPF header key. IPF_FILE opens the referenced IPF file and copies most
        /// calibration values from it. This overwrites any diameter, sample height, start hour or
        /// unfold direction set by earlier keys. The OFFSET keys only store integers. Unless false
        /// is returned, every call ends by resetting camera twist, camera height and the RY factor.
        /// </summary>
        internal bool ParseHeaderFor_IPF(string key, string inival)
        {
            switch (key)
            {
                case "IPF_FILE":
                    {
                        // The IPF path is relative to the header file's directory. A missing file
                        // ends parsing with false.
                        m_oIPFFileInfo = new System.IO.FileInfo(m_oHeaderFile.DirectoryName + "/" + inival);
                        if (!m_oIPFFileInfo.Exists)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("Panoramo IPF file: " + m_oIPFFileInfo.FullName + " does not exist.");
                            return default;
                        }

                        TORLATIX.ScanEx.Base.CS.clsIPF ipf = new TORLATIX.ScanEx.Base.CS.clsIPF();
                        bool ipfPatched, isPatched = default;
                        // IsIPFPatchedC reports two flags: its return value, and isPatched set by
                        // reference. A patch is tried only when the file is not patched yet and
                        // the return value is true. If isPatched is still false after that, the
                        // user is told to open the file from a hard disk first, and false is
                        // returned.
                        ipfPatched = ipf.IsIPFPatchedC(m_oIPFFileInfo.FullName, ref isPatched);

                        // We have to make sure the egg file is already patched when open it for the first time.
                        if (!isPatched)
                        {
                            if (ipfPatched)
                                isPatched = ipf.PatchIPFC(m_oIPFFileInfo.FullName);
                            if (!isPatched)
                            {
                                Interaction.MsgBox("Unable to patch IPF file." + Constants.vbCrLf + "Open this IPF file first from the project on a harddisk before distribution to DVD.");
                                return default;
                            }
                        }

                        // The IPF is copied next to itself as __IMGCACHE__.IPF, and that copy is
                        // the one opened. Writing "Test" first checks that the folder accepts
                        // writes. If writing or copying throws, for example on a read-only medium,
                        // the original IPF path is used instead. SetProjectError and
                        // ClearProjectError keep the Visual Basic Err object in step with the
                        // caught exception.
                        string ipfFullRoute = m_oIPFFileInfo.Directory.FullName + @"\__IMGCACHE__.IPF";
                        try
                        {
                            System.IO.StreamWriter sWriter = new System.IO.StreamWriter(ipfFullRoute);
                            sWriter.Write("Test");
                            sWriter.Flush();
                            sWriter.Close();
                            TORLATIX.ScanEx.Base.VB.modGlobal.FileCopy(m_oIPFFileInfo.FullName, ipfFullRoute, true);
                        }
                        catch (System.Exception ex)
                        {
                            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                            ipfFullRoute = m_oIPFFileInfo.FullName;
                            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                        }

                        m_oIPF = new TORLATIX.ScanEx.Base.CS.clsIPF();
                        // Init is told whether the program was started by ValvaRia. If Init
                        // returns false, control falls to the return at the end of this case, so
                        // nothing from the IPF is applied and false is returned.
                        if (m_oIPF.Init(ipfFullRoute, TORLATIX.ScanEx.Base.VB.enmAppStarter.emByValvaRia == frmBase.SE.AppStarter))
                        {
                            // Using | instead of || means GetFirstPanoSIAngle is always called.
                            // The inspection counts as a manhole when that angle is not negative
                            // or Angle12RAD is non-zero. A manhole turns on front-view rotation
                            // and sets the direction to upstream; otherwise m_eSSDir keeps its
                            // current value.
                            m_bIsManhole = GetFirstPanoSIAngle(0) >= 0.0F | !(m_oIPF.Angle12RAD == 0.0);
                            m_bRotCorrectFV = m_bIsManhole;
                            m_oMain.FrmFront.RotateFV = m_bRotCorrectFV;
                            if (m_bIsManhole) m_eSSDir = enmSSDir.emDirUpstream;
                            // The observation time is taken from the IPF file's creation time on
                            // disk.
                            m_oObsDateTime = m_oIPFFileInfo.CreationTime;
                            // m_iOffsetDistMM must already be set before this key is parsed. Both
                            // sums are checked, so an int overflow throws OverflowException
                            // instead of wrapping. Example: start 0 and end 50000 with an offset
                            // of 1200 give a range of 1200 to 51200 mm. A range whose end lies
                            // before its start ends parsing with false.
                            m_iMinDistMM = checked(m_oIPF.DistanceStart + m_iOffsetDistMM);
                            m_iMaxDistMM = checked(m_oIPF.DistanceEnd + m_iOffsetDistMM);
                            if (m_iMaxDistMM < m_iMinDistMM)
                            {
                                frmBase.SE.StopWaitForm();
                                frmBase.SE.Msg("Error in clsInspection.LoadHeaderFile: IPF-DISTANCE_END < IPF-DISTANCE_START");
                                return default;
                            }

                            // From here on, the IPF's diameter and sample height replace the
                            // header values. maxRadiusMM is set even when the diameter is zero.
                            m_iDiameterMM = m_oIPF.Diameter;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM = (int)System.Math.Round(m_iDiameterMM / 2.0);
                            if (m_iSSH > 0 & m_iDiameterMM > 0)
                            {
                                m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                                TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                            }

                            // With the IPF's own sample height, the scale is computed again,
                            // guarded only by the diameter.
                            m_iSSH = m_oIPF.SampleHeight;
                            if (m_iDiameterMM > 0)
                            {
                                m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                                TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                                // The IPF file's own scale wins when the computed scale differs
                                // from it by more than 1 percent. Example: stored 1.061 against
                                // computed 1.075 differs by 0.014, which exceeds 0.0106, so 1.061
                                // is kept and the unfold limit is recomputed from it. The warning
                                // is shown only when the program was not started by ValvaRia.
                                if (System.Math.Abs(m_oIPF.PxMM - m_pxMM) > 0.01 * m_oIPF.PxMM)
                                {
                                    if (TORLATIX.ScanEx.Base.VB.enmAppStarter.emByValvaRia != frmBase.SE.AppStarter)
                                    {
                                        frmBase.SE.StopWaitForm();
                                        frmBase.SE.Msg((System.Windows.Forms.Form)null, m_oMain.strIPFEgg.Text + "\r\n(pxMM(H): " + m_oIPF.PxMM.ToString("0.000") + ", pxMM(V): " + m_pxMM.ToString("0.000") + ")");
                                    }

                                    m_pxMM = m_oIPF.PxMM;
                                    TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                                }
                            }

                            // The remaining calibration is copied unchanged: start hour, unfold
                            // direction, both centres and view radii, start scan angle, the four
                            // polynomial coefficients, DistPerFV, view angle and SSWidthPX.
                            TORLATIX.ScanEx.Base.VB.sSSPos.startH = m_oIPF.StartHour;
                            m_iUnfoldDir = m_oIPF.UnfoldDir;
                            m_dCenterX = m_oIPF.CenterX;
                            m_dCenterY = m_oIPF.CenterY;
                            m_dCenterX2 = m_oIPF.CenterX2;
                            m_dCenterY2 = m_oIPF.CenterY2;
                            m_dViewRadiusX = m_oIPF.VieweRadiusX;
                            m_dViewRadiusX2 = m_oIPF.VieweRadiusX2;
                            m_dStartScanAngle = m_oIPF.StartScanAngle;
                            m_dPolyX3 = m_oIPF.Poly_X3;
                            m_dPolyX2 = m_oIPF.Poly_X2;
                            m_dPolyX = m_oIPF.Poly_X;
                            m_dPolyC = m_oIPF.Poly_C;
                            m_iFVIntervalMM = m_oIPF.DistPerFV;
                            m_viewAngle = m_oIPF.ViewAngle;
                            m_iSSW_IPF = m_oIPF.SSWidthPX;
                            // This break leads to the reset after the switch and a true result.
                            break;
                        }

                        return default;
                    }

                // Each offset key sets only its own field. The IPF branch does not touch these
                // fields, so they may come before or after IPF_FILE.
                case "OFFSETX":
                    {
                        m_iOffsetX = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETX2":
                    {
                        m_iOffsetX2 = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETY":
                    {
                        m_iOffsetY = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETY2":
                    {
                        m_iOffsetY2 = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETR":
                    {
                        m_iOffsetR = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETR2":
                    {
                        m_iOffsetR2 = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
            }

            // Runs after every key that did not return false, including keys the switch ignores.
            // Camera height is half the current diameter as a double: 150.0 for 300 mm, or 0
            // before any diameter is known.
            m_dCamTwist = 0.0;
            m_dCamHeight = m_iDiameterMM / 2.0;
            m_dFactorRY = 1.0;
            return true;
        }

        // wc-524 - start
        internal bool ParseHeaderFor_R3D(string key, string inival)
        {
            // Handles one R3D header key and always returns true. R3D_FILE only records the file
            // relative to the header folder and does not check that it exists.
            switch (key)
            {
                case "R3D_FILE":
                    {
                        m_oR3DFileInfo = new System.IO.FileInfo(m_oHeaderFile.DirectoryName + "/" + inival);
                        break;
                    }

                case "DIAMETER":
                    {
                        // maxRadiusMM is updated for any diameter, but the scale waits until the
                        // sample height is also positive.
                        m_iDiameterMM = TORLATIX.Core.clsNum.ToInt(inival);
                        TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM = (int)System.Math.Round(m_iDiameterMM / 2.0);
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                        }

                        break;
                    }

                case "SAMPLEHEIGHT":
                    {
                        m_iSSH = TORLATIX.Core.clsNum.ToInt(inival);
                        // Only the diameter is tested here, so the scale is recomputed with
                        // whatever sample height was read.
                        if (m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                        }

                        break;
                    }

                case "STARTHOUR":
                    {
                        TORLATIX.ScanEx.Base.VB.sSSPos.startH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "STARTSCANANGLE":
                    {
                        // The start scan angle is read as a single-precision value; in the IPF
                        // path it comes from the IPF file instead.
                        m_dStartScanAngle = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "UNFOLDDIR":
                    {
                        m_iUnfoldDir = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
            }

            return true;
        }
        // wc-524 - end
        // wc-552 - start
        internal bool ParseHeaderFor_RAD(string key, string inival)
        {
            // Handles one RAD header key. The switch matches keys case-sensitively, so mixed-case
            // keys such as LaserType and fovYHeightMM must appear in the header exactly as written
            // here. Apart from DIAMETER and SAMPLEHEIGHT, each key sets a single field.
            switch (key)
            {
                case "DIAMETER":
                    {
                        m_iDiameterMM = TORLATIX.Core.clsNum.ToInt(inival);
                        TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM = (int)System.Math.Round(m_iDiameterMM / 2.0);
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                        }

                        break;
                    }

                case "SAMPLEHEIGHT":
                    {
                        m_iSSH = TORLATIX.Core.clsNum.ToInt(inival);
                        if (m_iDiameterMM > 0)
                        {
                            m_pxMM = System.Convert.ToDouble(m_iSSH) / m_iDiameterMM / System.Math.PI;
                            TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM = (int)System.Math.Round(m_iSSH / m_pxMM);
                        }

                        break;
                    }

                case "CUTHOUR":
                    {
                        // CUTHOUR fills the same static start hour in sSSPos that STARTHOUR fills
                        // for the R3D and RPP formats.
                        TORLATIX.ScanEx.Base.VB.sSSPos.startH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "CENTERX":
                    {
                        m_dCenterX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "CENTERY":
                    {
                        m_dCenterY = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "UNFOLDDIR":
                    {
                        m_iUnfoldDir = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "VIEWRADIUSX":
                    {
                        m_dViewRadiusX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "FACTORRY":
                    {
                        // For RAD scans, the RY factor and camera height come from the header; the
                        // IPF parser instead resets them to 1.0 and half the diameter.
                        m_dFactorRY = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "FV_INTERVAL":
                    {
                        m_iFVIntervalMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "CAMERAHEIGHT":
                    {
                        m_dCamHeight = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "VIEWANGLE":
                    {
                        m_viewAngle = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X3":
                    {
                        m_dPolyX3 = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X2":
                    {
                        m_dPolyX2 = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X":
                    {
                        m_dPolyX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_C":
                    {
                        m_dPolyC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "LaserType":
                    {
                        // The value is stored before it is checked, so a rejected laser type stays
                        // in m_laserType. Either 90 type shows a message box and ends parsing with
                        // false.
                        m_laserType = (enmLaserType)TORLATIX.Core.clsNum.ToInt(inival);
                        if (m_laserType == enmLaserType.emLaser90 | m_laserType == enmLaserType.emLaser90D)
                        {
                            System.Windows.Forms.MessageBox.Show("The laser type of the radius scan is not correct.");
                            return false;
                        }

                        break;
                    }

                case "fovYHeightMM":
                    {
                        m_fovYHeightMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
                // wc-560 start
                case "DIA200MMPX":
                    {
                        // The five DIA…MMPX keys are read as single-precision values and stored
                        // without any range check.
                        m_dia200MMPX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "DIA300MMPX":
                    {
                        m_dia300MMPX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "DIA400MMPX":
                    {
                        m_dia400MMPX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "DIA500MMPX":
                    {
                        m_dia500MMPX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "DIA600MMPX":
                    {
                        m_dia600MMPX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                // wc-560 end
                // wc-557 start
                case "minRadiusScaleMM":
                    {
                        // The radius and ovality keys are stored as given, with no range check.
                        // Distance keys are read as integers and all others as single-precision
                        // values.
                        m_minRadiusScaleMM = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "minRadiusMM":
                    {
                        m_minRadiusMM = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "minRadiusDistMM":
                    {
                        m_minRadiusDistMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
                case "minRadiusClockH":
                    {
                        m_minRadiusClockH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "maxRadiusScaleMM":
                    {
                        m_maxRadiusScaleMM = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "maxRadiusMM":
                    {
                        m_maxRadiusMM = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "maxRadiusDistMM":
                    {
                        m_maxRadiusDistMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
                case "maxRadiusClockH":
                    {
                        m_maxRadiusClockH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "avgOvalityPC":
                    {
                        m_avgOvalityPC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "minOvalityPC":
                    {
                        m_minOvalityPC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "minOvalityDistMM":
                    {
                        m_minOvalityDistMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
                case "maxOvalityPC":
                    {
                        m_maxOvalityPC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "maxOvalityDistMM":
                    {
                        m_maxOvalityDistMM = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }
                case "pc05OvalityPC":
                    {
                        m_pc05OvalityPC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                case "pc10OvalityPC":
                    {
                        m_pc05OvalityPC = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
                    // wc-557 end
            }

            // Only the LaserType case can make this method return false.
            return true;
        }
        // wc-552 - end
    }
}
