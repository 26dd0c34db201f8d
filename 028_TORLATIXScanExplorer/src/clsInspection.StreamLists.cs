/*
 * Loads the inspection's side-scan segments into m_oarrSS and its front-view entries into
 * m_oarrFV/m_oarrFVMM, choosing the data source by scan application. Side scans come from a
 * StreamSS.bin/StreamSS.txt pair, from a Panoramo IPF file, or from individual SS*.jpg/png images
 * whose file names carry the distance range and width. Each segment gets a thumbnail that is
 * loaded or, outside viewer mode, created on disk. The summed thumbnail widths and the first and
 * last segment distances then give the overall distance range and the millimetres per thumbnail
 * pixel. LoadFVList reads that distance range for SPartScan, so LoadSSList has to run first.
 */
using System;
using System.Collections;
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
        /// Returns false on any load problem, usually after stopping the wait form and showing a
        /// message; on success m_oarrSS, m_iTNH, m_iTN_TotalLengthPX, m_fTN_MMperPixel and the
        /// min/max distances are consistent with each other.
        /// </summary>
        internal bool LoadSSList(ref ProgressBar progBar, enmAppStarter appStarter)
        {
            frmBase.SE.Log("LoadSSList: Begin");

            // The cursor is set back to an arrow only on the successful path at the end of the
            // method.
            m_oMain.Cursor = Cursors.WaitCursor;
            string[] arrSSFromStreamSSInTXTSplited;
            DirectoryInfo sideScanDir = new DirectoryInfo(m_oHeaderFile.DirectoryName + "/SIDESCAN");
            var list = new ArrayList();
            // Reset because each segment's thumbnail width is added to it with +=.
            m_iTN_TotalLengthPX = 0;

            System.Drawing.Drawing2D.InterpolationMode interPolMode;
            // The interpolation preference is used when resizing JPEG or 24-bit thumbnails and is
            // also passed to the IPF loader; 8-bit images always use bicubic below.
            if (frmBase.SE.Prefs.bDoBilinearInterpol)
            {
                interPolMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            }
            else
            {
                interPolMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            }

            // Created up front so that the GetFiles calls below run against an existing directory.
            if (!sideScanDir.Exists)
            {
                sideScanDir.Create();
            }

            // CADIANcity rotation: when new scans (newSS* or sj*) are present, the current SS*
            // files become oldSS* (older oldSS* are deleted first), all tnSS* thumbnails are
            // dropped so they get rebuilt, and the new files take the SS names. The
            // non-short-circuit & and | evaluate every GetFiles call.
            if (m_eScanApp == enmScanApp.CADIANcity & (sideScanDir.GetFiles("newSS*.*").Length > 0 | sideScanDir.GetFiles("sj*.*").Length > 0))
            {
                foreach (FileInfo oldFile in sideScanDir.GetFiles("oldSS*.*"))
                {
                    oldFile.Delete();
                }
                // Done before the new files are moved in, so the renamed new files do not collide
                // with the current SS files.
                foreach (FileInfo currentFile in sideScanDir.GetFiles("SS*.*"))
                {
                    currentFile.MoveTo(sideScanDir.FullName + @"\old" + currentFile.Name);
                }
                foreach (FileInfo thumbnailFile in sideScanDir.GetFiles("tnSS*"))
                {
                    thumbnailFile.Delete();
                }
                foreach (FileInfo newFile in sideScanDir.GetFiles("newSS*.*"))
                {
                    // Substring(3) strips the "new" prefix, e.g. newSS0001_x.jpg becomes
                    // SS0001_x.jpg.
                    newFile.MoveTo(sideScanDir.FullName + @"\" + newFile.Name.Substring(3));
                }
                foreach (FileInfo sjFile in sideScanDir.GetFiles("sj*.*"))
                {
                    // The two-character "sj" prefix is swapped for "SS", e.g. sj0001_x.jpg becomes
                    // SS0001_x.jpg.
                    sjFile.MoveTo(sideScanDir.FullName + @"\SS" + sjFile.Name.Substring(2));
                }
            }

            // Stream source: both the binary image stream and its text index must exist; otherwise
            // the loader falls back to IPF or single-file images.
            if (System.IO.File.Exists(m_oHeaderFile.DirectoryName + @"/SIDESCAN/StreamSS.bin") & System.IO.File.Exists(m_oHeaderFile.DirectoryName + @"/SIDESCAN/StreamSS.txt"))
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(m_oHeaderFile.DirectoryName + @"/SIDESCAN/StreamSS.txt");
                // Every line is kept, including blank ones; a blank line splits into a single
                // field and fails the six-field check below.
                while (reader.Peek() != -1)
                {
                    list.Add(reader.ReadLine());
                }
                reader.Close();
                if (list.Count == 0)
                {
                    frmBase.SE.Msg("No sidescan info found in StreamSS.txt.");
                    return false;
                }
                try
                {
                    m_oStreamSS = new System.IO.FileStream(m_oHeaderFile.DirectoryName + @"/SIDESCAN/StreamSS.bin", System.IO.FileMode.Open);
                    m_oStreamSStxt = new System.IO.FileInfo(m_oHeaderFile.DirectoryName + @"/SIDESCAN/StreamSS.txt");
                }
                catch (Exception ex)
                {
                    frmBase.SE.StopWaitForm();
                    frmBase.SE.Msg(m_oMain, "Error during stream opening: ", ex);
                    return false;
                }
                // One segment per index line; the array length equals list.Count.
                m_oarrSS = new clsSS[checked(list.Count - 1 + 1)];
                progBar.Visible = true;
                progBar.Minimum = 0;
                progBar.Maximum = m_oarrSS.Length;
                // Starting at 1 and stepping once per segment.
                progBar.Value = 1;
                progBar.Step = 1;
                int index = 0;
                foreach (object enumerator in list)
                {
                    string arrSSElement;
                    arrSSElement = (string)enumerator;
                    progBar.PerformStep();
                    m_oMain.Text = frmBase.SE.AppTitle + ": " + m_oMain.strCreateLoadTN.Text + " " + index.ToString();
                    // Lets the window repaint the progress bar and the title counter during the
                    // long loop.
                    Application.DoEvents();
                    // Index line format: stream position;stream length;min mm;max mm;width;height.
                    arrSSFromStreamSSInTXTSplited = arrSSElement.Split(';');
                    if (arrSSFromStreamSSInTXTSplited.Length != 6)
                    {
                        frmBase.SE.StopWaitForm();
                        frmBase.SE.Msg(m_oMain, "Wrong format in StreamSS.txt");
                        if (m_oStreamSS != null)
                        {
                            m_oStreamSS.Close();
                        }
                        return false;
                    }
                    m_oarrSS[index] = new clsSS();
                    m_oarrSS[index].oImgSSFile = null;
                    m_oarrSS[index].iStreamPos = Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[0]);
                    m_oarrSS[index].iStreamLen = Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[1]);
                    // The distance offset is added to both ends, so every stored distance is
                    // shifted by m_iOffsetDistMM.
                    m_oarrSS[index].iMinMM = checked(Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[2]) + m_iOffsetDistMM);
                    m_oarrSS[index].iMaxMM = checked(Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[3]) + m_iOffsetDistMM);
                    m_oarrSS[index].iSSW = Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[4]);
                    // Height is shared, not per segment, so the last index line's value is the one
                    // that stays.
                    m_iSSH = Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[5]);
                    // Inclusive range: min 1000 and max 1999 give a width of 1000 mm.
                    m_oarrSS[index].iWidthMM = checked(m_oarrSS[index].iMaxMM - m_oarrSS[index].iMinMM + 1);
                    // Name encodes index and range with fixed widths, e.g. index 3, 1000 to 1999
                    // mm, width 512 gives tnSS0003_001000_001999_0512.jpg; a changed range
                    // therefore yields a new thumbnail name.
                    m_oarrSS[index].oImgTNFile = new System.IO.FileInfo(m_oHeaderFile.DirectoryName + @"/SIDESCAN/tnSS" + index.ToString("0000") + "_" + m_oarrSS[index].iMinMM.ToString("000000") + "_" + m_oarrSS[index].iMaxMM.ToString("000000") + "_" + m_oarrSS[index].iSSW.ToString("0000") + ".jpg");
                    if (!m_oarrSS[index].oImgTNFile.Exists)
                    {
                        if (appStarter != enmAppStarter.ViewerMode)
                        {
                            // The image is decoded straight from the shared stream at this
                            // segment's offset; iStreamLen is not used for reading.
                            m_oStreamSS.Position = m_oarrSS[index].iStreamPos;
                            var sampledImage = new clsBMP((System.Drawing.Bitmap)System.Drawing.Image.FromStream(m_oStreamSS));
                            // Keeps the aspect ratio at the preferred thumbnail height, e.g. iTNH
                            // 100 and a 2000x500 image give 400.
                            m_oarrSS[index].iTNW = checked((int)Math.Round(frmBase.SE.Prefs.iTNH * (float)((double)sampledImage.width / (double)sampledImage.height)));
                            sampledImage.Resize(m_oarrSS[index].iTNW, frmBase.SE.Prefs.iTNH, interPolMode, false);
                            sampledImage.SaveJPG(m_oarrSS[index].oImgTNFile.FullName, frmBase.SE.Prefs.iJPEGQualitySS);
                            sampledImage.Dispose();
                            // Reloaded from the saved JPEG so a fresh thumbnail and a cached one
                            // take the same path.
                            m_oarrSS[index].oImgTN = clsBMP.LoadFromFile(m_oarrSS[index].oImgTNFile.FullName);
                            if (m_oarrSS[index].oImgTN == null)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            frmBase.SE.StopWaitForm();
                            // Viewer mode must not write files, so a missing thumbnail ends the
                            // load instead of being created.
                            frmBase.SE.Msg("No thumbnail images found for side scans.\r\nIn the viewer mode the ScanExplorer is not allowed to create & write these files.");
                            return false;
                        }
                    }
                    else
                    {
                        m_oarrSS[index].oImgTN = clsBMP.LoadFromFile(m_oarrSS[index].oImgTNFile.FullName);
                        if (m_oarrSS[index].oImgTN == null)
                        {
                            return false;
                        }
                        m_oarrSS[index].iTNW = m_oarrSS[index].oImgTN.Width;
                    }
                    if (index == 0)
                    {
                        // The first thumbnail sets the common height that every later one is
                        // checked against.
                        m_iTNH = m_oarrSS[index].oImgTN.Height;
                    }
                    if (m_iTNH != m_oarrSS[index].oImgTN.Height)
                    {
                        frmBase.SE.StopWaitForm();
                        frmBase.SE.Msg("Not all thumbnail images have the same height.\r\n- Please close the ScanExplorer.\r\n- Please delete all thumbnail images (tnSS*.jpg) in the folder SIDESCANS.\r\n- Please reload.");
                        return false;
                    }
                    // The total thumbnail length is the divisor for millimetres per pixel after
                    // the loop.
                    checked { m_iTN_TotalLengthPX += m_oarrSS[index].iTNW; }
                    checked { index++; }
                }
            }
            else
            {
                if (m_eScanApp == enmScanApp.Panoramo)
                {
                    if (m_oIPFFileInfo.Exists)
                    {
                        if (m_oIPF != null)
                        {
                            frmBase.SE.Log("LoadSSList: m_oIPF.LoadSSList");
                            // The IPF loader fills the segment array, total length, segment height
                            // and IPF width through the ref arguments; a false result aborts
                            // without a further message here.
                            if (!m_oIPF.LoadSSList(ref m_oarrSS, ref m_iTN_TotalLengthPX, frmBase.SE.Prefs.iTNH, ref m_iSSH, ref m_iSSW_IPF, m_iOffsetDistMM, ref progBar, frmBase.SE.AppStarter == TORLATIX.ScanEx.Base.VB.enmAppStarter.ViewerMode, interPolMode))
                            {
                                return false;
                            }
                            // Thumbnails are reloaded when a gamma other than 1 is set in the
                            // overview.
                            if (m_oMain.FrmOverview.GammaExp != 1)
                            {
                                m_oMain.Insp.ReloadThumbnails();
                            }
                            // Thumbnail height is taken from the first segment only; no height
                            // consistency check is done on this path.
                            m_iTNH = m_oarrSS[0].oImgTN.Height;
                        }
                    }
                    else
                    {
                        frmBase.SE.StopWaitForm();
                        // For Panoramo the IPF file is required when no stream pair exists.
                        frmBase.SE.Msg(("No Panoramo IPF file found: " + m_oIPFFileInfo.FullName));
                        return false;
                    }
                }
                else
                {
                    if (m_eScanApp == enmScanApp.SPartScan)
                    {
                        // SPartScan delivers bitmaps; each is converted to a JPEG of the same base
                        // name, e.g. SS0001_x.bmp becomes SS0001_x.jpg.
                        list.AddRange(sideScanDir.GetFiles("SS*.bmp"));
                        list.Sort(new clsFH.clsFileNameComparer());
                        if (list.Count > 0)
                        {
                            foreach (System.IO.FileInfo fileInfoElement in list)
                            {
                                clsBMP sampledImage = new clsBMP(fileInfoElement.FullName);
                                string fullFilenameForJPG = fileInfoElement.FullName;
                                fullFilenameForJPG = fullFilenameForJPG.Substring(0, checked(fullFilenameForJPG.Length - 4)) + ".jpg";
                                sampledImage.SaveJPG(fullFilenameForJPG, frmBase.SE.Prefs.iJPEGQualitySS);
                                sampledImage.Dispose();
                                // The bitmap is deleted only after the JPEG is seen on disk; a
                                // failed conversion leaves the bitmap for the cleanup step below.
                                if (new System.IO.FileInfo(fullFilenameForJPG).Exists)
                                {
                                    fileInfoElement.Delete();
                                }
                            }
                        }
                        System.Collections.ArrayList thumbnailBitmaps = new System.Collections.ArrayList();
                        // Bitmap thumbnails are all discarded; thumbnails are rebuilt from the
                        // JPEGs.
                        thumbnailBitmaps.AddRange(sideScanDir.GetFiles("tnSS*.bmp"));
                        thumbnailBitmaps.Sort(new clsFH.clsFileNameComparer());
                        foreach (System.IO.FileInfo fileInfoElement in thumbnailBitmaps)
                        {
                            fileInfoElement.Delete();
                        }
                        thumbnailBitmaps.Clear();
                    }
                    // Outside viewer mode any SS*.bmp still present is removed, one message each;
                    // for SPartScan these are bitmaps whose JPEG was not written.
                    if (appStarter != enmAppStarter.ViewerMode)
                    {
                        System.Collections.ArrayList coll = new System.Collections.ArrayList();
                        coll.AddRange(sideScanDir.GetFiles("SS*.bmp"));
                        if (coll.Count > 0)
                        {
                            foreach (object currentfileinfoInColl in coll)
                            {
                                System.IO.FileInfo fileInfo = (System.IO.FileInfo)currentfileinfoInColl;
                                frmBase.SE.Msg("Unprocessed bitmap image was deleted: " + fileInfo.FullName);
                                fileInfo.Delete();
                            }
                        }
                    }
                    if (appStarter != TORLATIX.ScanEx.Base.VB.enmAppStarter.ViewerMode && m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.CADIANcity)
                    {
                        // Runs before the directory is listed, so its results on disk are seen by
                        // the listing below.
                        SplitDS2_2000();
                    }
                    list.Clear();
                    // JPEG images are used if any exist; PNGs are looked at only when there is no
                    // JPEG at all.
                    list.AddRange(sideScanDir.GetFiles("SS*.jpg"));
                    if (list.Count == 0)
                    {
                        list.AddRange(sideScanDir.GetFiles("SS*.png"));
                        if (list.Count == 0)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("No sidescan images found.");
                            return false;
                        }
                    }
                    // Ordered by the file-name comparer so that the array position matches the
                    // number in each name.
                    list.Sort(new clsFH.clsFileNameComparer());
                    m_oarrSS = new clsSS[checked(list.Count - 1 + 1)];
                    progBar.Visible = true;
                    progBar.Minimum = 0;
                    progBar.Maximum = m_oarrSS.Length;
                    progBar.Value = 1;
                    progBar.Step = 1;
                    int count = 0;
                    foreach (object enumerator in list)
                    {
                        System.IO.FileInfo fileInfo = (System.IO.FileInfo)enumerator;
                        progBar.PerformStep();
                        m_oMain.Text = frmBase.SE.AppTitle + ": " + m_oMain.strCreateLoadTN.Text + " " + count.ToString();
                        Application.DoEvents();
                        m_oarrSS[count] = new clsSS();
                        m_oarrSS[count].oImgSSFile = fileInfo;
                        // Name format SS<number>_<min mm>_<max mm>_<width>.<ext>, e.g.
                        // SS0002_001000_001999_0512.jpg gives number 2, 1000 to 1999 mm, width
                        // 512.
                        arrSSFromStreamSSInTXTSplited = fileInfo.Name.Split('_');
                        // Each number must equal its sorted position, so a duplicate or a gap
                        // (SS0000 followed by SS0002) stops the load.
                        if (Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[0].Replace("SS", "")) != count)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("There are several scan images (SS*.jpg) with the same number.\r\nThis is an indication that there may be more than one scan in the SIDESCAN folder");
                            progBar.Visible = false;
                            return false;
                        }
                        m_oarrSS[count].iMinMM = checked(clsNum.ToInt(arrSSFromStreamSSInTXTSplited[1]) + m_iOffsetDistMM);
                        m_oarrSS[count].iMaxMM = checked(clsNum.ToInt(arrSSFromStreamSSInTXTSplited[2]) + m_iOffsetDistMM);
                        // The extension is removed from the last field before conversion to get
                        // the width.
                        m_oarrSS[count].iSSW = Conversions.ToInteger(arrSSFromStreamSSInTXTSplited[3].Replace(fileInfo.Extension, ""));
                        m_oarrSS[count].iWidthMM = checked(m_oarrSS[count].iMaxMM - m_oarrSS[count].iMinMM + 1);
                        // The thumbnail sits beside the image with "tn" in front of the image's
                        // name and the same extension.
                        m_oarrSS[count].oImgTNFile = new System.IO.FileInfo(fileInfo.DirectoryName + @"\\tn" + fileInfo.Name);
                        bool thumbnailIsEmpty = false;
                        if (m_oarrSS[count].oImgTNFile.Exists)
                        {
                            // A zero-length thumbnail counts as missing, is deleted and rebuilt.
                            thumbnailIsEmpty = m_oarrSS[count].oImgTNFile.Length == 0L;
                        }
                        if (!m_oarrSS[count].oImgTNFile.Exists | thumbnailIsEmpty)
                        {
                            if (thumbnailIsEmpty)
                            {
                                m_oarrSS[count].oImgTNFile.Delete();
                            }
                            // Rebuilding writes into the directory, so a read-only directory ends
                            // the load.
                            if ((sideScanDir.Attributes & FileAttributes.ReadOnly) != 0)
                            {
                                frmBase.SE.StopWaitForm();
                                frmBase.SE.Msg(("No overview images found for sidescans.\r\nThe overview images can not be recreated because the directory is read-only:\r\n" + sideScanDir.FullName));
                                progBar.Visible = false;
                                return false;
                            }
                            var sampledImage = new clsBMP(fileInfo.FullName);
                            m_oarrSS[count].iTNW = checked((int)Math.Round(frmBase.SE.Prefs.iTNH * (float)((double)sampledImage.width / (double)sampledImage.height)));
                            // Rounding can give 0 for very narrow images, e.g. iTNH 100 and a
                            // 3x1000 image; at least 1 pixel is kept.
                            if (m_oarrSS[count].iTNW == 0)
                            {
                                m_oarrSS[count].iTNW = 1;
                            }
                            // 8-bit grayscale is widened to 24 bit for the bicubic resize and
                            // narrowed again; 24- and 32-bit images use the preferred
                            // interpolation; other depths are not resized here.
                            if (sampledImage.bytePerPixel == 1)
                            {
                                sampledImage.Convert8BitGrayscaleTo24Bit();
                                sampledImage.Resize(m_oarrSS[count].iTNW, frmBase.SE.Prefs.iTNH, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                                sampledImage.Convert24BitGrayscaleTo8Bit();
                            }
                            else
                            {
                                if (sampledImage.bytePerPixel >= 3)
                                {
                                    sampledImage.Resize(m_oarrSS[count].iTNW, frmBase.SE.Prefs.iTNH, interPolMode, false);
                                }
                            }

                            // The thumbnail format follows the source: JPEG with the side-scan
                            // quality preference, or PNG.
                            if (string.Compare(fileInfo.Extension.ToLower(), ".jpg", false) == 0)
                            {
                                sampledImage.SaveJPG(m_oarrSS[count].oImgTNFile.FullName, frmBase.SE.Prefs.iJPEGQualitySS);
                            }
                            else if (string.Compare(fileInfo.Extension.ToLower(), ".png", false) == 0)
                            {
                                sampledImage.SavePNG(m_oarrSS[count].oImgTNFile.FullName);
                            }
                            sampledImage.Dispose();
                            m_oarrSS[count].oImgTN = clsBMP.LoadFromFile(m_oarrSS[count].oImgTNFile.FullName);
                            if (m_oarrSS[count].oImgTN == null)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            m_oarrSS[count].oImgTN = clsBMP.LoadFromFile(m_oarrSS[count].oImgTNFile.FullName);
                            if (m_oarrSS[count].oImgTN == null)
                            {
                                return false;
                            }
                            m_oarrSS[count].iTNW = m_oarrSS[count].oImgTN.Width;
                        }
                        if (count == 0)
                        {
                            m_iTNH = m_oarrSS[count].oImgTN.Height;
                        }
                        // Thumbnails of different heights cannot be laid side by side in one
                        // strip, so the load stops.
                        if (m_iTNH != m_oarrSS[count].oImgTN.Height)
                        {
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("Not all thumbnail images have the same height.\r\n- Please close the ScanExplorer.\r\n- Please delete all thumbnail images (tnSS*.jpg) in the folder SIDESCANS.\r\n- Please reload.");
                            return false;
                        }
                        checked {
                            m_iTN_TotalLengthPX += m_oarrSS[count].iTNW;
                            count++; }
                    }
                }
            }
            // The overall range is taken from the first segment's min and the last segment's max;
            // a change marks the inspection as savable.
            if ((m_iMaxDistMM != m_oarrSS[m_oarrSS.Length - 1].iMaxMM))
            {
                m_iMaxDistMM = m_oarrSS[m_oarrSS.Length - 1].iMaxMM;
                m_oMain.SaveEnabled = true;
            }
            if ((m_iMinDistMM != m_oarrSS[0].iMinMM))
            {
                m_iMinDistMM = m_oarrSS[0].iMinMM;
                m_oMain.SaveEnabled = true;
            }
            // Millimetres per thumbnail pixel over the whole strip, e.g. 0 to 10000 mm over 2000
            // px gives 5.
            m_fTN_MMperPixel = checked(m_oarrSS[m_oarrSS.Length - 1].iMaxMM - m_oarrSS[0].iMinMM) / (double)m_iTN_TotalLengthPX;
            // The section length is filled only when unset: Panoramo takes the IPF end distance,
            // others the larger of span and max, e.g. min -500 and max 9500 give 10000, min 500
            // and max 9500 give 9500.
            if ((m_iSectLengthMM == 0))
            {
                if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.Panoramo)
                {
                    m_iSectLengthMM = m_oIPF.DistanceEnd;
                }
                else
                {
                    m_iSectLengthMM = Math.Max(checked((m_iMaxDistMM - m_iMinDistMM)), m_iMaxDistMM);
                }
            }
            m_oMain.Text = frmBase.SE.AppTitle;
            m_oMain.Cursor = Cursors.Arrow;
            frmBase.SE.Log("LoadSSList: End");
            return true;
        }

        /// <summary>
        /// Builds the front-view list from FRONTVIEW images, from a fixed 100 mm grid, or from the
        /// IPF file, depending on the scan application; applications matching no branch return true
        /// with the arrays untouched.
        /// </summary>
        internal bool LoadFVList(ref ProgressBar progBar, enmAppStarter appStarter)
        {
            frmBase.SE.Log("LoadFVList: Begin");
            if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.SPartScanLittleWhite)
            {
                return true;
            }
            if (((m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.CADIANcity || m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ValvaRiaTunnel) | m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ValvaRiaBridge) | m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.RolandGrafFSV)
            {
                int index = 0;
                // The path string contains two literal backslashes.
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(m_oHeaderFile.DirectoryName + "\\\\FRONTVIEW");
                var list = new ArrayList();
                list.AddRange(directoryInfo.GetFiles("FV*.jpg"));
                list.Sort(new clsFH.clsFileNameComparer());
                if (list.Count == 0)
                {
                    frmBase.SE.StopWaitForm();
                    frmBase.SE.Msg("No frontview images found.");
                    return false;
                }

                // A complete set of tmpFV images (same count as FV) replaces the FV images; an
                // incomplete set is discarded.
                var coll = new ArrayList();
                coll.AddRange(directoryInfo.GetFiles("tmpFV*.jpg"));
                if (coll.Count == list.Count)
                {
                    foreach (System.IO.FileInfo fileInfo in list)
                    {
                        fileInfo.Delete();
                    }
                    foreach (System.IO.FileInfo fileInfo in coll)
                    {
                        // The replacement name removes every "tmp" in the name, e.g.
                        // tmpFV0001_500.jpg becomes FV0001_500.jpg.
                        fileInfo.MoveTo(fileInfo.FullName.Replace(fileInfo.Name, fileInfo.Name.Replace("tmp", "")));
                    }
                    list.Clear();
                    list.AddRange(directoryInfo.GetFiles("FV*.jpg"));
                    list.Sort(new clsFH.clsFileNameComparer());
                }
                else
                {
                    foreach (System.IO.FileInfo fileInfo in coll)
                    {
                        fileInfo.Delete();
                    }
                }

                m_oarrFV = new clsFV[checked(list.Count - 1 + 1)];
                m_oarrFVMM = new int[checked(list.Count - 1 + 1)];
                // Extreme start values so that the first inclination read replaces both bounds.
                m_fInclMin = int.MaxValue;
                m_fInclMax = int.MinValue;
                progBar.Minimum = 0;
                progBar.Maximum = m_oarrFV.Length;
                progBar.Value = 1;
                progBar.Step = 1;
                foreach (object obj in list)
                {
                    System.IO.FileInfo fileInfo = (System.IO.FileInfo)obj;
                    progBar.PerformStep();
                    m_oarrFV[index] = new clsFV();
                    m_oarrFV[index].oImgFVFile = fileInfo;
                    // Name fields after splitting on '_': [1] distance mm, [2] inclination %, [3]
                    // speed m/min, [4] workload %, [5] angle in hundredths, [6] and [7] centre;
                    // missing optional fields become 0.
                    string[] array = fileInfo.Name.Replace(".jpg", "").Split('_');
                    m_oarrFV[index].iDistMM = checked(Conversions.ToInteger(array[1]) + m_iOffsetDistMM);
                    // The distance is kept twice, in the entry and in the plain int array.
                    m_oarrFVMM[index] = checked(Conversions.ToInteger(array[1]) + m_iOffsetDistMM);
                    if (array.Length >= 3)
                    {
                        m_oarrFV[index].fInclPC = clsNum.ToSng(array[2]);
                        if (index >= 2)
                        {
                            // Each read inclination also overwrites the entry two positions back,
                            // so values read as 1,2,3,4 end up stored as 3,4,3,4; min and max use
                            // the read values.
                            m_oarrFV[checked(index - 2)].fInclPC = m_oarrFV[index].fInclPC;
                        }
                        if (m_oarrFV[index].fInclPC > m_fInclMax)
                        {
                            m_fInclMax = m_oarrFV[index].fInclPC;
                        }
                        if (m_oarrFV[index].fInclPC < m_fInclMin)
                        {
                            m_fInclMin = m_oarrFV[index].fInclPC;
                        }
                    }
                    else
                    {
                        m_oarrFV[index].fInclPC = 0f;
                    }
                    if (array.Length >= 4)
                    {
                        m_oarrFV[index].fSpeedMperMin = clsNum.ToSng(array[3]);
                    }
                    else
                    {
                        m_oarrFV[index].fSpeedMperMin = 0f;
                    }
                    if (array.Length >= 5)
                    {
                        m_oarrFV[index].fWorkloadPC = clsNum.ToSng(array[4]);
                    }
                    else
                    {
                        m_oarrFV[index].fWorkloadPC = 0f;
                    }
                    if (array.Length >= 6)
                    {
                        // Stored in hundredths, e.g. 150 becomes 1.5.
                        m_oarrFV[index].fAngleFV = clsNum.ToSng(array[5]) / 100f;
                        // Set on every image, so the field count of the last image decides
                        // rotation correction.
                        m_bRotCorrectFV = true;
                    }
                    else
                    {
                        m_oarrFV[index].fAngleFV = 0f;
                        m_bRotCorrectFV = false;
                    }
                    // Centre fields 6 and 7 are used only for ValvaRiaTunnel. For a right laser they
                    // are the radial centre. For other laser types they are the offset, and the
                    // radial centre comes from m_dCenterX/Y.
                    if (array.Length >= 8 & ScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ValvaRiaTunnel)
                    {
                        if (LaserType == TORLATIX.ScanEx.Base.VB.enmLaserType.Right)
                        {
                            m_oarrFV[index].offCenter.X = 0f;
                            m_oarrFV[index].offCenter.Y = 0f;
                            m_oarrFV[index].radCenterTL.X = Conversions.ToInteger(array[6]);
                            m_oarrFV[index].radCenterTL.Y = Conversions.ToInteger(array[7]);
                        }
                        else
                        {
                            m_oarrFV[index].offCenter.X = Conversions.ToInteger(array[6]);
                            m_oarrFV[index].offCenter.Y = Conversions.ToInteger(array[7]);
                            m_oarrFV[index].radCenterTL.X = checked((int)Math.Round(m_dCenterX));
                            m_oarrFV[index].radCenterTL.Y = checked((int)Math.Round(m_dCenterY));
                        }
                    }
                    else
                    {
                        m_oarrFV[index].offCenter.X = 0f;
                        // Without centre fields the vertical offset is the camera height minus the
                        // maximum side-scan radius.
                        m_oarrFV[index].offCenter.Y = (float)(m_dCamHeight - sSSPos.maxRadiusMM);
                        m_oarrFV[index].radCenterTL.X = 0f;
                        m_oarrFV[index].radCenterTL.Y = 0f;
                    }
                    index = checked(index + 1);
                }
                // A zero inclination span means no usable variation, so inclination, depth and
                // their ranges are all reset to 0 before the depth values are calculated.
                if (m_fInclMax - m_fInclMin == 0f)
                {
                    for (index = 0; index < m_oarrFV.Length; index = checked(index + 1))
                    {
                        m_oarrFV[index].fInclPC = 0f;
                        m_oarrFV[index].fDepthMM = 0f;
                    }
                    m_fInclMin = 0f;
                    m_fInclMax = 0f;
                    m_fDepthMin = 0f;
                    m_fDepthMax = 0f;
                }
                CalculateDepthValues();
            }
            else if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.SPartScan)
            {
                // SPartScan has no front-view images; entries are generated every 100 mm across
                // the range LoadSSList stored.
                m_iFVIntervalMM = 100;
                // e.g. min 0 and max 1050 give floor(10.5) = 10 intervals, so 11 entries at 0,
                // 100, ..., 1000.
                int intervalCount = checked((int)Math.Floor((double)(m_iMaxDistMM - m_iMinDistMM) / m_iFVIntervalMM));
                int distMM = m_iMinDistMM;
                m_oarrFV = new clsFV[checked(intervalCount + 1)];
                m_oarrFVMM = new int[checked(intervalCount + 1)];
                for (int index = 0; index < m_oarrFV.Length; index = checked(index + 1))
                {
                    m_oarrFV[index] = new clsFV();
                    m_oarrFV[index].oImgFVFile = null;
                    m_oarrFV[index].iDistMM = distMM;
                    m_oarrFVMM[index] = m_oarrFV[index].iDistMM;
                    m_oarrFV[index].fInclPC = 0f;
                    m_oarrFV[index].fSpeedMperMin = 0f;
                    m_oarrFV[index].fWorkloadPC = 0f;
                    m_oarrFV[index].fDepthMM = 0f;
                    m_oarrFV[index].offCenter.X = 0f;
                    m_oarrFV[index].offCenter.Y = (float)(m_dCamHeight - sSSPos.maxRadiusMM);
                    distMM = checked(distMM + m_iFVIntervalMM);
                }
                // Ranges are reset before the inclination file is read and the depths are
                // calculated.
                m_fInclMin = 0f;
                m_fInclMax = 0f;
                m_fDepthMin = 0f;
                m_fDepthMax = 0f;
                LoadValvaRiaInclinationFile();
                CalculateDepthValues();
            }
            else if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.Panoramo)
            {
                if (m_oIPFFileInfo.Exists)
                {
                    if (m_oIPF != null)
                    {
                        // The IPF loader fills both arrays by reference; with no IPF object they
                        // keep their previous contents.
                        m_oIPF.LoadFVList(ref m_oarrFV, ref m_oarrFVMM, m_iOffsetDistMM, ref progBar);
                    }
                }
                else
                {
                    frmBase.SE.StopWaitForm();
                    frmBase.SE.Msg(("No Panoramo IPF file found: " + m_oIPFFileInfo.FullName));
                    return false;
                }
                // The vertical offset is set for every entry after loading, as in the generated
                // SPartScan entries.
                for (int index = 0; index < m_oarrFV.Length; index = checked(index + 1))
                {
                    m_oarrFV[index].offCenter.X = 0f;
                    m_oarrFV[index].offCenter.Y = (float)(m_dCamHeight - sSSPos.maxRadiusMM);
                }
                m_fInclMin = 0f;
                m_fInclMax = 0f;
                m_fDepthMin = 0f;
                m_fDepthMax = 0f;
                LoadIPFInclinationFile();
                CalculateDepthValues();
            }
            frmBase.SE.Log("LoadFVList: End");
            return true;
        }
    }
}
