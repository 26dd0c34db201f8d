using System;
using System.Drawing;
using System.Resources;
using System.Drawing.Drawing2D;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using System.IO;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinStatusBar;

namespace TORLATIX.ScanExplorer
{
    internal partial class clsInspection
    {
        //########################################################################################
        // Creation of the sidescan strip
        //########################################################################################
        internal clsBMP CreateIPFSidescan(int iSS)
        {
            // Note: iSS = 0 is our zoomed one

            if (iSS < 0 | iSS > m_oarrSS.Length - 1)
                return null;

            // Distances are in mm. The strip is sampled every 50 mm from Mindist up to Maxdist,
            // and each step takes the next front-view frame.
            int Mindist = m_oarrSS[iSS].iMinMM;
            int Maxdist = m_oarrSS[iSS].iMaxMM;

            // Get first panorama
            int iPanoNum = GetFVIndexAtDist(Mindist);
             
            // The first frame is needed only for its size, which sets up the unfolder. The loop
            // disposes it and then reloads the same index.
            Image oPanoImg = GetFVImage(iPanoNum);

            // The object for unfolding the pipe
            clsUnfolder oUnfolder;
            // The unfolder's sample size is fixed by this first frame, so every later frame is
            // assumed to have the same dimensions.
            oUnfolder = new clsUnfolder(oPanoImg.Width, oPanoImg.Height, 50, (float)m_dViewRadiusX, (float)m_dCenterX, (float)m_dCenterY, (float)m_dFactorRY,
                        (float)m_iDiameterMM, (float)m_dCamHeight, (int)Math.Round(modGlobal.ClockH2AngleDEG((double)sSSPos.startH)), (float)m_dStartScanAngle, (float)m_dPolyX3, (float)m_dPolyX2, (float)m_dPolyX, (float)m_dPolyC, m_iUnfoldDir, true);

            // Set start panorama and sample distance value
            int i = Mindist;
            iPanoNum = GetFVIndexAtDist(Mindist);   // Number of first panorama
            // The count is rounded up: a 1020 mm range gives 21 stripes, matching the 21 loop
            // runs because i is compared with Maxdist. The width of the bitmap comes from
            // this count.
            int iStripeNum = (Maxdist - Mindist + 49) / 50;          // How much panoramas fit in new smal strip

            int panoSampleWidth = oUnfolder.sampleWidth;     // From one panorama
            int panoSampleHeight = oUnfolder.sampleHeight;
            var oBmpImg = new clsBMP(iStripeNum * panoSampleWidth, panoSampleHeight);

            int x = 0;   // Attach position for panorama sample

            while (i < Maxdist)
            {
                oPanoImg.Dispose();
                oPanoImg = GetFVImage(iPanoNum);

                // Get unfolded panorama
                Bitmap oPanoBmp = (Bitmap)oPanoImg;
                // The cast assumes GetFVImage returns a Bitmap, and otherwise throws
                // InvalidCastException.
                clsBMP Pano = oUnfolder.CreateSideScanStripeFromFrontView(ref oPanoBmp);
                // Attach unfolded panomarama sample to bitmap
                oBmpImg.FillImage(Pano, x, 0);
                Pano.Dispose();

                // Frame index and distance advance together, which assumes the frames are spaced
                // 50 mm apart.
                iPanoNum++;    // Goto next panorama
                i += 50;       // In distance, to one with the same x - position
                x += panoSampleWidth;
            }

            oPanoImg.Dispose();
            return oBmpImg;
        }

        //########################################################################################
        // Global functions
        //########################################################################################
        internal Image CreateIPFZoomImg(sSSPos mousePos, RectangleF zoomRc, bool doBilinearInterpol)
        {
            int iPanoNo = GetFVIndexAtDist(mousePos.DistMM);
            // this[iPanoNo] is added to the mouse angle as a per-frame angle correction before
            // unfolding.
            return new clsBMP(GetFVImage(iPanoNo)).UnfoldFromFishEye(mousePos.DistMM, mousePos.AngleDEG + this[iPanoNo], m_oarrFV[iPanoNo].iDistMM,
                                                      zoomRc,
                                                      m_dViewRadiusX, 
                                                      (float)m_dCenterX, (float)m_dCenterY, 
                                                      (float)m_dFactorRY, (double)m_iDiameterMM,
                                                      m_dCamHeight, m_dStartScanAngle,
                                                      m_dPolyX3, m_dPolyX2, m_dPolyX, m_dPolyC,
                                                      m_iUnfoldDir, doBilinearInterpol);
        }

        internal Image GetSSImage(int index)
        {
            Image oImage;

            // ValvaRia data is read from stream 2 of the AVI; the other scan types load the
            // side-scan from a file.
            if (m_eScanApp == enmScanApp.ValvaRia)
            {
                // Special AVI
                oImage = ((TORLATIX.ScanEx.Base.clsAVI)m_oIPF).GetStreamImage(2, index);
            }
            else
            {
                oImage = clsBMP.LoadFromFile(m_oarrSS[index].oImgSSFile.FullName);
                // set standard hue - colors
                if (m_eScanApp == enmScanApp.Ultra)
                {
                    // For Ultra scans the image's palette is replaced with the colour map chosen
                    // in the dialog.
                    oImage.Palette = m_oMain.m_oColorMapDlg.Palette;
                }
            }
            
            // gamma correction mustn't be applied to user - inputs
            if(m_eScanApp != enmScanApp.Ultra)
            {
                // The cast assumes a Bitmap. GammaAndOrContrast may change the image in place
                // through the ref parameter.
                Bitmap oBitmap = (Bitmap)oImage;
                GammaAndOrContrast(ref oBitmap, m_oMain.GammaExp, m_oMain.Contrast);
            }

            return (oImage);
        }

        //'getting the first scanning angle of current ips
        //'but only in avi because angle can be set in
        //'jpg from camera with vector

        internal float GetFirstPanoSIAngle(int streamNo)
        {
            Image img;
            if (m_eScanApp == enmScanApp.ValvaRia)
            {
                // Special AVI
                if (streamNo > 1 | streamNo < 0)
                    streamNo = 0;
                img = ((TORLATIX.ScanEx.Base.clsAVI)m_oIPF).GetStreamImage(streamNo, 0);
                // The angle is read before the frame is disposed on the next line.
                var retVal = m_oIPF.GetIPFRotationDEG(img);
                img.Dispose();
                return retVal;
            }

            // no angle found..
            return -1;
        }

        //########################################################################################
        // Multimedia General functions
        //########################################################################################
        internal void GammaAndOrContrast(ref Bitmap img, float gammaExp, float contrast)
        {
            // The value 1 means neutral, so when both gamma and contrast are 1 the image is left
            // unchanged. The comparisons are exact float comparisons.
            if (gammaExp != 1 & contrast == 1)
                m_oMain.clsGammaCorrector.Correct(ref img, gammaExp);
            else if (gammaExp == 1 & contrast != 1)
                m_oMain.clsGammaCorrector.CorrectContrast(ref img, contrast);
            else if (gammaExp != 1 & contrast != 1)
                m_oMain.clsGammaCorrector.CorrectGammaAndContrast(ref img, gammaExp, contrast);
        }

        //########################################################################################
        // Pos increment - functions
        //########################################################################################
        internal void IncrementDistanceShift(int deltaShiftMM)
        {
            m_oMain.SaveEnabled = true;
            
            // The offset, the scan range, the side-scan ranges and the front-view distances all
            // shift by the same delta. They must move together so that distance lookups stay
            // consistent.
            m_iOffsetDistMM += deltaShiftMM;

            // set Distance min and Max of scan's
            m_iMinDistMM += deltaShiftMM;
            m_iMaxDistMM += deltaShiftMM;

            // If sync is enabled and scan doesn't have any video data, the backing accesors has an Index set to -1 and go out of array scope... !
            if (m_bSyncToPos0 & m_eScanApp == enmScanApp.Panoramo)
            {
                // If enabled will be called only be video panoramic data, therefor video specific lists could be overwriten.
                m_darrVideoTimeSec[0] = 0;
                // The first video sample is pinned to time 0 at the shifted minimum distance, so
                // time 0 follows the new start position.
                m_iarrVideoDistMM[0] = m_iMinDistMM;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.Form, ModulName, "IncrementDistanceShift",
                                      $"Delta={deltaShiftMM}, Min={m_iMinDistMM}, Max={m_iMaxDistMM}");

            // The scrollbar that carries distance depends on the strip direction. The inverse
            // directions use the same bar as their normal direction.
            if (m_oMain.SSDir == enmSSDir.Longitudinal || m_oMain.SSDir == enmSSDir.LongitudinalInverse)
            {
                m_oMain.HSBarMM.Minimum = m_iMinDistMM;
                m_oMain.HSBarMM.Maximum = m_iMaxDistMM;
            }
            else if (m_oMain.SSDir == enmSSDir.Transversal || m_oMain.SSDir == enmSSDir.TransversalInverse)
            {
                m_oMain.VSBarMM.Minimum = m_iMinDistMM;
                m_oMain.VSBarMM.Maximum = m_iMaxDistMM;
            }

            for (int i = m_oarrSS.Length - 1, loopTo = 0; i >= loopTo; i -= 1)
            {
                // set Min and Max of SS's
                m_oarrSS[i].iMinMM += deltaShiftMM;
                m_oarrSS[i].iMaxMM += deltaShiftMM;
            }

            // Agricam: frontside distances are not shifted
            if (m_eScanApp != enmScanApp.Agricam)
            {
                // m_oarrFV and m_oarrFVMM are indexed together and must have the same length.
                for (int i = m_oarrFV.Length - 1, loopTo1 = 0; i >= loopTo1; i -= 1)
                {
                    // set MM of frontsides
                    m_oarrFV[i].iDistMM += deltaShiftMM;
                    m_oarrFVMM[i] += deltaShiftMM;
                }
            }
        }

        internal void IncrementClockShift(int deltaShiftMM)
        {
            m_oMain.SaveEnabled = true;

            m_iOffsetClockMM += deltaShiftMM;

            // The clock offset is kept within plus or minus half of maxUnfoldMM. The bound is
            // compared as a double and stored with integer division, so an odd maxUnfoldMM stores
            // the value truncated toward zero.
            if (m_iOffsetClockMM > (sSSPos.maxUnfoldMM / 2d))
            {
                m_iOffsetClockMM = sSSPos.maxUnfoldMM / 2;
            }
            if (m_iOffsetClockMM < (0 - sSSPos.maxUnfoldMM) / 2d)
            {
                m_iOffsetClockMM = (0 - sSSPos.maxUnfoldMM) / 2;
            }
            Console.WriteLine("H=" + ClockShiftH.ToString());
        }

        // Interpolate video distance to current video time
        // if we are optimized to videopos 0 and the video-stream recognize position 0, we interpolate continously !!!
        internal int VideoTimeToDist(double sec)
        {
            int distMM;
            // Array.BinarySearch needs m_darrVideoTimeSec sorted ascending; a miss returns the
            // bitwise complement of the insertion point, so Abs(n) - 1 equals ~n and gives the
            // index of the first greater time.
            int indexUpper = Array.BinarySearch(m_darrVideoTimeSec, sec);
            if (indexUpper < 0)                         // If value not found, a negative number is returned
                indexUpper = Math.Abs(indexUpper) - 1;  // The next greater element was found at index = Abs(index) - 1
            // Times at or before the first sample clamp to the first distance; with no earlier
            // sample there is no segment to interpolate on.
            if (indexUpper <= 0)
            {
                distMM = m_iarrVideoDistMM[0];
            }
            else if (indexUpper >= m_darrVideoTimeSec.Length)
            {
                distMM = m_iarrVideoDistMM[m_iarrVideoDistMM.Length - 1];
            }
            else
            {
                // Line equation
                var deltaTimeSec = m_darrVideoTimeSec[indexUpper] - m_darrVideoTimeSec[indexUpper - 1];
                // Worked example: samples (10 s, 1000 mm) and (12 s, 1400 mm) with sec = 11 give
                // ratio 0.5 and 1000 + 200 = 1200 mm.
                var deltaDistMM = (m_iarrVideoDistMM[indexUpper] - m_iarrVideoDistMM[indexUpper - 1]);

                // Calculate and return new interpolated value
                var ratio = (sec - m_darrVideoTimeSec[indexUpper - 1]) / deltaTimeSec;
                distMM = m_iarrVideoDistMM[(indexUpper - 1)];
                distMM += (int)Math.Round(ratio * deltaDistMM);
            }

            return distMM;
        }

        // Interpolate video time to current video distance
        // if we are optimized to videopos 0 and the video-stream recognize position 0, we interpolate continously !!!
        internal double VideoDistToTime(int distMM)
        {
            // m_iarrVideoDistMM must be sorted ascending for the binary search; ~index is the
            // insertion point when no exact match is found.
            int indexUpper = Array.BinarySearch(m_iarrVideoDistMM, distMM);
            if (indexUpper < 0)
                indexUpper = ~indexUpper;  // The next greater element was found at index = Abs(index) - 1
            if (indexUpper <= 0)
            {
                return m_darrVideoTimeSec[0];
            }
            else if (indexUpper >= m_iarrVideoDistMM.Length)
            {
                return m_darrVideoTimeSec[m_darrVideoTimeSec.Length - 1];
            }
            else
            {
                // Line equation
                var deltaDistMM = (double)(m_iarrVideoDistMM[indexUpper] - m_iarrVideoDistMM[indexUpper - 1]);
                // Two samples at the same distance would make the ratio divide by zero, so the
                // upper sample's time is returned instead.
                if (deltaDistMM == 0)
                {
                    return m_darrVideoTimeSec[indexUpper];
                }
                var deltaTimeSec = m_darrVideoTimeSec[indexUpper] - m_darrVideoTimeSec[indexUpper - 1];

                // Calculate and return new interpolated value
                var ratio = (distMM - m_iarrVideoDistMM[indexUpper - 1]) / deltaDistMM;

                return m_darrVideoTimeSec[indexUpper - 1] + ratio * deltaTimeSec;
            }
        }

        internal void UpdateGraphicsLayerList()
        {
            // Update Layer - list only graphics list has changed
            clsGraphic.oLayers.Clear();

            foreach (clsGraphic graph in m_oGraphicList)
            {
                // Sets the value, but add layer to Layers oDictonary of graphs, if its not present
                graph.Layer = graph.Layer;
            }
        }

        // Capture Window Image....

        internal string CreateAndSavePhoto(int photoNum, int iPicForm, ref clsGraphic graphic)
        {
            bool copyBothPhotos; // If gr.Pict is -1, both photos for polygon should be saved

            // The file name always gets the photo number and a timestamp. The graphic id is added
            // only when a graphic is given.
            string photoFilename = "Photo" + photoNum.ToString() + "_" + DTLib.NowStr();
            if(graphic != null)
            {
                photoFilename = photoFilename + "_" + graphic.Id.ToString() + ".jpg";

                if(photoNum == 1)
                    copyBothPhotos = graphic.Pic1 < 0;
                else
                    copyBothPhotos = graphic.Pic2 < 0;
            } else
            {
                photoFilename = photoFilename + ".jpg";
                copyBothPhotos = false;
            }

            FileInfo tmpFile = null;
            clsBMP bmp = null;

            // A negative form code marks a polygon that needs two pictures; the absolute value
            // picks the source.
            if (iPicForm < 0)  // Two pictures needed for polygons
            {
                iPicForm = iPicForm * -1;
            }

            switch (iPicForm)
            {
                // sidescan
                case 1:
                    // copyBothPhotos is passed as drawGraphic, so the graphic is drawn only when
                    // Pic1 or Pic2 is negative.
                    bmp = CreateBMPFromSS(ref graphic, copyBothPhotos);
                    break;
                // PANO (or video grep)
                case 2:
                    if (ScanApp == enmScanApp.Panoramo)
                    {
                        // The grabbed frame is first stored as a temporary .bmp next to the photo
                        // and is deleted after the JPEG is written.
                        var filePath = m_oPhotoDir.FullName + photoFilename + ".bmp";
                        m_oMain.FrmFront.videoGrabPicture(filePath);

                        tmpFile = new FileInfo(filePath);
                        if (tmpFile.Exists == true)
                            bmp = new clsBMP(tmpFile.FullName);
                    }
                    else
                    {
                        bmp = CreateBMPFromFV(ref graphic, copyBothPhotos);
                    }
                    break;

                // IPF
                case 3:
                    // Form 3 produces no bitmap, so no file is written, yet the path is still
                    // returned.
                    break;

                // Video
                case 4:
                    if (m_oMain.FrmPanoramo.DigPicture(m_oPhotoDir.FullName + photoFilename + ".bmp") == true)
                    {
                        tmpFile = new FileInfo(m_oPhotoDir.FullName + photoFilename + ".bmp");
                        if (tmpFile.Exists == true)
                        {
                            bmp = new clsBMP(tmpFile.FullName);
                        }
                    }

                    break;
            }

            if(bmp != null)
            {
                bmp.SaveJPG(m_oPhotoDir.FullName + photoFilename, frmBase.SE.Prefs.iJPEGQualitySS);
                bmp.Dispose();
            }

            if ((tmpFile != null) && tmpFile.Exists == true)
                tmpFile.Delete();

            // The returned path is built whether or not a JPEG was actually saved.
            return m_oPhotoDir.FullName + photoFilename;
        }

        // Draw and arrange graphic with the background-bitmap

        internal clsBMP CreateBMPFromSS(ref clsGraphic graphic, bool drawGraphic = false)
        {
            // *** SS
            // 1 . Calculate ss location for arrangement
            // 2 . Determine pixel borders
            // 3 . Arrange bitmap
            // 4 . get image data for bitmap
            // 5 . Draw graph
            // *** FV ***********************
            // 1 . Calculate Frontimage location for arrangement
            // 2 . Determine pixel borders
            // 3 . Arrange bitmap 
            // 4 . get image data for bitmap
            // 5 . Draw graph

            Point minPos = default;
            Point maxPos = default;
            enmSSDir dir = frmBase.SE.FrmM1.SSDir;
            GraphicsContainer oGraphCont;

            // *** SS   1. Calculate ss location for arrangement

            // Special case sidescan without graph
            if (graphic == null)
            {
                // draw image with fixed size around current mouse position
                int fishEyeSizeMM = sSSPos.maxUnfoldMM;
                // Without a graphic the cut-out is maxUnfoldMM high, centred on the mouse
                // position, with its width scaled by frame-size factor 1.
                int fileWidth = (int)Math.Round((double)(fishEyeSizeMM * clsGraphic.fFrameSizeFactor[1]));
                minPos.X = Pos.DistMM - fileWidth / 2;
                minPos.Y = Pos.UnfoldMM - fishEyeSizeMM / 2;
                maxPos.X = minPos.X + fileWidth;
                maxPos.Y = minPos.Y + fishEyeSizeMM;

                // x within min/max borders 
                if (minPos.X < m_iMinDistMM)
                {
                    // The window is moved, not cropped, so that it lies within the scan range. If
                    // it is wider than the range, the max check afterwards pushes it back below
                    // the minimum.
                    int adder = m_iMinDistMM - minPos.X;
                    minPos.X += adder;
                    maxPos.X += adder;
                }

                if (maxPos.X > m_iMaxDistMM)
                {
                    int subtrahend = maxPos.X - m_iMaxDistMM;
                    minPos.X -= subtrahend;
                    maxPos.X -= subtrahend;
                }

            }
            else
            {
                minPos = graphic.Min;
                maxPos = graphic.Max;
            }

            // The original min is kept, so both min(a,b) and max(a,b) use the original pair,
            // even when it is swapped.
            Point origMin = minPos;
            minPos.X = Math.Min(origMin.X, maxPos.X);
            minPos.Y = Math.Min(origMin.Y, maxPos.Y);
            maxPos.X = Math.Max(origMin.X, maxPos.X);
            maxPos.Y = Math.Max(origMin.Y, maxPos.Y);

            // *** SS   2. Determine pixel borders

            // ss mm to photo pixel pos ()
            int dimX = (int)Math.Round((maxPos.X - minPos.X) * m_pxMM);
            int dimY = (int)Math.Round((maxPos.Y - minPos.Y) * m_pxMM);

            int pxMinSS;
            int pxMaxSS;

            pxMinSS = 0;
            pxMaxSS = SS.Length - 1;

            // This finds the first and last side-scan strips that cover minPos.X and maxPos.X; it
            // defaults to all strips when a position lies outside every strip.
            for (int i = 0, loopTo = SS.Length - 1; i <= loopTo; i += 1)
            {
                if ((minPos.X >= SS[i].iMinMM) & (minPos.X <= SS[i].iMaxMM))
                    pxMinSS = i;
                if ((maxPos.X >= SS[i].iMinMM) & (maxPos.X <= SS[i].iMaxMM))
                {
                    pxMaxSS = i;
                    break;
                }
            }

            // *** SS    3 Arrange bitmap
            clsBMP oBmp;
            // For transversal directions the bitmap is created with width and height swapped, and
            // the rotation below maps strip coordinates onto it.
            if ((dir == enmSSDir.Longitudinal) | (dir == enmSSDir.LongitudinalInverse))
                oBmp = new clsBMP((int)dimX, (int)dimY);
            else
                oBmp = new clsBMP((int)dimY, (int)dimX);


            Graphics oG = Graphics.FromImage(oBmp.bitmap);

            oGraphCont = oG.BeginContainer();

            // Rotate view, if not normal
            if (dir == enmSSDir.Transversal)
            {
                // A rotation of 90 degrees turns y into -x, so the translate by -dimY brings the
                // drawing back into the visible area. The other directions work the same way.
                oG.RotateTransform(90f);
                oG.TranslateTransform(0f, (float)-dimY);
            }
            else if (dir == enmSSDir.TransversalInverse)
            {
                oG.RotateTransform(-90f);
                oG.TranslateTransform((float)-dimX, 0f);
            }
            else if (dir == enmSSDir.LongitudinalInverse)
            {
                oG.RotateTransform(180f);
                oG.TranslateTransform((float)-dimX, (float)-dimY);
            }
            
            // ' set interpolation mode
            if (frmBase.SE.Prefs.bDoBilinearInterpol)
                oG.InterpolationMode = InterpolationMode.HighQualityBilinear;
            else
                oG.InterpolationMode = InterpolationMode.NearestNeighbor;

            // *** SS   4 get image data for bitmap

            Rectangle dstRc = new Rectangle();
            Rectangle sampleRc = new Rectangle();

            // drawOffset X
            if (dir == enmSSDir.Longitudinal)
                dstRc.X = 0;
            else if (dir == enmSSDir.Transversal)
                dstRc.X = 0;

            for (int i = pxMinSS, loopTo1 = pxMaxSS; i <= loopTo1; i += 1)
            {
                // Get required images
                Image oImg = GetSSImage(i);

                // source X.. ov no overlap... draw complete
                sampleRc.X = (int)Math.Round((double)Math.Max(minPos.X - SS[i].iMinMM, 0) * m_pxMM);
                // The strip's y axis runs bottom-up: the sample starts at m_iSSH minus the top in
                // pixels.
                sampleRc.Y = m_iSSH - (int)Math.Round(maxPos.Y * m_pxMM);
                sampleRc.Width = Math.Min(oImg.Width - sampleRc.X, dimX);
                sampleRc.Height = dimY;
                

                dstRc.Y = 0;
                dstRc.Width = sampleRc.Width;
                dstRc.Height = dimY;

                // draw Pic
                oG.DrawImage(oImg, dstRc, sampleRc, GraphicsUnit.Pixel);

                // Check if last two images have to be taken
                if (sampleRc.Y + sampleRc.Height > m_iSSH)
                {
                    sampleRc.Height = sampleRc.Y + sampleRc.Height - m_iSSH; // get upper image from sampleposition = 0
                    sampleRc.Y = 0;
                    dstRc.Y = dimY - sampleRc.Height;
                    dstRc.Height = sampleRc.Height;
                    oG.DrawImage(oImg, dstRc, sampleRc, GraphicsUnit.Pixel);
                }
                else if (sampleRc.Y < 0)  // Last image has to loaded, because position is over the edge
                {
                    sampleRc.Height = 0 - sampleRc.Y;
                    sampleRc.Y = m_iSSH + sampleRc.Y;
                    dstRc.Y = 0;
                    dstRc.Height = sampleRc.Height;
                    oG.DrawImage(oImg, dstRc, sampleRc, GraphicsUnit.Pixel);
                }

                // The remaining width shrinks and the target x advances, so the next strip
                // continues where this one ended.
                dimX = dimX - sampleRc.Width;     // Loop Decrement

                dstRc.X = dstRc.X + sampleRc.Width; // - Loop Increment

                oImg.Dispose();
            }
            // dispose graphicscontainer
            oG.EndContainer(oGraphCont);
            oG.Dispose();

            // image resize
            if (frmBase.SE.Prefs.iCopiedImageHeightSS != 0)
            {
                // The bitmap is scaled uniformly to the configured height, and 0 means keep the
                // original size.
                var fFactor = (float)(frmBase.SE.Prefs.iCopiedImageHeightSS / (double)oBmp.height);
                oBmp.Resize((int)Math.Round((double)(oBmp.width * fFactor)), (int)Math.Round((double)(oBmp.height * fFactor)), InterpolationMode.HighQualityBilinear);
            }

            // *** DRAW GRAPH

            if (graphic != null && drawGraphic)
            {
                // draws and edits oBmp
                graphic.DrawInBMP(ref oBmp);
            }

            return (oBmp);
        }

        internal clsBMP CreateBMPFromFV(ref clsGraphic graphic, bool drawGraphic = false)
        {

            // *** FV   1. Calculate Frontimage location for arrangement               
            int iFVDistMM = m_oarrFV[m_oMain.FrmFront.FVIndex].iDistMM;
            double offcenterY = m_oarrFV[m_oMain.FrmFront.FVIndex].offCenter.Y;

            Image oImg = null;

            // get images
            if (m_oMain.FrmFront.CurrentView == enmFrontViewType.FrontView)
            {
                oImg = GetFVImage(m_oMain.FrmFront.FVIndex);
            }
            else if (frmBase.SE.FrmM1.FrmFront.CurrentView == enmFrontViewType.BackView)
            {
                oImg = GetBVImage(m_oMain.FrmFront.FVIndex);
            }
            else if (m_oMain.FrmFront.CurrentView == enmFrontViewType.PanoramaView)
            {
                oImg = (Image)m_oMain.FrmFront.PanoImg.Clone();
            }

            // In BackView the first test uses m_oMain but the second uses frmBase.SE.FrmM1. If
            // neither view matches, oImg stays null.
            clsBMP oFVBmp = new clsBMP((Bitmap)oImg);

            // detect new size and resize if necessary
            float fSizeFactor = 1;
            int iNewHeight = oFVBmp.height;
            // When no height is configured, iNewHeight keeps the current height, and no resize
            // is done.
            if (frmBase.SE.Prefs.iCopiedImageHeightFV != 0)
                iNewHeight = frmBase.SE.Prefs.iCopiedImageHeightFV;

            if (oFVBmp.height != iNewHeight)
            {
                fSizeFactor = (float)(iNewHeight / (double)oFVBmp.height);
                oFVBmp.Resize((int)Math.Round((double)(oFVBmp.width * fSizeFactor)), iNewHeight, InterpolationMode.HighQualityBilinear);
            }
            
            Rectangle oRc = new Rectangle(0, 0, oFVBmp.width, oFVBmp.height);

            Graphics g = Graphics.FromImage(oFVBmp.bitmap);

            g.InterpolationMode = InterpolationMode.HighQualityBilinear;

            if (graphic != null)
            {
                if (drawGraphic == true)
                {
                    var oGraphCont = g.BeginContainer();

                    clsInspection oInspection = this;
                    PointF[][] wndPos = frmFront.WndPosFromSSPos(ref oInspection, ref graphic, iFVDistMM, offcenterY, oRc, fSizeFactor, 20, 0);
                    graphic.DrawInFV(ref wndPos, ref oGraphCont, ref g, iFVDistMM, oRc, frmBase.SE.FrmM1.FrmFront.CurrentView == enmFrontViewType.BackView, false);

                    g.EndContainer(oGraphCont);
                }

            }


            // draw white circle around video - image
            // get center of ellipse
            const int WIDTH = 400;

            float radiusXPix = (float)(m_dViewRadiusX * fSizeFactor);
            float radiusYPix = (float)(m_dViewRadiusX * m_dFactorRY)*fSizeFactor;
            float centerXPix = (float)(m_dCenterX + m_iOffsetX) * fSizeFactor;
            float centerYPix = (float)(m_dCenterY + m_iOffsetX) * fSizeFactor;

            // The pen is 400 px wide and the rectangle grows by 400, so the stroke's inner edge
            // lies on the view ellipse and only the area outside it is painted white. y is flipped
            // with oRc.Height - centerY.
            Rectangle ellipseRect = new Rectangle((int)Math.Round(centerXPix - radiusXPix) - WIDTH / 2, (int)Math.Round(oRc.Height - centerYPix - radiusYPix) - WIDTH / 2,
                                                   (int)Math.Round(radiusXPix * 2) + WIDTH, (int)Math.Round(radiusYPix * 2) + WIDTH);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var oPen = new Pen(Color.White, (float)WIDTH);
            g.DrawEllipse(oPen, ellipseRect);
            oPen.Dispose();
            g.Dispose();

            oImg.Dispose();

            if (graphic != null)
            {
                // If FrameStyle is set to none don't resize the front view image
                if (graphic.FrameSize != clsGraphic.eFrameSize.free)
                {
                    // The image is padded to the frame width, which is its height times the
                    // frame-size factor, and the front view is centred horizontally on white.
                    int fishEyeSizeMM = (int)Math.Round((double)(oFVBmp.height * clsGraphic.fFrameSizeFactor[(int)graphic.FrameSize]));
                    clsBMP oResizedFVBmp = new clsBMP(fishEyeSizeMM, oFVBmp.height);

                    oResizedFVBmp.FillImage(Color.White, oResizedFVBmp.Rect);
                    oResizedFVBmp.FillImage(oFVBmp, oFVBmp.Rect, (int)(fishEyeSizeMM - oFVBmp.width) / 2, 0);

                    // Return new size padded image with background color
                    oFVBmp.Dispose();
                    oFVBmp = oResizedFVBmp;
                }
            }
            else
            {
                int fishEyeSizeMM = (int)Math.Round((double)(oFVBmp.height * clsGraphic.fFrameSizeFactor[1]));
                clsBMP oResizedFVBmp = new clsBMP(fishEyeSizeMM, oFVBmp.height);

                oResizedFVBmp.FillImage(Color.White, oResizedFVBmp.Rect);
                oResizedFVBmp.FillImage(oFVBmp, oFVBmp.Rect, (int)(fishEyeSizeMM - oFVBmp.width) / 2, 0);

                // Return new size padded image with background color
                oFVBmp.Dispose();
                oFVBmp = oResizedFVBmp;
            }


            return (oFVBmp);
        }

    }
}
