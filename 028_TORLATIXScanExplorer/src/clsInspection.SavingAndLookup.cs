/*
 * Saves and reorganizes an inspection's scan data on disk, and answers lookups by distance for the
 * viewers. The saving side rewrites the header file's parameters and graphics, can batch-convert
 * DigiSewer1 scans found under a folder, can pack DigiSewer1 frontview JPEGs into an AVI, and can
 * split wide sidescan images into halves. Every file path is built from m_oHeaderFile, so it must
 * point at the current scan's header first; the batch converter resets it for each file it finds.
 * The lookup side maps a distance in mm to a frontview frame index or a sidescan segment, and
 * reads radii from the segment thumbnail's grey values.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using TORLATIX.ScanEx.Base;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia.ScanExplorer;

namespace TORLATIX.ScanExplorer
{
	partial class clsInspection
	{
		/// <summary>
		/// Each conversion runs with the delete and thumbnail choices asked once up front.
		/// Cancelling the folder dialog still returns true; the first failed conversion stops the
		/// batch and returns false.
		/// </summary>
		internal bool SaveDS1ToDS2Batch()
		{
			if (MessageBox.Show("Do you want to batch convert some old DigiSewer1 scans?", frmBase.SE.AppTitle,
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.No)
				return false;

			FolderBrowserDialog oFBD = new FolderBrowserDialog();
			if (oFBD.ShowDialog(m_oMain) == DialogResult.OK)
			{
				DirectoryInfo di = new DirectoryInfo(oFBD.SelectedPath);
				ArrayList oFI = new ArrayList();
				float fCount = 0;
				bool bDeleteOld = false;
				bool bMakeTn = false;

				if (MessageBox.Show("Do you want to delete the old image data?", frmBase.SE.AppTitle,
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question)== DialogResult.Yes)
					bDeleteOld = true;

				if (MessageBox.Show("Do you want to generate the thumbnail images also?", frmBase.SE.AppTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
					bMakeTn = true;


				Console.Write("Find headerfiles:");
				// Every HEADER.txt in the chosen folder and all its subfolders is collected before
				// any conversion starts.
				GetFilesRecursively(di, ref oFI, "HEADER.txt");
				Console.WriteLine("Start conversion:");

				// convert all
				foreach (FileInfo fi in oFI)
				{
					// SaveDS1ToDS2 works on m_oHeaderFile, so it is set to each found header
					// before the call; fCount is passed by reference and printed after each file.
					m_oHeaderFile = fi;
					if (!SaveDS1ToDS2(true, bDeleteOld, bMakeTn, ref fCount))
					{
						return false;
					}
					Console.WriteLine("Length: " + fCount.ToString("000.0") + ", "  + m_oHeaderFile.FullName);
				}
			}
			return true;
		}

		/// <summary>
		/// Scan types other than DigiSewer1 skip straight to returning true. False is returned only
		/// when no FV*.jpg exists; an exception while writing is logged to the console and still
		/// returns true.
		/// </summary>
		internal bool SaveFVasAVI(ref ProgressBar progBar)
		{
			if (m_eScanApp == enmScanApp.DigiSewer1)
				// only DigiSewer1 (others are already saved as avi!
			{
				DirectoryInfo fvDirInfo = new DirectoryInfo(m_oHeaderFile.DirectoryName +
					"\\\\FRONTVIEW");

				ArrayList oFileList = new ArrayList();
				oFileList.AddRange(fvDirInfo.GetFiles("FV*.jpg"));
				// The file-name comparer puts the frames in order before they are appended, which
				// fixes the frame order of the video.
				oFileList.Sort(new clsFH.clsFileNameComparer());
				
				if (oFileList.Count == 0)
				{
					frmBase.SE.Msg("No frontview images found.");
					return false;
				}

				// use first image for dimensions
				FileInfo oFileInfo = (FileInfo)oFileList[0];
				Bitmap image =
					(Bitmap)System.Drawing.Image.FromFile(oFileInfo.FullName);
			
				cAviWriter oAviWriter = null;
				try
				{
					oAviWriter = new cAviWriter();
					// The first frame gives the video its dimensions; frames are written at 25 per
					// second into FV.avi beside the images.
					oAviWriter.Open(oFileInfo.DirectoryName + 
						"/FV.avi", 25, image);
					image.Dispose();

					progBar.Visible = true;
					progBar.Minimum = 0;
					progBar.Maximum = oFileList.Count;
					progBar.Value = 1;
					progBar.Step = 1;

					foreach (FileInfo fi in oFileList)
					{
						progBar.PerformStep();
						image =	(Bitmap)System.Drawing.Image.FromFile(fi.FullName);
						oAviWriter.AddFrame(image);
						image.Dispose();
						// Lets the form repaint and the progress bar move during a long loop on
						// the UI thread.
						Application.DoEvents();
					}
					oAviWriter.Close();

					progBar.Visible = false;
				}
				catch (Exception ex)
				{
					Console.WriteLine("AVI Exception in: " + ex.ToString());
					image.Dispose();
					progBar.Visible = false;
					if (oAviWriter != null)
					{
						try { oAviWriter.Close(); }
						catch (Exception) { }
					}
				}
			}
	
			return true;
		}

		/// <summary>
		/// Reads the header file from disk again and rewrites it in place as Unicode. Lines before
		/// [GRAPHICS] are kept except the known parameter keys, whose current values are written as
		/// one block. Everything from [GRAPHICS] on is rebuilt from the in-memory graphics. Read
		/// errors are not caught here and reach the caller.
		/// </summary>
		internal bool SaveHeaderFile()
		{
			frmBase.SE.Log("SaveHeaderFile: Begin");


			int iPos;
			String sKey;

			// read complete file - to to this at save and not when file opens, because the
			// user may have edited and saved the file with Notepad

			// read and keep all
			ArrayList oLines = new ArrayList();
			StreamReader oHeaderFileR = new StreamReader(m_oHeaderFile.FullName);
			while (oHeaderFileR.Peek() != -1)
			{
				oLines.Add(oHeaderFileR.ReadLine());
			}
			oHeaderFileR.Close();

			StreamWriter oHeaderFileW = null;
			try
			{
				// Opening with append false empties the file at once, so a failure later in the
				// try leaves only the lines written so far.
				oHeaderFileW = new StreamWriter(m_oHeaderFile.FullName, false, Encoding.Unicode);
				foreach (String s in oLines)
				{
					// Nothing after this marker is copied; the graphics section below replaces it
					// completely.
					if (s.Trim().ToUpper() == "[GRAPHICS]")
						break;

					// important parameter
					iPos = s.IndexOf("=");
					// A line with no '=', or with '=' as its first character, is copied as is.
					// Keys are trimmed but compared case-sensitively.
					if (iPos > 0)
					{
						sKey = s.Substring(0, iPos).Trim();
						switch (sKey)
						{
							// The block is written only where DISTANCE_START occurs, so a header
							// without that key gets none of these parameters, and its other listed
							// keys are dropped.
							case "DISTANCE_START":
								// all important parameters are written at the position of DISTANCE_START
								oHeaderFileW.WriteLine("DISTANCE_START=" + m_iMinDistMM);
								oHeaderFileW.WriteLine("DISTANCE_END=" + m_iMaxDistMM);
								oHeaderFileW.WriteLine("STARTOFFSETMM=" + m_iOffsetDistMM);
								oHeaderFileW.WriteLine("STARTOFFSETCLOCKH=" + m_iOffsetClockMM);
								oHeaderFileW.WriteLine("GAMMAEXP_SS=" + m_oMain.GammaExp);
								oHeaderFileW.WriteLine("GAMMAEXP_FV=" + m_oMain.FrmFront.GammaExp);
								oHeaderFileW.WriteLine("GAMMAEXP_OV=" + m_oMain.FrmOverview.GammaExp);
								oHeaderFileW.WriteLine("OFFSETX=" + m_iOffsetX);
								oHeaderFileW.WriteLine("OFFSETX2=" + m_iOffsetX2);
								oHeaderFileW.WriteLine("OFFSETY=" + m_iOffsetY);
								oHeaderFileW.WriteLine("OFFSETY2=" + m_iOffsetY2);
								oHeaderFileW.WriteLine("OFFSETR=" + m_iOffsetR);
								oHeaderFileW.WriteLine("OFFSETR2=" + m_iOffsetR2);
								oHeaderFileW.WriteLine("VERTICALSHIFTMM=" + m_iUnfoldShiftMM);
								oHeaderFileW.WriteLine("THUMBNAIL_HEIGHT=" + m_iTNH);
								oHeaderFileW.WriteLine("SSDIR=" + (int)m_eSSDir);
								oHeaderFileW.WriteLine("INVERTDISTANCE=" + m_bShowDistInverted);
								oHeaderFileW.WriteLine("CONTRAST_SS=" + m_oMain.Contrast);
								oHeaderFileW.WriteLine("CONTRAST_FV=" + m_oMain.FrmFront.Contrast);
								oHeaderFileW.WriteLine("CONTRAST_OV=" + m_oMain.FrmOverview.Contrast);
								oHeaderFileW.WriteLine("USEORIGINALDSSCAN=" + m_bUseOriginalDSScan);
								break;
							case "DISTANCE_END":
							case "STARTOFFSETMM":
							case "STARTOFFSETCLOCKH":
							case "GAMMAEXP_SS":
							case "GAMMAEXP_FV":
							case "GAMMAEXP_OV":
							case "OFFSETX":
							case "OFFSETX2":
							case "OFFSETY":
							case "OFFSETY2":
							case "OFFSETR":
							case "OFFSETR2":
							case "VERTICALSHIFTMM":
							case "THUMBNAIL_HEIGHT":
							case "SSDIR":
							case "INVERTDISTANCE":
							case "CONTRAST_SS":
							case "CONTRAST_FV":
							case "CONTRAST_OV":
							case "USEORIGINALDSSCAN":
								// already written with DISTANCE_START
								break;

							default:
								oHeaderFileW.WriteLine(s); // write old line unchanged
								break;
						}
					}
					else
					{
						oHeaderFileW.WriteLine(s); // write old line unchanged
					}
				}

				// cleanup
				frmBase.SE.Log("SaveHeaderFile: Saving Graphics");

				oHeaderFileW.WriteLine("[GRAPHICS]");

				// save FileManagement info
				oHeaderFileW.WriteLine("NEXTID=" + clsGraphic.iNextID);

				// write headerline
				oHeaderFileW.WriteLine(clsGraphic.sGraphicLegend);

				// save graphics
				m_oGraphicList.Sort(new cGraphicComparer());
				foreach (clsGraphic oG in m_oGraphicList)
				{
					oG.WriteToFile(oHeaderFileW);
				}

				oHeaderFileW.Close();

				// check photo dir
				if (m_oPhotoDir.Exists)
				{
					// remove photos
					ArrayList oFileArray = new ArrayList();
					// After a successful save, every Photo* file in the photo folder is deleted.
					oFileArray.AddRange(m_oPhotoDir.GetFiles("Photo*"));
					if (oFileArray.Count > 0)
					{
						foreach (FileInfo oFi in oFileArray)
							oFi.Delete();
					}
				}

				frmBase.SE.Log("SaveHeaderFile: End");
				return true;
			}
			catch (Exception e)
			{
				if (oHeaderFileW != null)
				{
					try { oHeaderFileW.Close(); }
					catch (Exception) { }
				}
				frmBase.SE.Msg("Failed to write: " + m_oHeaderFile.FullName + ", ex:" + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Runs only if some sidescan file name ends in _2000. Names split on '_' give from, to and
		/// width: for SS0003_001000_003000_2000.jpg, from is 1000, to 3000, width 2000 and the
		/// middle 2000. Images at least 2000 wide become two files covering 1000–2000 and
		/// 2000–3000, each taking its own running number. Narrower ones are copied under the next
		/// number.
		/// </summary>
		internal void SplitDS2_2000()
		{
			DirectoryInfo di = new DirectoryInfo(m_oHeaderFile.DirectoryName +
				"/SIDESCAN");

			ArrayList oFileList = new ArrayList();

			if (di.GetFiles("SS*_2000.jpg").Length > 0)
			{
				oFileList.AddRange(di.GetFiles("SS*.jpg"));
				oFileList.Sort(new clsFH.clsFileNameComparer());

				// show progress bar
				m_oMain.ProgBar.Visible = true;
				m_oMain.ProgBar.Minimum = 0;
				m_oMain.ProgBar.Maximum = oFileList.Count;
				m_oMain.ProgBar.Value = 1;
				m_oMain.ProgBar.Step = 1;


				int iRunningSsNo=0;
				FileInfo oFileInfo;
				int iFrom;
				int iTo;
				int iWidth;
				int iMm;
				foreach (FileInfo fi in oFileList)
				{
					oFileInfo = fi;
					m_oMain.ProgBar.PerformStep();
					m_oMain.Text = frmBase.SE.AppTitle + ": " + m_oMain.strSplittingSS.Text + ": " + iRunningSsNo.ToString();
					Application.DoEvents();
				
					// datas
					String[] sA = oFileInfo.Name.Split('_');
					iFrom = clsNum.ToInt(sA[1]);
					iTo = clsNum.ToInt(sA[2]);
					iWidth = Convert.ToInt32(sA[3].Replace(oFileInfo.Extension,""));
					// Integer division: from 1000 and to 3001 give a middle of 1000 + 1000 = 2000.
					iMm = iFrom + (iTo - iFrom) / 2;

					if (iWidth >= 2000)
					{
						// create img and span
						clsBMP oHalf = new clsBMP(oFileInfo.FullName);

						// split 2 images
						clsBMP oImg01 = new clsBMP(
							oHalf.CopyRegion(  0, 0, oHalf.width / 2, oHalf.height));

						// The right part takes the remaining width, so an odd width such as 2001
						// splits into 1000 and 1001.
						clsBMP oImg02 = new clsBMP(
							oHalf.CopyRegion(oImg01.width, 0, oHalf.width - oImg01.width, oHalf.height));

						// rename
						String sNewNameImg01 = iRunningSsNo.ToString("0000") + "_" + iFrom.ToString("000000") 
							+ "_" + iMm.ToString("000000") + "_" + oImg01.width.ToString("0000") + ".jpg";

						iRunningSsNo++;

						String sNewNameImg02 = iRunningSsNo.ToString("0000") + "_" + iMm.ToString("000000") +
							"_" + iTo.ToString("000000") + "_" + oImg02.width.ToString("0000") + ".jpg";

						// save
						oImg01.SaveJPG(m_oHeaderFile.DirectoryName +
							"/SIDESCAN/newSS" + sNewNameImg01,
							frmBase.SE.Prefs.iJPEGQualitySS);

						oImg02.SaveJPG(m_oHeaderFile.DirectoryName +
							"/SIDESCAN/newSS" + sNewNameImg02,
							frmBase.SE.Prefs.iJPEGQualitySS);

						// dispose
						oImg01.Dispose();
						oImg02.Dispose();
						oHalf.Dispose();
					}
					else
					{
						// only rename
						String sNewNameImg = "newSS" + iRunningSsNo.ToString("0000") + "_" + iFrom.ToString("000000") 
							+ "_" + iTo.ToString("000000") + "_" + iWidth.ToString("0000") + ".jpg";

						// rename (files
						String sNewName = m_oHeaderFile.DirectoryName + "/"	+
							"SIDESCAN/" + sNewNameImg;
						
						// New files carry a newSS prefix so they cannot collide with the old SS
						// names until those are deleted below.
						oFileInfo.CopyTo(sNewName);
					}

					// next running no
					iRunningSsNo++;
				}

				// prepare to save
				// - remove old files
				foreach (FileInfo fi in oFileList)
				{
					// The order matters: originals and old thumbnails go first, then the newSS
					// files are renamed to SS in their place.
					fi.Delete();
				}
				// - remove tn's
				oFileList.Clear();
				oFileList.AddRange(di.GetFiles("tnSS*.jpg"));
				foreach (FileInfo fi in oFileList)
				{
					fi.Delete();
				}
				// - remove "new" from new files
				oFileList.Clear();
				oFileList.AddRange(di.GetFiles("newSS*.jpg"));
				foreach (FileInfo fi in oFileList)
					fi.MoveTo(fi.FullName.Replace("newSS","SS"));

				m_oMain.ProgBar.Visible = false;
				m_oMain.Text = frmBase.SE.AppTitle;
			}

			return;
		}

		/// <summary>
		/// Depth-first: matches in a folder are added before any of its subfolders are searched.
		/// One dot is printed per visited folder.
		/// </summary>
		internal void GetFilesRecursively(DirectoryInfo dir, ref ArrayList list, string pattern)
		{
			Console.Write(".");

			list.AddRange(dir.GetFiles(pattern));
			DirectoryInfo[] dirs = dir.GetDirectories();
			for (int i = 0; i < dirs.Length; i++)
			{
				DirectoryInfo oDi = dirs[i];
				GetFilesRecursively(oDi, ref list, pattern);
			}
		}


		/// <summary>
		/// Needs m_oarrFVMM sorted ascending, as Array.BinarySearch requires. With {0, 100, 200},
		/// 100 gives 1 exactly, 150 gives 1 (frame before), 250 gives 2 and -5 gives 0.
		/// </summary>
		internal int GetFVIndexAtDist(int distMM)
		{
			// the last lookup is kept for speed
			if (l != distMM)
			{
				// identify index of fv images
				 int iIndex = Array.BinarySearch(m_oarrFVMM, distMM);
				bool bExact = iIndex >= 0;
				
				// special behaviour of Array.BinarySearch
				if (iIndex < 0)
				{
					// A miss returns the complement of the first larger element's index: 150 gives
					// -3, complemented to 2.
					iIndex = ~iIndex;
				}

				// Between frames the index steps back one so the frame before the distance is
				// used; an exact hit is kept, and past the last frame it is clamped below.
				if (!bExact)
				{
					iIndex--;
				}

				if (iIndex < 0)
				{
					// A distance before the first frame returns 0 without being remembered.
					return 0;
				}

				// don't allow to "overflow"
				if (iIndex > m_oarrFVMM.Length - 1)
				{
					iIndex = m_oarrFVMM.Length - 1;
				}
				// save for next call
				l = distMM;
				q = iIndex;

				// RESULT = all subsequently functions can use this value
				return iIndex;
			}
			else 
			{
				// at this instance all subsequently functions can use this value
				return q;
			}
		}

		/// <summary>
		/// Linear scan over the segments, skipping null entries. Each range is half-open, so a
		/// distance equal to iMaxMM belongs to the next segment; the first match wins and -1 means
		/// none.
		/// </summary>
		internal int GetSSIndexAtDist(int distMM)
		{
			for (int i = 0; i <= m_oarrSS.Length - 1; i++)
			{
				if (m_oarrSS[i] != null)
					if (distMM >= m_oarrSS[i].iMinMM && distMM < m_oarrSS[i].iMaxMM)
						return i;
			}
			return -1;
		}

		/// <summary>
		/// Sum of the two radii read across the pipe; stays 0 when no segment covers the distance.
		/// </summary>
		internal float GetDiameterMMAtSSPos(sSSPos pos)
		{
			// calc diameter with _sorted_ radiimm
			double r1MM = 0, r2MM = 0;
			GetRadiiMMAtSSPos(pos, ref r1MM, ref r2MM);
			return (float)(r1MM + r2MM);
		}

		/// <summary>
		/// When no segment covers the distance, r1MM and r2MM keep whatever values the caller
		/// passed in.
		/// </summary>
		internal void GetRadiiMMAtSSPos(sSSPos pos, ref double r1MM, ref double r2MM)
		{
			int iIdx = GetSSIndexAtDist(pos.DistMM);

			if (iIdx >= 0)
			{
				int iMaxDistMM = m_oarrSS[iIdx].iWidthMM;
				int iUnfoldMMRange = sSSPos.maxUnfoldMM;
				int iUnfoldMMRangeHalf = iUnfoldMMRange / 2;

				// x pos in radimg
				int iXPos = (int)Math.Round((double)(pos.DistMM - m_oarrSS[iIdx].iMinMM) / iMaxDistMM * m_oarrSS[iIdx].iTNW);

				// y pos in r1 radimg
				int iYPos1 = frmBase.SE.Prefs.iTNH - (int)Math.Round((double)pos.UnfoldMM / iUnfoldMMRange * frmBase.SE.Prefs.iTNH);

				// y pos in r2 radimg
				float yCoord2 = (float)((double)(pos.UnfoldMM + iUnfoldMMRangeHalf) / iUnfoldMMRange);
				if (yCoord2 > 1)
					yCoord2--;
				int iYPos2 = frmBase.SE.Prefs.iTNH - (int)Math.Round(yCoord2 * frmBase.SE.Prefs.iTNH);

				Bitmap bmp = (Bitmap)m_oarrSS[iIdx].oImgTN;

				float fScale = m_maxRadiusScaleMM - m_minRadiusScaleMM;
				
				byte bt1 = clsBMP.GetByteAt(bmp, iXPos, iYPos1);
				// Grey value mapped linearly onto the radius scale: 128 with scale 100–500 gives
				// 100 + 0.5*400 = 300.
				r1MM = m_minRadiusScaleMM +
					(double)bt1 / 256.0d * fScale;

				byte bt2 = clsBMP.GetByteAt(bmp, iXPos, iYPos2);
				r2MM = m_minRadiusScaleMM +
					(double)bt2 / 256.0d * fScale;
			}
		}

		/// <summary>
		/// Same mapping as the first radius in GetRadiiMMAtSSPos; returns 0 when no segment covers
		/// the distance.
		/// </summary>
		internal float GetRadiusMMAtSSPos(sSSPos pos)
		{
			int iIdx = GetSSIndexAtDist(pos.DistMM);
			if (iIdx >= 0)
			{
				int iMaxDistMM = m_oarrSS[iIdx].iWidthMM;
				int iUnfoldMMRange = sSSPos.maxUnfoldMM;
				int iXPos = (int)Math.Round((double)(pos.DistMM - m_oarrSS[iIdx].iMinMM) / iMaxDistMM * m_oarrSS[iIdx].iTNW);
				int iYPos = (int)Math.Round((double)pos.UnfoldMM / iUnfoldMMRange * frmBase.SE.Prefs.iTNH);
				
				Bitmap bmp = (Bitmap)m_oarrSS[iIdx].oImgTN;

				float fScale = m_maxRadiusScaleMM - m_minRadiusScaleMM;
				
				byte bt = clsBMP.GetByteAt(bmp, iXPos, frmBase.SE.Prefs.iTNH - iYPos);
				return m_minRadiusScaleMM + (float)bt / 256.0f * fScale;
			}
			return 0;
		}

		/// <summary>
		/// DigiSewer1, InfoMaster, Compact and Compact2 load each frame from its own file;
		/// DigiSewer2 takes frame index from stream 0 of the AVI. The stored angle is reset to 0
		/// before anything else.
		/// </summary>
		internal Image GetFVImage(int index)
		{
			Image returnImage = null;
			m_oarrFV[index].fAngleFV = 0;

			if ((m_eScanApp == enmScanApp.DigiSewer1) |
				(m_eScanApp == enmScanApp.InfoMaster) |
				(m_eScanApp == enmScanApp.Compact) |
				(m_eScanApp == enmScanApp.Compact2))
			{
				returnImage = clsBMP.LoadFromFile(m_oarrFV[index].oImgFVFile.FullName);
			}
			else if (m_eScanApp == enmScanApp.DigiSewer2)
			{
				returnImage = ((clsAVI)m_oIPF).GetStreamImage(0, index);
				if (m_bIsManhole)
				{
					float fAngel = m_oIPF.GetIPFRotationDEG(returnImage);
					// A negative angle means none was found; the last positive angle of an earlier
					// frame is then reused, or 0 stays if there is none.
					if (fAngel >= 0)
					{
						m_oarrFV[index].fAngleFV = fAngel;
						if (m_oarrFV[index].fAngleFV < 0)
							m_oarrFV[index].fAngleFV += 360;
						if (m_oarrFV[index].fAngleFV > 360)
							m_oarrFV[index].fAngleFV -= 360;
					}
					else
					{
						// find last valid angle
						for (int i = index-1; i >= 0; i--)
						{
							if (m_oarrFV[i].fAngleFV > 0)
							{
								m_oarrFV[index].fAngleFV = m_oarrFV[i].fAngleFV;
								break;
							}
						}
					}
				}
			}

			// Contrast
			Bitmap bitmap = (Bitmap)returnImage;
			// The bitmap is adjusted with the front view's gamma and contrast before it is
			// returned.
			GammaAndOrContrast(ref bitmap, m_oMain.FrmFront.GammaExp, m_oMain.FrmFront.Contrast);

			return returnImage;
		}

		/// <summary>
		/// Back views exist only for DigiSewer2, in stream 1; other scan types show an error and
		/// return null. The angle logic matches GetFVImage but uses fAngleBV.
		/// </summary>
		internal Image GetBVImage(int index)
		{
			m_oarrFV[index].fAngleBV = 0;

			if (m_eScanApp == enmScanApp.DigiSewer2)
			{
				Image returnImage = ((clsAVI)m_oIPF).GetStreamImage(1, index);
				if (m_bIsManhole)
				{
					float fAngel = m_oIPF.GetIPFRotationDEG(returnImage);
					if (fAngel >=0)
					{
						m_oarrFV[index].fAngleBV = fAngel;
						if (m_oarrFV[index].fAngleBV < 0)
							m_oarrFV[index].fAngleBV += 360;
						if (m_oarrFV[index].fAngleBV > 360)
							m_oarrFV[index].fAngleBV -= 360;
					}
					else
					{
						// find last valid angle
						for (int i = index-1; i >= 0; i--)
						{
							if (m_oarrFV[i].fAngleBV > 0)
							{
								m_oarrFV[index].fAngleBV = m_oarrFV[i].fAngleBV;
								break;
							}
						}
					}
				}

				// Contrast
				Bitmap bitmap = (Bitmap)returnImage;
				// The back view uses the front view's gamma and contrast settings as well.
				GammaAndOrContrast(ref bitmap, m_oMain.FrmFront.GammaExp, m_oMain.FrmFront.Contrast);

				return returnImage;
			}
			else
			{
				frmBase.SE.Msg("Error in GetBVImage");
				return null;
			}
		}
	}

}
