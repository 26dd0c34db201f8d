using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia.ScanExplorer;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer; 

internal partial class clsInspection
{
    #region "PUBLIC MEMBER FUNCTIONS"
        
    // Public Member functions:
    internal bool LoadValvaRiaInclinationFile()
    {
        string[] arr;
        frmBase.SE.Log("LoadValvaRiaInclinationFile: Begin");
        DirectoryInfo oDir = new DirectoryInfo(m_oHeaderFile.DirectoryName);
        System.Collections.ArrayList arrFileInfo = new System.Collections.ArrayList();
        arrFileInfo.AddRange(oDir.GetFiles("*.inc"));
        // No "*.inc" file in the directory
        if (arrFileInfo.Count == 0)
            return false;
           
        // Read the whole _2019_07_15_08_10_501_des.inc file at once and save results with offset start in ArrayList
        FileInfo oFI = (FileInfo)arrFileInfo[0];
        StreamReader srData = new StreamReader(oFI.FullName);
        ArrayList arrTmp = new ArrayList();
        bool bValuesExists = false;
        while (srData.Peek() != -1)
        {
            string sLine = srData.ReadLine().Trim();
            if (sLine != "")
            {
                if (sLine == "Values...")
                    bValuesExists = true;
                if (sLine.IndexOf(";") > -1)
                {
                    arr = sLine.Split(new char[] { ';' });
                    // Lines with a ';' are reformatted here; the first field is read as the
                    // distance in metres and the second as the inclination.
                    arrTmp.Add(clsNum.ToDbl(arr[0]).ToString("0000.000") + ";" + clsNum.ToDbl(arr[1]).ToString("0000.000"));
                }
            }
        }
        srData.Close();
               
        // Sort the array
        arrTmp.Sort();
               
        // Mins to MM
        int iOffset = int.MinValue;
        // Both arrays have exactly one entry per sorted line; "Count - 1 + 1" equals Count.
        int[] arrIndex = new int[arrTmp.Count - 1 + 1];
        float[] arrIncl = new float[arrTmp.Count - 1 + 1];
        for (int i = 0; i <= arrTmp.Count - 1; i++)
        {
            arr = ((string)arrTmp[i]).Split(new char[] { ';' });
            // A file without "Values..." has no distance value 0,0
            if (iOffset == int.MinValue)
                iOffset = Conversions.ToInteger((bValuesExists ? 0 : (int)Math.Round(clsNum.ToDbl(arr[0]) * 1000d) - m_iMinDistMM));
            // Distances are turned from metres into millimetres and shifted by the offset, so the
            // first sorted entry lands on m_iMinDistMM when the file has no "Values..." line;
            // otherwise the values are used unshifted.
            arrIndex[i] = (int)Math.Round(clsNum.ToDbl(arr[0]) * 1000d) - iOffset;
            arrIncl[i] = clsNum.ToSng(arr[1]);
        }
               
        // Search for arrIndex[j] >= m_arrFV[k].iDistMM, save new value in m_arrIncl
        int iTmpCount = 0;
        // Min and max start at the opposite integer extremes so that the first assigned value
        // replaces both.
        m_fInclMin = Int32.MaxValue;
        m_fInclMax = Int32.MinValue;
        for (int j = 0; j <= m_oarrFV.Length - 1; j++)
        {
            // The search restarts at the last matched index, so each frame takes the last
            // inclination sample whose distance does not exceed its iDistMM. Frames before the
            // first sample keep their old fInclPC and are left out of min/max.
            for (int k = iTmpCount; k <= arrIndex.Length - 1; k++)
            {
                if (m_oarrFV[j].iDistMM < arrIndex[k])
                    break;
                m_oarrFV[j].fInclPC = arrIncl[k];
                if (m_oarrFV[j].fInclPC > m_fInclMax)
                    m_fInclMax = m_oarrFV[j].fInclPC;
                if (m_oarrFV[j].fInclPC < m_fInclMin)
                    m_fInclMin = m_oarrFV[j].fInclPC;
                iTmpCount = k;
            }
        }
        frmBase.SE.Log("LoadValvaRiaInclinationFile: End");
        return true;
    }
        
    // Loads the Neige.isf file and converts it to a two column, semicolon-separated .inc file named after the IPF file. An existing file with the same name is replaced. The distance values get the IPF start distance as offset.
    internal bool LoadIPFInclinationFile()
    {
        frmBase.SE.Log("LoadIPFInclinationFile: Begin");
        // Read the data
        FileInfo oFIInclination = new FileInfo(m_oHeaderFile.DirectoryName + "\\Neige.isf");
        if (oFIInclination.Exists)
        {
            StreamReader srData = new StreamReader(oFIInclination.FullName);
            // Only the extension of the IPF file name is changed.
            FileInfo oFIInclinationNew = new FileInfo(m_oHeaderFile.DirectoryName + "\\" + Path.ChangeExtension(m_oIPFFileInfo.Name, "inc"));
            StreamWriter swData = new StreamWriter(oFIInclinationNew.FullName);
            try
            {
            // DistanceStart is in millimetres; dividing by 1000 gives metres, which is the unit
            // the .inc distance column uses.
            double dblOffset = m_oIPF.DistanceStart / 1000d;
            while (srData.Peek() != -1)
            {
                string sLine = srData.ReadLine().Trim();
                if (sLine != "")
                {
                    // Fields are separated by the ESC character (27); field 2 holds the distance
                    // in centimetres and field 3 the inclination in hundredths, so a raw value of
                    // 250 becomes 2.50.
                    string[] arr = sLine.Split(new char[] { (char)27 });
                    double dblDist = Conversions.ToDouble(arr[2]) / 100d + dblOffset;
                    double dblInclHalf = Conversions.ToDouble(arr[3]) / 100d;
                    swData.WriteLine(dblDist.ToString("0.00") + ";" + dblInclHalf.ToString("0.00"));
                }
            }
            }
            finally
            {
            srData.Close();
            swData.Close();
            }
        }
        frmBase.SE.Log("LoadIPFInclinationFile: End");
        // Now use the new file and proceed as if it were a dxx.inc file.
        return LoadValvaRiaInclinationFile();
    }
        
    // ExportIPFImages: Exports frontview, backview and sidescan IPF's images to jpg's
    internal void ExportIPFImages(ProgressBar progBar)
    {
        frmBase.SE.Log("ExportIPFImages: Begin");
        if (m_eScanApp == enmScanApp.IMAGEINSPECTION && m_oIPFFileInfo.Exists & m_oIPF != null)
        {
            m_oMain.Invalidate();
            m_oMain.Cursor = Cursors.WaitCursor;
            progBar.Visible = true;
            progBar.Minimum = 0;
            // Each frontview frame adds two steps (front and back image) and each sidescan frame
            // adds one; for example, 100 FV and 40 SS frames give a maximum of 240.
            progBar.Maximum = m_oarrFV.Length + m_oarrFV.Length + m_oarrSS.Length;
            progBar.Value = 1;
            progBar.Step = 1;
            // Create front and backview directories
            if (!Directory.Exists(m_oIPFFileInfo.DirectoryName + "/FRONTVIEW"))
                Directory.CreateDirectory(m_oIPFFileInfo.DirectoryName + "/FRONTVIEW");
            if (!Directory.Exists(m_oIPFFileInfo.DirectoryName + "/BACKVIEW"))
                Directory.CreateDirectory(m_oIPFFileInfo.DirectoryName + "/BACKVIEW");
            // Save front and backview images
            for (int i = 0; i <= m_oarrFV.Length - 1; i++)
            {
                progBar.PerformStep();
                // frontview
                Image oImg = ((TORLATIX.ScanEx.Base.clsAVI)m_oIPF).GetStreamImage(0, i);
                clsBMP oBMP = new clsBMP((Bitmap)oImg);
                // The distance in the file name is measured from the inspection offset, not as an
                // absolute distance.
                int iDist = m_oarrFV[i].iDistMM - m_iOffsetDistMM;
                if (m_bIsManhole)
                {
                    float fAngle = m_oIPF.GetIPFRotationDEG(oImg);
                    // A negative angle is treated as "no rotation found", so the stored angle is
                    // kept.
                    if (fAngle >= 0)
                        m_oarrFV[i].fAngleFV = fAngle;
                }
                string sFile = m_oIPFFileInfo.DirectoryName + "/FRONTVIEW/FV" + i.ToString("0000") + "_" + iDist.ToString("000000") + "_" + m_oarrFV[i].fSpeedMperMin.ToString("00.00") + "_" + m_oarrFV[i].fInclPC.ToString("00.00") + "_" + m_oarrFV[i].fAngleFV.ToString("00.00") + ".jpg";
                oBMP.SaveJPG(sFile, 90);
                oBMP.Dispose();
                oImg.Dispose();
                // backview
                progBar.PerformStep();
                oImg = ((TORLATIX.ScanEx.Base.clsAVI)m_oIPF).GetStreamImage(1, i);
                oBMP = new clsBMP((Bitmap)oImg);
                iDist = m_oarrFV[i].iDistMM - m_iOffsetDistMM;
                if (m_bIsManhole)
                {
                    float fAngle = m_oIPF.GetIPFRotationDEG(oImg);
                    if (fAngle >= 0)
                        m_oarrFV[i].fAngleBV = fAngle;
                }
                sFile = m_oIPFFileInfo.DirectoryName + "/BACKVIEW/BV" + i.ToString("0000") + "_" + iDist.ToString("000000") + "_" + m_oarrFV[i].fSpeedMperMin.ToString("00.00") + "_" + m_oarrFV[i].fInclPC.ToString("00.00") + "_" + m_oarrFV[i].fAngleBV.ToString("00.00") + ".jpg";
                oBMP.SaveJPG(sFile, 90);
                oBMP.Dispose();
                oImg.Dispose();
            }
            // Save sidescan images
            for (int i = 0; i <= m_oarrSS.Length - 1; i++)
            {
                progBar.PerformStep();
                Image oImg = ((TORLATIX.ScanEx.Base.clsAVI)m_oIPF).GetStreamImage(2, i);
                clsBMP oBMP = new clsBMP((Bitmap)oImg);
                // Removing "tn" from the thumbnail file name gives the full-size file name; the
                // directory part of the path is kept as it is.
                string sFile = Path.Combine(m_oarrSS[i].oImgTNFile.DirectoryName, m_oarrSS[i].oImgTNFile.Name.Replace("tn", ""));
                oBMP.SaveJPG(sFile, 90);
                oBMP.Dispose();
                oImg.Dispose();
            }
        }
        // This runs even when the export was skipped, so the progress bar and cursor are reset
        // either way.
        progBar.Visible = false;
        m_oMain.Cursor = Cursors.Default;
        frmBase.SE.Log("ExportIPFImages: End");
    }
        
    internal void CalculateDepthValues()
    {
        // filter inclination using moving average filter
        int iWidth = frmBase.SE.Prefs.iInclFilterWidth;
        if (iWidth > 0) // filter width set in preferences?
        {
            // This is the weight of a centred window of 2*iWidth+1 samples; for example, iWidth 2
            // averages 5 samples, each weighted 0.2.
            float dbl2 = (float)(1 / (double)(2 * iWidth + 1));
            float[] arrIncl = new float[m_oarrFV.Length + 1];
            for (int i = 0; i <= m_oarrFV.Length - 1; i++)
            {
                for (int j = -iWidth; j <= iWidth; j++)
                {
                    // Frames closer than iWidth to either end have no full window, so their own
                    // value is added 2*iWidth+1 times and they stay unfiltered.
                    if (i >= iWidth & i <= m_oarrFV.Length - 1 - iWidth)
                        arrIncl[i] += m_oarrFV[i + j].fInclPC;
                    else
                        arrIncl[i] += m_oarrFV[i].fInclPC;
                }
                arrIncl[i] *= dbl2;
            }
            // The results are copied back only after the whole pass, so each average is computed
            // from unfiltered neighbours.
            for (int i = 0; i <= m_oarrFV.Length - 1; i++)
                m_oarrFV[i].fInclPC = arrIncl[i];
        }
               
        // Calc delta depth
        for (int i = 0; i <= m_oarrFV.Length - 1; i++)
        {
            if (i == 0)
                m_oarrFV[i].fDepthMM = 0f;
            else
                m_oarrFV[i].fDepthMM = m_oarrFV[i - 1].fDepthMM + (m_oarrFV[i].iDistMM - m_oarrFV[i - 1].iDistMM) * m_oarrFV[i].fInclPC / 100f;
        }
               
        // Fit depth
        m_fDepthMin = float.PositiveInfinity;
        m_fDepthMax = float.NegativeInfinity;
        // The end correction is applied only when both altitudes are non-zero; otherwise the
        // profile is simply shifted by the start altitude.
        if (m_fAltitudeStartMM != 0 & m_fAltitudeEndMM != 0)
        {
            // The gap between the measured end depth and the expected altitude difference is
            // spread linearly over the frames, so the last frame reaches the end altitude.
            float fDelta = (float)((m_fAltitudeEndMM - m_fAltitudeStartMM - m_oarrFV[m_oarrFV.Length - 1].fDepthMM) / (float)Math.Max(1, m_oarrFV.Length - 1));
            for (int i = 0; i <= m_oarrFV.Length - 1; i++)
            {
                m_oarrFV[i].fDepthMM = m_oarrFV[i].fDepthMM + m_fAltitudeStartMM + i * fDelta;
                if (m_oarrFV[i].fDepthMM > m_fDepthMax)
                    m_fDepthMax = m_oarrFV[i].fDepthMM;
                if (m_oarrFV[i].fDepthMM < m_fDepthMin)
                    m_fDepthMin = m_oarrFV[i].fDepthMM;
            }
        }
        else
        {
            for (int i = 0; i <= m_oarrFV.Length - 1; i++)
            {
                m_oarrFV[i].fDepthMM = m_oarrFV[i].fDepthMM + m_fAltitudeStartMM;
                if (m_oarrFV[i].fDepthMM > m_fDepthMax)
                    m_fDepthMax = m_oarrFV[i].fDepthMM;
                if (m_oarrFV[i].fDepthMM < m_fDepthMin)
                    m_fDepthMin = m_oarrFV[i].fDepthMM;
            }
        }
    }
        
    // ReloadThumbnails: Reloads all thumbnails from HD files. It is assumed, that the thumbnail files have been saved using tnSSXXXX.jpg for sidescan, and FVXXXX_DXXXXXX_SXX_HXX_NXX_AXX_SS.jpg for frontview and backview files.
    internal void ReloadThumbnails()
    {
        frmBase.SE.Log("ReloadThumbnails: Begin");
        DirectoryInfo oDir = new DirectoryInfo(m_oHeaderFile.DirectoryName + "\\\\SIDESCAN");
        ArrayList arr = new ArrayList();
        int i = 0;
        arr.AddRange(oDir.GetFiles("tnSS*.jpg"));
        arr.Sort(new TORLATIX.Core.clsFH.clsFileNameComparer());
        // The file list only controls how many entries are reloaded; each image is loaded from the
        // entry's own oImgTNFile. Files beyond the number of m_oarrSS entries are ignored.
        foreach (FileInfo oFI in arr)
        {
            if (i >= m_oarrSS.Length)
                break;
            // The old thumbnail is disposed before the replacement is loaded, so its GDI handle is
            // released.
            if (m_oarrSS[i].oImgTN != null)
                m_oarrSS[i].oImgTN.Dispose();
            m_oarrSS[i].oImgTN = clsBMP.LoadFromFile(m_oarrSS[i].oImgTNFile.FullName);
            m_oarrSS[i].iTNW = m_oarrSS[i].oImgTN.Width;
            // Every thumbnail is assumed to have the height of the first one.
            if (i == 0)
                m_iTNH = m_oarrSS[i].oImgTN.Height;
            Bitmap tempBmp = (Bitmap)m_oarrSS[i].oImgTN;
            GammaAndOrContrast(ref tempBmp, m_oMain.FrmOverview.GammaExp, m_oMain.FrmOverview.Contrast);
            i += 1;
        }
        frmBase.SE.Log("ReloadThumbnails: End");
    }
        
    // SetPaletteForRadiusScan: Sets custom palette for radius scan
    internal void SetPaletteForRadiusScan(System.Drawing.Imaging.ColorPalette pal)
    {
        foreach (clsSS oSS in m_oarrSS)
            oSS.oImgTN.Palette = pal;
    }
        
    // Builds stream image stream files containing all images in optimized sequence. Needed to avoid access problems in PC clients at machine level and to help speed up the ScanEx frontview positioning. Returns .T. if successful.
    internal bool SaveFVStreamFiles(ref ProgressBar progBar)
    {
        int iCount = 0;
        bool bSaveSS = false;
        // Old stream files are deleted first because the .bin is opened with CreateNew, which
        // fails when the file already exists.
        if (File.Exists(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.txt"))
            File.Delete(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.txt");
        if (File.Exists(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.bin"))
            File.Delete(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.bin");
        StreamWriter oSW = new StreamWriter(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.txt");
        FileStream oFS = new FileStream(m_oHeaderFile.DirectoryName + "/FRONTVIEW/StreamFV.bin", FileMode.CreateNew, FileAccess.Write);
        long iPrevPos = 0;
        m_oMain.Text = frmBase.SE.AppTitle + ": Writing frontview stream files ...";
        m_oMain.Cursor = Cursors.WaitCursor;
        progBar.Visible = true;
        progBar.Minimum = 0;
        progBar.Maximum = m_oarrFV.Length - 1;
        progBar.Value = 1;
        progBar.Step = 1;
        try
        {
            // Write .bin and .txt files
            for (iCount = 0; iCount <= m_oarrFV.Length - 1; iCount++)
            {
                progBar.PerformStep();
                // Each .txt line holds the byte offset where this frame's JPEG starts in the .bin
                // file, so a frame can be reached without scanning the stream.
                oSW.WriteLine((iPrevPos).ToString("0000000000") + ";" + (m_oarrFV[iCount].iDistMM).ToString("000000") + ";" + (m_oarrFV[iCount].fSpeedMperMin).ToString() + ";" + (m_oarrFV[iCount].fWorkloadPC).ToString() + ";" + (m_oarrFV[iCount].fAngleFV).ToString() + ";" + (m_oarrFV[iCount].fYaw).ToString() + ";" + (m_oarrFV[iCount].fRoll).ToString());
                new clsBMP((Bitmap)GetFVImage(iCount)).SaveJPG(oFS, frmBase.SE.Prefs.iJPEGQualitySS);
                // The next image's offset is the current length of the .bin file.
                iPrevPos = oFS.Length;
                // DoEvents keeps the form repainting during the long loop, but it also lets user
                // input run while the loop is active.
                Application.DoEvents();
            }
            bSaveSS = true;
        }
        catch (Exception ex)
        {
            // The writers are closed here and closed again below; calling Close a second time does
            // nothing.
            frmBase.SE.Msg(m_oMain, "Error in BuildFVStreamFiles: ", ex);
            oSW.Close();
            oFS.Close();
            progBar.Visible = false;
            m_oMain.Cursor = Cursors.Arrow;
            bSaveSS = false;
        }
        oSW.Close();
        oFS.Close();
        progBar.Visible = false;
        m_oMain.Cursor = Cursors.Arrow;
        m_oMain.Text = frmBase.SE.AppTitle;
        return bSaveSS;
    }
        
    // Builds stream image stream files containing all images in optimized sequence. Needed to avoid access problems in PC clients at machine level and to help speed up the ScanEx frontview positioning. Returns .T. if successful.
    internal bool SaveSSStreamFiles(ref ProgressBar progBar)
    {
        int iCount = 0;
        bool bSaveSS = false;
        if (File.Exists(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.txt"))
            File.Delete(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.txt");
        if (File.Exists(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.bin"))
            File.Delete(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.bin");
        StreamWriter oSW = new StreamWriter(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.txt");
        FileStream oFS = new FileStream(m_oHeaderFile.DirectoryName + "/SIDESCAN/StreamSS.bin", FileMode.CreateNew, FileAccess.Write);
        long iPrevPos = 0;
        m_oMain.Text = frmBase.SE.AppTitle + ": Writing sidescan stream files ...";
        m_oMain.Cursor = Cursors.WaitCursor;
        progBar.Visible = true;
        progBar.Minimum = 0;
        progBar.Maximum = m_oarrSS.Length - 1;
        progBar.Value = 1;
        progBar.Step = 1;
        try
        {
            // Write .bin and .txt files
            for (iCount = 0; iCount <= m_oarrSS.Length - 1; iCount++)
            {
                progBar.PerformStep();
                clsBMP oBMP = new clsBMP((Bitmap)m_oMain.ImgCache.GetSSImage(iCount));
                oBMP.SaveJPG(oFS, frmBase.SE.Prefs.iJPEGQualitySS);
                // Each index line records the start offset and byte length of one JPEG, followed
                // by its distance range and size; the length is the growth of the .bin file since
                // the previous entry.
                oSW.WriteLine(iPrevPos.ToString("0000000000") + ";" + checked(oFS.Length - iPrevPos).ToString("00000000") + ";" + (m_oarrSS[iCount].iMinMM).ToString("000000") + ";" + (m_oarrSS[iCount].iMaxMM).ToString("000000") + ";" + (m_oarrSS[iCount].iSSW).ToString("0000") + ";" + (m_iSSH).ToString("0000"));
                iPrevPos = oFS.Length;
                oBMP.Dispose();
            }
            bSaveSS = true;
        }
        catch (Exception ex)
        {
            frmBase.SE.Msg(m_oMain, "Error in BuildSSStreamFiles: ", ex);
            bSaveSS = false;
        }
        oSW.Close();
        oFS.Close();
        progBar.Visible = false;
        m_oMain.Cursor = Cursors.Arrow;
        m_oMain.Text = frmBase.SE.AppTitle;
        return bSaveSS;
    }
    #endregion
}
