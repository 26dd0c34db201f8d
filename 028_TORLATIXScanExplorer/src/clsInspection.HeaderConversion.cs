/*
 * Reads scan-header values into the inspection's geometry and position state, and writes header
 * text files from IPF or R3D sources when no header file exists yet. It also loads the video's
 * time-distance text file into two parallel arrays of time in seconds and distance in millimetres.
 * Rows that go back in time or distance are dropped from those arrays. Video marker graphics are
 * then rebuilt from the rows that carried a marker id.
 */
#pragma warning disable IDE0079
#pragma warning restore IDE0079
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable CA1303 // Do not pass literals as localized parameters

using System.Collections;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.Multimedia.ScanExplorer;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.ScanExplorer
{
    internal partial class clsInspection
    {
        /// <summary>
        /// Sets the one field named by the key and always returns true; a null key becomes an empty
        /// string, and an empty or unknown key changes nothing.
        /// </summary>
        internal bool ParseHeaderFor_DPIM(string key, string inival)
        {
            switch (key ?? "")
            {
                case "DIAMETER":
                    {
                        m_iDiameterMM = TORLATIX.Core.clsNum.ToInt(inival);
                        // Half the diameter, rounded with Math.Round's default to-even rule: 101
                        // gives 50.5 and then 50, while 103 gives 51.5 and then 52.
                        sSSPos.maxRadiusMM = checked((int)System.Math.Round(m_iDiameterMM / ((double)2)));
                        // DIAMETER and SAMPLEHEIGHT may arrive in either order, because each case
                        // recomputes the scale once both values are positive. The
                        // non-short-circuit & evaluates both sides, which is harmless here.
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            // The scale is the sample height divided by the circumference, so
                            // maxUnfoldMM works out to about π times the diameter. For example,
                            // diameter 100 and height 3142 give a scale of about 10.0014 and
                            // maxUnfoldMM = round(314.16) = 314.
                            m_pxMM = (double)m_iSSH / m_iDiameterMM / System.Math.PI;
                            sSSPos.maxUnfoldMM = checked((int)System.Math.Round(m_iSSH / m_pxMM));
                        }

                        break;
                    }

                case "SAMPLEHEIGHT":
                    {
                        m_iSSH = TORLATIX.Core.clsNum.ToInt(inival);
                        // As under DIAMETER, the scale is only derived once both values are
                        // positive; a zero sample height would give a zero scale.
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = (double)m_iSSH / m_iDiameterMM / Math.PI;
                            sSSPos.maxUnfoldMM = checked((int)System.Math.Round(m_iSSH / m_pxMM));
                        }

                        break;
                    }

                case "CUTHOUR":
                    {
                        sSSPos.startH = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "CENTERX":
                    {
                        m_dCenterX = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "OFFSETX":
                    {
                        m_iOffsetX = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "CENTERY":
                    {
                        m_dCenterY = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }

                case "OFFSETY":
                    {
                        m_iOffsetY = TORLATIX.Core.clsNum.ToInt(inival);
                        break;
                    }

                case "OFFSETR":
                    {
                        m_iOffsetR = TORLATIX.Core.clsNum.ToInt(inival);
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
                        m_dFactorRY = TORLATIX.Core.clsNum.ToSng(inival);
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Returns false without touching anything when the header file already exists, so an
        /// existing header is never overwritten. Note that the IPF object is given no output path.
        /// </summary>
        internal bool LoadIPFandWriteHeader(string ipf_pathfilename, string headertxt_pathfilename)
        {
            frmBase.SE.Log("LoadIPFandWriteHeader");
            bool b;
            if (System.IO.File.Exists(headertxt_pathfilename))
            {
                b = false;
            }
            else
            {
                clsIPF oIPF = new clsIPF();
                bool bStatus = false;
                // The second argument is true only when the application was started in MediaCheck
                // mode. If Init fails, the result stays false, but the object is still disposed
                // below.
                if (oIPF.Init(ipf_pathfilename, frmBase.SE.AppStarter == enmAppStarter.MediaCheck))
                {
                    oIPF.WriteHeaderFile(frmBase.SE.Prefs.iTNH);
                    bStatus = true;
                }

                oIPF.Dispose();
                b = bStatus;
            }

            return b;
        }

        /// <summary>
        /// Checks run in this order: source missing (with a user message), then header already
        /// present (silent false), then an open failure (silent false).
        /// </summary>
        internal bool LoadR3DandWriteHeader(string r3d_pathfilename, string headertxt_pathfilename)
        {
            frmBase.SE.Log("LoadR3DandWriteHeader");
            bool b;
            if (!File.Exists(r3d_pathfilename))
            {
                frmBase.SE.StopWaitForm();
                frmBase.SE.Msg("EasyPan file doesn't exist");
                b = false;
            }
            else if (File.Exists(headertxt_pathfilename))
            {
                b = false;
            }
            else
            {
                clsRausch3D oRPP = new clsRausch3D(r3d_pathfilename);
                if (!oRPP.Open())
                {
                    b = false;
                }
                else
                {
                    oRPP.WriteHeaderFile(headertxt_pathfilename);
                    // The header is written before the images are extracted, so the result
                    // reflects extraction alone. If extraction fails, the header file stays on
                    // disk and a later call returns false at the header-exists check.
                    b = oRPP.ExtractAllSSImages(m_oMain.ProgBar, frmBase.SE.Prefs.iJPEGQualitySS);
                }
            }

            return b;
        }

        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Moved from VB.Net")]
        internal bool LoadRPPTimeDistanceFile()
        {
            frmBase.SE.Log("LoadRPPTimeDistanceFile");
            bool b;
            StreamReader oTXTin = null;
            if (m_oRPPVideoFileInfo == null)
            {
                b = false;
            }
            else if (m_oRPPVideoFileInfo.Exists)
            {
                // The text file has the video's name with its extension replaced, so run1.avi
                // becomes run1.txt.
                var oTXTfi = new FileInfo(m_oRPPVideoFileInfo.FullName.Replace(m_oRPPVideoFileInfo.Extension, ".txt"));
                if (oTXTfi.Exists)
                {
                    var oUC = new clsClipIndexData(oTXTfi.FullName);
                    var oData = oUC.ReadDataV2();
                    if (oData.Length == 0)
                    {
                        frmBase.SE.StopWaitForm();
                        frmBase.SE.Msg("Video time-distance file: " + oTXTfi.FullName + " is empty.");
                        b = false;
                    }
                    else
                    {
                        float fLastTime = float.MinValue;
                        int iLastDist = int.MinValue;
                        int iVideoPoints = 0;
                        m_sarrVideoMarker = new ArrayList();
                        // With sync to position 0, a first point at time 0 and distance
                        // m_iMinDistMM is prepended, so the arrays need one extra slot. The file's
                        // rows start at index 1.
                        if (m_bSyncToPos0)
                        {
                            m_iarrVideoDistMM = new int[checked(oData.Length + 1)];
                            m_darrVideoTimeSec = new double[checked(oData.Length + 1)];
                            m_darrVideoTimeSec[0] = (double)0;
                            m_iarrVideoDistMM[0] = m_iMinDistMM;
                            iVideoPoints = 1;
                        }
                        else
                        {
                            m_iarrVideoDistMM = new int[checked(oData.Length - 1 + 1)];
                            m_darrVideoTimeSec = new double[checked(oData.Length - 1 + 1)];
                        }

                        int i;
                        int loopTo = checked(oData.Length - 1);
                        for (i = 0; i <= loopTo; i++)
                        {
                            double dTimeSec = oData[i].recTime;
                            int iDistMM = (int)0;
                            int iMarker = oData[i].markerId;
                            if (clsGraphic.eUnit == TORLATIX.Core.clsUC.enmMeasureUnit.METRIC)
                            {
                                // In metric mode, file distances are multiplied by 1000 and
                                // rounded to millimetres. Otherwise they are converted from feet.
                                iDistMM = checked((int)System.Math.Round((double)(oData[i].distance * (float)1000)));
                            }
                            else
                            {
                                iDistMM = (int)TORLATIX.Core.clsUC.ftTomm(oData[i].distance);
                            }

                            // The marker index is the slot the next accepted point will take,
                            // recorded before the acceptance check. A marker on a rejected row
                            // therefore attaches to the following accepted point, or to the last
                            // point if none follows.
                            if (iMarker != 0)
                            {
                                m_sarrVideoMarker.Add(new sVideoMarker(iVideoPoints, iMarker));
                            }

                            // A row is kept only if its time is strictly later and its distance is
                            // not smaller than the last kept row. For rows
                            // (0,0),(1,5),(1,6),(2,4), only (0,0) and (1,5) survive: (1,6) repeats
                            // the time and (2,4) goes backwards.
                            if ((dTimeSec > fLastTime) & iDistMM >= iLastDist)
                            {
                                m_darrVideoTimeSec[iVideoPoints] = dTimeSec;
                                m_iarrVideoDistMM[iVideoPoints] = iDistMM;
                                iVideoPoints = checked(iVideoPoints + 1);
                                fLastTime = (float)dTimeSec;
                                iLastDist = iDistMM;
                            }
                        }

                        // This exits early with the arrays still at their full allocated length,
                        // not trimmed.
                        if (iVideoPoints < 2)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("Video time-distance file: " + oTXTfi.FullName + " Not enough values.");
                            return false;
                        }

                        ref double[] argarray1 = ref m_darrVideoTimeSec;
                        object argarray2 = (object)argarray1;
                        // Utils.CopyArray keeps the leading elements while resizing, like VB's
                        // ReDim Preserve, so both arrays are trimmed to exactly iVideoPoints
                        // entries.
                        argarray1 = (double[])Utils.CopyArray((Array)argarray2, (Array)new double[checked(iVideoPoints - 1 + 1)]);
                        ref int[] argarray3 = ref m_iarrVideoDistMM;
                        object argarray4 = (object)argarray3;
                        argarray3 = (int[])Utils.CopyArray((Array)argarray4, (Array)new int[checked(iVideoPoints - 1 + 1)]);
                        // Old VideoMarker graphics are replaced only when the new file has
                        // markers. If it has none, earlier marker graphics remain in the list.
                        if (m_sarrVideoMarker.Count > 0)
                        {
                            ArrayList oAryMarkerList = new ArrayList();
                            foreach (clsGraphic oTV in m_oGraphicList)
                            {
                                // The layer name comparison is case-sensitive.
                                if (string.Compare(oTV.Layer, "VideoMarker", false) == 0)
                                {
                                    oAryMarkerList.Add(oTV);
                                }
                            }

                            // Removal happens in a second pass so the graphic list is not modified
                            // while it is being enumerated.
                            foreach (clsGraphic oTV in oAryMarkerList)
                            {
                                m_oGraphicList.Remove(oTV);
                            }

                            foreach (sVideoMarker oVideoMarker in m_sarrVideoMarker)
                            {
                                int iIndex = oVideoMarker.iIndex;
                                // This clamps marker indices that point past the trimmed arrays,
                                // such as a marker on a trailing rejected row, to the last kept
                                // point.
                                if (iIndex >= m_iarrVideoDistMM.Length)
                                {
                                    iIndex = checked(m_iarrVideoDistMM.Length - 1);
                                }

                                m_oGraphicList.Add(new clsGraphic(this, m_iarrVideoDistMM[iIndex], m_darrVideoTimeSec[iIndex]));
                            }
                        }

                        b = true;
                    }
                }
                else
                {
                    frmBase.SE.StopWaitForm();
                    frmBase.SE.Msg("Video time-distance file: " + oTXTfi.FullName + " does not exist.");
                    return false;
                }
            }
            else
            {
                // The video file itself is missing. oTXTin is never opened on any path, so the
                // close below does not run.
                frmBase.SE.StopWaitForm();
                frmBase.SE.Msg("Video file: " + m_oRPPVideoFileInfo.FullName + " does not exist.");
                if (oTXTin != null)
                {
                    oTXTin.Close();
                    oTXTin = null;
                }

                b = false;
            }

            return b;
        }
    }
}
